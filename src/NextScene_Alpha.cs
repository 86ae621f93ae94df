/*
 * Fades a UISprite's alpha and then loads the scene NextScne. FadeIn raises alpha from 0 to 1 over
 * TransTime seconds and loads the scene as soon as it reaches 1. FadeOut lowers alpha from 1 to 0,
 * then waits WaitTime seconds before loading. Update writes AlphaFloat to the sprite every frame
 * in every mode. In R3 or R4, AlphaFloat stays at its default 0 unless a fade set it.
 */
using UnityEngine;
using System.Collections;

public class NextScene_Alpha : MonoBehaviour {

	private UISprite ThisSprite;
	public float TransTime;
	public float WaitTime;
	public string NextScne;
	public enum TYPE
	{
		FadeIn,
		FadeOut,
		R3,
		R4
	}
	public TYPE ThisType;
	
	private Color ThisColor;
	private float AlphaFloat;
	//==========================
	private bool FadeDone;

	// Use this for initialization
	void Start () {
		ThisSprite = GetComponent<UISprite> ();
		ThisColor = ThisSprite.color;

		FadeDone = false;

		switch (ThisType) {
		case TYPE.FadeIn:
			AlphaFloat = 0f;
			break;
		case TYPE.FadeOut:
			AlphaFloat = 1f;
			break;
		}
	}
	
	/// <summary>
	/// Switching to R3 stops Update from calling the fade functions during the wait.
	/// </summary>
	IEnumerator GOnext()
	{
		ThisType = TYPE.R3;
		yield return new WaitForSeconds(WaitTime);
		Application.LoadLevel(NextScne);
	}

	void Update () {
	
		switch (ThisType) {
		case TYPE.FadeIn:
			FadeIn_Funtion();
			break;
		case TYPE.FadeOut:
			FadeOut_Funtion();
			break;
		case TYPE.R3:
			break;
		}

		ThisColor.a = AlphaFloat;
		ThisSprite.color = ThisColor;
	}

	void FadeIn_Funtion (){

		if (FadeDone == false) {
		
			// With TransTime 2 and a frame time of 0.02 s, each frame adds 0.01, so the fade takes
			// about 100 frames. With TransTime 0 the step is infinite and the fade ends on the
			// first frame.
			AlphaFloat += Time.deltaTime / TransTime;
			
			if (AlphaFloat >= 1f) {
				Debug.Log ("페이드인 끝.");
				Application.LoadLevel (NextScne);
				// FadeDone stops later frames from loading the scene again before the load takes
				// effect.
				FadeDone = true;
			}
		}

	}
	
	void FadeOut_Funtion (){

		if (FadeDone == false) {

			AlphaFloat -= Time.deltaTime / TransTime;
			
			if (AlphaFloat <= 0f) {
				Debug.Log ("페이드아웃 끝.");
				StartCoroutine ("GOnext");

				// Keeps later frames from starting a second GOnext coroutine.
				FadeDone = true;
			}
		}

		
	}
}
