/*
 * A row in the achievement list that pays out the reward for its achievement's current tier when
 * its button is clicked. Start wires the handlers. The click handler looks up the reward only to
 * show a tip. UpdatePanel then looks up the same reward, adds it to the player's coins and
 * advances achivementLev. It recomputes isFinish against the new tier's threshold, writes the
 * player file and refreshes the Achievement panel and the main form. Drags that start on the
 * button or slider are forwarded to the enclosing ScrollRect, so the list still scrolls.
 * achievementName must index both mAchivList and achi.achievementData before any click.
 */
using ZaldeVex;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AchievementItem:MonoBehaviour {
    private GameObject AchievementCompletPanelGB;
    /// <summary>
    /// 关卡名称，用于判断完成的关卡 避免重复加分
    /// </summary>
    public int achievementName = -1;
    public Achievement achi;

    private ScrollRect scrollRect;

    private Vector2 v2_button, v2_slider;

    private int rewardNum;

    private string achiName;
    //达到成就奖励的金币
    private int rewardNumber;
    //当前关卡累计金币
    private int currentRewardNumber;
    private int level;

    MainUIForm mainUiForm;

    private void Start() {
        // Relies on the item sitting four levels below an object that has a child named
        // MainUIForm; a different hierarchy makes Find return null and GetComponent throw.
        mainUiForm = transform.parent.parent.parent.parent.Find("MainUIForm").GetComponent<MainUIForm>();
        scrollRect = transform.parent.parent.GetComponent<ScrollRect>();

        //转盘按钮
        EventTriggerListener.Get(transform.Find("button").gameObject).onClick += () => {
            // PlayerPrefs.GetInt returns 0 for a missing key, so the sound plays unless "Voice"
            // has been set to something else.
            if (PlayerPrefs.GetInt("Voice") == 0) {
                achi.MainUIFormAudioSource.Play();
            }
            // Tiers 0, 1 and 2 map to RewardNum1, RewardNum2 and RewardNum3; at any other level
            // the default leaves rewardNum at its previous value, which is 0 on the first click.
            switch(UserItem.instance.player.mAchivList[achievementName].achivementLev) {
                case 0:
                    rewardNum = achi.achievementData[achievementName].RewardNum1;
                    break;
                case 1:
                    rewardNum = achi.achievementData[achievementName].RewardNum2;
                    break;
                case 2:
                    rewardNum = achi.achievementData[achievementName].RewardNum3;
                    break;
                default:
                    break;
            }
            // Indices 0 to 6 share one format text filled with index+1; later indices read their
            // own key with the index appended, so index 7 reads "ACHIEVEMENT_NAME7".
            if(achievementName <= 6) {
                achiName = string.Format(Translator.Instance.GetText("ACHIEVEMENT_NAME"), achievementName + 1);
            } else {
                achiName = Translator.Instance.GetText("ACHIEVEMENT_NAME" + achievementName.ToString());
            }
            ShowTip.instance.ShowTips(string.Format(Translator.Instance.GetText("ADD_GOLD"), achiName, rewardNum));
            UpdatePanel();
        };

        //转盘按钮拖拽
        EventTriggerListener.Get(transform.Find("button").gameObject).onBeginDrag += delegate (PointerEventData eventData) {
            v2_button = eventData.position;//获取当前的拖拽开始坐标
        };
        EventTriggerListener.Get(transform.Find("button").gameObject).onDrag += delegate (PointerEventData eventData) {
            // Compares against the drag start, not the previous event, and moves by Time.deltaTime
            // per drag event, so scroll speed follows frame time rather than drag distance.
            if (v2_button.y - eventData.position.y < 0) {//如果是向上拖拽，让滑动条上滑
                scrollRect.verticalNormalizedPosition -= Time.deltaTime;
            } else {//如果是向下拖拽，让滑动条下滑
                scrollRect.verticalNormalizedPosition += Time.deltaTime;
            }
        };

        //转盘按钮拖拽
        EventTriggerListener.Get(transform.Find("Slider").gameObject).onBeginDrag += delegate (PointerEventData eventData) {
            v2_slider = eventData.position;//获取当前的拖拽开始坐标
        };
        EventTriggerListener.Get(transform.Find("Slider").gameObject).onDrag += delegate (PointerEventData eventData) {
            if (v2_slider.y - eventData.position.y < 0) {//如果是向上拖拽，让滑动条上滑
                scrollRect.verticalNormalizedPosition -= Time.deltaTime;
            } else {//如果是向下拖拽，让滑动条下滑
                scrollRect.verticalNormalizedPosition += Time.deltaTime;
            }
        };
    }

    void UpdatePanel() {
        if (PlayerPrefs.GetInt("Voice") == 0) {
            achi.MainUIFormAudioSource.Play();
        }
        //未达成
        switch(UserItem.instance.player.mAchivList[achievementName].achivementLev) {
            case 0:
                rewardNumber = achi.achievementData[achievementName].RewardNum1;
                break;
            case 1:
                rewardNumber = achi.achievementData[achievementName].RewardNum2;
                break;
            case 2:
                rewardNumber = achi.achievementData[achievementName].RewardNum3;
                break;
            default:
                break;
        }
        // Example: 100 coins at tier 1 with RewardNum2 of 50 gives 150 coins.
        currentRewardNumber = UserItem.instance.player.mCoin + rewardNumber;
        UserItem.instance.player.mCoin = currentRewardNumber;
        level = UserItem.instance.player.mAchivList[achievementName].achivementLev;
        // The tier advances by one per claim, e.g. 2 becomes 3.
        level += 1;
        UserItem.instance.player.mAchivList[achievementName].achivementLev = level;
        // From tier 3 up, none of the branches below matches, so isFinish stays 0 and the row can
        // no longer be claimed.
        if(UserItem.instance.player.mAchivList[achievementName].achivementLev >= 3) {
            UserItem.instance.player.mAchivList[achievementName].isFinish = 0;
        }
        if(UserItem.instance.player.mAchivList[achievementName].achivementLev == 0) {
            if (UserItem.instance.player.mAchivList[achievementName].progress >= achi.achievementData[achievementName].InforInt1) {//达成条件
                UserItem.instance.player.mAchivList[achievementName].isFinish = 1;
            }else {
                UserItem.instance.player.mAchivList[achievementName].isFinish = 0;
            }
        }else if(UserItem.instance.player.mAchivList[achievementName].achivementLev == 1) {
            if (UserItem.instance.player.mAchivList[achievementName].progress >= achi.achievementData[achievementName].InforInt2) {//达成条件
                UserItem.instance.player.mAchivList[achievementName].isFinish = 1;
            } else {
                UserItem.instance.player.mAchivList[achievementName].isFinish = 0;
            }
        }else if(UserItem.instance.player.mAchivList[achievementName].achivementLev == 2) {
            if (UserItem.instance.player.mAchivList[achievementName].progress >= achi.achievementData[achievementName].InforInt3) {//达成条件
                UserItem.instance.player.mAchivList[achievementName].isFinish = 1;
            } else {
                UserItem.instance.player.mAchivList[achievementName].isFinish = 0; 
                print(0);
            }
        }
        // The player is saved before the panels refresh, under the path formatted with the current
        // version.
        BinarySerializer.SerializeMethod(string.Format(BinarySerializer.filePath1, UserItem.instance.version), UserItem.instance.player);
        achi.UpdataPanelData();
        achi.UpdatePanelFixedDate();
        achi.UpdataCoin();
        // Updates the red-dot markers on the main form, since claiming may change which
        // achievements are claimable.
        mainUiForm.UpdateRedPoint();
    }
}
