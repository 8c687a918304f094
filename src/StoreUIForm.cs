/*
 * The coin shop pop-up. Start fills the grid with one free-video entry plus one entry per shop
 * record, shows the coin balance and makes the mask close the form. UpdateCoinUI refreshes the
 * balance after purchases or rewards. The close button also unlocks every entry and closes any
 * open Dialog.
 */
using ZaldeVex;
using ZaldeVex.UIFormawork;
using Config;
using UnityEngine;
using UnityEngine.UI;
/// <summary> 
/// 商店面板窗口
/// </summary> 
public class StoreUIForm : ZaldeVex.UIFormawork.BaseUIForm
{
    Transform mGrid;
    Texts mCurCoin;
    GameObject mRotateUI;
    bool mInitSuccess;
    GameObject popUpMask;

    void Awake()
    {
        CurrentUIType.UIForms_Type = ZaldeVex.UIFormawork.UIFormType.PopUp;
        CurrentUIType.UIForms_ShowMode = ZaldeVex.UIFormawork.UIFormShowMode.ReverseChange;
        CurrentUIType.UIForm_LucencyType = ZaldeVex.UIFormawork.UIFormLucenyType.ImPenetrable;

        RegisterButtonObjectEvent("CloseBtn", () =>
        {
            CloseUIForm();
            ReBuy();
            GameObject go = GameObject.Find("Dialog");
            if (go)
            {
                UIManager.GetInstance().CloseUIForms(ZaldeVex.XConsts.Dialog);
            }
        });

    }

    void Start()
    {

        mGrid = transform.Find("BG/Grid").transform;
        mCurCoin = transform.Find("BG/CoinText/Coin").GetComponent<Texts>();
        mCurCoin.text = UserItem.instance.player.mCoin.ToString();
        mRotateUI = transform.Find("BG/RotateUI").gameObject;
        transform.Find("BG/ShopText").GetComponent<Texts>().text = Translator.Instance.GetText("STORE");
        mRotateUI.SetActive(false);
        CallBackInitShop();
        transform.Find("BG/ShopText").GetComponent<Text>().text = Translator.Instance.GetText("STORE");

        // The mask is looked up under this form's parent, so the form must sit beside
        // _UIMaskPanel. Clicking the mask only closes the form and skips the unlocking that
        // CloseBtn does.
        popUpMask = transform.parent.transform.Find("_UIMaskPanel").gameObject;
        ZaldeVex.EventTriggerListener.Get(popUpMask).onClick += () =>
        {
            CloseUIForm();
        };
    }

    public void UpdateCoinUI()
    {
        // CoinItem and Dialog call this from outside, possibly before Start has cached the field,
        // so the text is found on demand.
        if (!mCurCoin)
        {
            mCurCoin = transform.Find("BG/CoinText/Coin").GetComponent<Texts>();
        }
        mCurCoin.text = UserItem.instance.player.mCoin.ToString();

    }

    public void CallBackInitShop()
    {
        UserItem.instance.mOpenPanel = true;
        // The loop runs Records.Count + 1 times: index 0 is the free video entry, and 1 to Count
        // are used as shop record IDs. For example, three records give four entries with IDs 0 to
        // 3. Record IDs must therefore run from 1 without gaps.
        for (int i = 0; i < CfgMgr.GetTable<Config.shop>().Records.Count + 1; i++)
        {
            GameObject go = MonoSingleton<BundleLoad>.instance.LoadBundle<GameObject>("CoinItem", mGrid) as GameObject;
            if (i == 0)
            {

                go.transform.Find("des").GetComponent<Texts>().text = Translator.Instance.GetText("COINS_30");
                go.transform.Find("price/Text").GetComponent<Texts>().text = Translator.Instance.GetText("FREE");
            }
            else
            {
                go.transform.Find("des").GetComponent<Texts>().text = Translator.Instance.GetText(CfgMgr.GetRecordById(CfgMgr.GetTable<Config.shop>(), i).Name);
                go.transform.Find("price/Text").GetComponent<Texts>().text = CfgMgr.GetRecordById(CfgMgr.GetTable<Config.shop>(), i).Rmb.ToString();
            }
            go.GetComponent<CoinItem>().SetID(i);
        }
    }

    void ReBuy()
    {
        for (int i = 0; i < mGrid.GetComponentsInChildren<CoinItem>().Length; i++)
        {
            if (mGrid.GetComponentsInChildren<CoinItem>()[i] != null)
            {
                mGrid.GetComponentsInChildren<CoinItem>()[i].SetClick();
            }
        }
    }

}
