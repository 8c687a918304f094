namespace ZaldeVex
{
    /// <summary>
    /// 启动场景: the first scene, which AppDelegate creates by the name in Main.sStartSceneName.
    /// </summary>
    public class BoostScene : NetScene
    {
        public override SceneType Type()
        {
            return SceneType.EScene_Boost;
        }

        public override string Name()
        {
            return "BoostScene";
        }
    }
}
