/*
 * Builds the island at scene start: it places one enemy set and five kinds of loot objects at
 * random spawn points. Each group collects the world positions of a points object's children into
 * a list. Each child of the matching wrapper then takes a random point, and that point is removed
 * so no two objects share it. Сomplexity chooses the Easy, Medium or Hard enemy wrapper and hides
 * the other two. Enemies get weapon damage and a level rolled around Lvl.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Random = UnityEngine.Random;

public class IslandController : MonoBehaviour
{
    /// <summary>
    /// Base level for the enemy rolls. Each roll lands on Lvl - 1, Lvl or Lvl + 1.
    /// </summary>
    public int Lvl = 50;
    /// <summary>
    /// Chooses 1 Easy, 2 Medium or 3 Hard.
    /// </summary>
    public int Сomplexity = 1;

    public Transform SkeletonEasyWrapper;
    public Transform SkeletonMediumWrapper;
    public Transform SkeletonHardWrapper;
    public Transform EnemyStartPoints;
    /// <summary>
    /// Spawn points not yet taken. SetupEnemy removes each point it uses.
    /// </summary>
    public List<Vector3> EnemyStartPointsList = new List<Vector3>();

    public Transform LootChestsWrapper;
    public Transform LootChestStartPoints;
    public List<Vector3> LootChestStartPointsList = new List<Vector3>();

    public Transform LootBoxesWrapper;
    public Transform LootBoxStartPoints;
    public List<Vector3> LootBoxStartPointsList = new List<Vector3>();

    public Transform LootStonesWrapper;
    public Transform LootStoneStartPoints;
    public List<Vector3> LootStoneStartPointsList = new List<Vector3>();

    public Transform LootLogesWrapper;
    public Transform LootLogStartPoints;
    public List<Vector3> LootLogStartPointsList = new List<Vector3>();

    public Transform LootGrassWrapper;
    public Transform LootGrassStartPoints;
    public List<Vector3> LootGrassStartPointsList = new List<Vector3>();

    void Start()
    {
        GenerateEnemies();
        GenerateLootboxes();
    }

    /// <summary>
    /// Point positions are read from the children before any enemy moves.
    /// </summary>
    void GenerateEnemies()
    {
        for (int i = 0; i < EnemyStartPoints.childCount; i++)
        {
            EnemyStartPointsList.Add(EnemyStartPoints.GetChild(i).gameObject.transform.position);
        }

        // Only the chosen wrapper stays active and gets placed and configured.
        switch (Сomplexity)
        {
            case 1:
                for (int i = 0; i < SkeletonEasyWrapper.childCount; i++)
                {
                    // Once the points run out, the remaining children are neither moved nor
                    // configured, though they stay active.
                    if (EnemyStartPointsList.Count > 0)
                    {
                        SetupEnemy(SkeletonEasyWrapper.GetChild(i).gameObject);
                    }
                }
                SkeletonMediumWrapper.gameObject.SetActive(false);
                SkeletonHardWrapper.gameObject.SetActive(false);
                break;
            case 2:
                for (int i = 0; i < SkeletonMediumWrapper.childCount; i++)
                {
                    if (EnemyStartPointsList.Count > 0)
                    {
                        SetupEnemy(SkeletonMediumWrapper.GetChild(i).gameObject);
                    }
                }
                SkeletonEasyWrapper.gameObject.SetActive(false);
                SkeletonHardWrapper.gameObject.SetActive(false);
                break;
            case 3:
                for (int i = 0; i < SkeletonHardWrapper.childCount; i++)
                {
                    if (EnemyStartPointsList.Count > 0)
                    {
                        SetupEnemy(SkeletonHardWrapper.GetChild(i).gameObject);
                    }
                }
                SkeletonEasyWrapper.gameObject.SetActive(false);
                SkeletonMediumWrapper.gameObject.SetActive(false);
                break;
            // Any other value leaves all three wrappers active and unplaced.
            default:
                print("Complexity doesn't exist!");
                break;
        }
       
    }
    /// <summary>
    /// Warps the NavMesh agent onto a random free point and stores that point as StartPosition,
    /// then removes it from the list.
    /// </summary>
    void SetupEnemy(GameObject enemy)
    {
        int r = Random.Range(0, EnemyStartPointsList.Count);
        enemy.GetComponent<StatePatternEnemy>().navMeshAgent.Warp(EnemyStartPointsList[r]);
        enemy.transform.GetComponent<StatePatternEnemy>().StartPosition = EnemyStartPointsList[r];
        EnemyStartPointsList.RemoveAt(r);
        float StartDamage = 50f; // Размах урона от минимума. Минимум, максимум, ВерхнееОкончаниеНаносимогоУрона, ВерхнееОкончаниеПриходящегоУрона, ШансУдара, ШансБлока, ШансУворота, АктивныйРадиус
        float Range = 85f;
        // Random.Range with int bounds excludes the max, so each roll is Lvl - 1 to Lvl + 1. Each
        // damage value rolls separately; with Lvl 50, Damage1 is 53 to 55 and Damage6 is 66 to 68.
        float Damage1 = 4 + Mathf.FloorToInt(Random.Range(Lvl - 1, Lvl + 2));
        float Damage2 = 6 + Mathf.FloorToInt(Random.Range(Lvl - 1, Lvl + 2));
        float Damage3 = 9 + Mathf.FloorToInt(Random.Range(Lvl - 1, Lvl + 2));
        float Damage4 = 11 + Mathf.FloorToInt(Random.Range(Lvl - 1, Lvl + 2));
        float Damage5 = 13 + Mathf.FloorToInt(Random.Range(Lvl - 1, Lvl + 2));
        float Damage6 = 17 + Mathf.FloorToInt(Random.Range(Lvl - 1, Lvl + 2));
        enemy.GetComponent<WeaponManager>().SetWeapon(StartDamage, Range, Damage1, Damage2, Damage3, Damage4, Damage5, Damage6, 100f);
        enemy.GetComponent<WeaponManager>().SetStartWeaponForEnemy();
        // The level is a fresh roll, separate from the damage rolls.
        enemy.GetComponent<StatController>().SetLvl(Mathf.FloorToInt(Random.Range(Lvl - 1, Lvl + 2)));
    }
    /// <summary>
    /// Chests, boxes, stones, logs and grass are handled one after another in the same way. Extra
    /// objects beyond the number of points keep their scene positions.
    /// </summary>
    void GenerateLootboxes()
    {
        for (int i = 0; i < LootChestStartPoints.childCount; i++)
        {
            LootChestStartPointsList.Add(LootChestStartPoints.GetChild(i).gameObject.transform.position);
        }
        for (int i = 0; i < LootChestsWrapper.childCount; i++)
        {
            if (LootChestStartPointsList.Count > 0)
            {
                // SetupLootChest reads the chest points and SetupLootBox the box points, so each
                // wrapper gets its own list.
                SetupLootChest(LootChestsWrapper.GetChild(i).gameObject);
            }
        }

        for (int i = 0; i < LootBoxStartPoints.childCount; i++)
        {
            LootBoxStartPointsList.Add(LootBoxStartPoints.GetChild(i).gameObject.transform.position);
        }
        for (int i = 0; i < LootBoxesWrapper.childCount; i++)
        {
            if (LootBoxStartPointsList.Count > 0)
            {
                SetupLootBox(LootBoxesWrapper.GetChild(i).gameObject);
            }
        }

        for (int i = 0; i < LootStoneStartPoints.childCount; i++)
        {
            LootStoneStartPointsList.Add(LootStoneStartPoints.GetChild(i).gameObject.transform.position);
        }
        for (int i = 0; i < LootStonesWrapper.childCount; i++)
        {
            if (LootStoneStartPointsList.Count > 0)
            {
                SetupLootStone(LootStonesWrapper.GetChild(i).gameObject);
            }
        }

        for (int i = 0; i < LootLogStartPoints.childCount; i++)
        {
            LootLogStartPointsList.Add(LootLogStartPoints.GetChild(i).gameObject.transform.position);
        }
        for (int i = 0; i < LootLogesWrapper.childCount; i++)
        {
            if (LootLogStartPointsList.Count > 0)
            {
                SetupLootLog(LootLogesWrapper.GetChild(i).gameObject);
            }
        }

        for (int i = 0; i < LootGrassStartPoints.childCount; i++)
        {
            LootGrassStartPointsList.Add(LootGrassStartPoints.GetChild(i).gameObject.transform.position);
        }
        for (int i = 0; i < LootGrassWrapper.childCount; i++)
        {
            if (LootGrassStartPointsList.Count > 0)
            {
                SetupLootGrass(LootGrassWrapper.GetChild(i).gameObject);
            }
        }

    }
    /// <summary>
    /// Picks a random index among the remaining box points, moves the object there and removes the
    /// point. The chest, stone, log and grass versions below work the same on their own lists.
    /// </summary>
    void SetupLootBox(GameObject lootbox)
    {
        int r = Random.Range(0, LootBoxStartPointsList.Count);
        lootbox.transform.position = LootBoxStartPointsList[r];
        LootBoxStartPointsList.RemoveAt(r);
    }
    void SetupLootChest(GameObject lootbox)
    {
        int r = Random.Range(0, LootChestStartPointsList.Count);
        lootbox.transform.position = LootChestStartPointsList[r];
        LootChestStartPointsList.RemoveAt(r);
    }
    void SetupLootStone(GameObject lootbox)
    {
        int r = Random.Range(0, LootStoneStartPointsList.Count);
        lootbox.transform.position = LootStoneStartPointsList[r];
        LootStoneStartPointsList.RemoveAt(r);
    }
    void SetupLootLog(GameObject lootbox)
    {
        int r = Random.Range(0, LootLogStartPointsList.Count);
        lootbox.transform.position = LootLogStartPointsList[r];
        LootLogStartPointsList.RemoveAt(r);
    }
    void SetupLootGrass(GameObject lootbox)
    {
        int r = Random.Range(0, LootGrassStartPointsList.Count);
        lootbox.transform.position = LootGrassStartPointsList[r];
        LootGrassStartPointsList.RemoveAt(r);
    }
}
