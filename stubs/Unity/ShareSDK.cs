// Stand-in for the outside share service (ShareSDK), which is not available here: there are no
// share platforms, so the share menu is only logged.
namespace cn.sharesdk.unity3d
{
    public static class ShareSDK
    {
        public static void ShowShareMenu(string content)
        {
            UnityEngine.Debug.Log("Share menu: " + content);
        }
    }
}
