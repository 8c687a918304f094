/*
 * Drives the menu forms end to end. Each test builds the menu canvas, registers prefabs for the
 * forms it needs, and opens them through the UI manager or by clicking buttons. It then steps the
 * engine loop and checks texts, active objects, preferences, the saved profile and the server's
 * boards. MainMenu is the shared entry: it loads the start scene, registers the main form's
 * prefab, creates the controller that logs in, and waits until the form is open and the login has
 * answered. Forms other than the main menu need their prefab registered before the click or call
 * that opens them.
 */
using System;
using System.Linq;
using Msg;
using DG.Tweening;
using Together;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZaldeVex;
using ZaldeVex.UIFormawork;

namespace Game.Tests
{
    public class MenuFormsTests : ServedWorld
    {
        /// <summary>
        /// Names of the eight star images on the main form; MainMenu appends each with an Images
        /// component to the form's prefab specs.
        /// </summary>
        static readonly string[] Stars = { "starOne", "starTwo", "starThree", "starFour", "starFive", "starSix", "starSeven", "starLong" };

        /// <summary>
        /// The menu scene: its Canvas and UIControoler, which makes the Client (login) and opens the
        /// main menu. prepare runs on the profile before the menu starts.
        /// </summary>
        static GameObject MainMenu(Action<Player> prepare = null)
        {
            // A scene load takes effect on the next tick, so the canvas and prefab are built only
            // after that tick.
            UnityEngine.SceneManagement.SceneManager.LoadScene("newStart");
            EngineLoop.Tick();
            MenuCanvas();
            // Specs with a leading colon put components on the form's root; the others name
            // children, with their components after the colon, and the star images come last.
            var form = Prefab("Battle/MainUIForm", new[] { ":MainUIForm,AudioSource", "Bubbles/bubblesIcon:DOTweenPath", "Bubbles/bubblesIcon/coin:Images",
                "FiveStar", "Share", "game_name:Images", "Frame/WorldRankingNum:Text", "Frame/StarSphere:Images", "Frame/StarSphereNumber:Text",
                "Frame/Coin:Text", "Frame/CoinNum:Text", "Frame/Text:Text", "Frame/WorldRanking:Text", "RankingList", "SetUp", "Rule",
                "Achevement/redPoint", "ShoppingMall", "startGame" }.Concat(Stars.Select(s => s + ":Images")).ToArray());
            // The waypoint goes into the prefab before the controller exists, so the form built
            // from it starts with this point, which the first test later finds scaled.
            form.transform.Find("Bubbles/bubblesIcon").GetComponent<DOTweenPath>().wps.Add(new Vector3(100, 200, 0));   // the bubble's path
            // Creating the controller starts the login and the main menu, after which the Client
            // object and its UserItem can be found.
            new GameObject("UIControoler").AddComponent<UIControoler>();
            var user = GameObject.Find("Client").GetComponent<UserItem>();
            // Edits to the profile made here land before the loop is stepped again.
            prepare?.Invoke(user.player);
            // A positive user id is the sign that the login's answer has arrived; the extra tick
            // lets the open form run a frame before it is returned.
            Assert.True(EngineLoop.RunUntil(() => GameObject.Find("MainUIForm") != null && user.MsgA.User.UserId > 0));
            EngineLoop.Tick();
            return GameObject.Find("MainUIForm");
        }

        [Fact]
        public void MainMenuShowsCoinsAndRankAndItsButtonsOpenTheirForms()
        {
            // A profile with 42 coins, a best star count of 1 and progress 3 on the first
            // achievement; with the user alone on the server, the world rank settles at 1.
            var menu = MainMenu(p => { p.mCoin = 42; p.maxStartCount = 1; p.mAchivList[0].progress = 3; });
            Assert.True(EngineLoop.RunUntil(() => Text(menu, "Frame/WorldRankingNum") == "1"));
            Assert.Equal("42", Text(menu, "Frame/CoinNum"));
            Assert.Equal("3", Text(menu, "Frame/StarSphereNumber"));
            Assert.Equal(T("COINS") + ":", Text(menu, "Frame/Coin"));
            // Traced: 100 × 1.25 = 125 and 200 × 1.25 = 250.
            Assert.Equal(new Vector3(125, 250, 0), menu.transform.Find("Bubbles/bubblesIcon").GetComponent<DOTweenPath>().wps[0]);   // on screen, scaled to 1280 of 1024 px

            // Bare prefabs for the forms the menu's buttons open; the store also gets its coin
            // text so the copied balance can be checked.
            Prefab("Battle/RankingList", ":RankingList");
            Prefab("Battle/Achievement", ":Achievement");
            Prefab("Battle/Set_up", ":Set_up", "language/Chinese", "language/English");
            Prefab("Battle/StoreUIForm", ":StoreUIForm", "BG/CoinText/Coin:Texts");
            Prefab("Battle/Rule", ":Rule");
            // In two of the pairs the button's name differs from its form's: Achevement opens
            // Achievement and SetUp opens Set_up.
            foreach (var (button, form) in new[] { ("RankingList", "RankingList"), ("Achevement", "Achievement"), ("SetUp", "Set_up"), ("ShoppingMall", "StoreUIForm") })
            {
                Click(menu, button);
                Assert.True(Form(form) != null, form);
            }
            // The store shows the same 42 coins as the menu, both read from the one profile.
            Assert.Equal("42", Text(Form("StoreUIForm"), "BG/CoinText/Coin"));

            // The first play opens the rules; once they are read, start loads the loading scene.
            Click(menu, "startGame");
            Assert.NotNull(Form("Rule"));
            // The first press records where the rules were opened from; setting RuleIsOpen to 1
            // lets the second press go on to the loading scene.
            Assert.Equal(1, PlayerPrefs.GetInt("RuleOpenFromStartButton"));
            PlayerPrefs.SetInt("RuleIsOpen", 1);
            Click(menu, "startGame");
            Assert.True(EngineLoop.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "AsyncLoad"));
        }

        [Fact]
        public void ShareButtonHandsTheShareToTheShareServiceInChinese()
        {
            // A profile set to Chinese before the menu starts, with which the Share button is
            // shown.
            var menu = MainMenu(p => p.mLanguage = "ZhCn");
            Assert.True(menu.transform.Find("Share").gameObject.activeSelf);
            Click(menu, "Share");
            EngineLoop.Tick();
            // The logged line carries the game name from XConsts.
            Assert.True(Logged("Share menu: " + XConsts.GetGameName()));

            // The translator is a shared instance, so English is set back here for later tests,
            // after the menu form is disabled.
            menu.GetComponent<MainUIForm>().enabled = false;
            Translator.Instance.SetCurrentLanguage("En");
        }

        [Fact]
        public void RankingListShowsTheServersBoards()
        {
            Build(MenuCanvas(), "Normal/MainUIForm:AudioSource");   // the menu's node, without its form, which uploads the profile's scores
            // A login without the menu, so the server holds only the boards uploaded below.
            LoggedIn();
            var other = new UserInfo { DeviceId = "other", UserName = "Bob" };
            // Registering returns the stored user, whose id the uploads need.
            other = server.Store.Regist(other).User;
            // Two users on boards 3 and 2 and none on board 1: Bob is higher on both, 300070000
            // over 200030000 and 900 over 500.
            server.Store.Upload(new UploadR { GameName = "snake2", RankType = 3, User = other, Score = 300070000 });
            server.Store.Upload(new UploadR { GameName = "snake2", RankType = 2, User = other, Score = 900 });
            server.Store.Upload(new UploadR { GameName = "snake2", RankType = 2, User = UserItem.instance.MsgA.User, Score = 500 });
            server.Store.Upload(new UploadR { GameName = "snake2", RankType = 3, User = UserItem.instance.MsgA.User, Score = 200030000 });

            // The two row prefabs from which the boards' grids are filled.
            Prefab("RankingGrid", "rankingText:Text", "name:Text", "times:Text", "first", "second", "third", "sphere:Images");
            Prefab("RankingGridNew", "rankingText:Text", "name:Text", "times:Text", "first", "second", "third");
            // The ranking form, with a tab button and label for each of three boards, and for
            // boards 1 to 3 a scroll view with its grid and the user's own line.
            var specs = new[] { ":RankingList", "close_button", "turnAround", "titleInfo/score:Text", "titleInfo/ranking:Text", "titleInfo/name:Text",
                "NOData:Text", "title:Text", "mask", "myRanking3/sphere:Images" }.ToList();
            foreach (var b in new[] { "ButtonSynthesisTimes", "ButtonMaxScore", "ButtonEightStarSphere" })
                specs.AddRange(new[] { b + ":Images,RectTransform", b + "/Text:Text" });
            for (int i = 1; i <= 3; i++)
                specs.AddRange(new[] { "ScrollRect" + i + ":ScrollRect", "ScrollRect" + i + "/GridGroup:RectTransform",
                    "myRanking" + i + "/ranking:Text", "myRanking" + i + "/name:Text", "myRanking" + i + "/score:Text" });
            Prefab("Battle/RankingList", specs.ToArray());
            // Opened through the UI manager rather than a button, since only the menu's node
            // exists here.
            UIManager.GetInstance().ShowUIForms("Battle/RankingList");
            EngineLoop.Tick();
            var ranking = Form("RankingList");

            var board3 = ranking.transform.Find("ScrollRect3/GridGroup");
            // Board 3 is shown first without a click, and it fills once the server answers, one
            // row per user.
            Assert.True(EngineLoop.RunUntil(() => board3.childCount == 2));
            Assert.Equal("Bob", Text(board3.GetChild(0).gameObject, "name"));
            // For these packed scores the board shows the figures asserted here, not the raw
            // values: Bob's row shows 7 and the user's own line shows 3.
            Assert.Equal("7", Text(board3.GetChild(0).gameObject, "times"));
            Assert.Equal("3", Text(ranking, "myRanking3/score"));
            // The user is second, behind Bob.
            Assert.Equal("2", Text(ranking, "myRanking3/ranking"));

            // The max-score tab fetches board 2, where the raw scores show: Bob's 900 first, the
            // user's 500 second.
            Click(ranking, "ButtonMaxScore");
            var board2 = ranking.transform.Find("ScrollRect2/GridGroup");
            Assert.True(EngineLoop.RunUntil(() => board2.childCount == 2));
            Assert.Equal(new[] { "Bob", "900" }, new[] { Text(board2.GetChild(0).gameObject, "name"), Text(board2.GetChild(0).gameObject, "times") });
            Assert.Equal("500", Text(board2.GetChild(1).gameObject, "times"));
            Assert.Equal("2", Text(ranking, "myRanking2/ranking"));

            Click(ranking, "ButtonEightStarSphere");   // its handler shows board 1, which is empty
            var noData = ranking.transform.Find("NOData").gameObject;
            Assert.True(EngineLoop.RunUntil(() => noData.activeSelf));
            Click(ranking, "ButtonSynthesisTimes");   // and this one board 3
            // Going back to board 3 shows its figures without waiting and hides the NOData text
            // that empty board 1 turned on.
            Assert.Equal("2", Text(ranking, "myRanking3/ranking"));
            Assert.False(noData.activeSelf);

            EngineLoop.Tick(300f);   // closed after five minutes, every board is emptied for the next fetch
            Click(ranking, "close_button");
            EngineLoop.Tick();
            Assert.Equal(0, board2.childCount);
        }

        [Fact]
        public void EachAdPaysTheRewardOfTheButtonThatShowedIt()
        {
            // The bubble's dialog is opened once and cancelled here, so its object exists for the
            // later click.
            var menu = MainMenu();
            MenuTests.AdForms();
            Click(menu, "ShoppingMall");
            Frames(2);
            Click(menu, "Bubbles");
            var dialog = Form("Dialog");
            Click(dialog, "CancleBtn");
            var user = UserItem.instance;
            int coins = user.player.mCoin;

            // Each ad is made available just before the click that asks for it, and closing it
            // pays that button's reward.
            TGSDK.StandInMakeAdAvailable();
            Click(Form("StoreUIForm").transform.Find("BG/Grid").GetChild(0).gameObject);   // the free coins
            Assert.True(TGSDK.StandInCloseAd());
            // The store's free entry pays 30 and counts one watch; the bubbles stay visible since
            // this ad was not theirs.
            Assert.Equal(coins + 30, user.player.mCoin);
            Assert.Equal(1, PlayerPrefs.GetInt("WatchtvCount"));
            Assert.True(menu.transform.Find("Bubbles").gameObject.activeSelf);

            Click(menu, "Bubbles");
            TGSDK.StandInMakeAdAvailable();
            Click(dialog, "SureBtn");
            Assert.True(TGSDK.StandInCloseAd());
            // The bubble's ad pays from 20 to 100 and hides the bubbles and the dialog;
            // WatchtvCount stays 1, so this ad is not counted toward it.
            Assert.InRange(user.player.mCoin, coins + 30 + 20, coins + 30 + 100);
            Assert.False(menu.transform.Find("Bubbles").gameObject.activeSelf || dialog.activeSelf);
            Assert.Equal(1, PlayerPrefs.GetInt("WatchtvCount"));
        }

        [Fact]
        public void ClaimingAFinishedAchievementPaysRaisesTheTierAndSaves()
        {
            // Achievement 9 finished with progress 15, and 100 coins; a finished achievement turns
            // on the menu's red point.
            var menu = MainMenu(p => { p.mCoin = 100; p.mAchivList[9].progress = 15; p.mAchivList[9].isFinish = 1; });
            Assert.True(menu.transform.Find("Achevement/redPoint").gameObject.activeSelf);

            var specs = new[] { ":Achievement", "Image/Text:Text", "Image/gameTime:Text", "Image/money/Text:Text", "ScrollPanel:ScrollRect", "mask",
                "title:Text", "rename/Text:Text", "renamePanel/Image/InputField:InputField", "renamePanel/Image/InputField/Placeholder:Text",
                "renamePanel/Image/button/Text:Text", "renamePanel/Image/closeButton", "renamePanel/Image/title:Text" }.ToList();
            // Twelve rows, each with an AchievementItem on its root and its texts, slider and
            // three stars beneath.
            for (int i = 0; i < 12; i++)
                foreach (var c in new[] { ":AchievementItem", "/name:Text", "/information:Text", "/RewardNum/rewardNum:Text", "/RewardNum/reward:Text",
                    "/button/Text:Text", "/Completed:Text", "/Slider:Slider", "/Slider/bar:Text", "/star1", "/star2", "/star3" })
                    specs.Add("ScrollPanel/Content/row" + i + (c[0] == ':' ? c : c));
            var prefab = Prefab("Battle/Achievement", specs.ToArray());
            var content = prefab.transform.Find("ScrollPanel/Content");
            // The form's row array is pointed at the prefab's twelve rows, in order.
            prefab.GetComponent<Achievement>().achievenmentArray = Enumerable.Range(0, 12).Select(i => content.GetChild(i).gameObject).ToArray();

            Click(menu, "Achevement");
            EngineLoop.Tick();
            var achievement = Form("Achievement");
            // The coin text has a leading space, so 100 shows as " 100".
            Assert.Equal(" 100", Text(achievement, "Image/money/Text"));
            // Row 9's claim button shows because that achievement is finished.
            Assert.True(achievement.transform.Find("ScrollPanel/Content/row9/button").gameObject.activeSelf);

            // Replaced on the open form before the claim; the test relies on 25 being the reward
            // of the first tier.
            achievement.GetComponent<Achievement>().achievementData[9] = new Data("", "", "", 10, 100, 1000, 25, 40, 80);   // another first reward
            Click(achievement, "ScrollPanel/Content/row9/button");
            var claimed = UserItem.instance.player.mAchivList[9];
            // 100 + 25 = 125 coins, and the achievement moves from tier 0 to tier 1.
            Assert.Equal(125, UserItem.instance.player.mCoin);
            Assert.Equal(1, claimed.achivementLev);
            Assert.Equal(0, claimed.isFinish);   // 15 of the next tier's 100
            Assert.Equal(" 125", Text(achievement, "Image/money/Text"));
            // With nothing left to claim, the red point goes off, a tip names the achievement and
            // the 25 coins, and the saved profile holds the new coins and tier.
            Assert.False(menu.transform.Find("Achevement/redPoint").gameObject.activeSelf);
            Assert.Equal(string.Format(T("ADD_GOLD"), T("ACHIEVEMENT_NAME9"), 25), LastTip());
            var saved = SavedProfile();
            Assert.Equal(125, saved.mCoin);
            Assert.Equal(1, saved.mAchivList[9].achivementLev);
        }

        [Fact]
        public void RulesPageThroughToTheStartButton()
        {
            // Opened as if from the start button, in which case close stays hidden until the last
            // page.
            var menu = MainMenu();
            PlayerPrefs.SetInt("RuleOpenFromStartButton", 1);
            // The rule form with a ScrollRect on its root, three page dots each with an underscore
            // twin, and the texts of the three pages.
            var specs = new[] { ":Rule,ScrollRect", "point1", "point1_", "point2", "point2_", "point3", "point3_", "close_button", "startGameRule", "nextPage" }.ToList();
            foreach (var t in new[] { "Image1/box1/Text1", "Image1/box2/Text2", "Image2/box1/Text1", "Image2/box2/Text2", "Image3/box1/Text1", "Image3/box2/Text2", "Image3/box3/Text3" })
                specs.Add("Image/" + t + ":Text");
            Prefab("Battle/Rule", specs.ToArray());
            UIManager.GetInstance().ShowUIForms("Battle/Rule");
            EngineLoop.Tick();
            var rule = Form("Rule");
            var scroll = rule.GetComponent<ScrollRect>();
            // Page one's first text is filled from HELP_PROMPT_1 on opening.
            Assert.Equal(T("HELP_PROMPT_1"), Text(rule, "Image/Image1/box1/Text1"));
            Assert.False(rule.transform.Find("close_button").gameObject.activeSelf);

            Click(rule, "nextPage");
            // The three pages sit at 0, 0.5 and 1 of the horizontal scroll; each nextPage moves
            // one page on and lights that page's dot.
            Assert.True(EngineLoop.RunUntil(() => scroll.horizontalNormalizedPosition == 0.5f));
            Assert.True(rule.transform.Find("point2").gameObject.activeSelf);
            Click(rule, "nextPage");
            Assert.True(EngineLoop.RunUntil(() => scroll.horizontalNormalizedPosition == 1f));
            EngineLoop.Tick();
            Assert.True(rule.transform.Find("point3").gameObject.activeSelf);
            // On the last page the start button replaces nextPage, close shows again, and
            // RuleIsOpen is saved as 1, which is what lets the menu's start button load the game.
            Assert.True(rule.transform.Find("startGameRule").gameObject.activeSelf);
            Assert.False(rule.transform.Find("nextPage").gameObject.activeSelf);
            Assert.True(rule.transform.Find("close_button").gameObject.activeSelf);
            Assert.Equal(1, PlayerPrefs.GetInt("RuleIsOpen"));

            PlayerPrefs.SetInt("RuleOpenFromStartButton", 0);   // read again from the menu's rules button, closed and opened again
            Click(rule, "close_button");
            Click(menu, "Rule");
            EngineLoop.Tick();
            // Reopened from the menu, close shows at once and the form starts over on page one,
            // with its dot and nextPage and without the last page's buttons.
            Assert.True(rule.transform.Find("close_button").gameObject.activeSelf);
            Assert.Equal(0f, scroll.horizontalNormalizedPosition);
            Assert.True(rule.transform.Find("point1").gameObject.activeSelf && rule.transform.Find("nextPage").gameObject.activeSelf);
            Assert.False(rule.transform.Find("point3").gameObject.activeSelf || rule.transform.Find("startGameRule").gameObject.activeSelf);
            scroll.horizontalNormalizedPosition = 0.2f;   // dragged a little to the right
            rule.GetComponent<Rule>().OnEndDrag(null);
            // Ending the drag snaps 0.2 to page two at 0.5, not to the nearer page at 0.
            Assert.True(EngineLoop.RunUntil(() => scroll.horizontalNormalizedPosition == 0.5f));
        }

        [Fact]
        public void RenameChecksTheNameSavesItAndSendsItToTheServer()
        {
            // No menu scene: the canvas and a login are enough for the rename panel.
            MenuCanvas();
            var user = LoggedIn();
            Prefab("Battle/RenamePanel", ":RenamePanel", "Image/title:Text", "Image/InputField:InputField", "Image/InputField/Placeholder:Text",
                "Image/button/Text:Text", "Image/closeButton", "mask");
            UIManager.GetInstance().ShowUIForms("Battle/RenamePanel");
            EngineLoop.Tick();
            var panel = GameObject.Find("RenamePanel");
            var input = panel.transform.Find("Image/InputField").GetComponent<InputField>();

            // Two bad names, one empty and one with a space, each give their own tip and leave the
            // panel open.
            input.text = "";
            Click(panel, "Image/button");
            Assert.Equal(T("NAME_NOT_NULL"), LastTip());
            input.text = "Al ice";
            Click(panel, "Image/button");
            Assert.Equal(T("NAME_NOT_SPACE"), LastTip());
            Assert.True(panel.activeSelf);

            // A good name closes the panel, is saved in the profile and reaches the server, where
            // the user's entry on board 2 carries it.
            input.text = "Alice";
            Click(panel, "Image/button");
            Assert.Equal(T("MODIFY_SUCCESS"), LastTip());
            Assert.False(panel.activeSelf);
            Assert.Equal("Alice", SavedProfile().userName);
            var me = new GetRankingInfoR { GameName = "snake2", RankType = 2, User = user.MsgA.User };
            Assert.True(EngineLoop.RunUntil(() => server.Store.GetRankingInfo(me).SelfInfo.UserName == "Alice"));
        }
    }
}
