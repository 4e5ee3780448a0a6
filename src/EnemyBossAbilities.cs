/*
 * Carries out a boss's special attacks for the StatePatternEnemyBoss on the same object.
 * CastAbility picks an attack from the Element string and a cast number. Each attack spawns a
 * prefab and hands it the hero, a damage or health value and usually this boss's StatController. A
 * finished attack resets the state machine's ability timer and sets its state back to chaseState.
 * Fireball volleys and firewalls finish only after repeated calls and the ray after a timed wait,
 * with Update running the timers while the boss is alive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;

public class EnemyBossAbilities : MonoBehaviour
{
    public ThirdPersonCharacter Hero;
    public string Element;

    

    private int FireballValueOriginal = 5;
    private bool IsFireballState = false;
    public GameObject FireballPrefab;
    
    private int FireballValueCurrent;
    /// <summary>
    /// Spawned fireballs go into the first null entry; once all 20 entries hold live objects, new
    /// fireballs are still spawned but not recorded.
    /// </summary>
    private GameObject[] Fireballs = new GameObject[20];
    /// <summary>
    /// Seconds between fireballs while the volley flag is set.
    /// </summary>
    private float FireballsCastTimerOriginal = 0.3f;
    private float FireballsCastTimerCurrent;
    public int FireballDamage;

    //***************************** Драка с лучом **************
    private bool IsRayAttackState = false;
    public GameObject RayCastPrefab;
    /// <summary>
    /// Delay in seconds between ConeAttack and the ray appearing.
    /// </summary>
    private float RayCastStartTime = 0.5f;
    /// <summary>
    /// Ray lifetime in seconds; it is used both to destroy the ray object and to time the return to
    /// chase in Update.
    /// </summary>
    private float RayCastTimeOriginal = 5f;
    private float RayCastTimeCurrent;
    public int RayCastDamage;

    //*********************************    Дракон   *************************************
    private int FirewallValueOriginal = 5;
    private GameObject[] Firewalls = new GameObject[20];
    private int FirewallValueCurrent;
    public GameObject FirewallPrefab;
    public int FirewallDamage = 1;
    

    //********************************   ШАМАН    **************************************
    private GameObject[] HealTotems = new GameObject[100];
    public int HealTotemHealth = 2;
    public GameObject HealTotemPrefab;

    //*************************************************************************************
    public GameObject PoisonCloudPrefab;
    public int PoisonCloudDamage;
    //*********************************************************************************
    public GameObject DangerHeadPrefab;
    public int DangerHeadDamage;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // All timed abilities pause while the StatController reports the boss dead.
        if (!GetComponent<StatController>().IsDead())
        {
            //Данная способность запускает выполнение фаерболов
            if (IsFireballState)
            {
                // Frame time accumulates until 0.3 s is reached, and resetting to zero drops the
                // overshoot: with 0.25 s frames the sum reaches 0.5 s on the second frame, so
                // fireballs come every 0.5 s.
                FireballsCastTimerCurrent += Time.deltaTime;
                if(FireballsCastTimerCurrent >= FireballsCastTimerOriginal)
                {
                    FireballsCastTimerCurrent = 0f;
                    CreateFireball();
                }
            }
            if (IsRayAttackState)
            {
                // The ray timer only starts once CreateRay sets the flag after its delay, so with
                // the defaults the boss returns to chase about 5.5 s after ConeAttack: a 0.5 s
                // wait plus 5 s of ray.
                RayCastTimeCurrent += Time.deltaTime;
                if(RayCastTimeCurrent >= RayCastTimeOriginal)
                {
                    IsRayAttackState = false;
                    RayCastTimeCurrent = 0f;
                    GetComponent<StatePatternEnemyBoss>().AbilityTimerCurrent = 0f;
                    GetComponent<StatePatternEnemyBoss>().currentState = GetComponent<StatePatternEnemyBoss>().chaseState;
                }
            }
        }
    }

    /// <summary>
    /// Element selects the attack set and _castNumber the attack. "Poison" casts a poison cloud and
    /// "Fire" a firewall for both 0 and 1, while "Chaos" casts the ray on 0 and the danger head on
    /// 1. Other elements or numbers do nothing and leave the state machine untouched.
    /// </summary>
    public void CastAbility(int _castNumber)
    {

        switch (Element)
        {

            case "Poison":
                if(_castNumber == 0)
                {
                    CreatePoisonCloud();
                }
                if (_castNumber == 1)
                {
                    CreatePoisonCloud();
                }
                break;


            case "Fire":
                if (_castNumber == 0)
                {
                    ThrowFirewall();
                }
                if(_castNumber == 1)
                {
                    ThrowFirewall();
                }
                break;
            case "Chaos":
                if (_castNumber == 0)
                {
                    ConeAttack();
                }
                if (_castNumber == 1)
                {
                    CreateDangerHead();
                }
                break;

        }
    }


       
    //*************************************** Шарики с огнем **********************************************
    public void ThrowFireball()
    {
       
        // Each call advances the volley; the flag set here keeps Update spawning fireballs between
        // calls.
        IsFireballState = true;
        // With FireballValueOriginal at 5, calls one to four raise the count from 0 to 4. The
        // fifth call finds 4, which is not below 4, and stops the volley, clears the counters and
        // returns to chase.
        if (FireballValueCurrent < FireballValueOriginal - 1)
        {
            FireballValueCurrent += 1;
        }
        else
        {
            IsFireballState = false;
            FireballsCastTimerCurrent = 0f;
            FireballValueCurrent = 0;
            GetComponent<StatePatternEnemyBoss>().AbilityTimerCurrent = 0f;
            GetComponent<StatePatternEnemyBoss>().currentState = GetComponent<StatePatternEnemyBoss>().chaseState;
        }
    }
    public void CreateFireball()
    {
        // Each fireball spawns at the hero's current position with no rotation, not at the boss.
        GameObject __Fireball = Instantiate(FireballPrefab, Hero.transform.position, Quaternion.Euler(0f, 0f, 0f));
        __Fireball.GetComponent<BossFireball>().Hero = Hero;
        __Fireball.GetComponent<BossFireball>().Damage = FireballDamage;
        for (int i = 0; i < Fireballs.Length; i++)
        {
            if (Fireballs[i] == null)
            {
                Fireballs[i] = __Fireball;
                break;
            }
        }
    }
    //**************************************** Сеющий только смерть *************************************
    public void ConeAttack()
    {
        if (!IsRayAttackState)
        {
            
            StartCoroutine(CreateRay(RayCastStartTime));
        }
    }
    IEnumerator CreateRay(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        // The ray is parented to the boss so it follows its movement, and Destroy removes it after
        // RayCastTimeOriginal seconds.
        GameObject __ConeAttack = Instantiate(RayCastPrefab, transform.localPosition, transform.localRotation, transform);
        __ConeAttack.GetComponent<BossRayAttack>().Hero = Hero.GetComponent<ThirdPersonCharacter>();
        __ConeAttack.GetComponent<BossRayAttack>().Enemy = GetComponent<StatController>();
        __ConeAttack.GetComponent<BossRayAttack>().Damage = RayCastDamage;
        Destroy(__ConeAttack, RayCastTimeOriginal);
        IsRayAttackState = true;
    }
    //************************************ СТЕНКА ОГНЯ ***********************************
    public void ThrowFirewall()
    {
        // Calls one to five each spawn a wall. The sixth call hides every recorded wall, resets
        // the count and returns to chase, so one full cast takes six calls.
        if (FirewallValueCurrent < FirewallValueOriginal)
        {
            CreateFirewall();
            FirewallValueCurrent += 1;
        }
        else
        {
            for (int i = 0; i < Firewalls.Length; i++)
            {
                if (Firewalls[i] != null)
                {
                    Firewalls[i].GetComponent<BossFirewall>().HideWall();
                }
            }
            FirewallValueCurrent = 0;
            GetComponent<StatePatternEnemyBoss>().AbilityTimerCurrent = 0f;
            GetComponent<StatePatternEnemyBoss>().currentState = GetComponent<StatePatternEnemyBoss>().chaseState;
        }
    }
    public void CreateFirewall()
    {
        // Picks a random point within 5 units of the fixed world point (1.37, 0, 0.47), flattened
        // onto y 0, with a random yaw; placement does not depend on where the boss or hero stands.
        Vector3 _position = UnityEngine.Random.insideUnitSphere * 5f;
        _position = _position + new Vector3(1.37f, 0f, 0.47f);
        _position.y = 0f;
        float _angle = UnityEngine.Random.Range(-180f, 180f);
        GameObject __Firewall = Instantiate(FirewallPrefab, _position, Quaternion.Euler(0f, _angle, 0f));
        __Firewall.GetComponent<BossFirewall>().Hero = Hero.GetComponent<ThirdPersonCharacter>();
        __Firewall.GetComponent<BossFirewall>().Enemy = GetComponent<StatController>();
        __Firewall.GetComponent<BossFirewall>().Damage = FirewallDamage;

        for (int i = 0; i < Firewalls.Length; i++)
        {
            if (Firewalls[i] == null)
            {
                Firewalls[i] = __Firewall;
                break;
            }
        }
    }

    //**************************  SHAMAN    ********************************
    public void CreateHealTotems()
    {
        // Three totems are placed like firewalls but within 3 units and at height 0.25, each given
        // this boss's StatController and HealTotemHealth. Control then returns to chase at once.
        for (int i = 0; i < 3; i++)
        {
            Vector3 _position = UnityEngine.Random.insideUnitSphere * 3f;
            _position = _position + new Vector3(1.37f, 0f, 0.47f);
            _position.y = 0.25f;
            float _angle = UnityEngine.Random.Range(-180f, 180f);
            GameObject __TotemHeal = Instantiate(HealTotemPrefab, _position, Quaternion.Euler(0f, _angle, 0f));
            __TotemHeal.GetComponent<BossHealTotem>().Enemy = GetComponent<StatController>();
            __TotemHeal.GetComponent<BossHealTotem>().HealthValue = HealTotemHealth;
            for (int j = 0; j < HealTotems.Length; j++)
            {
                if (HealTotems[j] == null)
                {
                    HealTotems[j] = __TotemHeal;
                    break;
                }
            }
        }
        GetComponent<StatePatternEnemyBoss>().AbilityTimerCurrent = 0f;
        GetComponent<StatePatternEnemyBoss>().currentState = GetComponent<StatePatternEnemyBoss>().chaseState;
    }
    //**************************  СПОРЫ    ********************************
    public void CreatePoisonCloud()
    {
        
        // The cloud is placed under the hero at their x and z with y fixed at 0.03, and the
        // ability ends immediately.
        GameObject __Spores = Instantiate(PoisonCloudPrefab, new Vector3(Hero.transform.position.x, 0.03f, Hero.transform.position.z), Quaternion.Euler(0f, 0f, 0f));
        __Spores.GetComponent<BossPoisonCloud>().Hero = Hero.GetComponent<ThirdPersonCharacter>();
        __Spores.GetComponent<BossPoisonCloud>().Enemy = GetComponent<StatController>();
        __Spores.GetComponent<BossPoisonCloud>().Damage = PoisonCloudDamage;
        GetComponent<StatePatternEnemyBoss>().AbilityTimerCurrent = 0f;
        GetComponent<StatePatternEnemyBoss>().currentState = GetComponent<StatePatternEnemyBoss>().chaseState;
    }
    //******************************** DANGER HEAD **************************
    public void CreateDangerHead()
    {
        // The head is spawned at the boss's local position and rotation and left unparented, and
        // the ability ends immediately.
        GameObject __DangerHead = Instantiate(DangerHeadPrefab, transform.localPosition, transform.localRotation);
        __DangerHead.GetComponent<BossDangerHead>().Hero = Hero.GetComponent<ThirdPersonCharacter>();
        __DangerHead.GetComponent<BossDangerHead>().Enemy = GetComponent<StatController>();
        __DangerHead.GetComponent<BossDangerHead>().Damage = DangerHeadDamage;
        GetComponent<StatePatternEnemyBoss>().AbilityTimerCurrent = 0f;
        GetComponent<StatePatternEnemyBoss>().currentState = GetComponent<StatePatternEnemyBoss>().chaseState;
    }
}
