/*
 * Applies per-level difficulty at scene start: reads the selected level from the GameController
 * singleton, gives the lead enemy bike that level's maximum racing speed and the distance handler
 * that level's distance to beat, then sets the three other enemy bikes slightly slower than the
 * lead. All tuning values are inspector fields, so a level with no matching branch keeps whatever
 * values the components already had. Set_Enim_Speed needs Level_Location filled first, which Start
 * does in that order.
 */
using UnityEngine;

public class Levels_Handling : MonoBehaviour {


	/// <summary>
	/// Selected level number, copied in Start; the branches below handle 1 through 20.
	/// </summary>
	public int Level_Location;
	/// <summary>
	/// Lead enemy; its speed is the base that Rest_Biker_Speed subtracts from.
	/// </summary>
	public GameObject Enim_Bike;
	/// <summary>
	/// Object carrying the Find_Distance component whose Distance_To_Beat_Enim is set per level.
	/// </summary>
	public GameObject Distance_Handling;
	/// <summary>
	/// Follower bikes, set 1, 2 and 3 below the lead's speed respectively.
	/// </summary>
	public GameObject Enim_Bike2;
	public GameObject Enim_Bike3;
	public GameObject Enim_Bike4;





	/// <summary>
	/// Lead bike speeds for levels 1 to 10; levels 11 to 20 reuse Max_Speed_Level10.
	/// </summary>
	public float Max_Speed_Level1;
	public float Max_Speed_Level2;
	public float Max_Speed_Level3;
	public float Max_Speed_Level4;
	public float Max_Speed_Level5;
	public float Max_Speed_Level6;
	public float Max_Speed_Level7;
	public float Max_Speed_Level8;
	public float Max_Speed_Level9;
	public float Max_Speed_Level10;




	/// <summary>
	/// Distance to beat per level, one field for each of levels 1 to 10.
	/// </summary>
	public float Max_Dis_To_Beat_lvl1;
	public float Max_Dis_To_Beat_lvl2;
	public float Max_Dis_To_Beat_lvl3;
	public float Max_Dis_To_Beat_lvl4;
	public float Max_Dis_To_Beat_lvl5;
	public float Max_Dis_To_Beat_lvl6;
	public float Max_Dis_To_Beat_lvl7;
	public float Max_Dis_To_Beat_lvl8;
	public float Max_Dis_To_Beat_lvl9;
	public float Max_Dis_To_Beat_lvl10;

	/// <summary>
	/// Distances for levels 11 to 20; the level 20 value is read from Max_Dis_To_Beat_lvl120.
	/// </summary>
	public float Max_Dis_To_Beat_lvl11;
	public float Max_Dis_To_Beat_lvl12;
	public float Max_Dis_To_Beat_lvl13;
	public float Max_Dis_To_Beat_lvl14;
	public float Max_Dis_To_Beat_lvl15;
	public float Max_Dis_To_Beat_lvl16;
	public float Max_Dis_To_Beat_lvl17;
	public float Max_Dis_To_Beat_lvl18;
	public float Max_Dis_To_Beat_lvl19;
	public float Max_Dis_To_Beat_lvl120;

	 
	 
	/// <summary>
	/// Runs once when the component starts; a later change to SelectedLevel during the scene is not
	/// applied.
	/// </summary>
	void Start () {
		Level_Location = Singleton<GameController>.Instance.SelectedLevel;
		Set_Enim_Speed ();
	}


	void Update () {
		
	}


	/// <summary>
	/// Each branch compares Level_Location with one number, so at most one matches; level 0,
	/// negatives or anything above 20 match none, leaving speeds and distance as they were and
	/// skipping Rest_Biker_Speed too.
	/// </summary>
	void Set_Enim_Speed () {


		// Each branch sets the lead speed before calling Rest_Biker_Speed, which reads that speed
		// back; swapping the order would base the followers on the previous value.
		if (Level_Location == 1) {
			Enim_Bike.GetComponent<Enemy_Bike_AI> ().Enim_Max_Racing_Speed = Max_Speed_Level1;
			Distance_Handling.GetComponent<Find_Distance> ().Distance_To_Beat_Enim = Max_Dis_To_Beat_lvl1;
			Rest_Biker_Speed ();
		}

		if (Level_Location == 2) {
			Enim_Bike.GetComponent<Enemy_Bike_AI> ().Enim_Max_Racing_Speed = Max_Speed_Level2;
			Distance_Handling.GetComponent<Find_Distance> ().Distance_To_Beat_Enim = Max_Dis_To_Beat_lvl2;
			Rest_Biker_Speed ();

		}
		if (Level_Location == 3) {
			Enim_Bike.GetComponent<Enemy_Bike_AI> ().Enim_Max_Racing_Speed = Max_Speed_Level3;
			Distance_Handling.GetComponent<Find_Distance> ().Distance_To_Beat_Enim = Max_Dis_To_Beat_lvl3;
			Rest_Biker_Speed ();

		}
		if (Level_Location == 4) {
			Enim_Bike.GetComponent<Enemy_Bike_AI> ().Enim_Max_Racing_Speed = Max_Speed_Level4;
			Distance_Handling.GetComponent<Find_Distance> ().Distance_To_Beat_Enim = Max_Dis_To_Beat_lvl4;
			Rest_Biker_Speed ();
		}
		if (Level_Location == 5) {
			Enim_Bike.GetComponent<Enemy_Bike_AI> ().Enim_Max_Racing_Speed = Max_Speed_Level5;
			Distance_Handling.GetComponent<Find_Distance> ().Distance_To_Beat_Enim = Max_Dis_To_Beat_lvl5;
			Rest_Biker_Speed ();
		}
		if (Level_Location == 6) {
			Enim_Bike.GetComponent<Enemy_Bike_AI> ().Enim_Max_Racing_Speed = Max_Speed_Level6;
			Distance_Handling.GetComponent<Find_Distance> ().Distance_To_Beat_Enim = Max_Dis_To_Beat_lvl6;
			Rest_Biker_Speed ();
		}
		if (Level_Location == 7) {
			Enim_Bike.GetComponent<Enemy_Bike_AI> ().Enim_Max_Racing_Speed = Max_Speed_Level7;
			Distance_Handling.GetComponent<Find_Distance> ().Distance_To_Beat_Enim = Max_Dis_To_Beat_lvl7;
			Rest_Biker_Speed ();
		}
		if (Level_Location == 8) {
			Enim_Bike.GetComponent<Enemy_Bike_AI> ().Enim_Max_Racing_Speed = Max_Speed_Level8;
			Distance_Handling.GetComponent<Find_Distance> ().Distance_To_Beat_Enim = Max_Dis_To_Beat_lvl8;
			Rest_Biker_Speed ();
		}
		if (Level_Location == 9) {
			Enim_Bike.GetComponent<Enemy_Bike_AI> ().Enim_Max_Racing_Speed = Max_Speed_Level9;
			Distance_Handling.GetComponent<Find_Distance> ().Distance_To_Beat_Enim = Max_Dis_To_Beat_lvl9;
			Rest_Biker_Speed ();
		}
		if (Level_Location == 10) {
			Enim_Bike.GetComponent<Enemy_Bike_AI> ().Enim_Max_Racing_Speed = Max_Speed_Level10;
			Distance_Handling.GetComponent<Find_Distance> ().Distance_To_Beat_Enim = Max_Dis_To_Beat_lvl10;
			Rest_Biker_Speed ();
		}

		// From level 11 on, the speed stays at the level 10 value and only the distance to beat
		// changes.
		if (Level_Location == 11) {
			Enim_Bike.GetComponent<Enemy_Bike_AI> ().Enim_Max_Racing_Speed = Max_Speed_Level10;
			Distance_Handling.GetComponent<Find_Distance> ().Distance_To_Beat_Enim = Max_Dis_To_Beat_lvl11;
			Rest_Biker_Speed ();
		}
		if (Level_Location == 12) {
			Enim_Bike.GetComponent<Enemy_Bike_AI> ().Enim_Max_Racing_Speed = Max_Speed_Level10;
			Distance_Handling.GetComponent<Find_Distance> ().Distance_To_Beat_Enim = Max_Dis_To_Beat_lvl12;
			Rest_Biker_Speed ();
		}
		if (Level_Location == 13) {
			Enim_Bike.GetComponent<Enemy_Bike_AI> ().Enim_Max_Racing_Speed = Max_Speed_Level10;
			Distance_Handling.GetComponent<Find_Distance> ().Distance_To_Beat_Enim = Max_Dis_To_Beat_lvl13;
			Rest_Biker_Speed ();
		}
		if (Level_Location == 14) {
			Enim_Bike.GetComponent<Enemy_Bike_AI> ().Enim_Max_Racing_Speed = Max_Speed_Level10;
			Distance_Handling.GetComponent<Find_Distance> ().Distance_To_Beat_Enim = Max_Dis_To_Beat_lvl14;
			Rest_Biker_Speed ();
		}
		if (Level_Location == 15) {
			Enim_Bike.GetComponent<Enemy_Bike_AI> ().Enim_Max_Racing_Speed = Max_Speed_Level10;
			Distance_Handling.GetComponent<Find_Distance> ().Distance_To_Beat_Enim = Max_Dis_To_Beat_lvl15;
			Rest_Biker_Speed ();
		}

		if (Level_Location == 16) {
			Enim_Bike.GetComponent<Enemy_Bike_AI> ().Enim_Max_Racing_Speed = Max_Speed_Level10;
			Distance_Handling.GetComponent<Find_Distance> ().Distance_To_Beat_Enim = Max_Dis_To_Beat_lvl16;
			Rest_Biker_Speed ();
		}
		if (Level_Location == 17) {
			Enim_Bike.GetComponent<Enemy_Bike_AI> ().Enim_Max_Racing_Speed = Max_Speed_Level10;
			Distance_Handling.GetComponent<Find_Distance> ().Distance_To_Beat_Enim = Max_Dis_To_Beat_lvl17;
			Rest_Biker_Speed ();
		}
		if (Level_Location == 18) {
			Enim_Bike.GetComponent<Enemy_Bike_AI> ().Enim_Max_Racing_Speed = Max_Speed_Level10;
			Distance_Handling.GetComponent<Find_Distance> ().Distance_To_Beat_Enim = Max_Dis_To_Beat_lvl18;
			Rest_Biker_Speed ();
		}
		if (Level_Location == 19) {
			Enim_Bike.GetComponent<Enemy_Bike_AI> ().Enim_Max_Racing_Speed = Max_Speed_Level10;
			Distance_Handling.GetComponent<Find_Distance> ().Distance_To_Beat_Enim = Max_Dis_To_Beat_lvl19;
			Rest_Biker_Speed ();
		}
		if (Level_Location == 20) {
			Enim_Bike.GetComponent<Enemy_Bike_AI> ().Enim_Max_Racing_Speed = Max_Speed_Level10;
			Distance_Handling.GetComponent<Find_Distance> ().Distance_To_Beat_Enim = Max_Dis_To_Beat_lvl120;
			Rest_Biker_Speed ();
		}
	}

	/// <summary>
	/// Derives follower speeds from the lead's current speed: with a lead of 30, bikes 2, 3 and 4
	/// get 29, 28 and 27. With a lead of 2, bike 4 gets -1, as nothing clamps these values.
	/// </summary>
	void Rest_Biker_Speed () {
		Enim_Bike2.GetComponent<Enemy_Bike_AI> ().Enim_Max_Racing_Speed = Enim_Bike.GetComponent<Enemy_Bike_AI> ().Enim_Max_Racing_Speed - 1;
		Enim_Bike3.GetComponent<Enemy_Bike_AI> ().Enim_Max_Racing_Speed = Enim_Bike.GetComponent<Enemy_Bike_AI> ().Enim_Max_Racing_Speed - 2;
		Enim_Bike4.GetComponent<Enemy_Bike_AI> ().Enim_Max_Racing_Speed = Enim_Bike.GetComponent<Enemy_Bike_AI> ().Enim_Max_Racing_Speed - 3;
	}
}
