/*
 * Unity IAP store listener for three consumable coin packs. OnEnable starts initialization only
 * when the device reports reachability and no earlier init has succeeded. OnInitialized stores the
 * controller and sets InternetAvailable, which stops further re-initialization. StartPay begins a
 * purchase for a shop record. ProcessPurchase or OnPurchaseFailed then map the store product id
 * back to the shop table id through GetID, show a tip and re-enable the matching CoinItem in
 * BG/Grid. StartPay needs OnInitialized to have run first, as m_Controller is null until then.
 */
using ZaldeVex;
using Config;
using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class InitAppShopping : MonoBehaviour,IStoreListener {
    private IStoreController m_Controller;
    private IAppleExtensions m_AppleExtensions;

    private Action mCallBack;

    private int mBuyCoinID;

    private bool InternetAvailable;

    private bool PurchaseAvailable = true;

    public void OnEnable() {
        if (Application.internetReachability == NetworkReachability.NotReachable) {
            PurchaseAvailable = false;
        }else {
            PurchaseAvailable = true;
            // InternetAvailable turns true only in OnInitialized and false on failure, so every
            // enable retries until one init succeeds.
            if (!InternetAvailable) {
                InitUnityPurchase();
            }
        }
    }

    public void InitUnityPurchase() {
        var module = StandardPurchasingModule.Instance();

        ConfigurationBuilder builder = ConfigurationBuilder.Instance(module);

        builder.AddProduct("com.zaldevex.zumasnake.rmb6", ProductType.Consumable);
        builder.AddProduct("com.zaldevex.zumasnake.rmb30", ProductType.Consumable);
        builder.AddProduct("com.zaldevex.zumasnake.rmb68", ProductType.Consumable);
        UnityPurchasing.Initialize(this, builder);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
        m_Controller = controller;
        // Deferred Apple purchases are routed to OnDeferred, which does nothing.
        m_AppleExtensions = extensions.GetExtension<IAppleExtensions>();
        m_AppleExtensions.RegisterPurchaseDeferredListener(OnDeferred);
        InternetAvailable = true;
    }

    public void OnInitializeFailed(InitializationFailureReason error) {
        InternetAvailable = false;
        switch (error) {
            case InitializationFailureReason.AppNotKnown:
                Debug.LogError("Is your App correctly uploaded on the relevant publisher console?");
                break;
            case InitializationFailureReason.PurchasingUnavailable:
                ZaldeVex.ShowTip.instance.ShowTips(Translator.Instance.GetText("BANAPP"));
                break;
            case InitializationFailureReason.NoProductsAvailable:
                ZaldeVex.ShowTip.instance.ShowTips(Translator.Instance.GetText("DONTPRODUCT"));
                break;
        }
    }

    public void OnPurchaseFailed(Product item, PurchaseFailureReason r) {
        // The record is fetched only to read its Id, which is the same value GetID returned.
        SuccessOrfailure(CfgMgr.GetRecordById(CfgMgr.GetTable<shop>(), GetID(item.definition.id)).Id, false);

    }
    void OnDeferred(Product item) {

    }
    //购买商品
    public void StartPay(shop.Types.Record record) {
        Product product = m_Controller.products.WithID(record.ProductId);
        m_Controller.InitiatePurchase(product);
    }
    //购买成功
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e) {
        var record = CfgMgr.GetRecordById(CfgMgr.GetTable<shop>(), GetID(e.purchasedProduct.definition.id));
        // Reports the charge request and its success to TDGAVirtualCurrency with the price in CNY
        // and the coin amount.
        TDGAVirtualCurrency.OnChargeRequest(e.purchasedProduct.transactionID, record.ProductId, record.Rmb, "CNY", record.Vrmb, "AppleStore");
        TDGAVirtualCurrency.OnChargeSuccess(e.purchasedProduct.transactionID);
        // Coins are credited before Complete is returned, so the store treats the consumable as
        // delivered once this method ends.
        ZaldeVex.MonoSingleton<UserItem>.instance.AddCoin(record.Vrmb);
        transform.GetComponent<StoreUIForm>().UpdateCoinUI();
        SuccessOrfailure(GetID(e.purchasedProduct.definition.id), true);
        return PurchaseProcessingResult.Complete;
    }

    //购买成功或者失败后执行
    void SuccessOrfailure(int id, bool buySuccess) {
        if (buySuccess) {
            ZaldeVex.ShowTip.instance.ShowTips(string.Format(Translator.Instance.GetText("OBTAINCOINS"), CfgMgr.GetRecordById(CfgMgr.GetTable<shop>(), id).Vrmb));
        } else {
            ZaldeVex.ShowTip.instance.ShowTips(Translator.Instance.GetText("CANCELBUY"));
        }
        // Uses the shop id as a child index in BG/Grid, so the grid's child order must match the
        // ids: id 0 is the first child.
        transform.Find("BG/Grid").GetChild(id).GetComponent<CoinItem>().SetClick();
    }


    //用商品ID来 获取对应的id
    private int GetID(string productId) {
        // Linear scan that returns the first record whose ProductId matches, or -1 if none does.
        for (int i = 0; i < CfgMgr.GetTable<shop>().Records.Count; i++) {
            if (CfgMgr.GetTable<shop>().Records[i].ProductId == productId) {
                return CfgMgr.GetTable<shop>().Records[i].Id;
            }
        }
        return -1;
    }
}
