/*
 * Keeps the player's eight equipment slots in a singleton that survives scene loads. Each frame
 * Update toggles the panel on the Equipment input, copies slot icons to the UI images and rebuilds
 * a 40×40 hit box around each image. OnGUI uses those boxes to show a tooltip for the hovered
 * filled slot. A right-click on a filled slot sends the item back through itemUnequipped, the
 * mirror of itemEquipped, which adds item stats to Status.
 */
using UnityEngine.UI;
using UnityEngine;


public class Equipment : MonoBehaviour
{

    /// <summary>
    /// Slots hold an empty Item instead of null, so reads of itemName or itemIcon work on empty
    /// slots too.
    /// </summary>
    public Item[] equippedItemArr = new Item[8];
    private Rect[] rect = new Rect[8];

    public bool showEquipment;
    private GameObject equipmentBackground;

    public Image[] itemImageArr;

    public static Equipment instance;

    public GUISkin skin;
    private string tooltip;
    private bool showTooltip = false;
    
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }else if( instance != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);

        equipmentBackground = GameObject.Find("EquipmentBackground");
        for (int i = 0; i < equippedItemArr.Length; i++)
        {
            equippedItemArr[i] = new Item();
        }
        // The panel is found while still active and hidden afterwards, because GameObject.Find
        // does not return inactive objects.
        equipmentBackground.SetActive(false);
    }
    void Start()
    {
        

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Equipment"))
        {
            showEquipment = !showEquipment;
        }
        if (showEquipment)
        {
            equipmentBackground.SetActive(true);
        }
        else
        {
            equipmentBackground.SetActive(false);
        }

        // Needs itemImageArr to have at least eight images, matched to slots by index.
        for(int i=0; i<8; i++)
        {
            ChangeImage(itemImageArr[i], equippedItemArr[i].itemIcon);
        }

        Vector2 mousePos = Input.mousePosition;

        for(int i=0; i<8; i++)
        {
            // Input.mousePosition is in pixels from the bottom-left. Each box treats the image's
            // transform.position as that point and reaches 20 pixels out on each side.
            rect[i] = new Rect(itemImageArr[i].transform.position.x - 20f, itemImageArr[i].transform.position.y - 20f, 40f, 40f);
        }

        if (showEquipment)
        {
            for (int i = 0; i < 8; i++) {
                // A right-click on a filled slot returns the item to the inventory, if it has room,
                // and subtracts its stats. The slot then becomes an empty Item, whose null itemName
                // marks it as empty.
                if (rect[i].Contains(mousePos) && Input.GetMouseButtonDown(1) && equippedItemArr[i].itemName != null && Inventory.instance.AddItem(equippedItemArr[i].itemID))
                {
                    itemUnequipped(equippedItemArr[i]);
                    equippedItemArr[i] = new Item();
                }
            }
        }
    }

    private void OnGUI()
    {
        // Reset on each GUI pass so GetToolTip can tell that no slot is hovered.
        tooltip = "";
        GUI.skin = skin;
        
        if (showEquipment)
        {
            
            GetToolTip();
            if (showTooltip)
            {
                // Event.current.mousePosition measures from the top-left, and the box sits 5
                // pixels right of and 2 below the cursor.
                GUI.Box(new Rect(Event.current.mousePosition.x + 5f, Event.current.mousePosition.y+2, 200f, 200f), tooltip, skin.GetStyle("tooltip"));
            }
        }
    }
    string CreateTooltip(Item equipped)
    {
        tooltip = "Item name: <color=#a10000><b>" + equipped.itemName + "</b></color>" + "\n" + "Item Damage: " + equipped.itemDamage + "\n"
            + "Item Defense: " + equipped.itemDefense  + "\nItem Evasion: " + equipped.itemEvasion + "\nItem Critical: " + equipped.itemCrit 
            + "\n" + "item maxHP: " + equipped.itemHP
            + "\nitem Type: <color=#ffffff>" + equipped.itemType + "</color>";
        return tooltip;
    }

    public void ChangeImage(Image image, Sprite sprite)
    {
        image.sprite = sprite;
    }

    public void itemEquipped(Item item)
    {
        Status.instance.dmg += item.itemDamage;
        Status.instance.def += item.itemDefense;
        Status.instance.eva += item.itemEvasion;
        Status.instance.cri += item.itemCrit;
        Status.instance.maxHP += item.itemHP;
    }
    /// <summary>
    /// The exact inverse of itemEquipped, so equipping and then unequipping the same item restores
    /// every Status value.
    /// </summary>
    public void itemUnequipped(Item item)
    {
        Status.instance.dmg -= item.itemDamage;
        Status.instance.def -= item.itemDefense;
        Status.instance.eva -= item.itemEvasion;
        Status.instance.cri -= item.itemCrit;
        Status.instance.maxHP -= item.itemHP;
    }

    void GetToolTip()
    {
        Vector2 mousePos = Input.mousePosition;
        // Where hit boxes overlap under the cursor, the highest slot index wins.
        for (int i = 0; i < 8; i++)
        {
            if (equippedItemArr[i].itemName != null && rect[i].Contains(mousePos))
            {                
                tooltip = CreateTooltip(equippedItemArr[i]);
                showTooltip = true;
            }
        }
        if (tooltip == "")
        {
            showTooltip = false;
        }
    }
}
