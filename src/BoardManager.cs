/*
 * Builds one level's map. SetupScene lays a floor grid ringed by outer walls under a new "Board"
 * object, then refills a list of free interior cells. It places walls, food, chests and enemies on
 * cells drawn from that list, so no cell is used twice. The enemy count follows the logarithm of
 * the level, and the exit goes in the top-right cell, which the list never holds.
 */
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;


public class BoardManager : MonoBehaviour
{
    /// <summary>
    /// Serializable so each min/max pair can be shown and edited in the Unity inspector.
    /// </summary>
    [System.Serializable]
    public class Count
    {
        public int minimum;
        public int maximum;

        public Count(int min,int max)
        {
            minimum = min;
            maximum = max;
        }
    }

    public int columns = 8;
    public int rows = 8;

    public Count wallCnt = new Count(5, 9);
    public Count foodCnt = new Count(1, 5);
    public Count chestCnt = new Count(0, 2);

    /// <summary>
    /// Interior cells still free for random placement; RandomPosition removes each cell it hands
    /// out.
    /// </summary>
    private List<Vector3> gridPos = new List<Vector3>();
    
    public GameObject exit;
    public GameObject[] floorTiles;
    public GameObject[] wallTiles;
    public GameObject[] foodTiles;
    public GameObject[] enemyTiles;
    public GameObject[] outerwallTiles;
    public GameObject[] chestTiles;

    private Transform boardHolder;

    void InitializeList()
    {
        
        // Cleared first so a later SetupScene call starts again from the full set of cells.
        gridPos.Clear();

        // Skips the edge row and column on each side. On the default 8×8 board only x and y from 1
        // to 6 are listed, 36 cells, so the edge cells, including the exit at (7,7), stay free.
        for (int x = 1; x < columns - 1; x++)
        {
            for(int y=1; y<rows - 1; y++)
            {
                gridPos.Add(new Vector3(x, y, 0f));
            }
        }
    }

    void BoardSetup() //전체 맵 설치, 바닥 및 벽 설치
    {
        boardHolder = new GameObject("Board").transform;
        
        // Runs one step past the board on every side. On 8×8 this is x and y from -1 to 8, giving
        // 100 tiles, and the 36 on the outer ring become outer walls.
        for(int x=-1; x<columns + 1; x++)
        {
            for (int y = -1; y < rows + 1; y++)
            {
                //바닥 타일 선택 후 설치
                GameObject toInstantiate = floorTiles[Random.Range(0, floorTiles.Length)];
                
                //밖으로 나가지 못하도록 벽을 이중으로 설치
                if(x==-1 || x == columns || y==-1 || y == rows)
                {
                    toInstantiate = outerwallTiles[Random.Range(0, outerwallTiles.Length)];                
                }
                //설치된 타일을 인스턴스로 만들고 계층구조 상에서 boardHolder에 속하게 함
                GameObject instance = Instantiate(toInstantiate, new Vector3(x, y, 0f), Quaternion.identity);
                instance.transform.SetParent(boardHolder);
            }
        }
    }

    Vector3 RandomPosition() //랜덤 좌표값을 구해주는 함수
    {
        // The list must not be empty: Random.Range(0, 0) returns 0, and indexing an empty list
        // throws.
        int randomIndex = Random.Range(0,gridPos.Count);
        Vector3 randomPos = gridPos[randomIndex];
        gridPos.RemoveAt(randomIndex);

        return randomPos;
    }
    
    void LayoutObjectAtRandom(GameObject[] tileArr, int minimum, int maximum) //각 타일 오브젝트 설치
    {
        // The integer Random.Range excludes its upper bound, hence the +1: wallCnt (5, 9) gives 5
        // to 9 walls.
        int objCount = Random.Range(minimum, maximum + 1);
        for(int i=0; i< objCount; i++)
        {
            Vector3 randomPos = RandomPosition();
            GameObject tileChoice = tileArr[Random.Range(0, tileArr.Length)];
            // Unlike floor and outer wall tiles, these objects are not parented under boardHolder.
            Instantiate(tileChoice, randomPos, Quaternion.identity);
        }
    }

    public void SetupScene(int level) //맵을 구현하는 함수
    {
        BoardSetup(); //타일 설치
        InitializeList(); //위치 초기화
        LayoutObjectAtRandom(wallTiles, wallCnt.minimum, wallCnt.maximum); //벽 설치
        LayoutObjectAtRandom(foodTiles, foodCnt.minimum, foodCnt.maximum); //음식 설치
        LayoutObjectAtRandom(chestTiles, chestCnt.minimum, chestCnt.maximum); //상자 설치
        // The base-2 logarithm is truncated: level 1 gives 0 enemies, levels 2 and 3 give 1, level
        // 4 gives 2 and level 8 gives 3.
        int enemyCount = (int)Mathf.Log(level, 2f);
        LayoutObjectAtRandom(enemyTiles, enemyCount, enemyCount); //레벨에 따른 적 생성
        Instantiate(exit, new Vector3(columns - 1, rows - 1, 0f), Quaternion.identity); //출구 설치
    }
}
