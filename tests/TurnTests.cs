/*
 * Drives single turns through text commands and checks what each turn does: a move costs one HP
 * and earns one exp, walls and chests take hits and break, items are picked up, food and soda
 * heal, enemies move and strike, damage and critical rules apply, the game ends at zero HP, and
 * sounds play. Objects are placed next to the player at (0,0) with the board's own prefabs, so
 * each outcome follows from a known layout.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TurnTests : GameTest
{
    [Fact]
    public void AMoveTakesOneCellAndOneHPThatBecomesOneExp()
    {
        Turn("d");
        Assert.Equal(new Vector3(1, 0), PlayerAt);
        Assert.Equal(99, Stats.HP);
        Assert.Equal(1, Stats.exp);

        //Horizontal wins when both keys are held; the outer ring blocks, and the turn still costs HP.
        Host.Press("Vertical", 1f);
        // The first "a" moves the player from (1,0) back to (0,0). The second is blocked by the
        // outer ring, yet HP still drops: 99 − 2 = 97.
        Turn("a");
        Turn("a");
        Assert.Equal(new Vector3(0, 0), PlayerAt);
        Assert.Equal(97, Stats.HP);
        Assert.True(GameManager.instance.playersTurn);
    }

    [Fact]
    public void AWallTakesDamageUntilItIsGoneAndGivesItsMaxHPAsExp()
    {
        Wall wall = Place(Board.wallTiles[0], 1, 0).GetComponent<Wall>();
        Turn("d");
        Assert.Equal(new Vector3(0, 0), PlayerAt);
        // The player stays put and the wall loses one HP. A fill of 0.75 means 3 of 4 HP remain.
        Assert.Equal(3, wall.HP);
        Assert.True(wall.HPBackground.activeInHierarchy);
        Assert.Equal(0.75f, wall.HPBar.fillAmount);

        for (int i = 0; i < 3; i++) Turn("d");
        Assert.False(wall.gameObject.activeSelf);
        // Four turns each give one exp, and the broken wall adds its maxHP on top.
        Assert.Equal(4 + wall.maxHP, Stats.exp);
    }

    [Fact]
    public void OneBrokenWallInTenLeavesAChest()
    {
        int chests = UnityEngine.Object.FindObjectsOfType<Chest>().Length;
        for (int i = 0; i < 200; i++)
        {
            int x = 1, y = 0;
            // Each wall takes 4 damage at once, enough to break it as in the test above. Over 200
            // walls a one-in-ten chest rate should give about 20, and the range 10 to 30 allows
            // for the randomness.
            Place(Board.wallTiles[0], 3, 0).GetComponent<Wall>().DamageWall(4, ref x, ref y);
        }
        Assert.InRange(UnityEngine.Object.FindObjectsOfType<Chest>().Length - chests, 10, 30);
    }

    [Fact]
    public void ABrokenChestDropsAnItemOfItsTableShowingThatItemsIcon()
    {
        Chest chest = Place(Board.chestTiles[0], 1, 0).GetComponent<Chest>();
        Turn("d");
        Turn("d");
        Assert.False(chest.gameObject.activeSelf);
        DropItem drop = UnityEngine.Object.FindObjectsOfType<DropItem>().Single();
        Sprite icon = drop.GetComponent<SpriteRenderer>().sprite;
        Item item = Inventory.instance.GetItemDatabase().items.Single(i => i.itemIcon == icon);
        // Potions (id / 1000 == 9) come only with suffixes 1 and 2. Any other item's suffix lies
        // in 2 to 12; for example 3004 gives 4.
        Assert.Contains(item.itemID % 1000, item.itemID / 1000 == 9 ? new[] { 1, 2 } : Enumerable.Range(2, 11).ToArray());
        Assert.Equal(icon, drop.GetComponent<UnityEngine.UI.Image>().sprite);
    }

    [Fact]
    public void SteppingOnADroppedItemPutsTheItemOfItsIconIntoTheInventory()
    {
        GameObject drop = Place(Board.chestTiles[0].GetComponent<Chest>().dropItem, 1, 0);
        drop.GetComponent<SpriteRenderer>().sprite = Catalogue(2003).itemIcon;
        GameObject left = Place(drop, 2, 0);
        // Eleven potions fill slots 0 to 10, so the picked-up helmet must go into slot 11, the
        // last free slot.
        for (int i = 1; i < 12; i++) Inventory.instance.AddItem(9001);
        Turn("");
        Turn("d");
        Assert.False(drop.activeSelf);
        Assert.Equal("Leather Helmet", Inventory.instance.inventoryItemArr[11].itemName);

        //With no empty slot the item stays where it lies.
        Turn("d");
        Assert.True(left.activeSelf);
    }

    [Fact]
    public void FoodAndSodaGiveTwentyAndTenHPNeverAboveMaxHP()
    {
        Place(Board.foodTiles[0], 1, 0);
        Place(Board.foodTiles[1], 2, 0);
        Place(Board.foodTiles[0], 3, 0);
        Stats.HP = 50;
        Turn("d");
        // Food at 50 HP: 50 − 1 + 20 = 69. Soda next: 69 − 1 + 10 = 78. At 95, food reaches the
        // cap of 100.
        Assert.Equal(69, Stats.HP);
        Turn("d");
        Assert.Equal(78, Stats.HP);
        Stats.HP = 95;
        Turn("d");
        Assert.Equal(100, Stats.HP);
    }

    [Fact]
    public void AnEnemyActsEveryOtherTurnTowardThePlayerAndHitsIt()
    {
        GameObject enemy = Place(Board.enemyTiles[0], 3, 0);
        Turn("a");
        Assert.Equal(new Vector3(2, 0), enemy.transform.position);
        Turn("a");
        Assert.Equal(new Vector3(2, 0), enemy.transform.position);
        Turn("a");
        Turn("a");
        Turn("a");
        // The enemy moves on turns 1 and 3 and strikes on turn 5 once it is next to the player.
        // That gives five step costs plus one hit of 1.
        Assert.Equal(new Vector3(1, 0), enemy.transform.position);
        Assert.Equal(100 - 5 - 1, Stats.HP);
        Assert.True(GameManager.instance.playersTurn);
    }

    [Fact]
    public void AnEnemyHitsForStageLevelLessDefAtLeastOneAndEva100DodgesIt()
    {
        // Two reloads of level 0 advance the game to stage 3, which makes the enemy's base hit 3.
        Application.LoadLevel(0);
        Host.Frame();
        Application.LoadLevel(0);
        Host.Frame();
        Place(Board.enemyTiles[0], 1, 0);
        Turn("a");
        // One HP for the move plus a hit of 3 − def, where def here is 1.
        Assert.Equal(100 - 1 - (3 - 1), Stats.HP);
        Stats.def = 5;
        Turn("a");
        Turn("a");
        // With def 5 the hit falls to its floor of 1. The enemy acts on only one of the two turns:
        // 97 − 2 − 1 = 94.
        Assert.Equal(97 - 2 - 1, Stats.HP);
        Stats.eva = 100;
        Turn("a");
        Turn("a");
        Assert.Equal(94 - 2, Stats.HP);
    }

    [Fact]
    public void ABeatenEnemyLeavesTheTurnsAndGivesItsMaxHPAsExp()
    {
        Enemy enemy = Place(Board.enemyTiles[0], 1, 0).GetComponent<Enemy>();
        Stats.dmg = 4;
        Turn("d");
        Assert.Equal(4, enemy.HP);
        int exp = Stats.exp;
        Turn("d");
        Assert.False(enemy.gameObject.activeSelf);
        Assert.DoesNotContain(enemy, GameManager.instance.enemies);
        Assert.Equal(exp + 1 + enemy.maxHP, Stats.exp);
    }

    [Fact]
    public void ACriticalHitDoublesTheDamage()
    {
        Enemy enemy = Place(Board.enemyTiles[0], 1, 0).GetComponent<Enemy>();
        Stats.cri = 100;
        Turn("d");
        // The enemy starts with 8 HP. A critical hit at 100% takes 2, and the normal hit after it
        // takes 1.
        Assert.Equal(6, enemy.HP);
        Stats.cri = 0;
        Turn("d");
        Assert.Equal(5, enemy.HP);
    }

    [Fact]
    public void AtHPZeroTheGameIsOverAndNoTurnFollows()
    {
        Player player = PlayerObject.GetComponent<Player>();
        player.gameOverSound = new AudioClip();
        GameObject enemy = Place(Board.enemyTiles[0], 3, 0);
        Stats.HP = 0;
        // With HP already 0, the game ends on the next turn. The end plays the game-over clip,
        // stops the music and shows the stage reached.
        Turn("a");
        Assert.True(GameManager.instance.isGameOver);
        Assert.Same(player.gameOverSound, SoundManager.instance.efxSource.clip);
        Assert.False(SoundManager.instance.musicSource.isPlaying);
        Assert.Equal("Game Over : you reached stage 1", GameObject.Find("GameOverText").GetComponent<UnityEngine.UI.Text>().text);

        // Once the game is over, neither the player nor the enemy moves again.
        Turn("w");
        Assert.Equal(new Vector3(0, 0), PlayerAt);
        Assert.Equal(new Vector3(3, 0), enemy.transform.position);
    }

    [Fact]
    public void AnEnemyHitThatEndsTheGameEndsTheEnemiesTurnForGood()
    {
        Place(Board.enemyTiles[0], 1, 0);
        Place(Board.enemyTiles[0], 0, 1);
        Stats.HP = 2;
        // The move leaves 1 HP, and one enemy hit brings it to 0. HP stays at 0 rather than going
        // below it.
        Turn("a");
        Assert.True(GameManager.instance.isGameOver);
        Assert.Equal(0, Stats.HP);
        Turn("");
        // After the game ends the turn is never handed back to the player.
        Assert.False(GameManager.instance.playersTurn);
    }

    [Fact]
    public void EachSoundIsOneOfItsTwoClipsAtARandomPitchAndTheMusicPlays()
    {
        Player player = PlayerObject.GetComponent<Player>();
        player.moveSound1 = new AudioClip();
        player.moveSound2 = new AudioClip();
        Assert.True(SoundManager.instance.musicSource.isPlaying);
        Turn("d");
        AudioSource efx = SoundManager.instance.efxSource;
        Assert.Contains(efx.clip, new[] { player.moveSound1, player.moveSound2 });
        Assert.InRange(efx.pitch, 0.95f, 1.05f);
        Assert.True(efx.isPlaying);
    }
}
