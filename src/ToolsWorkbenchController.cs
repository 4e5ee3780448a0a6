/*
 * Slides between a main list and a detail panel: OpenItem tweens both over 0.3 s and fills the
 * details, and ClosePop snaps them back at once before closing the popup through OpenPopUp.
 */
using DG.Tweening;
using UnityEngine;

public class ToolsWorkbenchController : MonoBehaviour {

	public Transform MainWrapper;
	public Transform DetailWrapper;

	public WorkbenchDetails Details;

	void Start () {
	
	}

	public void OpenItem(int Index)
	{
		MainWrapper.DOLocalMoveX (-200f, 0.3f);
		DetailWrapper.DOLocalMoveX (300, 0.3f);

		Details.FormDetails ();
	}

	public void ClosePop()
	{
		MainWrapper.DOLocalMoveX (0, 0);
		DetailWrapper.DOLocalMoveX (900, 0);

		GetComponent<OpenPopUp> ().Close ();
	}

	void Update () {
	
	}
}
