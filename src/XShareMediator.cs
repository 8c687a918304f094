using ZaldeVex;

/// <summary>
/// 分享: hands the game's share to the share service.
/// </summary>
public class XShareMediator : MonoSingleton<XShareMediator>
{
    public void ShowShareMenu()
    {
        cn.sharesdk.unity3d.ShareSDK.ShowShareMenu(XConsts.GetGameName());
    }
}
