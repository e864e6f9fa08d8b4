using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Security.Tests
{
    public class AutoAreaTests
    {
        private const string Window = "UIRoot/WindowLayer/AutoAreaUpgradeWindow/";
        private const string SandKey = "1_AutoArea_AutoAreaSandCount";

        private static AutoAreaInfo Area
        {
            get { return AutoAreaMgr.Instance.GetInfo(1); }
        }

        private static void OpenWindow()
        {
            Assert.True(Engine.Click(GameObject.Find("World/GameModel/AutoArea")));
            Engine.Step();
        }

        /// <summary>The sand research chain up to UnlockAutoArea completes, as a finished research does.</summary>
        private static void Research()
        {
            for (int index = 3; index <= 5; index++)
                ResearchMgr.Instance.GetInfo(1, index).Unlock();
        }

        /// <summary>An unlocked area with the trucks and ships stopped; the sand the rigs hand on in that time.</summary>
        private static int Delivered(float seconds)
        {
            Research();
            CurrencyMgr.Instance.AddCoin(2001); // a coin stays: a first coin earned lays the trucks out again
            Area.Unlock();
            GameObject.Find("World/GameModel/TruckArea/Office").SetActive(false);
            GameObject.Find("World/GameModel/WaterArea/Harbour").SetActive(false);
            return WorldTests.Hauled(seconds);
        }

        [Fact]
        public void The_area_is_unlocked_after_its_research_for_its_cost_and_stays_unlocked()
        {
            string save = Game.Boot();
            CurrencyMgr.Instance.AddCoin(5000);
            OpenWindow();
            Button unlock = GameObject.Find(Window + "BtnUnlock").GetComponent<Button>();
            Assert.Equal("2000", GameObject.Find(Window + "BtnUnlock/TxtCost").GetComponent<Text>().text);
            Assert.False(unlock.interactable); // the research is not done
            Area.Unlock();
            Assert.False(Area.IsUnlock);
            Assert.Equal(5000, CurrencyMgr.Instance.GetCoin());

            Research();
            OpenWindow();
            Assert.True(unlock.interactable);
            Assert.True(Engine.Click(unlock.gameObject));
            Assert.True(Area.IsUnlock);
            Assert.Equal(3000, CurrencyMgr.Instance.GetCoin());
            Assert.False(unlock.gameObject.activeSelf);
            Assert.True(Engine.Click(GameObject.Find(Window + "BtnClose")));

            Engine.Quit();
            Game.Boot(save);
            Assert.True(Area.IsUnlock);
            OpenWindow();
            Assert.Null(GameObject.Find(Window + "BtnUnlock"));
            Assert.Equal(3000, CurrencyMgr.Instance.GetCoin());
            Assert.True(Engine.Click(GameObject.Find(Window + "BtnClose")));
        }

        [Fact]
        public void Once_unlocked_the_rigs_hand_full_loads_to_the_machine_and_keep_the_rest()
        {
            string save = Game.Boot();
            Engine.Run(6);
            Assert.Equal(5, Delivered(10)); // locked, nothing was gathered; then RigSpeed 1 a second, loads of RigCapacity 5, a 3 s trip each
            Engine.Quit();
            Assert.Equal(2, PlayerPrefs.GetFloat(SandKey), 1);
            Game.Boot(save);
            Assert.Equal(5, Delivered(3.5f)); // the kept 2 and 3 more make the next load
        }

        [Fact]
        public void A_rig_speed_level_gathers_faster_and_a_capacity_level_brings_more_in_fewer_trips()
        {
            Game.Boot();
            AutoAreaData speed = AutoAreaMgr.Instance.GetData(AutoAreaDataType.RigSpeed);
            while (speed.Lv < 11) speed.LvUp(true); // 2 a second: a load in 2.5 s, its trip 1.5 s
            Assert.Equal(10, Delivered(9));

            Game.Boot();
            Assert.Equal(15, Delivered(26)); // loads of 5: 5 s digging and a 3 s trip each
            Game.Boot();
            AutoAreaData capacity = AutoAreaMgr.Instance.GetData(AutoAreaDataType.RigCapacity);
            while (capacity.Lv < 6) capacity.LvUp(true); // holds 10: 10 s digging and a 3 s trip each
            Assert.Equal(20, Delivered(26));
        }
    }
}
