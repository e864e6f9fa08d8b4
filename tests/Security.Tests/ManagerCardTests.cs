/*
 * Tests of manager cards: chests from the shop pay coins and card pieces, diamond chests need
 * enough diamonds, and a card in a slot raises the values an upgrade window shows. They also cover
 * card level-ups that spend pieces and extra slots bought with coins. Helpers open windows through
 * UIManager, click by scene path and read Text components. Several tests end the game with
 * Engine.Quit and boot again from the same save to prove slots and cards were stored.
 */
using System;
using System.Collections.Generic;
using Dill.PlayingUI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Security.Tests
{
    public class ManagerCardTests
    {
        private const string Shop = "UIRoot/WindowLayer/ShopWindow/ChestPanel/ItemParent/";
        private const string Window = "UIRoot/WindowLayer/ChestWindow";
        private const string Machine = "UIRoot/WindowLayer/MachineUpgradeWindow/";

        /// <summary>The shop window, whose chest section lists the chests.</summary>
        private static void OpenShop()
        {
            // One step after opening lets the window build its children before tests look them up
            // by path.
            UIManager.Instance.Open(Path.ShopWindow, LayerEnum.WindowLayer);
            Engine.Step();
        }

        private static bool Click(string path)
        {
            bool clicked = Engine.Click(GameObject.Find(path));
            // Running 0.2 seconds after each click gives the opened or refreshed window time to
            // appear; the return value is whether the click hit anything.
            Engine.Run(0.2f);
            return clicked;
        }

        private static string Text(string path)
        {
            return GameObject.Find(path).GetComponent<Text>().text;
        }

        /// <summary>The texts of the reward cells the chest window shows.</summary>
        private static List<string> Rewards()
        {
            // Only active cells are read, in child order, so reward cells the window left hidden
            // do not add entries.
            List<string> list = new List<string>();
            Transform cells = GameObject.Find(Window + "/Rewards").transform;
            for (int i = 0; i < cells.childCount; i++)
                if (cells.GetChild(i).gameObject.activeSelf)
                    list.Add(cells.GetChild(i).Find("TxtReward").GetComponent<Text>().text);
            return list;
        }

        /// <summary>
        /// Adds up the pieces of every card of the given rarity, so the result does not depend on
        /// which card a chest picked.
        /// </summary>
        private static int Pieces(ManagerCardRarity rarity)
        {
            int count = 0;
            foreach (ManagerCardInfo card in ManagerCardMgr.Instance.GetAll())
                if (card.refCard.Rarity == rarity)
                    count += card.Piece;
            return count;
        }

        /// <summary>Opens the machine window on its Managers tab.</summary>
        private static void OpenManagers()
        {
            UIManager.Instance.Open(Path.MachineUpgradeWindow, LayerEnum.WindowLayer);
            // The window opens on another tab, so BtnManager is clicked to reach the slots.
            Click(Machine + "BtnManager");
        }

        /// <summary>The machine window's row for the forklift capacity as the reopened window shows it; back on the Managers tab after.</summary>
        private static string ForkliftCapacity()
        {
            // Opening the window again makes the row show its current value; the click afterwards
            // returns to the Managers tab so callers can keep clicking slots.
            UIManager.Instance.Open(Path.MachineUpgradeWindow, LayerEnum.WindowLayer);
            string text = Text(Machine + "Upgrades/Item3/TxtDesc");
            Click(Machine + "BtnManager");
            return text;
        }

        [Fact]
        public void A_free_chest_opens_twice_a_day()
        {
            Game.Boot();
            OpenShop();
            // The chest's cash is sixty seconds of income, so a zero income would make the cash
            // checks meaningless.
            double income = MachineMgr.Instance.GetSecondIncome();
            Assert.True(income > 0);
            Assert.Equal("x2", Text(Shop + "Free/ImgIcon/TxtMul"));
            Assert.True(Click(Shop + "Free/BtnOpen"));
            // F0 rounds to a whole number; for example an income of 2.5 per second gives "X150".
            string cash = "X" + (60 * income).ToString("F0");
            Assert.Equal(new[] { cash, "X2" }, Rewards());
            // The balance must equal the sixty seconds of income, compared to three decimal
            // places.
            Assert.Equal(60 * income, CurrencyMgr.Instance.GetCoin(), 3);
            Assert.Equal(2, Pieces(ManagerCardRarity.Common));
            Assert.Equal(1, ManagerCardMgr.Instance.curMgrCardCount);
            Assert.Equal("x1", Text(Shop + "Free/ImgIcon/TxtMul"));

            // Once the chest window is closed, a second free open is allowed and spends the last
            // free count, bringing the common pieces to 4.
            Assert.True(Click(Window + "/BtnClose"));
            Assert.Null(GameObject.Find(Window));
            Assert.True(Click(Shop + "Free/BtnOpen"));
            Assert.Equal(0, ChestMgr.Instance.FreeCount);
            Assert.Equal(4, Pieces(ManagerCardRarity.Common));
            Click(Window + "/BtnClose");
            // A third open must fail and change nothing, and the time-lock overlay must be shown.
            Assert.False(Click(Shop + "Free/BtnOpen"));
            Assert.Equal(0, ChestMgr.Instance.FreeCount);
            Assert.Equal(4, Pieces(ManagerCardRarity.Common));
            Assert.NotNull(GameObject.Find(Shop + "Free/TimeLock"));
            // No ad is ready, so the ad button opens nothing.
            Assert.True(Click(Shop + "Free/BtnAD"));
            Assert.Null(GameObject.Find(Window));
            Assert.Equal(4, Pieces(ManagerCardRarity.Common));

            // The free chests come back 24 h after the last refill; the open shop's countdown sees it.
            ChestMgr.Instance.LastDate = DateTime.Now.AddHours(-25).ToFileTime();
            Engine.Run(1.1f);
            Assert.Equal(2, ChestMgr.Instance.FreeCount);
            Assert.Equal("x2", Text(Shop + "Free/ImgIcon/TxtMul"));
            Assert.Null(GameObject.Find(Shop + "Free/TimeLock"));
        }

        [Fact]
        public void A_chest_is_bought_with_diamonds_only_when_there_are_enough()
        {
            Game.Boot();
            OpenShop();
            // 60 diamonds buy one rare chest and leave 10, which is too few for the second try
            // below.
            CurrencyMgr.Instance.AddDiamond(60);
            Assert.True(Click(Shop + "Rare/ImgShop"));
            Assert.Equal(10, CurrencyMgr.Instance.Diamond);
            Assert.Equal(3, Rewards().Count);
            // Card 3 is the one the rare chest is expected to unlock, with 4 pieces after one
            // chest.
            ManagerCardInfo max = ManagerCardMgr.Instance.GetCardInfo(3);
            Assert.True(max.IsUnlock);
            Assert.Equal(4, max.Piece);

            Click(Window + "/BtnClose");
            Click(Shop + "Rare/ImgShop");
            Assert.Equal(10, CurrencyMgr.Instance.Diamond);
            Assert.Equal(4, max.Piece);
            Assert.Null(GameObject.Find(Window));
        }

        [Fact]
        public void A_manager_in_a_slot_raises_the_area_value_until_taken_off()
        {
            string save = Game.Boot();
            // GetCard grants card 3 directly, skipping the shop.
            ManagerCardMgr.Instance.GetCard(ManagerCardMgr.Instance.GetCardInfo(3));
            OpenManagers();
            // The forklift capacity row reads 5 before the card and 6.6 with it in the slot, a
            // factor of 1.32.
            Assert.Equal("ForkliftCapacity: 5", ForkliftCapacity());
            Assert.NotNull(GameObject.Find(Machine + "Managers/Slot0/AddMgr"));
            // Clicking an empty slot puts the owned card in it and shows its level there.
            Click(Machine + "Managers/Slot0");
            Assert.Equal("Max Lv 1", Text(Machine + "Managers/Slot0/TxtLv"));
            Assert.Equal("ForkliftCapacity: 6.6", ForkliftCapacity());

            // After quitting and booting from the same save, the card must still be in its slot
            // with the same effect.
            Engine.Quit();
            Game.Boot(save);
            OpenManagers();
            Assert.Equal("Max Lv 1", Text(Machine + "Managers/Slot0/TxtLv"));
            Assert.Equal("ForkliftCapacity: 6.6", ForkliftCapacity());
            // Clicking a filled slot when the card lacks pieces for a level-up takes the card off,
            // and the value returns to 5.
            Click(Machine + "Managers/Slot0");
            Assert.NotNull(GameObject.Find(Machine + "Managers/Slot0/AddMgr"));
            Assert.Equal("ForkliftCapacity: 5", ForkliftCapacity());
        }

        [Fact]
        public void A_card_with_enough_pieces_levels_up_and_its_effect_rises()
        {
            Game.Boot();
            OpenShop();
            // Two rare chests at 50 diamonds each give card 3 eight pieces, enough for a level-up.
            CurrencyMgr.Instance.AddDiamond(100);
            Click(Shop + "Rare/ImgShop");
            Click(Shop + "Rare/ImgShop");
            ManagerCardInfo max = ManagerCardMgr.Instance.GetCardInfo(3);
            Assert.Equal(8, max.Piece);
            OpenManagers();
            Click(Machine + "Managers/Slot0");
            Assert.Equal("ForkliftCapacity: 6.6", ForkliftCapacity());
            // With 8 of 8 pieces, the slot shows its tip marker and the piece count.
            Assert.NotNull(GameObject.Find(Machine + "Managers/Slot0/ImgTip"));
            Assert.Equal("8/8", Text(Machine + "Managers/Slot0/Slider/TxtPiece"));

            // Unlike in the slot test above, clicking the filled slot now levels the card up,
            // spending all 8 pieces; the value rises from 6.6 to 6.93, a factor of 1.386 over the
            // base 5.
            Click(Machine + "Managers/Slot0");
            Assert.Equal(2, max.Lv);
            Assert.Equal(0, max.Piece);
            Assert.Equal("Max Lv 2", Text(Machine + "Managers/Slot0/TxtLv"));
            Assert.Equal("ForkliftCapacity: 6.93", ForkliftCapacity());
        }

        [Fact]
        public void Extra_slots_cost_coins_stop_at_four_and_are_kept()
        {
            string save = Game.Boot();
            OpenManagers();
            // The first extra slot costs 1000 and its button is not interactable while the balance
            // is short.
            Assert.Equal("1000", Text(Machine + "Managers/ExtraMgr/BtnExtra/TxtCost"));
            Assert.False(GameObject.Find(Machine + "Managers/ExtraMgr/BtnExtra").GetComponent<Button>().interactable);
            // 111000 pays for all three extra slots: 1000, then 10000, then 100000 to reach zero,
            // as the checks below show.
            CurrencyMgr.Instance.AddCoin(111000);
            // Opening the window again refreshes the button, which is now interactable.
            OpenManagers();
            Click(Machine + "Managers/ExtraMgr/BtnExtra");
            Assert.NotNull(GameObject.Find(Machine + "Managers/Slot1/AddMgr"));
            Assert.Equal(110000, CurrencyMgr.Instance.GetCoin());
            Assert.Equal("10000", Text(Machine + "Managers/ExtraMgr/BtnExtra/TxtCost"));
            Click(Machine + "Managers/ExtraMgr/BtnExtra");
            Click(Machine + "Managers/ExtraMgr/BtnExtra");
            Assert.Equal(0, CurrencyMgr.Instance.GetCoin());
            // With four slots the extra-slot section is removed.
            Assert.Null(GameObject.Find(Machine + "Managers/ExtraMgr"));

            Engine.Quit();
            Game.Boot(save);
            OpenManagers();
            Assert.NotNull(GameObject.Find(Machine + "Managers/Slot3"));
            Assert.Null(GameObject.Find(Machine + "Managers/ExtraMgr"));
            // Slots are per world and area: the sand window still has one.
            Assert.Equal(1, ManagerCardMgr.Instance.GetGroup(ManagerCardType.Sand).mgrPosList.Count);
        }

        /// <summary>A window's row as the reopened window shows it.</summary>
        private static string Row(string window, string path, string row)
        {
            // Opened and stepped once, so the row text reflects any card added since the window
            // was last shown.
            UIManager.Instance.Open(path, LayerEnum.WindowLayer);
            Engine.Step();
            return Text("UIRoot/WindowLayer/" + window + "/Upgrades/" + row + "/TxtDesc");
        }

        [Fact]
        public void A_sand_card_speeds_the_excavators_and_an_epic_auto_area_card_fills_the_rigs_more()
        {
            Game.Boot();
            ManagerCardMgr.Instance.GetCard(ManagerCardMgr.Instance.GetCardInfo(1)); // Sam, Sand: Efficient
            ManagerCardMgr.Instance.GetCard(ManagerCardMgr.Instance.GetCardInfo(4)); // Ada, AutoArea: Capacity
            Assert.Equal("ExcavatorSpeed: 1", Row("SandUpgradeWindow", Path.SandUpgradeWindow, "Item1"));
            Click("UIRoot/WindowLayer/SandUpgradeWindow/BtnManager");
            Click("UIRoot/WindowLayer/SandUpgradeWindow/Managers/Slot0");
            Assert.Equal("ExcavatorSpeed: 1.2", Row("SandUpgradeWindow", Path.SandUpgradeWindow, "Item1"));
            // The excavator's accMul must match the 1.2 shown in the window without waiting for a
            // reload.
            Assert.Equal(1.2f, UnityEngine.Object.FindObjectOfType<ExcavatorView>().accMul, 3); // they dig faster at once

            Assert.Equal("RigCapacity: 5", Row("AutoAreaUpgradeWindow", Path.AutoAreaUpgradeWindow, "Item1"));
            Click("UIRoot/WindowLayer/AutoAreaUpgradeWindow/BtnManager");
            Click("UIRoot/WindowLayer/AutoAreaUpgradeWindow/Managers/Slot0");
            // Rig capacity goes from 5 to 7.26 with the card in its slot, a factor of 1.452.
            Assert.Equal("RigCapacity: 7.26", Row("AutoAreaUpgradeWindow", Path.AutoAreaUpgradeWindow, "Item1"));
        }
    }
}
