// Stand-in for the Standard Assets third-person character controller
// (UnityStandardAssets.Characters.ThirdPerson.ThirdPersonCharacter): the hero. Movement and
// animation are the engine's and are not rebuilt; the hero stands where the host puts it. It keeps
// the two members the game added: GetHitWOAnim and ChangeFollowingEnemies. Compiled with the game,
// since it takes damage through the game's StatController and tells its GameplayControl of death.
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
    public class ThirdPersonCharacter : MonoBehaviour
    {
        /// <summary>How many enemies are chasing the hero.</summary>
        public int FollowingEnemies;

        /// <summary>The scene's GameplayControl, told when a hit leaves the hero dead.</summary>
        public GameplayControl Gameplay;

        /// <summary>The hero takes the damage on its StatController, with no hit animation; the hit
        /// that kills it ends the run once.</summary>
        public void GetHitWOAnim(int damage)
        {
            StatController stats = GetComponent<StatController>();
            bool wasDead = stats.IsDead();
            stats.TakeDamage(damage);
            if (!wasDead && stats.IsDead())
            {
                Gameplay.Die();
            }
        }

        public void ChangeFollowingEnemies(int delta)
        {
            FollowingEnemies += delta;
        }
    }
}
