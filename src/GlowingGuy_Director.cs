/*
 * Flashes the material multiplier in a loop. It rises to 4 in 0.3 s after Delay, falls to 0 over
 * 1.7 s, then DoItAgain repeats the rise after a 1 s pause.
 */
using UnityEngine;
using DG.Tweening;

public class GlowingGuy_Director : MonoBehaviour
{
	private float _Multiplier;
	private Material ThisRendererMat;

	public float Delay;

	void Start()
	{
		_Multiplier = 0;
		// This is the shared material, so every renderer using it shows the flash. Several of
		// these components on one material overwrite each other's value each frame.
		ThisRendererMat = GetComponent<Renderer>().sharedMaterial;

		DOTween.To(() => _Multiplier, x => _Multiplier = x, 4f, 0.3f)
			.OnComplete(FadeRunesBack)
			.SetEase(Ease.OutQuad)
			.SetDelay(Delay);
	}

	void Update()
	{
		ThisRendererMat.SetFloat("_Multiplier", _Multiplier);

	}
	public void FadeRunesBack()
	{
		DOTween.To(() => _Multiplier, x => _Multiplier = x, 0f, 1.7f)
			.OnComplete(DoItAgain)
			.SetEase(Ease.OutQuart);
	}
	public void DoItAgain()
	{
		_Multiplier = 0f;
		DOTween.To(() => _Multiplier, x => _Multiplier = x, 4f, 0.3f)
			.OnComplete(FadeRunesBack)
			.SetEase(Ease.OutQuad)
			.SetDelay(1f);
	}
}
