/*
 * Runs a text-mode session of the game. Main starts the scene, seeded from the first argument when
 * there is one, and prints the legend and a screen. It then echoes each line read from standard
 * input, hands it to Run, and prints any reply and a fresh screen. Run turns a command into
 * simulated input through Host: a press, a mouse position, or a direct OnClick call on a status
 * button. After any command, Run advances FramesPerTurn frames, so even an empty or unknown line
 * lets time pass. Screen reads the live scene back as a 10 by 10 character grid, then the
 * non-empty texts, the slots of open windows and the recorded GUI boxes.
 */
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part. It builds the scene, reads typed commands from standard
/// input, runs the frames that a turn takes after each, and prints the screen.
/// </summary>
public static class Program
{
    public const int FramesPerTurn = 60;
    const string Legend = "@ player, E enemy, C chest, W wall, # outer wall, > exit, f food, s soda, i item, . floor";

    public static void Main(string[] args)
    {
        // The first argument must be an integer, since int.Parse throws on anything else; with no
        // argument the seed is null and each run differs.
        Scene.Start(args.Length > 0 ? int.Parse(args[0]) : (int?)null);
        Console.WriteLine(Legend);
        Console.WriteLine("Commands: w a s d, status, equipment, inventory, str dex vit luk, point inventory|equipment N, click, an empty line to wait.");
        Console.Write(Screen());
        string line;
        // ReadLine gives null at the end of input, which ends the session.
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            string reply = Run(line);
            if (reply != "") Console.WriteLine(reply);
            Console.Write(Screen());
        }
    }

    /// <summary>Applies one typed command, then runs the frames of a turn; returns what went wrong, if anything.</summary>
    public static string Run(string command)
    {
        // RemoveEmptyEntries makes a blank or all-space line an empty array, so FirstOrDefault
        // gives null and the turn is only waited out.
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string reply = "";
        switch (words.FirstOrDefault())
        {
            case null: break;
            case "w": Host.Press("Vertical", 1f); break;
            case "s": Host.Press("Vertical", -1f); break;
            case "a": Host.Press("Horizontal", -1f); break;
            case "d": Host.Press("Horizontal", 1f); break;
            case "status": Host.Press("Status"); break;
            case "equipment": Host.Press("Equipment"); break;
            case "inventory": Host.Press("Inventory"); break;
            case "str": case "dex": case "vit": case "luk":
                //A UI button's click: the button script's OnClick, while the status window shows it.
                GameObject button = GameObject.Find(words[0].ToUpper() + "Button");
                if (button == null) { reply = "The status window is closed."; break; }
                MonoBehaviour script = button.GetComponent<MonoBehaviour>();
                // The first MonoBehaviour on the button must have a public parameterless OnClick;
                // it is called directly, as a click would.
                script.GetType().GetMethod("OnClick").Invoke(script, null);
                break;
            case "point":
                // The second word picks which window's slot Images to aim at; any other word
                // leaves slots null and gives the usage reply.
                Image[] slots = words.ElementAtOrDefault(1) == "inventory" ? Inventory.instance.itemImageArr
                    : words.ElementAtOrDefault(1) == "equipment" ? Equipment.instance.itemImageArr : null;
                // N must index a slot, e.g. "point inventory 12" fails with 12 slots. The mouse
                // goes to the slot's own position, the centre of the 40 by 40 box that Inventory
                // tests, so a later click lands on that slot.
                if (slots == null || words.Length < 3 || !int.TryParse(words[2], out int n) || n < 0 || n >= slots.Length)
                    reply = "Usage: point inventory|equipment N";
                else
                    Input.mousePosition = slots[n].transform.position;
                break;
            case "click": Host.Press("Mouse1"); break;
            default: reply = "Unknown command: " + command; break;
        }
        // The frames run after every command, failed or not, so a turn always lasts 60 frames.
        for (int i = 0; i < FramesPerTurn; i++) Host.Frame();
        return reply;
    }

    /// <summary>The board, one character a cell, every UI text shown, the slots of an open window and the GUI boxes.</summary>
    public static string Screen()
    {
        // Earlier characters win a shared cell: the player over floor shows @, an enemy over food
        // shows E.
        const string ranks = "@ECW#>fsi.";
        var board = new char[10, 10];
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
        {
            // Positions are shifted by one so that -1 maps to column 0. For example, (-1, 3) lands
            // at x 0, y 4, and anything outside 0 to 9 is skipped.
            int x = (int)Math.Round(t.position.x) + 1, y = (int)Math.Round(t.position.y) + 1;
            char symbol = Symbol(t.gameObject);
            // A space marks objects that have no symbol, such as the camera and the canvas, which
            // are left off the board.
            if (x < 0 || x > 9 || y < 0 || y > 9 || symbol == ' ') continue;
            // The character '\0' marks a cell nothing has claimed yet.
            if (board[x, y] == '\0' || ranks.IndexOf(symbol) < ranks.IndexOf(board[x, y])) board[x, y] = symbol;
        }
        var screen = new StringBuilder();
        // Rows are printed from y 9 down, so higher y appears nearer the top.
        for (int y = 9; y >= 0; y--)
        {
            for (int x = 0; x < 10; x++) screen.Append(board[x, y] == '\0' ? ' ' : board[x, y]);
            screen.AppendLine();
        }
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.text != ""))
            screen.AppendLine(text.gameObject.name + ": " + text.text);
        AppendSlots(screen, "InventoryBackground", Inventory.instance.itemImageArr);
        AppendSlots(screen, "EquipmentBackground", Equipment.instance.itemImageArr);
        // Each box recorded since it was last cleared prints with its text in brackets.
        foreach (var box in Host.boxes) screen.AppendLine("[" + box.text + "]");
        return screen.ToString();
    }

    /// <summary>
    /// The tests run in order and the first match wins: the Player tag before any component, then
    /// components before names and tags.
    /// </summary>
    static char Symbol(GameObject o) =>
        o.tag == "Player" ? '@' : o.GetComponent<Enemy>() ? 'E' : o.GetComponent<Chest>() ? 'C' : o.GetComponent<Wall>() ? 'W'
        : o.name == "OuterWall" ? '#' : o.tag == "Exit" ? '>' : o.tag == "Food" ? 'f' : o.tag == "Soda" ? 's'
        : o.GetComponent<DropItem>() ? 'i' : o.name == "Floor" ? '.' : ' ';

    static void AppendSlots(StringBuilder screen, string window, Image[] slots)
    {
        // A closed window is not found, so its slots are left out.
        if (GameObject.Find(window) == null) return;
        screen.Append(window + ":");
        // An empty slot prints -, e.g. " 0=- 1=-" for two empty slots.
        for (int i = 0; i < slots.Length; i++) screen.Append(" " + i + "=" + (slots[i].sprite ? slots[i].sprite.name : "-"));
        screen.AppendLine();
    }
}
