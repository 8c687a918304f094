/*
 * Checks the UI framework and the smaller menu forms: where forms are placed and how the pop-up
 * mask follows them, and the dialog with no ad ready. It also covers the settings' toggles and
 * language switch, and the store's list, purchases and daily free-coin video. AdForms registers
 * the prefabs of the forms that show ads and is also called from the menu form tests. OpenStore
 * builds on it to open the store with its grid filled.
 */
using Config;
using Together;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using ZaldeVex;
using ZaldeVex.UIFormawork;

namespace Game.Tests
{
    public class MenuTests : UiWorld
    {
        [Fact]
        public void FormsOpenUnderTheirNodeAndPopUpsShowTheMask()
        {
            var canvas = MenuCanvas();
            Prefab("Battle/RenamePanel", ":RenamePanel");
            Prefab("Battle/StoreUIForm", ":StoreUIForm", "CloseBtn");
            var ui = UIManager.GetInstance();
            // The mask is turned off first, so the assertion below shows that opening the forms
            // turned it on.
            var mask = canvas.transform.Find("PopUp/_UIMaskPanel").gameObject;
            mask.SetActive(false);

            ui.ShowUIForms("Battle/RenamePanel");
            ui.ShowUIForms("Battle/StoreUIForm");
            var rename = GameObject.Find("RenamePanel");
            var store = GameObject.Find("StoreUIForm");
            // RenamePanel goes under the Normal node and the store under PopUp, and the mask is on
            // while the store is open.
            Assert.Equal("Normal", rename.transform.parent.name);
            Assert.Equal("PopUp", store.transform.parent.name);
            Assert.True(mask.activeSelf);

            ui.CloseUIForms("Battle/StoreUIForm");
            ui.CloseUIForms("Battle/StoreUIForm");   // not open: nothing happens
            ui.CloseUIForms("Battle/RenamePanel");
            // Once both are closed, the forms and the mask are all inactive.
            Assert.False(store.activeSelf || rename.activeSelf || mask.activeSelf);

            ui.ShowUIForms("Battle/StoreUIForm");
            // Showing the store again reuses the same object, so PopUp still has two children, the
            // mask and the store.
            Assert.Same(store, GameObject.Find("StoreUIForm"));
            Assert.Equal(2, canvas.transform.Find("PopUp").childCount);

            Object.Destroy(BundleLoad.instance.gameObject);   // the forms' loader lets go of its bundles
            EngineLoop.Tick();
            Assert.True(Logged("Clear Bundles"));
        }

        [Fact]
        public void DialogShowsItsTextsAndWithNoAdShowsTheTip()
        {
            MenuCanvas();
            AdForms();
            // A name, then four text keys for the title, description, confirm and cancel labels,
            // each shown translated.
            ShowTip.instance.ShowDialogueWindow("Bubbles", "BUBBLES_TITLE", "BUBBLES", "ACHIEVEMENT_RECEIVE_REWARD", "CANCEL1");

            var dialog = GameObject.Find("Dialog");
            Assert.Equal(T("BUBBLES_TITLE"), Text(dialog, "Tittle"));
            Assert.Equal(T("BUBBLES"), Text(dialog, "Des"));
            Assert.Equal(T("ACHIEVEMENT_RECEIVE_REWARD"), Text(dialog, "SureBtn/Text"));
            Assert.Equal(T("CANCEL1"), Text(dialog, "CancleBtn/Text"));

            // No ad was made available, so confirming only shows the ADV_PROMPT2 tip and no ad
            // plays.
            Click(dialog, "SureBtn");
            Assert.Equal(T("ADV_PROMPT2"), LastTip());
            Assert.False(TGSDK.StandInIsShowingAd);

            Click(dialog, "CancleBtn");
            Assert.False(dialog.activeSelf);
        }

        [Fact]
        public void SettingsToggleTheirPrefsAndSwitchTheLanguage()
        {
            // The settings need a loaded profile, which comes with the start scene.
            UnityEngine.SceneManagement.SceneManager.LoadScene("newStart");
            EngineLoop.Tick();
            Assert.NotNull(UserItem.instance.player);   // the main menu has loaded the profile
            var canvas = MenuCanvas();
            // The settings open over a bare main-form node that has an AudioSource but not the
            // main form's own component.
            Build(canvas, "Normal/MainUIForm:AudioSource");
            Prefab("Battle/Set_up", ":Set_up", "language:Texts", "language/Chinese", "language/English", "close_button",
                "Voice/VoiceOpen", "Voice/VoiceDown", "Music/MusicOpen", "Music/MusicDown", "left_joystick", "right_joystick",
                "left_button", "right_button", "LeftRightHand/Text:Texts", "operation:Text", "VoiceText:Texts", "MusicText:Texts", "Title:Text");
            UIManager.GetInstance().ShowUIForms("Battle/Set_up");
            EngineLoop.Tick();
            var setUp = GameObject.Find("Set_up");
            Assert.Equal(T("SET_UP"), Text(setUp, "Title"));
            Assert.Equal(T("GAME_SOUND"), Text(setUp, "VoiceText"));
            Assert.Equal(T("GAME_MUSIC"), Text(setUp, "MusicText"));

            // Starting from zero, one click each sets Voice, Music and Operation to 1; Voice at 1
            // shows VoiceDown, and a second click sets it back to 0.
            Click(setUp, "Voice");
            Click(setUp, "Music");
            Click(setUp, "LeftRightHand");
            Assert.Equal(1, PlayerPrefs.GetInt("Voice"));
            Assert.Equal(1, PlayerPrefs.GetInt("Music"));
            Assert.Equal(1, PlayerPrefs.GetInt("Operation"));
            Assert.True(setUp.transform.Find("Voice/VoiceDown").gameObject.activeSelf);
            Click(setUp, "Voice");
            Assert.Equal(0, PlayerPrefs.GetInt("Voice"));

            // Clicking language/English leaves the current language at ZhCn with the Chinese child
            // shown, and that language is saved in the profile.
            Click(setUp, "language/English");
            Assert.Equal("ZhCn", Translator.Instance.GetCurrentLanguage());
            Assert.True(setUp.transform.Find("language/Chinese").gameObject.activeSelf);
            var saved = SavedProfile();
            Assert.Equal("ZhCn", saved.mLanguage);

            Click(setUp, "close_button");
            Assert.False(setUp.activeSelf);
        }

        /// <summary>The prefabs of the forms that show ads: the bubble dialog, and the store with its items.</summary>
        internal static void AdForms()
        {
            // The dialog with its title, description and button texts; the store with its grid and
            // coin text; and CoinItem, the prefab of a store entry with its description, price,
            // video icon and image.
            Prefab("Battle/Dialog", ":Dialog", "Tittle:Texts", "Des:Texts", "SureBtn/Text:Texts", "CancleBtn/Text:Texts");
            Prefab("Battle/StoreUIForm", ":StoreUIForm,InitAppShopping", "CloseBtn", "BG/Grid", "BG/CoinText/Coin:Texts", "BG/RotateUI", "BG/ShopText:Texts");
            Prefab("CoinItem", ":CoinItem,Images", "des:Texts", "price/Text:Texts", "videoIcon", "Icon:Images");
        }

        static GameObject OpenStore()
        {
            MenuCanvas();
            AdForms();
            // Two ticks pass before the store is returned, and by then the tests find its grid
            // filled.
            UIManager.GetInstance().ShowUIForms(XConsts.StoreUIForm);
            EngineLoop.Tick();
            EngineLoop.Tick();
            return GameObject.Find("StoreUIForm");
        }

        [Fact]
        public void StoreListsTheFreeEntryAndThePacksAndSellsOnlyWhatIsPaid()
        {
            var store = OpenStore();
            var grid = store.transform.Find("BG/Grid");
            var shop = CfgMgr.GetTable<shop>();
            // The free video entry comes first, then one entry per shop record, so record i sits
            // at child i with its translated name and its Rmb price.
            Assert.Equal(shop.Records.Count + 1, grid.childCount);
            Assert.Equal(T("COINS_30"), Text(grid.GetChild(0).gameObject, "des"));
            Assert.Equal(T("FREE"), Text(grid.GetChild(0).gameObject, "price/Text"));
            for (int i = 1; i < grid.childCount; i++)
            {
                Assert.Equal(T(shop.GetRecordById(i).Name), Text(grid.GetChild(i).gameObject, "des"));
                Assert.Equal(shop.GetRecordById(i).Rmb.ToString(), Text(grid.GetChild(i).gameObject, "price/Text"));
            }

            int coins = UserItem.instance.player.mCoin;
            var pack = grid.GetChild(2).gameObject;
            // With no purchase approved, the click tints the pack, and the next tick ends in a
            // cancel tip with the packs white again and no coins paid.
            Click(pack);
            Assert.NotEqual(Color.white, pack.GetComponent<Images>().color);   // locked while paying
            EngineLoop.Tick();
            Assert.Equal(T("CANCELBUY"), LastTip());
            Assert.Equal(Color.white, pack.GetComponent<Images>().color);
            Assert.Equal(Color.white, grid.GetChild(1).GetComponent<Images>().color);
            Assert.Equal(coins, UserItem.instance.player.mCoin);

            // With the next purchase approved, pack 3 pays its Vrmb, shown in the tip and in the
            // store's coin text.
            StandInBilling.ApproveNextPurchase();
            Click(grid.GetChild(3).gameObject);
            EngineLoop.Tick();
            int vrmb = shop.GetRecordById(3).Vrmb;
            Assert.Equal(coins + vrmb, UserItem.instance.player.mCoin);
            Assert.Equal(string.Format(T("OBTAINCOINS"), vrmb), LastTip());
            Assert.Equal((coins + vrmb).ToString(), Text(store, "BG/CoinText/Coin"));
            // After player is set to null, reading it again still gives the new total, so the
            // coins were kept where the property reads them back from.
            UserItem.instance.player = null;
            Assert.Equal(coins + vrmb, UserItem.instance.player.mCoin);
        }

        [Fact]
        public void FreeCoinsVideoPaysThirtyAtMostFiveTimesADay()
        {
            // With week set to today, the count of 3 holds, which leaves two of the day's five
            // videos.
            PlayerPrefs.SetInt("WatchtvCount", 3);   // three watched earlier today
            PlayerPrefs.SetString("week", System.DateTime.Now.DayOfWeek.ToString());
            var free = OpenStore().transform.Find("BG/Grid").GetChild(0).gameObject;
            int coins = UserItem.instance.player.mCoin;
            // No ad is available yet, so the click gives the ADV_PROMPT2 tip and no coins.
            Click(free);
            Assert.Equal(T("ADV_PROMPT2"), LastTip());

            // Videos four and five each pay 30.
            for (int i = 1; i <= 2; i++)
            {
                TGSDK.StandInMakeAdAvailable();
                Click(free);
                Assert.True(TGSDK.StandInCloseAd());
                Assert.Equal(coins + 30 * i, UserItem.instance.player.mCoin);
            }
            // The sixth click shows no ad though one is ready and gives the ADV_PROMPT1 tip; coins
            // stay at 60 above the start.
            TGSDK.StandInMakeAdAvailable();
            Click(free);
            Assert.False(TGSDK.StandInIsShowingAd);
            Assert.Equal(T("ADV_PROMPT1"), LastTip());
            Assert.Equal(coins + 60, UserItem.instance.player.mCoin);
        }
    }
}
