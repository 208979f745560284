/*
 * Builds the item catalogue at startup: Start appends a fixed set of Item objects to the public
 * items list, grouped by slot type, and each constructor call loads its images from Resources. The
 * list is the only state. Item IDs carry the group in their thousands digit, from 1xxx weapons to
 * 9xxx potions, and no ID repeats.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemDatabase : MonoBehaviour {

	/// <summary>
	/// This is a serialized public field, so any entries set in the Inspector stay ahead of those
	/// that Start appends.
	/// </summary>
	public List<Item> items = new List<Item>();



	/// <summary>
	/// Unity calls Start once, after Awake and before the first frame update, so a component that
	/// reads items in its own Awake may not yet see these 56 entries.
	/// </summary>
	void Start (){
		// Arguments follow the Item constructor order: image key, name, ID, description, damage,
		// defense, evasion, crit, HP, type. Here key 5_0 loads Inventory/34x34icons180709_5_0.
		items.Add(new Item("5_0", "Sword", 1001, "Normal Sword", 0, 0, 0, 0, 0, Item.ItemType.Weapon));
		items.Add(new Item("5_2", "Long Sword", 1002, "Long Sword", 1, 0, 0, 0, 0, Item.ItemType.Weapon));
		items.Add(new Item("5_3", "Sharp Sword", 1003, "Sharp Sword", 2, 0, 0, 0, 0, Item.ItemType.Weapon));
		// Stats may be negative: Big Sword gives damage 3 but evasion -1.
		items.Add(new Item("5_4", "Big Sword", 1004, "Big Sword", 3, 0, -1, 0, 0, Item.ItemType.Weapon));
		items.Add(new Item("5_7", "Bastard Sword", 1005, "Bastard Sword", 3, 0, 0, 2, 0, Item.ItemType.Weapon));
		items.Add(new Item("5_9", "Two-handed Sword", 1006, "Two-handed Sword", 5, 0, -5, 2, 0, Item.ItemType.Weapon));
		// Mythril Sword is the only sword with an HP value (10), alongside damage 5 and crit 3.
		items.Add(new Item("5_6", "Mythril Sword", 1007, "Mythril Sword", 5, 0, 0, 3, 10, Item.ItemType.Weapon));
		                         
		items.Add(new Item("6_0", "Dagger", 1008, "Dagger", 0, 0, 0, 1, 0, Item.ItemType.Weapon));
		items.Add(new Item("6_3", "Enhanced Dagger", 1009, "Enhanced Dagger", 1, 0, 0, 1, 0, Item.ItemType.Weapon));
		items.Add(new Item("6_2", "Kukri", 1010, "Kukri", 2, 0, 0, 2, 0, Item.ItemType.Weapon));
		items.Add(new Item("6_5", "Mythril Dagger", 1011, "Mythril Dagger", 3, 0, 0, 5, 10, Item.ItemType.Weapon));
		items.Add(new Item("6_6", "Damascus Dagger", 1012, "Damascus Dagger", 4, 0, 0, 5, 0, Item.ItemType.Weapon));


		

		// Helmets take 2xxx IDs. Defense rises from 0 to 5 across the group, and Enhanced Iron
		// Helmet gives up 1 evasion to reach 4.
		items.Add(new Item("13_7", "Beanie", 2001, "Normal Beanie", 0, 0, 0, 0, 0, Item.ItemType.Helmet));
		items.Add(new Item("13_8", "Peaked Hat", 2002, "Peaked Hat", 0, 0, 1, 0, 0, Item.ItemType.Helmet));
		items.Add(new Item("13_10", "Leather Helmet", 2003, "Leather Helmet", 0, 1, 1, 0, 0, Item.ItemType.Helmet));
		items.Add(new Item("13_11", "Iron Helmet", 2004, "Iron Helmet", 0, 2, 0, 0, 5, Item.ItemType.Helmet));
		items.Add(new Item("13_12", "Enhanced Iron Helmet", 2005, "Enhanced Iron Helmet", 0, 4, -1, 0, 5, Item.ItemType.Helmet));
		items.Add(new Item("13_13", "Mythril Helmet", 2006, "Mythril Helmet", 0, 5, 1, 0, 10, Item.ItemType.Helmet));


		// Armor takes 3xxx IDs and shares the 13_ key prefix with helmets, so keys must stay
		// distinct across both groups.
		items.Add(new Item("13_0", "Shirt", 3001, "Normal Shirt", 0, 0, 0, 0, 0, Item.ItemType.Armor));
		items.Add(new Item("13_1", "Enhanced Shirt", 3002, "Enhanced Shirt", 0, 0, 1, 0, 0, Item.ItemType.Armor));
		items.Add(new Item("13_2", "Leather Armor", 3003, "Leather Armor", 0, 1, 0, 0, 0, Item.ItemType.Armor));
		items.Add(new Item("13_3", "Iron Armor", 3004, "Iron Armor", 0, 2, -1, 0, 5, Item.ItemType.Armor));
		items.Add(new Item("13_4", "Silver Armor", 3005, "Silver Armor", 0, 3, -1, 0, 5, Item.ItemType.Armor));
		items.Add(new Item("13_5", "Gold Armor", 3006, "Gold Armor", 0, 4, 0, 0, 5, Item.ItemType.Armor));
		items.Add(new Item("13_6", "Magic Armor", 3007, "Magic Armor", 0, 5, 1, 0, 10, Item.ItemType.Armor));
		             
		// Shoes take 4xxx IDs, and unlike armor their evasion never drops below 0.
		items.Add(new Item("14_0", "Shoes", 4001, "Normal Shoes", 0, 0, 0, 0, 0, Item.ItemType.Shoes));
		items.Add(new Item("14_1", "Enhanced Shoes", 4002, "Enhanced Shoes", 0, 0, 1, 0, 0, Item.ItemType.Shoes));
		items.Add(new Item("14_2", "Leather Boots", 4003, "Leather Boots", 0, 1, 0, 0, 0, Item.ItemType.Shoes));
		items.Add(new Item("14_3", "Iron Boots", 4004, "Iron Boots", 0, 2, 0, 0, 5, Item.ItemType.Shoes));
		items.Add(new Item("14_4", "Silver Boots", 4005, "Silver Boots", 0, 3, 0, 0, 5, Item.ItemType.Shoes));
		items.Add(new Item("14_5", "Magic Shoes", 4006, "Magic Shoes", 0, 4, 1, 0, 10, Item.ItemType.Shoes));
		items.Add(new Item("14_6", "Enhanced Magic Shoes", 4007, "Enhanced Magic Shoes", 0, 5, 2, 0, 10, Item.ItemType.Shoes));


		// Amulets take 5xxx IDs. Magic Amulet adds 1 to all five stats.
		items.Add(new Item("19_7", "Amulet", 5001, "Normal Amulet", 0, 0, 0, 0, 0, Item.ItemType.Amulet));
		items.Add(new Item("19_8", "Ice Amulet", 5002, "Ice Amulet", 0, 1, 0, 0, 0, Item.ItemType.Amulet));
		items.Add(new Item("19_6", "Flame Amulet", 5003, "Flame Amulet", 1, 0, 0, 0, 0, Item.ItemType.Amulet));
		items.Add(new Item("19_9", "Magic Amulet", 5004, "Normal Amulet", 1, 1, 1, 1, 1, Item.ItemType.Amulet));


		// Earrings take 6xxx IDs, and the fruit-named ones switch to the 0_ key prefix.
		items.Add(new Item("19_1", "Earring", 6001, "Normal Earring", 0, 0, 0, 0, 0, Item.ItemType.Earring));
		items.Add(new Item("0_8", "Strawberry Earring", 6002, "Strawberry Earring", 1, 0, 0, 0, 0, Item.ItemType.Earring));
		items.Add(new Item("0_9", "Pear Earring", 6003, "Pear Earring", 0, 1, 0, 0, 0, Item.ItemType.Earring));
		items.Add(new Item("0_6", "Grape Earring", 6004, "Grape Earring", 0, 0, 1, 1, 0, Item.ItemType.Earring));
		items.Add(new Item("0_1", "Cherry Earring", 6005, "Cherry Earring", 1, 1, 0, 0, 0, Item.ItemType.Earring));
		items.Add(new Item("19_3", "Gold Earring", 6006, "Gold Earring", 1, 1, 1, 1, 10, Item.ItemType.Earring));


		// Rings take 7xxx IDs. Enhanced Magic Ring's HP of 30 ties Red Cross for the largest value
		// outside the potions.
		items.Add(new Item("19_0", "Ring", 7001, "Normal Ring", 0, 0, 0, 0, 0, Item.ItemType.Ring));
		items.Add(new Item("19_5", "Iron Ring", 7002, "Normal Ring", 1, 0, 0, 0, 0, Item.ItemType.Ring));
		items.Add(new Item("19_2", "Gold Ring", 7003, "Gold Ring", 2, 0, 0, 0, 0, Item.ItemType.Ring));
		items.Add(new Item("19_4", "Magic Ring", 7004, "Magic Ring", 1, 1, 1, 1, 10, Item.ItemType.Ring));
		items.Add(new Item("21_8", "Enhanced Magic Ring", 7005, "Enhanced Magic Ring", 2, 2, 2, 2, 30, Item.ItemType.Ring));

		// Artifacts take 8xxx IDs. The \n escapes put line breaks into the description strings.
		items.Add(new Item("17_10", "Map", 8001, "A map used by the scavenger \nto find this forest.", 0, 0, 0, 0, 0, Item.ItemType.Artifact));
		items.Add(new Item("22_7", "Red Cross", 8002, "This artifact own life", 0, 0, 0, 0, 30, Item.ItemType.Artifact));
		items.Add(new Item("12_10", "Magic Shield", 8003, "This shield increase \nyour defense. sometimes \nit can protect you", 0, 2, 3, 0, 0, Item.ItemType.Artifact));
		items.Add(new Item("18_2", "Bone", 8004, "Just bone", 0, 1, 0, 0, 0, Item.ItemType.Artifact));
		items.Add(new Item("26_1", "Fire Enchant", 8005, "This enchant upgrade your dmg", 2, 0, 0, 0, 0, Item.ItemType.Artifact));
		items.Add(new Item("26_2", "Ice Enchant", 8006, "This enchant upgrade your def", 0, 2, 0, 0, 0, Item.ItemType.Artifact));
		items.Add(new Item("26_3", "Wind Enchant", 8007, "This enchant upgrade your eva,\n cri", 0, 0, 1, 1, 0, Item.ItemType.Artifact));

		// A potion's HP argument is what it restores when used, as its description says.
		items.Add(new Item("2_7", "Red Potion", 9001, "This potion is restores hp(+50)", 0, 0, 0, 0, 50, Item.ItemType.Use));
		// Orange Potion restores 100 through the same HP argument. These two are the only Use
		// items, with IDs 9001 and 9002.
		items.Add(new Item("2_8", "Orange Potion", 9002, "This potion is restores hp(+100)", 0, 0, 0, 0, 100, Item.ItemType.Use));
	}
}
