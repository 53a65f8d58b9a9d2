/*
 * Spawns a wave of enemies at startup and keeps per-level enemy counts in UI counter objects,
 * reporting when every count reaches zero. Start gathers spawn points from the children of the
 * object tagged "EnemySpawns", looks up attribute data for each configured level, and labels one
 * counter per level. It then places enemies at random unused points, each with a random prefab and
 * random level, and increments the matching counter. GameStatusCheck decrements a level's counter
 * and calls ObjectiveComplete when all counters read zero. The counter's second child is shared
 * state: its name is the level key and its Text is the live count.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// L1 starts at 1, so the values run 1 to 10; ToString gives names such as "L3", which serve as
/// counter keys.
/// </summary>
public enum EnemyLevel { L1 = 1, L2, L3, L4, L5, L6, L7, L8, L9, L10};

public class WaveManager : MonoBehaviour
{
    #region PRIVATE_VARS

    [SerializeField]
    private EnemyLevel[] enemyLevels;
    [SerializeField]
    private GameObject[] enemyPrefab;
    [SerializeField]
    private int totalEnemy;
    [SerializeField]
    private GameObject[] enemyCounter;
    [SerializeField]
    private List<SpawnPoint> spawnPoints = new List<SpawnPoint>();
    /// <summary>
    /// Holds one entry per element of enemyLevels, in the same order, so a level listed twice is
    /// twice as likely to be picked below.
    /// </summary>
    [SerializeField]
    private List<EnemyAttributeMeta> temp = new List<EnemyAttributeMeta>();

    #endregion

    #region UNITY_CALLBACKS

    private void Start()
    {
        Transform spawn = GameObject.FindGameObjectWithTag("EnemySpawns").transform;

        for (int i = 0; i < spawn.childCount; i++)
        {
            spawnPoints.Add(new SpawnPoint());
            spawnPoints[i].point = spawn.GetChild(i);
        }

        for (int i = 0; i < enemyLevels.Length; i++)
        {
            temp.Add(GameMeta.GetEnemyAttributeMeta(enemyLevels[i]));
        }

        // update number of available enemy levels; levels past the last counter get none
        for(int i= 0; i < enemyLevels.Length && i < enemyCounter.Length; i++)
        {
            string name = string.Empty;
            switch(enemyLevels[i])
            {
                case EnemyLevel.L1:
                    name = "LVL1";
                break;
                case EnemyLevel.L2:
                    name = "LVL2";
                    break;
                case EnemyLevel.L3:
                    name = "LVL3";
                    break;
                case EnemyLevel.L4:
                    name = "LVL4";
                    break;
                case EnemyLevel.L5:
                    name = "LVL5";
                    break;
                case EnemyLevel.L6:
                    name = "LVL6";
                    break;
                case EnemyLevel.L7:
                    name = "LVL7";
                    break;
                case EnemyLevel.L8:
                    name = "LVL8";
                    break;
                case EnemyLevel.L9:
                    name = "LVL9";
                    break;
                case EnemyLevel.L10:
                    name = "LVL10";
                    break;
            }
            enemyCounter[i].transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text = name;
            // The level name stored here is what spawning and GameStatusCheck compare against an
            // enemy's level to find its counter.
            enemyCounter[i].transform.GetChild(1).name = enemyLevels[i].ToString();
            enemyCounter[i].SetActive(true);
        }

        // The clamp lets the retry loop below finish: with more enemies than points, it would spin
        // forever once every point was used.
        if(totalEnemy > spawnPoints.Count)
        {
            totalEnemy = spawnPoints.Count;
        }

        for(int i=0; i < totalEnemy; i++)
        {
            // A used point makes i-- repeat this iteration, so exactly totalEnemy distinct points
            // are filled; with 5 points and 5 enemies, the last enemy finds the one free point
            // with chance 1/5 per try.
            int random = Random.Range(0, spawnPoints.Count);
            if(!spawnPoints[random].isUsed)
            {
                GameObject enemy = Instantiate(enemyPrefab[Random.Range(0, enemyPrefab.Length)]);
                // The level is drawn uniformly from temp's entries, independently of the prefab
                // choice.
                int index = Random.Range(0, temp.Count);
                enemy.GetComponent<EnemyBehaviorManager>().AssignAttributes(temp[index]);
                enemy.transform.position = spawnPoints[random].point.position;
                enemy.transform.rotation = spawnPoints[random].point.rotation;
                spawnPoints[random].isUsed = true;

                for (int j = 0; j < enemyCounter.Length; j++)
                {
                    if (enemyCounter[j].transform.GetChild(1).name.CompareTo(temp[index].level.ToString()) == 0)
                    {
                        // The counter Text is parsed as an integer, so it must already hold a
                        // number before the first increment.
                        int count = int.Parse(enemyCounter[j].transform.GetChild(1).GetComponent<UnityEngine.UI.Text>().text);
                        count++;
                        enemyCounter[j].transform.GetChild(1).GetComponent<UnityEngine.UI.Text>().text = count.ToString();
                    }
                }
            }
            else
            {
                i--;
            }
        }
    }

    #endregion

    #region PUBLIC_METHODS

    public void GameStatusCheck(EnemyLevel level)
    {
        bool status = true;
        for (int j = 0; j < enemyCounter.Length; j++)
        {                
            // Every counter whose key matches the level is decremented, so duplicate keys all
            // change together.
            if (enemyCounter[j].transform.GetChild(1).name.CompareTo(level.ToString()) == 0)
            {
                int count = int.Parse(enemyCounter[j].transform.GetChild(1).GetComponent<UnityEngine.UI.Text>().text);
                count--;
                enemyCounter[j].transform.GetChild(1).GetComponent<UnityEngine.UI.Text>().text = count.ToString();
            }
        }

        // check for game over
        for (int i = 0; i < enemyCounter.Length; i++)
        {
            // Counters are checked whether active or not, so each one must read zero before the
            // objective completes.
            if (int.Parse(enemyCounter[i].transform.GetChild(1).GetComponent<UnityEngine.UI.Text>().text) != 0)
            {
                status = false;
                break;
            }
        }

        // update game state
        if(status)
        {
            GameManager.Instance.ObjectiveComplete();
        }
    }

    #endregion
}
