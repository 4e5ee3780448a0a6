/*
 * Loops a pulse effect. OkayGo grows the ring, flashes its multiplier up and down, squashes this
 * object back to normal scale and ramps the glow. OkayFade then fades the glow and chains back to
 * OkayGo. The tweens only write fields, so Update copies those fields into the three materials
 * every frame.
 */
using UnityEngine;
using DG.Tweening;

public class BuffDirector : MonoBehaviour
{
	public Renderer Rend1, Rend2, RendRing;

	public float _Multilier, _MultiplierRing;

	void Start()
	{
		OkayGo();
	}

	void Update()
	{
		Rend1.material.SetFloat("_Multiplier", _Multilier);
		Rend2.material.SetFloat("_Multiplier", _Multilier);
		RendRing.material.SetFloat("_Multiplier", _MultiplierRing);
	}
	public void OkayGo()
	{
		RendRing.transform.localScale = new Vector3(0f, 0f, 0f);
		RendRing.transform
			.DOScale(new Vector3(4f, 4f, 4f), 0.5f)
			.SetEase(Ease.OutSine)
			.SetDelay(0.24f);

		_MultiplierRing = 0f;
		// The ring's multiplier reaches 1 in 0.1 s after the same 0.24 s delay as the ring's
		// growth. FadeRing then lowers it to 0 over 0.3 s.
		DOTween.To(() => _MultiplierRing, x => _MultiplierRing = x, 1f, 0.1f)
			.SetEase(Ease.Linear)
			.OnComplete(FadeRing)
			.SetDelay(.24f);

		transform.localScale = new Vector3(2f, 1f, 2f);
		transform
			.DOScale(new Vector3(1f, 1f, 1f), 0.5f)
			.SetEase(Ease.InOutCubic);
		_Multilier = 0f;
		DOTween.To(() => _Multilier, x => _Multilier = x, 2f, 0.5f)
			.SetEase(Ease.InOutCubic);
		// The move also targets local Y 0.04, and it completes after 1 second, which starts
		// OkayFade.
		transform
			.DOLocalMoveY(0.04f, 1f)
			.OnComplete(OkayFade);
	}

	public void FadeRing()
	{
		DOTween.To(() => _MultiplierRing, x => _MultiplierRing = x, 0f, 0.3f)
			.SetEase(Ease.Linear);
	}

	public void OkayFade()
	{
		DOTween.To(() => _Multilier, x => _Multilier = x, 0f, 0.5f)
			.SetEase(Ease.OutSine)
			.SetDelay(1f);
		// This 3-second move restarts OkayGo when it completes, so one full cycle lasts about 4
		// seconds.
		transform
			.DOLocalMoveY(0.04f, 3f)
			.OnComplete(OkayGo);
	}
}
