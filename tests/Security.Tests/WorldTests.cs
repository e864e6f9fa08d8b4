using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class WorldTests
    {
        /// <summary>Sand delivered to a world's machine in the given time: its stock's rise plus what it made into bricks.</summary>
        private static int Hauled(int worldID, float seconds)
        {
            MachineInfo machine = MachineMgr.Instance.GetInfo(worldID);
            int before = machine.SandCount, made = 0;
            BroadcastCallBack product = objs => { if ((int)objs[0] == worldID) made++; };
            Send.RegisterMsg(SendType.ProductItem, product);
            Engine.Run(seconds);
            Send.UnregisterMsg(SendType.ProductItem, product);
            return machine.SandCount - before + made;
        }

        /// <summary>A fresh game with a sand item raised (free) to a level, then 30 s of hauling.</summary>
        private static int HauledAtLevel(SandDataType type, int lv)
        {
            Game.Boot();
            SandData data = SandMgr.Instance.GetData(type);
            while (data.Lv < lv) data.LvUp(true);
            return Hauled(1, 30);
        }

        [Fact]
        public void Trucks_haul_sand_from_the_excavators_to_the_machine_and_upgrades_make_more_arrive()
        {
            int hauled = HauledAtLevel(SandDataType.TruckCount, 1);
            Assert.True(hauled > 0);
            Assert.Equal(0, hauled % 10); // whole truck loads of a full excavator (capacity 10)
            Assert.True(HauledAtLevel(SandDataType.TruckCount, 5) > hauled);
            Assert.True(HauledAtLevel(SandDataType.ExcavatorSpeed, 10) > hauled);
        }
    }
}
