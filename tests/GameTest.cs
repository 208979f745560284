using System.Linq;
using UnityEngine;
using Xunit;

//The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a new game: the example's scene, seeded, after its first frame.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Reset();
        Scene.Start(1);
        Host.Frame();
    }

    protected static Status Stats => Status.instance;
    protected static BoardManager Board => GameManager.instance.GetComponent<BoardManager>();
    protected static GameObject PlayerObject => GameObject.FindGameObjectWithTag("Player");
    protected static Vector3 PlayerAt => PlayerObject.transform.position;

    protected static void Turn(string command) => Assert.Equal("", Program.Run(command));

    protected static GameObject Place(GameObject prefab, float x, float y) =>
        Object.Instantiate(prefab, new Vector3(x, y), Quaternion.identity);

    protected static Item Catalogue(int id) => Inventory.instance.GetItemDatabase().items.Single(i => i.itemID == id);
}
