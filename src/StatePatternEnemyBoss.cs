// SKELETON: declarations only, to be written.
using UnityEngine;

public class StatePatternEnemyBoss : StatePatternEnemy
{
    public float AbilityTimerCurrent;
}
