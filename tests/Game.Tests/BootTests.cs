/*
 * Boots the game once through a shared fixture, then checks how the director swaps scenes.
 * BootFixture resets the engine loop, the resource registry and the director, records log
 * messages, adds two Main components and ticks once. xUnit gives that one fixture to every
 * BootTests instance, so all three tests see the same boot and its logs. The other tests register
 * their own transition prefabs, call Director.ReplaceScene and step EngineLoop until loading ends.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;
using ZaldeVex;

namespace Game.Tests
{
    /// <summary>Boots once per run: Main lets only the first of its kind live in a process.</summary>
    public class BootFixture
    {
        /// <summary>
        /// Only the first argument of each log callback is kept: the message text the tests search
        /// for.
        /// </summary>
        public readonly List<string> Logs = new List<string>();
        public readonly BaseScene FirstScene;
        public readonly GameObject Second;

        public BootFixture()
        {
            EngineLoop.Reset();
            Resources.ClearRegistered();
            Director.Instance.Destroy();   // as at a program's start, whatever ran before
            // Subscribed before any Main exists, so the boot's own log lines are captured.
            Application.logMessageReceived += (c, s, t) => Logs.Add(c);
            new GameObject("Main").AddComponent<Main>();
            Second = new GameObject("Main2");
            // A second Main in the same process is expected to remove itself and log that it did.
            Second.AddComponent<Main>();
            // One tick is enough for the boot. The running scene is read at once because later
            // tests replace it.
            EngineLoop.Tick();
            FirstScene = Director.Instance.RunningScene;
        }
    }

    public class BootTests : IClassFixture<BootFixture>
    {
        readonly BootFixture boot;
        public BootTests(BootFixture boot) { this.boot = boot; }

        /// <summary>
        /// Records each lifecycle hook by name in call order and counts per-frame calls. Only
        /// OnCreate and OnDestory pass on to the base.
        /// </summary>
        class CountingScene : BaseScene
        {
            public int Updates, GUIs;
            public List<string> Calls = new List<string>();
            public override SceneType Type() { return SceneType.EScene_Main; }
            public override string Name() { return "Counting"; }
            public override void OnCreate() { Calls.Add("OnCreate"); base.OnCreate(); }
            public override void OnDestory() { Calls.Add("OnDestory"); base.OnDestory(); }
            public override void OnExitTransitionDidStart() { Calls.Add("OnExitTransitionDidStart"); }
            public override void OnEnterTransitionDidFinish() { Calls.Add("OnEnterTransitionDidFinish"); }
            public override void Update(float interval) { Updates++; }
            public override void OnGUI() { GUIs++; }
        }

        /// <summary>
        /// Registers a GameObject carrying T under path, so a later resource load of that path
        /// yields the transition.
        /// </summary>
        static void RegisterTransition<T>(string path) where T : Transition
        {
            var prefab = new GameObject(path);
            prefab.AddComponent<T>();
            Resources.Register(path, prefab);
        }

        [Fact]
        public void MainBootsTheDirectorIntoTheBoostScene()
        {
            Assert.IsType<BoostScene>(boot.FirstScene);
            Assert.Contains("BoostScene::OnCreate", boot.Logs);
            Assert.Contains("BoostScene onEnterTransitionDidFinish()", boot.Logs);
            Assert.Contains("Main of Main2 destroy itself because there is one existed", boot.Logs);
            Assert.Null(boot.Second.GetComponent<Main>());
        }

        [Fact]
        public void ReplaceSceneRunsTheTransitionAndSwapsScenesOnLoad()
        {
            RegisterTransition<EmptyTransition>("Transitions/EmptyTransition");
            var first = new CountingScene();
            var next = new CountingScene();
            Director.Instance.ReplaceScene(first, TransitionType.Null);
            EngineLoop.RunUntil(() => !Director.Instance.IsLoading && Director.Instance.RunningScene == first);

            Director.Instance.ReplaceScene(next, TransitionType.Null);
            // Loading starts inside ReplaceScene, before any tick.
            Assert.True(Director.Instance.IsLoading);
            Director.Instance.ReplaceScene(new CountingScene(), TransitionType.Null);   // refused while loading
            // The result is asserted so that a load that never ends fails here.
            Assert.True(EngineLoop.RunUntil(() => !Director.Instance.IsLoading));

            Assert.Same(next, Director.Instance.RunningScene);
            Assert.Equal("Counting", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            // first entered, then left when next replaced it, with the exit start coming before
            // the destroy.
            Assert.Equal(new[] { "OnCreate", "OnEnterTransitionDidFinish", "OnExitTransitionDidStart", "OnDestory" }, first.Calls);
            Assert.Equal(new[] { "OnCreate", "OnEnterTransitionDidFinish" }, next.Calls);

            // Once the load is done, each tick should give the running scene one Update and one
            // OnGUI.
            int updates = next.Updates, guis = next.GUIs;
            EngineLoop.Tick();
            EngineLoop.Tick();
            Assert.Equal(updates + 2, next.Updates);
            Assert.Equal(guis + 2, next.GUIs);
        }

        [Fact]
        public void FadeProgressRisesWhileFadingOutAndFallsWhileFadingIn()
        {
            RegisterTransition<FadeTransition>("Transitions/BlackFadeTransition");
            // m_progress is private, so it is read by reflection after every tick.
            var field = typeof(FadeTransition).GetField("m_progress", BindingFlags.NonPublic | BindingFlags.Instance);
            var next = new CountingScene();
            Director.Instance.ReplaceScene(next, TransitionType.BlackFade);
            var seen = new List<float>();
            // The 1000-tick cap ends the loop if loading never finishes.
            while (Director.Instance.IsLoading && seen.Count < 1000)
            {
                EngineLoop.Tick();
                // The transition exists only during the load, so ticks without it add nothing.
                var fade = Object.FindObjectOfType<FadeTransition>();
                if (fade != null) seen.Add((float)field.GetValue(fade));
            }
            // For seen = {0, 0.4, 1, 1, 0.6, 0.1}, top is 2 and fallStart below is 4. top > 0
            // means at least one value came before full.
            int top = seen.IndexOf(1f);
            Assert.True(top > 0);
            for (int i = 1; i <= top; i++) Assert.True(seen[i] >= seen[i - 1]);
            Assert.True(seen[top - 1] < 1f);
            // If progress never drops below 1 after its peak, FindIndex returns -1 and the next
            // assert fails.
            int fallStart = seen.FindIndex(top, p => p < 1f);
            Assert.True(fallStart > top);
            for (int i = fallStart + 1; i < seen.Count; i++) Assert.True(seen[i] <= seen[i - 1]);
            Assert.Same(next, Director.Instance.RunningScene);
        }
    }
}
