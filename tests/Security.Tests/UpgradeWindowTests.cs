/*
 * Drives the four upgrade windows the way a player would. For each window it checks what an
 * upgrade row shows, what a click on the row's button spends and broadcasts, and that the new
 * level comes back after a restart. Each test boots a fresh game. The string Game.Boot returns is
 * the save that a later Game.Boot(save) restores. A row is read through Row as one joined string,
 * so an expected value such as "Lv 1/20 | ForkliftCapacity: 5 | 90 | True" pins the level, value,
 * cost and button state together.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Security.Tests
{
    public class UpgradeWindowTests
    {
        private const string Machine = "UIRoot/WindowLayer/MachineUpgradeWindow/Upgrades/";
        private const string Sand = "UIRoot/WindowLayer/SandUpgradeWindow/Upgrades/";
        private const string Office = "UIRoot/WindowLayer/OfficeUpgradeWindow/ui/Mask/Content/";
        private const string AutoArea = "UIRoot/WindowLayer/AutoAreaUpgradeWindow/Upgrades/";

        /// <summary>Opens a window as its opener does: a tap on its area in the world, else the UIManager call.</summary>
        private static void Open(string path)
        {
            if (path.StartsWith("World/"))
                Click(path);
            else
                UIManager.Instance.Open(path, LayerEnum.WindowLayer);
            Engine.Step();
        }

        private static void Click(string path)
        {
            // Assert.True needs Engine.Click to return true, so a click that fails stops the test
            // and names the path in the message.
            Assert.True(Engine.Click(GameObject.Find(path)), "nothing to click at " + path);
            Engine.Step();
        }

        /// <summary>What the row shows: level, description with value, cost, and whether its button works.</summary>
        private static string Row(string row)
        {
            Transform tr = GameObject.Find(row).transform;
            // The bool interactable joins as True or False, which is why every expected row string
            // ends in one of them.
            return string.Join(" | ", tr.Find("TxtLv").GetComponent<Text>().text, tr.Find("TxtDesc").GetComponent<Text>().text,
                tr.Find("BtnUpgrade/TxtCost").GetComponent<Text>().text, tr.Find("BtnUpgrade").GetComponent<Button>().interactable);
        }

        /// <summary>With 1000 coins, the row's button upgrades the item once: row, coins, message, and the level after a restart.</summary>
        private static void UpgradeThroughRow(string window, string row, SendType type, Func<BaseDataInfo> data, string before, string after)
        {
            string save = Game.Boot();
            CurrencyMgr.Instance.AddCoin(1000);
            Open(window);
            Assert.Equal(before, Row(row));
            // The cost is read before the click, so it is the level-1 price that the coin check
            // below expects to be taken.
            double cost = data().GetCost();
            List<object[]> sent = new List<object[]>();
            // Listening to this message type only around the click captures just the broadcasts
            // the click makes.
            BroadcastCallBack listen = objs => sent.Add(objs);
            Send.RegisterMsg(type, listen);
            Click(row + "/BtnUpgrade");
            // The listener is removed before any assert runs, so a failing assert does not leave
            // it registered.
            Send.UnregisterMsg(type, listen);
            // Exactly one message must arrive, and its first argument must be the very data object
            // the manager returns (reference equality, not an equal copy).
            Assert.Same(data(), Assert.Single(sent)[0]);
            // With 1000 coins and a cost of 90, for example, 910 must remain.
            Assert.Equal(1000 - cost, CurrencyMgr.Instance.GetCoin());
            Assert.Equal(after, Row(row));

            // Booting again from the save and reopening the window must show the after string, so
            // the new level reaches whatever that save restores.
            Engine.Quit();
            Game.Boot(save);
            Open(window);
            Assert.Equal(after, Row(row));
        }

        [Fact]
        public void A_machine_item_is_upgraded_through_its_row()
        {
            // In these expected rows each next cost is half again the last: 90 to 135, 60 to 90
            // and 120 to 180, while the office's 112.5 shows as 112.
            UpgradeThroughRow(Path.MachineUpgradeWindow, Machine + "Item3", SendType.MachineUpgrade,
                () => MachineMgr.Instance.GetData(MachineDataType.ForkliftCapacity),
                "Lv 1/20 | ForkliftCapacity: 5 | 90 | True", "Lv 2/20 | ForkliftCapacity: 6 | 135 | True");
        }

        [Fact]
        public void A_sand_item_is_upgraded_through_its_row()
        {
            UpgradeThroughRow(Path.SandUpgradeWindow, Sand + "Item2", SendType.SandUpgrade,
                () => SandMgr.Instance.GetData(SandDataType.ExcavatorCapacity),
                "Lv 1/20 | ExcavatorCapacity: 10 | 60 | True", "Lv 2/20 | ExcavatorCapacity: 12 | 90 | True");
        }

        [Fact]
        public void An_office_item_is_upgraded_through_its_row_of_the_window_a_tap_on_the_office_opens()
        {
            // The office and auto area windows open by tapping their world objects, so this path
            // goes through Click and fails if the tap hits nothing.
            UpgradeThroughRow("World/GameModel/OfficeArea", Office + "Item1", SendType.OfficeUpgrade,
                () => OfficeMgr.Instance.GetData(OfficeDataType.BrickPrice),
                "Lv 1/20 | BrickPrice: 10 | 75 | True", "Lv 2/20 | BrickPrice: 15 | 112 | True");
        }

        [Fact]
        public void An_auto_area_item_is_upgraded_through_its_row_of_the_window_a_tap_on_the_area_opens()
        {
            UpgradeThroughRow("World/GameModel/AutoArea", AutoArea + "Item1", SendType.AutoAreaUpgrade,
                () => AutoAreaMgr.Instance.GetData(AutoAreaDataType.RigCapacity),
                "Lv 1/20 | RigCapacity: 5 | 120 | True", "Lv 2/20 | RigCapacity: 6 | 180 | True");
        }

        [Fact]
        public void Without_the_coins_or_at_max_the_button_is_disabled_and_a_click_changes_nothing()
        {
            // No coins are added here, so the 60 cost cannot be paid and the button starts
            // disabled.
            Game.Boot();
            Open(Path.SandUpgradeWindow);
            string row = Sand + "Item3";
            Assert.Equal("Lv 1/20 | TruckCount: 1 | 60 | False", Row(row));
            Click(row + "/BtnUpgrade");
            Assert.Equal("Lv 1/20 | TruckCount: 1 | 60 | False", Row(row));

            SandData data = SandMgr.Instance.GetData(SandDataType.TruckCount);
            // The coins are added only after the levels are raised, so the final balance must
            // still be exactly 1e9 if the click at max takes nothing.
            while (!data.IsMax())
                data.LvUp(true);
            CurrencyMgr.Instance.AddCoin(1e9);
            // At level 20 the cost text turns to MAX, and the button stays disabled even with
            // plenty of coins.
            Assert.Equal("Lv 20/20 | TruckCount: 5 | MAX | False", Row(row));
            Click(row + "/BtnUpgrade");
            Assert.Equal(20, data.Lv);
            Assert.Equal(1e9, CurrencyMgr.Instance.GetCoin());
        }

        [Fact]
        public void The_buttons_follow_the_coins_while_the_window_is_open()
        {
            Game.Boot();
            Open(Path.MachineUpgradeWindow);
            string row = Machine + "Item0";
            // Nothing reopens the window between these checks, so the button must follow each
            // balance change while the window is open. At 90 coins it turns on and at 89 it turns
            // off, so a balance equal to the cost is enough.
            Assert.False(GameObject.Find(row + "/BtnUpgrade").GetComponent<Button>().interactable);
            CurrencyMgr.Instance.AddCoin(90);
            Assert.True(GameObject.Find(row + "/BtnUpgrade").GetComponent<Button>().interactable);
            CurrencyMgr.Instance.AddCoin(-1);
            Assert.False(GameObject.Find(row + "/BtnUpgrade").GetComponent<Button>().interactable);
        }
    }
}
