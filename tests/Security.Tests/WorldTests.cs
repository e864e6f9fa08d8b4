/*
 * Runs the booted world for some game seconds and checks hauling, ships, trucks, the camera, the
 * helicopter and flying coins through scene objects and manager state. Sand delivery is measured
 * by Hauled. It adds the machine's stock change to what MachineTests.Made reports for the same
 * time, so sand already made into bricks still counts. Several tests move an area's root transform
 * before the trucks or ships restart, so their stop points must follow the moved scene rather than
 * fixed positions. Loops that wait for a state give up after 900 steps, so a state that never
 * comes fails the next assert instead of hanging.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class WorldTests
    {
        /// <summary>Sand delivered to the machine of world 1 in the given time: its stock's rise plus what it made into bricks.</summary>
        internal static int Hauled(float seconds)
        {
            // The stock is read before Made runs the clock, so the difference covers exactly the
            // given seconds.
            MachineInfo machine = MachineMgr.Instance.GetInfo(1);
            int before = machine.SandCount;
            int made = MachineTests.Made(seconds);
            return machine.SandCount - before + made;
        }

        /// <summary>A fresh game with a sand item raised (free) to a level, then 30 s of hauling.</summary>
        private static int HauledAtLevel(SandDataType type, int lv)
        {
            // Each call boots a new game, so levels raised for one measurement do not carry into
            // the next.
            Game.Boot();
            SandData data = SandMgr.Instance.GetData(type);
            while (data.Lv < lv) data.LvUp(true);
            return Hauled(30);
        }

        [Fact]
        public void Trucks_haul_sand_from_the_excavators_to_the_machine_and_upgrades_make_more_arrive()
        {
            int hauled = HauledAtLevel(SandDataType.TruckCount, 1);
            Assert.True(hauled > 0);
            Assert.Equal(0, hauled % 10); // whole truck loads of a full excavator (capacity 10)
            // TruckCount at level 5 or ExcavatorSpeed at level 10, each raised in a new game, must
            // haul more than the level-1 baseline does in the same 30 s.
            Assert.True(HauledAtLevel(SandDataType.TruckCount, 5) > hauled);
            Assert.True(HauledAtLevel(SandDataType.ExcavatorSpeed, 10) > hauled);
        }

        [Fact]
        public void Water_ships_haul_sand_to_the_machine_of_the_world_played_which_makes_it_into_bricks()
        {
            Game.Boot();
            Assert.NotNull(GameObject.Find("World/GameModel/WaterArea/Harbour").GetComponentInChildren<WaterShipView>());
            GameObject.Find("World/GameModel/TruckArea/Office").SetActive(false); // the trucks stop
            MachineInfo machine = MachineMgr.Instance.GetInfo(1);
            // With the trucks stopped and the stock set to 0, the ships are the only source of
            // sand, and their sand must also come in whole loads of 10.
            machine.SandCount = 0;
            int made = MachineTests.Made(30);
            Assert.True(made > 0);
            Assert.Equal(0, (machine.SandCount + made) % 10);
        }

        [Fact]
        public void A_truck_count_upgrade_adds_a_water_ship_at_once_as_it_adds_a_truck()
        {
            Game.Boot();
            GameObject harbour = GameObject.Find("World/GameModel/WaterArea/Harbour");
            System.Func<int> ships = () => harbour.GetComponentsInChildren<WaterShipView>().Count(s => s.gameObject.activeInHierarchy);
            Assert.Equal(1, ships());
            // Levels are raised until the truck controller holds two TruckView children. One step
            // later the harbour must show two ships, counting only those active in the hierarchy.
            SandData data = SandMgr.Instance.GetData(SandDataType.TruckCount);
            while (OperationCenter.Instance.truckCtrl.GetComponentsInChildren<TruckView>().Length < 2) data.LvUp(true);
            Engine.Step();
            Assert.Equal(2, ships());
        }

        [Fact]
        public void A_truck_stops_at_its_excavator_wherever_the_area_stands_shows_the_sand_as_it_loads_and_keeps_its_trail()
        {
            Game.Boot();
            // Moving the whole truck area to (10, 0, 5) means the stop, worked out from the
            // excavator's position plus its offset, matches only if the trucks follow the moved
            // scene.
            GameObject.Find("World/GameModel/TruckArea").transform.position = new Vector3(10, 0, 5);
            SandMgr.Instance.GetData(SandDataType.TruckCount).LvUp(true); // the trucks start again from the spawn point
            TruckView truck = OperationCenter.Instance.truckCtrl.GetComponentInChildren<TruckView>();
            Vector3 stop = truck.targetExcavator.transform.position + truck.targetExcavator.offset;
            // Up to 900 steps wait for the first sand. One more step must then find the truck in
            // Drift, within 0.01 of the stop and with its sand showing.
            for (int i = 0; i < 900 && truck.curSandCount == 0; i++) Engine.Step();
            Engine.Step();
            Assert.Equal(TruckState.Drift, truck.m_state);
            Assert.True(Vector3.Distance(stop, truck.transform.position) < 0.01f);
            Assert.True(truck.trSand.gameObject.activeInHierarchy); // the sand shows as it is poured
            // The loop waits through Transport, Drift and Transport again, up to 900 steps for
            // each, and then the trail object must sit at the truck's position.
            foreach (TruckState state in new[] { TruckState.Transport, TruckState.Drift, TruckState.Transport })
                for (int i = 0; i < 900 && truck.m_state != state; i++) Engine.Step();
            Assert.True(Vector3.Distance(truck.transform.position, truck.trails.position) < 0.01f); // after two drifts
        }

        [Fact]
        public void Water_ships_stop_at_their_excavator_wherever_the_harbour_stands_and_a_refresh_leaves_one_set_of_markers()
        {
            Game.Boot();
            // Markers are PointData objects at the scene root. Their count must be the same after
            // two refreshes and a step, so a refresh replaces its markers instead of adding
            // another set.
            System.Func<int> markers = () => Object.FindObjectsOfType<PointData>().Count(p => p.transform.parent == null);
            int before = markers();
            GameObject.Find("World/GameModel/WaterArea").transform.position = new Vector3(10, 0, 5);
            OperationCenter.Instance.waterShipCtrl.RefreshTruck(); // as a Sand upgrade does: the ships start again
            OperationCenter.Instance.waterShipCtrl.RefreshTruck();
            TruckView ship = OperationCenter.Instance.waterShipCtrl.GetComponentInChildren<WaterShipView>();
            Transform excavator = ship.targetExcavator.transform;
            // Unlike a truck, a ship stops one unit past the offset along the excavator's forward
            // axis.
            Vector3 stop = excavator.position + ship.targetExcavator.offset + excavator.forward;
            Engine.Step();
            Assert.Equal(before, markers());
            for (int i = 0; i < 900 && ship.m_state != TruckState.Drift; i++) Engine.Step();
            Assert.True(Vector3.Distance(stop, ship.transform.position) < 0.01f);
        }

        [Fact]
        public void A_drag_pans_the_camera_and_zoom_sets_its_size_within_the_limits()
        {
            Game.Boot();
            Transform rig = GameObject.Find("CameraRig").transform;
            Camera camera = rig.GetComponentInChildren<Camera>();
            // Three seconds first let the rig settle, so the start position is not still moving.
            Engine.Run(3);
            Vector3 start = rig.position;
            Input.SetTouches(new Touch { deltaPosition = new Vector2(0, 100) }); // 100 px up: 2 units toward -x
            Engine.Run(3);
            // The third argument rounds both values to that many decimal places. 100 px giving 2
            // units is 0.02 units per pixel.
            Assert.Equal(start.x - 2, rig.position.x, 1);
            Input.SetTouches(new Touch { deltaPosition = new Vector2(-100000, 100000) }); // far past the corner
            Engine.Run(3);
            // A drag far past the corner is clamped on both axes, x at -28 and z at -12.
            Assert.Equal(-28f, rig.position.x, 1);
            Assert.Equal(-12f, rig.position.z, 1);

            Input.SetAxis("Mouse ScrollWheel", 0.1f);
            Engine.Step();
            // A scroll of 0.1 sets size 3. A scroll of 5 stops at the minimum of 2, and a later
            // scroll of -5 stops at the maximum of 4.5.
            Assert.Equal(3f, camera.orthographicSize, 3);
            Input.SetAxis("Mouse ScrollWheel", 5f);
            Engine.Step();
            Assert.Equal(2f, camera.orthographicSize, 3);
            // Before this move the touches were at -400 and 400, 800 px apart, and now they are
            // 600 px apart. That pinch takes the size from 2 to 4, which is 0.01 units per pixel.
            Input.SetTouches(new Touch { position = new Vector2(-300, 0), deltaPosition = new Vector2(100, 0) },
                new Touch { position = new Vector2(300, 0), deltaPosition = new Vector2(-100, 0) }); // 200 px closer: 2 units out
            Engine.Step();
            Assert.Equal(4f, camera.orthographicSize, 3);
            Input.SetAxis("Mouse ScrollWheel", -5f);
            Engine.Step();
            Assert.Equal(4.5f, camera.orthographicSize, 3);
        }

        [Fact]
        public void The_helicopter_is_the_aircraft_a_tap_while_it_visits_collects_its_reward_once()
        {
            Game.Boot();
            GameObject helicopter = GameObject.Find("World/GameModel/TruckArea/Office/Helicopter");
            Assert.True(helicopter.activeInHierarchy);
            // A tap before any aircraft visit must give no coins and open no reward window.
            Engine.Run(1); // it lands
            Engine.Click(helicopter);
            Engine.Step();
            Assert.Equal(0, CurrencyMgr.Instance.GetCoin()); // no aircraft visits: nothing
            Assert.Null(GameObject.Find("UIRoot/WindowLayer/ADRewardResultWindow"));

            NoAdsMgr.Instance.ADTicketCount = 1;
            // Running one second past the offline reward time, with a ticket held, must start an
            // aircraft visit, which showFly reports.
            Engine.Run(GlobalConfig.GetTime(GlobalData.GameBase.offLineRewardTime) + 1);
            Assert.True(ADUpMgr.Instance.showFly);
            Engine.Click(helicopter); // as the aircraft button: a ticket stands for the ad
            Engine.Step();
            Assert.Equal(0, NoAdsMgr.Instance.ADTicketCount);
            // The expected total is taken from the balance and CountFlyReward before OK is
            // pressed. After OK the balance must match it exactly, the helicopter must be gone and
            // showFly must be cleared.
            double coins = CurrencyMgr.Instance.GetCoin() + ADUpMgr.Instance.CountFlyReward();
            Assert.True(Engine.Click(GameObject.Find("UIRoot/WindowLayer/ADRewardResultWindow/BtnOK")));
            Assert.Equal(coins, CurrencyMgr.Instance.GetCoin());
            Assert.False(helicopter.activeInHierarchy); // it leaves
            Assert.False(ADUpMgr.Instance.showFly);
        }

        [Fact]
        public void Flying_coins_credit_the_gain_once_and_a_gain_of_0_credits_nothing()
        {
            Game.Boot();
            Transform layer = GameObject.Find("UIRoot/FlyIconLayer").transform;
            int landed = ActionManager.Instance.moneyFallCount;
            // The gain of 250 is credited at once, before any coin lands, and 15 icon objects
            // appear on the layer.
            GainCoinCtrl.Instance.ShowFlyEffect(250, Vector3.zero, new Vector3(0, 500, 0));
            Assert.Equal(250, CurrencyMgr.Instance.GetCoin());
            Assert.Equal(15, layer.childCount);
            Engine.Run(8); // all land and go back to the pool
            // After all the coins land, the balance is still 250 and moneyFallCount rose by 15,
            // one per icon, so landing is counted without crediting again.
            Assert.Equal(250, CurrencyMgr.Instance.GetCoin());
            Assert.Equal(landed + 15, ActionManager.Instance.moneyFallCount);
            // With 1 as the last argument, a gain of 100 brings the balance to 350 within two
            // seconds.
            GainCoinCtrl.Instance.ShowFlyEffect(100, Vector3.zero, Vector3.zero, 1);
            Engine.Run(2);
            Assert.Equal(350, CurrencyMgr.Instance.GetCoin());
            // A gain of 0 credits nothing. The layer keeps the same 15 pooled children, all
            // inactive, so no new icons were made.
            GainCoinCtrl.Instance.ShowFlyEffect(0, Vector3.zero, Vector3.zero);
            Engine.Run(2);
            Assert.Equal(350, CurrencyMgr.Instance.GetCoin());
            Assert.Equal(15, layer.childCount);
            Assert.DoesNotContain(layer.GetComponentsInChildren<UnityEngine.UI.Image>(), i => i.gameObject.activeSelf);
        }

        [Fact]
        public void The_camera_stays_where_LookToBuild_moves_it()
        {
            Game.Boot();
            Transform rig = GameObject.Find("CameraRig").transform;
            CameraCtrl.Instance.LookToBuild(new Vector3(-10f, 0f, 45.72f)); // moves to (-10, 4.29, 0)
            Engine.Run(4);
            Assert.Equal(-10f, rig.position.x, 1);
            Assert.Equal(4.29f, rig.position.y, 1);
            Assert.Equal(0f, rig.position.z, 1);
        }

        [Fact]
        public void A_landed_coin_rests_in_the_pool_and_nothing_moves_it_after()
        {
            Game.Boot();
            Transform layer = GameObject.Find("UIRoot/FlyIconLayer").transform;
            GainCoinCtrl.Instance.ShowFlyEffect(250, Vector3.zero, new Vector3(0, 500, 0));
            Transform[] coins = layer.GetComponentsInChildren<UnityEngine.UI.Image>().Select(i => i.transform).ToArray();
            Engine.Run(2); // each rises, waits and flies in 1.3 s
            Assert.DoesNotContain(coins, c => c.gameObject.activeSelf);
            // Positions recorded after landing must be unchanged six seconds later, so nothing
            // keeps moving a pooled coin.
            Vector3[] landed = coins.Select(c => c.position).ToArray();
            Engine.Run(6);
            Assert.Equal(landed, coins.Select(c => c.position).ToArray());
        }

        [Fact]
        public void A_tap_on_the_truck_area_opens_the_sand_upgrade_window()
        {
            Game.Boot();
            Assert.Null(GameObject.Find("UIRoot/WindowLayer/SandUpgradeWindow"));
            // The click must hit the office, and the window is looked for only after one step.
            Assert.True(Engine.Click(GameObject.Find("World/GameModel/TruckArea/Office")));
            Engine.Step();
            Assert.NotNull(GameObject.Find("UIRoot/WindowLayer/SandUpgradeWindow"));
        }

        [Fact]
        public void Coins_crossing_1_relay_the_trucks_and_leave_their_office_paths_and_points_as_they_were()
        {
            Game.Boot();
            Transform office = GameObject.Find("World/GameModel/TruckArea/Office").transform;
            System.Func<string, int> nodes = path => office.Find(path).GetComponent<SplineMesh.Spline>().nodes.Count;
            // The node counts of both office splines and the total PointData count are recorded
            // before the balance crosses 1 three times. They must be the same afterwards, so
            // relaying the trucks adds no nodes and no points.
            int left = nodes("MiddletoLefttop"), right = nodes("MiddletoRighttop");
            int points = Object.FindObjectsOfType<PointData>().Length;
            for (int i = 0; i < 3; i++)
            {
                CurrencyMgr.Instance.AddCoin(5); // 0 to 5 and back: each relays the trucks
                // Subtracting the current balance brings it to exactly 0, whatever the boot left.
                CurrencyMgr.Instance.AddCoin(-CurrencyMgr.Instance.GetCoin());
            }
            Assert.Equal(left, nodes("MiddletoLefttop"));
            Assert.Equal(right, nodes("MiddletoRighttop"));
            Assert.Equal(points, Object.FindObjectsOfType<PointData>().Length);
        }

        [Fact]
        public void After_the_trucks_are_recycled_a_truck_count_upgrade_still_adds_a_water_ship()
        {
            Game.Boot();
            TruckCtrl.Instance.Recycle();
            GameObject harbour = GameObject.Find("World/GameModel/WaterArea/Harbour");
            // The trucks were recycled, so the loop checks the TruckCount value rather than truck
            // objects; the harbour must still reach two active ships one step after it reaches 2.
            SandData data = SandMgr.Instance.GetData(SandDataType.TruckCount);
            while (data.GetValue() < 2) data.LvUp(true);
            Engine.Step();
            Assert.Equal(2, harbour.GetComponentsInChildren<WaterShipView>().Count(s => s.gameObject.activeInHierarchy));
        }

        [Fact]
        public void A_truck_point_lies_its_distance_along_its_office_leg_and_at_the_end_past_it()
        {
            Game.Boot();
            // MtoR at distance 0.5 gives progress 0.5 and x 0.5. RtoRtop at 5, past the end of its
            // leg, gives x 1, the end point. Transport has no office leg and gives null.
            PointData point = TruckCtrl.Instance.GetTruckPoint(TruckState.MtoR, 0.5f, out float progress);
            Assert.Equal(0.5f, progress, 2); // the leg is 1 long, along x
            Assert.Equal(0.5f, point.pos.x, 2);
            Assert.Equal(0.5f, TruckCtrl.Instance.GetTruckPoint(TruckState.RtoRtop, 0.5f, out progress).pos.x, 2);
            Assert.Equal(1f, TruckCtrl.Instance.GetTruckPoint(TruckState.RtoRtop, 5f, out progress).pos.x, 2);
            Assert.Null(TruckCtrl.Instance.GetTruckPoint(TruckState.Transport, 0.5f, out progress));
        }
    }
}
