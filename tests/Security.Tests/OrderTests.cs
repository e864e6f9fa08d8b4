/*
 * Tests of building orders. An order is accepted through the building's button and the order
 * window, forklifts then deliver bricks to its building, and completion pays the reward once and
 * rolls a new order. Other checks cover paid refreshes, unpaid timeouts, the building and
 * main-screen progress displays, and an order train set aside from the waiting trains. Count and
 * Gains subscribe to Send messages only while an action runs. Restart tests send OnApplicationQuit
 * to Launch and boot from the same save to check what is kept.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class OrderTests
    {
        private const string Building = "World/GameModel/BuildingArea/Building/";
        private const string Window = "UIRoot/WindowLayer/OrderWindow/ui/";

        /// <summary>
        /// Order 1 is looked up on every access, so it reflects the current game and any newly
        /// rolled order.
        /// </summary>
        private static OrderInfo Order
        {
            get { return OrderMgr.Instance.GetOrderInfo(1); }
        }

        private static GameObject Model
        {
            // transform.Find is used because it also finds an inactive child, while
            // GameObject.Find returns only active objects and would miss the hidden model.
            get { return GameObject.Find("World/GameModel/BuildingArea/Building").transform.Find("Model").gameObject; }
        }

        private static void Click(string path)
        {
            Assert.True(Engine.Click(GameObject.Find(path)), "nothing to click at " + path);
        }

        /// <summary>The player taps the building's order button and accepts the order.</summary>
        private static void Accept()
        {
            // The building's button opens the order window, and the accept click must leave the
            // order running.
            Click(Building + "PieceTr/BtnFinsh");
            Click(Window + "modelAccept/btnAccept");
            Assert.Equal(OrderState.Doing, Order.State);
        }

        /// <summary>Counts the messages of a type sent while an action runs.</summary>
        private static int Count(SendType type, System.Action action)
        {
            int count = 0;
            // Counts every message of the type, whatever its arguments.
            BroadcastCallBack cb = objs => count++;
            Send.RegisterMsg(type, cb);
            action();
            Send.UnregisterMsg(type, cb);
            return count;
        }

        /// <summary>The coin gains made while an action runs.</summary>
        private static List<double> Gains(System.Action action)
        {
            List<double> gains = new List<double>();
            // Each GoldChange records the new balance minus the old one, for example 150 minus 100
            // gives 50; the casts throw if the arguments are not boxed doubles.
            BroadcastCallBack gold = objs => gains.Add((double)objs[2] - (double)objs[1]);
            Send.RegisterMsg(SendType.GoldChange, gold);
            action();
            Send.UnregisterMsg(SendType.GoldChange, gold);
            return gains;
        }

        [Fact]
        public void Accepted_order_runs_its_building_shows_and_forklifts_deliver_bricks_there()
        {
            Game.Boot();
            // The building model stays hidden until an order is accepted.
            Assert.False(Model.activeSelf);
            Accept();
            Assert.True(Model.activeSelf);
            // The step is read before delivery, so the check below can show that each delivered
            // brick adds one to it.
            int step = BuildingMgr.Instance.GetInfo(1, Order.OrderBuildingID).BuildingStep;
            Engine.Run(25);
            Assert.True(Order.CurBrick > 0);
            // The progress label reads current bricks, a slash, then the target.
            Assert.Equal(Order.CurBrick + "/" + Order.Target, GameObject.Find(Building + "TxtProgress").GetComponent<TMPro.TextMeshPro>().text);
            Assert.Equal(step + Order.CurBrick, BuildingMgr.Instance.GetInfo(1, Order.OrderBuildingID).BuildingStep);
            Assert.True(Order.RemainTime < Order.TargetTime);

            // No ad is ready: the ad button says so and adds no time.
            int remain = Order.RemainTime;
            Click(Building + "PieceTr/BtnFinsh");
            Click(Window + "modelDoOrder/btnAd");
            // With no ad ready, the button's label reads "No Ads" and the remaining time is
            // unchanged.
            Assert.Equal("No Ads", GameObject.Find(Window + "modelDoOrder/btnAd/txtAdRewardMin").GetComponent<UnityEngine.UI.Text>().text);
            Assert.Equal(remain, Order.RemainTime);
            Click(Window + "btnClose");
        }

        [Fact]
        public void Completed_order_pays_once_rolls_a_new_one_and_its_construction_is_kept()
        {
            string save = Game.Boot();
            Accept();
            int building = Order.OrderBuildingID, reward = Order.TargetReward;
            // One brick short of the target, so the next delivery completes the order.
            Order.CurBrick = Order.Target - 1; // one load short
            int completed = 0;
            // Gains and Count are nested so both watch the same steps: one collects coin changes
            // and the other counts completions.
            List<double> gains = Gains(() => completed = Count(SendType.OrderComplete, () =>
            {
                // Steps up to 900 frames and stops once the order leaves Doing.
                for (int i = 0; i < 900 && Order.State == OrderState.Doing; i++)
                    Engine.Step();
            }));
            Assert.Equal(1, completed);
            // Exactly one coin gain may equal the reward; other gains, such as train sales, are
            // ignored.
            Assert.Single(gains.FindAll(g => g == reward));
            Assert.Equal(OrderState.Idle, Order.State);
            Assert.Equal(0, Order.CurBrick);
            int step = BuildingMgr.Instance.GetInfo(1, building).BuildingStep;
            Assert.True(step > 0);

            // SendMessage calls Launch's OnApplicationQuit method by name, letting the quit path
            // run before booting again from the same save.
            Launch.Instance.SendMessage("OnApplicationQuit");
            Game.Boot(save);
            Assert.Equal(step, BuildingMgr.Instance.GetInfo(1, building).BuildingStep);
            Assert.Equal(OrderState.Idle, Order.State);
        }

        [Fact]
        public void Refresh_takes_its_cost_and_rolls_a_new_order_only_with_enough_coins()
        {
            Game.Boot();
            // With no coins, a refresh must not send OrderStateChange or take anything.
            CurrencyMgr.Instance.AddCoin(-CurrencyMgr.Instance.GetCoin());
            Click(Building + "PieceTr/BtnFinsh");
            Assert.Equal(0, Count(SendType.OrderStateChange, () => Click(Window + "modelAccept/btnRefresh")));
            Assert.Equal(0, CurrencyMgr.Instance.GetCoin());

            // The refresh cost plus 50 must leave exactly 50 after one refresh.
            CurrencyMgr.Instance.AddCoin(OrderMgr.refreshCost + 50);
            Assert.Equal(1, Count(SendType.OrderStateChange, () => Click(Window + "modelAccept/btnRefresh")));
            Assert.Equal(50, CurrencyMgr.Instance.GetCoin());
            Assert.Equal(OrderState.Idle, Order.State);
            // The window's brick count must show the new order's target.
            Assert.Equal(Order.Target.ToString(), GameObject.Find(Window + "modelAccept/imgMsgBg/imgBrickCount/txtBrick").GetComponent<UnityEngine.UI.Text>().text);
            Click(Window + "btnClose");
        }

        [Fact]
        public void Order_that_runs_out_ends_without_reward()
        {
            Game.Boot();
            // Without sand no bricks reach the building, so the order cannot complete before it
            // runs out.
            MachineMgr.Instance.GetInfo(1).SandCount = 0;
            Accept();
            // Two seconds remain, and the three-second run below passes the end.
            Order.RemainTime = 2; // near its end
            int outTime = 0;
            // Both counts cover the same run: exactly one timeout and no completion.
            int completed = Count(SendType.OrderComplete, () => outTime = Count(SendType.OrderOutTime, () => Engine.Run(3)));
            Assert.Equal(1, outTime);
            Assert.Equal(0, completed);
            Assert.Equal(OrderState.Idle, Order.State);
            Assert.False(Model.activeSelf);
        }

        [Fact]
        public void The_building_shows_its_order_progress_in_percent_and_a_locked_areas_price()
        {
            Game.Boot();
            Transform building = GameObject.Find("World/GameModel/BuildingArea/Building").transform;
            Accept();
            // Target / 2 uses integer division; with an even target the label reads 50%.
            Order.AddBrick(Order.Target / 2); // a forklift's delivery: half done
            Assert.Equal("50%", building.Find("RelativeUI/BuildingUI/SliderProgress/TxtProgress").GetComponent<UnityEngine.UI.Text>().text);

            BuildingView view = building.GetComponent<BuildingView>();
            GameObject unlock = building.Find("RelativeUI/UnLockUI").gameObject;
            // Setting a cost on the current area and refreshing must show the unlock panel with
            // that price.
            view.curArea.cost = 500; // still locked, with a price
            view.RefreshUnlock();
            Assert.True(unlock.activeSelf);
            Assert.Equal("500", unlock.transform.Find("BgUnlock/TxtUnlockCost").GetComponent<UnityEngine.UI.Text>().text);
            // After CheckUnlock and a refresh, the unlock panel must be hidden.
            AreaManager.Instance.CheckUnlock(view.curArea);
            view.RefreshUnlock();
            Assert.False(unlock.activeSelf);
        }

        /// <summary>
        /// Creates a named child under the parent, adding the component type only when one is
        /// given.
        /// </summary>
        private static GameObject Child(GameObject parent, string name, System.Type type = null)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent.transform);
            if (type != null) go.AddComponent(type);
            return go;
        }

        [Fact]
        public void Main_screen_order_panel_shows_the_running_order_and_opens_its_window()
        {
            Game.Boot();
            // The main screen's OrderPanel child, set up the way BattleWindow does it.
            GameObject window = new GameObject("BattleWindow");
            GameObject panel = Child(window, "OrderPanel", typeof(UnityEngine.UI.Button));
            Child(panel, "imgTip", typeof(UnityEngine.UI.Image));
            Child(panel, "imgStateBG", typeof(UnityEngine.UI.Image));
            GameObject state = Child(panel, "stateTr");
            UnityEngine.UI.Text txtProgress = Child(state, "txtProgress", typeof(UnityEngine.UI.Text)).GetComponent<UnityEngine.UI.Text>();
            Child(state, "txtTime", typeof(UnityEngine.UI.Text));
            Child(state, "imgProgress", typeof(UnityEngine.UI.Image));
            Child(state, "imgLight", typeof(UnityEngine.UI.Image));
            OrderPanel orderPanel = window.transform.Find("OrderPanel").gameObject.AddComponent<OrderPanel>();
            orderPanel.Init(window);
            // With no running order, the progress group stays hidden.
            Assert.False(state.activeSelf);

            // The hand-built panel has a Button, so clicking it must open the order window.
            Click("BattleWindow/OrderPanel");
            Click(Window + "modelAccept/btnAccept");
            // After accepting, 1.5 seconds give the panel time to refresh and show the running
            // order.
            Engine.Run(1.5f);
            Assert.True(state.activeSelf);
            // The panel shows the bricks still missing with a leading minus; for example target 40
            // and 10 delivered gives "-30".
            Assert.Equal("-" + (Order.Target - Order.CurBrick), txtProgress.text);
            orderPanel.ClearMsg();
        }

        private static TrainCtrlView Trains
        {
            get { return GameObject.Find("World/GameModel/MachineArea/TrainLine/Trains").GetComponent<TrainCtrlView>(); }
        }

        /// <summary>The trains waiting at the machine, the order train aside.</summary>
        private static List<TrainView> Waiting()
        {
            List<TrainView> list = new List<TrainView>();
            // Asks for trains at index 0, 1, 2 and so on until the lookup returns null, so the
            // list stops at the first gap.
            for (int i = 0; Trains.GetTrainView(i) != null; i++)
                list.Add(Trains.GetTrainView(i));
            return list;
        }

        private static string Text(string path)
        {
            return GameObject.Find(Window + path).GetComponent<UnityEngine.UI.Text>().text;
        }

        [Fact]
        public void Each_waiting_train_stands_at_its_own_slot_from_the_start()
        {
            Game.Boot();
            List<TrainView> trains = Waiting();
            Assert.Equal(3, trains.Count);
            for (int i = 0; i < trains.Count; i++)
                Assert.Equal(GameObject.Find("World/GameModel/MachineArea/TrainLine/Point_" + i).transform.position, trains[i].go.transform.position);
        }

        [Fact]
        public void After_play_an_order_is_accepted_delivered_at_its_building_and_paid_once()
        {
            Game.Boot();
            // A minute of play fills the trains with bricks before the order starts.
            Engine.Run(60);
            Assert.Contains(Waiting(), t => t.brickTypeID > 0); // trains hold bricks
            Accept();
            // Accepting closes the order window.
            Assert.Null(GameObject.Find("UIRoot/WindowLayer/OrderWindow"));
            int building = Order.OrderBuildingID, reward = Order.TargetReward;
            List<double> gains = Gains(() =>
            {
                // Steps up to 3600 frames, stopping when the order leaves Doing.
                for (int i = 0; i < 3600 && Order.State == OrderState.Doing; i++)
                    Engine.Step();
            });
            Assert.Equal(OrderState.Idle, Order.State); // done, and the next one waits
            Assert.Single(gains.FindAll(g => g == reward));
            Assert.True(BuildingMgr.Instance.GetInfo(1, building).BuildingStep > 0);
        }

        [Fact]
        public void After_play_a_refreshed_order_runs_at_the_building_the_window_shows()
        {
            Game.Boot();
            Engine.Run(60);
            // Twenty refreshes' worth of coins, for the loop below that refreshes until the
            // order's building changes.
            CurrencyMgr.Instance.AddCoin(OrderMgr.refreshCost * 20);
            Click(Building + "PieceTr/BtnFinsh");
            int shown = Order.OrderBuildingID;
            for (int i = 0; i < 20 && Order.OrderBuildingID == shown; i++)
                Click(Window + "modelAccept/btnRefresh");
            Assert.NotEqual(shown, Order.OrderBuildingID);
            // The description is read before accepting, so the check below ties what the window
            // showed to the building that then runs.
            string desc = Text("modelAccept/imgMsgBg/txtDesc");
            Click(Window + "modelAccept/btnAccept");
            Assert.EndsWith("#" + Order.OrderBuildingID, desc);
            Assert.NotEqual(shown, Order.OrderBuildingID);
        }

        [Fact]
        public void The_order_train_stands_aside_while_the_order_runs_and_joins_the_trains_when_it_ends()
        {
            Game.Boot();
            Engine.Run(40);
            // Before the order, no order train is set aside and three trains wait.
            Assert.False(TrackAnchorMgr.INS.UserModel.IsOrder(1));
            Assert.Equal(3, Waiting().Count);
            Accept();
            Engine.Step();
            Assert.True(TrackAnchorMgr.INS.UserModel.IsOrder(1));
            Assert.True(Trains.inOrder);
            // Once the order starts, two trains wait, while three train clones still exist; the
            // third is the order train standing aside.
            Assert.Equal(2, Waiting().Count);
            Assert.Equal(3, Trains.GetComponentsInChildren<Transform>().Count(t => t.name == "TrainView(Clone)")); // and the order train
            // One second remains, and the two-second run lets it expire, which must put the order
            // train back among the waiting trains.
            Order.RemainTime = 1;
            Engine.Run(2); // it runs out
            Assert.False(TrackAnchorMgr.INS.UserModel.IsOrder(1));
            Assert.False(Trains.inOrder);
            Assert.Equal(3, Waiting().Count);
            double coins = CurrencyMgr.Instance.GetCoin();
            // Twenty more seconds must raise the balance through train sales.
            Engine.Run(20);
            Assert.True(CurrencyMgr.Instance.GetCoin() > coins); // the forklifts sell on the trains
        }

        [Fact]
        public void An_order_running_at_start_has_its_order_train_aside_from_the_first_frame()
        {
            string save = Game.Boot();
            Accept();
            Engine.Step();
            Launch.Instance.SendMessage("OnApplicationQuit");
            // Booting from a save with an order running must set the order train aside before any
            // step runs.
            Game.Boot(save);
            Assert.True(TrackAnchorMgr.INS.UserModel.IsOrder(1));
            Assert.True(Trains.inOrder);
            Assert.Equal(2, Waiting().Count);
        }

        [Fact]
        public void The_finish_label_shows_what_a_tap_charges_also_after_a_restart()
        {
            string save = Game.Boot();
            Accept();
            Engine.Run(5);
            Launch.Instance.SendMessage("OnApplicationQuit");
            Game.Boot(save);
            CurrencyMgr.Instance.AddCoin(10000);
            Click(Building + "PieceTr/BtnFinsh");
            // Finishing costs two coins per remaining second; for example 100 seconds left reads
            // "Finish200".
            Assert.Equal("Finish" + Order.RemainTime * 2, Text("modelDoOrder/btnReward/Text"));
            Engine.Run(3);
            string label = Text("modelDoOrder/btnReward/Text");
            // The balance before the tap plus the reward, minus the balance after, is what the tap
            // charged; for example 10000 plus 500 minus 10310 is 190, which must equal the label's
            // number.
            double coins = CurrencyMgr.Instance.GetCoin() + Order.TargetReward; // finishing pays the reward
            Click(Window + "modelDoOrder/btnReward");
            Assert.Equal(label, "Finish" + (coins - CurrencyMgr.Instance.GetCoin()));
            Click(Window + "btnClose");
        }
    }
}
