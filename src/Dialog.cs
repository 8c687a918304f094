/*
 * A pop-up form whose texts and confirm action depend on a DialogType received by message. The
 * message on MessageCenter.mMsgTypeList[0] carries the type name as its key and four translation
 * keys as its values. Confirm opens the store for Revive, opens an app store page for FiveStart,
 * or shows a rewarded ad for Bubbles. Cancel only closes the form. The Bubbles reward handler
 * takes over the shared ad-close callback that CoinItem also sets.
 */
using ZaldeVex;
using ZaldeVex.UIFormawork;
using UnityEngine;
using Config;
using System;
using UnityEngine.UI;
/// <summary>
/// 显示弹出消息
/// </summary>
public class Dialog : ZaldeVex.UIFormawork.BaseUIForm
{
    private Texts mTitle;
    private Texts mDes;
    private Texts mBtnSureDes;
    private Texts mBtnCancelDes;
    private DialogType mDialogType;

    public enum DialogType
    {
        None,
        Revive,
        FiveStart,
        Bubbles
    }

    void Awake()
    {
        CallbackVideo();

        CurrentUIType.UIForms_Type = ZaldeVex.UIFormawork.UIFormType.PopUp;
        CurrentUIType.UIForm_LucencyType = ZaldeVex.UIFormawork.UIFormLucenyType.Lucency;

        mTitle = transform.Find("Tittle").GetComponent<Texts>();
        mDes = transform.Find("Des").GetComponent<Texts>();
        mBtnSureDes = transform.Find("SureBtn/Text").GetComponent<Texts>();
        mBtnCancelDes = transform.Find("CancleBtn/Text").GetComponent<Texts>();

        RegisterButtonObjectEvent("SureBtn", () =>
        {
            switch (mDialogType)
            {
                case DialogType.Revive:
                    OpenUIForm(ZaldeVex.XConsts.StoreUIForm);
                    // The store is looked up by object name right after opening, so this depends
                    // on the opened form's object being named StoreUIForm.
                    GameObject.Find("StoreUIForm").GetComponent<StoreUIForm>().UpdateCoinUI();

                    break;
                case DialogType.FiveStart:
                    FiveStar();
                    break;
                case DialogType.Bubbles:
                    StartPlayVideo();
                    break;
            }
        });
        RegisterButtonObjectEvent("CancleBtn", () =>
        {
            CloseUIForm();
        });
        ReceiveMessage(MessageCenter.mMsgTypeList[0], (p) =>
        {
            // The message is ignored until Awake has cached the text fields. Enum.Parse throws if
            // the key names no DialogType member.
            if (mTitle)
            {
                mDialogType = (DialogType)Enum.Parse(typeof(DialogType), p.Key);
                // The values are read in the order title, body, sure button, cancel button. The
                // title is replaced only for FiveStart and Bubbles, so Revive keeps its current
                // title.
                string[] value = p.Values as string[];
                if (mDialogType == DialogType.FiveStart)
                {
                    mTitle.text = Translator.Instance.GetText(value[0]);
                }
                if (mDialogType == DialogType.Bubbles)
                {
                    mTitle.text = Translator.Instance.GetText(value[0]);
                }
                mDes.text = Translator.Instance.GetText(value[1]);
                mBtnSureDes.text = Translator.Instance.GetText(value[2]);
                mBtnCancelDes.text = Translator.Instance.GetText(value[3]);
            }
        });
    }

    void FiveStar()
    {
        string url = "http://itunes.apple.com/app/idYOUR_APP_STORE_ID?mt=8";
        Application.OpenURL(url);
    }


    public void StartPlayVideo()
    {

        string showAppID = string.Empty;
        showAppID = ZaldeVex.XConsts.VideoSceneIDAndroid;

        if (Together.TGSDK.CouldShowAd(showAppID))
        {
            string path = Together.TGSDK.GetCPImagePath(showAppID);
            if (path != null)
            {
                Together.TGSDK.ShowCPView(showAppID);
                Together.TGSDK.ReportCPClose(showAppID);
            }
            CallbackVideo();
            Together.TGSDK.ShowAd(showAppID);
        }
        else
        {
            ZaldeVex.ShowTip.instance.ShowTips(ZaldeVex.Translator.Instance.GetText("ADV_PROMPT2"));
        }
    }

    void CallbackVideo()
    {

        // This replaces any earlier ad-close handler, including the one CoinItem sets. It is
        // assigned again just before the bubble's ad is shown, so that close pays the bubble reward.
        Together.TGSDK.AdCloseCallback = msg =>
        {
            int coin = 0;
            MainUIForm form = GameObject.Find("MainUIForm").GetComponent<MainUIForm>();
            // Records the close time in MainUIForm.mLastBubblesActive and hides its bubble object.
            form.mLastBubblesActive = Time.time;
            form.mBubbles.SetActive(false);
            // Integer Range excludes its upper bound, so this yields 0 to 4. Values 0 to 3 (four
            // chances in five) give 20 to 40 coins, and 4 gives 50 to 100.
            int randomSeed = UnityEngine.Random.Range(0, 5);
            if (randomSeed <= 3)
            {
                coin = UnityEngine.Random.Range(20, 41);
            }
            else
            {
                coin = UnityEngine.Random.Range(50, 101);
            }
            UserItem.instance.AddCoin(coin);
            ZaldeVex.ShowTip.instance.ShowTips(string.Format(ZaldeVex.Translator.Instance.GetText("OBTAINCOINS"), coin));
            CloseUIForm();
        };
    }

}
