/*
 * Repeats an expanding wave. The object widens from thin to wide over 1 s while the material
 * multiplier falls from 1 to 0. DoItAgain resets both values and restarts, calling itself when the
 * fade completes.
 */
using UnityEngine;
using DG.Tweening;

public class GlowWaveDirector : MonoBehaviour
{
	private float _Multiplier;

	private Renderer ThisRenderer;

	void Start()
	{
		_Multiplier = 1;
		ThisRenderer = GetComponent<Renderer>();

		transform.localScale = new Vector3(0.3f, 1.8f, 0.3f);
		transform.DOScale(new Vector3(22, 2.3f, 22f), 1f).SetEase(Ease.InOutQuad);

		DOTween.To(() => _Multiplier, x => _Multiplier = x, 0f, 0.5f)
			.SetEase(Ease.OutQuart)
			.OnComplete(DoItAgain)
			.SetDelay(0.5f);
	}

	void Update()
	{
		ThisRenderer.material.SetFloat("_Multiplier", _Multiplier);

	}
	public void FadeRunesBack()
	{

	}
	public void DoItAgain()
	{
		_Multiplier = 1f;
		transform.localScale = new Vector3(0.3f, 1.8f, 0.3f);
		// The 2 s scale delay and 2.5 s fade delay keep Start's 0.5 s offset, so the fade begins
		// halfway through the growth.
		transform.DOScale(new Vector3(22, 2.3f, 22f), 1f).SetEase(Ease.InOutQuad).SetDelay(2f);

		DOTween.To(() => _Multiplier, x => _Multiplier = x, 0f, 0.5f)
		.SetEase(Ease.OutQuart)
		.OnComplete(DoItAgain)
		.SetDelay(2.5f);
	}
}
