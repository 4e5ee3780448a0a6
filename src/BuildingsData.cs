/*
 * Persists up to 30 building slots in PlayerPrefs: position, Y rotation and a built flag, each
 * keyed by a prefix plus the index. Start loads everything, marks unplaced slots and moves any
 * assigned transforms into place. PlaceBuildings does the same but reloads only the built flags,
 * and Save writes all four values back.
 */
using UnityEngine;

public class BuildingsData : MonoBehaviour
{
    public Vector3[] BuildingsPositions = new Vector3[30];
    public float[] BuildingsRotations = new float[30];
    public Transform[] BuildingsTransforms = new Transform[30];
    public int[] BuildingsBuilt = new int[30];

    // Start is called before the first frame update
    void Start()
    {
        Load();
        for(int i =0;i<BuildingsPositions.Length; i++)
        {
            // A slot whose x equals y gets x = 9999, which BuildDetails reads as not placed. This
            // includes the (0, 0, 0) that PlayerPrefs returns for keys never saved.
            if(BuildingsPositions[i].x == BuildingsPositions[i].y)
            {
                BuildingsPositions[i].x = 9999f;
            }
            if(BuildingsTransforms[i]!=null)
            {
                BuildingsTransforms[i].position = BuildingsPositions[i];
                // The value stored under "RotZ" is applied as a rotation around the Y axis.
                BuildingsTransforms[i].rotation = Quaternion.Euler(new Vector3(0f, BuildingsRotations[i], 0f));
            }
        }
        
    }
    public void PlaceBuildings()
    {
        for (int i = 0; i < BuildingsPositions.Length; i++)
        {
            // Only the built flags are reloaded here, not positions or rotations; placement uses
            // whatever is already in memory.
            BuildingsBuilt[i] = PlayerPrefs.GetInt("Built" + i.ToString());
            if (BuildingsPositions[i].x == BuildingsPositions[i].y)
            {
                BuildingsPositions[i].x = 9999f;
            }
            if (BuildingsTransforms[i] != null)
            {
                BuildingsTransforms[i].position = BuildingsPositions[i];
                BuildingsTransforms[i].rotation = Quaternion.Euler(new Vector3(0f, BuildingsRotations[i], 0f));
            }
        }
    }
    public void Load()
    {
        for(int i=0;i<BuildingsPositions.Length;i++)
        {
            BuildingsPositions[i].x = PlayerPrefs.GetFloat("PosX"+i.ToString());
            BuildingsPositions[i].y = PlayerPrefs.GetFloat("PosY" + i.ToString());
            BuildingsPositions[i].z = PlayerPrefs.GetFloat("PosZ" + i.ToString());
            BuildingsRotations[i] = PlayerPrefs.GetFloat("RotZ" + i.ToString());
            BuildingsBuilt[i] = PlayerPrefs.GetInt("Built" + i.ToString());
        }
        
    }

    public void Save()
    {
        for (int i = 0; i < BuildingsPositions.Length; i++)
        {
            PlayerPrefs.SetFloat("PosX" + i.ToString(), BuildingsPositions[i].x);
            PlayerPrefs.SetFloat("PosY" + i.ToString(), BuildingsPositions[i].y);
            PlayerPrefs.SetFloat("PosZ" + i.ToString(), BuildingsPositions[i].z);
            PlayerPrefs.SetFloat("RotZ" + i.ToString(), BuildingsRotations[i]);
            PlayerPrefs.SetInt("Built" + i.ToString(), BuildingsBuilt[i]);
        }

    }

    /// <summary>
    /// Resets memory only; PlayerPrefs change only if Save is called afterwards.
    /// </summary>
    public void TestZero()
    {
        for (int i = 0; i < BuildingsPositions.Length; i++)
        {
            BuildingsPositions[i]=new Vector3(0f,0f,0f);
            BuildingsBuilt[i] = 0;
            BuildingsRotations[i] = 0f;
        }
    }
}
