/*
 * Spawns one boss for the current arena scene and builds its floating health bar. Start picks an
 * element from the active scene name and passes it to CreateEnemy. CreateEnemy instantiates the
 * matching prefab, gives each of its components the scene objects it needs, rolls its level, and
 * then creates a health bar chosen by that level. The bar and the boss's StatController are
 * appended together to EnemiesHpController's two lists, so equal indexes refer to the same enemy.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;
using UnityEngine.SceneManagement;

public class BossGenerator : MonoBehaviour
{
    public GameObject LichPoisonPrefab,
        LichChaosPrefab, LichFirePrefab, EnemyHpPrefabLow, EnemyHpPrefabMid,
        EnemyHpPrefabHigh;
    public GameObject FireballPrefab, RayCastPrefab, FirewallPrefab,
        HealTotemPrefab, PoisonCloudPrefab, DangerHeadPrefab;
    public Transform Hero;
    public InteractionControl Interaction;
    public AudioEnemyController AudioEnemyCtrl;
    public GameObject EnemyHpWrapper, HpLossPrefab;
    public Transform EnemiesContainer, BossStartPoint;
    public RectTransform Canvas;
    /// <summary>
    /// Inclusive level range for the roll in CreateEnemy; with the defaults 5 and 5, every boss is
    /// level 5.
    /// </summary>
    public int IslandLvlFrom = 5, IslandLvlTo = 5;
    public Sprite[] EnemyLevelSprites = new Sprite[5];

    void Start()
    {
        // Only these three scene names spawn a boss; in any other scene Start does nothing.
        if(SceneManager.GetActiveScene().name=="ArenaFire")
        {
            CreateEnemy("Fire");
        }
        if(SceneManager.GetActiveScene().name == "ArenaPoison")
        {
            CreateEnemy("Poison");
        }
        if (SceneManager.GetActiveScene().name == "ArenaDark")
        {
            CreateEnemy("Chaos");
        }
    }


    void Update()
    {
        
    }

    private void CreateEnemy(string _lichType)
    {
        // Random.Range with ints excludes its upper bound, hence the +1: From 3 and To 5 yields 3,
        // 4 or 5.
        int DesiredEnemyLvl = Random.Range(IslandLvlFrom, IslandLvlTo+1);
        GameObject Lich = new GameObject();
        switch (_lichType)
        {
            case "Fire":
                Lich = Instantiate(LichFirePrefab, BossStartPoint.transform.position, Quaternion.Euler(0, 0f, 0f), EnemiesContainer);
                break;
            case "Poison":
                Lich = Instantiate(LichPoisonPrefab, BossStartPoint.transform.position, Quaternion.Euler(0, 0f, 0f), EnemiesContainer);
                break;
            case "Chaos":
                Lich = Instantiate(LichChaosPrefab, BossStartPoint.transform.position, Quaternion.Euler(0, 0f, 0f), EnemiesContainer);
                break;
        }

        // Each component on the spawned boss receives the hero, audio, UI and prefab objects it
        // uses from this generator's inspector fields.
        Lich.GetComponent<StatePatternEnemyBoss>().Hero = Hero;
        Lich.GetComponent<StatePatternEnemyBoss>().AudioEnemyCtrl = AudioEnemyCtrl;
        Lich.GetComponent<MoveHelperBoss>().Hero = Hero.GetComponent<ThirdPersonCharacter>();
        Lich.GetComponent<MoveHelperBoss>().AudioEnemyCtrl = AudioEnemyCtrl;
        Lich.GetComponent<StatController>().EnemiesHp = EnemyHpWrapper.GetComponent<EnemiesHpController>();
        Lich.GetComponent<StatController>().SetLvl(DesiredEnemyLvl);
        Lich.GetComponent<WeaponManager>().SetWeapon(60f, 90f, 5f, 5f, 5f, 5f, 5f, 5f, 100);
        Lich.GetComponent<EnemyBossAbilities>().Hero = Hero.GetComponent<ThirdPersonCharacter>();
        Lich.GetComponent<EnemyBossAbilities>().Element = _lichType;
        Lich.GetComponent<EnemyBossAbilities>().FireballPrefab = FireballPrefab;
        Lich.GetComponent<EnemyBossAbilities>().RayCastPrefab = RayCastPrefab;
        Lich.GetComponent<EnemyBossAbilities>().FirewallPrefab = FirewallPrefab;
        Lich.GetComponent<EnemyBossAbilities>().HealTotemPrefab = HealTotemPrefab;
        Lich.GetComponent<EnemyBossAbilities>().PoisonCloudPrefab = PoisonCloudPrefab;
        Lich.GetComponent<EnemyBossAbilities>().DangerHeadPrefab = DangerHeadPrefab;
        Lich.GetComponent<AttackController>().HpLoss = HpLossPrefab;
        Lich.GetComponent<EnemyTap>().Interaction = Interaction;
        // Follows SetWeapon, so any stats it reads are the ones just set.
        Lich.GetComponent<WeaponManager>().SetStartWeaponForEnemy();
        GameObject temp = null;
        // The bar prefab depends on level: 1–2 low, 3–4 mid, 5 high. These branches cover only
        // levels 1 to 5, so the roll range has to stay within them.
        if (DesiredEnemyLvl <= 2)
        {
            temp = EnemyHpPrefabLow;
        }
        if (DesiredEnemyLvl > 2 && DesiredEnemyLvl <= 4)
        {
            temp = EnemyHpPrefabMid;
        }
        if (DesiredEnemyLvl == 5)
        {
            temp = EnemyHpPrefabHigh;
        }
        GameObject EnemyHP = Instantiate(temp, new Vector3(0f, 0f, 0f), Quaternion.Euler(0, 0f, 0f), EnemyHpWrapper.transform);
        // The bar follows the boss's child at index 12, so the prefab hierarchy must keep that
        // child in that position.
        EnemyHP.GetComponent<EnemyHpScript>().Target = Lich.transform.GetChild(12);
        EnemyHP.GetComponent<EnemyHpScript>().canvas = Canvas;
        EnemyHP.GetComponent<RectTransform>().localEulerAngles = new Vector3(0f, 0f, 0f);
        // Both lists grow in the same call, so their entries stay paired by index.
        EnemyHpWrapper.GetComponent<EnemiesHpController>().ArrayOfEnemies.Add(Lich.GetComponent<StatController>());
        EnemyHpWrapper.GetComponent<EnemiesHpController>().ArrayOfHps.Add(EnemyHP.GetComponent<EnemyHpScript>());
        // The level badge uses index level minus one; for example, level 5 reads
        // EnemyLevelSprites[4], the last of the five sprites.
        EnemyHP.transform.GetChild(0).GetComponent<Image>().sprite = EnemyLevelSprites[DesiredEnemyLvl - 1];
    }
}
