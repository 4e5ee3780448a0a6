using UnityEngine;

/// <summary>
/// Makes chess pieces from their prefabs, found by the piece's name: the player's pieces from
/// ChessPrefabs, the opponent's from EnemyPrefabs. Each prefab carries ChessLogic and ChessBase.
/// </summary>
public class ChessCreator : MonoBehaviour
{
    public GameObject[] ChessPrefabs;
    public GameObject[] EnemyPrefabs;

    public GameObject CreateChess(string name, int tier, Vector3 position)
    {
        return Create(ChessPrefabs, name, tier, position);
    }

    public GameObject CreateEnemy(string name, int tier, Vector3 position)
    {
        return Create(EnemyPrefabs, name, tier, position);
    }

    /// <summary>
    /// Returns null when no prefab has that name.
    /// </summary>
    GameObject Create(GameObject[] prefabs, string name, int tier, Vector3 position)
    {
        for (int i = 0; i < prefabs.Length; i++)
        {
            if (prefabs[i].name == name)
            {
                GameObject piece = Instantiate(prefabs[i], position, prefabs[i].transform.rotation);
                piece.GetComponent<ChessLogic>().Tier = tier;
                return piece;
            }
        }
        return null;
    }
}
