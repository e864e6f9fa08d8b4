/*
 * Checks currency and income bookkeeping in a booted game by calling the managers directly and
 * recording what they broadcast on the Send bus. Listen registers a recorder for one message type
 * and hands its callback back through undo, so the test can unregister it when done.
 */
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
            // Coins are kept per world: world 2 starts at 0, the 7 added there stay with world 2,
            // and back in world 1 the balance is 250 - 50 = 200.
            Send.SendMsg(SendType.WorldChange, 2);
            Assert.Equal(0, CurrencyMgr.Instance.GetCoin());
            CurrencyMgr.Instance.AddCoin(7);
            Send.SendMsg(SendType.WorldChange, 1);
            Send.UnregisterMsg(SendType.GoldChange, undo[0]);
            Assert.Equal(200, CurrencyMgr.Instance.GetCoin());
            // Each change message carries the currency type, the old value and the new one: the
            // second GoldChange is Cash, 250 to 200, and the fourth is Diamond, 5 to 3.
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
            // Base income is 10 a second; a BrickPrice level makes it 15 (×1.5), and a
            // ProductSpeed level on top makes 16.5 (×1.1).
            Assert.Equal(10, MachineMgr.Instance.GetSecondIncome(), 4);
            CurrencyMgr.Instance.AddCoin(1000);
            OfficeMgr.Instance.GetData(OfficeDataType.BrickPrice).LvUp();
            Assert.Equal(15, MachineMgr.Instance.GetSecondIncome(), 4);
            MachineMgr.Instance.GetData(MachineDataType.ProductSpeed).LvUp();
            Assert.Equal(16.5, MachineMgr.Instance.GetSecondIncome(), 4);

            double coins = CurrencyMgr.Instance.GetCoin();
            // Gain(4) pays 60, which is 4 × 15, the income with the brick-price level but without
            // the product-speed factor.
            OfficeMgr.Instance.Gain(4, out double gain);
            Assert.Equal(60, gain);
            Assert.Equal(coins + 60, CurrencyMgr.Instance.GetCoin());

            List<BroadcastCallBack> undo = new List<BroadcastCallBack>();
            List<object[]> bricks = Listen(SendType.ProductItem, undo);
            // Two sand and three seconds of running give two ProductItem broadcasts and leave
            // machine 1 with no sand.
            MachineMgr.Instance.AddSand(2);
            Engine.Run(3f);
            Send.UnregisterMsg(SendType.ProductItem, undo[0]);
            Assert.Equal(2, bricks.Count);
            Assert.Equal(0, MachineMgr.Instance.GetInfo(1).SandCount);
        }
    }
}
