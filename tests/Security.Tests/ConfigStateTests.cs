/*
 * Checks config and state behaviour of a booted game: cost multipliers taken from the bundled
 * RemoteConfig.json, an A/B group that is logged and kept across reboots, a JsonCtrl callback,
 * GameStateMgr switches and their log lines, and a scene load's progress messages.
 */
using System.Collections.Generic;
using System.IO;
using Firebase.Analytics;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class ConfigStateTests
    {
        [Fact]
        public void Cost_multipliers_come_from_the_config_and_the_group_is_kept()
        {
            string save = Game.Boot();
            JObject config = JObject.Parse(File.ReadAllText(System.IO.Path.Combine(System.AppContext.BaseDirectory, "Resources/Config/RemoteConfig.json")));
            JsonInfo info = JsonMgr.Instance.GetJsonInfo();
            Assert.Equal((float)config["default_config"]["upgrade_cost_mul"], info.upgrade_cost_mul);
            Assert.Equal((float)config["default_config"]["unlock_cost_mul"], info.unlock_cost_mul);
            string group = JsonMgr.Instance.JoinABTName;
            // The group is a letter a to e, an underscore and a letter a to c, such as b_c; the
            // last analytics event records it.
            Assert.Matches("^[a-e]_[a-c]$", group);
            Assert.Equal("ABTdefault value=" + group, FirebaseAnalytics.events[FirebaseAnalytics.events.Count - 1]);
            Engine.Quit();

            for (int i = 0; i < 5; i++)
            {
                Game.Boot(save);
                Assert.Equal(group, JsonMgr.Instance.JoinABTName);
            }
        }

        [Fact]
        public void A_config_callback_armed_before_its_first_frame_still_fires()
        {
            Game.Boot();
            int fired = 0;
            // The callback is set right after AddComponent, before the component has run a frame;
            // one second of running must fire it exactly once.
            new GameObject("Config").AddComponent<JsonCtrl>().Init(() => fired++);
            Engine.Run(1f);
            Assert.Equal(1, fired);
        }

        [Fact]
        public void A_state_change_passes_through_Lua_and_is_entered()
        {
            Game.Boot();
            var logs = Game.Logs(() => GameStateMgr.Instance.SwitchState(GameState.Battle));
            Assert.Equal(GameState.Battle, GameStateMgr.Instance.curState);
            Assert.Contains("GameState: Main -> Battle", logs);

            // Switching to the state already current logs nothing.
            logs = Game.Logs(() => GameStateMgr.Instance.SwitchState(GameState.Battle));
            Assert.Empty(logs);
        }

        [Fact]
        public void A_scene_load_reports_progress_then_switches_state()
        {
            Game.Boot();
            List<float> progress = new List<float>();
            BroadcastCallBack onProgress = objs => progress.Add((float)objs[0]);
            Send.RegisterMsg(SendType.LoadingSceneProcess, onProgress);
            // LoadScene enters LoadingScene at once, then within a second reports progress from 0
            // to 1 with no value repeated, as the SortedSet count shows, and ends in the requested
            // state.
            LoadSceneMgr.Instance.LoadScene("Main", GameState.Battle);
            Assert.Equal(GameState.LoadingScene, GameStateMgr.Instance.curState);
            Engine.Run(1f);
            Send.UnregisterMsg(SendType.LoadingSceneProcess, onProgress);

            Assert.Equal(0f, progress[0]);
            Assert.Equal(1f, progress[progress.Count - 1]);
            Assert.Equal(progress.Count, new SortedSet<float>(progress).Count);
            Assert.Equal(GameState.Battle, GameStateMgr.Instance.curState);
            Assert.True(Launch.Instance.init);
        }
    }
}
