/*
 * Loads the scene named LevelName in the background and mirrors its progress on a slider, changing
 * the label once progress passes 0.8.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadingManager : MonoBehaviour {

	public Text loadingText;
	public string LevelName;
	public Slider loadingSlider;
	private AsyncOperation asyncOper;
	float num;
	void Start () {
		startLoading ();
	}
	public void startLoading () {
		StartCoroutine (load ());
	}
	/// <summary>
	/// StartCoroutine runs this method up to its first yield, so asyncOper is set before the first
	/// Update reads it.
	/// </summary>
	IEnumerator load () {
		asyncOper = Application.LoadLevelAsync (LevelName);
		asyncOper.allowSceneActivation = false;
		yield return asyncOper;


	}
	void AlmostReady () {
		loadingText.text = "Almost Ready";
	}
	public void ActivateScene () {
		asyncOper.allowSceneActivation = true;
	}
	void Update () {
		loadingSlider.value = asyncOper.progress;
		if (asyncOper.progress > 0.8f) {
			AlmostReady ();
		}
		ActivateScene ();
	}
}
