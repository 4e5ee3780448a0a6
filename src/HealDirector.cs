/*
 * Loops a heal effect on three renderers. _InitPrograess sweeps to 1 and drives InitGlow's
 * "_Prograess", while the two rune values jump up and then bounce back to 0 through FadeRunesBack.
 * DoItAgain resets the sweep to -1 and schedules the next round, and Update pushes all three
 * values each frame.
 */
using UnityEngine;
using DG.Tweening;

public class HealDirector : MonoBehaviour
{
	private float _InitPrograess, _RunesPrograess, _RunesPrograess2;

	public Renderer InitGlow, GlowRunes, GlowRunes2;

	// Use this for initialization
	void Start()
	{
		DOTween.To(() => _InitPrograess, x => _InitPrograess = x, 1f, 1.6f)
			.SetEase(Ease.OutSine)
			.OnComplete(DoItAgain);

		DOTween.To(() => _RunesPrograess, x => _RunesPrograess = x, 2.2f, 0.2f)
			.OnComplete(FadeRunesBack)
			.SetDelay(0.5f);
		// The getter reads _RunesPrograess while the setter writes _RunesPrograess2, so the start
		// value comes from the first rune field.
		DOTween.To(() => _RunesPrograess, x => _RunesPrograess2 = x, 1f, 0.2f)
			.SetDelay(0.5f);
	}

	// Update is called once per frame
	void Update()
	{
		InitGlow.material.SetFloat("_Prograess", _InitPrograess);
		GlowRunes.material.SetFloat("_Multiplier", _RunesPrograess);
		GlowRunes2.material.SetFloat("_Multiplier", _RunesPrograess2);
	}

	public void FadeRunesBack()
	{
		// The two fades last 3 s and 2.8 s, so the second rune set reaches 0 slightly earlier.
		DOTween.To(() => _RunesPrograess, x => _RunesPrograess = x, 0f, 3f)
			.SetEase(Ease.InBounce);
		DOTween.To(() => _RunesPrograess2, x => _RunesPrograess2 = x, 0f, 2.8f)
		   .SetEase(Ease.InBounce);
	}
	public void DoItAgain()
	{
		_InitPrograess = -1;
		// DoItAgain runs when a sweep ends. The next sweep starts 2.4 s later, and the runes flash
		// at 3 s, which is 0.6 s into the new sweep.
		DOTween.To(() => _InitPrograess, x => _InitPrograess = x, 1f, 1.6f)
			.SetEase(Ease.OutSine)
			.OnComplete(DoItAgain)
			.SetDelay(2.4f);

		DOTween.To(() => _RunesPrograess, x => _RunesPrograess = x, 2.2f, 0.2f)
			.OnComplete(FadeRunesBack)
			.SetDelay(3f);
		DOTween.To(() => _RunesPrograess, x => _RunesPrograess2 = x, 1f, 0.2f)
			.SetDelay(3f);
	}
}
