/*
 * Drives one material float in a loop. After a 2 s wait Val rises to 4, then StopGlow drops it to
 * 0 and StartGlow raises it to 6 after another 2 s, endlessly.
 */
using UnityEngine;
using DG.Tweening;

public class GlowTweener : MonoBehaviour
{
	private Material Mat;

	private float Val;

	// Use this for initialization
	void Start()
	{
		Mat = GetComponent<Renderer>().material;

		DOTween.To(() => Val, x => Val = x, 4f, 1f)
			.OnComplete(StopGlow)
			.SetDelay(2f);
	}

	// Update is called once per frame
	void Update()
	{
		// The tweens only change Val, so it is pushed into the material each frame.
		Mat.SetFloat("_node_1898", Val);
	}

	public void StartGlow()
	{
		DOTween.To(() => Val, x => Val = x, 6f, 0.7f)
	   .OnComplete(StopGlow)
	   .SetDelay(2f)
	   .SetEase(Ease.InSine);
	}

	public void StopGlow()
	{
		DOTween.To(() => Val, x => Val = x, 0f, 0.3f)
		.OnComplete(StartGlow);
	}
}
