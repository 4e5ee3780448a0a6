// SKELETON: declarations only, to be written.
using UnityEngine;

public class ChessCreator : MonoBehaviour
{
    public GameObject CreateChess(string name, int tier, Vector3 position) { return default(GameObject); }
    public GameObject CreateEnemy(string name, int tier, Vector3 position) { return default(GameObject); }
}
