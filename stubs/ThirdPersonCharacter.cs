// Stand-in for the Standard Assets third-person character controller
// (UnityStandardAssets.Characters.ThirdPerson.ThirdPersonCharacter): the hero. Movement and
// animation are the engine's and are not rebuilt; the hero stands where the host puts it. It keeps
// the two members the game added: GetHitWOAnim and ChangeFollowingEnemies. Compiled with the game,
// since it takes damage through the game's StatController.
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
    public class ThirdPersonCharacter : MonoBehaviour
    {
        /// <summary>How many enemies are chasing the hero.</summary>
        public int FollowingEnemies;

        /// <summary>The hero takes the damage on its StatController, with no hit animation.</summary>
        public void GetHitWOAnim(int damage)
        {
            GetComponent<StatController>().TakeDamage(damage);
        }

        public void ChangeFollowingEnemies(int delta)
        {
            FollowingEnemies += delta;
        }
    }
}
