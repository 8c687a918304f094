/*
 * Shows a UI form with three leaderboards, each with its own scroll view and a row for the local
 * player, and loads each board from a server through a UserItem. On the first frame Update
 * requests board 3. The tab buttons switch boards, restyle the tabs, and request board 1 or 2 the
 * first time it is viewed. Replies come back through GetServerRanking, which builds rows from the
 * reply, falls back to the board cached in mUser.RankList, or shows a no-data label. A board
 * already received is not fetched again until a close more than 300 seconds after the last reset
 * clears the rows and the judge and mHasRequest flags. While a request is pending, the loading
 * icon spins and tab taps are ignored.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ZaldeVex;
using Msg;
using ZaldeVex.UIFormawork;
using LitJson;

/// <summary>
/// Uses RegisterButtonObjectEvent and CloseUIForm from BaseUIForm to wire buttons and close itself.
/// </summary>
public class RankingList : BaseUIForm
{
    GameObject ButtonSynthesisTimes;
    GameObject ButtonMaxScore;
    GameObject ButtonEightStarSphere;

    /// <summary>
    /// Each board N has a ScrollRectN object, a GridGroup child holding its rows, and a myRankingN
    /// object for the local player's row; the three are shown or hidden together.
    /// </summary>
    GameObject ScrollRect1;
    Transform GridGroup1Transform;
    RectTransform GridGroup1;

    GameObject ScrollRect2;
    RectTransform GridGroup2;
    Transform GridGroup2Transform;

    GameObject ScrollRect3;
    RectTransform GridGroup3;
    Transform GridGroup3Transform;

    GameObject myRanking1;
    GameObject myRanking2;
    GameObject myRanking3;

    Text titleScore;
    Text  myTitleRanking;
    Text  myTitleScore;
    AudioSource MainUIFormAudioSource;
    /// <summary>
    /// Does the ranking requests, holds the cached boards in RankList, and supplies fallback player
    /// names.
    /// </summary>
    UserItem mUser;
    MainUIForm mainUIForm;

    /// <summary>
    /// Time.time of the last reset in OnClose. It starts at 0, so a close before 300 seconds of
    /// game time never resets.
    /// </summary>
    private float mLastRefreshTime;
    private float mRefreshInterval = 300; //5分钟 如果在排行榜界面停留超过5分钟 则重新刷新
    /// <summary>
    /// Marks the selected tab. SelectBtn sets index 2 for the ButtonSynthesisTimes object, 1 for
    /// ButtonMaxScore and 0 for ButtonEightStarSphere, so index 0, 1 and 2 go with boards 1, 2 and
    /// 3.
    /// </summary>
    private bool[] mRankBtnBools = new bool[3];
    /// <summary>
    /// Starting Y of each tab, read in Start before any restyling; OnClose uses the first one to
    /// put ButtonSynthesisTimes back at its starting height.
    /// </summary>
    float mButtonSynthesisTimesPosY;
    float mButtonMaxScorePosY;
    float mButtonEightStarSphereY;
    /// <summary>
    /// X for the selected and unselected tabs; the selected tab sits 10 units further right than
    /// the others.
    /// </summary>
    private float mBigPosX = -267f;
    private float mSmallPosX = -277f;
    /// <summary>
    /// Sizes of the selected (big) and unselected (small) tab images, set through sizeDelta.
    /// </summary>
    private Vector2 mBigImage = new Vector2(121.77f, 61.1f);
    private Vector2 mSmallImage = new Vector2(102.18f, 57.5f);
    int index;
    bool mGet;
    private bool mFirstOpen = true;
    GameObject turnAround;
    Transform[] childs;
    /// <summary>
    /// True while a ranking request is outstanding. It starts true, so tabs stay locked until the
    /// first reply arrives.
    /// </summary>
    bool turnAroundBool = true;
    GameObject noData;

    /// <summary>
    /// When true, the next Update requests board 3. It starts true and is set again by a resetting
    /// OnClose.
    /// </summary>
    private bool judge = true;
    GameObject rankingMask;

    /// <summary>
    /// ScrollRect components of the three boards, used to scroll each back to the top on reset.
    /// </summary>
    UnityEngine.UI.ScrollRect ScrollRect1_;
    UnityEngine.UI.ScrollRect ScrollRect2_;
    UnityEngine.UI.ScrollRect ScrollRect3_;

    /// <summary>
    /// Four slots so the array can be indexed directly by rank type 1 to 3. A slot becomes true
    /// once a reply for that type has arrived, and GetRanking then skips it.
    /// </summary>
    bool[] mHasRequest = new bool[4];

    /// <summary>  
    /// 关闭  
    /// </summary>  
    private void OnClose()
    {
        // Resets only when more than 300 seconds have passed since the last reset. For example,
        // last reset at 100 and closing at 350 gives 400 < 350, false, so the form just closes;
        // closing at 450 resets.
        if (mLastRefreshTime + mRefreshInterval < Time.time)
        {
            mLastRefreshTime = Time.time;
            // A normalized position of 1 is the top of the list.
            ScrollRect1_.verticalNormalizedPosition = 1;
            ScrollRect2_.verticalNormalizedPosition = 1;
            ScrollRect3_.verticalNormalizedPosition = 1;
            //初始化
            SelectBtn(ButtonSynthesisTimes, ButtonMaxScore, ButtonEightStarSphere);
            if (!mRankBtnBools[0])
            {
                ButtonSynthesisTimes.transform.localPosition = new Vector2(mBigPosX, mButtonSynthesisTimesPosY);
            }
            // Shows board 3 and hides boards 1 and 2, the same state a fresh open starts in.
            ScrollRect1.SetActive(false);
            myRanking1.SetActive(false);
            ScrollRect2.SetActive(false);
            myRanking2.SetActive(false);
            ScrollRect3.SetActive(true);
            myRanking3.SetActive(true);
            // Passing true also collects rows under inactive objects, since boards 1 and 2 were
            // just hidden.
            childs = GridGroup1Transform.GetComponentsInChildren<Transform>(true);
            ForDes(childs);
            childs = GridGroup2Transform.GetComponentsInChildren<Transform>(true);
            ForDes(childs);
            childs = GridGroup3Transform.GetComponentsInChildren<Transform>();
            ForDes(childs);

            // The spinner is turned back on, so tabs stay locked until board 3's new reply
            // arrives.
            turnAroundBool = true;
            turnAround.SetActive(true);
            judge = true;
            // Plays the AudioSource of MainUIForm when the "Voice" preference is 0; a missing key
            // also reads as 0.
            if (PlayerPrefs.GetInt("Voice") == 0)
            {
                MainUIFormAudioSource.Play();
            }
            noData.SetActive(false);
            mGet = false;
            // Clearing every slot lets GetRanking fetch each board again after the reset.
            for (int i = 0; i < mHasRequest.Length; i++)
            {
                mHasRequest[i] = false;
            }
        }
        // Runs on every close. Without a reset, the rows and flags are kept, and reopening shows
        // the same lists without a new request.
        CloseUIForm();//关闭当前窗口
    }

    void Awake()
    {
        // The close button and the mask set up in Start both go through OnClose, so both can
        // trigger the timed reset.
        RegisterButtonObjectEvent("close_button", () =>
        {
            OnClose();
        });

        // The object named ButtonSynthesisTimes runs EventButtonEightStarSphere and shows board 3,
        // while the ButtonEightStarSphere object runs EventButtonSynthesisTimes and shows board 1.
        RegisterButtonObjectEvent("ButtonSynthesisTimes", () =>
        {
            EventButtonEightStarSphere();
        });

        RegisterButtonObjectEvent("ButtonMaxScore", () =>
        {
            EventButtonMaxScore();
        });

        RegisterButtonObjectEvent("ButtonEightStarSphere", () =>
        {
            EventButtonSynthesisTimes();
        });
    }

    /// <summary>
    /// Skips index 0 because GetComponentsInChildren returns the grid's own Transform first, so the
    /// grid itself survives. Every other entry, including nested parts of rows, is passed to
    /// Destroy, which takes effect at the end of the frame.
    /// </summary>
    void ForDes(Transform[] childs)
    {
        for (int i = 1; i < childs.Length; ++i)
        {
            Destroy(childs[i].gameObject);
        }
    }

    /// <summary>
    /// Finds every part by its hierarchy path; a renamed or moved child makes Find return null and
    /// the next member access throws.
    /// </summary>
    void Start()
    {
        // MainUIForm is looked up as a sibling under the same parent; its AudioSource is the one
        // OnClose plays.
        mainUIForm = transform.parent.Find("MainUIForm").GetComponent<MainUIForm>();
        turnAround = transform.Find("turnAround").gameObject;
        mUser = GameObject.Find("Client").GetComponent<UserItem>();
        MainUIFormAudioSource = transform.parent.Find("MainUIForm").GetComponent<AudioSource>();
        ButtonSynthesisTimes = transform.Find("ButtonSynthesisTimes").gameObject;
        ButtonMaxScore = transform.Find("ButtonMaxScore").gameObject;
        ButtonEightStarSphere = transform.Find("ButtonEightStarSphere").gameObject;

        titleScore = transform.Find("titleInfo/score").GetComponent<Text>();


        ScrollRect1 = transform.Find("ScrollRect1").gameObject;
        ScrollRect2 = transform.Find("ScrollRect2").gameObject;
        ScrollRect3 = transform.Find("ScrollRect3").gameObject;

        GridGroup1 = ScrollRect1.transform.Find("GridGroup").GetComponent<RectTransform>();
        GridGroup2 = ScrollRect2.transform.Find("GridGroup").GetComponent<RectTransform>();
        GridGroup3 = ScrollRect3.transform.Find("GridGroup").GetComponent<RectTransform>();
        GridGroup1Transform = ScrollRect1.transform.Find("GridGroup").GetComponent<Transform>();
        GridGroup2Transform = ScrollRect2.transform.Find("GridGroup").GetComponent<Transform>();
        GridGroup3Transform = ScrollRect3.transform.Find("GridGroup").GetComponent<Transform>();
        myRanking1 = transform.Find("myRanking1").gameObject;
        myRanking2 = transform.Find("myRanking2").gameObject;
        myRanking3 = transform.Find("myRanking3").gameObject;

        // Tab and column labels come from Translator keys, not from the prefab text.
        transform.Find("ButtonSynthesisTimes/Text").GetComponent<Text>().text = Translator.Instance.GetText("ACHIEVEMENT_NAME7");
        transform.Find("ButtonMaxScore/Text").GetComponent<Text>().text = Translator.Instance.GetText("ACHIEVEMENT_NAME9");
        transform.Find("ButtonEightStarSphere/Text").GetComponent<Text>().text = Translator.Instance.GetText("ACHIEVEMENT_NAME10");
        transform.Find("titleInfo/ranking").GetComponent<Text>().text = Translator.Instance.GetText("RANKING_LIST_RANKING");
        transform.Find("titleInfo/name").GetComponent<Text>().text = Translator.Instance.GetText("RANKING_LIST_USER_NAME");
        // The score column header starts with board 3's text, matching the board that is shown and
        // fetched first.
        transform.Find("titleInfo/score").GetComponent<Text>().text = Translator.Instance.GetText("RANKING_LIST_NUMBER");
        noData = transform.Find("NOData").gameObject;
        noData.GetComponent<Text>().text = Translator.Instance.GetText("NOT_DATA");

        // Read here, before SelectBtn ever moves the tabs, so these hold the layout's own heights.
        mButtonSynthesisTimesPosY = ButtonSynthesisTimes.transform.localPosition.y;
        mButtonMaxScorePosY = ButtonMaxScore.transform.localPosition.y;
        mButtonEightStarSphereY = ButtonEightStarSphere.transform.localPosition.y;

        transform.Find("title").GetComponent<Text>().text = Translator.Instance.GetText("BATTLE_RANKING_LIST");

        rankingMask = transform.Find("mask").gameObject;
        // Tapping the mask outside the panel closes the form the same way as the close button.
        EventTriggerListener.Get(rankingMask).onClick += () =>
        {
            OnClose();
        };

        ScrollRect1_ = ScrollRect1.GetComponent<UnityEngine.UI.ScrollRect>();
        ScrollRect2_ = ScrollRect2.GetComponent<UnityEngine.UI.ScrollRect>();
        ScrollRect3_ = ScrollRect3.GetComponent<UnityEngine.UI.ScrollRect>();
    }

    /// <summary>
    /// Start runs before the first Update, so mUser and turnAround are set by the time the first
    /// request is made.
    /// </summary>
    void Update()
    {
        // Fires once after each open or reset, then judge stays false until the next resetting
        // close.
        if (judge)
        {
            GetRanking(3);
            judge = false;
        }

        if (turnAroundBool)
        {
            // Turns the loading icon 10 degrees clockwise per frame, so its speed follows the
            // frame rate; at 60 fps that is 600 degrees per second.
            turnAround.transform.Rotate(-Vector3.forward * 10);
            //Loading
        }
    }

    /// <summary>
    /// Gives the selected tab the menuBar1 sprite, the big size and the big X, and gives the other
    /// two menuBar2, the small size and the small X. Each tab keeps its current Y. Sprites are
    /// loaded through BundleLoad on every call.
    /// </summary>
    void SelectBtn(GameObject selectBtn, GameObject UnselectBtn1, GameObject UnselectBtn2)
    {

        // Compares against the cached button objects by reference; any button that is neither of
        // the first two lands in the last branch and marks index 0.
        if (selectBtn == ButtonSynthesisTimes)
        {
            mRankBtnBools[0] = false;
            mRankBtnBools[1] = false;
            mRankBtnBools[2] = true;
        }
        else if (selectBtn == ButtonMaxScore)
        {
            mRankBtnBools[0] = false;
            mRankBtnBools[1] = true;
            mRankBtnBools[2] = false;
        }
        else
        {
            mRankBtnBools[0] = true;
            mRankBtnBools[1] = false;
            mRankBtnBools[2] = false;
        }

        selectBtn.GetComponent<Images>().sprite = BundleLoad.instance.LoadBundle<Sprite>("UI/menuBar1", null) as Sprite;
        selectBtn.GetComponent<RectTransform>().sizeDelta = mBigImage;
        selectBtn.transform.localPosition = new Vector2(mBigPosX, selectBtn.transform.localPosition.y);

        UnselectBtn1.GetComponent<Images>().sprite = BundleLoad.instance.LoadBundle<Sprite>("UI/menuBar2", null) as Sprite;
        UnselectBtn1.GetComponent<RectTransform>().sizeDelta = mSmallImage;
        UnselectBtn1.transform.localPosition = new Vector2(mSmallPosX, UnselectBtn1.transform.localPosition.y);

        UnselectBtn2.GetComponent<Images>().sprite = BundleLoad.instance.LoadBundle<Sprite>("UI/menuBar2", null) as Sprite;
        UnselectBtn2.GetComponent<RectTransform>().sizeDelta = mSmallImage;
        UnselectBtn2.transform.localPosition = new Vector2(mSmallPosX, UnselectBtn2.transform.localPosition.y);
    }

    /// <summary>
    /// Shows board 1 and requests it if no reply for it has arrived yet.
    /// </summary>
    private void EventButtonSynthesisTimes()
    {
        // Taps are ignored while a request is pending, so at most one request runs at a time from
        // the tabs.
        if (turnAroundBool)
        {
            return;
        }

        noData.SetActive(false);

        SelectBtn(ButtonEightStarSphere, ButtonMaxScore, ButtonSynthesisTimes);
        if (!mRankBtnBools[0])
        {
            ButtonSynthesisTimes.transform.localPosition = new Vector2(mSmallPosX, mButtonSynthesisTimesPosY);
        }
        // If board 1 was already received, GetRanking returns at once and the rows already built
        // stay visible.
        GetRanking(1);
        ScrollRect1.SetActive(true);
        myRanking1.SetActive(true);
        ScrollRect2.SetActive(false);
        myRanking2.SetActive(false);
        ScrollRect3.SetActive(false);
        myRanking3.SetActive(false);
        // Board 1's score column is headed by the RANKING_LIST_TIME text.
        titleScore.text = Translator.Instance.GetText("RANKING_LIST_TIME");
    }

    /// <summary>
    /// Shows board 2, requesting it the first time it is viewed after an open or reset.
    /// </summary>
    private void EventButtonMaxScore()
    {
        if (turnAroundBool)
        {
            return;
        }

        noData.SetActive(false);

        SelectBtn(ButtonMaxScore, ButtonSynthesisTimes, ButtonEightStarSphere);
        if (!mRankBtnBools[1])
        {
            ButtonMaxScore.transform.localPosition = new Vector2(mSmallPosX, mButtonMaxScorePosY);
        }

        noData.SetActive(false);

        // The request starts before the views are switched; the reply fills GridGroup2 whenever it
        // arrives.
        GetRanking(2);
        ScrollRect1.SetActive(false);
        myRanking1.SetActive(false);
        ScrollRect2.SetActive(true);
        myRanking2.SetActive(true);
        ScrollRect3.SetActive(false);
        myRanking3.SetActive(false);
        titleScore.text = Translator.Instance.GetText("ACHIEVEMENT_NAME9");
    }

    /// <summary>
    /// Shows board 3 and restyles the tabs to match.
    /// </summary>
    private void EventButtonEightStarSphere()
    {
        if (turnAroundBool)
        {
            return;
        }

        noData.SetActive(false);

        SelectBtn(ButtonSynthesisTimes, ButtonMaxScore, ButtonEightStarSphere);
        if (!mRankBtnBools[2])
        {
            ButtonEightStarSphere.transform.localPosition = new Vector2(mSmallPosX, mButtonEightStarSphereY);
        }
        // No request here, because board 3 is fetched by Update on each open or reset and its rows
        // are already in place.
        ScrollRect1.SetActive(false);
        myRanking1.SetActive(false);
        ScrollRect2.SetActive(false);
        myRanking2.SetActive(false);
        ScrollRect3.SetActive(true);
        myRanking3.SetActive(true);
        titleScore.text = Translator.Instance.GetText("RANKING_LIST_NUMBER");
    }

    /// <summary>
    /// Requests one board unless a reply for it has already arrived. Rank types outside 0 to 3 skip
    /// the check and are always requested.
    /// </summary>
    private void GetRanking(int rankType)
    {
        if (rankType >= 0 && rankType < mHasRequest.Length)
        {
            if (mHasRequest[rankType])
            {
                return;
            }
        }
        // turnAroundBool is cleared only in GetServerRanking, so if the callback never runs, the
        // spinner keeps turning and the tabs stay locked.
        turnAroundBool = true;
        turnAround.SetActive(true);
        // The coroutine runs on this component and passes GetServerRanking as the callback for the
        // reply.
        StartCoroutine(mUser.GetRankingInfoR(XConsts.GetGameName(), rankType, GetServerRanking));
    }

    /// <summary>
    /// Handles a reply. It marks the type as received, stops the spinner, then chooses which of the
    /// three builders fills the board.
    /// </summary>
    private void GetServerRanking(GetRankingInfoA rankingInfo)
    {
        mGet = true;
        // The type is marked as received even when the reply has no rows, so an empty board is not
        // requested again until a reset.
        if (rankingInfo.RankType >= 0 && rankingInfo.RankType < mHasRequest.Length)
        {
            mHasRequest[rankingInfo.RankType] = true;
        }

        turnAroundBool = false;
        turnAround.SetActive(false);
        // The reply's own rows come first. For example, a reply with 0 rows for type 2 while
        // mUser.RankList[2] holds 15 rows falls through to the cached board.
        if (rankingInfo.RankList.Count > 0)
        {
            this.UpdateRankingData(rankingInfo);
        }
        else if (mUser.RankList.Count > 0 && mUser.RankList.ContainsKey(rankingInfo.RankType) && mUser.RankList[rankingInfo.RankType].RankList.Count > 0)
        {
            // The cached board is used only when the dictionary has the type and that entry has at
            // least one row.
            this.UpdateRankingDataByte(rankingInfo.RankType);
        }
        else
        {
            // Neither the reply nor the cache has rows, so only the no-data state is shown.
            this.UpdateRankingDataNot(rankingInfo.RankType);
        }
    }

    /// <summary>
    /// Appends rows to the board's grid without clearing it first; mHasRequest keeps each grid from
    /// being filled more than once between resets.
    /// </summary>
    private void UpdateRankingData(GetRankingInfoA rankingInfo)
    {
        noData.SetActive(false);
        switch (rankingInfo.RankType)
        {
            case 1:
                {
                    // Width 255 and 33 units per row. For example, 50 rows make the grid 255 ×
                    // 1650, so the scroll range covers every row.
                    GridGroup1.sizeDelta = new Vector2(255, 33f * rankingInfo.RankList.Count);

                    for (int i = 0; i < rankingInfo.RankList.Count; i++)
                    {
                        // Loads the RankingGridNew prefab for every row; SetParent with false
                        // keeps the prefab's local layout values under the grid.
                        GameObject row = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("RankingGridNew"), transform.position, Quaternion.identity);
                        row.transform.SetParent(GridGroup1Transform, false);
                        // The rank shown is the row's position in the list plus one, not a field
                        // of the entry.
                        row.transform.Find("rankingText").GetComponent<Text>().text = (i + 1).ToString();
                        row.transform.Find("name").GetComponent<Text>().text = rankingInfo.RankList[i].UserName;
                        row.transform.Find("times").GetComponent<Text>().text = rankingInfo.RankList[i].Score + string.Empty;
                        // Only the first three rows get a medal object switched on; the other rows
                        // keep the prefab's default.
                        if (i == 0)
                        {
                            row.transform.Find("first").gameObject.SetActive(true);
                        }
                        else if (i == 1)
                        {
                            row.transform.Find("second").gameObject.SetActive(true);
                        }
                        else if (i == 2)
                        {
                            row.transform.Find("third").gameObject.SetActive(true);
                        }
                    }
                    // A negative rank number for the local player is shown as "--", and so is a
                    // negative score below.
                    if (rankingInfo.SelfInfo.RankNo < 0)
                    {
                        myRanking1.transform.Find("ranking").GetComponent<Text>().text = "--";
                    }
                    else
                    {
                        myRanking1.transform.Find("ranking").GetComponent<Text>().text = rankingInfo.SelfInfo.RankNo.ToString();
                    }
                    myRanking1.transform.Find("name").GetComponent<Text>().text = rankingInfo.SelfInfo.UserName;
                    if (rankingInfo.SelfInfo.Score < 0)
                    {
                        myRanking1.transform.Find("score").GetComponent<Text>().text = "--";
                    }
                    else
                    {
                        myRanking1.transform.Find("score").GetComponent<Text>().text = rankingInfo.SelfInfo.Score.ToString();
                    }

                }
                break;
            case 2:
                {
                    GridGroup2.sizeDelta = new Vector2(255, 33f * rankingInfo.RankList.Count);
                    for (int i = 0; i < rankingInfo.RankList.Count; i++)
                    {
                        GameObject row = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("RankingGridNew"), transform.position, Quaternion.identity);
                        row.transform.SetParent(GridGroup2Transform, false);
                        row.transform.Find("rankingText").GetComponent<Text>().text = (i + 1).ToString();
                        row.transform.Find("name").GetComponent<Text>().text = rankingInfo.RankList[i].UserName;
                        row.transform.Find("times").GetComponent<Text>().text = rankingInfo.RankList[i].Score + string.Empty;
                        if (i == 0)
                        {
                            row.transform.Find("first").gameObject.SetActive(true);
                        }
                        else if (i == 1)
                        {
                            row.transform.Find("second").gameObject.SetActive(true);
                        }
                        else if (i == 2)
                        {
                            row.transform.Find("third").gameObject.SetActive(true);
                        }
                    }
                    if (rankingInfo.SelfInfo.RankNo < 0)
                    {
                        myRanking2.transform.Find("ranking").GetComponent<Text>().text = "--";
                    }
                    else
                    {
                        myRanking2.transform.Find("ranking").GetComponent<Text>().text = rankingInfo.SelfInfo.RankNo.ToString();
                    }

                    myRanking2.transform.Find("name").GetComponent<Text>().text = rankingInfo.SelfInfo.UserName;
                    if (rankingInfo.SelfInfo.Score < 0)
                    {
                        myRanking2.transform.Find("score").GetComponent<Text>().text = "--";
                    }
                    else
                    {
                        myRanking2.transform.Find("score").GetComponent<Text>().text = rankingInfo.SelfInfo.Score.ToString();
                    }

                }
                break;
            case 3:
                {
                    // Board 3 uses the same 33-unit row height and width 255 as boards 1 and 2.
                    GridGroup3.sizeDelta = new Vector2(255, 33f * rankingInfo.RankList.Count);
                    for (int i = 0; i < rankingInfo.RankList.Count; i++)
                    {
                        int star = 1;
                        int count = 0;

                        // Splits the stored score into a star value and a count; the count is what
                        // the row shows as its number.
                        MonoSingleton<UserItem>.instance.ParseStarAndCountFromStarCountWithScore(rankingInfo.RankList[i].Score, out star, out count);
                        // Stars outside 1 to 8 become 1, so the sprite path below always names one
                        // of eight images; a parsed 0 or 9 both show sprite 1.
                        if (star <= 0 || star > 8)
                        {
                            star = 1;
                        }

                        // Board 3 uses the RankingGrid prefab, which has the sphere image that the
                        // other boards' rows do not use.
                        GameObject row = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("RankingGrid"), transform.position, Quaternion.identity);
                        row.transform.SetParent(GridGroup3Transform, false);
                        row.transform.Find("rankingText").GetComponent<Text>().text = (i + 1).ToString();
                        row.transform.Find("name").GetComponent<Text>().text = rankingInfo.RankList[i].UserName;
                        row.transform.Find("times").GetComponent<Text>().text = count.ToString();
                        row.transform.Find("sphere").gameObject.SetActive(true);
                        // The sprite is loaded from Resources by star number, from
                        // Textures/SevenLongSphere/1 to Textures/SevenLongSphere/8.
                        row.transform.Find("sphere").GetComponent<Images>().sprite = Resources.Load<Sprite>("Textures/SevenLongSphere/" + star.ToString());
                        if (i == 0)
                        {
                            row.transform.Find("first").gameObject.SetActive(true);
                        }
                        else if (i == 1)
                        {
                            row.transform.Find("second").gameObject.SetActive(true);
                        }
                        else if (i == 2)
                        {
                            row.transform.Find("third").gameObject.SetActive(true);
                        }
                    }
                    if (rankingInfo.SelfInfo.RankNo < 0)
                    {
                        myRanking3.transform.Find("ranking").GetComponent<Text>().text = "--";
                    }
                    else
                    {
                        myRanking3.transform.Find("ranking").GetComponent<Text>().text = rankingInfo.SelfInfo.RankNo.ToString();
                    }

                    myRanking3.transform.Find("name").GetComponent<Text>().text = rankingInfo.SelfInfo.UserName;

                    int selfStar = 1;
                    int selfCount = 0;

                    // Parsed before the sign check, but the result is used only when the local
                    // player's score is not negative.
                    MonoSingleton<UserItem>.instance.ParseStarAndCountFromStarCountWithScore(rankingInfo.SelfInfo.Score, out selfStar, out selfCount);

                    // A negative score hides the sphere and shows "--" instead of a count.
                    if (rankingInfo.SelfInfo.Score < 0)
                    {
                        myRanking3.transform.Find("score").GetComponent<Text>().text = "--";
                        myRanking3.transform.Find("sphere").gameObject.SetActive(false);
                    }
                    else
                    {
                        myRanking3.transform.Find("sphere").gameObject.SetActive(true);

                        if (selfStar <= 0 || selfStar > 8)
                        {
                            selfStar = 1;
                        }

                        // Same 1 to 8 sprite lookup as the rows, applied to the local player's
                        // row.
                        myRanking3.transform.Find("sphere").GetComponent<Image>().sprite = Resources.Load<Sprite>("Textures/SevenLongSphere/" + selfStar.ToString());
                        myRanking3.transform.Find("score").GetComponent<Text>().text = selfCount.ToString();
                    }
                }
                break;

            default:
                break;

        }
    }

    /// <summary>
    /// Rebuilds a board from the copy cached in mUser.RankList. The layout matches
    /// UpdateRankingData except that rows get no medals. A missing or empty entry returns with the
    /// grid untouched and the no-data label hidden.
    /// </summary>
    private void UpdateRankingDataByte(int rankType)
    {
        noData.SetActive(false);
        switch (rankType)
        {
            case 1:
                {
                    // Checks the cache again even though GetServerRanking already did, so the
                    // method can also be called on its own.
                    if (!mUser.RankList.ContainsKey(1))
                    {
                        return;
                    }
                    if (mUser.RankList[1].RankList.Count <= 0)
                    {
                        return;
                    }
                    GetRankingInfoA rankingInfo = mUser.RankList[1];
                    // The cached rows are 33 units high, as in UpdateRankingData, and the width is
                    // 264. For example, 20 rows give 264 × 660.
                    GridGroup1.sizeDelta = new Vector2(264, 33f * rankingInfo.RankList.Count);
                    for (int i = 0; i < rankingInfo.RankList.Count; i++)
                    {
                        GameObject row = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("RankingGridNew"), transform.position, Quaternion.identity);
                        row.transform.SetParent(GridGroup1Transform, false);
                        row.transform.Find("rankingText").GetComponent<Text>().text = (i + 1).ToString();
                        row.transform.Find("name").GetComponent<Text>().text = rankingInfo.RankList[i].UserName;
                        row.transform.Find("times").GetComponent<Text>().text = rankingInfo.RankList[i].Score + string.Empty;
                    }
                    if (rankingInfo.SelfInfo.RankNo < 0)
                    {
                        myRanking1.transform.Find("ranking").GetComponent<Text>().text = "--";
                    }
                    else
                    {
                        myRanking1.transform.Find("ranking").GetComponent<Text>().text = rankingInfo.SelfInfo.RankNo.ToString();
                    }

                    myRanking1.transform.Find("name").GetComponent<Text>().text = rankingInfo.SelfInfo.UserName;
                    if (rankingInfo.SelfInfo.Score < 0)
                    {
                        myRanking1.transform.Find("score").GetComponent<Text>().text = "--";
                    }
                    else
                    {
                        myRanking1.transform.Find("score").GetComponent<Text>().text = rankingInfo.SelfInfo.Score.ToString();
                    }
                }
                break;
            case 2:
                {
                    if (!mUser.RankList.ContainsKey(2))
                    {
                        return;
                    }
                    if (mUser.RankList[2].RankList.Count <= 0)
                    {
                        return;
                    }
                    GetRankingInfoA rankingInfo = mUser.RankList[2];
                    // Same 264-wide sizing as the board 1 cache path, with 33 units per row.
                    GridGroup2.sizeDelta = new Vector2(264, 33f * rankingInfo.RankList.Count);
                    for (int i = 0; i < rankingInfo.RankList.Count; i++)
                    {
                        GameObject row = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("RankingGridNew"), transform.position, Quaternion.identity);
                        row.transform.SetParent(GridGroup2Transform, false);
                        row.transform.Find("rankingText").GetComponent<Text>().text = (i + 1).ToString();
                        row.transform.Find("name").GetComponent<Text>().text = rankingInfo.RankList[i].UserName;
                        row.transform.Find("times").GetComponent<Text>().text = rankingInfo.RankList[i].Score + string.Empty;
                    }
                    if (rankingInfo.SelfInfo.RankNo < 0)
                    {
                        myRanking2.transform.Find("ranking").GetComponent<Text>().text = "--";
                    }
                    else
                    {
                        myRanking2.transform.Find("ranking").GetComponent<Text>().text = rankingInfo.SelfInfo.RankNo.ToString();
                    }

                    myRanking2.transform.Find("name").GetComponent<Text>().text = rankingInfo.SelfInfo.UserName;
                    if (rankingInfo.SelfInfo.Score < 0)
                    {
                        myRanking2.transform.Find("score").GetComponent<Text>().text = "--";
                    }
                    else
                    {
                        myRanking2.transform.Find("score").GetComponent<Text>().text = rankingInfo.SelfInfo.Score.ToString();
                    }
                }
                break;
            case 3:
                {
                    if (!mUser.RankList.ContainsKey(3))
                    {
                        return;
                    }
                    if (mUser.RankList[3].RankList.Count <= 0)
                    {
                        return;
                    }
                    GetRankingInfoA rankingInfo = mUser.RankList[3];

                    GridGroup3.sizeDelta = new Vector2(264, 33f * rankingInfo.RankList.Count);
                    for (int i = 0; i < rankingInfo.RankList.Count; i++)
                    {
                        int star = 1;
                        int count = 0;

                        // Decodes each cached score the same way as a live reply; the star is
                        // clamped to 1 to 8 after the sphere is switched on.
                        MonoSingleton<UserItem>.instance.ParseStarAndCountFromStarCountWithScore(rankingInfo.RankList[i].Score, out star, out count);

                        GameObject row = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("RankingGrid"), transform.position, Quaternion.identity);
                        row.transform.SetParent(GridGroup3Transform, false);
                        row.transform.Find("rankingText").GetComponent<Text>().text = (i + 1).ToString();
                        row.transform.Find("name").GetComponent<Text>().text = rankingInfo.RankList[i].UserName;
                        row.transform.Find("times").GetComponent<Text>().text = count.ToString();
                        row.transform.Find("sphere").gameObject.SetActive(true);

                        if (star <= 0 || star > 8)
                        {
                            star = 1;
                        }

                        row.transform.Find("sphere").GetComponent<Images>().sprite = Resources.Load<Sprite>("Textures/SevenLongSphere/" + (star).ToString());

                    }

                    int selfStar = 1;
                    int selfCount = 0;

                    // The local player's cached score is decoded up front, and the result is used
                    // only in the non-negative branch below.
                    MonoSingleton<UserItem>.instance.ParseStarAndCountFromStarCountWithScore(rankingInfo.SelfInfo.Score, out selfStar, out selfCount);


                    if (rankingInfo.SelfInfo.RankNo < 0)
                    {
                        myRanking3.transform.Find("ranking").GetComponent<Text>().text = "--";
                    }
                    else
                    {
                        myRanking3.transform.Find("ranking").GetComponent<Text>().text = rankingInfo.SelfInfo.RankNo.ToString();
                    }

                    myRanking3.transform.Find("name").GetComponent<Text>().text = rankingInfo.SelfInfo.UserName;
                    // A negative cached score hides the sphere and shows "--", the same as for a
                    // live reply.
                    if (rankingInfo.SelfInfo.Score < 0)
                    {
                        myRanking3.transform.Find("score").GetComponent<Text>().text = "--";
                        myRanking3.transform.Find("sphere").gameObject.SetActive(false);
                    }
                    else
                    {
                        myRanking3.transform.Find("sphere").gameObject.SetActive(true);

                        if (selfStar <= 0 || selfStar > 8)
                        {
                            selfStar = 1;
                        }

                        myRanking3.transform.Find("sphere").GetComponent<Image>().sprite = Resources.Load<Sprite>("Textures/SevenLongSphere/" + selfStar.ToString());
                        myRanking3.transform.Find("score").GetComponent<Text>().text = selfCount.ToString();
                    }
                }
                break;

            default:
                break;

        }
    }

    /// <summary>
    /// Shows the no-data label and fills only the local player's row, with "--" for rank and score;
    /// the grid is left as it is.
    /// </summary>
    private void UpdateRankingDataNot(int rankType)
    {
        noData.SetActive(true);
        switch (rankType)
        {
            case 1:
                {
                    myRanking1.transform.Find("ranking").GetComponent<Text>().text = "--";
                    // The name comes from the first non-empty source: the name in MsgA.User, then
                    // player.userName, then the translated default.
                    if (!string.IsNullOrEmpty(mUser.MsgA.User.UserName))
                    {
                        myRanking1.transform.Find("name").GetComponent<Text>().text = mUser.MsgA.User.UserName;
                    }
                    else if (!string.IsNullOrEmpty(mUser.player.userName))
                    {
                        myRanking1.transform.Find("name").GetComponent<Text>().text = mUser.player.userName;
                    }
                    else
                    {
                        // Used only when both user name sources are null or empty.
                        myRanking1.transform.Find("name").GetComponent<Text>().text = Translator.Instance.GetText("PLAYER_NAME");
                    }
                    myRanking1.transform.Find("score").GetComponent<Text>().text = "--";
                }
                break;
            case 2:
                {
                    myRanking2.transform.Find("ranking").GetComponent<Text>().text = "--";
                    if (!string.IsNullOrEmpty(mUser.MsgA.User.UserName))
                    {
                        myRanking2.transform.Find("name").GetComponent<Text>().text = mUser.MsgA.User.UserName;
                    }
                    else if (!string.IsNullOrEmpty(mUser.player.userName))
                    {
                        myRanking2.transform.Find("name").GetComponent<Text>().text = mUser.player.userName;
                    }
                    else
                    {
                        myRanking2.transform.Find("name").GetComponent<Text>().text = Translator.Instance.GetText("PLAYER_NAME");
                    }
                    myRanking2.transform.Find("score").GetComponent<Text>().text = "--";
                }
                break;
            case 3:
                {
                    myRanking3.transform.Find("ranking").GetComponent<Text>().text = "--";
                    if (!string.IsNullOrEmpty(mUser.MsgA.User.UserName))
                    {
                        myRanking3.transform.Find("name").GetComponent<Text>().text = mUser.MsgA.User.UserName;
                    }
                    else if (!string.IsNullOrEmpty(mUser.player.userName))
                    {
                        myRanking3.transform.Find("name").GetComponent<Text>().text = mUser.player.userName;
                    }
                    else
                    {
                        myRanking3.transform.Find("name").GetComponent<Text>().text = Translator.Instance.GetText("PLAYER_NAME");
                    }
                    myRanking3.transform.Find("score").GetComponent<Text>().text = "--";
                }
                break;

            default:
                break;

        }
    }
}
