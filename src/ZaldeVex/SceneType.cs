namespace ZaldeVex
{
    /// <summary>
    /// 场景类型
    /// </summary>
    public enum SceneType
    {
        /// <summary>
        /// Null is -1, so a zero default reads as EScene_Boost, not as no scene.
        /// </summary>
        EScene_Null = -1,           // 无

        EScene_Boost = 0,           // 启动场景

        EScene_Loading = 1,         // 加载场景

        EScene_Login = 2,           // 登陆场景

        EScene_Main = 3,            // 主城场景

        EScene_Battle = 4,          // 战斗场景

        EScene_Rank = 5,            // 排行场景

        EScene_Garage = 6,          // 车库场景

        EScene_Newbie = 7,          // 新手场景

        EScene_Init = 8,           // 新手启动场景
    }
}
