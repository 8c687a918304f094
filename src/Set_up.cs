/*
 * Runs a settings popup with sound, music, left/right control layout and language toggles. The
 * first three are stored in the "Voice", "Music" and "Operation" PlayerPrefs, where 0 means on or
 * left-hand, and both the pref and the on-screen icon change on each press. Language goes to
 * Translator and into the player data serialized to disk. Behaviour depends on the active scene:
 * outside "Game" the popup closes through the UI framework (close button in "newStart", mask
 * everywhere). In "Game" a mask click hides the panel, calls gamecontroller.SetMask and restores
 * Time.timeScale to 1.
 */
using System.Collections;

using ZaldeVex;
using ZaldeVex.UIFormawork;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Set_up : BaseUIForm {

  private GameObject voice;
  private GameObject music;

  private GameObject voiceOpen;
  private GameObject voiceDown;
  private GameObject musicOpen;
  private GameObject musicDown;

  private GameObject mLanguageC;
  private GameObject mLanguageE;

  private AudioSource MainUIFormAudioSource;

  private GameObject leftJoyStickImage;
  private GameObject leftButtonImageDown;
  private GameObject rightJoyStickImage;
  private GameObject rightButtonImageDown;
  private GameObject leftRightHand;

  private GameObject close_button;

  private GameObject setUpMask;

  private gamecontroller gameCon;

  private GameObject popUpMask;

  private void Awake() {
    // Tells the UI framework to show this form as a translucent popup.
    CurrentUIType.UIForms_Type = UIFormType.PopUp;
    CurrentUIType.UIForms_ShowMode = UIFormShowMode.ReverseChange;
    CurrentUIType.UIForm_LucencyType = UIFormLucenyType.Translucence;

    mLanguageC = transform.Find("language/Chinese").gameObject;
    mLanguageE = transform.Find("language/English").gameObject;

    // The close button is wired only in the "newStart" scene; elsewhere the popup is dismissed
    // through its mask.
    if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "newStart") {
            RegisterButtonObjectEvent("close_button",
                                      () => {
                                        if (PlayerPrefs.GetInt("Voice") == 0) {
                                                        MainUIFormAudioSource.Play();
                                                      }

                                        CloseUIForm();
                                      });
          }

    // The two language objects act as one toggle: the visible one matches the current language,
    // and pressing it switches to the other language and shows the other object. Pressing
    // "English" selects "ZhCn" and saves the player data to a path formatted with the app version.
    RegisterButtonObjectEvent("English", () => {
                                           Translator.Instance.SetCurrentLanguage("ZhCn");
                                           UserItem.instance.player.mLanguage = "ZhCn";
                                           BinarySerializer.SerializeMethod(string.Format(BinarySerializer.filePath1, UserItem.instance.version), UserItem.instance.player);

                                           mLanguageC.gameObject.SetActive(true);
                                           mLanguageE.gameObject.SetActive(false);
                                         });

    RegisterButtonObjectEvent("Chinese", () => {
                                           Translator.Instance.SetCurrentLanguage("En");
                                           UserItem.instance.player.mLanguage = "En";
                                           BinarySerializer.SerializeMethod(string.Format(BinarySerializer.filePath1, UserItem.instance.version), UserItem.instance.player);

                                           mLanguageC.gameObject.SetActive(false);
                                           mLanguageE.gameObject.SetActive(true);
                                         });

    SetLanguage();
  }

  /// <summary>
  /// Any current language other than "ZhCn" shows the "English" object.
  /// </summary>
  private void SetLanguage() {
    var sysLanguage = Translator.Instance.GetCurrentLanguage();

    if (sysLanguage == "ZhCn") {
      mLanguageC.gameObject.SetActive(true);
      mLanguageE.gameObject.SetActive(false);
    } else {
      mLanguageC.gameObject.SetActive(false);
      mLanguageE.gameObject.SetActive(true);
    }
  }

  /// <summary>
  /// Logs the device in again with the stored user type, device ID and user ID under the new name,
  /// then waits for MainClient.DeviceLogin to finish.
  /// </summary>
  private IEnumerator UpdateName(string updateName) {
    var userType = UserItem.instance.MsgA.User.UserType;
    var dvid = UserItem.instance.MsgA.User.DeviceId;
    var userName = updateName;
    var userId = UserItem.instance.MsgA.User.UserId;
    yield return MainClient.instance.DeviceLogin(userType, dvid, userName, userId);
  }

  private void Start() {
    // The click-sound source is MainUIForm's in "newStart" and the directional light's elsewhere.
    // gameCon is only looked up outside "newStart", so in "newStart" it stays null.
    if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "newStart") {
              MainUIFormAudioSource = transform.parent.parent.Find("Normal/MainUIForm").GetComponent<AudioSource>();
            } else {
              MainUIFormAudioSource = GameObject.Find("Directional light").GetComponent<AudioSource>();
              gameCon = GameObject.Find("GameController").GetComponent<gamecontroller>();
            }

    voice = transform.Find("Voice").gameObject;
    music = transform.Find("Music").gameObject;

    voiceOpen = transform.Find("Voice/VoiceOpen").gameObject;
    voiceDown = transform.Find("Voice/VoiceDown").gameObject;

    musicOpen = transform.Find("Music/MusicOpen").gameObject;
    musicDown = transform.Find("Music/MusicDown").gameObject;

    // Must follow the four lookups above, because it switches those objects on and off.
    UpdatePanelChose();

    // The click sound plays before the pref changes. Turning sound off still plays it (Voice is 0
    // at that moment), while turning it on is silent (Voice is still 1).
    EventTriggerListener.Get(voice).onClick += () => {
                                                if (PlayerPrefs.GetInt("Voice") == 0) {
                                                              MainUIFormAudioSource.Play();
                                                            }

                                                // The toggle reads the visible icon rather than the
                                                // pref; UpdatePanelChose keeps the two in step.
                                                if (voiceOpen.activeSelf) {
                                                  voiceOpen.SetActive(false);
                                                  voiceDown.SetActive(true);

                                                  PlayerPrefs.SetInt("Voice", 1);
                                                } else {
                                                  voiceOpen.SetActive(true);
                                                  voiceDown.SetActive(false);

                                                  PlayerPrefs.SetInt("Voice", 0);
                                                }
                                              };

    EventTriggerListener.Get(music).onClick += () => {
                                                if (PlayerPrefs.GetInt("Voice") == 0) {
                                                              MainUIFormAudioSource.Play();
                                                            }

                                                if (musicOpen.activeSelf) {
                                                  musicOpen.SetActive(false);
                                                  musicDown.SetActive(true);

                                                  PlayerPrefs.SetInt("Music", 1);
                                                } else {
                                                  musicOpen.SetActive(true);
                                                  musicDown.SetActive(false);

                                                  PlayerPrefs.SetInt("Music", 0);
                                                }

                                                // Only the "Game" scene has a gamecontroller to
                                                // re-check music, so the null gameCon in "newStart"
                                                // is never touched here.
                                                if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Game") {
                                                  gameCon.JudgeMusicIsPlay();
                                                }
                                              };

    leftJoyStickImage = transform.Find("left_joystick").gameObject;
    rightJoyStickImage = transform.Find("right_joystick").gameObject;
    leftButtonImageDown = transform.Find("left_button").gameObject;
    rightButtonImageDown = transform.Find("right_button").gameObject;
    leftRightHand = transform.Find("LeftRightHand").gameObject;

    // "Operation" 0 shows the left-hand layout and any other value shows the right-hand one; a
    // missing key reads as 0.
    if (PlayerPrefs.GetInt("Operation") == 0) {
            leftJoyStickImage.SetActive(true);
            rightJoyStickImage.SetActive(false);
            leftButtonImageDown.SetActive(true);
            rightButtonImageDown.SetActive(false);
          } else {
            leftJoyStickImage.SetActive(false);
            rightJoyStickImage.SetActive(true);
            leftButtonImageDown.SetActive(false);
            rightButtonImageDown.SetActive(true);
          }

    EventTriggerListener.Get(leftRightHand).onClick += () => {
                                                        if (PlayerPrefs.GetInt("Voice") == 0) {
                                                          MainUIFormAudioSource.Play();
                                                        }

                                                        // Each press switches to the layout that is not
                                                        // currently stored.
                                                        if (PlayerPrefs.GetInt("Operation") == 0) {
                                                            SetUpButtonRight();
                                                          } else {
                                                            SetUpButtonLeft();
                                                          }
                                                      };

    // "operation" and "Title" use Unity's Text, while the other labels use the Texts component.
    transform.Find("operation").GetComponent<Text>().text = Translator.Instance.GetText("SET_UP_OPERATION");
    transform.Find("VoiceText").GetComponent<Texts>().text = Translator.Instance.GetText("GAME_SOUND");
    transform.Find("MusicText").GetComponent<Texts>().text = Translator.Instance.GetText("GAME_MUSIC");
    transform.Find("language").GetComponent<Texts>().text = Translator.Instance.GetText("LANGUAGE");
    transform.Find("LeftRightHand/Text").GetComponent<Texts>().text = Translator.Instance.GetText("LEFT_HAND_RIGHT_HAND_SWITCH");

    transform.Find("Title").GetComponent<Text>().text = Translator.Instance.GetText("SET_UP");

    // Outside "Game" the shared _UIMaskPanel closes the form through the framework. In "Game" the
    // Set_up_mask hides the panel and itself by hand, notifies gamecontroller, and sets timeScale
    // back to 1 so the game runs at normal speed again.
    if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "Game") {
              popUpMask = transform.parent.transform.Find("_UIMaskPanel").gameObject;

              EventTriggerListener.Get(popUpMask).onClick += () => { CloseUIForm(); };
            } else {
              popUpMask = transform.parent.transform.Find("Set_up_mask").gameObject;

              EventTriggerListener.Get(popUpMask).onClick += () => {
                                                              gameObject.SetActive(false);
                                                              popUpMask.SetActive(false);
                                                              gameCon.SetMask();
                                                              Time.timeScale = 1;
                                                            };
            }
  }

  /// <summary>
  /// Syncs the sound and music icons from PlayerPrefs. GetInt returns 0 for a missing key, so on a
  /// first run both show as on.
  /// </summary>
  public void UpdatePanelChose() {
    print("????" + voiceOpen);

    if (PlayerPrefs.GetInt("Voice") == 0) {
            voiceOpen.SetActive(true);
            voiceDown.SetActive(false);
          } else {
            voiceOpen.SetActive(false);
            voiceDown.SetActive(true);
          }

    if (PlayerPrefs.GetInt("Music") == 0) {
            musicOpen.SetActive(true);
            musicDown.SetActive(false);
          } else {
            musicOpen.SetActive(false);
            musicDown.SetActive(true);
          }
  }

  /// <summary>
  /// Shows the left-hand images and stores "Operation" 0; SetUpButtonRight below does the reverse
  /// with 1.
  /// </summary>
  public void SetUpButtonLeft() {
    leftJoyStickImage.SetActive(true);
    rightJoyStickImage.SetActive(false);
    leftButtonImageDown.SetActive(true);
    rightButtonImageDown.SetActive(false);

    PlayerPrefs.SetInt("Operation", 0);
  }

  public void SetUpButtonRight() {
    leftJoyStickImage.SetActive(false);
    rightJoyStickImage.SetActive(true);
    leftButtonImageDown.SetActive(false);
    rightButtonImageDown.SetActive(true);

    PlayerPrefs.SetInt("Operation", 1);
  }
}
