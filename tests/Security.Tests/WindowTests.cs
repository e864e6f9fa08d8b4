/*
 * Checks the settings, pause, achievement and research windows by clicking their buttons in a
 * booted game. The sound and vibration choices are read back from the buttons' child images and
 * from the PlayerPrefs keys Sound and Vibrate. Shows counts a path as shown only when
 * GameObject.Find returns it, and GameObject.Find skips inactive objects, so a hidden image counts
 * as not shown. The last test checks that a window opened many times reacts once to one click, and
 * that it follows the shared sound setting only while it is open.
 */
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class WindowTests
    {
        private const string Setting = "UIRoot/WindowLayer/SettingWindow/";
        private const string Pause = "UIRoot/WindowLayer/PauseWindow/AnimControls/Panel_Pause/";

        private static void Open(string path)
        {
            UIManager.Instance.Open(path, LayerEnum.WindowLayer);
            Engine.Step();
        }

        private static void Click(string path)
        {
            Assert.True(Engine.Click(GameObject.Find(path)), "nothing to click at " + path);
            Engine.Step();
        }

        private static bool Shows(string path)
        {
            return GameObject.Find(path) != null;
        }

        [Fact]
        public void Settings_switch_sound_and_vibration_and_keep_them_after_a_restart()
        {
            string save = Game.Boot();
            Open(Path.SettingWindow);
            Assert.True(Shows(Setting + "BtnSound/ImgSound") && Shows(Setting + "BtnVibrate/ImgVibrate"));

            Click(Setting + "BtnSound");
            Assert.True(Shows(Setting + "BtnSound/ImgSoundOff") && !Shows(Setting + "BtnSound/ImgSound"));
            // The fallback passed to GetInt is the opposite of the expected value, so the assert
            // also fails if the key was never written.
            Assert.Equal(0, PlayerPrefs.GetInt("Sound", 1));
            Click(Setting + "BtnSound");
            Assert.True(Shows(Setting + "BtnSound/ImgSound") && !Shows(Setting + "BtnSound/ImgSoundOff"));
            Assert.Equal(1, PlayerPrefs.GetInt("Sound", 0));

            Click(Setting + "BtnVibrate");
            Assert.True(Shows(Setting + "BtnVibrate/ImgVibrateOff") && !Shows(Setting + "BtnVibrate/ImgVibrate"));
            Assert.Equal(0, PlayerPrefs.GetInt("Vibrate", 1));
            Click(Setting + "BtnVibrate");
            Assert.True(Shows(Setting + "BtnVibrate/ImgVibrate"));
            // Vibration is clicked three times in all and ends off while sound ends on, so the
            // check after the restart covers both states at once.
            Click(Setting + "BtnVibrate");
            Click(Setting + "BtnClose");
            Assert.False(Shows("UIRoot/WindowLayer/SettingWindow"));
            Engine.Quit();

            Game.Boot(save);
            Open(Path.SettingWindow);
            Assert.True(Shows(Setting + "BtnVibrate/ImgVibrateOff") && Shows(Setting + "BtnSound/ImgSound"));
        }

        [Fact]
        public void Back_from_the_background_pause_stops_game_time_while_frames_pass_and_resume_goes_on()
        {
            Game.Boot();
            // Losing and then regaining focus, each followed by a step, is what brings up the
            // pause window.
            Engine.Focus(false);
            Engine.Step();
            Engine.Focus(true);
            Engine.Step();
            Assert.True(Shows("UIRoot/WindowLayer/PauseWindow"));
            float time = Time.time;
            int frame = Time.frameCount;
            // Over one second of running, Time.time must not move while at least 30 frames still
            // pass, so frames keep running while game time is held.
            Engine.Run(1f);
            Assert.Equal(time, Time.time);
            Assert.True(Time.frameCount >= frame + 30);

            Click(Pause + "Btn_Sound");
            // With sound off, the pause button shows Img_Play and hides Img_Pause, and it writes
            // the same Sound key as the settings window does.
            Assert.True(Shows(Pause + "Img_Play") && !Shows(Pause + "Img_Pause"));
            Assert.Equal(0, PlayerPrefs.GetInt("Sound", 1));

            Click(Pause + "Btn_Resume");
            Assert.False(Shows("UIRoot/WindowLayer/PauseWindow"));
            Engine.Run(1f);
            // One second after resume must add more than 0.9 s of game time; the 0.1 s margin
            // leaves room for how far the steps reach.
            Assert.True(Time.time > time + 0.9f);
        }

        [Fact]
        public void Achievements_and_research_open_and_close_from_the_close_button()
        {
            Game.Boot();
            Open(Path.AchievementWindow);
            Assert.True(Shows("UIRoot/WindowLayer/AchievementWindow"));
            Click("UIRoot/WindowLayer/AchievementWindow/BtnClose");
            Assert.False(Shows("UIRoot/WindowLayer/AchievementWindow"));
            // Research opens from the BattleWindow button, not through UIManager.
            Click("UIRoot/WindowLayer/BattleWindow/BtnResearch");
            Assert.True(Shows("UIRoot/WindowLayer/ResearchInfoView"));
            Click("UIRoot/WindowLayer/ResearchInfoView/BtnClose");
            Assert.False(Shows("UIRoot/WindowLayer/ResearchInfoView"));
        }

        [Fact]
        public void A_window_is_set_up_once_and_hears_messages_only_while_open()
        {
            Game.Boot();
            // Three open and close cycles come first. If setup ran on every opening, one click
            // could toggle sound several times and might end it on, which the check below rules
            // out.
            for (int i = 0; i < 3; i++)
            {
                Open(Path.SettingWindow);
                Click(Setting + "BtnClose");
            }
            Open(Path.SettingWindow);
            Click(Setting + "BtnSound");
            Assert.True(Shows(Setting + "BtnSound/ImgSoundOff"));

            // The pause window's sound button changes the setting: open, the settings window follows it.
            Open(Path.PauseWindow);
            Click(Pause + "Btn_Sound");
            Assert.True(Shows(Setting + "BtnSound/ImgSound"));

            // Closed, it hears nothing; it shows the setting again when it opens.
            Click(Setting + "BtnClose");
            Click(Pause + "Btn_Sound");
            // Transform.Find also finds inactive children, unlike GameObject.Find, so the closed
            // window's image can be read to show it did not change.
            Transform soundOff = SettingWindow.Instance.transform.Find("BtnSound/ImgSoundOff");
            Assert.False(soundOff.gameObject.activeSelf);
            // Reopening must show the setting as the pause click left it, which is off.
            Open(Path.SettingWindow);
            Assert.True(Shows(Setting + "BtnSound/ImgSoundOff"));
        }
    }
}
