/*
 * Swaps the continue button for a progress panel on press, then loads SceneName asynchronously,
 * copying load progress into the image's fill amount.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingBar : MonoBehaviour {

	float value;
	public Image loadingSlider;
	public GameObject ContinueBtn;
	public GameObject ProgressBarPanel;
	public string SceneName;
	

	public void ContinueBtnPressed(){
		ContinueBtn.SetActive (false);
		ProgressBarPanel.SetActive (true);
		StartCoroutine(loadAsync(SceneName));
	}

	IEnumerator loadAsync(string levelName)
	{
		yield return new WaitForSeconds(0.1f);

		AsyncOperation operation = SceneManager.LoadSceneAsync(levelName);

		while(!operation.isDone)
		{
			loadingSlider.fillAmount = operation.progress;
			// Yielding a bool just waits one frame before the loop checks again.
			yield return operation.isDone;
		}
	}
}
