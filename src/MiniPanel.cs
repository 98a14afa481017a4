using UnityEngine;
using UnityEngine.UI;

public class MiniPanel : MonoBehaviour {
	
	public Text ref_Title;
	public Text ref_message;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}


	/// <summary>
	/// Hides the whole panel. It is meant to be wired to a close button.
	/// </summary>
	public void DisableMe()
	{
		this.gameObject.SetActive (false);
	}
}
