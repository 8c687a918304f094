/*
 * Sets up part of a battle field and checks how food, bombs and AI snakes behave over simulated
 * time. Field registers the prefabs the controllers load and gives the player a star count. It
 * then creates the game, food and AI controller objects, enabling only those a test asks for.
 * Tests step EngineLoop by ticks or seconds and inspect tagged objects. The BallManager's ball_Dic
 * is shared state: pellets are placed only where no registered ball is near, so tests fill it to
 * block spots and Eat removes entries to free them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>The battle field: food pellets, bombs and AI snakes.</summary>
    public class FieldTests : UiWorld
    {
        /// <summary>
        /// The five ordinary pellet colours. A round draws from a subset, and with two stars it
        /// uses two of them.
        /// </summary>
        static readonly string[] PelletTags = { "food_red", "food_blue", "food_violet", "food_yellow", "food_green" };

        static void Pellet(string tag)   // its collider comes on a second after it spawns
        {
            var prefab = Prefab(tag, ":Ball,SphereCollider");
            prefab.tag = tag;
            // Starting disabled lets the tests check that the collider is switched on later rather
            // than at spawn.
            prefab.GetComponent<SphereCollider>().enabled = false;
        }

        /// <summary>
        /// The battle scene's GameController (its Start looks up the whole scene, so it stays off; the
        /// others only read its fields and run its coroutines), foodController and AIcontroller, with
        /// the prefabs they load; the player has the given stars.
        /// </summary>
        static (gamecontroller game, food_controller food, AIcontroller ai) Field(int stars, bool food = true, bool ai = false)
        {
            UserItem.instance.enabled = false;   // only the profile is used: no login
            UserItem.instance.player.maxStartCount = stars;
            foreach (var tag in PelletTags) Pellet(tag);
            Pellet("food_color");
            // A root with the bombNew script, a countdown Text under time, the bomb trigger, an
            // effect and a colour ball. The next lines hide time and the effect.
            var bomb = Prefab("bombNew", ":bombNew", "time/Text:Text", "bomb:SphereCollider,bombNew_bomb", "bombEffect", "food_color:Ball,SphereCollider");
            bomb.transform.Find("time").gameObject.SetActive(false);
            bomb.transform.Find("bombEffect").gameObject.SetActive(false);
            // Retagged so a bomb's colour ball is not counted with the free food_color pickups.
            bomb.transform.Find("food_color").tag = "food_color_1";
            // Every collider in the bomb starts off, as the arming test expects.
            foreach (var c in bomb.GetComponentsInChildren<SphereCollider>(true)) c.enabled = false;
            Prefab("AI_head", ":AI_headController,SphereCollider", "head:MeshRenderer").tag = "Player";
            Prefab("TriggerSphereAI", ":AI_Trigger,SphereCollider");
            Prefab("PlayerName", "name:Text");
            Prefab("capsuleCollider", ":CapsuleCollider");
            Prefab("Effects/tuowei/tuowei");

            var game = Build(new GameObject("GameController"), ":gamecontroller,AudioSource,BallManager").GetComponent<gamecontroller>();
            game.enabled = false;
            var foodCon = Build(new GameObject("foodController"), ":food_controller").GetComponent<food_controller>();
            foodCon.enabled = food;
            var aiCon = Build(new GameObject("AIcontroller"), ":AIcontroller").GetComponent<AIcontroller>();
            aiCon.enabled = ai;
            // AImaterial is non-public, so the list is filled through reflection.
            var materials = (List<Material>)typeof(AIcontroller).GetField("AImaterial", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(aiCon);
            for (int i = 0; i < 8; i++) materials.Add(new Material());   // set in the scene's inspector
            return (game, foodCon, aiCon);
        }

        /// <summary>
        /// FindGameObjectsWithTag returns active objects only, so removed pellets drop out of the
        /// count.
        /// </summary>
        static GameObject[] Tagged(params string[] tags) { return tags.SelectMany(GameObject.FindGameObjectsWithTag).ToArray(); }

        /// <summary>
        /// Removing the entry frees the pellet's spot for later spawns.
        /// </summary>
        static void Eat(Dictionary<int, Ball> balls, GameObject pellet) { balls.Remove(pellet.GetComponent<Ball>().mIndox); Object.Destroy(pellet); }   // as snakes do

        /// <summary>
        /// Each pellet must be registered under its own index and sit where its Ball says. It must
        /// also keep at least 1.05 from every other registered ball, placeholders included.
        /// </summary>
        static void AssertApart(IEnumerable<GameObject> pellets, Dictionary<int, Ball> balls)
        {
            foreach (var p in pellets)
            {
                var ball = p.GetComponent<Ball>();
                Assert.Same(ball, balls[ball.mIndox]);
                Assert.Equal(ball.myPosition, p.transform.position);
                Assert.All(balls.Values, b => Assert.True(b == ball || Vector3.Distance(b.myPosition, ball.myPosition) >= 1.05f));
            }
        }

        [Fact]
        public void PelletsOfTheRoundsColoursFillOnlyFreeSpotsAndAFullRoundIsAddedBelow25()
        {
            var (game, food, _) = Field(stars: 2);
            var balls = game.GetComponent<BallManager>().ball_Dic;
            // 38 × 40 = 1520 placeholder balls fill x from -38 to -1 and z from -20 to 19.
            for (int x = -38; x < 0; x++)   // the left half of the field is taken
                for (int z = -20; z < 20; z++)
                {
                    var taken = new GameObject("taken").AddComponent<Ball>();
                    taken.myPosition = new Vector3(x, 3.533f, z);
                    balls.Add(taken.mIndox, taken);
                }

            // One tick lets food_controller spawn its first round.
            EngineLoop.Tick();
            var pellets = Tagged(PelletTags);
            Assert.InRange(pellets.Length, 30, 50);   // 50 picks; a pick that finds no free spot spawns nothing
            // With two stars the round uses two colours, and colorList holds the same two.
            Assert.Equal(2, pellets.Select(p => p.tag).Distinct().Count());
            Assert.Equal(2, food.colorList.Distinct().Count());
            AssertApart(pellets, balls);
            Assert.All(pellets, p => Assert.True(p.transform.position.x >= 1 && p.transform.position.y == 3.533f && Math.Abs(p.transform.position.z) <= 20));
            Assert.All(pellets, p => Assert.False(p.GetComponent<SphereCollider>().enabled));
            // After one second every pellet's collider is on.
            EngineLoop.Run(1f);
            Assert.All(pellets, p => Assert.True(p.GetComponent<SphereCollider>().enabled));

            // Skip(25) eats all but the first 25. Leaving 25 is not below 25, so nothing is added.
            foreach (var p in pellets.Skip(25)) Eat(balls, p);
            EngineLoop.Tick();
            Assert.Equal(25, Tagged(PelletTags).Length);
            // 24 left is below 25, so another round of 50 picks arrives. That gives 24 + 30 to 24
            // + 50 pellets, again only on the free right half.
            Eat(balls, pellets[0]);
            EngineLoop.Tick();
            var refilled = Tagged(PelletTags);
            Assert.InRange(refilled.Length, 24 + 30, 24 + 50);
            AssertApart(refilled, balls);
            Assert.All(refilled, p => Assert.True(p.transform.position.x >= 1));

            // A bomb's spot is given up after 11 blocked draws, then the count starts again.
            int noSpot = Enumerable.Range(0, 60).Count(_ => food.TheOnePositionRotationBomb() == Vector3.zero);
            Assert.InRange(noSpot, 0, 16);
        }

        [Fact]
        public void AColourPickupComesAfterFiveSecondsUntilBombsTakeOverEveryEightSeconds()
        {
            var (game, food, _) = Field(stars: 0);
            var balls = game.GetComponent<BallManager>().ball_Dic;
            // No pickup at 4.9 s, and exactly one by 5.1 s.
            EngineLoop.Run(4.9f);
            Assert.Empty(Tagged("food_color"));
            EngineLoop.Run(0.2f);
            var pickup = Assert.Single(Tagged("food_color"));
            AssertApart(new[] { pickup }, balls);

            food.BombSpawn();
            food.BombSpawn();   // the schedule starts once
            // Worked times: pickup by 5.1 s, first bomb by 6.15 s, still one bomb at 12.15 s, a
            // second by 14.15 s.
            EngineLoop.Run(1.05f);
            var bomb = Assert.Single(Object.FindObjectsOfType<bombNew>());
            var colour = bomb.transform.Find("food_color").GetComponent<Ball>();
            // The bomb's colour ball is registered in ball_Dic like any pellet.
            Assert.Same(colour, balls[colour.mIndox]);
            EngineLoop.Run(6f);   // past 11 s: no more pickups
            Assert.Single(Tagged("food_color"));
            Assert.Single(Object.FindObjectsOfType<bombNew>());
            EngineLoop.Run(2f);
            Assert.Equal(2, Object.FindObjectsOfType<bombNew>().Length);
        }

        [Fact]
        public void ABombArmsAfterASecondCountsDownFrom24ThenExplodesAndGoes()
        {
            // Food spawning is off, so the only bomb is the one placed below.
            Field(stars: 0, food: false);
            var bomb = (GameObject)Object.Instantiate(Resources.Load("bombNew"), new Vector3(5, 3.533f, 5), Quaternion.identity);
            var t = bomb.transform;
            EngineLoop.Tick();
            // born is taken after the bomb's first tick, and elapsed times are measured from
            // there.
            float born = Time.time;
            Assert.False(t.Find("bomb").GetComponent<SphereCollider>().enabled);
            // About a second in, the bomb arms: both triggers turn on and the countdown shows.
            EngineLoop.Run(1.05f);
            Assert.True(t.Find("bomb").GetComponent<SphereCollider>().enabled && t.Find("food_color").GetComponent<SphereCollider>().enabled && t.Find("time").gameObject.activeSelf);

            var shown = new List<string>();
            // The 30 s cap stops the loop if the bomb never explodes.
            while (!t.Find("bombEffect").gameObject.activeSelf && Time.time - born < 30)
            {
                EngineLoop.Tick();
                string text = t.Find("time/Text").GetComponent<Text>().text;
                // Each new text is kept once, so a number shown over many frames counts once.
                if (!string.IsNullOrEmpty(text) && shown.LastOrDefault() != text) shown.Add(text);
            }
            // The countdown shows 24, 23, …, 1 in that order, with no gaps.
            Assert.Equal(Enumerable.Range(1, 24).Reverse().Select(i => i.ToString()), shown);
            Assert.InRange(Time.time - born, 26f, 26f + 26 / 60f);   // each of the 26 waits ends on a frame
            Assert.False(t.Find("bomb").gameObject.activeSelf || t.Find("time").gameObject.activeSelf);
            // The bomb is still there 0.45 s after the explosion and gone by 0.55 s. bomb == null
            // is how a destroyed object compares.
            EngineLoop.Run(0.45f);
            Assert.False(bomb == null);
            EngineLoop.Run(0.1f);
            Assert.True(bomb == null);
        }

        [Fact]
        public void ABombBlowsUpOnAnUnshieldedSnakeAndSwallowsFoodItTouches()
        {
            var (game, _, _) = Field(stars: 0);   // the bomb reaches the balls through the food controller
            var balls = game.GetComponent<BallManager>().ball_Dic;
            var bomb = (GameObject)Object.Instantiate(Resources.Load("bombNew"), new Vector3(5, 3.533f, 5), Quaternion.identity);
            EngineLoop.Tick();
            var body = bomb.transform.Find("bomb").gameObject;

            // Placed on the bomb and registered, as spawned pellets are.
            var pellet = (GameObject)Object.Instantiate(Resources.Load("food_red"), new Vector3(5, 3.533f, 5), Quaternion.identity);
            int index = pellet.GetComponent<Ball>().mIndox;
            balls.Add(index, pellet.GetComponent<Ball>());
            // SendMessage calls the trigger handler directly, with no physics step.
            body.SendMessage("OnTriggerEnter", pellet.GetComponent<SphereCollider>());
            EngineLoop.Tick();
            Assert.True(pellet == null);
            // The bomb destroys the pellet and removes its ball entry.
            Assert.False(balls.ContainsKey(index));

            var snake = Build(new GameObject("AI_head(Clone)") { tag = "Player" }, ":AI_headController,SphereCollider");
            var head = snake.GetComponent<AI_headController>();
            // Disabled so its own per-frame code leaves capsuleCollider as the test sets it.
            head.enabled = false;
            head.capsuleCollider = new GameObject("capsuleCollider");   // still shielded
            body.SendMessage("OnTriggerEnter", snake.GetComponent<SphereCollider>());
            // A shielded snake leaves the bomb untouched.
            Assert.True(body.activeSelf);

            // With no capsuleCollider the snake counts as unshielded.
            head.capsuleCollider = null;
            body.SendMessage("OnTriggerEnter", snake.GetComponent<SphereCollider>());
            Assert.False(body.activeSelf || bomb.transform.Find("time").gameObject.activeSelf);
            Assert.True(bomb.transform.Find("bombEffect").gameObject.activeSelf);
            // About a second after blowing up, the bomb object is gone.
            EngineLoop.Run(1.05f);
            Assert.True(bomb == null);
        }

        static AI_headController[] Heads() { return Object.FindObjectsOfType<AI_headController>(); }

        [Fact]
        public void NoAiSnakesBeforeThePlayerHasThreeStars()
        {
            // Two stars is one fewer than AI snakes need, so no head appears after three frames.
            Field(stars: 2, food: false, ai: true);
            Frames(3);
            Assert.Empty(Heads());
        }

        [Fact]
        public void AiSnakesComeWithNamesOfTheirOwnAndLoseTheirShieldAfterThreeSeconds()
        {
            var (_, _, ai) = Field(stars: 3, food: false, ai: true);
            EngineLoop.Tick();
            var heads = Heads();
            Assert.Equal(15, heads.Length);   // ten at the start; under 12 snakes brings five more
            // The heads and the controller's aiNameInt list hold the same name indexes, so each
            // name is used once.
            Assert.Equal(heads.Select(h => h.aiNameIndox).OrderBy(i => i), ai.aiNameInt.OrderBy(i => i));
            Assert.Equal(15, heads.Select(h => h.play_name).Distinct().Count());
            foreach (var h in heads)
            {
                // Each name is the translation of AINAME plus its index, and the name label shows
                // the same text.
                Assert.Equal(T("AINAME" + h.aiNameIndox), h.play_name);
                Assert.Equal(h.play_name, h.playerName.transform.Find("name").GetComponent<Text>().text);
                Assert.Same(h.gameObject, h.TriggerSphereAi.GetComponent<AI_Trigger>().AI_head);
                Assert.Same(h, h.TriggerSphereAi.GetComponent<AI_Trigger>().AI_headCon);
                // Every head starts shielded, with capsuleCollider present and IsTrigger off.
                Assert.True(h.capsuleCollider_bool && h.capsuleCollider != null && !h.IsTrigger);
            }
            EngineLoop.Run(3f);
            // After three seconds each shield is gone and IsTrigger is on, with no snake lost or
            // added.
            Assert.All(heads, h => Assert.True(h.capsuleCollider == null && !h.capsuleCollider_bool && h.IsTrigger));
            Assert.Equal(15, Heads().Length);
        }

        [Fact]
        public void AnAiGreenTripleInTheGreenMoonScores10ALongSixMerge3645AndAnAiDyingOnThePlayersBodyCountsAKill()
        {
            var (game, food, _) = Field(stars: 3, food: false, ai: true);
            food.ballManager = game.GetComponent<BallManager>();   // as food_controller.Start finds it
            game.audioClip = new AudioClip[7];   // set in the scene's inspector
            Prefab("food_long_six", ":Ball,SphereCollider").tag = "food_long_six";
            // Prefabs that the merge, score and effect code loads during the merges below.
            foreach (var path in new[] { "food_long_six_body", "food_long_seven_body", "Effects/Synthesis/hecheng", "Effects/bomb/2D_WaterHit_01",
                "food_green_body", "food_long_one_body", "Effects/UI_Light_04_Loop/UI_Light_04_Loop", "Effects/huoquan/huoquan",
                "Effects/xuanzhuanlanse/xuanzhuanlanse", "Effects/xuanzhuanhua/xuanzhuanhua", "Effects/mofa/mofa" }) Prefab(path);
            Prefab("level_text_effect", "Text:Text");
            Frames(2);
            var eater = Heads()[0];
            int score = eater.score_int;
            // Spawns three pellets of one kind on the eater, registers each ball and sends each to
            // the head's trigger handler. It then waits 0.5 s so that the 0.4 s pass has run.
            void Merge(string pellets)   // three pellets met where the eater is; the exact pass runs 0.4 s later
            {
                for (int i = 0; i < 3; i++)
                {
                    var pellet = (GameObject)Object.Instantiate(Resources.Load(pellets), eater.transform.position, Quaternion.identity);
                    food.ballManager.ball_Dic.Add(pellet.GetComponent<Ball>().mIndox, pellet.GetComponent<Ball>());
                    eater.SendMessage("OnTriggerEnter", pellet.GetComponent<Collider>());
                }
                EngineLoop.Run(0.5f);
            }
            // Set before the merges so the green triple is scored under the green moon.
            eater.actID = AI_headController.ActivityID.GreenMood;
            Merge("food_green");
            Assert.Equal(score + 10, eater.score_int);   // a green triple counts double under the green moon
            Merge("food_long_six");
            // The long-six merge adds 3645 on top of the earlier 10.
            Assert.Equal(score + 10 + 3645, eater.score_int);

            EngineLoop.Run(2.6f);   // past the shield
            var victim = Heads()[1];
            // A body piece tagged like the player's body, with its controller disabled.
            var body = new GameObject("food_red_body") { tag = "food_red_body" };
            body.AddComponent<body_controller>().enabled = false;
            victim.SendMessage("OnTriggerEnter", body.AddComponent<SphereCollider>());
            EngineLoop.Tick();
            Assert.True(victim == null);
            // The kill is recorded as progress 1 on the saved profile's achievement entry at index
            // 8.
            Assert.Equal(1, SavedProfile().mAchivList[8].progress);
        }

        /// <summary>
        /// Tries four diagonal headings. If one is left unchanged, the head ignored other and false
        /// is returned. Otherwise x and z must both flip sign and y must stay 0: for (0.5, -0.5), a
        /// turned head points along negative x and positive z.
        /// </summary>
        static bool TurnsAway(AI_headController head, Collider other)
        {
            foreach (var (x, z) in new[] { (0.5f, 0.5f), (0.5f, -0.5f), (-0.5f, 0.5f), (-0.5f, -0.5f) })
            {
                head.direction = new Vector3(x, 0, z);
                head.TriggerSphereAi.SendMessage("OnTriggerEnter", other);
                if (head.direction == new Vector3(x, 0, z)) return false;
                Assert.True(Math.Sign(head.direction.x) == -Math.Sign(x) && Math.Sign(head.direction.z) == -Math.Sign(z) && head.direction.y == 0);
            }
            return true;
        }

        /// <summary>
        /// A collider with the given tag. With bodyOf it also gets a disabled AI_body_controller
        /// whose head_gb is bodyOf.
        /// </summary>
        static Collider Thing(string tag, GameObject bodyOf = null)
        {
            var thing = new GameObject(tag) { tag = tag };
            if (bodyOf != null)
            {
                var body = thing.AddComponent<AI_body_controller>();
                body.enabled = false;
                body.head_gb = bodyOf;
            }
            return thing.AddComponent<SphereCollider>();
        }

        [Fact]
        public void AnAiHeadTurnsAwayFromSnakesBombsForeignBodiesAndTheEdge()
        {
            Field(stars: 3, food: false, ai: true);
            EngineLoop.Tick();
            var head = Heads()[0];
            var other = Heads()[1].gameObject;

            // Other snakes, bombs and the bodies of other snakes or the player are avoided. The
            // head's own body and plain food are not.
            Assert.True(TurnsAway(head, other.GetComponent<SphereCollider>()));
            Assert.True(TurnsAway(head, Thing("bomb_sphere")));
            Assert.True(TurnsAway(head, Thing("food_red_body", other)));
            Assert.True(TurnsAway(head, Thing("food_green_body", other)));
            Assert.True(TurnsAway(head, Thing("food_long_seven_body")));   // the player's body
            Assert.False(TurnsAway(head, Thing("food_blue_body", head.gameObject)));   // its own
            Assert.False(TurnsAway(head, Thing("food_blue")));

            // Near each edge the new heading must not point further out: at (0, 25), its z must be
            // 0 or less.
            foreach (var (x, z) in new[] { (0f, 25f), (0f, -25f), (40f, 0f), (-40f, 0f) })
            {
                head.transform.position = new Vector3(x, 3.533f, z);
                EngineLoop.Tick();
                Assert.True(Vector3.Dot(head.direction, new Vector3(-x, 0, -z)) >= 0);
            }
        }
    }
}
