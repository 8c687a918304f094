/*
 * Shared constants: server hosts and ports, version numbers, invalid-ID markers, UI form paths,
 * dialog type names, the free coin reward and ad SDK identifiers.
 */
namespace ZaldeVex
{
    public class XConsts
    {
        public const string _IP_MAIN_GLOBAL = "rank-server.example";
        public const string _IP_MAIN_CHINA_RELEASE = "127.0.0.1";
        public const string _IP_MAIN_CHINA_DEV = "127.0.0.1";
        public const string _IP_MAIN_TEST = "127.0.0.1";
        public const int _PORT_GLOBAL_RELEASE = 11001;
        public const int _PORT_OTHER = 23720;
        public const int main_version = 0;
        public const int minor_version = 0;
        public const int build_version = 1;
        public const int KInvalidRoleID = -1;
        public const int KInvalidUnitID = -1;
        public const int KInvalidRoomID = -1;
        public const int KInvalidMapID = -1;
        public const int KInvalidTeamID = -1;
        /// <summary>
        /// Coins granted by CoinItem each time the free shop video closes.
        /// </summary>
        public const int ShopFreeCoin = 30;
        /// <summary>
        /// Form paths passed to UIManager to open or close these forms.
        /// </summary>
        public const string Dialog = "Battle/Dialog";
        public const string StoreUIForm = "Battle/StoreUIForm";
        /// <summary>
        /// These match DialogType member names, so they can serve as the message key that Dialog
        /// parses with Enum.Parse.
        /// </summary>
        public const string Revive = "Revive";
        public const string FiveStart = "FiveStart";
        public const string Bubbles = "Bubbles";
        public const string KGameName = "snake2";
        public const bool ShareOpen = true;
        public const string Language = "language";
        public const string TalkingData = "YOUR_TALKINGDATA_APP_ID";
        public const string VideoAPPIDByIOS = "YOUR_TGSDK_IOS_APP_ID";
        public const string VideoSceneIDByIOS = "YOUR_TGSDK_IOS_SCENE_ID";
        public const string VideoAPPIDByAndroid = "YOUR_TGSDK_ANDROID_APP_ID";
        /// <summary>
        /// Only the Android scene ID is used when CoinItem and Dialog show ads, and only the
        /// Android app ID is used in UserItem.InitVideo.
        /// </summary>
        public const string VideoSceneIDAndroid = "YOUR_TGSDK_ANDROID_SCENE_ID";

        public static string GetGameName()
        {
            return KGameName;
        }
    }
}
