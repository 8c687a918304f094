/*
 * Serializable save record for the player, written and read with BinaryFormatter. It holds
 * identity fields, best scores, coins, language and per-achievement state in mAchivList.
 * AchievementItem indexes that list by achievement number. The three upload flags are set by
 * MainClient.SetUploaded: false when an upload starts, true once the server answers.
 */
using System;
using System.Collections.Generic;

[System.Serializable]
public class Player
    {
        public long userID { get; set; }
        public string userType { get; set; }
        public string deviceId { get; set; }
        public string userName { get; set; }
        /// <summary>
        /// Backing fields for the upload flags; BinaryFormatter stores fields, including those
        /// behind the auto-properties.
        /// </summary>
        private bool achievementOne;
        private bool maxScoreTwo;
        private bool maxStartThree;
        /// <summary>
        /// 达成最低分数成就次数
        /// </summary>
        public int achievementCount { get; set; }
        /// <summary>
        /// 最高分数
        /// </summary>
        public int maxScore { get; set; }
        /// <summary>
        /// 最高分数流星数量
        /// </summary>
        public int maxStartCount { get; set; }
        /// <summary>
        /// 获得星星个数成就次数
        /// </summary>
        public int maxStartAchievementCount { get; set; }
    /// <summary>
    /// 玩家总金币
    /// </summary>
    public int mCoin { get; set; }
    public string mLanguage { get; set; }
        /// <summary>
        /// 是达成最高分成就
        /// </summary>
        public bool AchievementOne {
            get { return achievementOne; }
            set { achievementOne = value; }
        }
        /// <summary>
        /// 是否达成最高分数
        /// </summary>
        public bool MaxScoreTwo {
            get { return maxScoreTwo; }
            set { maxScoreTwo = value; }
        }
        /// <summary>
        /// 是否达成获得最高星星个数的成就
        /// </summary>
        public bool MaxStartThree {
            get { return maxStartThree; }
            set { maxStartThree = value; }
        }


        public int resurrectionCount { get; set; }
    /// <summary>
    /// 用于IOS的观看视频次数
    /// </summary>
        public int LoockVideoCount { get; set; }

        /// <summary>
        /// 记录当前默认为当天年月日时间
        /// </summary>
        public string recordDate { get; set; }

        /// <summary>
        /// 是否是第一次点击出吐球按钮
        /// </summary>
        public int IsFirstClickSpitBall { get; set; }

    /// <summary>
    /// 成就集合
    /// </summary>
    public List<AchievementInfo> mAchivList { get; set; }
}
