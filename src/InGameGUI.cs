/*
 * Runs the in-game HUD and end-of-run handling for a Unity scene. While the run lasts, Update
 * reads the player object's player_controls component each frame. It copies the distance, speed,
 * score, missile and bonus counters into fields and eases three slide offsets toward 275 or 0.
 * OnGUI draws those values with immediate-mode GUI laid out in 1280x800 units, but only while
 * Now_Show is true. Pause, resume, menu and replay switch panels, Time.timeScale and audio pause,
 * and call_game_end fixes the final counters and writes best score and coins to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class InGameGUI :  MonoBehaviour
{
	// texture measures with respect to width, height
	public GUISkin skin;
	/// <summary>
	/// Reference layout size, so every Rect below is in these units. Start divides the real screen
	/// size by it: a 1920x1200 screen gives rx = ry = 1.5.
	/// </summary>
	float native_width = 1280;
	float native_height = 800;
	/// <summary>
	/// Static fields survive scene loads, so values set here outlive this component; Start clears
	/// is_paused and car_destroyed at each load.
	/// </summary>
	public static bool is_paused;

	/// <summary>
	/// Zero is treated as unset and replaced with 1 in OnEnable.
	/// </summary>
	public static  int control_modes;
	/// <summary>
	/// Compared against 5 in call_game_end to trigger the destroyed-vehicle check.
	/// </summary>
	public static int car_destroyed;
	//connect with score board gameobject
	GameObject ads_obj;

	float timer;
	
	public GameObject player;
	//variables to hold scores frm player controller script 
	public int distance_travelled;
	public int close_overtakes;
	int temp_close_calls;
	public int hs_dis_travelled;
	float temp_hs;
	public float op_dir_dis;
	float temp_op_dir_dis;
	float speed_of_car;
	public int final_cash;

	int score;
	int missile_count ;
	int highest_score;
	bool flag_matrix_done = false;
	
	float rx;
	float ry;
	
	GameObject button_controller;
	bool flag = false;
	bool hideALL_ongui = false;
	bool is_hs = false;
	/// <summary>
	/// Horizontal slide offset of the hi-speed tray, eased between 0 (hidden) and 275 (fully
	/// shown); the next two thresholds work the same way.
	/// </summary>
	float hs_threshold = 0;
	
	bool is_opp_dir = false;
	float opd_threshold = 0;
	
	bool is_close_call = false;
	float close_call_threshold = 0;

	
	public GameObject gui_buttons;
	public GameObject pausePanel;
	public GameObject gameOverPanel;
	public GameObject levelClear;

	public Texture2D speed_tray;
	public Rect speed_trayR;
	public Rect speed_textR;
	
	public Texture2D distance_tray;
	public Rect distance_trayR;
	public Rect distance_textR;
	
	public Texture2D hs_tray;
	public Rect hs_trayR;
	public Rect hs_textR;
	
	public Texture2D score_tray;
	public Rect score_trayR;
	public Rect score_textR;
	
	public Texture2D op_dir_tray;
	public Rect op_dir_trayR;
	public Rect op_dir_textR;
	
	public Texture2D combo_tray;
	public Rect combo_trayR;
	public Rect combo_textR;
	
	public Texture2D best;
	public Rect bestR;
	public Rect best_textR;
	
	
	public Texture2D missile_tray;
	public Rect missile_trayR;
	
	public Texture2D missile_text;
	public Rect missile_textR;
	public Rect missile_textR1;
	public Rect missile_seconds_text;

	int missile_seconds;

	

	public Texture2D push_to_fire;
	public Rect push_to_fireR;
	
	public Texture2D pause_bg;
	public Rect pause_bgR;
	
	public Texture2D pause_bg_box;
	public Rect pause_bg_box_R;
	
	public GUIStyle pauseBtn;
	public Rect pauseBtnR;
	bool showPause = false;
	
	public GUIStyle Resume;
	public Rect ResumeR;
	
	public GUIStyle Restart;
	public Rect RestartR;
	
	public GUIStyle Menu;
	public Rect MenuR;

	bool game_end = false;
	
	/// <summary>
	/// Ensures the fail counter and OnGameFail run once per game-over, although OnGUI runs several
	/// times a frame; OnEnable clears it.
	/// </summary>
	bool HeyzapCheck;
	
	public Texture fire_btn_green;
	public Texture fire_btn_red;
	public GUITexture fire_btn;

	
	//game end gui dimensions
	public Texture2D final_bg;
	public Rect final_bgR;

	
	public Texture2D final_bg_box;
	public Rect final_bg_box_R;

	
	public Rect[] final_distances;


	public Rect final_scoresR;

	public Rect final_cashR;

	public Rect final_restartR;


	public Rect final_main_menuR;

	/// <summary>
	/// Coin breakdown filled in call_game_end, one entry each for distance, close overtakes,
	/// hi-speed distance and opposite-lane distance.
	/// </summary>
	public int[] cashier = new int[4];
	public Rect[] cashierR = new Rect[4];
	public bool Add_Check = true;
	/// <summary>
	/// OnGUI draws nothing, panels included, until this is true; Start clears it.
	/// </summary>
	public bool Now_Show;

	void OnEnable()
	{

		HeyzapCheck = false;
		
		//for adjusting the control setting
		if (control_modes == 0)
		{
			control_modes = 1;
		}

		if (AdsManager.Instance) {

			AdsManager.Instance.HideBanner ();
		}

		
	}
	
	void Start ()
	{
		if(GameController.Instance && GameController.Instance.soundController){
			GameController.Instance.soundController.ref_BikerSound(true);
			GameController.Instance.soundController.bikeEngine();
		}
		hideALL_ongui = false;
		Now_Show = false;
		button_controller = GameObject.FindGameObjectWithTag("button_controller");
		is_paused = false;

		
		highest_score = PlayerPrefs.GetInt("highest_score", 0);

		ads_obj = GameObject.FindGameObjectWithTag ("ad_manager");

		if (AdsManager.Instance) {
			AdsManager.Instance.HideBanner ();
		}

		

		// Computed once, so a resolution change after Start is not reflected in the scaling.
		rx = Screen.width / native_width;
		ry = Screen.height / native_height;
		

		car_destroyed = 0;
	}
	
	
	void Update ()
	{
		if (!game_end)
		{

			// Polling stops once game_end is set, which freezes the values call_game_end and the
			// HUD show.
			distance_travelled = (int)player.GetComponent<player_controls>().total_distance;

			temp_hs = player.GetComponent<player_controls>().show_hs;

			temp_op_dir_dis = player.GetComponent<player_controls>().show_op_lane_dis;
			
			temp_close_calls = player.GetComponent<player_controls>().show_close_calls;

			missile_count = player.GetComponent<player_controls>().missiles_avail;

			if(temp_hs > 0)
			{
				is_hs = true;
			}
			else
			{
				is_hs = false;
			}
			
			if(temp_op_dir_dis > 0)
			{
				is_opp_dir = true;
			}
			else
			{
				is_opp_dir = false;
			}
			
			if(temp_close_calls > 0)
			{
				is_close_call = true;
			}
			else
			{
				is_close_call = false;
			}

			// The player speed is doubled for display only.
			speed_of_car = player.GetComponent<player_controls>().player_speed * 2;

			missile_seconds = (int)player.GetComponent<player_controls>().missile_time;
			// Turns elapsed missile time into a countdown: missile_time 3.7 becomes 3, then 10 - 3
			// = 7 seconds shown.
			missile_seconds = 10 - missile_seconds;

			score = player.GetComponent<player_controls>().total_score;

			

			if(is_hs)
			{
				// At 900 units per second the tray covers 0 to 275 in about 0.31 s. With timeScale
				// 0 during pause, Time.deltaTime is 0 and the slide freezes.
				if(hs_threshold < 275)
				{
					hs_threshold = Mathf.MoveTowards(hs_threshold, 275, 900 * Time.deltaTime);
				}
			}
			
			else
			{
				if(hs_threshold > 0)
				{
					hs_threshold = Mathf.MoveTowards(hs_threshold, 0, 900 * Time.deltaTime);
				}
			}
			
			
			if(is_close_call)
			{
				if(close_call_threshold < 275)
				{
					close_call_threshold = Mathf.MoveTowards(close_call_threshold, 275, 900 * Time.deltaTime);
				}
			}
			
			else
			{
				if(close_call_threshold > 0)
				{
					close_call_threshold = Mathf.MoveTowards(close_call_threshold, 0, 900 * Time.deltaTime);
				}
			}
			
			
			if(is_opp_dir)
			{
				if(opd_threshold < 275)
				{
					opd_threshold = Mathf.MoveTowards(opd_threshold, 275, 900 * Time.deltaTime);
				}
			}
			
			else
			{
				if(opd_threshold > 0)
				{
					opd_threshold = Mathf.MoveTowards(opd_threshold, 0, 900 * Time.deltaTime);
				}
			}
		}
	}  //end of update

	void OnGUI ()			
	{
		if(hideALL_ongui)
		{
			return;
		}

		if (Now_Show) {
			// change gui matrix to accomodate native width and height
			GUI.matrix = Matrix4x4.TRS (new Vector3 (0.0f, 0.0f, 0.0f), Quaternion.identity, new Vector3 (rx, ry, 1.0f));

			//ingame gui
			if (!showPause && !game_end) {
				// Pausing sets showPause, so the next OnGUI pass falls to the pause-panel branch,
				// and timeScale 0 stops Update's easing.
				if (GUI.Button (pauseBtnR, "", pauseBtn)) {
					gui_buttons.SetActive (false);
					showPause = true;
					is_paused = true;
					Time.timeScale = 0;
					AudioListener.pause = true;
					print ("ads shown");

					if (AdsManager.Instance) {
						AdsManager.Instance.OnGamePause ();
					}
				}

				//std score gui
				GUI.DrawTexture (bestR, best);
				GUI.Label (best_textR, "Best Score : " + highest_score.ToString (), skin.customStyles [2]);
			
				GUI.DrawTexture (score_trayR, score_tray);
				GUI.Label (score_textR, "Curr Score : " + score.ToString (), skin.customStyles [1]);

				GUI.DrawTexture (speed_trayR, speed_tray);
				GUI.Label (speed_textR, speed_of_car.ToString ("0") + " KmH", skin.customStyles [1]);

				GUI.DrawTexture (distance_trayR, distance_tray);
				GUI.Label (distance_textR, distance_travelled.ToString ("0.00") + " km", skin.customStyles [1]);

				//for missile count
				GUI.DrawTexture (missile_textR, missile_tray);
				GUI.Label (missile_textR, "x" + missile_count.ToString (), skin.customStyles [2]);

				
				// The fire button turns green only while a missile is flagged as fired, and red
				// otherwise; with no missiles its texture is left unchanged.
				if (missile_count > 0) {
					if (player.GetComponent<player_controls> ().flag_missile_fired) {
						GUI.DrawTexture (missile_trayR, missile_text);
						GUI.Label (missile_seconds_text, missile_seconds.ToString () + "sec", skin.customStyles [2]);
					
						fire_btn.texture = fire_btn_green;
					} else {
						fire_btn.texture = fire_btn_red;
			
					}
			
				}

				//for hi-speed traces
				if (hs_threshold != 0) {
					// The tray enters from the right: at threshold 275 its x is 1060 - 275 = 785,
					// and at 0 this block is skipped entirely.
					hs_trayR.x = 1060.0f - hs_threshold;
					hs_textR.x = 1250.0f - hs_threshold;
				
					GUI.DrawTexture (hs_trayR, hs_tray);
					GUI.Label (hs_textR, "Hi-Speed : " + temp_hs.ToString ("0.00"), skin.customStyles [0]);
				}

				//for opp_direction trace
				if (opd_threshold != 0) {
					// These trays enter from the left: at full threshold the x is -247 + 275 = 28,
					// mostly off-screen until the offset grows.
					op_dir_trayR.x = -247.0f + opd_threshold;
					op_dir_textR.x = -196.0f + opd_threshold;
				
					GUI.DrawTexture (op_dir_trayR, op_dir_tray);
					GUI.Label (op_dir_textR, temp_op_dir_dis.ToString ("0.00"), skin.customStyles [0]);
				}

				//for close calls traces
				if (close_call_threshold != 0) {
					combo_trayR.x = -247.0f + close_call_threshold;
					combo_textR.x = -50.0f + close_call_threshold;
				
					GUI.DrawTexture (combo_trayR, combo_tray);
					GUI.Label (combo_textR, "x" + temp_close_calls.ToString (), skin.customStyles [0]);
				}
			}
		
		
			//gameEndGUI
			// when car health is zero
			else if (game_end) {
				gameOverPanel.SetActive (true);
			
			
				if (!HeyzapCheck) {
				
					Debug.Log ("level failed");

					// Keeps a lifetime count of failed runs in PlayerPrefs, raised by one per
					// game-over thanks to HeyzapCheck.
					PlayerPrefs.SetInt ("FailedTime", (PlayerPrefs.GetInt ("FailedTime", 0) + 1));

					if (AdsManager.Instance) {
						AdsManager.Instance.OnGameFail ();
					}
				
				
					HeyzapCheck = true;
				}
			
			}
			//when pause is pressed
			else {
				// Reached only when showPause is true and game_end is false.
				print ("panel activated");
				pausePanel.SetActive (true);
			}
		}//Now Show false end
	} //end of ongui function calling
	
	
	
	


	//Show ad when key functions happen

	void showAdds()
	{

		if (AdsManager.Instance) {
			
			AdsManager.Instance.ShowAdmobInterstetials();
		}
	}
	
	//used in pause screen gui
	
	public void resume()
	{
		// Reverses every change the pause button made, including timeScale and
		// AudioListener.pause.
		Singleton<GameController>.Instance.soundController.ref_BikerSound(true);
		pausePanel.SetActive(false);
		gui_buttons.SetActive(true);
		showPause = false;
		is_paused = false;
		Time.timeScale = 1;
		AudioListener.pause = false;
	}
	
	public void mainmenu()
	{
		if(GameController.Instance && GameController.Instance.soundController){
			GameController.Instance.soundController.ref_BikerSound(false);
		}
		// Hiding all OnGUI output stops the HUD from drawing during the frames before the new
		// scene replaces this one.
		hideALL_ongui = true;
		gui_buttons.SetActive(false);
		showPause = false;
		is_paused = false;
		// Time.timeScale and AudioListener.pause are global, so they must be restored here or the
		// loaded scene would stay frozen and silent.
		Time.timeScale = 1;
		AudioListener.pause = false;
		SceneManager.LoadScene("MainMenu");

		if (AdsManager.Instance) {
			
			AdsManager.Instance.OnHomeButton();
		}
	}
	
	public void replay()
	{
		if(GameController.Instance && GameController.Instance.soundController){
			Singleton<GameController>.Instance.soundController.ref_BikerSound(true);
			Singleton<GameController>.Instance.soundController.bikeEngine();
		}
		hideALL_ongui = true;
		gui_buttons.SetActive(false);
		showPause = false;
		is_paused = false;
		Time.timeScale = 1;
		AudioListener.pause = false;

		if (AdsManager.Instance) {
			
			AdsManager.Instance.OnReplayButton();
		}
		SceneManager.LoadScene("level2");
	}

	//used in gameEnd GUI
	
//call_game_end  function //Prerequisite :)called only once whe car is destroyd
	
	public void call_game_end()
	{
		// The guard makes repeat calls do nothing, so coins are credited only once per run.
		if(!game_end)
		{
			gui_buttons.SetActive(false);
			game_end = true;
			
			// Only the stored value changes; the highest_score field keeps its value from Start
			// for this scene.
			if(score > highest_score)
			{
				PlayerPrefs.SetInt("highest_score", score);
			}
			
			distance_travelled = (int)player.GetComponent<player_controls>().total_distance;
			
			close_overtakes = player.GetComponent<player_controls>().close_calls;
			
			hs_dis_travelled = (int)player.GetComponent<player_controls>().keep_above_hs;
			
			op_dir_dis = player.GetComponent<player_controls>().opposit_lane_dis;
			
			// Integer arithmetic: distance 120, 8 overtakes, hi-speed 37 and opposite-lane 45.6
			// give 60 + 40 + 36 + 45 = 181, since (37 / 2) * 2 rounds 37 down to 36.
			cashier[0] = distance_travelled / 2;
			cashier[1] = close_overtakes * 5;
			cashier[2] = (hs_dis_travelled / 2) * 2;
			cashier[3] = (int)op_dir_dis;
			
			final_cash =  cashier[0] + cashier[1] + cashier[2] + cashier[3];

			// A player with no saved total starts from 500 coins before this run's cash is added.
			int totalcoins = PlayerPrefs.GetInt ("TotalCoins", 500);
			totalcoins = totalcoins + final_cash;
			PlayerPrefs.SetInt ("TotalCoins", totalcoins);
			print ("final_cash " + final_cash);
			
			//check for achievements
			if(distance_travelled >= 50)
			{
				check_for_distance_ach();
			}
			
			
			if(close_overtakes >= 15)
			{
				check_for_close_call_ach();
			}
			
			
			if(score >= 20000)
			{
				check_for_score_ach();
			}
			
			if(car_destroyed >= 5)
			{
				check_for_veh_des_ach();
			}
			
			// ads_obj is looked up by tag in Start; if nothing carried the tag, the score is not
			// submitted.
			if(ads_obj != null)
			{
				ads_obj.SendMessage("submit_scores", score);
			}
			
		}
		

	}


	public void Show_Bonus()
	{
		// Clearing game_end resumes polling in Update and returns OnGUI to the HUD branch. It also
		// re-opens call_game_end, so a later call credits coins again.
		game_end = false;
		print ("CAlled");
	}

	public void check_for_distance_ach()
	{
	

	}
	
	public void check_for_score_ach()
	{
		

		
	}
	
	
	public void check_for_close_call_ach()
	{
			

	}
	
	
	public void check_for_veh_des_ach()
	{
		
		

		
	}
	
	public void Game_Over()
	{
		// Only sets the flag; the score saving, coin credit and achievement checks in
		// call_game_end are not run from here.
		game_end = true;
	}

}
