using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the stage level and the turns: one of it, kept through level loads. Each load builds the
/// next stage's board; after each player turn the enemies move one by one, then the player's turn
/// comes back, until the game is over.
/// </summary>
public class GameManager : MonoBehaviour
{
    public float turnDelay = 0.1f;                  //Wait before the enemies move and between them.
    public static GameManager instance = null;
    public bool playersTurn = true;
    public bool isGameOver;
    public List<Enemy> enemies = new List<Enemy>();

    private BoardManager boardScript;
    private int level = 1;
    private bool enemiesMoving;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);

        boardScript = GetComponent<BoardManager>();
        InitGame();
    }

    //Sent after each level load: the next stage.
    void OnLevelWasLoaded(int index)
    {
        level++;
        InitGame();
    }

    void InitGame()
    {
        //The last stage's enemies are gone with its board.
        enemies.Clear();
        boardScript.SetupScene(level);
    }

    public int getStageLevel()
    {
        return level;
    }

    public void AddEnemyToList(Enemy script)
    {
        enemies.Add(script);
    }

    public void GameOver()
    {
        GameObject.Find("GameOverText").GetComponent<Text>().text = "Game Over : you reached stage " + level;
    }

    void Update()
    {
        if (playersTurn || enemiesMoving || isGameOver)
            return;

        StartCoroutine(MoveEnemies());
    }

    IEnumerator MoveEnemies()
    {
        enemiesMoving = true;
        yield return new WaitForSeconds(turnDelay);
        if (enemies.Count == 0)
        {
            yield return new WaitForSeconds(turnDelay);
        }

        //An enemy that ends the game ends the turn: no other enemy moves, and no turn comes back.
        for (int i = 0; i < enemies.Count && !isGameOver; i++)
        {
            enemies[i].MoveEnemy();
            yield return new WaitForSeconds(enemies[i].moveTime);
        }
        playersTurn = !isGameOver;
        enemiesMoving = false;
    }
}
