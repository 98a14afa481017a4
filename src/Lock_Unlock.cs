/*
 * Reveals unlocked levels at start by deactivating one object per level from 2 up to the highest
 * level saved under the open_level player preference. A saved number n deactivates Unlock_2
 * through Unlock_n, so the objects for levels above n stay as the scene left them. The check runs
 * only once in Start, so a level opened while this scene is showing is not reflected until the
 * component starts again. Level 1 has no object here and is never touched.
 */
using UnityEngine;

public class Lock_Unlock : MonoBehaviour {
	/// <summary>
	/// Assigned in the inspector, one per level from 2 to 20; the number in each name is its level,
	/// and a case deactivates every object whose number is at most the saved value.
	/// </summary>
	public GameObject Unlock_2;
	public GameObject Unlock_3;
	public GameObject Unlock_4;
	public GameObject Unlock_5;
	public GameObject Unlock_6;
	public GameObject Unlock_7;
	public GameObject Unlock_8;
	public GameObject Unlock_9;
	public GameObject Unlock_10;
	public GameObject Unlock_11;
	public GameObject Unlock_12;
	public GameObject Unlock_13;
	public GameObject Unlock_14;
	public GameObject Unlock_15;
	public GameObject Unlock_16;
	public GameObject Unlock_17;
	public GameObject Unlock_18;
	public GameObject Unlock_19;
	public GameObject Unlock_20;
	/// <summary>
	/// Highest opened level as read from PlayerPrefs in Start.
	/// </summary>
	private int Prefs_Level;

	/// <summary>
	/// Reading the preference and applying it happen together here, so nothing else needs to call
	/// this component.
	/// </summary>
	void Start () {
		// GetInt returns 0 when the key has never been saved, which matches no case, so on a fresh
		// install every Unlock object keeps its scene state.
		Prefs_Level = PlayerPrefs.GetInt ("open_level");



		// C# does not let a non-empty case fall through into the next, so each case carries the
		// full list of calls for its level; there is no default, so 0, 1, negatives and values
		// above 20 change nothing.
		switch (Prefs_Level) {
		// For example, a saved value of 2 deactivates only Unlock_2, while 5 deactivates Unlock_2,
		// Unlock_3, Unlock_4 and Unlock_5.
		case 2:
			// SetActive(false) hides the object together with all of its children, so anything
			// parented under an Unlock object disappears with it.
			Unlock_2.SetActive (false);
			break;
		case 3:
			Unlock_2.SetActive (false);
			Unlock_3.SetActive (false);
			break;
		case 4:
			Unlock_2.SetActive (false);
			Unlock_3.SetActive (false);
			Unlock_4.SetActive (false);
			break;
		case 5:
			Unlock_2.SetActive (false);
			Unlock_3.SetActive (false);
			Unlock_4.SetActive (false);
			Unlock_5.SetActive (false);
			break;
		case 6:
			Unlock_2.SetActive (false);
			Unlock_3.SetActive (false);
			Unlock_4.SetActive (false);
			Unlock_5.SetActive (false);
			Unlock_6.SetActive (false);
			break;
		case 7:
			Unlock_2.SetActive (false);
			Unlock_3.SetActive (false);
			Unlock_4.SetActive (false);
			Unlock_5.SetActive (false);
			Unlock_6.SetActive (false);
			Unlock_7.SetActive (false);
			break;
		case 8:
			Unlock_2.SetActive (false);
			Unlock_3.SetActive (false);
			Unlock_4.SetActive (false);
			Unlock_5.SetActive (false);
			Unlock_6.SetActive (false);
			Unlock_7.SetActive (false);
			Unlock_8.SetActive (false);
			break;
		case 9:
			Unlock_2.SetActive (false);
			Unlock_3.SetActive (false);
			Unlock_4.SetActive (false);
			Unlock_5.SetActive (false);
			Unlock_6.SetActive (false);
			Unlock_7.SetActive (false);
			Unlock_8.SetActive (false);
			Unlock_9.SetActive (false);
			break;

		// From here each case repeats the previous one plus its own level's object, so adding a
		// level 21 means a new field and a new case that lists Unlock_2 through Unlock_21.
		case 10:
			Unlock_2.SetActive (false);
			Unlock_3.SetActive (false);
			Unlock_4.SetActive (false);
			Unlock_5.SetActive (false);
			Unlock_6.SetActive (false);
			Unlock_7.SetActive (false);
			Unlock_8.SetActive (false);
			Unlock_9.SetActive (false);
			Unlock_10.SetActive (false);
			break;
		case 11:
			Unlock_2.SetActive (false);
			Unlock_3.SetActive (false);
			Unlock_4.SetActive (false);
			Unlock_5.SetActive (false);
			Unlock_6.SetActive (false);
			Unlock_7.SetActive (false);
			Unlock_8.SetActive (false);
			Unlock_9.SetActive (false);
			Unlock_10.SetActive (false);
			Unlock_11.SetActive (false);
			break;
		// Order inside a case does not matter; each call is independent and only switches one
		// object off.
		case 12:
			Unlock_2.SetActive (false);
			Unlock_3.SetActive (false);
			Unlock_4.SetActive (false);
			Unlock_5.SetActive (false);
			Unlock_6.SetActive (false);
			Unlock_7.SetActive (false);
			Unlock_8.SetActive (false);
			Unlock_9.SetActive (false);
			Unlock_10.SetActive (false);
			Unlock_11.SetActive (false);
			Unlock_12.SetActive (false);
			break;
		case 13:
			Unlock_2.SetActive (false);
			Unlock_3.SetActive (false);
			Unlock_4.SetActive (false);
			Unlock_5.SetActive (false);
			Unlock_6.SetActive (false);
			Unlock_7.SetActive (false);
			Unlock_8.SetActive (false);
			Unlock_9.SetActive (false);
			Unlock_10.SetActive (false);
			Unlock_11.SetActive (false);
			Unlock_12.SetActive (false);
			Unlock_13.SetActive (false);
			break;
		case 14:
			Unlock_2.SetActive (false);
			Unlock_3.SetActive (false);
			Unlock_4.SetActive (false);
			Unlock_5.SetActive (false);
			Unlock_6.SetActive (false);
			Unlock_7.SetActive (false);
			Unlock_8.SetActive (false);
			Unlock_9.SetActive (false);
			Unlock_10.SetActive (false);
			Unlock_11.SetActive (false);
			Unlock_12.SetActive (false);
			Unlock_13.SetActive (false);
			Unlock_14.SetActive (false);
			break;
		case 15:
			Unlock_2.SetActive (false);
			Unlock_3.SetActive (false);
			Unlock_4.SetActive (false);
			Unlock_5.SetActive (false);
			Unlock_6.SetActive (false);
			Unlock_7.SetActive (false);
			Unlock_8.SetActive (false);
			Unlock_9.SetActive (false);
			Unlock_10.SetActive (false);
			Unlock_11.SetActive (false);
			Unlock_12.SetActive (false);
			Unlock_13.SetActive (false);
			Unlock_14.SetActive (false);
			Unlock_15.SetActive (false);
			break;
		case 16:
			Unlock_2.SetActive (false);
			Unlock_3.SetActive (false);
			Unlock_4.SetActive (false);
			Unlock_5.SetActive (false);
			Unlock_6.SetActive (false);
			Unlock_7.SetActive (false);
			Unlock_8.SetActive (false);
			Unlock_9.SetActive (false);
			Unlock_10.SetActive (false);
			Unlock_11.SetActive (false);
			Unlock_12.SetActive (false);
			Unlock_13.SetActive (false);
			Unlock_14.SetActive (false);
			Unlock_15.SetActive (false);
			Unlock_16.SetActive (false);
			break;
		case 17:
			Unlock_2.SetActive (false);
			Unlock_3.SetActive (false);
			Unlock_4.SetActive (false);
			Unlock_5.SetActive (false);
			Unlock_6.SetActive (false);
			Unlock_7.SetActive (false);
			Unlock_8.SetActive (false);
			Unlock_9.SetActive (false);
			Unlock_10.SetActive (false);
			Unlock_11.SetActive (false);
			Unlock_12.SetActive (false);
			Unlock_13.SetActive (false);
			Unlock_14.SetActive (false);
			Unlock_15.SetActive (false);
			Unlock_16.SetActive (false);
			Unlock_17.SetActive (false);
			break;
		case 18:
			Unlock_2.SetActive (false);
			Unlock_3.SetActive (false);
			Unlock_4.SetActive (false);
			Unlock_5.SetActive (false);
			Unlock_6.SetActive (false);
			Unlock_7.SetActive (false);
			Unlock_8.SetActive (false);
			Unlock_9.SetActive (false);
			Unlock_10.SetActive (false);
			Unlock_11.SetActive (false);
			Unlock_12.SetActive (false);
			Unlock_13.SetActive (false);
			Unlock_14.SetActive (false);
			Unlock_15.SetActive (false);
			Unlock_16.SetActive (false);
			Unlock_17.SetActive (false);
			Unlock_18.SetActive (false);
			break;
		case 19:
			Unlock_2.SetActive (false);
			Unlock_3.SetActive (false);
			Unlock_4.SetActive (false);
			Unlock_5.SetActive (false);
			Unlock_6.SetActive (false);
			Unlock_7.SetActive (false);
			Unlock_8.SetActive (false);
			Unlock_9.SetActive (false);
			Unlock_10.SetActive (false);
			Unlock_11.SetActive (false);
			Unlock_12.SetActive (false);
			Unlock_13.SetActive (false);
			Unlock_14.SetActive (false);
			Unlock_15.SetActive (false);
			Unlock_16.SetActive (false);
			Unlock_17.SetActive (false);
			Unlock_18.SetActive (false);
			Unlock_19.SetActive (false);
			break;
		// The highest case deactivates all nineteen objects, Unlock_2 through Unlock_20; a saved
		// value above 20 falls outside the switch and deactivates none of them.
		case 20:
			Unlock_2.SetActive (false);
			Unlock_3.SetActive (false);
			Unlock_4.SetActive (false);
			Unlock_5.SetActive (false);
			Unlock_6.SetActive (false);
			Unlock_7.SetActive (false);
			Unlock_8.SetActive (false);
			Unlock_9.SetActive (false);
			Unlock_10.SetActive (false);
			Unlock_11.SetActive (false);
			Unlock_12.SetActive (false);
			Unlock_13.SetActive (false);
			Unlock_14.SetActive (false);
			Unlock_15.SetActive (false);
			Unlock_16.SetActive (false);
			Unlock_17.SetActive (false);
			Unlock_18.SetActive (false);
			Unlock_19.SetActive (false);
			Unlock_20.SetActive (false);
			break;

		}

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
