using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// The items held, one a slot; a slot lines up by index with itemImageArr and rect, and an empty
/// slot is an empty Item, whose null itemName marks it as empty, as in Equipment.
/// </summary>
public class Inventory : MonoBehaviour
{
    public Image[] itemImageArr;
    public Item[] inventoryItemArr;
    private Rect[] rect;

    public bool showInventory;
    private GameObject inventoryBackground;
    private ItemDatabase database;

    public static Inventory instance;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);

        database = GetComponent<ItemDatabase>();
        inventoryBackground = GameObject.Find("InventoryBackground");
        inventoryItemArr = new Item[itemImageArr.Length];
        rect = new Rect[itemImageArr.Length];
        for (int i = 0; i < inventoryItemArr.Length; i++)
        {
            inventoryItemArr[i] = new Item();
        }
        inventoryBackground.SetActive(false);
    }

    public ItemDatabase GetItemDatabase()
    {
        return database;
    }

    //The catalogue item with that ID goes into the first empty slot; false when no slot is empty.
    public bool AddItem(int id)
    {
        for (int i = 0; i < inventoryItemArr.Length; i++)
        {
            if (inventoryItemArr[i].itemName == null)
            {
                for (int j = 0; j < database.items.Count; j++)
                {
                    if (database.items[j].itemID == id)
                    {
                        inventoryItemArr[i] = database.items[j];
                    }
                }
                return true;
            }
        }
        return false;
    }

    void Update()
    {
        if (Input.GetButtonDown("Inventory"))
        {
            showInventory = !showInventory;
        }
        inventoryBackground.SetActive(showInventory);

        Vector2 mousePos = Input.mousePosition;
        for (int i = 0; i < itemImageArr.Length; i++)
        {
            Equipment.instance.ChangeImage(itemImageArr[i], inventoryItemArr[i].itemIcon);
            // The same 40x40 box centred on the slot image as in Equipment, in screen pixels.
            rect[i] = new Rect(itemImageArr[i].transform.position.x - 20f, itemImageArr[i].transform.position.y - 20f, 40f, 40f);
        }

        if (showInventory)
        {
            for (int i = 0; i < itemImageArr.Length; i++)
            {
                if (rect[i].Contains(mousePos) && Input.GetMouseButtonDown(1) && inventoryItemArr[i].itemName != null)
                {
                    UseItem(i);
                }
            }
        }
    }

    /// <summary>
    /// A potion is used up and restores its HP. Equipment goes into the equipment slot of its type,
    /// and what stood there comes back to the inventory, the stats following.
    /// </summary>
    void UseItem(int i)
    {
        Item item = inventoryItemArr[i];
        inventoryItemArr[i] = new Item();
        if (item.itemType == Item.ItemType.Use)
        {
            Status.instance.PlayerHPBar(item.itemHP);
            return;
        }

        Item[] equipped = Equipment.instance.equippedItemArr;
        int slot = (int)item.itemType;
        if (equipped[slot].itemName != null)
        {
            AddItem(equipped[slot].itemID);
            Equipment.instance.itemUnequipped(equipped[slot]);
        }
        equipped[slot] = item;
        Equipment.instance.itemEquipped(item);
    }
}
