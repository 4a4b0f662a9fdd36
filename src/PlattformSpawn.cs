/*
 * Creates pooled platforms and enemies on enable and places them in three lanes relative to this
 * spawner, which climbs by SpawnerYOffset after each placement. Level setup moves the spawner back
 * and decides whether the fixed start platform shows. Starting a level then spawns platformsSeen
 * random platforms, the tutorial lays out a fixed sequence of nine, and each SpawnNextPlatform
 * event adds one more. StaticCollection._spawnedPlatforms is the shared count that decides when an
 * enemy joins a new platform.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlattformSpawn : MonoBehaviour
{
    public GameObject platform, StartPlatform, Enemy;
    public int platformsSeen, pooledAmount;
    /// <summary>
    /// Pooled copies are reused only while inactive. If every pooled platform is active,
    /// SpawnPlatform places nothing and the spawner does not climb.
    /// </summary>
    public List<GameObject> platforms;
    /// <summary>
    /// The pool holds three enemies, so at most three are active at once; when none is free, the
    /// interval check skips the enemy.
    /// </summary>
    List<GameObject> Enemies;
    public GameObject LeftSpawner, MiddleSpawner, RightSpawner;
    public GameObject LeftEnemyPositioner, MiddleEnemyPositioner, RightEnemyPositioner;
    /// <summary>
    /// randomPicker holds the lane: 1 left, 2 middle, 3 right. tempRandomPicker keeps the previous
    /// lane so two platforms in a row never share a lane.
    /// </summary>
    int randomPicker, tempRandomPicker;
    /// <summary>
    /// Stays false until StartPlatformSpawn or StartTutorial runs; until then SpawnPlatform does
    /// nothing.
    /// </summary>
    bool allowPlatformsToSpawn;
    public int enemySpawnInterval;
    GameObject currentEnemy;
    Vector3 currentScale;
    /// <summary>
    /// Tag of the last placed platform; it decides which way an enemy on a middle platform faces.
    /// </summary>
    string lastPlatformtype = "LeftPlattform";

    public float SpawnerYOffset = 3.5f;
    Vector3 tempPosition = Vector3.zero, resetPosition = Vector3.zero;

    private void OnEnable()
    {
        EventHandler.OnLevelSetup += SetupPlatformLogic;
        EventHandler.OnLevelStartPlatformSpawn += StartPlatformSpawn;
        EventHandler.OnSpawnNextPlatform += SpawnPlatform;
        EventHandler.OnStartTutorial += StartTutorial;
        EventHandler.OnDeactivateAllPlatforms += DeactivateAllPlatforms;

        platforms = new List<GameObject>();             // instantiate platform pool
        for (int i = 0; i < pooledAmount; i++)
        {
            GameObject obj = Instantiate(platform);
            obj.SetActive(false);
            platforms.Add(obj);
        }

        Enemies = new List<GameObject>();
        for (int i = 0; i < 3; i++)
        {
            GameObject obj = Instantiate(Enemy);
            obj.SetActive(false);
            Enemies.Add(obj);
        }
    }

    private void OnDisable()
    {
        EventHandler.OnLevelSetup -= SetupPlatformLogic;
        EventHandler.OnLevelStartPlatformSpawn -= StartPlatformSpawn;
        EventHandler.OnSpawnNextPlatform -= SpawnPlatform;
        EventHandler.OnStartTutorial -= StartTutorial;
        EventHandler.OnDeactivateAllPlatforms -= DeactivateAllPlatforms;
    }

    private void SpawnPlatform()
    {
        if (allowPlatformsToSpawn)
        {
            // The integer Random.Range excludes its upper bound, so the result is 1 to 3. The loop
            // draws again while the result equals the previous lane. Example: previous lane 2
            // accepts only 1 or 3.
            randomPicker = Random.Range(1, 4);
            while (tempRandomPicker == randomPicker)
                randomPicker = Random.Range(1, 4);
            tempRandomPicker = randomPicker;

            // Takes the first inactive platform in pool order.
            for (int i = 0; i < pooledAmount; i++)
            {
                if (!platforms[i].activeInHierarchy)
                {
                    if (randomPicker == 1)
                    {
                        platforms[i].tag = "LeftPlattform";
                        // Layers 8, 9 and 10 mark the left, middle and right lanes; an enemy later
                        // gets the same layer as its platform.
                        platforms[i].layer = 8;
                        platforms[i].transform.position = LeftSpawner.transform.position;
                    }
                    else if (randomPicker == 2)
                    {
                        platforms[i].tag = "MiddlePlattform";
                        platforms[i].layer = 9;
                        platforms[i].transform.position = MiddleSpawner.transform.position;
                    }
                    else if (randomPicker == 3)
                    {
                        platforms[i].tag = "RightPlattform";
                        platforms[i].layer = 10;
                        platforms[i].transform.position = RightSpawner.transform.position;
                    }

                    // Turns on one randomly chosen arrow preset among the platform's children
                    // before the platform itself is shown.
                    HandleShadowsAndArrows(platforms[i], true, platforms[i].tag);
                    platforms[i].SetActive(true);
                    StaticCollection._spawnedPlatforms++;

                    // The count is raised before this test. Example: with an interval of 5,
                    // enemies join platforms 5, 10, 15 and so on, but only while a pooled enemy is
                    // free.
                    if (StaticCollection._spawnedPlatforms != 0 && StaticCollection._spawnedPlatforms % enemySpawnInterval == 0
                        && Enemies.Exists(enemy => !enemy.activeInHierarchy))
                    {
                        // The Exists check above guarantees this loop finds a free enemy, so
                        // currentEnemy refers to the enemy just taken.
                        for (int j = 0; j < Enemies.Count; j++)
                        {
                            if (!Enemies[j].activeInHierarchy)
                            {
                                Enemies[j].SetActive(true);
                                currentEnemy = Enemies[j];
                                break;
                            }
                        }

                        // The sign of x in the scale sets facing: left-lane enemies keep a
                        // positive x and right-lane enemies a negative x. On the middle lane the
                        // sign depends on the last lane: negative after left, positive after
                        // right.
                        currentScale = currentEnemy.transform.localScale;

                        switch (randomPicker)
                        {
                            case 1:
                                currentEnemy.layer = 8;
                                currentEnemy.transform.position = LeftEnemyPositioner.transform.position;
                                if (currentScale.x < 0)
                                {
                                    currentScale.x *= -1;
                                    currentEnemy.transform.localScale = currentScale;
                                }
                                break;

                            case 2:
                                currentEnemy.layer = 9;
                                currentEnemy.transform.position = MiddleEnemyPositioner.transform.position;
                                if (lastPlatformtype == "LeftPlattform" && currentScale.x > 0)
                                {
                                    currentScale.x *= -1;
                                    currentEnemy.transform.localScale = currentScale;
                                }
                                else if (lastPlatformtype == "RightPlattform" && currentScale.x < 0)
                                {
                                    currentScale.x *= -1;
                                    currentEnemy.transform.localScale = currentScale;
                                }
                                break;

                            case 3:
                                currentEnemy.layer = 10;
                                if (currentScale.x > 0)
                                {
                                    currentScale.x *= -1;
                                    currentEnemy.transform.localScale = currentScale;
                                }
                                currentEnemy.transform.position = RightEnemyPositioner.transform.position;
                                break;
                        }

                        currentEnemy.SetActive(true);
                    }

                    // The tag is recorded only when a platform is placed. The spawner then climbs
                    // one step, and return ends the search, so one call places at most one
                    // platform.
                    lastPlatformtype = platforms[i].tag;
                    MovePlatformSpawner();
                    return;
                }
            }
        }
    }

    private void SetupPlatformLogic()
    {
        // Puts the spawner back at resetPosition, the world origin, so a new level is built from
        // the bottom again.
        transform.position = resetPosition;

        // A RememberBossSequence above 1 hides the start platform and takes the platform count
        // from RememberBossLevel; otherwise the start platform is shown.
        if (PlayerPrefs.GetInt("RememberBossSequence") > 1)
        {
            StartPlatform.SetActive(false);
            StaticCollection._spawnedPlatforms = PlayerPrefs.GetInt("RememberBossLevel");
        }
        else
        {
            StartPlatform.SetActive(true);
        }
    }

    private void StartPlatformSpawn()
    {
        allowPlatformsToSpawn = true;
        // The count restarts at zero here, so the enemy interval is measured from the first random
        // platform.
        StaticCollection._spawnedPlatforms = 0;
        tempRandomPicker = 2; // so the first platform won't be directly above the first one
        // Spawns platformsSeen platforms at once, each one step above the previous; fewer appear
        // if the pool runs out.
        for (int i = 0; i < platformsSeen; i++)
            SpawnPlatform();
    }

    private void StartTutorial()
    {
        // Uses pool slots 0 to 8 directly, without checking whether they are active, so
        // pooledAmount must be at least nine. The lanes in order are right, middle, left, middle,
        // left, right, left, right, left.
        int i = 0;
        platforms[i].tag = "RightPlattform";
        platforms[i].layer = 10;
        platforms[i].transform.position = RightSpawner.transform.position;
        platforms[i].SetActive(true);
        HandleShadowsAndArrows(platforms[i], true, platforms[i].tag);
        MovePlatformSpawner();

        i++;
        platforms[i].tag = "MiddlePlattform";
        platforms[i].layer = 9;
        platforms[i].transform.position = MiddleSpawner.transform.position;
        platforms[i].SetActive(true);
        HandleShadowsAndArrows(platforms[i], true, platforms[i].tag);
        MovePlatformSpawner();

        i++;
        platforms[i].tag = "LeftPlattform";
        platforms[i].layer = 8;
        platforms[i].transform.position = LeftSpawner.transform.position;
        platforms[i].SetActive(true);
        HandleShadowsAndArrows(platforms[i], true, platforms[i].tag);
        MovePlatformSpawner();

        i++;
        platforms[i].tag = "MiddlePlattform";
        platforms[i].layer = 9;
        platforms[i].transform.position = MiddleSpawner.transform.position;
        platforms[i].SetActive(true);
        HandleShadowsAndArrows(platforms[i], true, platforms[i].tag);
        MovePlatformSpawner();

        i++;
        platforms[i].tag = "LeftPlattform";
        platforms[i].layer = 8;
        platforms[i].transform.position = LeftSpawner.transform.position;
        platforms[i].SetActive(true);
        HandleShadowsAndArrows(platforms[i], true, platforms[i].tag);
        MovePlatformSpawner();

        i++;
        platforms[i].tag = "RightPlattform";
        platforms[i].layer = 10;
        platforms[i].transform.position = RightSpawner.transform.position;
        platforms[i].SetActive(true);
        HandleShadowsAndArrows(platforms[i], true, platforms[i].tag);
        MovePlatformSpawner();

        i++;
        platforms[i].tag = "LeftPlattform";
        platforms[i].layer = 8;
        platforms[i].transform.position = LeftSpawner.transform.position;
        platforms[i].SetActive(true);
        HandleShadowsAndArrows(platforms[i], true, platforms[i].tag);
        MovePlatformSpawner();

        i++;
        platforms[i].tag = "RightPlattform";
        platforms[i].layer = 10;
        platforms[i].transform.position = RightSpawner.transform.position;
        platforms[i].SetActive(true);
        HandleShadowsAndArrows(platforms[i], true, platforms[i].tag);
        MovePlatformSpawner();

        i++;
        platforms[i].tag = "LeftPlattform";
        platforms[i].layer = 8;
        platforms[i].transform.position = LeftSpawner.transform.position;
        platforms[i].SetActive(true);
        HandleShadowsAndArrows(platforms[i], true, platforms[i].tag);
        MovePlatformSpawner();

        i++;
        // After the last increment i is 9, so the platform count starts at 9. Setting
        // tempRandomPicker to 1 matches the final left platform, so the next random platform goes
        // to the middle or right lane.
        StaticCollection._spawnedPlatforms = i;
        tempRandomPicker = 1;
        lastPlatformtype = platforms[i - 1].tag;
        allowPlatformsToSpawn = true;
    }

    private void MovePlatformSpawner()
    {
        tempPosition = this.gameObject.transform.position;
        tempPosition.y += SpawnerYOffset;
        this.gameObject.transform.position = tempPosition;
    }

    static void HandleShadowsAndArrows(GameObject rootObject, bool active, string parentTag)
    {
        // The tag is built from "ArrowPreset0" and a number from 1 to 3. Only direct children with
        // exactly that tag are switched; other children keep their state.
        int randomPicker = UnityEngine.Random.Range(1, 4);
        string arrowPreset = "ArrowPreset0" + randomPicker;

        foreach (Transform childTransform in rootObject.transform)
            if (childTransform.gameObject.tag.Equals(arrowPreset))
                childTransform.gameObject.SetActive(active);
    }

    public void DeactivateAllPlatforms()
    {
        // Hides the start platform, every pooled platform with its direct children, and every
        // enemy. The spawner position is not reset here; SetupPlatformLogic does that.
        StartPlatform.SetActive(false);

        foreach (GameObject platform in platforms)
            SetActiveRecursively(platform, false);

        foreach (GameObject enemy in Enemies)
            enemy.SetActive(false);
    }

    void SetActiveRecursively(GameObject rootObject, bool active)
    {
        // Only direct children are switched. Switching them off also clears the arrow preset
        // chosen earlier, so a reused platform shows only the preset picked when it is placed
        // again.
        foreach (Transform childTransform in rootObject.transform)
            childTransform.gameObject.SetActive(active);
        rootObject.SetActive(active);
    }
}
