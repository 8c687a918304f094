/*
 * Runs the main menu screen. Awake rescales the bubble tween path's waypoints to screen pixels.
 * Start finds the UI children, applies the saved language, registers button handlers, fades in the
 * star images, uploads scores and schedules rank refreshes. Update keeps the coin and world-rank
 * text current, re-shows the bubbles after an interval and pulses the start button. State is read
 * from the UserItem singleton and PlayerPrefs flags; Update uses startGame and
 * mWorldRankingNumText, so it depends on Start having assigned them.
 */
using System.Collections;
using ZaldeVex;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class MainUIForm : ZaldeVex.UIFormawork.BaseUIForm
{
    private GameObject maskImage;
    public GameObject redPoint;
    private AudioClip ONchickAudioClip;
    private AudioSource audioSource;
    private Image startImage;
    private Text startCountText;
    private Text mCoinText;
    private Text mCoinTextNum;

    /// <summary>
    /// Filled in Start in slot order 0..7, then read by SphereIsShow for indexes 0 up to
    /// maxStartCount-1.
    /// </summary>
    private Images[] mStarImageAry = new Images[8];
    private Images starOneImage;
    private Images starTwoImage;
    private Images starThreeImage;
    private Images starFourImage;
    private Images starFiveImage;
    private Images starSixImage;
    private Images starSevenImage;
    private Images starLongImage;
    private Images MaxStarSphereImage;

    private Transform startGame;
    /// <summary>
    /// Exactly one of these is true at a time: the first phase grows the start button toward 1.2,
    /// the second shrinks it toward 0.9, and each hands over to the other.
    /// </summary>
    private bool startGameBool_1 = true, startGameBool_2 = false;

    /// <summary>
    /// Seconds after mLastBubblesActive before Update reactivates the bubbles; with
    /// mLastBubblesActive at its default 0, they appear once Time.time reaches 300.
    /// </summary>
    private float mBubblesInterval = 300f;

    private float mScreenProportion;

    public float mLastBubblesActive;
    public GameObject mBubbles;

    private DOTweenPath mPath;

    private void Awake()
    {
        float ScreenWidths = Screen.width;
        // Ratio to a 1024-pixel reference width, e.g. a 2048-wide screen gives 2.
        mScreenProportion = ScreenWidths / 1024;
        mBubbles = transform.Find("Bubbles").gameObject;
        mPath = mBubbles.transform.Find("bubblesIcon").GetComponent<DOTweenPath>();
        // Each waypoint goes from world space to screen pixels through the canvas camera, then is
        // scaled by the proportion, e.g. a point landing at (100, 50) on a 2048-wide screen
        // becomes (200, 100); this happens in Awake, before Start.
        mPath.wps = mPath.wps.ConvertAll(delegate (Vector3 pos)
        {
            pos = RectTransformUtility.WorldToScreenPoint(GameObject.Find("Canvas").GetComponent<Canvas>().worldCamera, pos);
            pos = pos * mScreenProportion;
            return pos;
        });
    }

    private Images mlogoImage;
    private Text mWorldRankingNumText;
    private void Start()
    {
        mlogoImage = transform.Find("game_name").GetComponent<Images>();
        mWorldRankingNumText = transform.Find("Frame/WorldRankingNum").GetComponent<Text>();
        Images face = mBubbles.transform.Find("bubblesIcon/coin").GetComponent<Images>();
        // Alpha tweens to 1 over 2 seconds and ping-pongs forever, since -1 loops with Yoyo
        // reverses each cycle.
        DOTween.To(() => face.alpha, (x) => face.alpha = x, 1, 2).SetLoops(-1, LoopType.Yoyo);

        EventTriggerListener.Get(mBubbles).onClick += () =>
        {
            ShowTip.instance.ShowDialogueWindow("Bubbles", "BUBBLES_TITLE", "BUBBLES", "ACHIEVEMENT_RECEIVE_REWARD", "CANCEL1");
        };

        transform.Find("FiveStar").gameObject.SetActive(false);

        // Set before any GetText call below so UpdateFrame's labels come out in the saved
        // language.
        Translator.Instance.SetCurrentLanguage(MonoSingleton<UserItem>.instance.player.mLanguage);

        // Only "ZhCn" shows the Share button and the Chinese logo; every other language hides
        // Share.
        if (Translator.Instance.GetCurrentLanguage() == "ZhCn")
        {
            transform.Find("Share").gameObject.SetActive(true);
            mlogoImage.sprite = Resources.Load<Sprite>("UI/LOGOCn");
        }
        else
        {
            transform.Find("Share").gameObject.SetActive(false);
            mlogoImage.sprite = Resources.Load<Sprite>("UI/LOGOEn");
        }

        startImage = transform.Find("Frame/StarSphere").GetComponent<Image>();
        startCountText = transform.Find("Frame/StarSphereNumber").GetComponent<Text>();
        mCoinText = transform.Find("Frame/Coin").GetComponent<Text>();
        mCoinTextNum = transform.Find("Frame/CoinNum").GetComponent<Text>();
        maskImage = transform.parent.parent.Find("UImask").gameObject;

        ONchickAudioClip = Resources.Load("Onchick") as AudioClip;
        audioSource = GetComponent<AudioSource>();
        audioSource.clip = ONchickAudioClip;

        //按钮事件注册和音效设置
        RegisterButtonObjectEvent("RankingList", delegate ()
        {
            // A Voice value of 0 plays the click sound; any other value stays silent. The same
            // check guards every button below except FiveStar and Share.
            if (PlayerPrefs.GetInt("Voice") == 0)
            {
                audioSource.Play();
            }
            OpenUIForm("Battle/RankingList");
        });
        RegisterButtonObjectEvent("SetUp", delegate ()
        {
            if (PlayerPrefs.GetInt("Voice") == 0)
            {
                audioSource.Play();
            }
            OpenUIForm("Battle/Set_up");
        });
        RegisterButtonObjectEvent("Rule", delegate ()
        {
            if (PlayerPrefs.GetInt("Voice") == 0)
            {
                audioSource.Play();
            }
            OpenUIForm("Battle/Rule");
            // Looked up through the parent, so the Rule form has to exist as a sibling under the
            // same parent after OpenUIForm.
            transform.parent.transform.Find("Rule/close_button").gameObject.SetActive(true);
        });
        RegisterButtonObjectEvent("Achevement", delegate ()
        {
            if (PlayerPrefs.GetInt("Voice") == 0)
            {
                audioSource.Play();
            }
            OpenUIForm("Battle/Achievement");
        });
        RegisterButtonObjectEvent("ShoppingMall", delegate ()
        {
            if (PlayerPrefs.GetInt("Voice") == 0)
            {
                audioSource.Play();
            }
            OpenUIForm("Battle/StoreUIForm");
            // GameObject.Find only sees active objects, so this must run after OpenUIForm has
            // shown the store.
            GameObject.Find("StoreUIForm").GetComponent<StoreUIForm>().UpdateCoinUI();
        });
        RegisterButtonObjectEvent("startGame", delegate ()
        {
            if (PlayerPrefs.GetInt("Voice") == 0)
            {
                audioSource.Play();
            }
            // While RuleIsOpen is still 0, which is also its value when unset, the rules open
            // instead of the game, with RuleOpenFromStartButton marked; FromRuleOpenGame is the
            // public way to load the scene afterwards.
            if (PlayerPrefs.GetInt("RuleIsOpen") == 0)
            {
                PlayerPrefs.SetInt("RuleOpenFromStartButton", 1);
                OpenUIForm("Battle/Rule");
            }
            else
            {
                StartCoroutine(AsyncLoad_());
            }

        });

        RegisterButtonObjectEvent("FiveStar", delegate ()
        {
            ShowTip.instance.ShowDialogueWindow("FiveStart", "RATING_TITLE", "REVIEW", "TO_REVIEW", "NO_REVIEW");
        });

        RegisterButtonObjectEvent("Share", delegate ()
        {
            StartCoroutine(OnShare());
        });

        // Must be assigned before UpdateRedPoint, which toggles it.
        redPoint = transform.Find("Achevement/redPoint").gameObject;
        UpdateRedPoint();
        UpdateFrame();


        int starCount = 0;
        starOneImage = transform.Find("starOne").GetComponent<Images>();
        mStarImageAry[starCount++] = starOneImage;
        starTwoImage = transform.Find("starTwo").GetComponent<Images>();
        mStarImageAry[starCount++] = starTwoImage;
        starThreeImage = transform.Find("starThree").GetComponent<Images>();
        mStarImageAry[starCount++] = starThreeImage;
        starFourImage = transform.Find("starFour").GetComponent<Images>();
        mStarImageAry[starCount++] = starFourImage;
        starFiveImage = transform.Find("starFive").GetComponent<Images>();
        mStarImageAry[starCount++] = starFiveImage;
        starSixImage = transform.Find("starSix").GetComponent<Images>();
        mStarImageAry[starCount++] = starSixImage;
        starSevenImage = transform.Find("starSeven").GetComponent<Images>();
        mStarImageAry[starCount++] = starSevenImage;
        starLongImage = transform.Find("starLong").GetComponent<Images>();
        mStarImageAry[starCount++] = starLongImage;


        MaxStarSphereImage = transform.Find("Frame/StarSphere").GetComponent<Images>();

        // Runs only after all eight slots of mStarImageAry are filled.
        SphereIsShow();
        startGame = transform.Find("startGame");

        // On first launch IsRename is 0 and isRenameInt is 0, so IsRename becomes 1; on the next
        // Start the rename panel opens, isRenameInt becomes 1 and IsRename 2, so neither branch
        // fires again.
        if (PlayerPrefs.GetInt("IsRename") == 1)
        {
            OpenUIForm("Battle/RenamePanel");
            PlayerPrefs.SetInt("isRenameInt", 1);
            PlayerPrefs.SetInt("IsRename", 2);
        }
        if (PlayerPrefs.GetInt("isRenameInt") == 0)
        {
            PlayerPrefs.SetInt("IsRename", 1);
        }

        UploadScore();
        // The rank is requested after 2 seconds and again after 6 seconds, the second time only if
        // mMyRank is not -1 by then.
        vp_Timer.In(2f, delegate ()
        {
            StartRefreshMyRank();
        });

        vp_Timer.In(6f, delegate ()
        {
            UserItem _user = GameObject.Find("Client").GetComponent<UserItem>();
            if (_user.mMyRank != -1)
                StartRefreshMyRank();
        });
    }

    private void StartRefreshMyRank()
    {
        UserItem _user = GameObject.Find("Client").GetComponent<UserItem>();
        // The coroutine runs on this component; its reply lands in OnGetMyRank, which stores Rank
        // for Update to display.
        StartCoroutine(_user.GetMyRank(OnGetMyRank));
    }
    private void OnGetMyRank(Msg.GetMyRankA msg)
    {
        UserItem _user = GameObject.Find("Client").GetComponent<UserItem>();
        _user.mMyRank = msg.Rank;
    }

    private void UploadScore()
    {
        UserItem _user = GameObject.Find("Client").GetComponent<UserItem>();
        _user.SetTalkingAccount();
        Debug.Log("Start Doupload");
        _user.DoUploadAll();
    }

    private void OnDisable()
    {
        // Keeps the 2- and 6-second rank callbacks from firing while this form is disabled.
        vp_Timer.CancelAll();
    }

    private IEnumerator OnShare()
    {
        Debug.Log("点击分享");
        yield return new WaitForEndOfFrame();
        MonoSingleton<XShareMediator>.instance.ShowShareMenu();
        yield return new WaitForSeconds(5f);
    }

    private IEnumerator AsyncLoad_()
    {
        // Waits 0.1 seconds, then loads "AsyncLoad" in single mode, replacing the current scene.
        yield return new WaitForSeconds(0.1f);
        UnityEngine.SceneManagement.SceneManager.LoadScene("AsyncLoad");
    }

    public void FromRuleOpenGame()
    {
        StartCoroutine(AsyncLoad_());
    }

    public void UpdateRedPoint()
    {
        // Checks the first 12 achievements; the first one with a nonzero isFinish shows the red
        // point and returns, otherwise the last pass leaves it hidden. mAchivList needs at least
        // 12 entries.
        for (int i = 0; i < 12; i++)
        {
            if (MonoSingleton<UserItem>.instance.player.mAchivList[i].isFinish != 0)
            {
                redPoint.SetActive(true);
                return;
            }
            else
            {
                redPoint.SetActive(false);
            }
        }
    }

    private void Update()
    {
        //主界面金币文本更新
        var mCount = MonoSingleton<UserItem>.instance.player.mCoin;
        // Comparing against the displayed text means the scale pop fires only when the coin count
        // changes. From(true) starts it 2.5 above the current scale and shrinks it back over 0.8
        // seconds.
        if (mCount.ToString() != mCoinTextNum.text)
        {
            mCoinTextNum.text = mCount.ToString();
            mCoinTextNum.transform.DOScale(2.5f, 0.8f).From(true);
        }

        UserItem _user = GameObject.Find("Client").GetComponent<UserItem>();
        int _rank = _user.mMyRank;
        // A rank of 0 or less, including -1, shows "-".
        if (_rank <= 0)
        {
            mWorldRankingNumText.text = "-";
        }
        else
        {
            // The pop plays only the first time a positive rank appears, because mWorldRankingBool
            // is never set back to true.
            if (mWorldRankingBool)
            {
                mWorldRankingNumText.transform.DOScale(2.5f, 0.8f).From(true).SetLoops(1);
                mWorldRankingBool = false;
            }
            mWorldRankingNumText.text = _rank.ToString();
        }

        if (mLastBubblesActive + mBubblesInterval <= Time.time)
            mBubbles.SetActive(true);

        if (startGameBool_1)
        {
            // A Lerp factor of 2·deltaTime eases toward the target; at 60 fps each frame closes
            // about 3.3% of the gap. The phase flips once the scale is within 0.1 of the target.
            startGame.localScale = Vector3.Lerp(startGame.localScale, Vector3.one * 1.2f, 2f * Time.deltaTime);
            if (Vector3.Distance(startGame.localScale, Vector3.one * 1.2f) < 0.1)
            {
                startGameBool_1 = false;
                startGameBool_2 = true;
            }
        }
        if (startGameBool_2)
        {
            startGame.localScale = Vector3.Lerp(startGame.localScale, Vector3.one * 0.9f, 2f * Time.deltaTime);
            if (Vector3.Distance(startGame.localScale, Vector3.one * 0.9f) < 0.1)
            {
                startGameBool_1 = true;
                startGameBool_2 = false;
            }
        }
    }
    public void TEST()
    {
    }

    bool mWorldRankingBool = true;

    /// <summary>
    /// 更新当前星球数
    /// </summary>
    private void UpdateFrame()
    {
        var maxStartCount = MonoSingleton<UserItem>.instance.player.maxStartCount;
        int sliderNum;
        // With no star spheres the count is 0; otherwise it comes from the achievement at index
        // maxStartCount-1, e.g. 3 reads mAchivList[2].progress.
        if (maxStartCount == 0)
            sliderNum = 0;
        else
            sliderNum = MonoSingleton<UserItem>.instance.player.mAchivList[maxStartCount - 1].progress;
        var goldNum = MonoSingleton<UserItem>.instance.player.mAchivList[9].progress;
        // Counts 1 to 8 each load their numbered sprite; 0 or any other value falls back to sprite
        // 1.
        switch (MonoSingleton<UserItem>.instance.player.maxStartCount)
        {
            case 1:
                startImage.sprite = (Sprite)Resources.Load("Textures/SevenLongSphere/1", typeof(Sprite));
                break;
            case 2:
                startImage.sprite = (Sprite)Resources.Load("Textures/SevenLongSphere/2", typeof(Sprite));
                break;
            case 3:
                startImage.sprite = (Sprite)Resources.Load("Textures/SevenLongSphere/3", typeof(Sprite));
                break;
            case 4:
                startImage.sprite = (Sprite)Resources.Load("Textures/SevenLongSphere/4", typeof(Sprite));
                break;
            case 5:
                startImage.sprite = (Sprite)Resources.Load("Textures/SevenLongSphere/5", typeof(Sprite));
                break;
            case 6:
                startImage.sprite = (Sprite)Resources.Load("Textures/SevenLongSphere/6", typeof(Sprite));
                break;
            case 7:
                startImage.sprite = (Sprite)Resources.Load("Textures/SevenLongSphere/7", typeof(Sprite));
                break;
            case 8:
                startImage.sprite = (Sprite)Resources.Load("Textures/SevenLongSphere/8", typeof(Sprite));
                break;
            default:
                startImage.sprite = (Sprite)Resources.Load("Textures/SevenLongSphere/1", typeof(Sprite));
                break;
        }
        transform.Find("Frame/Text").GetComponent<Text>().text = Translator.Instance.GetText("MAIN_MAX_STAR_SPHERE") + ":";
        startCountText.text = sliderNum.ToString();
        mCoinText.text = Translator.Instance.GetText("COINS") + ":";

        transform.Find("Frame/WorldRanking").GetComponent<Text>().text = Translator.Instance.GetText("WORLD_RANKING") + ":";
    }
    private void SphereIsShow()
    {
        // The frame's sphere becomes visible only once at least one star sphere is reached.
        if (MonoSingleton<UserItem>.instance.player.maxStartCount > 0)
        {
            MaxStarSphereImage.alpha = 1;
        }
        for (int GetCount = 0; GetCount < MonoSingleton<UserItem>.instance.player.maxStartCount; GetCount++)
        {
            // The copy gives each lambda its own index. Fades last 0.2 seconds and start 0, 0.2,
            // 0.4 … seconds apart, so the stars light up in sequence.
            int temp = GetCount;
            float time = 0.2f, delayTime = 0.2f;
            DOTween.To(() => mStarImageAry[temp].alpha, (x) => mStarImageAry[temp].alpha = x, 1, time).SetEase(Ease.InQuad).SetDelay(delayTime * GetCount);
        }

    }
}
