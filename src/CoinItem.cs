/*
 * A shop entry that either starts a purchase or, for ID 0, shows a rewarded video ad that grants
 * free coins. SetID loads the shop record and wires the click. SetUnClick greys out and locks a
 * paid entry until StoreUIForm calls SetClick. Video rewards are capped at five per stored
 * weekday, counted in PlayerPrefs. The ad-close handler that pays the reward is assigned again
 * before each ad because Dialog uses the same slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinItem : MonoBehaviour
{
    int mID = -1;
    bool mClick;
    private int mWatchtvCount;

    void Start()
    {
        CallbackVideo();
    }

    public void SetID(int id)
    {
        mID = id;
        Config.shop.Types.Record mRecord = null;
        // ID 0 is the free-video slot and has no shop record, so mRecord stays null and the
        // videoIcon child is hidden.
        if (mID != 0)
        {
            mRecord = CfgMgr.GetRecordById(CfgMgr.GetTable<Config.shop>(), mID);
        }
        else
        {
            transform.Find("videoIcon").gameObject.SetActive(false);
        }

        ZaldeVex.EventTriggerListener.Get(gameObject).onClick = delegate
        {
            // A locked paid entry ignores clicks. The free entry is never locked here, so each
            // click on it tries to show an ad.
            if (mClick && mID != 0)
            {
                return;
            }
            if (mID != 0)
            {
                SetUnClick();
                // InitAppShopping is found exactly three parents up, so the item must sit at that
                // depth in the hierarchy.
                transform.parent.parent.parent.GetComponent<InitAppShopping>().StartPay(mRecord);
            }
            else
            {
                StartPlayVideo();
            }
        };
    }

    public void SetUnClick()
    {
        mClick = true;
        transform.GetComponent<Images>().color = new Color(166 / 255f, 166 / 255f, 166 / 255f, 1f);
        transform.Find("Icon").GetComponent<Images>().color = new Color(166 / 255f, 166 / 255f, 166 / 255f, 1f);
    }

    public void SetClick()
    {
        mClick = false;
        transform.GetComponent<Images>().color = Color.white;
        transform.Find("Icon").GetComponent<Images>().color = Color.white;
    }

    public void StartPlayVideo()
    {
        mWatchtvCount = PlayerPrefs.GetInt("WatchtvCount");
        string mWeek = PlayerPrefs.GetString("week");
        // The stored weekday name marks the day of the last reward. If today differs, the count
        // restarts at 0; for example, five views on Monday still allow more on Tuesday.
        if (mWeek != (System.DateTime.Now.DayOfWeek.ToString()))
        {
            mWatchtvCount = 0;
        }

        if (mWatchtvCount >= 5)
        {
            if (mWeek == (System.DateTime.Now.DayOfWeek.ToString()))
            {
                ZaldeVex.ShowTip.instance.ShowTips(ZaldeVex.Translator.Instance.GetText("ADV_PROMPT1"));
                return;
            }
        }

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

        // AdCloseCallback is a single shared slot, which Dialog assigns as well, so it is assigned
        // again just before this item shows its ad.
        Together.TGSDK.AdCloseCallback = msg =>
        {
            mWatchtvCount++;
            PlayerPrefs.SetInt("WatchtvCount", mWatchtvCount);
            PlayerPrefs.SetString("week", System.DateTime.Now.DayOfWeek.ToString());
            UserItem.instance.AddCoin(ZaldeVex.XConsts.ShopFreeCoin);

            transform.parent.parent.parent.GetComponent<StoreUIForm>().UpdateCoinUI();

            ZaldeVex.ShowTip.instance.ShowTips(string.Format(ZaldeVex.Translator.Instance.GetText("OBTAINCOINS"), ZaldeVex.XConsts.ShopFreeCoin));
        };
    }


}
