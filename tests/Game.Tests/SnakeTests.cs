using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class SnakeTests : UiWorld
    {
        static readonly string[] Foods = { "red", "blue", "violet", "yellow", "green", "color" };

        /// <summary>
        /// The objects of the "Game" scene that the player's head, its joystick and the merge passes look up,
        /// on a fresh profile. gamecontroller and food_controller stay off (their Start needs the whole scene);
        /// they get the fields their Start and the scene's inspector would set.
        /// </summary>
        static headController Snake()
        {
            foreach (var c in Foods) Prefab("food_" + c, ":Ball,SphereCollider").tag = "food_" + c;
            foreach (var c in Foods.Concat(new[] { "long_one", "long_two" })) Prefab("food_" + c + "_body", ":SphereCollider").tag = "food_" + c + "_body";
            foreach (var path in new[] { "Effects/tuowei/tuowei", "Effects/Synthesis/hecheng", "LevelUp",
                "Effects/UI_Light_04_Loop/UI_Light_04_Loop", "Effects/guangmang/guangmang" }) Prefab(path);
            Prefab("level_text_effect", "Text:Text");
            var canvas = Build(MenuCanvas(), "NoiceBoot/NoiceBoot:Text", "maxStar:Image", "achievementPrompt/Text:Text");
            new GameObject("Client").AddComponent<UserItem>().enabled = false;   // came from the menu, logged in
            new GameObject("Main Camera") { tag = "MainCamera" };
            Build(new GameObject("PlayerName"), "name:Text");
            Build(new GameObject("scoreNumber"), ":Text");
            new GameObject("speed up");
            new GameObject("AIcontroller");

            var gc = Build(new GameObject("GameController"), ":gamecontroller,BallManager,AudioSource").GetComponent<gamecontroller>();
            var food = new GameObject("foodController").AddComponent<food_controller>();
            gc.enabled = food.enabled = false;
            food.ballManager = gc.GetComponent<BallManager>();
            gc.StartEnd1 = gc.StartEnd2 = false;   // food_controller.Start spends these waves on a fresh profile
            typeof(gamecontroller).GetField("mUser", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(gc, UserItem.instance);
            gc.NoicBootGB = canvas.transform.Find("NoiceBoot").gameObject;
            gc.maxStarSphereLevelImage = canvas.transform.Find("maxStar").GetComponent<Image>();
            gc.achievementPrompt = canvas.transform.Find("achievementPrompt").gameObject;
            gc.achievementPromptText = gc.achievementPrompt.GetComponentInChildren<Text>();
            gc.achievementPrompt.SetActive(false);
            gc.spitBall0 = new GameObject("spitBall0");
            gc.spitBall1 = new GameObject("spitBall1");
            gc.audioClip = new AudioClip[7];
            gc.body_array_max = 8;
            gc.level = gc.levelEffect = 1;

            var panel = Build(new GameObject("joystick_panel"), ":joystick_controller", "joystick:RectTransform", "joystick/border", "joystick/knob");
            var stick = panel.GetComponent<joystick_controller>();
            stick.joystick = (RectTransform)panel.transform.Find("joystick");
            stick.joystick.position = new Vector3(150, 150, 0);
            stick.blackPoint = stick.joystick.Find("knob").gameObject;
            stick.blackPoint.transform.localPosition = new Vector3(40, 0, 0);   // the knob's reach: 40 px

            var head = new GameObject("main_head") { tag = "Player" };
            head.AddComponent<SphereCollider>();
            gc.main_head = stick.main_head = head;
            gc.headcontroller = head.AddComponent<headController>();
            Frames(1);
            return gc.headcontroller;
        }

        static gamecontroller Game() { return GameObject.Find("GameController").GetComponent<gamecontroller>(); }

        static string[] Body() { return Game().list_body_gb.Select(b => b.GetComponent<body_controller>().color).ToArray(); }

        /// <summary>A pellet where food_controller puts one (listed in the BallManager), met by the head.</summary>
        static GameObject Eat(headController head, string colour)
        {
            var pellet = (GameObject)Object.Instantiate(Resources.Load("food_" + colour), new Vector3(0, 3.533f, 0), Quaternion.identity);
            var ball = pellet.GetComponent<Ball>();
            Game().GetComponent<BallManager>().ball_Dic.Add(ball.mIndox, ball);
            head.SendMessage("OnTriggerEnter", pellet.GetComponent<Collider>());
            return pellet;
        }

        internal static void Eat(headController head, params string[] colours) { foreach (var c in colours) Eat(head, c); }

        static PointerEventData Touch(float x, float y) { return new PointerEventData(null) { position = new Vector2(x, y) }; }

        [Fact]
        public void DragOnTheJoystickSteersTheHeadWhichMovesEveryPhysicsStep()
        {
            var head = Snake();
            var stick = GameObject.Find("joystick_panel").GetComponent<joystick_controller>();
            var knob = stick.blackPoint.transform;

            stick.OnPointerDown(Touch(300, 50));
            Assert.Equal(new Vector3(300, 117, 0), stick.joystick.position);   // kept above the bottom edge
            stick.OnPointerDown(Touch(300, 300));
            Assert.Equal(new Vector3(300, 300, 0), stick.joystick.position);   // comes under the finger
            stick.OnDrag(Touch(300, 400));
            Assert.Equal(new Vector3(300, 340, 0), knob.position);   // past its reach the knob stays on the rim
            Assert.Equal(Vector3.forward, head.move_dir);   // screen up is world +z, at unit length

            var from = head.transform.position;
            int steps = head.headTransform.Count;
            Frames(60);
            steps = head.headTransform.Count - steps;
            Assert.Equal(50, steps);   // one recorded position per physics step
            Assert.Equal(from.z + 0.12f * steps, head.transform.position.z, 3);
            Assert.Equal(from.x, head.transform.position.x, 3);
            Assert.Equal(Quaternion.LookRotation(Vector3.forward), head.transform.rotation);

            stick.OnDrag(Touch(280, 300));
            Assert.Equal(new Vector3(280, 300, 0), knob.position);   // within reach the knob follows the finger
            Assert.Equal(Vector3.left, head.move_dir);
            stick.OnPointerUp(Touch(280, 300));
            Assert.Equal(new Vector3(150, 150, 0), stick.joystick.position);
            Assert.Equal(new Vector3(190, 150, 0), knob.position);
            from = head.transform.position;
            Frames(6);
            Assert.True(head.transform.position.x < from.x);   // the heading outlasts the touch
            Assert.Equal(from.z, head.transform.position.z, 3);
        }

        [Fact]
        public void EatingAPelletPutsASegmentOfItsColourAtTheFrontThatTrailsTheHead()
        {
            var head = Snake();
            var gc = Game();
            head.move_dir = Vector3.forward;
            Frames(30);

            var pellet = Eat(head, "red");
            Frames(1);
            Assert.True(pellet == null);
            Assert.Empty(gc.GetComponent<BallManager>().ball_Dic);
            Assert.Equal(new[] { "red" }, Body());
            Assert.Equal("food_red_body", gc.list_body_gb[0].tag);
            Assert.Equal(1, gc.body_leg);

            Eat(head, "blue");
            Assert.Equal(new[] { "blue", "red" }, Body());   // the newest segment is nearest the head
            Assert.Equal(2, gc.body_leg);
            Frames(60);
            float z = head.transform.position.z, blue = gc.list_body_gb[0].transform.position.z, red = gc.list_body_gb[1].transform.position.z;
            Assert.InRange(z - blue, 0.96f, 1.6f);    // eight physics steps of 0.12 behind, plus the easing lag
            Assert.InRange(blue - red, 0.9f, 1.02f);  // and eight more behind each other
            Assert.Equal(0f, gc.list_body_gb[1].transform.position.x, 3);
            Assert.Equal(0, head.score_int_move);     // eating alone scores nothing: merges do
        }

        [Fact]
        public void BodyLongerThanTheCapSpillsItsTailAsALoosePellet()
        {
            var head = Snake();
            var gc = Game();
            for (int i = 0; i < 8; i++) Eat(head, i % 2 == 0 ? "red" : "blue");
            Frames(1);
            Assert.Equal(8, gc.list_body_gb.Count);
            Assert.Empty(GameObject.FindGameObjectsWithTag("food_red"));

            Eat(head, "violet");
            Frames(1);
            Assert.Equal(8, gc.list_body_gb.Count);
            Assert.Equal(new[] { "violet", "blue", "red", "blue", "red", "blue", "red", "blue" }, Body());   // the first red went
            Assert.Single(GameObject.FindGameObjectsWithTag("food_red"));
            Assert.Equal(T("BAL_AWAY"), LastTip());
        }

        [Fact]
        public void ThreeEqualSegmentsMergeIntoOneOfTheNextTier()
        {
            var head = Snake();
            var gc = Game();
            var user = UserItem.instance;
            user.player.mAchivList[0].progress = user.player.mAchivList[1].progress = 4;   // one merge short of each first tier

            Eat(head, "red", "red", "red");
            EngineLoop.Run(0.3f);
            Assert.Equal(3, gc.list_body_gb.Count);   // merges wait 0.4 s, so the triple shows first
            EngineLoop.Run(0.15f);
            Assert.Equal(new[] { "long_one" }, Body());
            Assert.Equal(1, gc.body_leg);   // three segments went and one came
            Assert.Equal(3, head.score_int_move);
            Assert.Equal(1, gc.MaxStart);
            Assert.Equal(10, gc.body_array_max);

            Eat(head, "green", "green", "green", "blue", "blue", "blue");
            EngineLoop.Run(7f);   // passes every 0.4 s until 6.4 s after each pellet
            Assert.Equal(new[] { "long_two" }, Body());
            Assert.Equal(3 + 3 + 3 + 9, head.score_int_move);
            Assert.Equal(2, gc.MaxStart);
            Assert.Equal(12, gc.body_array_max);

            Assert.Equal(" 18", head.score_text.text);   // the shown score counts up one a frame
            Assert.Equal(3, gc.level);
            var saved = SavedProfile();
            Assert.Equal(2, saved.maxStartCount);
            Assert.Equal(7, saved.mAchivList[0].progress);   // tier-one merges
            Assert.Equal(5, saved.mAchivList[1].progress);   // tier-two merges
            Assert.Equal(3, saved.mAchivList[11].progress);   // finished: the two above and any merge (progress 18 of 10)
        }

        [Fact]
        public void RainbowSegmentsStandInForAnyColourAndRaiseTheMergeScore()
        {
            var head = Snake();
            Eat(head, "color");   // one at a time along the way: the pass that first sees three is a rainbow pass
            EngineLoop.Run(0.5f);
            Eat(head, "color");
            EngineLoop.Run(0.45f);
            Eat(head, "color");
            EngineLoop.Run(0.3f);
            Assert.Equal(new[] { "long_one" }, Body());
            Assert.Equal(3 * 4, head.score_int_move);   // 3 × (1 + one per rainbow)

            Eat(head, "red", "red", "color");
            EngineLoop.Run(1f);
            Assert.Equal(new[] { "long_one", "long_one" }, Body());
            Assert.Equal(12 + 3 * 2, head.score_int_move);
        }
    }
}
