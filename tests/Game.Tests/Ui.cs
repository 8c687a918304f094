using System;
using UnityEngine;
using Xunit;
using ZaldeVex;

namespace Game.Tests
{
    /// <summary>
    /// Test helper: builds the few objects a form looks up, as its prefab or scene would hold them.
    /// A spec is "path" or "path:Component,Component" below the root ("" is the root itself).
    /// </summary>
    public abstract class UiWorld : World
    {
        protected UiWorld()
        {
            ShowTip.instance.mGoList.Clear();
            Translator.Instance.SetCurrentLanguage("En");
        }

        static readonly System.Reflection.Assembly Game = typeof(UserItem).Assembly, Engine = typeof(GameObject).Assembly;

        static Type Named(string name)
        {
            return Game.GetType(name) ?? Engine.GetType("UnityEngine.UI." + name) ?? Engine.GetType("UnityEngine." + name)
                ?? Engine.GetType("DG.Tweening." + name) ?? throw new ArgumentException(name);
        }

        protected static GameObject Build(GameObject root, params string[] specs)
        {
            foreach (var spec in specs)
            {
                var parts = spec.Split(':');
                Transform t = root.transform;
                foreach (var name in parts[0].Split('/', StringSplitOptions.RemoveEmptyEntries))
                    t = t.Find(name) ?? new GameObject(name).transform.Also(c => c.SetParent(t, false));
                if (parts.Length > 1)
                    foreach (var type in parts[1].Split(',')) t.gameObject.AddComponent(Named(type));
            }
            return root;
        }

        /// <summary>A prefab at a Resources path, named by its last segment; its components are not woken.</summary>
        protected static GameObject Prefab(string path, params string[] specs)
        {
            var holder = new GameObject("prefabs");
            holder.SetActive(false);
            var root = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
            root.transform.SetParent(holder.transform, false);
            Build(root, specs);
            Resources.Register(path, root);
            UnityEngine.Object.Destroy(holder);
            return root;
        }

        /// <summary>The menu scene's "Canvas" with the nodes UIManager fills, and the tip prefab.</summary>
        protected static GameObject MenuCanvas()
        {
            Prefab("PoolGo/ShowTip", "Text:Text");
            return Build(new GameObject("Canvas"), ":Canvas", "Normal", "Fixed", "PopUp", "PopUp/_UIMaskPanel", "UImask");
        }

        /// <summary>An open form under the Canvas's nodes (the menu's buttons may share its name).</summary>
        protected static GameObject Form(string name)
        {
            var canvas = GameObject.Find("Canvas").transform;
            var form = canvas.Find("Normal/" + name) ?? canvas.Find("PopUp/" + name);
            return form != null && form.gameObject.activeSelf ? form.gameObject : null;
        }

        protected static void Click(GameObject go) { EventTriggerListener.Get(go).OnPointerClick(null); }

        protected static void Click(GameObject root, string path) { Click(root.transform.Find(path).gameObject); }

        protected static string Text(GameObject root, string path)
        {
            return root.transform.Find(path).GetComponent<UnityEngine.UI.Text>().text;
        }

        /// <summary>The text of the newest tip on screen.</summary>
        protected static string LastTip()
        {
            var tips = ShowTip.instance.mGoList;
            return tips.Count == 0 ? null : tips[tips.Count - 1].GetComponentInChildren<UnityEngine.UI.Text>().text;
        }

        protected static string T(string key) { return Translator.Instance.GetText(key); }
    }

    /// <summary>Test helper: a UI world with the stand-in game server on 127.0.0.1:11001 (game-server.example).</summary>
    public abstract class ServedWorld : UiWorld
    {
        protected readonly GameServer.Server server = new GameServer.Server(11001) { Log = null };

        protected ServedWorld() { server.Start(); }

        public override void Dispose()
        {
            server.Stop();
            base.Dispose();
        }

        /// <summary>What the menu scene's UIControoler makes: the Client object, whose UserItem logs in.</summary>
        protected static UserItem LoggedIn()
        {
            var client = new GameObject("Client");
            client.AddComponent<LoginMediator>();
            var user = client.AddComponent<UserItem>();
            Assert.True(EngineLoop.RunUntil(() => user.MsgA.User.UserId > 0));
            return user;
        }
    }

    static class Fluent
    {
        public static T Also<T>(this T value, Action<T> action) { action(value); return value; }
    }
}
