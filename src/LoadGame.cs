using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadGame : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// This is the splash delay: the main menu opens two seconds after this object starts.
		Invoke("LoadScene",2f);
	}
	
	// Update is called once per frame
	void Update () {
	}


	public void LoadScene()
	{
		SceneManager.LoadScene("MainMenu");
	}
}
