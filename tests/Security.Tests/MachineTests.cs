/*
 * Tests that boot a game and step it through Engine to check the brick machine: sand turns into
 * bricks on its stations, stations cap what they hold, forklifts carry bricks to trains for coins,
 * and upgrades rebuild views without losing state. The helpers read what the scene shows, the
 * station count labels and the brick objects on each forklift pile, and count ProductItem messages
 * while time runs. Tests then compare those counts with the coin balance. Every test boots first,
 * because the Machine and MachineObject lookups only find the live game's objects once it is
 * running.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class MachineTests
    {
        /// <summary>
        /// Looked up again on every access, so after each boot it returns the new game's machine
        /// and not one left over from a previous game.
        /// </summary>
        private static MachineInfo Machine
        {
            get { return MachineMgr.Instance.GetInfo(1); }
        }

        /// <summary>
        /// Found by its full scene path each time; if the path is missing this yields null and the
        /// helpers that use it throw.
        /// </summary>
        private static GameObject MachineObject
        {
            get { return GameObject.Find("World/GameModel/MachineArea/Machine"); }
        }

        /// <summary>The bricks the stations show (their count labels).</summary>
        private static int OnStations()
        {
            // Adds up the parsed text of each station's first TextMeshPro label, so it trusts the
            // labels rather than the model; a label that is not a plain integer throws and fails
            // the test.
            return MachineObject.GetComponentsInChildren<StationView>().Sum(s => int.Parse(s.GetComponentInChildren<TMPro.TextMeshPro>().text));
        }

        /// <summary>The bricks a forklift shows on its pile.</summary>
        private static int Shown(BrickPileProxy pile)
        {
            // Every transform under the pile except the pile's own counts as one shown brick,
            // nested ones included; inactive children are not returned by this overload, so hidden
            // bricks are not counted.
            return pile.GetComponentsInChildren<Transform>().Count(t => t != pile.transform);
        }

        /// <summary>The bricks the forklifts show on their piles.</summary>
        private static int OnForklifts()
        {
            // FindObjectsOfType returns only active objects, so the piles of forklifts that
            // StopForklifts has disabled drop out of this sum.
            return Object.FindObjectsOfType<BrickPileProxy>().Sum(Shown);
        }

        /// <summary>Bricks the machine makes while the game runs for the given time.</summary>
        internal static int Made(float seconds)
        {
            int made = 0;
            // Only ProductItem messages whose first argument equals 1 are counted; the cast throws
            // if that argument is not a boxed int.
            BroadcastCallBack product = objs => { if ((int)objs[0] == 1) made++; };
            // The handler is kept in a variable because unregistering needs the same delegate
            // instance; without the unregister, later runs would keep adding to this captured
            // counter.
            Send.RegisterMsg(SendType.ProductItem, product);
            Engine.Run(seconds);
            Send.UnregisterMsg(SendType.ProductItem, product);
            return made;
        }

        /// <summary>A fresh game with a machine item raised (free) to a level and sand in the machine.</summary>
        private static void BootAtLevel(MachineDataType type, int lv, int sand)
        {
            // A fresh boot comes first, so each call starts from the same state no matter what ran
            // before.
            Game.Boot();
            // LvUp(true) raises the item one level per call, so the loop below calls it until the
            // target level is reached.
            MachineData data = MachineMgr.Instance.GetData(type);
            while (data.Lv < lv) data.LvUp(true);
            // Setting the sand to zero first makes AddSand leave exactly the requested amount, not
            // that amount on top of whatever the boot left.
            Machine.SandCount = 0;
            Machine.AddSand(sand);
        }

        /// <summary>Bricks made in a few seconds, which the stations show.</summary>
        private static int MadeAtSpeedLevel(int lv)
        {
            // 40 sand is enough for the four seconds counted here, so the speed level limits the
            // count, not the sand.
            BootAtLevel(MachineDataType.ProductSpeed, lv, 40);
            int made = Made(4);
            Assert.True(OnStations() > 0);
            return made;
        }

        [Fact]
        public void Sand_in_the_machine_becomes_bricks_on_its_stations_and_a_faster_machine_makes_more()
        {
            // An empty machine run for three seconds is the baseline: its stations must show
            // nothing.
            Game.Boot();
            Machine.SandCount = 0;
            Engine.Run(3);
            Assert.Equal(0, OnStations()); // no sand, no bricks

            int made = MadeAtSpeedLevel(1);
            Assert.True(made >= 3);
            // Each MadeAtSpeedLevel call boots a new game, so the two counts come from separate
            // runs with the same sand and differ only in speed level.
            Assert.True(MadeAtSpeedLevel(11) > made); // ProductSpeed 2.0 against 1.0
        }

        /// <summary>Coins earned in the given time by a fast machine (stations fill faster than the
        /// forklifts empty them), checked against the bricks taken to a train.</summary>
        private static double Earned(MachineDataType type, int lv, float seconds, bool doubleIncome = false)
        {
            // Whatever item type is raised, the speed is then pushed to level 20 as well, so the
            // stations fill faster than the forklifts can clear them and selling is the limit.
            BootAtLevel(type, lv, 200);
            if (doubleIncome)
                DoubleRVMgr.Instance.doubleRvTime = 600; // ten minutes banked from an ad
            MachineData speed = MachineMgr.Instance.GetData(MachineDataType.ProductSpeed);
            while (speed.Lv < 20) speed.LvUp(true);
            // The balance is taken after all the upgrades, because LvUp(true) is free and the
            // difference below must come only from sales.
            double coins = CurrencyMgr.Instance.GetCoin();
            int made = Made(seconds);
            // Bricks not on a station or a forklift pile are taken to have been sold; for example
            // 30 made, 10 on stations and 5 on forklifts gives 15 sold.
            int sold = made - OnStations() - OnForklifts();
            double price = OfficeMgr.Instance.GetInfo(1).GetData(OfficeDataType.BrickPrice).GetValue();
            double earned = CurrencyMgr.Instance.GetCoin() - coins;
            Assert.True(sold > 0);
            // Exact equality: for example 15 sold at a price of 10 with double income must have
            // earned exactly 300, so any sale paid twice or missed shows here.
            Assert.Equal(sold * price * (doubleIncome ? 2 : 1), earned);
            return earned;
        }

        [Fact]
        public void Forklifts_take_bricks_to_the_trains_where_they_sell_and_more_or_bigger_forklifts_sell_more()
        {
            // Each Earned call boots its own game, so all runs use the same 25 seconds and 200
            // sand and differ only in the upgraded item.
            double earned = Earned(MachineDataType.ForkliftCount, 1, 25);
            Assert.True(Earned(MachineDataType.ForkliftCount, 6, 25) > earned); // two forklifts
            Assert.True(Earned(MachineDataType.ForkliftCapacity, 4, 25) > earned); // 8 a load against 5
            // The return value is not used; the check is the assertion inside Earned, which with
            // double income expects twice the price for each brick sold.
            Earned(MachineDataType.ForkliftCount, 1, 25, true); // double income doubles each sale
        }

        [Fact]
        public void A_tap_on_the_machine_opens_its_upgrade_window_and_an_upgrade_rebuilds_it_keeping_its_bricks()
        {
            BootAtLevel(MachineDataType.ForkliftCount, 1, 200);
            // Engine.Click must report a hit on the machine object, and one step later the upgrade
            // window must exist under the window layer.
            Assert.True(Engine.Click(MachineObject));
            Engine.Step();
            Assert.NotNull(GameObject.Find("UIRoot/WindowLayer/MachineUpgradeWindow"));

            // Eight seconds of play give the stations and sand nonzero values, so keeping them
            // across the rebuild means something.
            Engine.Run(8);
            Assert.Single(Object.FindObjectsOfType<ForkliftView>());
            // Snapshot taken just before the upgrade; no Engine step runs between it and the
            // checks below, so production cannot change these values in the meantime.
            int onStations = OnStations(), sand = Machine.SandCount;
            double coins = CurrencyMgr.Instance.GetCoin();
            MachineData count = MachineMgr.Instance.GetData(MachineDataType.ForkliftCount);
            while (count.Lv < 6) count.LvUp(true);
            // Level 6 of ForkliftCount gives a second forklift view, and stations, sand and coins
            // must be unchanged after the rebuild.
            Assert.Equal(2, Object.FindObjectsOfType<ForkliftView>().Length);
            Assert.Equal(onStations, OnStations());
            Assert.Equal(sand, Machine.SandCount);
            Assert.Equal(coins, CurrencyMgr.Instance.GetCoin());
            Assert.True(Made(3) > 0); // production goes on
        }

        [Fact]
        public void Each_of_two_forklifts_shows_its_own_load_on_its_pile()
        {
            BootAtLevel(MachineDataType.ForkliftCount, 6, 200);
            ForkliftView[] forklifts = Object.FindObjectsOfType<ForkliftView>();
            Assert.Equal(2, forklifts.Length);
            // For 600 steps, each forklift's pile is checked against its state after every frame.
            for (int i = 0; i < 600; i++)
            {
                Engine.Step();
                foreach (ForkliftView forklift in forklifts)
                {
                    // The true flag finds the pile even when its object is inactive, so a hidden
                    // pile is still checked.
                    int shown = Shown(forklift.GetComponentInChildren<BrickPileProxy>(true));
                    // A forklift driving to the train must show bricks, and one that is idle or
                    // going back must show none; other states are not checked.
                    if (forklift.m_state == ForkliftState.ToTrain) Assert.True(shown > 0);
                    if (forklift.m_state == ForkliftState.Idle || forklift.m_state == ForkliftState.ToSpawn) Assert.Equal(0, shown);
                }
            }
        }

        [Fact]
        public void A_forklift_rebuilt_with_its_load_drives_on_to_a_train_and_sells_it()
        {
            BootAtLevel(MachineDataType.ProductSpeed, 20, 200);
            // Steps up to 900 frames but stops as soon as any forklift is loaded and on its way;
            // the following assertion fails if none got there.
            for (int i = 0; i < 900 && !Object.FindObjectsOfType<ForkliftView>().Any(f => f.m_state == ForkliftState.ToTrain); i++)
                Engine.Step();
            Assert.Contains(Object.FindObjectsOfType<ForkliftView>(), f => f.m_state == ForkliftState.ToTrain);
            // One free capacity level is bought while a forklift is mid-trip, so that forklift is
            // rebuilt with its load still on it.
            MachineMgr.Instance.GetData(MachineDataType.ForkliftCapacity).LvUp(true); // rebuilt while it carries its load
            double coins = CurrencyMgr.Instance.GetCoin();
            // Twenty seconds give the rebuilt forklift time to reach a train and sell, which must
            // raise the balance.
            Engine.Run(20);
            Assert.True(CurrencyMgr.Instance.GetCoin() > coins);
        }

        /// <summary>
        /// Disabling the forklift objects stops them taking bricks from the stations, so the
        /// stations can only fill.
        /// </summary>
        private static void StopForklifts()
        {
            foreach (ForkliftView forklift in Object.FindObjectsOfType<ForkliftView>())
                forklift.gameObject.SetActive(false);
        }

        [Fact]
        public void A_station_holds_no_more_than_its_capacity_and_a_StationCapacity_level_lets_it_hold_more()
        {
            BootAtLevel(MachineDataType.ProductSpeed, 20, 200);
            StopForklifts();
            Engine.Run(30);
            Assert.Equal(60, OnStations()); // three stations of 20
            // With all stations full, four seconds of play must make nothing.
            Assert.Equal(0, Made(5)); // making waits while they are full
            MachineMgr.Instance.GetData(MachineDataType.StationCapacity).LvUp(true);
            // Disabled again after the upgrade, which can rebuild the forklifts as new active
            // objects that would start clearing the stations.
            StopForklifts();
            Engine.Run(10);
            Assert.Equal(75, OnStations()); // 25 each
        }
    }
}
