/*
 * Checks the status, inventory and equipment windows through button, pointer and click commands.
 * It covers showing and hiding each window, the labels that follow the stats, levelling up,
 * spending points, and equipping, swapping, using and unequipping items. Stat and item effects are
 * checked by their end values, starting from a new game.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WindowTests : GameTest
{
    static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;

    [Fact]
    public void TheStatusButtonShowsAndHidesTheStatsThatItsTextsFollow()
    {
        Assert.Null(GameObject.Find("StatusBackground"));
        Turn("status");
        Stats.str = 7;
        Stats.eva = 3;
        Turn("d");
        Assert.Equal("STR : 7", TextOf("STRText"));
        Assert.Equal("EVA : 3%", TextOf("EVAText"));
        Assert.Equal("99 / 100", TextOf("HPText"));
        // One move gives 1 exp of the first threshold of 100, so the bar reads 1%.
        Assert.Equal("1 % ", TextOf("EXPBarText"));
        Turn("status");
        Assert.Null(GameObject.Find("StatusBackground"));
    }

    [Fact]
    public void ExpAtMaxExpRaisesTheLevelAndThePointsAndTheNextThreshold()
    {
        Stats.exp = 99;
        Host.Frame();
        Assert.Equal(1, Stats.playerLevel);
        Stats.exp = 100;
        Host.Frame();
        // Reaching maxExp raises the level, adds one point and resets exp. The threshold grows by
        // 50 each level: 100, then 150, then 200.
        Assert.Equal((2, 1, 150, 0), (Stats.playerLevel, Stats.point, Stats.maxExp, Stats.exp));
        Stats.exp = 150;
        Host.Frame();
        Assert.Equal((3, 2, 200), (Stats.playerLevel, Stats.point, Stats.maxExp));
    }

    [Fact]
    public void EachStatButtonSpendsAPointOnItsPairAndNothingWithoutOne()
    {
        // Stat buttons do nothing while the status window is closed, and the command reports why.
        Assert.Equal("The status window is closed.", Program.Run("str"));
        Turn("status");
        Stats.point = 4;
        foreach (string button in new[] { "str", "dex", "vit", "luk" }) Turn(button);
        Assert.Equal((2, 2, 2, 1), (Stats.str, Stats.dmg, Stats.dex, Stats.cri));
        Assert.Equal((2, 2, 2, 1), (Stats.vit, Stats.def, Stats.luk, Stats.eva));
        Assert.Equal((0, "Point : 0"), (Stats.point, TextOf("PointText")));

        // With no points left these presses change nothing.
        Turn("str");
        Turn("luk");
        Assert.Equal((2, 2, 2, 1, 0), (Stats.str, Stats.dmg, Stats.luk, Stats.eva, Stats.point));
    }

    [Fact]
    public void ARightClickInTheInventoryEquipsOverTheSlotOfTheItemsTypeOrUsesAPotion()
    {
        Inventory.instance.AddItem(3003);
        Inventory.instance.AddItem(3004);
        Inventory.instance.AddItem(9001);
        Turn("inventory");
        Assert.NotNull(GameObject.Find("InventoryBackground"));
        Assert.Equal(Catalogue(3004).itemIcon, Inventory.instance.itemImageArr[1].sprite);

        Turn("point inventory 0");
        Turn("click");
        // Equipping moves the item out of inventory slot 0, which leaves that slot empty.
        Assert.Equal("Leather Armor", Equipment.instance.equippedItemArr[(int)Item.ItemType.Armor].itemName);
        Assert.Equal(2, Stats.def);

        //Iron Armor goes over Leather Armor, which comes back into the first empty slot.
        Turn("point inventory 1");
        Turn("click");
        Assert.Equal("Iron Armor", Equipment.instance.equippedItemArr[2].itemName);
        // The swapped-out Leather Armor goes into the first empty slot, slot 0, and not back into
        // slot 1 where the Iron Armor was.
        Assert.Equal("Leather Armor", Inventory.instance.inventoryItemArr[0].itemName);
        Assert.Null(Inventory.instance.inventoryItemArr[1].itemName);
        Assert.Equal((3, -1, 105), (Stats.def, Stats.eva, Stats.maxHP));

        Stats.HP = 80;
        Turn("point inventory 2");
        Turn("click");
        // The potion heals only up to the new maxHP of 105 and is used up.
        Assert.Equal(105, Stats.HP);
        Assert.Null(Inventory.instance.inventoryItemArr[2].itemName);

        Turn("inventory");
        Assert.Null(GameObject.Find("InventoryBackground"));
    }

    [Fact]
    public void TheEquipmentWindowShowsATooltipAndARightClickUnequips()
    {
        Inventory.instance.AddItem(1005);
        Turn("inventory");
        Turn("point inventory 0");
        Turn("click");
        Assert.Equal((4, 2), (Stats.dmg, Stats.cri));

        Turn("equipment");
        Assert.NotNull(GameObject.Find("EquipmentBackground"));
        Turn("point equipment 0");
        Assert.Equal(Catalogue(1005).itemIcon, Equipment.instance.itemImageArr[0].sprite);
        Assert.Contains("Bastard Sword", Host.boxes.Single().text);
        Turn("point equipment 1");
        // Pointing at an empty equipment slot shows no tooltip.
        Assert.Empty(Host.boxes);

        //With no empty inventory slot the item stays equipped.
        for (int i = 0; i < 12; i++) Inventory.instance.AddItem(9001);
        Turn("point equipment 0");
        Turn("click");
        Assert.Equal("Bastard Sword", Equipment.instance.equippedItemArr[0].itemName);

        Inventory.instance.inventoryItemArr[0] = new Item();
        // The pointer is still on equipment slot 0. Once an inventory slot is free, the sword goes
        // there and its bonuses are removed.
        Turn("click");
        Assert.Null(Equipment.instance.equippedItemArr[0].itemName);
        Assert.Equal("Bastard Sword", Inventory.instance.inventoryItemArr[0].itemName);
        Assert.Equal((1, 0), (Stats.dmg, Stats.cri));
        Turn("equipment");
        Assert.Null(GameObject.Find("EquipmentBackground"));
    }
}
