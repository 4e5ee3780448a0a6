using UnityEngine;

/// <summary>
/// The lich: a StatePatternEnemy (the same states, started standing) that casts spells. While it
/// chases, AbilityTimerCurrent runs; at AbilityTimerOriginal it stops, picks one of its two spells
/// (0 or 1) and casts it through EnemyBossAbilities every CastTimerOriginal seconds until the
/// spell's end sets AbilityTimerCurrent back to 0 and hands it back to the chase. A dead lich casts
/// nothing.
/// </summary>
public class StatePatternEnemyBoss : StatePatternEnemy
{
    public float AbilityTimerCurrent;
    public float AbilityTimerOriginal = 5f;
    /// <summary>
    /// Seconds between two casts of the same spell; a spell that needs more than one cast (the fire
    /// walls) or time (the ray) goes on until it ends.
    /// </summary>
    public float CastTimerOriginal = 1f;

    private float CastTimerCurrent;
    private bool IsCasting;
    private int CastNumber;

    /// <summary>
    /// Replaces StatePatternEnemy's Update: the state runs only while no spell is being cast.
    /// </summary>
    private void Update()
    {
        if (currentState == chaseState && !GetComponent<StatController>().IsDead())
        {
            AbilityTimerCurrent += Time.deltaTime;
            if (AbilityTimerCurrent >= AbilityTimerOriginal)
            {
                CastSpell();
                return;
            }
        }
        IsCasting = false;
        currentState.UpdateState();
    }

    private void CastSpell()
    {
        navMeshAgent.isStopped = true;
        if (!IsCasting)
        {
            IsCasting = true;
            CastNumber = Random.Range(0, 2);
            CastTimerCurrent = 0f;
        }
        CastTimerCurrent -= Time.deltaTime;
        if (CastTimerCurrent <= 0f)
        {
            CastTimerCurrent = CastTimerOriginal;
            GetComponent<EnemyBossAbilities>().CastAbility(CastNumber);
        }
    }
}
