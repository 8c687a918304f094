/*
 * Runs a three-page horizontal help screen on a ScrollRect. A drag or the next-page button sets a
 * target position of 0, 0.5 or 1, and Update slides toward it at one unit per second, then snaps
 * to it and lights that page's indicator dot. Past 0.9 the start-game button replaces the
 * next-page button and the "RuleIsOpen" pref is set to 1. When the "RuleOpenFromStartButton" pref
 * is 1, the close button stays hidden until the last page, and both close and start hand off to
 * MainUIForm.FromRuleOpenGame. DOTween sequences pop in groups of five icons one second apart: the
 * page-one groups at Start, the page-two groups each time the slide settles on the middle page.
 */
using System.Collections;
using ZaldeVex;
using ZaldeVex.UIFormawork;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Implementing IEndDragHandler makes Unity call OnEndDrag when a drag on this object ends; the
/// ScrollRect it steers is on the same object.
/// </summary>
public class Rule : BaseUIForm, IEndDragHandler {

  private AudioSource MainUIFormAudioSource;
  private ScrollRect scrollRect;
  /// <summary>
  /// Position where the last animated slide was; it is written only while a slide runs and by the
  /// close reset. OnEndDrag compares the release point to it to tell a right drag from a left one.
  /// </summary>
  private float scrollRectHNP;
  /// <summary>
  /// True while Update is sliding toward go; cleared once it snaps.
  /// </summary>
  private bool judge;
  /// <summary>
  /// Target normalized position. Every assignment uses 0, 0.5 or 1, which keeps the exact float
  /// comparisons in Update valid.
  /// </summary>
  private float go;
  private GameObject point1;
  private GameObject point1_;
  private GameObject point2;

  private GameObject point2_;

  private GameObject point3;

  private GameObject point3_;

  /// <summary>
  /// Slide direction: true raises the position (moves right), false lowers it.
  /// </summary>
  private bool judgeAddOrSubtract;

  /// <summary>
  /// Distance still to travel toward go in the current direction; it turns negative once the slide
  /// overshoots.
  /// </summary>
  private float lerp;

  private GameObject closeButton;

  /// <summary>
  /// Set when the screen opened from the start button, so Update reveals the close button on
  /// reaching the last page.
  /// </summary>
  private bool isOpenJudge;

  private MainUIForm mainUiForm;

  private Transform startGame;
  /// <summary>
  /// The two flags take turns driving the start button's pulse: grow toward 1.2, then shrink toward
  /// 0.9.
  /// </summary>
  private bool startGameBool_1 = true;
  private bool startGameBool_2;

  private Transform nextPage;

  private Text helpImage1_text1;
  private Text helpImage1_text2;

  private Text helpImage2_text1;
  private Text helpImage2_text2;

  private Text helpImage3_text1;
  private Text helpImage3_text2;
  private Text helpImage3_text3;


  /// <summary>
  /// A release at exactly 0, exactly 1 or at scrollRectHNP itself matches neither branch, so no
  /// slide starts.
  /// </summary>
  public void OnEndDrag(PointerEventData eventData) {
    if (scrollRect.horizontalNormalizedPosition < 1f && scrollRect.horizontalNormalizedPosition > scrollRectHNP) {
      // Together with the next check, a rightward release at or below 0.5 targets 0.5 and one
      // above targets 1. For example, dragging from 0 to 0.3 gives 0.5, and dragging from 0.5 to
      // 0.7 gives 1.
      if (scrollRect.horizontalNormalizedPosition < 0.5 || scrollRect.horizontalNormalizedPosition > 0.15) {
        go = 0.5f;
      }
      if (scrollRect.horizontalNormalizedPosition > 0.5) {
        go = 1f;
      }

      judge = true;
      judgeAddOrSubtract = true;
    }

    if (scrollRect.horizontalNormalizedPosition > 0f && scrollRect.horizontalNormalizedPosition < scrollRectHNP) {
      // Together with the next check, a leftward release at or above 0.5 targets 0.5 and one below
      // targets 0. For example, dragging from 1 to 0.8 gives 0.5, and dragging from 0.5 to 0.4
      // gives 0.
      if (scrollRect.horizontalNormalizedPosition > 0.5 || scrollRect.horizontalNormalizedPosition < 1f) {
        go = 0.5f;
      }
      if (scrollRect.horizontalNormalizedPosition < 0.5) {
        go = 0f;
      }

      judge = true;
      judgeAddOrSubtract = false;
    }
  }


  private void Start() {
    // Children are found by fixed names. A missing one makes the following .gameObject or
    // GetComponent access throw.
    scrollRect = GetComponent<ScrollRect>();

    point1 = transform.Find("point1").gameObject;
    point1_ = transform.Find("point1_").gameObject;
    point2 = transform.Find("point2").gameObject;
    point2_ = transform.Find("point2_").gameObject;
    point3 = transform.Find("point3").gameObject;
    point3_ = transform.Find("point3_").gameObject;

    // MainUIForm is a sibling under the same parent; its AudioSource plays the click sound.
    MainUIFormAudioSource = transform.parent.Find("MainUIForm").GetComponent<AudioSource>();

    mainUiForm = transform.parent.Find("MainUIForm").GetComponent<MainUIForm>();

    // This handler reads closeButton, startGame and nextPage, which are assigned further down in
    // Start. That works because a click can only arrive after Start returns.
    RegisterButtonObjectEvent("close_button", () => {
                                // A "Voice" pref of 0 means sound effects are on, matching the
                                // toggle in Set_up.
                                if (PlayerPrefs.GetInt("Voice") == 0) {
                                                MainUIFormAudioSource.Play();
                                              }

                                // When the screen was opened from the start button, closing clears
                                // that flag and goes straight into the game instead of just
                                // closing.
                                if (PlayerPrefs.GetInt("RuleOpenFromStartButton") == 1) {
                                                PlayerPrefs.SetInt("RuleOpenFromStartButton", 0);
                                                mainUiForm.FromRuleOpenGame();
                                              } else {
                                                CloseUIForm();
                                                closeButton.SetActive(false);

                                                // Rewinds to the first page so the next opening
                                                // starts at page one: its dot, the next-page button,
                                                // and drags measured from there.
                                                scrollRect.horizontalNormalizedPosition = 0f;
                                                scrollRectHNP = 0f;
                                                go = 0f;
                                                judge = true;
                                                startGame.gameObject.SetActive(false);
                                                nextPage.gameObject.SetActive(true);
                                              }
                              });

    closeButton = transform.Find("close_button").gameObject;

    // Hides the close button for a start-button opening, so the player must reach the last page,
    // where Update reveals it, or press start.
    if (PlayerPrefs.GetInt("RuleOpenFromStartButton") == 1) {
                closeButton.SetActive(false);
                isOpenJudge = true;
              } else {
                closeButton.SetActive(true);
                isOpenJudge = false;
              }

    startGame = transform.Find("startGameRule");

    // Start clears the start-button flag, marks the rules as seen, and enters the game through
    // MainUIForm.
    EventTriggerListener.Get(startGame.gameObject).onClick += () => {
      if (PlayerPrefs.GetInt("RuleOpenFromStartButton") == 1) {
                   PlayerPrefs.SetInt("RuleOpenFromStartButton", 0);
                 }

      PlayerPrefs.SetInt("RuleIsOpen", 1);


      mainUiForm.FromRuleOpenGame();
    };


    nextPage = transform.Find("nextPage");

    EventTriggerListener.Get(nextPage.gameObject).onClick += () => { NextPage(); };

    helpImage1_text1 = transform.Find("Image/Image1/box1/Text1").GetComponent<Text>();
    helpImage1_text2 = transform.Find("Image/Image1/box2/Text2").GetComponent<Text>();

    helpImage2_text1 = transform.Find("Image/Image2/box1/Text1").GetComponent<Text>();
    helpImage2_text2 = transform.Find("Image/Image2/box2/Text2").GetComponent<Text>();

    helpImage3_text1 = transform.Find("Image/Image3/box1/Text1").GetComponent<Text>();
    helpImage3_text2 = transform.Find("Image/Image3/box2/Text2").GetComponent<Text>();
    helpImage3_text3 = transform.Find("Image/Image3/box3/Text3").GetComponent<Text>();

    // Fills the seven help labels with localized strings.
    helpImage1_text1.text = Translator.Instance.GetText("HELP_PROMPT_1");
    helpImage1_text2.text = Translator.Instance.GetText("HELP_PROMPT_2");

    helpImage2_text1.text = Translator.Instance.GetText("HELP_PROMPT_3");
    helpImage2_text2.text = Translator.Instance.GetText("HELP_PROMPT_4");

    helpImage3_text1.text = Translator.Instance.GetText("HELP_PROMPT_5");
    helpImage3_text2.text = Translator.Instance.GetText("HELP_PROMPT_6");
    helpImage3_text3.text = Translator.Instance.GetText("HELP_PROMPT_7");

    StartCoroutine(StartPlayAnima());
  }

  public GameObject mMiddleCon1;
  public GameObject mMiddleCon2;

  /// <summary>
  /// Inspector-assigned groups of five: three balls, an arrow and a start mark, revealed in that
  /// order. The plain sets belong to page one and the "1" sets to page two.
  /// </summary>
  public GameObject mRedBall1;
  public GameObject mRedBall2;
  public GameObject mRedBall3;
  public GameObject mRedArrow;
  public GameObject mRedStart;

  public GameObject mBlueBall1;
  public GameObject mBlueBall2;
  public GameObject mBlueBall3;
  public GameObject mBlueArrow;
  public GameObject mBlueStart;

  public GameObject mStartBall1;
  public GameObject mStartBall2;
  public GameObject mStartBall3;
  public GameObject mStartArrow;
  public GameObject mStartStart;

  public GameObject mRed1Ball1;
  public GameObject mRed1Ball2;
  public GameObject mRed1Ball3;
  public GameObject mRed1Arrow;
  public GameObject mRed1Start;

  public GameObject mBlue1Ball1;
  public GameObject mBlue1Ball2;
  public GameObject mBlue1Ball3;
  public GameObject mBlue1Arrow;
  public GameObject mBlue1Start;

  public GameObject mStart1Ball1;
  public GameObject mStart1Ball2;
  public GameObject mStart1Ball3;
  public GameObject mStart1Arrow;
  public GameObject mStart1Start;

  private Sequence seq1;
  private Sequence seq2;
  /// <summary>
  /// Number of SetAnima calls since the last reset. Each call's start delay is this count in
  /// seconds, so the groups play one second apart.
  /// </summary>
  private int mCallCount = 0;
  private float mInterval = 0.35f;
  private float mOldInterval = 1.0f;
  /// <summary>
  /// Each SetAnima yields one frame after building its sequence. The spacing between groups comes
  /// from mCallCount, not from those frames.
  /// </summary>
  IEnumerator StartPlayAnima() {
    yield return SetAnima(mRedBall3, mRedBall2, mRedBall1, mRedArrow, mRedStart);
    yield return SetAnima(mBlueBall3, mBlueBall2, mBlueBall1, mBlueArrow, mBlueStart);
    yield return SetAnima(mStartBall3, mStartBall2, mStartBall1, mStartArrow, mStartStart);
  }

  IEnumerator Start2PlayAnima() {
    yield return SetAnima(mRed1Ball3, mRed1Ball2, mRed1Ball1, mRed1Arrow, mRed1Start);
    yield return SetAnima(mBlue1Ball3, mBlue1Ball2, mBlue1Ball1, mBlue1Arrow, mBlue1Start);
    yield return SetAnima(mStart1Ball3, mStart1Ball2, mStart1Ball1, mStart1Arrow, mStart1Start);
  }


  /// <summary>
  /// The sequence is stored in seq2, replacing the previous one. Example: on the third call
  /// mCallCount is 2, so go1 through go5 are switched on at 2.0, 2.1, 2.2, 2.3 and 2.4 seconds, and
  /// the appended tweens bring each to scale 1 in 0.08 s.
  /// </summary>
  IEnumerator SetAnima(GameObject go1, GameObject go2, GameObject go3, GameObject go4, GameObject go5) {
    mOldInterval = 0.1f;
    mInterval = mCallCount * 1.0f;
    float scaleTime = 0.08f;
    mCallCount++;
    seq2 = DOTween.Sequence();
    seq2.InsertCallback(mInterval, () => { go1.gameObject.SetActive(true); })
      .Append(go1.transform.DOScale(1, scaleTime))
      .InsertCallback(1 * mOldInterval + mInterval, () => { go2.gameObject.SetActive(true); })
      .Append(go2.transform.DOScale(1, scaleTime))
      .InsertCallback(2 * mOldInterval + mInterval, () => { go3.gameObject.SetActive(true); })
      .Append(go3.transform.DOScale(1, scaleTime))
      .InsertCallback(3 * mOldInterval + mInterval, () => { go4.gameObject.SetActive(true); })
      .Append(go4.transform.DOScale(1, 0.08f))
      .InsertCallback(4 * mOldInterval + mInterval, () => { go5.gameObject.SetActive(true); })
      .Append(go5.transform.DOScale(1, 0.08f));
    // Waits one frame; the DOTween sequence keeps playing without this coroutine.
    yield return null;
  }

  /// <summary>
  /// Hides all five objects and sets them to scale 1.3, the size that SetAnima's tweens bring back
  /// to 1 after reactivating them.
  /// </summary>
  private void SetHideImage(GameObject go1, GameObject go2, GameObject go3, GameObject go4, GameObject go5) {
    go1.gameObject.SetActive(false);
    go1.transform.localScale = Vector3.one * 1.3f;

    go2.gameObject.SetActive(false);
    go2.transform.localScale = Vector3.one * 1.3f;

    go3.gameObject.SetActive(false);
    go3.transform.localScale = Vector3.one * 1.3f;

    go4.gameObject.SetActive(false);
    go4.transform.localScale = Vector3.one * 1.3f;

    go5.gameObject.SetActive(false);
    go5.transform.localScale = Vector3.one * 1.3f;
  }

  private void Update() {
    // This runs every frame while the position is past 0.9, so the pref is rewritten each frame
    // there.
    if (scrollRect.horizontalNormalizedPosition > 0.9) {
      PlayerPrefs.SetInt("RuleIsOpen", 1);
      startGame.gameObject.SetActive(true);
      nextPage.gameObject.SetActive(false);
    }


    if (judge) {
      if (judgeAddOrSubtract) {
        // Moves one normalized unit per second, so a half-page slide from 0 to 0.5 takes about
        // half a second.
        scrollRect.horizontalNormalizedPosition += Time.deltaTime * 1;
        lerp = go - scrollRect.horizontalNormalizedPosition;
      } else {
        scrollRect.horizontalNormalizedPosition -= Time.deltaTime * 1;
        lerp = scrollRect.horizontalNormalizedPosition - go;
      }

      // Only in-range positions are recorded, so OnEndDrag compares against a real page position.
      if (scrollRect.horizontalNormalizedPosition >= 0f && scrollRect.horizontalNormalizedPosition <= 1f) {
        scrollRectHNP = scrollRect.horizontalNormalizedPosition;
      }

      // Stops within 0.01 of the target, on overshoot (lerp negative) or on leaving 0..1, then
      // snaps exactly to go. Example: heading right to 0.5 and reaching 0.495 gives lerp 0.005,
      // which triggers the snap.
      if (lerp < 0.01 || scrollRect.horizontalNormalizedPosition < 0f || scrollRect.horizontalNormalizedPosition > 1f) {
        scrollRect.horizontalNormalizedPosition = go;

        if (go == 0f) {
          point1.SetActive(true);
          point1_.SetActive(false);
          point2.SetActive(false);
          point2_.SetActive(true);
          point3.SetActive(false);
          point3_.SetActive(true);
        }

        // Each arrival on the middle page replays the page-two animation. Resetting mCallCount
        // first makes its delays start again at 0, 1 and 2 seconds.
        if (go == 0.5) {
          mCallCount = 0;
          StartCoroutine(Start2PlayAnima());
          // 动画
          point1.SetActive(false);
          point1_.SetActive(true);
          point2.SetActive(true);
          point2_.SetActive(false);
          point3.SetActive(false);
          point3_.SetActive(true);
        }

        if (go == 1f) {
          point1.SetActive(false);
          point1_.SetActive(true);
          point2.SetActive(false);
          point2_.SetActive(true);
          point3.SetActive(true);
          point3_.SetActive(false);
        }


        judge = false;
      }
    }

    // Reveals the close button once, on reaching the last page after a start-button opening.
    if (isOpenJudge && scrollRect.horizontalNormalizedPosition > 0.9) {
                closeButton.SetActive(true);
                isOpenJudge = false;
              }

    if (startGameBool_1) {
      startGame.localScale = Vector3.Lerp(startGame.localScale, Vector3.one * 1.2f, 2 * Time.deltaTime);

      // The distance is measured on the whole vector, so each axis must be within about 0.058 (0.1
      // divided by the square root of 3) of the target before the direction flips.
      if (Vector3.Distance(startGame.localScale, Vector3.one * 1.2f) < 0.1) {
        startGameBool_1 = false;
        startGameBool_2 = true;
              }
    }


    if (startGameBool_2) {
      startGame.localScale = Vector3.Lerp(startGame.localScale, Vector3.one * 0.9f, 2 * Time.deltaTime);

      if (Vector3.Distance(startGame.localScale, Vector3.one * 0.9f) < 0.1) {
        startGameBool_1 = true;
        startGameBool_2 = false;
              }
    }
  }

  /// <summary>
  /// Acts only from the first page (below 0.1) to the middle, or from the middle (0.4 to 0.6) to
  /// the last page. Elsewhere, including the last page and between pages mid-slide, a press does
  /// nothing.
  /// </summary>
  private void NextPage() {
    if (scrollRect.horizontalNormalizedPosition < 0.1) {
      go = 0.5f;
      judge = true;
      judgeAddOrSubtract = true;
    } else if (scrollRect.horizontalNormalizedPosition > 0.4 && scrollRect.horizontalNormalizedPosition < 0.6) {
      go = 1f;
      judge = true;
      judgeAddOrSubtract = true;
    }
  }
}
