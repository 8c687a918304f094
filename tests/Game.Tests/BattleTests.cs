using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class BattleTests : UiWorld
    {
        /// <summary>
        /// The objects of the "Game" scene that gamecontroller.Start, the player's head and ForcedPause
        /// look up, on a fresh profile. The joystick and the food spawner are there only to be found.
        /// </summary>
        static gamecontroller Battle()
        {
            Prefab("main_head", ":headController");
            Prefab("capsuleCollider");
            Prefab("Effects/bomb/2D_WaterHit_01");
            // Each spec is a child path under the canvas, with the components to add after the
            // colon; for example, "tips/Text:Text" gives a Text component on tips/Text.
            var canvas = Build(MenuCanvas(), "NoiceBoot/NoiceBoot:Text", "tips/Text:Text", "setUp", "Set_up/close_button", "Set_up_mask",
                "SpitBall3_mask", "SpitBall3_jiantou", "WatchAdvertisementBackPanel/panel/reStart/Text:Text",
                "free_Resurrection_panel/panel/scoreName:Text", "free_Resurrection_panel/panel/MaxScoreName:Text",
                "free_Resurrection_panel/panel/kill:Text", "free_Resurrection_panel/panel/killMax:Text",
                "free_Resurrection_panel/panel/backStart/Text:Text", "free_Resurrection_panel/panel/reStart/Text:Text",
                "free_Resurrection_panel/panel/title:Text", "free_Resurrection_panel/panel/coin:Text",
                "Advertisement_panel/panel/Text:Text", "Advertisement_panel/panel/GAMEOVER:Text", "Advertisement_panel/panel/buy/Text:Text",
                "Advertisement_panel/panel/PlayVideo:Image", "Advertisement_panel/panel/PlayVideo/Image:Images");
            // Both panels start hidden, so the first test can see Advertisement_panel become
            // active only after the head dies.
            canvas.transform.Find("Advertisement_panel").gameObject.SetActive(false);
            canvas.transform.Find("WatchAdvertisementBackPanel").gameObject.SetActive(false);
            new GameObject("Client").AddComponent<UserItem>().enabled = false;   // came from the menu, logged in
            new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<AudioSource>();
            foreach (var spec in new[] { "scoreName:Text", "scoreNumber:Text", "Ranking List/Rank_text/Text:Text", "PlayerName/name:Text",
                "MaskHead:MaskHesd", "capsuleCollider", "speed up", "ForcedPause:ForcedPause" })
            {
                // The first segment before a ':' or '/' becomes the root object's name, and the
                // rest is passed to Build as its spec. For example, "Ranking
                // List/Rank_text/Text:Text" gives "Ranking List" with "/Rank_text/Text:Text",
                // "MaskHead:MaskHesd" gives ":MaskHesd", and "speed up" gives an empty spec.
                string name = spec.Split(':', '/')[0];
                Build(new GameObject(name), spec.Substring(name.Length));
            }
            var gc = Build(new GameObject("GameController"), ":gamecontroller,AudioSource").GetComponent<gamecontroller>();
            var joystick = new GameObject("joystick_panel").AddComponent<joystick_controller>();
            var food = new GameObject("foodController").AddComponent<food_controller>();
            // Disabled MonoBehaviours get no Update calls, so these two only fill gamecontroller's
            // references.
            joystick.enabled = food.enabled = false;
            var ai = new GameObject("AIcontroller").AddComponent<AIcontroller>();
            // From here on, gamecontroller's public fields are set directly, before Frames(2) lets
            // its Start run; AIcontroller and gamecontroller point at each other.
            ai.gameCon = gc;
            var head = new GameObject("main_head").AddComponent<headController>();
            gc.main_head = head.gameObject;
            gc.headcontroller = head;
            gc.aiCon = ai;
            gc.AIcontroller = ai.gameObject;
            gc.foodCon = food;
            gc.foodcontroller = food.gameObject;
            // One joystick component serves both joystick slots.
            gc.joystick1 = gc.joystick2 = joystick;
            gc.joyStickGb0 = new GameObject("joystick0");
            gc.joyStickGb1 = new GameObject("joystick1");
            gc.spitBall0 = new GameObject("spitBall0");
            gc.spitBall1 = new GameObject("spitBall1");
            gc.spitBall3 = new GameObject("spitBall3");
            gc.SpeedUp0 = new GameObject("SpeedUp0");
            gc.SpeedUp1 = new GameObject("SpeedUp1");
            gc.maskPuse = new GameObject("maskPause");
            // The pause mask starts inactive; the pause test checks that it turns on when paused
            // and off again when play resumes.
            gc.maskPuse.SetActive(false);
            gc.pause_gb = Build(new GameObject("pause"), ":Image");
            gc.textScore = new GameObject("score").AddComponent<Text>();
            gc.textScore_Max = new GameObject("maxScore").AddComponent<Text>();
            gc.audioClip = new AudioClip[7];
            Frames(2);
            return gc;
        }

        /// <summary>The live player's head: the first one, or the one respawned at the last revive.</summary>
        static headController Head() { return Object.FindObjectOfType<headController>(); }

        /// <summary>The head runs into an object with the tag; the panel opens 1 s later and its buy button answers 1 s after that.</summary>
        static void Hit(string tag, float wait = 2.1f)
        {
            // The collider's object carries the tag as both its name and its tag.
            var other = new GameObject(tag) { tag = tag }.AddComponent<BoxCollider>();
            Head().SendMessage("OnTriggerEnter", other);
            // The default wait of 2.1 s covers the 1 s before the panel opens plus the 1 s before
            // its buy button answers, with 0.1 s to spare.
            EngineLoop.Run(wait);
        }

        [Fact]
        public void BoundaryOrBombEndsTheRunAndReviveCostsThePriceShownOnThePanel()
        {
            var gc = Battle();
            var user = UserItem.instance;
            var panel = GameObject.Find("Canvas").transform.Find("Advertisement_panel").gameObject;
            var first = gc.main_head;

            // Waiting only 0.5 s stays inside the panel's 1 s delay. Running 1.6 s more brings the
            // total to 2.1 s, by which point the panel is showing.
            Hit("boundary_left", 0.5f);
            Assert.True(user.mOpenPanel);
            Assert.True(first == null);
            Assert.False(panel.activeSelf);
            EngineLoop.Run(1.6f);
            Assert.True(panel.activeSelf);
            Assert.Equal("0", Text(panel, "panel/buy/Text"));   // third game or less, under a minute: free
            Click(panel, "panel/buy");
            // A free revive closes the panel and clears mOpenPanel; the fresh profile's coins stay
            // at 0.
            Assert.False(panel.activeSelf || user.mOpenPanel);
            Assert.Equal(0, user.player.mCoin);
            // The new head exists only after one more frame.
            Frames(1);
            Assert.NotNull(Head());

            Hit("bomb_effect", 0.1f);   // the respawned head is shielded for its first 3 s
            Assert.False(user.mOpenPanel);

            EngineLoop.Run(60f);   // past a minute of play the revive is paid
            Hit("rotationBomb");
            Assert.InRange(PlayerPrefs.GetInt("GameTime"), 60, 61);   // played since the revive
            // With 0 coins, the 10-coin revive fails with the not-enough-gold tip and leaves the
            // panel open.
            Assert.Equal("10", Text(panel, "panel/buy/Text"));
            Click(panel, "panel/buy");
            Assert.Equal(T("GOLD_UNENOUGH2"), LastTip());
            Assert.True(panel.activeSelf && user.mOpenPanel);

            // 300 coins minus the 10-coin revive leaves 290.
            user.AddCoin(300);
            Click(panel, "panel/buy");
            Assert.Equal(290, user.player.mCoin);
            int coins = 290;
            // Each round waits 3.1 s to pass the 3 s shield of the respawned head. price % 20
            // picks boundary_up for 20 and 60, and bomb_effect for 30 and 90. The coins fall 290,
            // 270, 240, 180, 90, and `coins -= price` keeps the expected total in step.
            foreach (int price in new[] { 20, 30, 60, 90 })
            {
                EngineLoop.Run(3.1f);
                Hit(price % 20 == 0 ? "boundary_up" : "bomb_effect");
                Assert.Equal(price.ToString(), Text(panel, "panel/buy/Text"));
                Click(panel, "panel/buy");
                Assert.Equal(coins -= price, user.player.mCoin);
                Assert.False(panel.activeSelf);
            }
            // The persisted profile must hold the same 90 coins as the live one.
            var saved = SavedProfile();
            Assert.Equal(coins, saved.mCoin);
        }

        [Fact]
        public void PauseStopsTimeAndLosingFocusPausesUnlessAPanelIsOpen()
        {
            var gc = Battle();
            var head = gc.main_head.transform;
            var user = UserItem.instance;

            Click(gc.pause_gb);
            Assert.Equal(0f, Time.timeScale);
            Assert.True(gc.maskPuse.activeSelf);
            var at = head.position;
            Frames(10);
            Assert.Equal(at, head.position);   // no physics step while paused
            Click(gc.pause_gb);
            Assert.Equal(1f, Time.timeScale);
            Assert.False(gc.maskPuse.activeSelf);
            Frames(10);
            Assert.NotEqual(at, head.position);

            // While a panel is open, neither focus loss nor pause changes timeScale. Once it is
            // closed, focus loss alone pauses the game and shows the mask.
            user.mOpenPanel = true;
            EngineLoop.SendToAll("OnApplicationFocus", false);
            EngineLoop.SendToAll("OnApplicationPause", true);
            Assert.Equal(1f, Time.timeScale);
            user.mOpenPanel = false;
            EngineLoop.SendToAll("OnApplicationFocus", false);
            Assert.Equal(0f, Time.timeScale);
            Assert.True(gc.maskPuse.activeSelf);

            // The coins are set without any save, so a profile holding 42 after Application.Quit
            // shows that quitting writes it.
            user.player.mCoin = 42;
            Application.Quit();
            var saved = SavedProfile();
            Assert.Equal(42, saved.mCoin);
        }

        [Fact]
        public void EarlyWasteLeavesTheBodyTheFirstSpitEndsTheLessonAndTheTopSnakeRanksFirst()
        {
            var gc = Battle();
            var user = UserItem.instance;
            gc.foodCon.ballManager = gc.gameObject.AddComponent<BallManager>();   // food_controller.Start finds it
            foreach (var c in new[] { "red", "blue" })
            {
                // The food prefabs carry a Ball and a SphereCollider, while their _body variants
                // carry only a collider. Each is tagged with its own name.
                Prefab("food_" + c, ":Ball,SphereCollider").tag = "food_" + c;
                Prefab("food_" + c + "_body", ":SphereCollider").tag = "food_" + c + "_body";
            }
            foreach (var path in new[] { "Effects/tuowei/tuowei", "Effects/Synthesis/hecheng", "LevelUp", "Effects/guangmang/guangmang" }) Prefab(path);
            Prefab("level_text_effect", "Text:Text");
            Prefab("bullet_blue", ":bullet_controller,Rigidbody,SphereCollider");

            SnakeTests.Eat(Head(), "red", "red", "red");   // before the head has left a trail eight steps long
            Frames(1);
            // Three red foods eaten that early add no body segment.
            Assert.Empty(gc.list_body_gb);
            EngineLoop.Run(0.5f);

            gc.StartJudge_ = true;   // as food_controller.Start sets it for a two-star player
            SnakeTests.Eat(Head(), "red", "blue");
            // Within 0.6 s of the red-then-blue meal, the lesson opens a panel and stops time.
            // spawnbullet, the spit itself, closes it.
            EngineLoop.Run(0.6f);
            Assert.True(user.mOpenPanel && Time.timeScale == 0);   // the first-spit lesson
            gc.spawnbullet();
            Assert.False(user.mOpenPanel);
            // With the lesson closed, focus loss pauses the game; the Click on pause_gb below
            // resumes it.
            EngineLoop.SendToAll("OnApplicationFocus", false);
            Assert.Equal(0f, Time.timeScale);

            // Eight leaderboard rows, each a Slider with name, level and exp Text children. The
            // name Text and the row transform go into gamecontroller's lists.
            for (int i = 0; i < 8; i++)
            {
                var row = Build(new GameObject("row" + i), ":Slider", "name:Text", "level_Text:Text", "exp_Text:Text");
                gc.list_name_text.Add(row.transform.Find("name").GetComponent<Text>());
                gc.list_transform.Add(row.transform);
            }
            // Fifteen disabled AI heads tagged Player that differ only in name and level; AI15
            // alone has level 3.
            for (int i = 1; i <= 15; i++)
            {
                var ai = Build(new GameObject("AI_head") { tag = "Player" }, ":AI_headController").GetComponent<AI_headController>();
                ai.enabled = false;
                ai.play_name = "AI" + i;
                ai.level = i == 15 ? 3 : 1;   // the top snake is found last
            }
            Click(gc.pause_gb);   // play on
            Frames(2);
            // AI15 reaches the top row although it was created last, so the order follows level
            // rather than creation.
            Assert.Equal("AI15", gc.list_name_text[0].text);
        }

        [Fact]
        public void LoadingScreenCountsToAHundredThenTheGameSceneReplacesIt()
        {
            var canvas = Build(new GameObject("Canvas"), "logo:Images", "slider:Slider", "text:Text");
            var client = new GameObject("Client");
            // Only Client is kept with DontDestroyOnLoad, so it alone should outlive the scene
            // load.
            Object.DontDestroyOnLoad(client);
            var loader = new GameObject("AsyncLoad").AddComponent<AsyncLoad>();
            loader.slider = canvas.transform.Find("slider").GetComponent<Slider>();
            loader.text = canvas.transform.Find("text").GetComponent<Text>();

            // After 50 frames the text reads 49%; RunUntil then waits for 100% with a limit of 5.
            Frames(50);
            Assert.Equal("LOGOEn", canvas.transform.Find("logo").GetComponent<Images>().sprite.name);
            Assert.Equal("49%", loader.text.text);
            Assert.True(EngineLoop.RunUntil(() => loader.text.text == "100%", 5));
            Assert.Equal(1f, loader.slider.value, 2);
            Assert.NotEqual("Game", SceneManager.GetActiveScene().name);   // held until the count is full
            Frames(1);
            Assert.Equal("Game", SceneManager.GetActiveScene().name);
            // The load destroys the loader and the canvas, and Unity's destroyed-object comparison
            // makes them equal to null; the client, kept with DontDestroyOnLoad, survives.
            Assert.True(loader == null && canvas == null);
            Assert.True(client != null);
        }
    }
}
