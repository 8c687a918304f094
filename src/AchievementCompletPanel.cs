/*
 * Handles the claim button on an achievement reward popup. A click plays a sound if voice is on,
 * then pays coins for the achievement's current tier and advances the tier. It then recomputes
 * whether the new tier can be claimed by comparing progress with that tier's threshold. The player
 * data is saved to disk, the Achievement panel and the main form's red point are refreshed, and
 * the popup destroys itself. Start must run before any click, because it looks up the sibling
 * MainUIForm and Achievement objects that the handler uses.
 */
using UnityEngine;
using ZaldeVex;
using ZaldeVex.UIFormawork;
public class AchievementCompletPanel : BaseUIForm
{
    /// <summary>
    /// 成就界面
    /// </summary>
    private Achievement achi;
    /// <summary>
    /// 成就类型
    /// </summary>
    public int achievementName = 0;
    /// <summary>
    /// 成就等级
    /// </summary>
    private int level;
    /// <summary>
    /// 总界面
    /// </summary>
    private MainUIForm mainUiForm;
    /// <summary>
    /// 奖励的数量
    /// </summary>
    private int rewardNumber;
    /// <summary>
    /// 当前奖励的数量
    /// </summary>
    private int currentRewardNumber;
    // Use this for initialization
    void Start()
    {
        //总界面
        mainUiForm = transform.parent.Find("MainUIForm").GetComponent<MainUIForm>();
        // Both objects must be children of this popup's parent, or Find returns null and the
        // GetComponent call throws.
        achi = transform.parent.Find("Achievement").GetComponent<Achievement>();
        EventTriggerListener.Get(transform.Find("button").gameObject).onClick += delegate
        {
            // The sound plays only when the stored Voice setting is 0, and a missing key also
            // reads as 0.
            if (PlayerPrefs.GetInt("Voice") == 0)
            {
                achi.MainUIFormAudioSource.Play();
            }
            // Tiers 0, 1 and 2 pay the achievement's RewardNum1, 2 and 3. For example, with 20 at
            // tier 1, 100 coins become 120.
            switch (UserItem.instance.player.mAchivList[achievementName].achivementLev)
            {
                case 0:
                    rewardNumber = achi.achievementData[achievementName].RewardNum1;
                    break;
                case 1:
                    rewardNumber = achi.achievementData[achievementName].RewardNum2;
                    break;
                case 2:
                    rewardNumber = achi.achievementData[achievementName].RewardNum3;
                    break;
                default: break;
            }
            currentRewardNumber = UserItem.instance.player.mCoin + rewardNumber;
            //领取数量
            UserItem.instance.player.mCoin = currentRewardNumber;
            //等级提升
            level = UserItem.instance.player.mAchivList[achievementName].achivementLev;
            // The tier is read back, raised by one and written to the same entry, so a tier-1
            // claim leaves the entry at 2 and the checks below test progress against InforInt3.
            level++;
            UserItem.instance.player.mAchivList[achievementName].achivementLev = level;
            // After the third claim the tier is 3, so isFinish is cleared and none of the branches
            // below match.
            if (level >= 3) {
                UserItem.instance.player.mAchivList[achievementName].isFinish = 0;
            }
            // isFinish becomes 1 exactly when progress has reached the new tier's threshold; for
            // example progress 50 against InforInt2 of 40 makes tier 1 claimable.
            if (UserItem.instance.player.mAchivList[achievementName].achivementLev == 0)
            {
                //判断是否第一阶段可领取
                if (UserItem.instance.player.mAchivList[achievementName].progress >= achi.achievementData[achievementName].InforInt1)
                {
                    UserItem.instance.player.mAchivList[achievementName].isFinish = 1;
                }
                else
                {
                    UserItem.instance.player.mAchivList[achievementName].isFinish = 0;
                }
            }
            else if (UserItem.instance.player.mAchivList[achievementName].achivementLev == 1)
            {
                //判断是否第二阶段可领取
                if (UserItem.instance.player.mAchivList[achievementName].progress >= achi.achievementData[achievementName].InforInt2)
                {
                    UserItem.instance.player.mAchivList[achievementName].isFinish = 1;
                }
                else
                {
                    UserItem.instance.player.mAchivList[achievementName].isFinish = 0;
                }
            }
            else if (UserItem.instance.player.mAchivList[achievementName].achivementLev == 2)
            {
                //判断是否第三阶段可领取
                if (UserItem.instance.player.mAchivList[achievementName].progress >= achi.achievementData[achievementName].InforInt3)
                {
                    UserItem.instance.player.mAchivList[achievementName].isFinish = 1;
                }
                else
                {
                    UserItem.instance.player.mAchivList[achievementName].isFinish = 0;
                    print(0);
                }
            }
            // Saving comes before the refreshes, so the written file already holds the new coins
            // and tier; the file name is filePath1 formatted with the current version.
            BinarySerializer.SerializeMethod(string.Format(BinarySerializer.filePath1, UserItem.instance.version), UserItem.instance.player);//序列化list数据
            achi.UpdataPanelData();
            achi.UpdatePanelFixedDate();
            achi.UpdataCoin();
            mainUiForm.UpdateRedPoint();
            // The popup removes itself once the claim has been processed.
            Destroy(this.gameObject);
        };
    }

    // Update is called once per frame
    void Update()
    {

    }
}
