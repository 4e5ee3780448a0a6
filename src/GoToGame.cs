/*
 * Loads scene 1 in the background with activation held back and fades the Fader out on start. On
 * the first button release it fades the Fader back in, then lets the loaded scene activate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class GoToGame : MonoBehaviour
{
	private AsyncOperation async;
	public Image Fader;
	private bool Pressed;
    void Start()
    {
        StartCoroutine("load");
        Fader.GetComponent<Image>().DOFade(0f,0.3f);
    }

    IEnumerator load(){
 		 async = SceneManager.LoadSceneAsync(1);
 		 async.allowSceneActivation = false;
 		 yield return async;
  	}
  	public void DownState(){
  		this.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
  	}
  	public void UpState(){
  		// Pressed makes any later release do nothing.
  		if(!Pressed){
  			Pressed = true;
  			this.transform.localScale = new Vector3(1f,1f,1f);
  		Fader.DOKill();
  		Fader.GetComponent<Image>().DOFade(1f,0.3f).OnComplete(FinishLoading);
  	}
  }
  	public void FinishLoading(){
  		async.allowSceneActivation = true;
  	}
}
