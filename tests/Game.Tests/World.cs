using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>Test helper: a fresh world per test, with the game's files in a temporary folder.</summary>
    public abstract class World : IDisposable
    {
        public static readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);

        /// <summary>The game's static initialisers read persistentDataPath, so it is set before any runs.</summary>
        [ModuleInitializer]
        internal static void PointDataPath()
        {
            Directory.CreateDirectory(DataPath);
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", DataPath);
        }

        protected readonly List<string> Logs = new List<string>();

        protected World()
        {
            EngineLoop.Reset();
            Resources.ClearRegistered();
            foreach (var file in Directory.GetFiles(DataPath)) File.Delete(file);   // profile and prefs
            PlayerPrefs.DeleteAll();
            Application.logMessageReceived += Collect;
        }

        void Collect(string condition, string stackTrace, LogType type) { lock (Logs) Logs.Add(condition); }

        protected bool Logged(string text) { lock (Logs) return Logs.Exists(l => l.Contains(text)); }

        /// <summary>The profile as saved in its file.</summary>
        protected static Player SavedProfile()
        {
            return BinarySerializer.DeserializeMethod<Player>(string.Format(BinarySerializer.filePath1, UserItem.instance.version));
        }

        protected static void Frames(int n)
        {
            for (int i = 0; i < n; i++) EngineLoop.Tick();
        }

        public virtual void Dispose()
        {
            Application.logMessageReceived -= Collect;
            EngineLoop.Reset();
        }
    }
}
