/*
 * Snaps the object to its local origin and moves it up 3.2 units in 0.4 s, repeating with a 2.6 s
 * wait before each move.
 */
using UnityEngine;
using DG.Tweening;

public class Heal2Director : MonoBehaviour
{

	void Start()
	{
		// This is a zero-length move, used only as a 3 s delay before the first Repeat.
		transform
			.DOLocalMoveY(0f, 0f)
			.OnComplete(Repeat)
			.SetDelay(3f);
	}

	public void Repeat()
	{
		transform.localPosition = new Vector3(0f, 0f, 0f);
		transform
			.DOLocalMoveY(3.2f, 0.4f)
			.SetEase(Ease.Linear)
			.OnComplete(Repeat)
			.SetDelay(2.6f);
	}
	void Update()
	{

	}
}
