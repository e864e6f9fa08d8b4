/*
 * Checks start-up and saving: the launch log sequence, LocalSave values across a quit and reboot,
 * saving only when focus is lost, and CoDelegator coroutines driven by engine frames. The save
 * string from Game.Boot is reused by Game.Boot or Engine.Start to check what was kept.
 */
using System.Collections;
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class StartTests
    {
        [Fact]
        public void Launch_boots_the_game_and_quits_cleanly()
        {
            var logs = Game.Logs(() => Game.Boot());
            Assert.Equal(new[] { "Launch: start", "Launch: config ready", "Launch: loading tables", "Launch: game ready" },
                logs.FindAll(l => l.StartsWith("Launch:")));
            Engine.Run(2f);
            Engine.Quit();
        }

        [Fact]
        public void Progress_saved_through_LocalSave_is_there_after_quit_and_restart()
        {
            string save = Game.Boot();
            LocalSave.SetBool("sound", true);
            LocalSave.SetInt(SandDataType.TruckCount, 7);
            LocalSave.SetString("name", "player");
            Engine.Quit();

            Game.Boot(save);
            Assert.True(LocalSave.GetBool("sound"));
            Assert.Equal(7, LocalSave.GetInt(SandDataType.TruckCount));
            // A key given as an enum is stored in PlayerPrefs under the enum's name.
            Assert.Equal(7, PlayerPrefs.GetInt("TruckCount"));
            Assert.Equal("player", LocalSave.GetString("name"));
            // Keys that are missing return the default passed in.
            Assert.True(LocalSave.GetBool("missing", true));
            Assert.Equal(3, LocalSave.GetInt("missing", 3));
        }

        [Fact]
        public void Progress_is_saved_when_the_game_goes_to_the_background()
        {
            string save = Game.Boot();
            LocalSave.SetInt("coins", 12);
            Engine.Focus(true);
            Engine.Start(save);
            // Gaining focus did not save, so the restarted game lacks the key; losing focus below
            // does save it.
            Assert.False(LocalSave.HasKey("coins"));

            Game.Boot(save);
            LocalSave.SetInt("coins", 12);
            Engine.Focus(false);
            Engine.Start(save);
            Assert.Equal(12, LocalSave.GetInt("coins"));
        }

        private static IEnumerator Count(int[] counter)
        {
            while (true)
            {
                // The counter is an int array because an iterator can't take a ref parameter, and
                // the test reads the count.
                counter[0]++;
                yield return null;
            }
        }

        private static IEnumerator After(float seconds, bool[] done)
        {
            yield return new WaitForSeconds(seconds);
            done[0] = true;
        }

        [Fact]
        public void CoDelegator_runs_a_routine_through_the_frame_loop_and_stops_it()
        {
            Game.Boot();
            int[] counter = { 0 };
            IEnumerator routine = Count(counter);
            CoDelegator.Coroutine(routine);
            Engine.Step(3);
            // The count is 4, not 3: the routine runs to its first yield when started, then once
            // in each of the 3 frames.
            Assert.Equal(4, counter[0]);
            CoDelegator.StopCoroutineEx(routine);
            Engine.Step(3);
            Assert.Equal(4, counter[0]);

            bool[] done = { false };
            Coroutine co = CoDelegator.Coroutine(After(1f, done));
            Engine.Run(0.5f);
            Assert.False(done[0]);
            // 0.5 s plus 0.6 s passes the 1 s wait.
            Engine.Run(0.6f);
            Assert.True(done[0]);

            bool[] stopped = { false };
            co = CoDelegator.Coroutine(After(0.2f, stopped));
            // Stopping by the returned Coroutine handle before the wait ends means the flag is
            // never set.
            CoDelegator.StopCoroutineEx(co);
            Engine.Run(0.5f);
            Assert.False(stopped[0]);
        }
    }
}
