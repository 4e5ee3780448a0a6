/*
 * Keeps enemy health bars in sync: the two lists are paired by index, so entry i of ArrayOfHps
 * shows entry i of ArrayOfEnemies. Update writes each enemy's Hp as a fraction of its max every
 * frame, and GotDamage forwards hits to the matching bar.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemiesHpController : MonoBehaviour
{

    public List<StatController> ArrayOfEnemies = new List<StatController>();
    public List<EnemyHpScript> ArrayOfHps = new List<EnemyHpScript>();
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       for(int i = 0; i< ArrayOfHps.Count; i++)
        {
            float HP = ArrayOfEnemies[i].Hp;
            float HpMax = ArrayOfEnemies[i].GetMaxHp();
            ArrayOfHps[i].prograess = (HP / HpMax);
            ArrayOfHps[i].MaxHp = HpMax;
        }
    }
    public void GotDamage(StatController Enemy, float Damage)
    {
        for(int i = 0; i< ArrayOfEnemies.Count; i++)
        {
            if (ArrayOfEnemies[i] == Enemy)
            {
                ArrayOfHps[i].HpHit(Damage);
            }
        }
    }
}
