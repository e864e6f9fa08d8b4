using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class AreaTests
    {
        private static List<object[]> Listen(SendType type, List<BroadcastCallBack> undo)
        {
            List<object[]> got = new List<object[]>();
            BroadcastCallBack cb = objs => got.Add(objs);
            Send.RegisterMsg(type, cb);
            undo.Add(cb);
            return got;
        }

        /// <summary>Upgrades with enough coins, checks level, price and message, then restarts.</summary>
        private static BaseDataInfo Upgrade(string save, BaseDataInfo data, SendType type, Func<BaseDataInfo> reload)
        {
            List<BroadcastCallBack> undo = new List<BroadcastCallBack>();
            List<object[]> sent = Listen(type, undo);
            int lv = data.Lv;
            double cost = data.GetCost();
            double coins = CurrencyMgr.Instance.GetCoin();
            Assert.True(cost > 0);
            Assert.True(data.CanUpgrade());

            data.LvUp();
            Send.UnregisterMsg(type, undo[0]);
            Assert.Equal(lv + 1, data.Lv);
            Assert.Equal(coins - cost, CurrencyMgr.Instance.GetCoin());
            Assert.Same(data, Assert.Single(sent)[0]);

            Engine.Quit();
            Game.Boot(save);
            Assert.Equal(lv + 1, reload().Lv);
            Assert.Equal(coins - cost, CurrencyMgr.Instance.GetCoin());
            return reload();
        }

        [Fact]
        public void A_machine_item_upgrade_pays_raises_the_level_and_is_kept()
        {
            string save = Game.Boot();
            CurrencyMgr.Instance.AddCoin(1000);
            MachineData data = MachineMgr.Instance.GetData(MachineDataType.ForkliftCapacity);
            Assert.Equal(5, data.GetValue());
            Assert.Equal(90, data.GetCost());
            data = (MachineData)Upgrade(save, data, SendType.MachineUpgrade, () => MachineMgr.Instance.GetData(MachineDataType.ForkliftCapacity));
            Assert.Equal(6, data.GetValue());
            Assert.Equal(135, data.GetCost());
        }

        [Fact]
        public void A_sand_item_upgrade_pays_raises_the_level_and_is_kept()
        {
            string save = Game.Boot();
            CurrencyMgr.Instance.AddCoin(1000);
            SandData data = SandMgr.Instance.GetData(SandDataType.ExcavatorCapacity);
            Assert.Equal(10, data.GetValue());
            data = (SandData)Upgrade(save, data, SendType.SandUpgrade, () => SandMgr.Instance.GetData(SandDataType.ExcavatorCapacity));
            Assert.Equal(12, data.GetValue());
            Assert.Equal(90, data.GetCost());
        }

        [Fact]
        public void An_office_item_upgrade_pays_raises_the_level_and_is_kept()
        {
            string save = Game.Boot();
            CurrencyMgr.Instance.AddCoin(1000);
            OfficeData data = OfficeMgr.Instance.GetData(OfficeDataType.BrickPrice);
            Assert.Equal(10, data.GetValue());
            data = (OfficeData)Upgrade(save, data, SendType.OfficeUpgrade, () => OfficeMgr.Instance.GetData(OfficeDataType.BrickPrice));
            Assert.Equal(15, data.GetValue());
            Assert.Equal(112, data.GetCost());
        }

        [Fact]
        public void An_auto_area_item_upgrade_pays_raises_the_level_and_is_kept()
        {
            string save = Game.Boot();
            CurrencyMgr.Instance.AddCoin(1000);
            AutoAreaData data = AutoAreaMgr.Instance.GetData(AutoAreaDataType.RigCapacity);
            Assert.Equal(5, data.GetValue());
            data = (AutoAreaData)Upgrade(save, data, SendType.AutoAreaUpgrade, () => AutoAreaMgr.Instance.GetData(AutoAreaDataType.RigCapacity));
            Assert.Equal(6, data.GetValue());
            Assert.Equal(180, data.GetCost());
        }

        [Fact]
        public void An_upgrade_is_refused_without_the_coins_and_at_max()
        {
            Game.Boot();
            List<BroadcastCallBack> undo = new List<BroadcastCallBack>();
            List<object[]> sent = Listen(SendType.SandUpgrade, undo);
            SandData data = SandMgr.Instance.GetData(SandDataType.TruckCount);
            Assert.False(data.CanUpgrade());
            data.LvUp();
            Assert.Equal(1, data.Lv);
            Assert.Equal(0, CurrencyMgr.Instance.GetCoin());
            Assert.Empty(sent);

            while (!data.IsMax())
                data.LvUp(true);
            Assert.Equal(20, data.Lv);
            Assert.Equal(19, sent.Count);
            CurrencyMgr.Instance.AddCoin(1e9);
            Assert.False(data.CanUpgrade());
            data.LvUp();
            data.LvUp(true);
            Send.UnregisterMsg(SendType.SandUpgrade, undo[0]);
            Assert.Equal(20, data.Lv);
            Assert.Equal(1e9, CurrencyMgr.Instance.GetCoin());
            Assert.Equal(19, sent.Count);
        }

        [Fact]
        public void Coins_per_world_and_diamonds_are_added_spent_sent_and_saved()
        {
            string save = Game.Boot();
            Assert.Equal(0, CurrencyMgr.Instance.GetCoin());
            Assert.Equal(0, CurrencyMgr.Instance.Diamond);
            List<BroadcastCallBack> undo = new List<BroadcastCallBack>();
            List<object[]> sent = Listen(SendType.GoldChange, undo);

            CurrencyMgr.Instance.AddCoin(250);
            CurrencyMgr.Instance.AddCoin(-50);
            CurrencyMgr.Instance.AddDiamond(5);
            CurrencyMgr.Instance.AddDiamond(-2);
            Send.SendMsg(SendType.WorldChange, 2);
            Assert.Equal(0, CurrencyMgr.Instance.GetCoin());
            CurrencyMgr.Instance.AddCoin(7);
            Send.SendMsg(SendType.WorldChange, 1);
            Send.UnregisterMsg(SendType.GoldChange, undo[0]);
            Assert.Equal(200, CurrencyMgr.Instance.GetCoin());
            Assert.Equal(new object[] { CurrencyType.Cash, 250.0, 200.0 }, sent[1]);
            Assert.Equal(new object[] { CurrencyType.Diamond, 5.0, 3.0 }, sent[3]);

            Engine.Quit();
            Game.Boot(save);
            Assert.Equal(200, CurrencyMgr.Instance.GetCoin());
            Assert.Equal(7, CurrencyMgr.Instance.GetInfo(2).coinValue);
            Assert.Equal(3, CurrencyMgr.Instance.Diamond);
        }

        [Fact]
        public void Income_follows_the_levels_and_the_machine_turns_sand_into_bricks()
        {
            Game.Boot();
            Assert.Equal(10, MachineMgr.Instance.GetSecondIncome(), 4);
            CurrencyMgr.Instance.AddCoin(1000);
            OfficeMgr.Instance.GetData(OfficeDataType.BrickPrice).LvUp();
            Assert.Equal(15, MachineMgr.Instance.GetSecondIncome(), 4);
            MachineMgr.Instance.GetData(MachineDataType.ProductSpeed).LvUp();
            Assert.Equal(16.5, MachineMgr.Instance.GetSecondIncome(), 4);

            double coins = CurrencyMgr.Instance.GetCoin();
            OfficeMgr.Instance.Gain(4, out double gain);
            Assert.Equal(60, gain);
            Assert.Equal(coins + 60, CurrencyMgr.Instance.GetCoin());

            List<BroadcastCallBack> undo = new List<BroadcastCallBack>();
            List<object[]> bricks = Listen(SendType.ProductItem, undo);
            MachineMgr.Instance.AddSand(2);
            Engine.Run(3f);
            Send.UnregisterMsg(SendType.ProductItem, undo[0]);
            Assert.Equal(2, bricks.Count);
            Assert.Equal(0, MachineMgr.Instance.GetInfo(1).SandCount);
        }
    }
}
