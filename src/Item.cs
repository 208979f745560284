/*
 * Holds one item's name, ID, description, stat bonuses, slot type and images. The full constructor
 * sets each field and loads both images from Resources.
 */
using UnityEngine;

[System.Serializable]
public class Item 
{

	public string itemName;
	public int itemID;
	public string itemDes;
	public Texture2D itemTexture;
	public Sprite itemIcon;
	public int itemHP;
	public int itemDamage;
	public int itemDefense;
	public int itemEvasion;
	public int itemCrit;

	public ItemType itemType;
	public enum ItemType{

		Weapon,
		Helmet,
		Armor,
		Shoes,
		Amulet,
		Earring,
		Ring,
		Artifact,
		Use
	}
	public Item (){

	}
	public Item (string img,string name, int id, string des, int damage, int defense, int evasion, int crit, int HP, ItemType type)
	{
		itemName = name; 
		itemID = id;
		itemDes = des;
		// The texture and the sprite come from the same path: the fixed prefix plus the img key.
		// Resources.Load returns null if no asset of that type is found there.
		itemTexture = Resources.Load<Texture2D>("Inventory/34x34icons180709_" + img);
		itemIcon = Resources.Load<Sprite>("Inventory/34x34icons180709_" + img);
		itemDamage = damage;
		itemDefense = defense;
		itemEvasion = evasion;
		itemCrit = crit;
        itemHP = HP;
		itemType = type;

	}
}
