/*
 * Serializable record of one achievement's state: type, finish flag, progress and tier level.
 */
using System;

[System.Serializable]
public class AchievementInfo
    {
        public int achievementType { get; set; }
        public int isFinish { get; set; }
        public int progress { get; set; }
        public int achivementLev { get; set; }
    }
