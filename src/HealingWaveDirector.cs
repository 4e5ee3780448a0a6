/*
 * Builds a chain of wave lines between consecutive targets and replays it. CreateEffect spawns an
 * impact at each target and one LineRenderer per adjacent pair. Update then lowers each line's
 * "_Node" value by 13 per second. When the first value reaches -30, all values reset, the impacts
 * respawn and BigPrograess ramps again; BigPrograess feeds "_Power1".
 */
using UnityEngine;
using DG.Tweening;

public class HealingWaveDirector : MonoBehaviour
{
	public Transform[] _ArrayOfTargets;

	public GameObject SingleWave;

	public float Delay;

	private GameObject[] ArrayOfLines;

	public float[] Prograesses;

	public Material[] NewMats;

	public GameObject HealImpact;

	private float BigPrograess;

	private int CurrentWave;

	private void Start()
	{
		CreateEffect(_ArrayOfTargets);
	}

	public void CreateEffect(Transform[] ArrayOfTargets)
	{
		// There is one line per adjacent pair, so n targets give n-1 lines. An empty target array
		// makes a negative size here, which throws.
		ArrayOfLines = new GameObject[ArrayOfTargets.Length - 1];
		Prograesses = new float[ArrayOfTargets.Length - 1];
		for (int i = 0; i < ArrayOfTargets.Length; i++)
		{
			GameObject impact = Object.Instantiate(HealImpact, ArrayOfTargets[i].transform.position, base.transform.rotation);
			// Staggers the impacts along the chain. For example, with Delay 3 the third target (i
			// = 2) starts after 3*2/15 = 0.4 s.
			impact.transform.GetChild(0).GetComponent<ParticleSystem>().startDelay = Delay * i / 15f;
			impact.transform.GetChild(1).GetComponent<ParticleSystem>().startDelay = Delay * i / 15f;
		}
		for (int j = 0; j < Prograesses.Length; j++)
		{
			// Each line starts Delay higher than the one before. For example, Delay 2 gives 9, 11
			// and 13, so each later line takes 2/13 s longer to scroll down.
			Prograesses[j] = 9f + Delay * j;
		}
		BigPrograess = 0f;
		DOTween.To(() => BigPrograess, delegate (float x)
		{
			BigPrograess = x;
		}, 1f, 1f).SetEase(Ease.InSine);
		for (int k = 0; k < ArrayOfTargets.Length - 1; k++)
		{
			ArrayOfLines[k] = Object.Instantiate(SingleWave, Vector3.zero, base.transform.rotation);
			// Both line ends sit 1 unit above their targets, linking target k to target k+1.
			Vector3 position = new Vector3(ArrayOfTargets[k].transform.position.x, ArrayOfTargets[k].transform.position.y + 1f, ArrayOfTargets[k].transform.position.z);
			Vector3 position2 = new Vector3(ArrayOfTargets[k + 1].transform.position.x, ArrayOfTargets[k + 1].transform.position.y + 1f, ArrayOfTargets[k + 1].transform.position.z);
			ArrayOfLines[k].GetComponent<LineRenderer>().SetPosition(0, position);
			ArrayOfLines[k].GetComponent<LineRenderer>().SetPosition(1, position2);
		}
		NewMats = new Material[ArrayOfLines.Length];
		for (int l = 0; l < ArrayOfLines.Length; l++)
		{
			// Reading LineRenderer.material gives each line its own material instance, so each
			// line can hold a different "_Node" value.
			NewMats[l] = ArrayOfLines[l].GetComponent<LineRenderer>().material;
		}
	}

	private void Update()
	{
		// Only the first value is checked. With a positive Delay it starts lowest, so it reaches
		// -30 first, (9+30)/13 = 3 s after each reset.
		if (Prograesses[0] <= -30f)
		{
			for (int i = 0; i < Prograesses.Length; i++)
			{
				Prograesses[i] = 9f + Delay * i;
			}
			for (int j = 0; j < _ArrayOfTargets.Length; j++)
			{
				GameObject impact = Object.Instantiate(HealImpact, _ArrayOfTargets[j].transform.position, base.transform.rotation);
				// Respawned impacts stagger by Delay/16 rather than /15, and they also delay a
				// third child particle system.
				impact.transform.GetChild(0).GetComponent<ParticleSystem>().startDelay = Delay * j / 16f;
				impact.transform.GetChild(1).GetComponent<ParticleSystem>().startDelay = Delay * j / 16f;
				impact.transform.GetChild(2).GetComponent<ParticleSystem>().startDelay = Delay * j / 16f;
			}
			BigPrograess = 0f;
			DOTween.To(() => BigPrograess, delegate (float x)
			{
				BigPrograess = x;
			}, 1f, 1f).SetEase(Ease.InSine);
		}
		for (int k = 0; k < ArrayOfLines.Length; k++)
		{
			Prograesses[k] -= Time.deltaTime * 13f;
			NewMats[k].SetFloat("_Node", Prograesses[k]);
			// _Power1 climbs from 0.15 to 0.65 as BigPrograess tweens from 0 to 1 over one second.
			NewMats[k].SetFloat("_Power1", BigPrograess / 2f + 0.15f);
		}
	}
}
