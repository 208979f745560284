/*
 * Handles a breakable chest. DamageChest plays a hit sound, lowers HP and updates the health bar.
 * At zero HP it zeroes the caller's two ref values, grants experience equal to maxHP, hides the
 * chest, sets GameManager's playersTurn to false and spawns the dropItem prefab where the chest
 * stood. The drop comes from two rolls, one for the category and one for the item within it. The
 * resulting ID is looked up in the inventory's item database to give the drop its icon, and
 * DropItem later matches that icon back to the item.
 */
using UnityEngine;
using UnityEngine.UI;

public class Chest : MonoBehaviour
{
    
    public Sprite dmgSprite;
    public AudioClip chopSound1;
    public AudioClip chopSound2;

    /// <summary>
    /// Both are cached once in Awake and used on every hit.
    /// </summary>
    private SpriteRenderer spriteRenderer;
    private Transform chestPos;

    public GameObject HPBackground;
    public Image HPBar;
    

    public GameObject dropItem;



    //상자의 체력 관련
    public int HP = 2;
    public int maxHP = 2;
    private void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        chestPos = GetComponent<Transform>();
    }
    /// <summary>
    /// loss is subtracted once per call. x and y are written only when the chest breaks, and then
    /// both are set to 0.
    /// </summary>
    public void DamageChest(int loss, ref int x, ref int y)
    {
        SoundManager.instance.RandomizeSfx(chopSound1, chopSound2);
        spriteRenderer.sprite = dmgSprite;
        HP -= loss;
        // The float cast is needed: integer division would turn HP 1 of maxHP 2 into 0 instead of
        // 0.5, and the bar would look empty.
        HPBar.fillAmount = (float)HP / maxHP;

        // The bar appears on the first hit and stays active after that.
        HPBackground.SetActive(true);
        if (HP <= 0)
        {
            x = 0;
            y = 0;

            // Experience equals maxHP, so a default chest gives 2.
            Status.instance.exp += maxHP;
            this.gameObject.SetActive(false);

            GameManager.instance.playersTurn = false;
            Item chestItem = null;

            int dropNum = 0;
            // Category roll from 0 to 16. Weapons, helmets, armor and shoes each take three
            // values, a 3 in 17 chance each. The other five categories take one value each, a 1 in
            // 17 chance.
            int itemKind = Random.Range(0, 17);
            // Item roll from 0 to 99. Each category below tests ascending thresholds, so the gap
            // between two thresholds is that item's percent chance.
            int itemChance = Random.Range(0, 100);

            // The two-argument Vector3 constructor leaves z at 0.
            Vector3 cPos = new Vector3(chestPos.position.x, chestPos.position.y);

            GameObject droppedItem = Instantiate(dropItem, cPos, Quaternion.identity);
            switch (itemKind)
            {
                case 0:
                case 1:
                case 2:
                    dropNum = 1000; //Weapon
                    // Weapon chances: 1002 20%, 1003 15%, 1004 10%, 1005 5%, 1006 5%, 1007 1%
                    // (only a roll of 55), 1008 20%, 1009 15%, 1010 5%, 1011 2%, 1012 2%. A roll
                    // of 60 fails the first six tests and gives 1008.
                    if (itemChance < 20)
                    {
                        dropNum += 2;
                    }
                    else if (itemChance < 35)
                    {
                        dropNum += 3;
                    }
                    else if (itemChance < 45)
                    {
                        dropNum += 4;
                    }
                    else if (itemChance < 50)
                    {
                        dropNum += 5;
                    }
                    else if (itemChance < 55)
                    {
                        dropNum += 6;
                    }
                    else if (itemChance < 56)
                    {
                        dropNum += 7;
                    }
                    else if (itemChance < 76)
                    {
                        dropNum += 8;
                    }
                    else if (itemChance < 91)
                    {
                        dropNum += 9;
                    }
                    else if (itemChance < 96)
                    {
                        dropNum += 10;
                    }
                    else if (itemChance < 98)
                    {
                        dropNum += 11;
                    }
                    else
                    {
                        dropNum += 12;
                    }

                    break;

                case 3:
                case 4:
                case 5:
                    dropNum = 2000; //Helmet
                    // Helmet chances: 2002 40%, 2003 25%, 2004 20%, 2005 10%, 2006 5%.
                    if (itemChance < 40)
                    {
                        dropNum += 2;
                    }
                    else if (itemChance < 65)
                    {
                        dropNum += 3;
                    }
                    else if (itemChance < 85)
                    {
                        dropNum += 4;
                    }
                    else if (itemChance < 95)
                    {
                        dropNum += 5;
                    }
                    else
                    {
                        dropNum += 6;
                    }
                    break;

                case 6:
                case 7:
                case 8:
                    dropNum = 3000; //Armor
                    // Armor chances: 3002 30%, 3003 25%, 3004 20%, 3005 15%, 3006 7%, 3007 3%.
                    // Shoes below use the same thresholds on 4000.
                    if (itemChance < 30)
                    {
                        dropNum += 2;
                    }
                    else if (itemChance < 55)
                    {
                        dropNum += 3;
                    }
                    else if (itemChance < 75)
                    {
                        dropNum += 4;
                    }
                    else if (itemChance < 90)
                    {
                        dropNum += 5;
                    }
                    else if (itemChance < 97)
                    {
                        dropNum += 6;
                    }
                    else
                    {
                        dropNum += 7;
                    }
                    break;
                    
                case 9:
                case 10:
                case 11:
                    dropNum = 4000; //Shoes
                    if (itemChance < 30)
                    {
                        dropNum += 2;
                    }
                    else if (itemChance < 55)
                    {
                        dropNum += 3;
                    }
                    else if (itemChance < 75)
                    {
                        dropNum += 4;
                    }
                    else if (itemChance < 90)
                    {
                        dropNum += 5;
                    }
                    else if (itemChance < 97)
                    {
                        dropNum += 6;
                    }
                    else
                    {
                        dropNum += 7;
                    }
                    break;
                    

                case 12:
                    dropNum = 5000; //Amulet
                    // Amulet chances: 5002 and 5003 47% each, 5004 6%.
                    if (itemChance < 47)
                    {
                        dropNum += 2;
                    }
                    else if (itemChance < 94)
                    {
                        dropNum += 3;
                    }
                    else
                    {
                        dropNum += 4;
                    }
                    break;

                case 13:
                    dropNum = 6000; //Earring
                    // Earring chances: 6002 and 6003 35% each, 6004 and 6005 14% each, 6006 2%.
                    if (itemChance < 35)
                    {
                        dropNum += 2;
                    }
                    else if (itemChance < 70)
                    {
                        dropNum += 3;
                    }
                    else if (itemChance < 84)
                    {
                        dropNum += 4;
                    }
                    else if (itemChance < 98)
                    {
                        dropNum += 5;
                    }
                    else
                    {
                        dropNum += 6;
                    }
                    break;

                case 14:
                    dropNum = 7000;
                    // Chances: 7002 and 7003 45% each, 7004 8%, 7005 2%.
                    if (itemChance < 45)
                    {
                        dropNum += 2;
                    }
                    else if (itemChance < 90)
                    {
                        dropNum += 3;
                    }
                    else if (itemChance < 98)
                    {
                        dropNum += 4;
                    }
                    else
                    {
                        dropNum += 5;
                    }
                    break;

                case 15:
                    dropNum = 8000; //Artifact
                    // Artifact chances: 8002 to 8006 17% each, and 8007 takes the remaining 15%.
                    if (itemChance < 17)
                    {
                        dropNum += 2;
                    }
                    else if (itemChance < 34)
                    {
                        dropNum += 3;
                    }
                    else if (itemChance < 51)
                    {
                        dropNum += 4;
                    }
                    else if (itemChance < 68)
                    {
                        dropNum += 5;
                    }
                    else if (itemChance < 85)
                    {
                        dropNum += 6;
                    }
                    else
                    {
                        dropNum += 7;
                    }
                    break;

                case 16:
                    dropNum = 9000; //Potion
                    // Potions add 1 or 2 instead of starting at 2, with a 50% chance each.
                    if(itemChance < 50)
                    {
                        dropNum += 1;
                    }
                    else
                    {
                        dropNum += 2;
                    }
                    break;

                default:
                    break;                    
            }

            // Linear scan of the database. If several entries share the ID, the last one wins.
            for (int i = 0; i < Inventory.instance.GetItemDatabase().items.Count; i++)
            {
                if (Inventory.instance.GetItemDatabase().items[i].itemID == dropNum)
                {
                    chestItem = Inventory.instance.GetItemDatabase().items[i];
                }
            }
            // The icon goes on both the SpriteRenderer and a UI Image. DropItem.Start identifies
            // the item from the SpriteRenderer's sprite.
            droppedItem.GetComponent<SpriteRenderer>().sprite = chestItem.itemIcon;
            droppedItem.GetComponent<Image>().sprite = chestItem.itemIcon;            
           
        }
    }
}
