using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Security.Tests
{
    /// <summary>Starts the game the way the example does: a fresh engine, the Launch scene, frames until boot ends.</summary>
    public static class Game
    {
        public static string NewSave()
        {
            return Directory.CreateTempSubdirectory("security-test").FullName;
        }

        public static void Boot(string save)
        {
            Engine.Start(save);
            Engine.LoadScene("Launch");
            for (int i = 0; i < 300 && !(Launch.Instance.init && GameStateMgr.Instance.curState == GameState.Main); i++)
                Engine.Step();
            Assert.Equal(GameState.Main, GameStateMgr.Instance.curState);
        }

        public static string Boot()
        {
            string save = NewSave();
            Boot(save);
            return save;
        }

        /// <summary>Collects what the game logs while an action runs.</summary>
        public static List<string> Logs(System.Action action)
        {
            List<string> logs = new List<string>();
            Application.LogCallback cb = (text, stack, type) => logs.Add(text);
            Application.logMessageReceived += cb;
            try { action(); }
            finally { Application.logMessageReceived -= cb; }
            return logs;
        }
    }
}
