using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using Together;
using DG.Tweening;
using ZaldeVex;

public class gamecontroller : MonoBehaviour
{
    public GameObject main_head;
    public headController headcontroller;
    public GameObject AIcontroller;
    public GameObject foodcontroller;
    public Transform my_level;
    public Text my_name;
    public Text my_number;
    private GameObject[] player_array;
    private float[] exp_array;
    private float sliderValue;

    [HideInInspector]
    public int level;   //玩家等级
    private float cdMaskValue = 1;
    private int judgeLevel = 1;

    [SerializeField]
    public List<Text> list_name_text = new List<Text>();
    [SerializeField]
    public List<Transform> list_transform = new List<Transform>();

    private GameObject[] color_1;
    private GameObject[] color_2;
    private GameObject[] color_3;
    private GameObject[] color_4;
    private GameObject[] color_5;
    private GameObject[] color_6;
    private GameObject[] color_7;
    private GameObject[] color_8;
    private GameObject[] color_9;

    public GameObject rankingListGb;
    public GameObject text1;
    public Text text2;
    public GameObject text3;
    public GameObject playerName;
    public GameObject capCol;
    public GameObject canvasGb;

    public food_controller foodCon;
    public AIcontroller aiCon;

    public AudioClip[] audioClip;

    public Text textScore;
    public Text textScore_Max;
    public Text kill;
    public Text kill_Max;

    public Image star;
    public Image maxStar;

    private Vector3 main_vector3;

    public int score_int;
    private int kill_int;

    private List<Vector3> main_Head_Vector3;
    private List<GameObject> main_Head_GameObject;

    private Queue<GameObject> main_head_Queue = new Queue<GameObject>();
    private GameObject freeResurrectionPanel;

    public joystick_controller joystick1;
    public joystick_controller joystick2;

    public GameObject dead_panel;
    public GameObject capsuleCollider;

    public bool capsuleCollider_bool;
    public bool speedUpEnergyTank_1_bool = false;
    private bool speedUpEnergyTank_2_bool = false;
    public bool IsSpeedUp_bool;  //是否能进入加速能量条功能
    public bool speed_up;  //玩家进入加速功能

    private AudioSource audioSource;
    public int body_leg;
    public int body_array_max;

    private float h;
    private float v;

    public GameObject pause_gb;
    private Image pause_Image;
    private ZaldeVex.EventTriggerListener pause_EventTriLis;
    public GameObject maskPuse;

    public int levelEffect;

    private int controlBulletSpeed;
    private float bulletSpeed_;

    public Image cdMask0;
    public Image cdMask1;

    //记录分数
    public int oneStarCount;  //获得一星球的次数
    public int twoStarCount;   //获得二星球的次数
    public int threeStarCount;  //获得三星球次数
    public int fourStarCount;   //获得四星求次数
    public int fiveStarCount;   //获得五星球次数
    public int sixStarCount;     //获得六星球次数
    public int sevenStarCount;   //获得七星求次数
    public int longSphereCount;   //玩家串长度
    public int killCount;   //玩家击杀次数
    public int achievementCount; //成就次数
    public int eatSphereCount; //吃掉球的次数
    public int gameTime; //游戏时间

    public AudioSource audioSourceBGM;

    public GameObject achievementPrompt;
    public Text achievementPromptText;

    public int MaxStart;
    //记录最大星球的次数
    public int startOne;
    public int startTwo;
    public int startThree;
    public int startFour;
    public int startFive;
    public int startSix;
    public int startSeven;
    public int startEight;

    public int SynthesisTimes;
    public int achievementScore;
    public Image maxStarSphereLevelImage;

    private UserItem mUser;
    void Awake()
    {
        Assignment();
        UpdateAchievementData();
        PlayerPrefs.SetInt("achievement9IntBool", 1);
    }

    private GameObject maskHeadB;
    private MaskHesd maskHead;
    private float mCoefficient; //设置相机大小的系数
    private float nCoefficient; //设置旧手机引导框的大小比例
    public GameObject joyStickGb0; //左手控制器
    public GameObject spitBall0 ;
    public GameObject SpeedUp0 ;
    //左手喷球变大几倍
    public GameObject spitBall3 ;
    private GameObject spitBall3Mask ;

    public GameObject joyStickGb1;
    public GameObject spitBall1;
    public GameObject SpeedUp1;

    public int gameTimes;
    private float gamePlayTime;
    private GameObject Advertisement_panelGB;
    private int resurrectionTime;
    private int watchAds;
    private string recordDate;
    private GameObject watchAdvertisementBackPanelGB;

    public GameObject NoicBootGB;

    public bool StartJudge_;
    public bool StartJudge_1;
    public bool StartJudge_2;
    private bool judgeIsOpenCheck;
    public GameObject tips;
    private GameObject setUpButton;
    private GameObject setUpPanel;
    private GameObject setUpMask;
    private Set_up setUPScript;
    private GameObject close_button;
    private int musicJudgeValue;
    private bool isOpenSpitBallMove;
    private Text settlement;
    private Text gameOver;
    private Transform spitBall3_jiantou;
    private Vector3 spitBall3_jiantou_v3;
    private bool spitBall3_jiantou_bool_1;
    private bool spitBall3_jiantou_bool_2;
    public bool mIsAlwaysPromeSpitSphere;
    private int z;
    private int maxScore;
    private int maxScore_move;
    private int maxLongLeg;
    private headController new_headCon;
    private Vector3 main_head_move_dir;
    private GameObject main_gb;
    private bool isAddResurrectionTimes;
    public bool buildNBSphereBool_4;
    public bool buildNBSphereBool_5;
    public float buildNBSphereValue;
    private int mOldStartCount;
    private GameObject rank_first_gb;
    private int player_level_record_1;
    private int player_level_record_2;
    private int die;
    private GameObject bullet_gb;
    private GameObject buildNBSphereGameObject;
    private string BuildNBSphereColor;
    private float x_;
    private float z_;
    private Vector3 v3_;
    private string recordColor0;
    private string recordColor1;
    private string recordColor2;
    private GameObject[] bomb;
    private float bomb_main_head;
    private int reward_bomb_main_head_min;
    private GameObject bombPrompt;
    private GameObject tuoweiGB;
    private Vector3 threeBombV3;
    private GameObject oneBombGB;
    private GameObject twoBombGB;
    private GameObject threeBombGB;
    private int mAlwaysInt;
    private Tweener mTweener;

    private int[] resurrectionGold = new int[100];
    private DateTime date = default(DateTime);
    private bool startEndUpdateSpeedUpButtonIsTrue = true;
    private Dictionary<int, int[]> mMaxStarDic = new Dictionary<int, int[]>();

    void AssignmentMaxStarDic()
    {
        mMaxStarDic.Add(4, new int[] { 3, 2 });
        mMaxStarDic.Add(5, new int[] { 4, 3 });
        mMaxStarDic.Add(6, new int[] { 5, 4 });
        mMaxStarDic.Add(7, new int[] { 6, 5 });
    }

    void JudgeIsInstanceStarBall()
    {
        if (mUser.player.maxStartCount >= 4 && mUser.player.maxStartCount <= 7)
        {
            InstanceStarBall(mMaxStarDic[mUser.player.maxStartCount][0], 1);
            InstanceStarBall(mMaxStarDic[mUser.player.maxStartCount][1], 0);
        }
    }

    void InstanceStarBall(int star, int ZeroOrOne)
    {
        string prefabName = null;
        string colorName = null;
        switch (star)
        {
            case 2:
                prefabName = "food_long_two_body";
                colorName = "long_two";
                break;
            case 3:
                prefabName = "food_long_three_body";
                colorName = "long_three";
                break;
            case 4:
                prefabName = "food_long_four_body";
                colorName = "long_four";
                break;
            case 5:
                prefabName = "food_long_five_body";
                colorName = "long_five";
                break;
            case 6:
                prefabName = "food_long_six_body";
                colorName = "long_six";
                break;
        }
        GameObject starBall = Instantiate(Resources.Load(prefabName) as GameObject, main_head.transform.position, Quaternion.identity);
        body_controller bodyCon = starBall.AddComponent<body_controller>();
        bodyCon.headcontroller = headcontroller;
        bodyCon.head_gb = main_head;
        bodyCon.color = colorName;
        bodyCon.gameCon = this;
        if (ZeroOrOne == 0)
        {
            bodyCon.index = 8;
        }
        else
        {
            bodyCon.index = 16;
        }
        list_body_gb.Insert(0, starBall);
        if (speed_up)
        {
            bodyCon.body_move_bool = true;
        }
        vp_Timer.In(0.5f, delegate ()
        {
            headcontroller.body_array();
        });
        UpdateTailEffect();
    }

    void UpdateSpeedUpButtonIsTrue()
    {
        if (startEndUpdateSpeedUpButtonIsTrue)
        {
            if (MaxStart >= 3 || mUser.player.maxStartCount >= 3)
            {
                if (PlayerPrefs.GetInt("Operation") == 0)
                {
                    SpeedUp0.SetActive(true);
                    spitBall0.SetActive(true);
                    ZaldeVex.EventTriggerListener.Get(SpeedUp0).onClick += AddSpeed;
                    startEndUpdateSpeedUpButtonIsTrue = false;
                }
                else
                {
                    SpeedUp1.SetActive(true);
                    spitBall1.SetActive(true);
                    ZaldeVex.EventTriggerListener.Get(SpeedUp1).onClick += AddSpeed;
                    startEndUpdateSpeedUpButtonIsTrue = false;
                }
            }
        }
    }

    /// <summary>
    /// 设置提示文字
    /// </summary>
    public void SetNoicBooTText(string key)
    {
        NoicBootGB.transform.Find("NoiceBoot").GetComponent<Text>().text = Translator.Instance.GetText(key);
    }

    void Start()
    {
        NoicBootGB = GameObject.Find("Canvas").transform.Find("NoiceBoot").gameObject;

        mUser = GameObject.Find("Client").GetComponent<UserItem>();

        if (mUser.player.maxStartCount <= 2)
        {
            SetNoicBooTText("NEWCOMER1");
            NoicBootGB.SetActive(true);
        }

        AssignmentMaxStarDic();

        JudgeIsInstanceStarBall();

        UpdateSpeedUpButtonIsTrue();

        GameObject.Find("scoreName").GetComponent<Text>().text = Translator.Instance.GetText("ACHIEVEMENT_NAME9") + " :";

        GameObject.Find("Ranking List").transform.Find("Rank_text/Text").GetComponent<Text>().text = Translator.Instance.GetText("BATTLE_RANKING_LIST");

        gameTimes = PlayerPrefs.GetInt("PlayTimes");
        gameTimes++;
        PlayerPrefs.SetInt("PlayTimes", gameTimes);

        if (gameTimes >= 4 || mUser.player.maxStartCount >= 4)
        {
            foodCon.BombSpawn();
        }

        if (gameTimes >= 4)
        {
            judgeIsOpenCheck = false;
        }
        else
        {
            judgeIsOpenCheck = true;
        }

        if (judgeIsOpenCheck)
        {
            InvokeRepeating("JudgeIsPromptBomb", 1f, 0.5f);
        }

        if (PlayerPrefs.GetInt("Operation") == 1)
        {
            joyStickGb0.SetActive(false);
            joyStickGb1.SetActive(true);
        }
        else
        {
            joyStickGb0.SetActive(true);
            joyStickGb1.SetActive(false);
        }

        audioSourceBGM = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioSource>();
        if (PlayerPrefs.GetInt("Music") == 0)
        {
            audioSourceBGM.Play();
        }

        freeResurrectionPanel = GameObject.Find("Canvas").transform.Find("free_Resurrection_panel").gameObject;
        capsuleCollider = GameObject.Find("capsuleCollider");
        capsuleCollider_bool = true;
        aiCon.start_c(main_head);
        IsSpeedUp_bool = true;
        audioSource = GetComponent<AudioSource>();
        body_array_max = 8;

        if (main_head != null)
        {
            h = RandomIndex.getRandom(-10, 10);
            v = RandomIndex.getRandom(-10, 10);
            headcontroller.move_dir = new Vector3(h, 0, v).normalized;
        }
        level = 1;
        levelEffect = 1;
        pause_EventTriLis = ZaldeVex.EventTriggerListener.Get(pause_gb);
        pause_EventTriLis.onClick += pauseEvent_pause;
        pause_Image = pause_gb.GetComponent<Image>();
        maskHead = GameObject.Find("MaskHead").GetComponent<MaskHesd>();
        maskHeadB = GameObject.Find("MaskHead");
        InvokeRepeating("UpDateRanking", 0.5f, 0.02f);

        mCoefficient = Screen.width * 1f / Screen.height * 1f / 1.6f;
        maskHeadB.transform.localScale *= mCoefficient;

        for (int i = 0; i < achievementData.Length; i++)
        {
            if (MonoSingleton<UserItem>.instance.player.mAchivList[i].isFinish == 1)
            {
                judgeAchievement.Add(i);
            }
        }

        freeResurrectionPanel.transform.Find("panel/scoreName").GetComponent<Text>().text = Translator.Instance.GetText("BATTLE_SCORE") + " :";
        freeResurrectionPanel.transform.Find("panel/MaxScoreName").GetComponent<Text>().text = Translator.Instance.GetText("BATTLE_MAX_SCORE") + " :";
        freeResurrectionPanel.transform.Find("panel/kill").GetComponent<Text>().text = Translator.Instance.GetText("BATTLE_LEVEL_SPHERE") + " :";
        freeResurrectionPanel.transform.Find("panel/killMax").GetComponent<Text>().text = Translator.Instance.GetText("BATTLE_MAX_LEVEL_SPHERE") + " :";
        freeResurrectionPanel.transform.Find("panel/backStart/Text").GetComponent<Text>().text = Translator.Instance.GetText("BATTLE_BACK_MAIN");
        freeResurrectionPanel.transform.Find("panel/reStart/Text").GetComponent<Text>().text = Translator.Instance.GetText("BATTLE_RESTART");

        Advertisement_panelGB = GameObject.Find("Canvas").transform.Find("Advertisement_panel").gameObject;
        watchAdvertisementBackPanelGB = GameObject.Find("Canvas").transform.Find("WatchAdvertisementBackPanel").gameObject;
        Advertisement_panelGB.transform.Find("panel/Text").GetComponent<Text>().text = Translator.Instance.GetText("BATTLE_RESURRECTION");

        ZaldeVex.EventTriggerListener.Get(Advertisement_panelGB.transform.Find("panel/PlayVideo").gameObject).onClick += this.StartPlayVideo;
        for (int i = 0; i < resurrectionGold.Length; i++)
        {
            if (i == 0)
            {
                resurrectionGold[i] = 10;
            }
            if (i == 1)
            {
                resurrectionGold[i] = 20;
            }
            if (i == 2)
            {
                resurrectionGold[i] = 30;
            }
            if (i >= 3)
            {
                resurrectionGold[i] = resurrectionGold[i - 1] + 30;
            }
            print(resurrectionGold[i]);
        }

        // 花费提示  
        tips = GameObject.Find("Canvas").transform.Find("tips").gameObject;
        tips.transform.Find("Text").GetComponent<Text>().text = Translator.Instance.GetText("NEWCOMER5");

        if (MonoSingleton<UserItem>.instance.player.maxStartCount == 3)
        {
            tips.SetActive(true);
        }

        setUpButton = GameObject.Find("Canvas").transform.Find("setUp").gameObject;
        setUpPanel = GameObject.Find("Canvas").transform.Find("Set_up").gameObject;
        setUpMask = GameObject.Find("Canvas").transform.Find("Set_up_mask").gameObject;
        setUPScript = setUpPanel.GetComponent<Set_up>();
        close_button = setUpPanel.transform.Find("close_button").gameObject;
        musicJudgeValue = PlayerPrefs.GetInt("Music");
        ZaldeVex.EventTriggerListener.Get(setUpButton).onClick += delegate ()
        {
            MonoSingleton<UserItem>.instance.mOpenPanel = true;
            if (PlayerPrefs.GetInt("Voice") == 0)
            {
                audioSource.clip = audioClip[6];
                audioSource.Play();
            }
            setUpPanel.SetActive(true);
            setUpMask.SetActive(true);

            Time.timeScale = 0;
        };

        ZaldeVex.EventTriggerListener.Get(close_button).onClick += delegate ()
        {

            if (PlayerPrefs.GetInt("Voice") == 0)
            {
                audioSource.clip = audioClip[6];
                audioSource.Play();
            }
            SetMask();
        };

        spitBall3Mask = GameObject.Find("Canvas").transform.Find("SpitBall3_mask").gameObject;
        settlement = GameObject.Find("Canvas").transform.Find("free_Resurrection_panel/panel/title").GetComponent<Text>();
        gameOver = GameObject.Find("Canvas").transform.Find("Advertisement_panel/panel/GAMEOVER").GetComponent<Text>();
        gameOver.text = Translator.Instance.GetText("GAME_OVER");

        spitBall3_jiantou = GameObject.Find("Canvas").transform.Find("SpitBall3_jiantou");
        spitBall3_jiantou.transform.localPosition = new Vector3(spitBall3.transform.localPosition.x - 240, spitBall3.transform.localPosition.y, 0);
        spitBall3_jiantou_v3 = new Vector3(spitBall3.transform.localPosition.x - 240, spitBall3.transform.localPosition.y, 0);

        AnimOnHit(spitBall0);
        AnimOnHit(spitBall1);
        AnimOnHit(SpeedUp0);
        AnimOnHit(SpeedUp1);
        GameObject.Find("Canvas").transform.Find("WatchAdvertisementBackPanel/panel/reStart/Text").GetComponent<Text>().text = Translator.Instance.GetText("FREE_RESURRECTION");
    }

    public void SetMask()
    {
        if (PlayerPrefs.GetInt("Operation") == 1)
        {
            joyStickGb0.SetActive(false);
            joyStickGb1.SetActive(true);
            if (spitBall0.activeSelf)
            {
                spitBall1.SetActive(true);
            }
            else
            {
                spitBall1.SetActive(false);
            }
            if (SpeedUp0.activeSelf)
            {
                SpeedUp1.SetActive(true);
            }
            else
            {
                SpeedUp1.SetActive(false);
            }
            spitBall0.SetActive(false);
            SpeedUp0.SetActive(false);
        }
        else
        {
            joyStickGb0.SetActive(true);
            joyStickGb1.SetActive(false);
            if (spitBall1.activeSelf)
            {
                spitBall0.SetActive(true);
            }
            else
            {
                spitBall0.SetActive(false);
            }
            if (SpeedUp1.activeSelf)
            {
                SpeedUp0.SetActive(true);
            }
            else
            {
                SpeedUp0.SetActive(false);
            }
            spitBall1.SetActive(false);
            SpeedUp1.SetActive(false);
        }
        setUpPanel.SetActive(false);
        setUpMask.SetActive(false);
        Time.timeScale = 1;
    }
    void AnimOnHit(GameObject gb)
    {
        ZaldeVex.EventTriggerListener.Get(gb).onDown += delegate ()
        {
            gb.transform.localScale = Vector3.one * 1f;
        };
    }

    IEnumerator Bug()
    {
        ZaldeVex.EventTriggerListener.Get(Advertisement_panelGB.transform.Find("panel/buy").gameObject).onClick -= this.Revive;
        yield return new WaitForSeconds(1f);
        ZaldeVex.EventTriggerListener.Get(Advertisement_panelGB.transform.Find("panel/buy").gameObject).onClick += this.Revive;
    }

    public void JudgeMusicIsPlay()
    {
        if (PlayerPrefs.GetInt("Music") == 0)
        {
            if (musicJudgeValue != 0)
            {
                audioSourceBGM.Play();
                musicJudgeValue = 0;
            }
        }
        else
        {
            audioSourceBGM.Stop();
            musicJudgeValue = 1;
        }
    }

    public void pauseEvent_pause()
    {
        if (PlayerPrefs.GetInt("Voice") == 0)
        {
            audioSource.clip = audioClip[6];
            audioSource.Play();
        }
        maskPuse.SetActive(true);
        Time.timeScale = 0;
        pause_Image.sprite = Instantiate(Resources.Load<Sprite>("UI/play"));
        pause_EventTriLis.onClick -= pauseEvent_pause;
        pause_EventTriLis.onClick += pauseEvent_KeepOn;
    }
    void pauseEvent_KeepOn()
    {
        if (PlayerPrefs.GetInt("Voice") == 0)
        {
            audioSource.clip = audioClip[6];
            audioSource.Play();
        }
        maskPuse.SetActive(false);
        Time.timeScale = 1;
        pause_Image.sprite = Instantiate(Resources.Load<Sprite>("UI/pause"));
        pause_EventTriLis.onClick -= pauseEvent_KeepOn;
        pause_EventTriLis.onClick += pauseEvent_pause;
    }
    public void AddSpeed()
    {
        if (IsSpeedUp_bool)
        {
            if (PlayerPrefs.GetInt("Voice") == 0)
            {
                audioSource.clip = audioClip[3];
                audioSource.Play();
            }

            speed_up = true;
            for (int i = 0; i < list_body_gb.Count; i++)
            {
                list_body_gb[i].GetComponent<body_controller>().body_move_bool = true;
            }
            speedUpEnergyTank_1_bool = true;
        }
    }
    public void DeleteSpeed()
    {
        if (IsSpeedUp_bool)
        {
            speed_up = false;
            for (int i = 0; i < list_body_gb.Count; i++)
            {
                list_body_gb[i].GetComponent<body_controller>().body_move_bool = false;
                list_body_gb[i].GetComponent<body_controller>().bool_ = true;
            }
        }
    }

    public List<GameObject> list_body_gb = new List<GameObject>();  //存储body球
    List<int> recordTime1 = new List<int>();
    List<int> recordTime2 = new List<int>();

    public bool StartEnd1 = true;
    public bool StartEnd2 = true;
    public bool StartEnd3 = true;
    public bool StartEnd4 = true;
    public bool StartEnd5 = true;
    public bool StartEnd6 = true;

    /// <summary>
    /// 实时存储数据
    /// </summary>
    public void RealTimeStorage()
    {
        if (mUser.player.maxStartCount < MaxStart)
        {
            mUser.player.maxStartCount = MaxStart;
        }
        BinarySerializer.SerializeMethod(string.Format(BinarySerializer.filePath1, mUser.version), mUser.player);
    }
    /// <summary>
    /// 观看广告后再次结算
    /// </summary>
    public void GbOpenPanel()
    {
        StartCoroutine(OpenPanel());
        gameTime = PlayerPrefs.GetInt("GameTime");
        if (z > 0)
        {
            gameTime += (int)Time.time - recordTime2[z - 1];
        }
        else
        {
            gameTime += (int)Time.time;
        }
        PlayerPrefs.SetInt("GameTime", gameTime);
        recordTime1.Add((int)Time.time);
        z++;
    }

    public IEnumerator OpenPanel()
    {
        CallbackVideo();
        mUser.mOpenPanel = true;
        mOldStartCount = mUser.player.maxStartCount;
        RealTimeStorage(); //实时保存

        int coinInt;

        if (MaxStart == 0)
        {
            coinInt = 0;
        }
        else
        {
            coinInt = (int)Mathf.Pow(2, MaxStart - 1);
        }

        freeResurrectionPanel.transform.Find("panel/coin").GetComponent<Text>().text = string.Format(Translator.Instance.GetText("CONGRATULATIONS_GET_COIN"), coinInt);

        settlement.text = Translator.Instance.GetText("SETTLEMENT");
        if (main_head != null)
        {
            maxScore = headcontroller.score_int;
            maxScore_move = headcontroller.score_int_move;
        }
        else
        {
            maxScore = new_headCon.score_int;
            maxScore_move = new_headCon.score_int_move;
        }

        if (main_head != null)
        {
            main_Head_Vector3 = new List<Vector3>(headcontroller.headTransform);
            main_vector3 = main_head.transform.position;
            main_head_move_dir = headcontroller.move_dir;
        }
        else
        {
            main_Head_Vector3 = new List<Vector3>(new_headCon.headTransform);
            main_vector3 = main_gb.transform.position;
            main_head_move_dir = new_headCon.move_dir;
        }
        Debug.Log("Start Start DeleteListDate");
        DeleteListDate();
        Debug.Log("End Start DeleteListDate");
        main_gb = Instantiate(Resources.Load("main_head") as GameObject, main_vector3, Quaternion.identity);
        main_head_Queue.Enqueue(main_gb);
        new_headCon = main_gb.GetComponent<headController>();
        new_headCon.headTransform = new List<Vector3>(main_Head_Vector3);
        new_headCon.score_int = maxScore;
        new_headCon.score_int_move = maxScore_move;
        new_headCon.move_dir = main_head_move_dir;
        joystick1.main_gb_headCon = new_headCon;
        joystick2.main_gb_headCon = new_headCon;

        for (int i = 0; i < list_body_gb.Count; i++)
        {
            list_body_gb[i].GetComponent<body_controller>().index = 0;
            list_body_gb[i].SetActive(false);
            list_body_gb[i].GetComponent<body_controller>().head_gb = main_gb;
            list_body_gb[i].GetComponent<body_controller>().headcontroller = new_headCon;
        }
        main_gb.SetActive(false);
        capsuleCollider_bool = false;
        Destroy(capsuleCollider);

        if (main_head != null)
        {
            Destroy(main_head);
        }
        else
        {
            Destroy(main_head_Queue.Dequeue());
        }
        maskHead.IsOpen = false;
        maskHead.main_gb = main_gb;

        yield return new WaitForSeconds(1f);

        int oldScore = mUser.player.maxScore;
        maxLongLeg = PlayerPrefs.GetInt("MaxLoneLeg");
        if (oldScore == 0 || new_headCon.score_int > oldScore)
        {
            mUser.player.maxScore = new_headCon.score_int;
        }

        textScore_Max.text = (oldScore.ToString());

        if (maxLongLeg == 0 || new_headCon.longSphereLeg > maxLongLeg)
        {
            PlayerPrefs.SetInt("MaxLoneLeg", new_headCon.longSphereLeg);
        }

        if (mUser.player.maxStartCount != 0)
        {
            maxStar.color = new Color(1, 1, 1, 1);

            maxStar.sprite = Resources.Load<Sprite>("Textures/SevenLongSphere/" + mUser.player.maxStartCount);
        }

        textScore.text = (new_headCon.score_int.ToString());

        if (MaxStart != 0)
        {
            star.color = new Color(1, 1, 1, 1);
            star.sprite = Resources.Load<Sprite>("Textures/SevenLongSphere/" + MaxStart);
        }

        if (!string.IsNullOrEmpty(mUser.player.recordDate))
        {
            if (mUser.player.recordDate != DateTime.Now.ToString("d"))
            {
                watchAds = 0;
                mUser.player.LoockVideoCount = watchAds;
                mUser.player.recordDate = DateTime.Now.ToString("d");
            }
        }

        if (gameTimes <= 3 && gamePlayTime < 60)
        {
            UpdateAdvertisementPanel(resurrectionTime, mUser.player.LoockVideoCount, true);
        }
        else
        {
            UpdateAdvertisementPanel(resurrectionTime, mUser.player.LoockVideoCount, false);
        }

        BinarySerializer.SerializeMethod(string.Format(BinarySerializer.filePath1, mUser.version), mUser.player);
        StartCoroutine(Bug());
        Transform mAdvtransform = Advertisement_panelGB.transform.Find("panel/PlayVideo");
        if (mUser.player.LoockVideoCount >= 5)
        {
            mAdvtransform.GetComponent<Image>().color = new Color(120f / 255, 120f / 255, 120f / 255);
            mAdvtransform.Find("Image").GetComponent<Images>().color = new Color(120f / 255, 120f / 255, 120f / 255);
        }
        else
        {
            mAdvtransform.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            mAdvtransform.Find("Image").GetComponent<Images>().color = new Color(1, 1, 1, 1);
        }
        Advertisement_panelGB.SetActive(true);
    }
    void UpdateAdvertisementPanel(int resurrection, int watchAds, bool isFree)
    {
        if (isFree)
        {
            Advertisement_panelGB.transform.Find("panel/buy/Text").GetComponent<Text>().text = "0";
            isAddResurrectionTimes = false;
        }
        else
        {
            isAddResurrectionTimes = true;
            if (resurrection < resurrectionGold.Length)
            {
                Advertisement_panelGB.transform.Find("panel/buy/Text").GetComponent<Text>().text = resurrectionGold[resurrectionTime].ToString();
            }
            else
            {
                Advertisement_panelGB.transform.Find("panel/buy/Text").GetComponent<Text>().text = (3000 + 100 * (resurrection - resurrectionGold.Length + 1)).ToString();
            }
        }
    }

    void ActivityOpen()
    {
        GameObject gb = Instantiate(Resources.Load("ActivityGreen") as GameObject, transform.position, Quaternion.identity);
        gb.GetComponent<RectTransform>().SetParent(canvasGb.transform, false);
        gb.GetComponent<RectTransform>().SetAsFirstSibling();
        gb.GetComponent<RectTransform>().localPosition = Vector3.zero;
    }
    void ActivityOpen_RedStorm()
    {
        GameObject gb = Instantiate(Resources.Load("ActivityRed") as GameObject, transform.position, Quaternion.identity);
        gb.transform.SetParent(canvasGb.transform);
        gb.transform.localPosition = Vector3.zero;
    }
    /// <summary>
    /// 初始化经验值
    /// </summary>
    void Assignment()
    {
        exp_array = new float[10];
        for (int i = 0; i < exp_array.Length; i++)
        {
            if (i == 0)
            {
                exp_array[i] = 3;
            }
            else
            {
                exp_array[i] = exp_array[i - 1] * 3 + Mathf.Pow(3, i + 1);  //因為y=3^x爲等比y=1   此遞推公式滿足y=1 公式爲 y2=y1*q+b 
            }
        }
    }

    void DeleteListDate()
    {
        if (main_Head_Vector3.Count > 300)
        {
            main_Head_Vector3.RemoveRange(0, main_Head_Vector3.Count - 300);
        }
    }
    /// <summary>
    /// 函数接口 body数量重新排序，设置索引
    /// </summary>
    public void body_array()
    {
        for (int i = 0; i < list_body_gb.Count; i++)
        {
            if (i == 0)
            {
                list_body_gb[i].GetComponent<body_controller>().index = main_Head_Vector3.Count - 8;
            }
            else
            {
                list_body_gb[i].GetComponent<body_controller>().index = (main_Head_Vector3.Count - 8) - i * 8;
            }
        }
    }
    /// <summary>
    /// 销毁浪费地球
    /// </summary>
    void destroyWasteSphere()
    {
        color_1 = GameObject.FindGameObjectsWithTag("food_black_body");
        color_2 = GameObject.FindGameObjectsWithTag("food_yellow_body");
        color_3 = GameObject.FindGameObjectsWithTag("food_violet_body");
        color_4 = GameObject.FindGameObjectsWithTag("food_blue_body");
        color_5 = GameObject.FindGameObjectsWithTag("food_red_body");
        color_6 = GameObject.FindGameObjectsWithTag("food_green_body");
        color_7 = GameObject.FindGameObjectsWithTag("food_color_body");
        color_8 = GameObject.FindGameObjectsWithTag("food_color_1_body");

        for (int i = 0; i < color_1.Length; i++)
        {
            if (color_1[i].GetComponent<AI_body_controller>() != null)
            {
                if (color_1[i].GetComponent<AI_body_controller>().index < 0)
                {
                    color_1[i].GetComponent<AI_body_controller>().AI_headcontroller.list_body_gb.Remove(color_1[i]);
                    Destroy(color_1[i]);
                }
            }
            else
            {
                if (color_1[i].GetComponent<body_controller>().index < 0)
                {
                    list_body_gb.Remove(color_1[i]);
                    Destroy(color_1[i]);
                }
            }
        }
        for (int i = 0; i < color_2.Length; i++)
        {
            if (color_2[i].GetComponent<AI_body_controller>() != null)
            {
                if (color_2[i].GetComponent<AI_body_controller>().index < 0)
                {
                    color_2[i].GetComponent<AI_body_controller>().AI_headcontroller.list_body_gb.Remove(color_2[i]);
                    Destroy(color_2[i]);
                }
            }
            else
            {
                if (color_2[i].GetComponent<body_controller>().index < 0)
                {
                    list_body_gb.Remove(color_2[i]);
                    Destroy(color_2[i]);

                }
            }
        }
        for (int i = 0; i < color_3.Length; i++)
        {
            if (color_3[i].GetComponent<AI_body_controller>() != null)
            {
                if (color_3[i].GetComponent<AI_body_controller>().index < 0)
                {
                    color_3[i].GetComponent<AI_body_controller>().AI_headcontroller.list_body_gb.Remove(color_3[i]);
                    Destroy(color_3[i]);
                }
            }
            else
            {
                if (color_3[i].GetComponent<body_controller>().index < 0)
                {
                    list_body_gb.Remove(color_3[i]);
                    Destroy(color_3[i]);
                }
            }
        }
        for (int i = 0; i < color_4.Length; i++)
        {
            if (color_4[i].GetComponent<AI_body_controller>() != null)
            {
                if (color_4[i].GetComponent<AI_body_controller>().index < 0)
                {
                    color_4[i].GetComponent<AI_body_controller>().AI_headcontroller.list_body_gb.Remove(color_4[i]);
                    Destroy(color_4[i]);
                }
            }
            else
            {
                if (color_4[i].GetComponent<body_controller>().index < 0)
                {
                    list_body_gb.Remove(color_4[i]);
                    Destroy(color_4[i]);
                }
            }
        }
        for (int i = 0; i < color_5.Length; i++)
        {
            if (color_5[i].GetComponent<AI_body_controller>() != null)
            {
                if (color_5[i].GetComponent<AI_body_controller>().index < 0)
                {
                    color_5[i].GetComponent<AI_body_controller>().AI_headcontroller.list_body_gb.Remove(color_5[i]);
                    Destroy(color_5[i]);
                }
            }
            else
            {
                if (color_5[i].GetComponent<body_controller>().index < 0)
                {
                    list_body_gb.Remove(color_5[i]);
                    Destroy(color_5[i]);
                }
            }
        }
        for (int i = 0; i < color_6.Length; i++)
        {
            if (color_6[i].GetComponent<AI_body_controller>() != null)
            {
                if (color_6[i].GetComponent<AI_body_controller>().index < 0)
                {
                    color_6[i].GetComponent<AI_body_controller>().AI_headcontroller.list_body_gb.Remove(color_6[i]);
                    Destroy(color_6[i]);
                }
            }
            else
            {
                if (color_6[i].GetComponent<body_controller>().index < 0)
                {
                    list_body_gb.Remove(color_6[i]);
                    Destroy(color_6[i]);
                }
            }
        }
        for (int i = 0; i < color_7.Length; i++)
        {
            if (color_7[i].GetComponent<AI_body_controller>() != null)
            {
                if (color_7[i].GetComponent<AI_body_controller>().index < 0)
                {
                    color_7[i].GetComponent<AI_body_controller>().AI_headcontroller.list_body_gb.Remove(color_7[i]);
                    Destroy(color_7[i]);
                }
            }
            else
            {
                if (color_7[i].GetComponent<body_controller>().index < 0)
                {
                    list_body_gb.Remove(color_7[i]);
                    Destroy(color_7[i]);
                }
            }
        }
        for (int i = 0; i < color_8.Length; i++)
        {
            if (color_8[i].GetComponent<AI_body_controller>() != null)
            {
                if (color_8[i].GetComponent<AI_body_controller>().index < 0)
                {
                    color_8[i].GetComponent<AI_body_controller>().AI_headcontroller.list_body_gb.Remove(color_8[i]);
                    Destroy(color_8[i]);
                }
            }
            else
            {
                if (color_8[i].GetComponent<body_controller>().index < 0)
                {
                    list_body_gb.Remove(color_8[i]);
                    Destroy(color_8[i]);
                }
            }
        }
    }

    void FixedUpdate()
    {
    }
    void Update()
    {
        if (mIsAlwaysPromeSpitSphere)
        {
            AlwaysPromptSpitBall();
        }
        SpeedUp0.transform.localScale = Vector3.Lerp(SpeedUp0.transform.localScale, Vector3.one * 1.3f, Time.deltaTime * 1.5f);
        SpeedUp1.transform.localScale = Vector3.Lerp(SpeedUp1.transform.localScale, Vector3.one * 1.3f, Time.deltaTime * 1.5f);
        spitBall0.transform.localScale = Vector3.Lerp(spitBall0.transform.localScale, Vector3.one * 1.3f, Time.deltaTime * 1.5f);
        spitBall1.transform.localScale = Vector3.Lerp(spitBall1.transform.localScale, Vector3.one * 1.3f, Time.deltaTime * 1.5f);
        gamePlayTime += Time.deltaTime;

        if (spitBall3_jiantou_bool_1)
        {
            spitBall3_jiantou.transform.localPosition = Vector3.Lerp(spitBall3_jiantou.transform.localPosition
            , new Vector3(spitBall3.transform.localPosition.x - 120, spitBall3.transform.localPosition.y, 0), .3f);
            if (Vector3.Distance(spitBall3_jiantou.transform.localPosition
            , new Vector3(spitBall3.transform.localPosition.x - 120, spitBall3.transform.localPosition.y, 0)) < 0.1)
            {
                spitBall3_jiantou_bool_1 = false;
                spitBall3_jiantou_bool_2 = true;
            }
        }
        if (spitBall3_jiantou_bool_2)
        {
            spitBall3_jiantou.transform.localPosition = Vector3.Lerp(spitBall3_jiantou.transform.localPosition, spitBall3_jiantou_v3, .3f);
            if (Vector3.Distance(spitBall3_jiantou.transform.localPosition, spitBall3_jiantou_v3) < 0.1)
            {
                spitBall3_jiantou_bool_1 = true;
                spitBall3_jiantou_bool_2 = false;
            }
        }

        if (isOpenSpitBallMove)
        {
            if (PlayerPrefs.GetInt("Operation") == 0)
            {
                spitBall3.transform.position = Vector3.Lerp(spitBall3.transform.position, spitBall0.transform.position, Time.deltaTime * 2);
                if (Vector3.Distance(spitBall3.transform.position, spitBall0.transform.position) < 1)
                {
                    spitBall0.SetActive(true);
                    spitBall3.SetActive(false);
                    isOpenSpitBallMove = false;
                }
            }
            else
            {
                spitBall3.transform.position = Vector3.Lerp(spitBall3.transform.position, spitBall1.transform.position, Time.deltaTime * 2);
                if (Vector3.Distance(spitBall3.transform.position, spitBall1.transform.position) < 1)
                {
                    spitBall1.SetActive(true);
                    spitBall3.SetActive(false);
                    isOpenSpitBallMove = false;
                }
            }
        }

        if (StartJudge_)
        {
            JudgeIsPromptSpitSphere();
        }
        if (StartJudge_1)
        {
            if (PlayerPrefs.GetInt("Operation") == 0)
            {
                spitBall0.transform.localScale = Vector3.Lerp(spitBall0.transform.localScale, Vector3.one * 1.5f, Time.deltaTime * 3);
                if (Vector3.Distance(spitBall0.transform.localScale, Vector3.one * 1.3f) < 0.1)
                {
                    StartJudge_2 = true;
                    StartJudge_1 = false;
                }
            }
            else
            {
                spitBall1.transform.localScale = Vector3.Lerp(spitBall1.transform.localScale, Vector3.one * 1.5f, Time.deltaTime * 3);
                if (Vector3.Distance(spitBall1.transform.localScale, Vector3.one * 1.3f) < 0.1)
                {
                    StartJudge_2 = true;
                    StartJudge_1 = false;
                }
            }
        }
        if (StartJudge_2)
        {
            if (PlayerPrefs.GetInt("Operation") == 0)
            {
                spitBall0.transform.localScale = Vector3.Lerp(spitBall0.transform.localScale, Vector3.one * 0.8f, Time.deltaTime * 3);
                if (Vector3.Distance(spitBall0.transform.localScale, Vector3.one * 0.8f) < 0.3)
                {
                    StartJudge_1 = true;
                    StartJudge_2 = false;
                }
            }
            else
            {
                spitBall1.transform.localScale = Vector3.Lerp(spitBall1.transform.localScale, Vector3.one * 0.8f, Time.deltaTime * 3);
                if (Vector3.Distance(spitBall1.transform.localScale, Vector3.one * 0.8f) < 0.3)
                {
                    StartJudge_1 = true;
                    StartJudge_2 = false;
                }
            }
        }
        if (buildNBSphereBool_4)
        {
            buildNBSphereValue += Time.deltaTime;
            if (buildNBSphereValue - 20f > 0)
            {
                BuildNBSphere(4);  //创造超级球
                buildNBSphereValue = 0;
            }
        }
        if (buildNBSphereBool_5)
        {
            buildNBSphereValue += Time.deltaTime;
            if (buildNBSphereValue - 20f > 0)
            {
                BuildNBSphere(5);  //创造超级球
                buildNBSphereValue = 0;
            }
        }

        if (capsuleCollider_bool)
        {
            if (main_head != null)
            {
                capsuleCollider.transform.position = main_head.transform.position;
            }
            else
            {
                capsuleCollider.transform.position = main_gb.transform.position;
            }
        }

        if (speedUpEnergyTank_1_bool)
        {
            cdMaskValue = Mathf.Lerp(cdMaskValue, 0f, Time.deltaTime * 1.1f);
            if (cdMaskValue < 0.05)
            {
                DeleteSpeed();
                IsSpeedUp_bool = false;
                speed_up = false;
                speedUpEnergyTank_1_bool = false;
                speedUpEnergyTank_2_bool = true;
                if (PlayerPrefs.GetInt("Operation") == 0)
                {
                    cdMask0.gameObject.SetActive(true);
                    cdMask0.fillAmount = 1;
                }
                else
                {
                    cdMask1.gameObject.SetActive(true);
                    cdMask1.fillAmount = 1;
                }
            }
        }

        if (speedUpEnergyTank_2_bool)
        {
            if (PlayerPrefs.GetInt("Operation") == 0)
            {
                cdMask0.fillAmount -= Time.deltaTime * 0.1f;
                if (cdMask0.fillAmount < 0.05)
                {
                    cdMask0.fillAmount = 0;
                    cdMaskValue = 1f;
                    speedUpEnergyTank_2_bool = false;
                    IsSpeedUp_bool = true;
                    cdMask0.gameObject.SetActive(false);
                }
            }
            else
            {
                cdMask1.fillAmount -= Time.deltaTime * 0.1f;
                if (cdMask1.fillAmount < 0.05)
                {
                    cdMask1.fillAmount = 0;
                    cdMaskValue = 1f;
                    speedUpEnergyTank_2_bool = false;
                    IsSpeedUp_bool = true;
                    cdMask1.gameObject.SetActive(false);
                }
            }
        }

        destroyWasteSphere();
        if (Input.touchCount > 0)
        {
            if (main_head != null)
            {
                main_head.SetActive(true);
            }
            AIcontroller.SetActive(true);
            foodcontroller.SetActive(true);
            playerName.SetActive(true);
            capCol.SetActive(true);
            rankingListGb.SetActive(true);
            text1.SetActive(false);
            text2.enabled = false;
            text3.SetActive(false);
        }

        if (Input.GetKeyDown(KeyCode.Space))
        {
            spawnbullet();
        }
    }
    public void ienum__(GameObject gb_1, GameObject gb_2, GameObject gb_3)
    {
        StartCoroutine(Death__(gb_1, gb_2, gb_3));
    }
    public void ienum_(GameObject gb)
    {
        StartCoroutine(Death_(gb));
    }

    IEnumerator Death_(GameObject gb)
    {
        yield return new WaitForSeconds(1);
        Destroy(gb);
    }

    IEnumerator Death__(GameObject gb_1, GameObject gb_2, GameObject gb_3)
    {
        yield return new WaitForSeconds(1);
        Destroy(gb_1);
        Destroy(gb_2);
        Destroy(gb_3);
    }

    /// <summary>
    /// 继续游戏【直接死亡后继续游戏】
    /// </summary>
    public void Go_on_game()
    {
        resurrectionTime = 0;
        mUser.mOpenPanel = false;
        AddSphereCount();
        if (mUser.player.maxStartCount < MaxStart)
        {
            mUser.player.maxStartCount = MaxStart;
            BinarySerializer.SerializeMethod(string.Format(BinarySerializer.filePath1, mUser.version), mUser.player);
        }
        if (PlayerPrefs.GetInt("Voice") == 0)
        {
            audioSource.clip = audioClip[6];
            audioSource.Play();
        }

        StartCoroutine(Load_("Game"));
    }
    IEnumerator OnTriggerEn()
    {
        new_headCon.OnTriggerEn = false;
        yield return new WaitForSeconds(0.5f);
        new_headCon.OnTriggerEn = true;
    }


    void CallbackVideo()
    {
        TGSDK.AdCloseCallback = msg =>
        {
            if (string.IsNullOrEmpty(mUser.player.recordDate) || mUser.player.recordDate == DateTime.Now.ToString("d"))
            {
                watchAds = mUser.player.LoockVideoCount;
                watchAds++;
                mUser.player.LoockVideoCount = watchAds;
                isAddResurrectionTimes = false;
                mUser.player.recordDate = DateTime.Now.ToString("d");
            }
            else
            {
                watchAds = 0;
                watchAds++;
                mUser.player.LoockVideoCount = watchAds;
                mUser.player.recordDate = DateTime.Now.ToString("d");
            }
            Advertisement_panelGB.SetActive(false);
            watchAdvertisementBackPanelGB.SetActive(true);
            if (PlayerPrefs.GetInt("Music") == 0)
            {
                audioSourceBGM.Play();
            }
            BinarySerializer.SerializeMethod(string.Format(BinarySerializer.filePath1, mUser.version), mUser.player);
        };
    }
    public void StartPlayVideo()
    {

        if (mUser.player.LoockVideoCount >= 5)
        {
            ShowTip.instance.ShowTips(Translator.Instance.GetText("ADV_PROMPT1"));
            return;
        }

        string adId = string.Empty;

#if UNITY_ANDROID
        adId = "YOUR_TGSDK_AD_SCENE_ID";
#endif

        if (TGSDK.CouldShowAd(adId))
        {
            //显示点击进入 在展示视频广告时(无奖励时或请求免费广告失败时) 进入后CP 跳转到该广告点击进入的url
            string imagePath = TGSDK.GetCPImagePath(adId);
            if (imagePath != null)
            {
                TGSDK.ShowCPView(adId);
                TGSDK.ReportCPClose(adId);
            }
            TGSDK.ShowAd(adId);

            if (PlayerPrefs.GetInt("Music") == 0)
            {
                audioSourceBGM.Stop();
            }
        }
        else
        {
            ShowTip.instance.ShowTips(Translator.Instance.GetText("ADV_PROMPT2"));
        }
    }

    public void Revive()
    {
        int reviveInt = int.Parse(Advertisement_panelGB.transform.Find("panel/buy/Text").GetComponent<Text>().text);

        if (mUser.player.mCoin >= reviveInt)
        {
            mUser.MinusCoin(reviveInt);
            freeResurrectionPanel.SetActive(false);
            Advertisement_panelGB.SetActive(false);
            FreeResurrection();
        }
        else
        {
            ShowTip.instance.ShowTips(Translator.Instance.GetText("GOLD_UNENOUGH2"));
        }
    }
    /// <summary>
    /// 免费重生
    /// </summary>
    public void FreeResurrection()
    {
        mUser.mOpenPanel = false;
        if (isAddResurrectionTimes)
        {
            resurrectionTime++;
        }
        BinarySerializer.SerializeMethod(string.Format(BinarySerializer.filePath1, mUser.version), mUser.player);
        watchAdvertisementBackPanelGB.SetActive(false);
        maskHead.IsOpen = true;
        if (PlayerPrefs.GetInt("Voice") == 0)
        {
            audioSource.clip = audioClip[6];
            audioSource.Play();
        }
        if (PlayerPrefs.GetInt("Music") == 0)
        {
            audioSourceBGM.Play();
        }
        recordTime2.Add((int)Time.time);
        StartCoroutine(OnTriggerEn());
        for (int i = 0; i < list_body_gb.Count; i++)
        {
            list_body_gb[i].SetActive(true);
        }

        body_array();
        main_gb.SetActive(true);
        capsuleCollider = Instantiate(Resources.Load("capsuleCollider") as GameObject, new Vector3(main_gb.transform.position.x, 3.53f, main_gb.transform.position.z), Quaternion.identity);
        capsuleCollider_bool = true;
        aiCon.start_c(main_gb);
        freeResurrectionPanel.SetActive(false);
        StartCoroutine(joystick_control());
        if (main_head != null)
        {
            StartCoroutine(headcontroller.three());
        }
        else
        {
            StartCoroutine(new_headCon.three());
        }
    }
    IEnumerator joystick_control()
    {
        yield return new WaitForSeconds(0.5f);
        joystick1.Control_bool = true;
        joystick2.Control_bool = true;
    }
    /// <summary>
    /// 更新排名和经验条
    /// </summary>
    void UpDateRanking()
    {
        player_array = GameObject.FindGameObjectsWithTag("Player");
        for (int j = 0; j < player_array.Length; j++)
        {
            for (int i = j + 1; i < player_array.Length; i++)
            {
                if (player_array[j].GetComponent<AI_headController>() != null)
                {
                    player_level_record_1 = player_array[j].GetComponent<AI_headController>().level;
                }
                else
                {
                    player_level_record_1 = this.level;
                }

                if (player_array[i].GetComponent<AI_headController>() != null)
                {
                    player_level_record_2 = player_array[i].GetComponent<AI_headController>().level;
                }
                else
                {
                    player_level_record_2 = this.level;
                }
                if (player_level_record_1 < player_level_record_2)
                {
                    rank_first_gb = player_array[j];
                    player_array[j] = player_array[i];
                    player_array[i] = rank_first_gb;
                }
            }
        }
        //重置0-8最大玩家数量
        if (player_array.Length >= 8)
        {
            for (int i = 0; i < 8; i++)
            {
                if (player_array[i].GetComponent<AI_headController>() != null)
                {
                    if (player_array.Length >= 8)
                    {
                        //重置人名
                        list_name_text[i].text = player_array[i].GetComponent<AI_headController>().play_name;

                        //ai 等级
                        list_transform[i].Find("level_Text").GetComponent<Text>().text = "Lv" + player_array[i].GetComponent<AI_headController>().level;

                        //ai 经验值
                        list_transform[i].Find("exp_Text").GetComponent<Text>().text = player_array[i].GetComponent<AI_headController>().score_int + "/" + exp_array[player_array[i].GetComponent<AI_headController>().level - 1];

                        //ai 数值
                        sliderValue = player_array[i].GetComponent<AI_headController>().score_int / exp_array[(player_array[i].GetComponent<AI_headController>().level - 1)];

                        if (list_transform[i].GetComponent<Slider>().value < sliderValue)
                        {
                            list_transform[i].GetComponent<Slider>().value += 0.01f;
                        }

                        //保存sliderValue值
                        player_array[i].GetComponent<AI_headController>().sliderValue = list_transform[i].GetComponent<Slider>().value;

                        //ai 进步一级时修改数值
                        if (player_array[i].GetComponent<AI_headController>().level != player_array[i].GetComponent<AI_headController>().judgeLevel)
                        {
                            list_transform[i].GetComponent<Slider>().value = 0;
                            player_array[i].GetComponent<AI_headController>().sliderValue = 0;
                            player_array[i].GetComponent<AI_headController>().judgeLevel = player_array[i].GetComponent<AI_headController>().level;
                        }
                        //设置文字颜色
                        list_name_text[i].color = Color.white;
                        list_transform[i].Find("level_Text").GetComponent<Text>().color = Color.white;
                        list_transform[i].Find("exp_Text").GetComponent<Text>().color = Color.white;
                    }
                }
                else
                {
                    if (player_array.Length >= 8)
                    {
                        //重置人名
                        list_name_text[i].text = player_array[i].GetComponent<headController>().play_name.text;
                        //等级
                        list_transform[i].Find("level_Text").GetComponent<Text>().text = "Lv" + level;

                        //经验值
                        list_transform[i].Find("exp_Text").GetComponent<Text>().text = player_array[i].GetComponent<headController>().score_int + "/" + exp_array[level - 1];

                        //数值
                        sliderValue = player_array[i].GetComponent<headController>().score_int / exp_array[(level - 1)];

                        if (list_transform[i].GetComponent<Slider>().value < sliderValue)
                        {
                            list_transform[i].GetComponent<Slider>().value += 0.01f;
                        }

                        //保存sliderValue值
                        sliderValue = list_transform[i].GetComponent<Slider>().value;

                        //进步一级时修改数值
                        if (level != judgeLevel)
                        {
                            list_transform[i].GetComponent<Slider>().value = 0;
                            sliderValue = 0;
                            judgeLevel = level;
                        }

                        //设置文字颜色
                        list_name_text[i].color = Color.red;
                        list_transform[i].Find("level_Text").GetComponent<Text>().color = Color.red;
                        list_transform[i].Find("exp_Text").GetComponent<Text>().color = Color.red;

                    }
                }

            }
        }

    }
    public void Coroutine_(GameObject gb, string str)
    {
        StartCoroutine(bullet_speed(gb, str));
    }
    IEnumerator BulletSpeedReturnToZero()
    {
        yield return new WaitForSeconds(1);
        controlBulletSpeed = 0;
    }
    IEnumerator bullet_speed(GameObject gb, string str)
    {
        if (gb.GetComponent<bullet_controller>().head_gb.GetComponent<headController>() != null)
        {
            switch (controlBulletSpeed)
            {
                case 0:
                    bulletSpeed_ = 20;
                    break;
                case 1:
                    bulletSpeed_ = 21;
                    break;
                case 2:
                    bulletSpeed_ = 23;
                    break;
            }
            if (main_head != null)
            {
                gb.GetComponent<Rigidbody>().velocity = headcontroller.move_dir.normalized * bulletSpeed_;
            }
            else
            {
                gb.GetComponent<Rigidbody>().velocity = new_headCon.move_dir.normalized * bulletSpeed_;
            }
            if (controlBulletSpeed < 2)
            {
                controlBulletSpeed++;
                StartCoroutine(BulletSpeedReturnToZero());
            }
        }
        else
        {
            gb.GetComponent<Rigidbody>().velocity = gb.GetComponent<bullet_controller>().head_gb.GetComponent<AI_headController>().direction.normalized * 20;
        }
        gb.GetComponent<bullet_controller>().bullet_bool = true;
        yield return new WaitForSeconds(1f);
        if (gb != null)
        {

            gb.GetComponent<Rigidbody>().velocity = Vector3.zero;
            GameObject sphere = Instantiate(Resources.Load(str) as GameObject, new Vector3(gb.transform.position.x, 3.53f, gb.transform.position.z), Quaternion.identity);
            sphere.GetComponent<Ball>().myPosition = new Vector3(gb.transform.position.x, 3.53f, gb.transform.position.z);
            foodCon.ballManager.ball_Dic.Add(sphere.GetComponent<Ball>().mIndox, sphere.GetComponent<Ball>());
            if (str == "food_color_1")
            {
                sphere.transform.Rotate(0, 180, 0);
            }
            sphere.GetComponent<SphereCollider>().enabled = true;
            Destroy(gb);
        }
    }


    public void SpitBallOne()
    {
        spitBall0.transform.localScale = Vector3.one * 1.3f;
        spitBall1.transform.localScale = Vector3.one * 1.3f;
        mTweener.Kill(false);
        StartJudge_ = true;
        SetNoicBooTText("NEWCOMER3");
    }

    public void spawnbullet()
    {
        if (MonoSingleton<UserItem>.instance.player.IsFirstClickSpitBall == 0)
        {
            MonoSingleton<UserItem>.instance.player.IsFirstClickSpitBall = 1;
            BinarySerializer.SerializeMethod(string.Format(BinarySerializer.filePath1, mUser.version), mUser.player);
            Time.timeScale = 1;
            MonoSingleton<UserItem>.instance.mOpenPanel = false;
            spitBall3Mask.SetActive(false);
            spitBall3_jiantou.gameObject.SetActive(false);
            spitBall3_jiantou_bool_1 = false;
            spitBall3_jiantou_bool_2 = false;
            isOpenSpitBallMove = true;
        }


        if (mUser.player.maxStartCount < 3 && MaxStart < 3)
        {
            SpitBallOne();
        }
        if (PlayerPrefs.GetInt("Voice") == 0)
        {
            audioSource.clip = audioClip[4];
            audioSource.Play();
        }
        Vector3 pos;
        if (main_head != null)
        {
            pos = new Vector3(main_head.transform.position.x, 3.53f, main_head.transform.position.z);
        }
        else
        {
            pos = new Vector3(main_gb.transform.position.x, 3.53f, main_gb.transform.position.z);
        }

        //获得彩球
        if (list_body_gb.Count > 0)
        {
            bullet_gb = Instantiate(Resources.Load("bullet_" + list_body_gb[0].GetComponent<body_controller>().color) as GameObject, pos, Quaternion.identity);
            if (list_body_gb[0].GetComponent<body_controller>().color == "color_1")
            {
                bullet_gb.transform.Rotate(0, 180, 0);
            }
            if (main_head != null)
            {
                bullet_gb.GetComponent<bullet_controller>().head_gb = main_head;
            }
            else
            {
                bullet_gb.GetComponent<bullet_controller>().head_gb = main_gb;
            }
            StartCoroutine(bullet_speed(bullet_gb, "food_" + list_body_gb[0].GetComponent<body_controller>().color));
            StartCoroutine(BulletTransparent(bullet_gb));
            Destroy(list_body_gb[0]);
            list_body_gb.RemoveAt(0);
            body_leg--;
            if (main_head != null)
            {
                headcontroller.body_array();
            }
            else
            {
                if (new_headCon != null)
                {
                    new_headCon.body_array();
                }
            }
        }

        if (list_body_gb.Count < 3)
        {
            UpdateTailEffect();
        }
    }
    IEnumerator BulletTransparent(GameObject gb)
    {
        yield return new WaitForSeconds(.8f);
        gb.GetComponent<SphereCollider>().isTrigger = false;
    }
    void SetSwitch(string bullet_color)
    {
        bullet_gb = Instantiate(Resources.Load(bullet_color) as GameObject, new Vector3(transform.position.x, 3.53f, transform.position.z), Quaternion.identity);
    }
    public void BackStartScene()
    {
        resurrectionTime = 0;
        mUser.mOpenPanel = false;
        switch (MaxStart)
        {
            case 1:
                int coin = MonoSingleton<UserItem>.instance.player.mCoin;

                coin += 1;
                MonoSingleton<UserItem>.instance.player.mCoin = coin;
                break;
            case 2:
                coin = MonoSingleton<UserItem>.instance.player.mCoin;
                coin += 2;
                MonoSingleton<UserItem>.instance.player.mCoin = coin;
                break;
            case 3:
                coin = MonoSingleton<UserItem>.instance.player.mCoin;
                coin += 4;
                MonoSingleton<UserItem>.instance.player.mCoin = coin;
                break;
            case 4:
                coin = MonoSingleton<UserItem>.instance.player.mCoin;
                coin += 8;
                MonoSingleton<UserItem>.instance.player.mCoin = coin;
                break;
            case 5:
                coin = MonoSingleton<UserItem>.instance.player.mCoin;
                coin += 16;
                MonoSingleton<UserItem>.instance.player.mCoin = coin;
                break;
            case 6:
                coin = MonoSingleton<UserItem>.instance.player.mCoin;
                coin += 32;

                MonoSingleton<UserItem>.instance.player.mCoin = coin;
                break;
            case 7:
                coin = MonoSingleton<UserItem>.instance.player.mCoin;
                coin += 64;
                MonoSingleton<UserItem>.instance.player.mCoin = coin;

                break;
            case 8:
                coin = MonoSingleton<UserItem>.instance.player.mCoin;
                coin += 128;
                MonoSingleton<UserItem>.instance.player.mCoin = coin;
                break;
        }
        BinarySerializer.SerializeMethod(string.Format(BinarySerializer.filePath1, mUser.version), mUser.player);
        AddSphereCount();
        if (mUser.player.maxStartCount < MaxStart)
        {
            mUser.player.maxStartCount = MaxStart;
            BinarySerializer.SerializeMethod(string.Format(BinarySerializer.filePath1, mUser.version), mUser.player);
        }

        if (PlayerPrefs.GetInt("Voice") == 0)
        {
            audioSource.clip = audioClip[6];
            audioSource.Play();
        }

        StartCoroutine(Load_("newStart"));
    }

    /// <summary>
    /// 退出游戏保存数据到文件中，防止ios苹果重装软件数据丢失
    /// </summary>
    void SaveDBToSerialize()
    {
        if (mUser.player == null)
        {
            mUser.player = new Player();
        }

        mUser.player.userID = mUser.MsgA.User.UserId;
        mUser.player.userType = mUser.MsgA.User.UserType;
        mUser.player.deviceId = mUser.MsgA.User.DeviceId;
        mUser.player.userName = mUser.MsgA.User.UserName;
        mUser.player.achievementCount = PlayerPrefs.GetInt("achievementCondition10");
        mUser.player.maxScore = PlayerPrefs.GetInt("MaxScore");
        mUser.player.maxStartCount = PlayerPrefs.GetInt("8StartCount");

        BinarySerializer.SerializeMethod(string.Format(BinarySerializer.filePath1, mUser.version), mUser.player);
    }
    IEnumerator Load_(string str)
    {
        yield return new WaitForSeconds(0.1f);
        UnityEngine.SceneManagement.SceneManager.LoadScene(str);
    }

    #region 成就系统

    Data[] achievementData = new Data[12];
    List<int> judgeAchievement = new List<int>();
    List<int> judgeMaxSpherePrompt = new List<int>();

    void UpdateAchievementData()
    {
        achievementData[0] = new Data("一星达成", "合成1星球达到", "个", 5, 50, 500, 10, 20, 50);
        achievementData[1] = new Data("二星达成", "合成2星球达到", "个", 5, 50, 500, 10, 20, 50);
        achievementData[2] = new Data("三星达成", "合成3星球达到", "个", 5, 50, 500, 10, 20, 50);
        achievementData[3] = new Data("四星达成", "合成4星球达到", "个", 5, 50, 500, 10, 20, 50);
        achievementData[4] = new Data("五星达成", "合成5星球达到", "个", 5, 50, 500, 10, 20, 50);
        achievementData[5] = new Data("六星达成", "合成6星球达到", "个", 5, 50, 500, 10, 20, 50);
        achievementData[6] = new Data("七星达成", "合成7星球达到", "个", 5, 50, 500, 10, 20, 50);
        achievementData[7] = new Data("召唤神龙", "合成神龙球达到", "个", 5, 50, 500, 10, 20, 50);
        achievementData[8] = new Data("我这么厉害吗？", "击杀对手", "次", 5, 50, 100, 10, 20, 50);
        achievementData[9] = new Data("合成我最强", "合成任意球达到", "个", 10, 100, 1000, 10, 20, 50);
        achievementData[10] = new Data("争做分数王", "单局最高达到", "分", 100, 1000, 10000, 10, 20, 50);
        achievementData[11] = new Data("成就达人", "完成", "个成就", 10, 20, 35, 10, 20, 50);
    }

    /// <summary>
    /// 是否完成某个成就
    /// </summary>
    public void JudgeAchievementIsComplete()
    {
        for (int i = 0; i < achievementData.Length; i++)
        {
            if (i != 11)
            {
                if (MonoSingleton<UserItem>.instance.player.mAchivList[i].achivementLev == 0)
                {
                    if (MonoSingleton<UserItem>.instance.player.mAchivList[i].progress >= achievementData[i].InforInt1)
                    {
                        MonoSingleton<UserItem>.instance.player.mAchivList[i].isFinish = 1;
                        JudgeAchievementCount(i);
                    }
                    else
                    {
                        MonoSingleton<UserItem>.instance.player.mAchivList[i].isFinish = 0;
                    }
                }
                else if (MonoSingleton<UserItem>.instance.player.mAchivList[i].achivementLev == 1)
                {
                    if (MonoSingleton<UserItem>.instance.player.mAchivList[i].progress >= achievementData[i].InforInt2)
                    {
                        MonoSingleton<UserItem>.instance.player.mAchivList[i].isFinish = 1;
                        JudgeAchievementCount(i);
                    }
                    else
                    {
                        MonoSingleton<UserItem>.instance.player.mAchivList[i].isFinish = 0;
                    }
                }
                else if (MonoSingleton<UserItem>.instance.player.mAchivList[i].achivementLev == 2)
                {
                    if (MonoSingleton<UserItem>.instance.player.mAchivList[i].progress >= achievementData[i].InforInt3)
                    {
                        MonoSingleton<UserItem>.instance.player.mAchivList[i].isFinish = 1;
                        JudgeAchievementCount(i);
                    }
                    else
                    {
                        MonoSingleton<UserItem>.instance.player.mAchivList[i].isFinish = 0;
                    }
                }
            }
        }
        BinarySerializer.SerializeMethod(string.Format(BinarySerializer.filePath1, MonoSingleton<UserItem>.instance.version), MonoSingleton<UserItem>.instance.player);
    }
    private void JudgeAchievementCount(int i)
    {
        if (!judgeAchievement.Contains(i))
        {
            judgeAchievement.Add(i);
            achievementCount = MonoSingleton<UserItem>.instance.player.mAchivList[11].progress;
            achievementCount++;
            MonoSingleton<UserItem>.instance.player.mAchivList[11].progress = achievementCount;
        }

        if (MonoSingleton<UserItem>.instance.player.mAchivList[11].achivementLev == 0)
        {
            if (MonoSingleton<UserItem>.instance.player.mAchivList[11].progress >= achievementData[11].InforInt1)
            {
                MonoSingleton<UserItem>.instance.player.mAchivList[11].isFinish = 1;
            }
            else
            {
                MonoSingleton<UserItem>.instance.player.mAchivList[11].isFinish = 0;
            }
        }
        else if (MonoSingleton<UserItem>.instance.player.mAchivList[11].achivementLev == 1)
        {
            if (MonoSingleton<UserItem>.instance.player.mAchivList[11].progress >= achievementData[11].InforInt2)
            {
                MonoSingleton<UserItem>.instance.player.mAchivList[11].isFinish = 1;
            }
            else
            {
                MonoSingleton<UserItem>.instance.player.mAchivList[11].isFinish = 0;
            }
        }
        else if (MonoSingleton<UserItem>.instance.player.mAchivList[11].achivementLev == 2)
        {
            if (MonoSingleton<UserItem>.instance.player.mAchivList[11].progress >= achievementData[11].InforInt3)
            {
                MonoSingleton<UserItem>.instance.player.mAchivList[11].isFinish = 1;
            }
            else
            {
                MonoSingleton<UserItem>.instance.player.mAchivList[11].isFinish = 0;
            }
        }
        BinarySerializer.SerializeMethod(string.Format(BinarySerializer.filePath1, MonoSingleton<UserItem>.instance.version), MonoSingleton<UserItem>.instance.player);
    }
    #endregion

    IEnumerator IsFalse()
    {
        if (main_head != null)
        {
            headcontroller.IsTrigger = false;
        }
        else
        {
            new_headCon.IsTrigger = false;
        }
        yield return new WaitForSeconds(2f);
        if (main_head != null)
        {
            headcontroller.IsTrigger = true;
        }
        else
        {
            new_headCon.IsTrigger = true;
        }
    }
    IEnumerator IsEnable(GameObject gb, float time)
    {
        yield return new WaitForSeconds(time);
        gb.SetActive(false);
    }

    public void AddSphereCount()
    {
        int condition = mUser.player.maxStartCount;
        //获得对应球的个数
        int starCount = 0;
        switch (condition)
        {
            case 1:
                    starCount = startOne;
                break;
            case 2:
                starCount = startTwo;
                break;
            case 3:
                starCount = startThree;
                break;
            case 4:
                starCount = startFour;
                break;
            case 5:
                 starCount = startFive;
                break;
            case 6:
                 starCount = startSix;
                break;
            case 7:
                 starCount = startSeven;
                break;
            case 8:
                starCount = startEight;
                break;

        }


        if (mOldStartCount == condition)
        {
           mUser.player.maxStartAchievementCount = starCount + mUser.player.maxStartAchievementCount;
        }
        else if (mOldStartCount < condition)
        {
            mUser.player.maxStartAchievementCount = starCount;
        }

        BinarySerializer.SerializeMethod(string.Format(BinarySerializer.filePath1, mUser.version), mUser.player);
    }
    /// <summary>
    /// 建造4个或者5个球
    /// </summary>
    void BuildNBSphere(int level)
    {
        x_ = RandomIndex.getRandom(-30, 30);
        z_ = RandomIndex.getRandom(-17, 17);
        v3_ = new Vector3(x_, 3.533f, z_);

        switch (UnityEngine.Random.Range(0, 5))
        {
            case 0:
                BuildNBSphereColor = "food_red";
                break;
            case 1:
                BuildNBSphereColor = "food_blue";
                break;
            case 2:

                BuildNBSphereColor = "food_green";
                break;
            case 3:

                BuildNBSphereColor = "food_violet";
                break;
            case 4:
                BuildNBSphereColor = "food_yellow";
                break;
        }

        switch (level)
        {
            case 4:
                buildNBSphereGameObject = Instantiate(Resources.Load(BuildNBSphereColor) as GameObject, v3_, Quaternion.identity);
                foodCon.start_coroutine(buildNBSphereGameObject);
                switch (UnityEngine.Random.Range(0, 4))
                {
                    case 0:
                        buildNBSphereGameObject = Instantiate(Resources.Load(BuildNBSphereColor) as GameObject, v3_ + Vector3.right, Quaternion.identity);
                        foodCon.start_coroutine(buildNBSphereGameObject);
                        break;
                    case 1:
                        buildNBSphereGameObject = Instantiate(Resources.Load(BuildNBSphereColor) as GameObject, v3_ + Vector3.forward, Quaternion.identity);
                        foodCon.start_coroutine(buildNBSphereGameObject);
                        break;
                    case 2:
                        buildNBSphereGameObject = Instantiate(Resources.Load(BuildNBSphereColor) as GameObject, v3_ + Vector3.left + Vector3.forward, Quaternion.identity);
                        foodCon.start_coroutine(buildNBSphereGameObject);
                        break;
                    case 3:
                        buildNBSphereGameObject = Instantiate(Resources.Load(BuildNBSphereColor) as GameObject, v3_ + Vector3.right + Vector3.forward, Quaternion.identity);
                        foodCon.start_coroutine(buildNBSphereGameObject);
                        break;
                }
                break;
            case 5:
                buildNBSphereGameObject = Instantiate(Resources.Load(BuildNBSphereColor) as GameObject, v3_, Quaternion.identity);
                foodCon.start_coroutine(buildNBSphereGameObject);
                switch (UnityEngine.Random.Range(0, 5))
                {
                    case 0:
                        buildNBSphereGameObject = Instantiate(Resources.Load(BuildNBSphereColor) as GameObject, v3_ + Vector3.right, Quaternion.identity);
                        foodCon.start_coroutine(buildNBSphereGameObject);

                        buildNBSphereGameObject = Instantiate(Resources.Load(BuildNBSphereColor) as GameObject, v3_ + Vector3.forward + Vector3.right * 0.5f, Quaternion.identity);
                        foodCon.start_coroutine(buildNBSphereGameObject);
                        break;
                    case 1:
                        buildNBSphereGameObject = Instantiate(Resources.Load(BuildNBSphereColor) as GameObject, v3_ + Vector3.right, Quaternion.identity);
                        foodCon.start_coroutine(buildNBSphereGameObject);

                        buildNBSphereGameObject = Instantiate(Resources.Load(BuildNBSphereColor) as GameObject, v3_ + Vector3.back + Vector3.right * 0.5f, Quaternion.identity);
                        foodCon.start_coroutine(buildNBSphereGameObject);
                        break;
                    case 2:
                        buildNBSphereGameObject = Instantiate(Resources.Load(BuildNBSphereColor) as GameObject, v3_ + Vector3.right, Quaternion.identity);
                        foodCon.start_coroutine(buildNBSphereGameObject);

                        buildNBSphereGameObject = Instantiate(Resources.Load(BuildNBSphereColor) as GameObject, v3_ + Vector3.right * 2, Quaternion.identity);
                        foodCon.start_coroutine(buildNBSphereGameObject);
                        break;
                    case 3:
                        buildNBSphereGameObject = Instantiate(Resources.Load(BuildNBSphereColor) as GameObject, v3_ + Vector3.left + Vector3.forward, Quaternion.identity);
                        foodCon.start_coroutine(buildNBSphereGameObject);

                        buildNBSphereGameObject = Instantiate(Resources.Load(BuildNBSphereColor) as GameObject, v3_ + Vector3.right + Vector3.back, Quaternion.identity);
                        foodCon.start_coroutine(buildNBSphereGameObject);
                        break;
                    case 4:
                        buildNBSphereGameObject = Instantiate(Resources.Load(BuildNBSphereColor) as GameObject, v3_ + Vector3.left + Vector3.back, Quaternion.identity);
                        foodCon.start_coroutine(buildNBSphereGameObject);

                        buildNBSphereGameObject = Instantiate(Resources.Load(BuildNBSphereColor) as GameObject, v3_ + Vector3.right + Vector3.forward, Quaternion.identity);
                        foodCon.start_coroutine(buildNBSphereGameObject);
                        break;
                }
                break;
        }
    }
    public void CloseAdvertisementPanel()
    {
        Advertisement_panelGB.SetActive(false);
        freeResurrectionPanel.SetActive(true);
    }
    public void JudgeIsPromptSpitSphere()
    {
        if (list_body_gb.Count >= 2)
        {
            recordColor0 = list_body_gb[0].GetComponent<body_controller>().color;
            recordColor1 = list_body_gb[1].GetComponent<body_controller>().color;
            if (list_body_gb.Count >= 3)
            {
                recordColor2 = list_body_gb[2].GetComponent<body_controller>().color;
            }
            else
            {
                recordColor2 = null;
            }
            if (((recordColor0 != recordColor1) && (recordColor0 != "long_one") && (recordColor0 != "long_two") && (recordColor0 != "long_three") &&
                (recordColor0 != "long_four") && (recordColor0 != "long_five") && (recordColor0 != "long_six") && (recordColor0 != "long_seven") &&
                (recordColor0 != "color_1") && (recordColor0 != "color") &&
                (recordColor1 != "long_one") && (recordColor1 != "long_two") && (recordColor1 != "long_three") &&
              (recordColor1 != "long_four") && (recordColor1 != "long_five") && (recordColor1 != "long_six") && (recordColor1 != "long_seven") &&
                (recordColor1 != "color_1") && (recordColor1 != "color")) ||

                ((recordColor0 == recordColor1) && (recordColor1 != recordColor2) && (recordColor2 != null) && (recordColor0 != "long_one") &&
                 (recordColor0 != "long_two") && (recordColor0 != "long_three") &&
                      (recordColor0 != "long_four") && (recordColor0 != "long_five") && (recordColor0 != "long_six") && (recordColor0 != "long_seven") &&
                (recordColor0 != "color_1") && (recordColor0 != "color") && (recordColor2 != "long_one") &&
                 (recordColor2 != "long_two") && (recordColor2 != "long_three") &&
                      (recordColor2 != "long_four") && (recordColor2 != "long_five") && (recordColor2 != "long_six") && (recordColor2 != "long_seven") &&
                (recordColor2 != "color_1") && (recordColor2 != "color")) ||

                ((recordColor0 != recordColor1) && ((recordColor0 == "long_one") || (recordColor0 == "long_two") || (recordColor0 == "long_three") ||
                     (recordColor0 == "long_four") || (recordColor0 == "long_five") || (recordColor0 == "long_six") || (recordColor0 == "long_seven") ||
                (recordColor0 == "color_1")) &&
                (recordColor1 != "long_one") && (recordColor1 != "long_two") && (recordColor1 != "long_three") &&
                 (recordColor1 != "long_four") && (recordColor1 != "long_five") && (recordColor1 != "long_six") && (recordColor1 != "long_seven") &&
                 (recordColor1 != "color_1") && (recordColor1 != "color")) ||

               ((recordColor0 != recordColor1) && (recordColor1 != recordColor2) && (recordColor2 != null) && (recordColor0 != "long_one") &&
                 (recordColor0 != "long_two") && (recordColor0 != "long_three") &&
                      (recordColor0 != "long_four") && (recordColor0 != "long_five") && (recordColor0 != "long_six") && (recordColor0 != "long_seven") &&
                (recordColor0 != "color_1") && (recordColor0 != "color") && (recordColor2 != "long_one") &&
                 (recordColor2 != "long_two") && (recordColor2 != "long_three") &&
                      (recordColor2 != "long_four") && (recordColor2 != "long_five") && (recordColor2 != "long_six") && (recordColor2 != "long_seven") &&
                (recordColor2 != "color_1") && (recordColor2 != "color") &&
                ((recordColor1 == "long_one") || (recordColor1 == "long_two") || (recordColor1 == "long_three") ||
                     (recordColor1 == "long_four") || (recordColor1 == "long_five") || (recordColor1 == "long_six") || (recordColor1 == "long_seven") ||
                 (recordColor1 == "color_1") || (recordColor1 == "color")))
                )
            {
                SetNoicBooTText("NEWCOMER4");
                if (StartEnd6)
                {
                    if (MonoSingleton<UserItem>.instance.player.IsFirstClickSpitBall == 0)
                    {
                        StartEnd6 = false;
                        StartCoroutine(FirstSpitBall());
                    }
                }
                if (MonoSingleton<UserItem>.instance.player.IsFirstClickSpitBall == 1)
                {
                    if (!spitBall3.activeSelf)
                    {
                        if (PlayerPrefs.GetInt("Operation") == 0)
                        {
                            spitBall0.SetActive(true);
                            mTweener = spitBall0.transform.DOScale(1.7f, 0.2f).SetLoops(-1, LoopType.Yoyo);
                            StartJudge_ = false;
                        }
                        else
                        {
                            spitBall1.SetActive(true);
                            mTweener = spitBall1.transform.DOScale(1.7f, 0.2f).SetLoops(-1, LoopType.Yoyo);
                            StartJudge_ = false;
                        }
                    }
                }
            }
        }


    }
    IEnumerator FirstSpitBall()
    {
        yield return new WaitForSeconds(.5f);
        MonoSingleton<UserItem>.instance.mOpenPanel = true;
        Time.timeScale = 0;
        spitBall3.SetActive(true);
        spitBall3Mask.SetActive(true);
        spitBall3_jiantou.gameObject.SetActive(true);
        spitBall3_jiantou_bool_1 = true;
    }
    void JudgeIsPromptBomb()
    {
        bomb = GameObject.FindGameObjectsWithTag("bomb");
        if (main_head != null)
        {
            if (bomb.Length > 0 && bomb[0] != null)
            {
                bomb_main_head = Vector3.Distance(main_head.transform.position, bomb[0].transform.position);
            }

            for (int i = 0; i < bomb.Length; i++)
            {
                if (Vector3.Distance(main_head.transform.position, bomb[i].transform.position) <= bomb_main_head)
                {
                    bomb_main_head = Vector3.Distance(main_head.transform.position, bomb[i].transform.position);
                    reward_bomb_main_head_min = i;
                }
            }
        }
        else
        {
            if (bomb.Length > 0 && bomb[0] != null)
            {
                bomb_main_head = Vector3.Distance(main_gb.transform.position, bomb[0].transform.position);
            }

            for (int i = 0; i < bomb.Length; i++)
            {
                if (Vector3.Distance(main_gb.transform.position, bomb[i].transform.position) <= bomb_main_head)
                {
                    bomb_main_head = Vector3.Distance(main_gb.transform.position, bomb[i].transform.position);
                    reward_bomb_main_head_min = i;
                }
            }
        }

        for (int i = 0; i < bomb.Length; i++)
        {
            if (i == reward_bomb_main_head_min)
            {
                if (bomb[i].transform.Find("BombPrompt(Clone)") == null)
                {
                    bombPrompt = Instantiate(Resources.Load("BombPrompt") as GameObject, bomb[i].transform.position, Quaternion.identity);
                    bombPrompt.transform.Rotate(90, 0, 0);
                    bombPrompt.transform.position = bombPrompt.transform.position + Vector3.forward * 1.5f + Vector3.left * 3;
                    bombPrompt.transform.SetParent(bomb[i].transform);
                }
            }
            else
            {
                if (bomb[i].transform.Find("BombPrompt(Clone)") != null)
                {
                    Destroy(bomb[i].transform.Find("BombPrompt(Clone)").gameObject);
                }
            }
        }

    }

    public void UpdateTailEffect()
    {
        if (list_body_gb.Count < 3)
        {
            if (main_head != null)
            {
                if (main_head.transform.Find("tuowei(Clone)") == null)
                {
                    tuoweiGB = Instantiate(Resources.Load("Effects/tuowei/tuowei") as GameObject, main_head.transform.position, Quaternion.identity);
                    tuoweiGB.transform.SetParent(main_head.transform);
                }
            }
            else
            {
                if (main_gb.transform.Find("tuowei(Clone)") == null)
                {
                    tuoweiGB = Instantiate(Resources.Load("Effects/tuowei/tuowei") as GameObject, main_gb.transform.position, Quaternion.identity);
                    tuoweiGB.transform.SetParent(main_gb.transform);
                }
            }
            for (int i = 0; i < list_body_gb.Count; i++)
            {
                if (list_body_gb[i].transform.Find("tuowei(Clone)") != null)
                {
                    Destroy(list_body_gb[i].transform.Find("tuowei(Clone)").gameObject);
                }
            }
        }
        else
        {
            if (main_head != null)
            {
                if (main_head.transform.Find("tuowei(Clone)") != null)
                {
                    Destroy(main_head.transform.Find("tuowei(Clone)").gameObject);
                }
            }
            else
            {
                if (main_gb.transform.Find("tuowei(Clone)") != null)
                {
                    Destroy(main_gb.transform.Find("tuowei(Clone)").gameObject);
                }
            }
            for (int i = 0; i < list_body_gb.Count; i++)
            {
                if (i == list_body_gb.Count - 3)
                {
                    if (list_body_gb[i].transform.Find("tuowei(Clone)") == null)
                    {
                        tuoweiGB = Instantiate(Resources.Load("Effects/tuowei/tuowei") as GameObject, list_body_gb[i].transform.position, Quaternion.identity);
                        tuoweiGB.transform.SetParent(list_body_gb[i].transform);
                    }
                }
                else
                {
                    if (list_body_gb[i].transform.Find("tuowei(Clone)") != null)
                    {
                        Destroy(list_body_gb[i].transform.Find("tuowei(Clone)").gameObject);
                    }
                }
            }
        }

    }

    public void JudgeGetMaxSpherePrompt()
    {
        if (!achievementPrompt.activeSelf)
        {
            achievementPromptText.text = string.Format(Translator.Instance.GetText("CONGRATULATIONS"), string.Format(Translator.Instance.GetText("ACHIEVEMENT_NAME"), MaxStart.ToString()));
            achievementPrompt.SetActive(true);
            StartCoroutine(IsFalse());
            StartCoroutine(IsEnable(achievementPrompt, 2.5f));
        }
    }

    /// <summary>
    /// 判断是否产生一颗炸弹
    /// </summary>
    public void JudgeIsSpwanOneBomb()
    {
        InvokeRepeating("OpenInvokRepeatingOneBomb", 0, 20);
    }
    /// <summary>
    /// 判断是否产生二个炸弹
    /// </summary>
    public void JudgeIsSpwanTwoBomb()
    {
        InvokeRepeating("OpenInvokRepeatingTwoBomb", 0, 20);
    }
    /// <summary>
    /// 判断是否产生三个炸弹
    /// </summary>
    public void JudgeIsSpwanThreeBomb()
    {
        InvokeRepeating("OpenInvokRepeatingThreeBomb", 0, 20);
    }
    public void OpenInvokRepeatingOneBomb()
    {
        if (GameObject.FindGameObjectsWithTag("oneBomb").Length < 2)
        {
            threeBombV3 = foodCon.TheOnePositionRotationBomb();
            if (Vector3.Distance(threeBombV3, Vector3.zero) > 0.1)
            {
                oneBombGB = Instantiate(Resources.Load("oneBomb") as GameObject, threeBombV3, Quaternion.identity);
                oneBombGB.transform.Find("food_long_one").GetComponent<Ball>().myPosition = threeBombV3;
                foodCon.ballManager.ball_Dic.Add(oneBombGB.transform.Find("food_long_one").GetComponent<Ball>().mIndox, oneBombGB.transform.Find("food_long_one").GetComponent<Ball>());
            }
        }
    }
    /// <summary>
    /// 产生二个炸弹
    /// </summary>
    public void OpenInvokRepeatingTwoBomb()
    {
        if (GameObject.FindGameObjectsWithTag("towBomb").Length < 2)
        {
            threeBombV3 = foodCon.TheOnePositionRotationBomb();
            if (Vector3.Distance(threeBombV3, Vector3.zero) > 0.1)
            {
                twoBombGB = Instantiate(Resources.Load("twoBomb") as GameObject, threeBombV3, Quaternion.identity);

                twoBombGB.transform.Find("food_long_two").GetComponent<Ball>().myPosition = threeBombV3;
                foodCon.ballManager.ball_Dic.Add(twoBombGB.transform.Find("food_long_two").GetComponent<Ball>().mIndox, twoBombGB.transform.Find("food_long_two").GetComponent<Ball>());

            }
        }


    }
    /// <summary>
    /// 产生三个炸弹
    /// </summary>
    public void OpenInvokRepeatingThreeBomb()
    {

        if (GameObject.FindGameObjectsWithTag("threeBomb").Length < 2)
        {
            threeBombV3 = foodCon.TheOnePositionRotationBomb();
            if (Vector3.Distance(threeBombV3, Vector3.zero) > 0.1)
            {
                threeBombGB = Instantiate(Resources.Load("threeBomb") as GameObject, threeBombV3, Quaternion.identity);

                threeBombGB.transform.Find("food_long_two").GetComponent<Ball>().myPosition = threeBombV3;
                foodCon.ballManager.ball_Dic.Add(threeBombGB.transform.Find("food_long_two").GetComponent<Ball>().mIndox, threeBombGB.transform.Find("food_long_two").GetComponent<Ball>());
            }

        }
    }
    void AlwaysPromptSpitBall()
    {
        if (list_body_gb.Count >= 2)
        {
            recordColor0 = list_body_gb[0].GetComponent<body_controller>().color;
            recordColor1 = list_body_gb[1].GetComponent<body_controller>().color;
            if (list_body_gb.Count >= 3)
            {
                recordColor2 = list_body_gb[2].GetComponent<body_controller>().color;
            }
            else
            {
                recordColor2 = null;
            }
            if (
                ((recordColor0 != recordColor1) && (recordColor0 != "long_one") && (recordColor0 != "long_two") && (recordColor0 != "long_three") &&
                (recordColor0 != "long_four") && (recordColor0 != "long_five") && (recordColor0 != "long_six") && (recordColor0 != "long_seven") &&
                (recordColor0 != "color_1") && (recordColor0 != "color") &&
                (recordColor1 != "long_one") && (recordColor1 != "long_two") && (recordColor1 != "long_three") &&
              (recordColor1 != "long_four") && (recordColor1 != "long_five") && (recordColor1 != "long_six") && (recordColor1 != "long_seven") &&
                (recordColor1 != "color_1") && (recordColor1 != "color")) ||

                ((recordColor0 == recordColor1) && (recordColor1 != recordColor2) && (recordColor2 != null) && (recordColor0 != "long_one") &&
                 (recordColor0 != "long_two") && (recordColor0 != "long_three") &&
                      (recordColor0 != "long_four") && (recordColor0 != "long_five") && (recordColor0 != "long_six") && (recordColor0 != "long_seven") &&
                (recordColor0 != "color_1") && (recordColor0 != "color") && (recordColor2 != "long_one") &&
                 (recordColor2 != "long_two") && (recordColor2 != "long_three") &&
                      (recordColor2 != "long_four") && (recordColor2 != "long_five") && (recordColor2 != "long_six") && (recordColor2 != "long_seven") &&
                (recordColor2 != "color_1") && (recordColor2 != "color")) ||

                ((recordColor0 != recordColor1) && ((recordColor0 == "long_one") || (recordColor0 == "long_two") || (recordColor0 == "long_three") ||
                     (recordColor0 == "long_four") || (recordColor0 == "long_five") || (recordColor0 == "long_six") || (recordColor0 == "long_seven") ||
                (recordColor0 == "color_1")) &&
                (recordColor1 != "long_one") && (recordColor1 != "long_two") && (recordColor1 != "long_three") &&
                 (recordColor1 != "long_four") && (recordColor1 != "long_five") && (recordColor1 != "long_six") && (recordColor1 != "long_seven") &&
                 (recordColor1 != "color_1") && (recordColor1 != "color")) ||

               ((recordColor0 != recordColor1) && (recordColor1 != recordColor2) && (recordColor2 != null) && (recordColor0 != "long_one") &&
                 (recordColor0 != "long_two") && (recordColor0 != "long_three") &&
                      (recordColor0 != "long_four") && (recordColor0 != "long_five") && (recordColor0 != "long_six") && (recordColor0 != "long_seven") &&
                (recordColor0 != "color_1") && (recordColor0 != "color") && (recordColor2 != "long_one") &&
                 (recordColor2 != "long_two") && (recordColor2 != "long_three") &&
                      (recordColor2 != "long_four") && (recordColor2 != "long_five") && (recordColor2 != "long_six") && (recordColor2 != "long_seven") &&
                (recordColor2 != "color_1") && (recordColor2 != "color") &&
                ((recordColor1 == "long_one") || (recordColor1 == "long_two") || (recordColor1 == "long_three") ||
                     (recordColor1 == "long_four") || (recordColor1 == "long_five") || (recordColor1 == "long_six") || (recordColor1 == "long_seven") ||
                 (recordColor1 == "color_1") || (recordColor1 == "color")))
                )
            {
                if (PlayerPrefs.GetInt("Operation") == 0)
                {
                    if (mAlwaysInt == 0)
                    {
                        mTweener = spitBall0.transform.DOScale(1.7f, 0.2f).SetLoops(-1, LoopType.Yoyo);
                        mAlwaysInt = 1;
                    }
                }
                else
                {
                    if (mAlwaysInt == 0)
                    {
                        mTweener = spitBall1.transform.DOScale(1.7f, 0.2f).SetLoops(-1, LoopType.Yoyo);
                        mAlwaysInt = 1;
                    }
                }
            }
            else
            {
                mAlwaysInt = 0;
                mTweener.Kill(false);
                spitBall0.transform.localScale = Vector3.one * 1.3f;
                spitBall1.transform.localScale = Vector3.one * 1.3f;
            }
        }
        else
        {
            mAlwaysInt = 0;
            mTweener.Kill(false);
            spitBall0.transform.localScale = Vector3.one * 1.3f;
            spitBall1.transform.localScale = Vector3.one * 1.3f;
        }
    }
}
