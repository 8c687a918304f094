/*
 * Builds and drives the achievements screen: the player's name header, the list of achievement
 * rows, the coin count, a rename dialog, and an automatic scroll toward a finished row. Start
 * fills a static table of targets and rewards first, then draws every row from that table together
 * with the player's saved per-row level, progress and finished flag, so the table has to be filled
 * before the rows are drawn. Each row's AchievementItem is given its index and a reference back to
 * this form. The row chosen for the scroll only sets a target and a flag; Update then moves the
 * scroll view a little each frame until it reaches that target. Renaming writes the new name to
 * both user records, saves the player object to disk, and sends the name again through a device
 * login.
 */
using System;
using System.Collections;
using ZaldeVex;
using ZaldeVex.UIFormawork;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Achievements screen. Each row in achievenmentArray is drawn from the matching entries in
/// achievementData and player.mAchivList, so all three must line up by index.
/// </summary>
public class Achievement : BaseUIForm
{
	/// <summary>
	/// Row objects for the list. Index i here is read together with achievementData[i] and
	/// player.mAchivList[i], so this array must not be longer than either of them.
	/// </summary>
	public GameObject[] achievenmentArray;
	private ScrollRect scrollRect;
	/// <summary>
	/// Static per-row table of three targets (InforInt1–3) and three rewards (RewardNum1–3), one
	/// pair for each star tier; filled by UpdateAchievementData.
	/// </summary>
	public Data[] achievementData = new Data[12];
	public AudioSource MainUIFormAudioSource;
	private Text nameText;
	private GameObject renameButtonGB;
	private GameObject renamePanelGB;
	private GameObject renamePanelCloseButton;
	private GameObject renamePanelEnterButton;
	private InputField inputField;
	private GameObject achievementMask;
	/// <summary>
	/// Set when UpdateAchievementPosition picks a row to scroll toward; Update animates while it is
	/// true and clears it once the target is reached.
	/// </summary>
	private bool achievementPositionBool;
	/// <summary>
	/// Target for ScrollRect.verticalNormalizedPosition, where 1 is the top of the list and 0 is
	/// the bottom.
	/// </summary>
	private float achievementPositionfloat;
	private GameObject AchievementCompletPanelGB;
	private int k;
	public int[] achievementButton = new int[12];

	/// <summary>
	/// The order of the Update* calls below matters, because UpdataPanelData reads achievementData
	/// and would see null entries if UpdateAchievementData had not run first.
	/// </summary>
	private void Start()
	{
		nameText = base.transform.Find("Image/Text").GetComponent<Text>();
		// An empty stored user name falls back to a translated default label; the saved name
		// itself is left unchanged.
		if (string.IsNullOrEmpty(MonoSingleton<UserItem>.instance.MsgA.User.UserName))
		{
			nameText.text = Translator.Instance.GetText("PLAYER_NAME");
		}
		else
		{
			nameText.text = MonoSingleton<UserItem>.instance.MsgA.User.UserName;
		}
		// The click sound belongs to the sibling MainUIForm object, so it is looked up through the
		// parent transform, not on this form.
		MainUIFormAudioSource = base.transform.parent.Find("MainUIForm").GetComponent<AudioSource>();
		scrollRect = base.transform.Find("ScrollPanel").GetComponent<ScrollRect>();
		// Closing plays the click sound, puts the list back at the top and recomputes the scroll
		// target, so the animation starts from the top again the next time the form opens.
		this.RegisterButtonObjectEvent("close_button", delegate
		{
			// A "Voice" preference of 0 means sound is on; any other value, or a missing key (read
			// as 0 by GetInt), decides whether the click is heard.
			if (PlayerPrefs.GetInt("Voice") == 0)
			{
				MainUIFormAudioSource.Play();
			}
			scrollRect.verticalNormalizedPosition = 1f;
			UpdateAchievementPosition();
			this.CloseUIForm();
		});
		// The scroll target is computed after the rows are drawn; the animation itself only runs
		// later, in Update.
		UpdateAchievementData();
		UpdataPanelData();
		UpdatePanelFixedDate();
		UpdateAchievementPosition();
		// Links each row's AchievementItem to this form so a row can call back into it, for
		// example through UpdataCoin or UpdataPanelData.
		AddEventAchievement();
		UpdataCoin();
		base.transform.Find("title").GetComponent<Text>().text = Translator.Instance.GetText("ACHIEVEMENT_NAME11");
		renameButtonGB = base.transform.Find("rename").gameObject;
		renamePanelGB = base.transform.Find("renamePanel").gameObject;
		renamePanelCloseButton = base.transform.Find("renamePanel/Image/closeButton").gameObject;
		renamePanelEnterButton = base.transform.Find("renamePanel/Image/button").gameObject;
		inputField = base.transform.Find("renamePanel/Image/InputField").GetComponent<InputField>();
		// The rename button only opens the dialog; nothing is checked or saved until the enter
		// button is pressed.
		EventTriggerListener.Get(renameButtonGB).onClick += delegate
		{
			renamePanelGB.SetActive(true);
		};
		EventTriggerListener.Get(renamePanelCloseButton).onClick += delegate
		{
			renamePanelGB.SetActive(false);
		};
		// Checks the name in two steps: an empty string is rejected first, then any name
		// containing a space anywhere, e.g. "a b" fails while "ab" passes.
		EventTriggerListener.Get(renamePanelEnterButton).onClick += delegate
		{
			if (string.IsNullOrEmpty(inputField.text))
			{
				ShowTip.instance.ShowTips(Translator.Instance.GetText("NAME_NOT_NULL"));
			}
			else
			{
				if (!string.IsNullOrEmpty(inputField.text) && inputField.text.IndexOf(" ", 0) != -1)
				{
					ShowTip.instance.ShowTips(Translator.Instance.GetText("NAME_NOT_SPACE"));
				}
				else
				{
					// The name is stored both in the login message user and in the saved player
					// object so that the header and the next save agree.
					MonoSingleton<UserItem>.instance.MsgA.User.UserName = inputField.text;
					MonoSingleton<UserItem>.instance.player.userName = inputField.text;
					// The save path is a format string filled with the current version, so each
					// version writes its own file.
					BinarySerializer.SerializeMethod(string.Format(BinarySerializer.filePath1, MonoSingleton<UserItem>.instance.version), MonoSingleton<UserItem>.instance.player);
					// The server update runs as a coroutine, so the success tip and the new header
					// text appear right away, without waiting for DeviceLogin to finish.
					base.StartCoroutine(UpdateName(inputField.text));
					ShowTip.instance.ShowTips(Translator.Instance.GetText("MODIFY_SUCCESS"));
					nameText.text = MonoSingleton<UserItem>.instance.player.userName;
					renamePanelGB.SetActive(false);
				}
			}
		};
		base.transform.Find("rename/Text").GetComponent<Text>().text = Translator.Instance.GetText("RENAME");
		base.transform.Find("renamePanel/Image/title").GetComponent<Text>().text = Translator.Instance.GetText("RENAME");
		base.transform.Find("renamePanel/Image/InputField/Placeholder").GetComponent<Text>().text = Translator.Instance.GetText("CLICK_NEW_NAME");
		base.transform.Find("renamePanel/Image/button/Text").GetComponent<Text>().text = Translator.Instance.GetText("CONFIRM1");
		// The mask acts like the close button but plays no sound.
		achievementMask = base.transform.Find("mask").gameObject;
		EventTriggerListener.Get(achievementMask).onClick += delegate
		{
			scrollRect.verticalNormalizedPosition = 1f;
			UpdateAchievementPosition();
			this.CloseUIForm();
		};
		// A click anywhere on the form's own object hides the rename dialog.
		EventTriggerListener.Get(base.gameObject).onClick += delegate
		{
			renamePanelGB.SetActive(false);
		};
	}

	/// <summary>
	/// Sends the new name by repeating the device login with the stored user type, device id and
	/// user id, and yields until the MainClient call finishes.
	/// </summary>
	private IEnumerator UpdateName(string updateName)
	{
		string userType = MonoSingleton<UserItem>.instance.MsgA.User.UserType;
		string dvid = MonoSingleton<UserItem>.instance.MsgA.User.DeviceId;
		string userName = updateName;
		long userId = MonoSingleton<UserItem>.instance.MsgA.User.UserId;
		yield return MonoSingleton<MainClient>.instance.DeviceLogin(userType, dvid, userName, userId);
	}

	/// <summary>
	/// Rows 0–7 share the same target and reward tiers; rows 8–11 use their own targets but the
	/// same rewards (10, 20, 50).
	/// </summary>
	private void UpdateAchievementData()
	{
		achievementData[0] = new Data("一星达成", "合成1星球达到", "个", 5, 50, 500, 10, 20, 50);
		achievementData[1] = new Data("二星达成", "合成2星球达到", "个", 5, 50, 500, 10, 20, 50);
		achievementData[2] = new Data("三星达成", "合成3星球达到", "个", 5, 50, 500, 10, 20, 50);
		achievementData[3] = new Data("四星达成", "合成4星球达到", "个", 5, 50, 500, 10, 20, 50);
		achievementData[4] = new Data("五星达成", "合成5星球达到", "个", 5, 50, 500, 10, 20, 50);
		achievementData[5] = new Data("六星达成", "合成6星球达到", "个", 5, 50, 500, 10, 20, 50);
		achievementData[6] = new Data("七星达成", "合成7星球达到", "个", 5, 50, 500, 10, 20, 50);
		achievementData[7] = new Data("召唤神龙", "合成神龙球达到", "个", 5, 50, 500, 10, 20, 50);
		achievementData[8] = new Data("我这么厉害吗？", "击杀对手", "次", 5, 50, 100, 10, 20, 50);
		achievementData[9] = new Data("合成我最强", "合成任意球达到", "个", 10, 100, 1000, 10, 20, 50);
		achievementData[10] = new Data("争做分数王", "单局最高达到", "分", 100, 1000, 10000, 10, 20, 50);
		achievementData[11] = new Data("成就达人", "完成", "个成就", 10, 20, 35, 10, 20, 50);
	}

	/// <summary>
	/// Draws each row from its saved level (achivementLev, 0 to 3) and finished flag (isFinish).
	/// Each level picks which target and reward tier the row shows; while the current tier is
	/// unfinished a progress bar is shown, once it is finished the claim button is shown, and level
	/// 3 or higher shows the completed state.
	/// </summary>
	public void UpdataPanelData()
	{
		for (int i = 0; i < achievenmentArray.Length; i++)
		{
			// Rows 0–6 share one name format with the row number filled in, e.g. row 2 becomes the
			// text for number 3; later rows use a key with the index appended, such as
			// "ACHIEVEMENT_NAME9".
			if (i <= 6)
			{
				achievenmentArray[i].transform.Find("name").GetComponent<Text>().text = string.Format(Translator.Instance.GetText("ACHIEVEMENT_NAME"), i + 1);
			}
			else
			{
				achievenmentArray[i].transform.Find("name").GetComponent<Text>().text = Translator.Instance.GetText("ACHIEVEMENT_NAME" + i);
			}
			// Rows above 6 use a per-row description key with a single placeholder (the target);
			// rows 0–6 use the shared key with two placeholders (row number, then target).
			if (i > 6)
			{
				// At level 0 the first tier applies: target InforInt1 and reward RewardNum1. No
				// star objects are changed on this path.
				if (MonoSingleton<UserItem>.instance.player.mAchivList[i].achivementLev == 0)
				{
					achievenmentArray[i].transform.Find("information").GetComponent<Text>().text = string.Format(Translator.Instance.GetText("ACHIEVEMENT_INFORMATION" + i), achievementData[i].InforInt1);
					achievenmentArray[i].transform.Find("RewardNum/rewardNum").GetComponent<Text>().text = achievementData[i].RewardNum1.ToString();
					if (MonoSingleton<UserItem>.instance.player.mAchivList[i].isFinish == 0)
					{
						achievenmentArray[i].transform.Find("button").gameObject.SetActive(false);
						achievenmentArray[i].transform.Find("Slider").gameObject.SetActive(true);
						achievenmentArray[i].transform.Find("Completed").gameObject.SetActive(false);
						// The bar label shows progress over the tier target, e.g. progress 3
						// against target 5 gives "3/5".
						achievenmentArray[i].transform.Find("Slider/bar").GetComponent<Text>().text = MonoSingleton<UserItem>.instance.player.mAchivList[i].progress.ToString() + "/" + achievementData[i].InforInt1;
						// Multiplying by 1f forces float division, so 3 out of 5 gives a slider
						// value of 0.6 and not an integer 0.
						achievenmentArray[i].transform.Find("Slider").GetComponent<Slider>().value = MonoSingleton<UserItem>.instance.player.mAchivList[i].progress * 1f / achievementData[i].InforInt1;
					}
					else
					{
						achievenmentArray[i].transform.Find("button").gameObject.SetActive(true);
						achievenmentArray[i].transform.Find("Slider").gameObject.SetActive(false);
						achievenmentArray[i].transform.Find("Completed").gameObject.SetActive(false);
					}
				}
				else
				{
					// Level 1 shows one star, with the second tier's target and reward while that
					// tier is still in progress.
					if (MonoSingleton<UserItem>.instance.player.mAchivList[i].achivementLev == 1)
					{
						achievenmentArray[i].transform.Find("star1").gameObject.SetActive(true);
						achievenmentArray[i].transform.Find("RewardNum/rewardNum").GetComponent<Text>().text = achievementData[i].RewardNum2.ToString();
						if (MonoSingleton<UserItem>.instance.player.mAchivList[i].isFinish == 0)
						{
							achievenmentArray[i].transform.Find("button").gameObject.SetActive(false);
							achievenmentArray[i].transform.Find("Slider").gameObject.SetActive(true);
							achievenmentArray[i].transform.Find("Completed").gameObject.SetActive(false);
							achievenmentArray[i].transform.Find("information").GetComponent<Text>().text = string.Format(Translator.Instance.GetText("ACHIEVEMENT_INFORMATION" + i), achievementData[i].InforInt2);
							achievenmentArray[i].transform.Find("Slider/bar").GetComponent<Text>().text = MonoSingleton<UserItem>.instance.player.mAchivList[i].progress.ToString() + "/" + achievementData[i].InforInt2;
							achievenmentArray[i].transform.Find("Slider").GetComponent<Slider>().value = MonoSingleton<UserItem>.instance.player.mAchivList[i].progress * 1f / achievementData[i].InforInt2;
						}
						else
						{
							// On the claim path the description keeps the tier just reached, here
							// InforInt1, while the reward label already shows the next tier's
							// reward (RewardNum2).
							achievenmentArray[i].transform.Find("information").GetComponent<Text>().text = string.Format(Translator.Instance.GetText("ACHIEVEMENT_INFORMATION" + i), achievementData[i].InforInt1);
							achievenmentArray[i].transform.Find("button").gameObject.SetActive(true);
							achievenmentArray[i].transform.Find("Slider").gameObject.SetActive(false);
							achievenmentArray[i].transform.Find("Completed").gameObject.SetActive(false);
						}
					}
					else
					{
						if (MonoSingleton<UserItem>.instance.player.mAchivList[i].achivementLev == 2)
						{
							achievenmentArray[i].transform.Find("star1").gameObject.SetActive(true);
							achievenmentArray[i].transform.Find("star2").gameObject.SetActive(true);
							achievenmentArray[i].transform.Find("RewardNum/rewardNum").GetComponent<Text>().text = achievementData[i].RewardNum3.ToString();
							if (MonoSingleton<UserItem>.instance.player.mAchivList[i].isFinish == 0)
							{
								achievenmentArray[i].transform.Find("button").gameObject.SetActive(false);
								achievenmentArray[i].transform.Find("Slider").gameObject.SetActive(true);
								achievenmentArray[i].transform.Find("Completed").gameObject.SetActive(false);
								achievenmentArray[i].transform.Find("information").GetComponent<Text>().text = string.Format(Translator.Instance.GetText("ACHIEVEMENT_INFORMATION" + i), achievementData[i].InforInt3);
								achievenmentArray[i].transform.Find("Slider/bar").GetComponent<Text>().text = MonoSingleton<UserItem>.instance.player.mAchivList[i].progress.ToString() + "/" + achievementData[i].InforInt3;
								achievenmentArray[i].transform.Find("Slider").GetComponent<Slider>().value = MonoSingleton<UserItem>.instance.player.mAchivList[i].progress * 1f / achievementData[i].InforInt3;
							}
							else
							{
								achievenmentArray[i].transform.Find("information").GetComponent<Text>().text = string.Format(Translator.Instance.GetText("ACHIEVEMENT_INFORMATION" + i), achievementData[i].InforInt2);
								achievenmentArray[i].transform.Find("button").gameObject.SetActive(true);
								achievenmentArray[i].transform.Find("Slider").gameObject.SetActive(false);
								achievenmentArray[i].transform.Find("Completed").gameObject.SetActive(false);
							}
						}
						else
						{
							// Level 3 or higher lights all three stars, hides the button, the bar
							// and the reward, and shows the completed label with the top target.
							if (MonoSingleton<UserItem>.instance.player.mAchivList[i].achivementLev >= 3)
							{
								achievenmentArray[i].transform.Find("star1").gameObject.SetActive(true);
								achievenmentArray[i].transform.Find("star2").gameObject.SetActive(true);
								achievenmentArray[i].transform.Find("star3").gameObject.SetActive(true);
								achievenmentArray[i].transform.Find("information").GetComponent<Text>().text = string.Format(Translator.Instance.GetText("ACHIEVEMENT_INFORMATION" + i), achievementData[i].InforInt3);
								achievenmentArray[i].transform.Find("button").gameObject.SetActive(false);
								achievenmentArray[i].transform.Find("Slider").gameObject.SetActive(false);
								achievenmentArray[i].transform.Find("Completed").gameObject.SetActive(true);
								achievenmentArray[i].transform.Find("RewardNum").gameObject.SetActive(false);
							}
						}
					}
				}
			}
			else
			{
				// Rows 0–6 follow the same state rules as above; only the text key and its
				// arguments differ.
				if (MonoSingleton<UserItem>.instance.player.mAchivList[i].achivementLev == 0)
				{
					// The shared description format takes the row number (i + 1) first and the
					// target second.
					achievenmentArray[i].transform.Find("information").GetComponent<Text>().text = string.Format(Translator.Instance.GetText("ACHIEVEMENT_INFORMATION"), i + 1, achievementData[i].InforInt1);
					achievenmentArray[i].transform.Find("RewardNum/rewardNum").GetComponent<Text>().text = achievementData[i].RewardNum1.ToString();
					if (MonoSingleton<UserItem>.instance.player.mAchivList[i].isFinish == 0)
					{
						achievenmentArray[i].transform.Find("button").gameObject.SetActive(false);
						achievenmentArray[i].transform.Find("Slider").gameObject.SetActive(true);
						achievenmentArray[i].transform.Find("Completed").gameObject.SetActive(false);
						achievenmentArray[i].transform.Find("Slider/bar").GetComponent<Text>().text = MonoSingleton<UserItem>.instance.player.mAchivList[i].progress.ToString() + "/" + achievementData[i].InforInt1;
						achievenmentArray[i].transform.Find("Slider").GetComponent<Slider>().value = MonoSingleton<UserItem>.instance.player.mAchivList[i].progress * 1f / achievementData[i].InforInt1;
					}
					else
					{
						achievenmentArray[i].transform.Find("button").gameObject.SetActive(true);
						achievenmentArray[i].transform.Find("Slider").gameObject.SetActive(false);
						achievenmentArray[i].transform.Find("Completed").gameObject.SetActive(false);
					}
				}
				else
				{
					if (MonoSingleton<UserItem>.instance.player.mAchivList[i].achivementLev == 1)
					{
						achievenmentArray[i].transform.Find("star1").gameObject.SetActive(true);
						achievenmentArray[i].transform.Find("RewardNum/rewardNum").GetComponent<Text>().text = achievementData[i].RewardNum2.ToString();
						if (MonoSingleton<UserItem>.instance.player.mAchivList[i].isFinish == 0)
						{
							achievenmentArray[i].transform.Find("button").gameObject.SetActive(false);
							achievenmentArray[i].transform.Find("Slider").gameObject.SetActive(true);
							achievenmentArray[i].transform.Find("Completed").gameObject.SetActive(false);
							achievenmentArray[i].transform.Find("information").GetComponent<Text>().text = string.Format(Translator.Instance.GetText("ACHIEVEMENT_INFORMATION"), i + 1, achievementData[i].InforInt2);
							achievenmentArray[i].transform.Find("Slider/bar").GetComponent<Text>().text = MonoSingleton<UserItem>.instance.player.mAchivList[i].progress.ToString() + "/" + achievementData[i].InforInt2;
							achievenmentArray[i].transform.Find("Slider").GetComponent<Slider>().value = MonoSingleton<UserItem>.instance.player.mAchivList[i].progress * 1f / achievementData[i].InforInt2;
						}
						else
						{
							achievenmentArray[i].transform.Find("information").GetComponent<Text>().text = string.Format(Translator.Instance.GetText("ACHIEVEMENT_INFORMATION"), i + 1, achievementData[i].InforInt1);
							achievenmentArray[i].transform.Find("button").gameObject.SetActive(true);
							achievenmentArray[i].transform.Find("Slider").gameObject.SetActive(false);
							achievenmentArray[i].transform.Find("Completed").gameObject.SetActive(false);
						}
					}
					else
					{
						if (MonoSingleton<UserItem>.instance.player.mAchivList[i].achivementLev == 2)
						{
							achievenmentArray[i].transform.Find("star1").gameObject.SetActive(true);
							achievenmentArray[i].transform.Find("star2").gameObject.SetActive(true);
							achievenmentArray[i].transform.Find("RewardNum/rewardNum").GetComponent<Text>().text = achievementData[i].RewardNum3.ToString();
							if (MonoSingleton<UserItem>.instance.player.mAchivList[i].isFinish == 0)
							{
								achievenmentArray[i].transform.Find("button").gameObject.SetActive(false);
								achievenmentArray[i].transform.Find("Slider").gameObject.SetActive(true);
								achievenmentArray[i].transform.Find("Completed").gameObject.SetActive(false);
								achievenmentArray[i].transform.Find("information").GetComponent<Text>().text = string.Format(Translator.Instance.GetText("ACHIEVEMENT_INFORMATION"), i + 1, achievementData[i].InforInt3);
								achievenmentArray[i].transform.Find("Slider/bar").GetComponent<Text>().text = MonoSingleton<UserItem>.instance.player.mAchivList[i].progress.ToString() + "/" + achievementData[i].InforInt3;
								achievenmentArray[i].transform.Find("Slider").GetComponent<Slider>().value = MonoSingleton<UserItem>.instance.player.mAchivList[i].progress * 1f / achievementData[i].InforInt3;
							}
							else
							{
								achievenmentArray[i].transform.Find("information").GetComponent<Text>().text = string.Format(Translator.Instance.GetText("ACHIEVEMENT_INFORMATION"), i + 1, achievementData[i].InforInt2);
								achievenmentArray[i].transform.Find("button").gameObject.SetActive(true);
								achievenmentArray[i].transform.Find("Slider").gameObject.SetActive(false);
								achievenmentArray[i].transform.Find("Completed").gameObject.SetActive(false);
							}
						}
						else
						{
							if (MonoSingleton<UserItem>.instance.player.mAchivList[i].achivementLev >= 3)
							{
								achievenmentArray[i].transform.Find("star1").gameObject.SetActive(true);
								achievenmentArray[i].transform.Find("star2").gameObject.SetActive(true);
								achievenmentArray[i].transform.Find("star3").gameObject.SetActive(true);
								achievenmentArray[i].transform.Find("information").GetComponent<Text>().text = string.Format(Translator.Instance.GetText("ACHIEVEMENT_INFORMATION"), i + 1, achievementData[i].InforInt3);
								achievenmentArray[i].transform.Find("button").gameObject.SetActive(false);
								achievenmentArray[i].transform.Find("Slider").gameObject.SetActive(false);
								achievenmentArray[i].transform.Find("Completed").gameObject.SetActive(true);
								achievenmentArray[i].transform.Find("RewardNum").gameObject.SetActive(false);
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Sets texts that do not depend on row state: the play-time header and each row's reward,
	/// claim and completed labels.
	/// </summary>
	public void UpdatePanelFixedDate()
	{
		// The "GameTime" preference is divided as an integer, so it is shown in whole units of 60
		// with the remainder dropped, e.g. 150 becomes 2.
		base.transform.Find("Image/gameTime").GetComponent<Text>().text = string.Format(Translator.Instance.GetText("ACHIEVEMENT_GAMETIME"), PlayerPrefs.GetInt("GameTime") / 60);
		for (int i = 0; i < achievenmentArray.Length; i++)
		{
			achievenmentArray[i].transform.Find("RewardNum/reward").GetComponent<Text>().text = Translator.Instance.GetText("ACHIEVEMENT_REWARD");
			achievenmentArray[i].transform.Find("button/Text").GetComponent<Text>().text = Translator.Instance.GetText("ACHIEVEMENT_RECEIVE_REWARD");
			achievenmentArray[i].transform.Find("Completed").GetComponent<Text>().text = Translator.Instance.GetText("ACHIEVEMENT_COMPLETED");
		}
	}

	/// <summary>
	/// Finds the first row, in index order, whose finished flag is 1, and maps its index to a
	/// scroll target; if no row is finished, the target and the flag stay as they were.
	/// </summary>
	private void UpdateAchievementPosition()
	{
		for (int i = 0; i < 12; i++)
		{
			// A finished row among indexes 0–2 is already at the top of the list, so the target is
			// 1, no animation is started, and the search ends.
			if (i < 3 && MonoSingleton<UserItem>.instance.player.mAchivList[i].isFinish == 1)
			{
				achievementPositionfloat = 1f;
				return;
			}
			// Rows 3–7 each have a fixed target, going down from 0.9 to 0.21 as the row index
			// grows.
			if (i == 3 && MonoSingleton<UserItem>.instance.player.mAchivList[i].isFinish == 1)
			{
				achievementPositionfloat = 0.9f;
				achievementPositionBool = true;
				break;
			}
			if (i == 4 && MonoSingleton<UserItem>.instance.player.mAchivList[i].isFinish == 1)
			{
				achievementPositionfloat = 0.71f;
				achievementPositionBool = true;
				break;
			}
			if (i == 5 && MonoSingleton<UserItem>.instance.player.mAchivList[i].isFinish == 1)
			{
				achievementPositionfloat = 0.56f;
				achievementPositionBool = true;
				break;
			}
			if (i == 6 && MonoSingleton<UserItem>.instance.player.mAchivList[i].isFinish == 1)
			{
				achievementPositionfloat = 0.38f;
				achievementPositionBool = true;
				break;
			}
			if (i == 7 && MonoSingleton<UserItem>.instance.player.mAchivList[i].isFinish == 1)
			{
				achievementPositionfloat = 0.21f;
				achievementPositionBool = true;
				break;
			}
			// Any finished row after index 7 scrolls to the very bottom (0).
			if (i > 7 && MonoSingleton<UserItem>.instance.player.mAchivList[i].isFinish == 1)
			{
				achievementPositionfloat = 0f;
				achievementPositionBool = true;
				break;
			}
		}
	}

	/// <summary>
	/// Moves the list down toward the target while the flag is set, then snaps it exactly onto the
	/// target.
	/// </summary>
	private void Update()
	{
		if (achievementPositionBool)
		{
			if (scrollRect.verticalNormalizedPosition >= achievementPositionfloat)
			{
				// The speed is 1.5 normalized units per second, so going from the top (1) to 0.56
				// takes about 0.3 seconds.
				scrollRect.verticalNormalizedPosition -= Time.deltaTime * 1.5f;
			}
			// Within 0.01 of the target the position is snapped onto it and the animation stops,
			// which hides any overshoot from the last frame's step.
			if (scrollRect.verticalNormalizedPosition - achievementPositionfloat < 0.01f)
			{
				scrollRect.verticalNormalizedPosition = achievementPositionfloat;
				achievementPositionBool = false;
			}
		}
	}

	/// <summary>
	/// Row indexes given here must match achievementData and mAchivList, because each item uses its
	/// index to find its own row data.
	/// </summary>
	private void AddEventAchievement()
	{
		for (int i = 0; i < achievenmentArray.Length; i++)
		{
			achievenmentArray[i].GetComponent<AchievementItem>().achievementName = i;
			achievenmentArray[i].GetComponent<AchievementItem>().achi = this;
		}
	}

	/// <summary>
	/// Public so that other code holding this form, such as a row's AchievementItem, can refresh
	/// the coin count after a change. The leading space is part of the shown text.
	/// </summary>
	public void UpdataCoin()
	{
		base.transform.Find("Image/money/Text").GetComponent<Text>().text = " " + MonoSingleton<UserItem>.instance.player.mCoin.ToString();
	}

	/// <summary>
	/// Repeats the coin refresh each time the form becomes active again, because Start runs only
	/// once.
	/// </summary>
	private void OnEnable()
	{
		base.transform.Find("Image/money/Text").GetComponent<Text>().text = " " + MonoSingleton<UserItem>.instance.player.mCoin.ToString();
	}
}
