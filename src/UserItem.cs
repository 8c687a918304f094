/*
 * Holds the local player's data as a persistent singleton. The data is loaded lazily from a binary
 * file named after a stored resource version and saved again after each coin change. If that file
 * is missing, the version getter falls back to the highest existing SnakeItemN file, or else to
 * SnakeItem0. At start it logs in through LoginMediator and sets up the ad SDK. It also wraps the
 * MainClient ranking calls and packs star count, progress and score into one upload value.
 */
using UnityEngine;
using Msg;
using System.Collections;
using ZaldeVex;
using System.Collections.Generic;
using System;
using System.IO;

/// <summary>
/// 玩家数据类
/// </summary>
public class UserItem : MonoSingleton<UserItem>
{
    Player mPlayer;
    public LoginMediator mLoginMediator;
    Msg.RegistA mMsg;
    Dictionary<int, Msg.GetRankingInfoA> mRankList = new Dictionary<int, GetRankingInfoA>();
    Dictionary<int, AchievementItem> mAchievementDic;
    Msg.GetRankingInfoA mGetRankingInfo;
    Msg.UserInfo mUserInfo;
    Msg.UploadR mUploadInfo;
    public int mMyRank = -1;
    Version mVersion;
    public bool mOpenPanel;

    /// <summary>
    /// Each scale gives one field of the packed star value four decimal digits.
    /// </summary>
    const int KScoreScale = 10000;
    const int KCountScale = 10000;

    public string version
    {
        get
        {
            if (mVersion == null)
            {
                int index = 0;
                mVersion = BinarySerializer.DeserializeMethod<Version>(BinarySerializer.versionPath);
                if (mVersion != null)
                {
                    Debug.Log("获取的资源版本=" + mVersion.VERSION);
                }
                if (mVersion == null || string.IsNullOrEmpty(mVersion.VERSION) || !File.Exists(string.Format(BinarySerializer.filePath1, mVersion.VERSION)))
                {
                    if (mVersion != null && !string.IsNullOrEmpty(mVersion.VERSION) && !File.Exists(string.Format(BinarySerializer.filePath1, mVersion.VERSION)))
                    {
                        // The number after the last 'm' is parsed, so SnakeItem5 gives 5. The
                        // search then tries 5, 4, down to 0, and the first existing file becomes
                        // the saved version. int.Parse throws if that text is not a number.
                        int lastIndex = mVersion.VERSION.LastIndexOf("m");
                        index = int.Parse(mVersion.VERSION.Substring(lastIndex + 1));
                        for (; index >= 0; index--)
                        {
                            if (File.Exists(string.Format(BinarySerializer.filePath1, "SnakeItem" + index)))
                            {
                                mVersion.VERSION = "SnakeItem" + index;
                                BinarySerializer.SerializeMethod(BinarySerializer.versionPath, mVersion);
                                Debug.Log("最近的资源版本=SnakeItem" + index);
                                return "SnakeItem" + index;
                            }
                        }
                    }
                    // Reached when nothing usable was stored or no numbered file was found; the
                    // version falls back to SnakeItem0 and is saved.
                    mVersion = new Version();
                    mVersion.VERSION = "SnakeItem" + 0;
                    Debug.Log("新创建资源版本=" + mVersion.VERSION);
                    BinarySerializer.SerializeMethod(BinarySerializer.versionPath, mVersion);
                }
            }
            Debug.Log("最终资源版本=" + mVersion.VERSION);
            return mVersion.VERSION;
        }
    }

    public Player player
    {
        get
        {
            // When deserialising gives null, a new player is built from MsgA's user info with 12
            // empty achievement entries and saved at once under the current version.
            if (mPlayer == null)
            {
                mPlayer = BinarySerializer.DeserializeMethod<Player>(string.Format(BinarySerializer.filePath1, version));
                if (mPlayer == null)
                {
                    mPlayer = new Player();
                    mPlayer.userID = MsgA.User.UserId;
                    mPlayer.userType = MsgA.User.UserType;
                    mPlayer.deviceId = MsgA.User.DeviceId;
                    mPlayer.userName = MsgA.User.UserName;
                    mPlayer.maxStartAchievementCount = 0;
                    mPlayer.achievementCount = 0;
                    mPlayer.maxScore = 0;
                    mPlayer.maxStartCount = 0;
                    mPlayer.resurrectionCount = -1;
                    mPlayer.recordDate = string.Empty;
                    mPlayer.LoockVideoCount = 0;
                    mPlayer.IsFirstClickSpitBall = 0;
                    mPlayer.mLanguage = GetLanguage();


                    mPlayer.mAchivList = new List<AchievementInfo>();
                    for (int i = 0; i < 12; i++)
                    {
                        AchievementInfo info = new AchievementInfo();
                        mPlayer.mAchivList.Add(info);
                    }


                    mPlayer.AchievementOne = true;
                    mPlayer.MaxScoreTwo = true;
                    mPlayer.MaxStartThree = true;
                    // Passing player re-enters this getter, but mPlayer is already set, so it
                    // returns the new object without building again.
                    BinarySerializer.SerializeMethod(string.Format(BinarySerializer.filePath1, version), (player));
                }
            }
            return mPlayer;
        }

        set
        {
            this.mPlayer = value;
        }
    }

    string GetLanguage()
    {
        string language = Application.systemLanguage.ToString();
        // The first three letters of the system language name decide the language: English maps to
        // En and every other language to ZhCn, and the translator is switched to match.
        language = language.Substring(0, 3);
        if (string.Compare(language, "Eng") == 0)
        {
            language = "En";
            Translator.Instance.SetCurrentLanguage("En");
        }
        else
        {
            language = "ZhCn";
            Translator.Instance.SetCurrentLanguage("ZhCn");
        }
        return language;
    }
    public Dictionary<int, Msg.GetRankingInfoA> RankList
    {
        get
        {
            return mRankList;
        }

        set
        {
            mRankList = value;
        }
    }

    public Dictionary<int, AchievementItem> AchievementDic
    {
        get
        {
            return mAchievementDic;
        }

        set
        {
            mAchievementDic = value;
        }
    }

    public Msg.GetRankingInfoA GetRankingInfo
    {
        get
        {
            return mGetRankingInfo;
        }

        set
        {
            mGetRankingInfo = value;
        }
    }

    public Msg.RegistA MsgA
    {
        get
        {
            // Built on first use with the device UDID, an empty name and type, and ID 0, so a
            // player can be created from it even if nothing has assigned MsgA.
            if (mMsg == null)
            {
                mMsg = new Msg.RegistA();
                mMsg.User = new Msg.UserInfo();
                mMsg.User.UserType = string.Empty;
                mMsg.User.DeviceId = ZaldeVex.XTools.GetUDID();
                mMsg.User.UserName = string.Empty;
                mMsg.User.UserId = 0;
            }
            return mMsg;
        }

        set
        {
            mMsg = value;
        }
    }

    void Awake()
    {
        mLoginMediator = transform.GetComponent<LoginMediator>();
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        StartCoroutine(Login());
        InitVideo();
    }

    IEnumerator Login()
    {
        yield return mLoginMediator.IELogin();
        SetTalkingAccount();
    }

    void InitVideo()
    {

        Together.TGSDK.SetDebugModel(true);
        string key = string.Empty;

        key = ZaldeVex.XConsts.VideoAPPIDByAndroid;
        Together.TGSDK.Initialize(key);
        Together.TGSDK.PreloadAd();
    }

    public void SetTalkingAccount()
    {
    }

    public void DoUploadAll()
    {
        StartCoroutine(UploadAll());
    }

    public IEnumerator UploadAll()
    {
        Debug.Log("UploadAll 1");
        if (player != null)
        {
            Debug.Log("UploadAll 2");
            // Uploads run one after another: type 1 is achievements and type 2 is best score. Type
            // 3 is the packed star value, sent only once at least one star exists, because packing
            // reads mAchivList[maxStartCount - 1].
            yield return Upload(1, player.achievementCount);
            yield return Upload(2, player.maxScore);
            if (player.maxStartCount >= 1)
            {
                yield return Upload(3, MaxStarCountWithScore());
            }
        }
    }

    public IEnumerator Upload(int RankType, int score)
    {
        yield return MainClient.instance.Upload(RankType, score, MsgA.User);
    }

    public IEnumerator GetRankingInfoR(string gameName, int rankType, Action<GetRankingInfoA> callBack)
    {
        yield return MainClient.instance.GetRankingInfo(gameName, rankType, MsgA.User, callBack);
    }

    public IEnumerator GetMyRank(Action<GetMyRankA> callBack)
    {
        yield return MainClient.instance.GetMyRank(MsgA.User, callBack);
    }

    public void AddCoin(int coin)
    {
        // Each change is written straight to the player file for the current version. No bounds
        // are applied to the balance.
        player.mCoin += coin;
        BinarySerializer.SerializeMethod(string.Format(BinarySerializer.filePath1, version), player);
    }

    public void MinusCoin(int coin)
    {
        player.mCoin -= coin;
        BinarySerializer.SerializeMethod(string.Format(BinarySerializer.filePath1, version), player);
    }


    public int MaxStarCountWithScore()
    {
        // For example, 3 stars and progress 42 give 3*10000+42 = 30042. A best score of 12345 adds
        // 1234, so the result is 30042*10000+1234 = 300421234. Only the last four digits of
        // progress and of score/10 are kept, and the result fits an int for up to 20 stars.
        int stars = player.maxStartCount * KCountScale + player.mAchivList[player.maxStartCount - 1].progress % KCountScale;

        stars = stars * KScoreScale + player.maxScore / 10 % KScoreScale;
        return stars;
    }

    public void ParseStarAndCountFromStarCountWithScore(int totalCount, out int maxStar, out int count)
    {
        // Reverses the packing after dropping the score part: 300421234 / 10000 = 30042, which
        // gives 3 stars and count 42.
        totalCount = totalCount / KScoreScale;
        maxStar = totalCount / KCountScale;
        count = totalCount % KCountScale;

    }

}
