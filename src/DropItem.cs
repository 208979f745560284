/*
 * Represents an item lying on the board. Start finds its database item by matching its sprite
 * against each item's icon. A Player-tagged collider entering its trigger adds the item to the
 * inventory, and the drop is hidden only if AddItem succeeds.
 */
using UnityEngine;
using UnityEngine.UI;

public class DropItem : MonoBehaviour
{

    Item item;
    Sprite sprite;


    private void Start()
    {
        sprite = GetComponent<SpriteRenderer>().sprite;
        for (int i = 0; i < Inventory.instance.GetItemDatabase().items.Count; i++)
        {
            if (sprite == Inventory.instance.GetItemDatabase().items[i].itemIcon)
            {
                item = Inventory.instance.GetItemDatabase().items[i];
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player" && Inventory.instance.AddItem(item.itemID))
        {
            this.gameObject.SetActive(false);
        }
    }

    
}
