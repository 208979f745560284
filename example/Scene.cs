/*
 * Builds in code the objects the game's scripts look for. These are a camera with Loader, the
 * Player, a Canvas with the status texts, buttons and bars, and the equipment and inventory
 * windows. The first Build also makes the prefabs that BoardManager places. Start may reseed
 * Random and then hands Build to Host.Play. The prefabs sit under a holder that is made inactive
 * and kept through loads, so they are built only once. The GameManager prefab, carrying
 * SoundManager, GameManager and BoardManager, reaches each scene through the camera's Loader.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What a Unity scene file and its prefabs would hold. The prefabs are built once under an inactive
/// holder that lives through every load, so they are never awake nor found; the scene is built
/// again at every load.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Blocking tiles and every mover go on layer 8; the mask 1 &lt;&lt; 8, which is 256, is what
    /// Player and Enemy cast against.
    /// </summary>
    public const int BlockingLayer = 8;
    /// <summary>
    /// Inventory sizes its item and rect arrays from the Image count, so this gives 12 inventory
    /// slots, against 8 for equipment.
    /// </summary>
    public const int InventorySlots = 12;

    /// <summary>
    /// Null until the first Build; being static, it survives every later load.
    /// </summary>
    static GameObject prefabs;
    /// <summary>
    /// The GameManager prefab, not a live copy, is what each Loader receives.
    /// </summary>
    static GameObject gameManager;

    /// <summary>Builds and awakes the first scene; a seed gives a repeatable game.</summary>
    public static void Start(int? seed)
    {
        // A seed replaces the generator, so the same seed and the same commands replay the same
        // game.
        if (seed.HasValue) Random.InitState(seed.Value);
        Host.Play(Build);
    }

    static void Build()
    {
        // Object's bool conversion is false for null or destroyed objects, so only the first Build
        // makes the prefabs.
        if (!prefabs) BuildPrefabs();

        Make("Main Camera", null).AddComponent<Loader>().gameManager = gameManager;

        GameObject player = Mover("Player", null);
        player.tag = "Player";
        player.AddComponent<Player>().blockingLayer = 1 << BlockingLayer;

        GameObject canvas = Make("Canvas", null);
        GameObject statusBackground = Make("StatusBackground", canvas);
        // Names matter here, because objects are found by name: GameManager looks up GameOverText,
        // and Program looks up the STRButton and the other buttons.
        foreach (string name in new[] { "PlayerLevelText", "STRText", "DMGText", "DEXText", "CRIText", "VITText", "DEFText", "LUKText", "EVAText", "PointText" })
            Make(name, statusBackground).AddComponent<Text>();
        Make("STRButton", statusBackground).AddComponent<STRButton>();
        Make("DEXButton", statusBackground).AddComponent<DEXButton>();
        Make("VITButton", statusBackground).AddComponent<VITButton>();
        Make("LUKButton", statusBackground).AddComponent<LUKButton>();
        Make("HPText", canvas).AddComponent<Text>();
        Make("EXPBarText", canvas).AddComponent<Text>();
        Make("HPBar", canvas).AddComponent<Image>();
        Make("EXPBar", canvas).AddComponent<Image>();
        Make("GameOverText", canvas).AddComponent<Text>();

        canvas.AddComponent<Status>();
        Equipment equipment = canvas.AddComponent<Equipment>();
        // The equipment row sits at height 400 and the inventory row at 200, so the two windows'
        // slot boxes never overlap.
        equipment.itemImageArr = Slots(Make("EquipmentBackground", canvas), 8, 400f);
        // The skin carries a style named tooltip, so GetStyle("tooltip") finds it instead of
        // giving null.
        equipment.skin = new GUISkin { customStyles = new[] { new GUIStyle { name = "tooltip" } } };
        canvas.AddComponent<Inventory>().itemImageArr = Slots(Make("InventoryBackground", canvas), InventorySlots, 200f);
        canvas.AddComponent<ItemDatabase>();
    }

    static void BuildPrefabs()
    {
        prefabs = Make("Prefabs", null);
        // The holder is made inactive first, so nothing under it is active in its hierarchy and
        // Find never returns a prefab.
        prefabs.SetActive(false);
        Object.DontDestroyOnLoad(prefabs);

        GameObject floor = Tile("Floor", false, false, "Untagged");
        GameObject outerWall = Tile("OuterWall", true, false, "Untagged");
        GameObject food = Tile("Food", false, true, "Food");
        GameObject soda = Tile("Soda", false, true, "Soda");
        GameObject exit = Tile("Exit", false, true, "Exit");

        GameObject dropItem = Tile("DropItem", false, true, "Untagged");
        dropItem.AddComponent<Image>();
        dropItem.AddComponent<DropItem>();

        GameObject chest = Tile("Chest", true, false, "Untagged");
        Chest chestScript = chest.AddComponent<Chest>();
        // The out argument fills the chest's HPBackground while the return value fills its HPBar.
        chestScript.HPBar = HPBar(chest, out chestScript.HPBackground);
        // A prefab's field that points at another prefab stays pointing at that prefab when
        // cloned, since Instantiate only remaps objects inside the copy.
        chestScript.dropItem = dropItem;

        GameObject wall = Tile("Wall", true, false, "Untagged");
        Wall wallScript = wall.AddComponent<Wall>();
        wallScript.HPBar = HPBar(wall, out wallScript.HPBackground);
        wallScript.chest = chest;

        GameObject enemy = Mover("Enemy", prefabs);
        Enemy enemyScript = enemy.AddComponent<Enemy>();
        enemyScript.blockingLayer = 1 << BlockingLayer;
        enemyScript.HPBar = HPBar(enemy, out enemyScript.HPBackground);

        gameManager = Make("GameManager", prefabs);
        SoundManager sound = gameManager.AddComponent<SoundManager>();
        sound.efxSource = gameManager.AddComponent<AudioSource>();
        sound.musicSource = gameManager.AddComponent<AudioSource>();
        sound.musicSource.loop = true;
        gameManager.AddComponent<GameManager>();
        BoardManager board = gameManager.AddComponent<BoardManager>();
        board.exit = exit;
        board.floorTiles = new[] { floor };
        board.wallTiles = new[] { wall };
        // Food and soda share one array, so the board draws both kinds of pickup from it.
        board.foodTiles = new[] { food, soda };
        board.enemyTiles = new[] { enemy };
        board.outerwallTiles = new[] { outerWall };
        board.chestTiles = new[] { chest };
    }

    static GameObject Make(string name, GameObject parent)
    {
        var o = new GameObject(name);
        // A null parent leaves the object at the root.
        if (parent) o.transform.SetParent(parent.transform);
        return o;
    }

    //A prefab tile: blocking ones are on the blocking layer, triggers on the default one.
    static GameObject Tile(string name, bool blocking, bool trigger, string tag)
    {
        GameObject tile = Make(name, prefabs);
        tile.tag = tag;
        tile.AddComponent<SpriteRenderer>();
        // Food gets a trigger collider on the default layer 0, a wall gets a solid collider on
        // layer 8, and floor gets no collider at all.
        if (blocking || trigger) tile.AddComponent<BoxCollider2D>().isTrigger = trigger;
        if (blocking) tile.layer = BlockingLayer;
        return tile;
    }

    static GameObject Mover(string name, GameObject parent)
    {
        GameObject mover = Make(name, parent);
        // Movers block each other on this layer, which is why MovingObject turns its own collider
        // off while casting.
        mover.layer = BlockingLayer;
        mover.AddComponent<SpriteRenderer>();
        mover.AddComponent<Animator>();
        mover.AddComponent<BoxCollider2D>();
        mover.AddComponent<Rigidbody2D>();
        return mover;
    }

    //The inactive HPBackground with the HPBar Image under it.
    static Image HPBar(GameObject owner, out GameObject background)
    {
        background = Make("HPBackground", owner);
        Image bar = Make("HPBar", background).AddComponent<Image>();
        // Deactivating the background after the bar is made hides both of them.
        background.SetActive(false);
        return bar;
    }

    //A row of slot Images at screen height y, 40 pixels apart.
    static Image[] Slots(GameObject window, int count, float y)
    {
        var slots = new Image[count];
        for (int i = 0; i < count; i++)
        {
            GameObject slot = Make("Slot" + i, window);
            // Slot i sits at x = 40 + 40i, so slot 0 is at 40 and slot 11 at 480. Each 40-pixel
            // box runs from x - 20 to x + 20, and Rect.Contains excludes the right edge, so
            // neighbouring boxes touch without overlapping.
            slot.transform.position = new Vector3(40f + 40f * i, y);
            slots[i] = slot.AddComponent<Image>();
        }
        return slots;
    }
}
