/*
 * Checks the board built for each stage: how many floor and outer-wall tiles there are, where the
 * random objects land, how many enemies a stage holds, and how the exit leads to the next stage
 * while the player keeps their stats and items. Each test starts from the base class's new, seeded
 * game. Stages advance by reloading the loaded level and then running one frame.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BoardTests : GameTest
{
    /// <summary>
    /// Positions of every live component of type T, used to count walls, chests and enemies and to
    /// find their cells.
    /// </summary>
    static Vector3[] Cells<T>() where T : Component => UnityEngine.Object.FindObjectsOfType<T>().Select(c => c.transform.position).ToArray();

    static Vector3[] Tagged(string tag) =>
        UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.tag == tag).Select(t => t.position).ToArray();

    [Fact]
    public void StartBuildsStageOne()
    {
        Assert.Single(UnityEngine.Object.FindObjectsOfType<GameManager>());
        Assert.Equal(1, GameManager.instance.getStageLevel());
        var names = UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject.name).ToList();
        // An 8 by 8 floor inside a ring of outer walls, so the ring has 10 × 10 − 64 = 36 tiles.
        Assert.Equal(64, names.Count(n => n == "Floor"));
        Assert.Equal(36, names.Count(n => n == "OuterWall"));
        Assert.InRange(Cells<Wall>().Length, 5, 9);
        Assert.InRange(Tagged("Food").Length + Tagged("Soda").Length, 1, 5);
        Assert.InRange(Cells<Chest>().Length, 0, 2);
        Assert.Empty(Cells<Enemy>());
        Assert.Equal(new Vector3(7, 7), Tagged("Exit").Single());
        Assert.Equal(new Vector3(0, 0), PlayerAt);
        Assert.Equal("100 / 100", GameObject.Find("HPText").GetComponent<UnityEngine.UI.Text>().text);

        //The Loader of a reloaded stage makes no second GameManager.
        Application.LoadLevel(Application.loadedLevel);
        Host.Frame();
        Assert.Single(UnityEngine.Object.FindObjectsOfType<GameManager>());
    }

    [Fact]
    public void EachStageLaysItsObjectsOnDistinctInteriorCellsWithLog2Enemies()
    {
        for (int stage = 1; stage <= 8; stage++)
        {
            Assert.Equal(stage, GameManager.instance.getStageLevel());
            // Gathers every randomly laid object so one pass can check that all of them sit inside
            // the ring, on cells 1 to 6.
            Vector3[] laid = Cells<Wall>().Concat(Cells<Chest>()).Concat(Cells<Enemy>()).Concat(Tagged("Food")).Concat(Tagged("Soda")).ToArray();
            Assert.All(laid, p => { Assert.InRange(p.x, 1, 6); Assert.InRange(p.y, 1, 6); });
            // Any two objects on the same cell would make the distinct count smaller than the full
            // count.
            Assert.Equal(laid.Length, laid.Distinct().Count());
            // Enemy count is floor(log2(stage)): none on stage 1, one on stages 2 and 3, two on
            // stages 4 to 7, three on stage 8.
            Assert.Equal((int)Math.Floor(Math.Log2(stage)), Cells<Enemy>().Length);
            Application.LoadLevel(Application.loadedLevel);
            Host.Frame();
        }
    }

    [Fact]
    public void TheExitLeadsToTheNextStageAfterTheDelayCarryingThePlayerOver()
    {
        Stats.str = 5;
        Inventory.instance.AddItem(3003);
        Equipment.instance.equippedItemArr[0] = Catalogue(1002);
        Status status = Stats;
        PlayerObject.transform.position = new Vector3(7, 6);

        Host.Press("Vertical", 1f);
        // The player steps from (7,6) onto the exit at (7,7). Thirty frames are not enough for the
        // delay, so the stage is still 1.
        for (int i = 0; i < 30; i++) Host.Frame();
        Assert.Equal(1, GameManager.instance.getStageLevel());

        Turn("");
        Assert.Equal(2, GameManager.instance.getStageLevel());
        Assert.Single(Cells<Enemy>());
        Assert.Equal(new Vector3(0, 0), PlayerAt);
        Assert.Same(status, Stats);
        // 99 rather than 100 because the step onto the exit cost one HP, and the new stage keeps
        // that value.
        Assert.Equal(99, Stats.HP);
        Assert.Equal(5, Stats.str);
        Assert.Equal(3003, Inventory.instance.inventoryItemArr[0].itemID);
        Assert.Equal(1002, Equipment.instance.equippedItemArr[0].itemID);
    }
}
