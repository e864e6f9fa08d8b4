/*
 * Checks that Game.Boot loads every reference table with known values in set rows, that an index
 * past a table's end gives null, and that a bad row is logged to RefTableManager.errors instead of
 * throwing.
 */
using System.Collections.Generic;
using Xunit;

namespace Security.Tests
{
    public class TableTests
    {
        [Fact]
        public void Every_table_is_loaded_at_boot()
        {
            Game.Boot();
            Assert.Equal(MachineDataType.ForkliftCount, RefMachine.GetRef(3).MachineDataType);
            Assert.Equal(20, RefMachine.GetRef(3).MaxLv);
            Assert.Equal(1.1, RefSandLvCost.GetRef(2).ExcavatorSpeed, 6);
            Assert.Equal(90, RefMachineLvCost.GetRef(2).cost);
            Assert.Equal(ChestRarity.Epic, RefChest.GetRef(3).ChestRarity);
            Assert.Equal(ManagerCardRarity.Rare, RefManagerCard.GetRef(3).Rarity);
            Assert.Equal(0.05f, RefManagerCardSkill.GetRef(1).LvMul);
            Assert.Equal(RewardType.Diamond, RefMission.GetRef(2).RewardType);
            Assert.Equal(ResearchArea.Sand, RefResearch.GetRef(3).ResearchArea);
            Assert.Equal(WorldType.Water, RefWorld.GetRef(2).WorldType);
            Assert.NotNull(RefOffice.GetRef(1));
            Assert.NotNull(RefOfficeLvCost.GetRef(20));
            Assert.NotNull(RefAutoArea.GetRef(2));
            Assert.NotNull(RefAutoAreaLvCost.GetRef(20));
            Assert.NotNull(RefSand.GetRef(4));
            Assert.NotNull(RefManagerCardLv.GetRef(15));
            // The level-cost table ends before 21, so GetRef gives null there.
            Assert.Null(RefMachineLvCost.GetRef(21));
            // The error list stays empty only when every table parsed.
            Assert.Empty(RefTableManager.Instance.errors);
        }

        [Fact]
        public void A_bad_row_is_reported_not_thrown()
        {
            Game.Boot();
            var row = new Dictionary<string, string> { { "Index", "7" }, { "MachineDataType", "NoSuchType" }, { "BaseCost", "lots" } };
            var machine = new RefMachine();
            // The row holds an unknown enum name and a non-numeric cost, and has no MaxLv column,
            // yet LoadByLine returns normally.
            machine.LoadByLine(row, 2);
            Assert.Equal(7, machine.Index);
            // The cost that can't be parsed is left at 0.
            Assert.Equal(0, machine.BaseCost);
            // The missing column is reported by its name.
            Assert.Contains(RefTableManager.Instance.errors, e => e.Contains("MaxLv") && e.Contains("not found"));
        }
    }
}
