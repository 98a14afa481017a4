using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Scenes;

public class InGameTests : EngineTest
{
	InGameGUI hud;
	player_controls player;

	/// <summary>The ride's scene, on the services that the splash keeps; Start has run.</summary>
	void StartRide()
	{
		Engine.RegisterScene("level2", () =>
		{
			hud = Add<InGameGUI>("HUD");
			hud.skin = new GUISkin { customStyles = new GUIStyle[3] };
			player = Add<player_controls>("Player");
			hud.player = player.gameObject;
			hud.gui_buttons = new GameObject("Buttons");
			hud.pausePanel = Hidden();
			hud.gameOverPanel = Hidden();
			hud.fire_btn = Add<GUITexture>();
			hud.pauseBtnR = new Rect(1180, 20, 80, 80);
		});
		// This check lets a test call StartRide again after going to the main menu without
		// building the services twice.
		if (!GameController.Instance)
		{
			Engine.Build(Scenes.Services);
		}
		SceneManager.LoadScene("level2");
		Engine.Frame();
		Engine.Frame();
	}

	/// <summary>
	/// A label counts as shown when any entry in GUI.drawn has exactly that content.
	/// </summary>
	static bool Shows(string label) => GUI.drawn.Any(d => d.content == label);

	static void RunFor(float seconds)
	{
		float end = Time.time + seconds;
		Engine.RunUntil(() => Time.time >= end);
	}

	[Fact]
	public void HudShowsThePlayersValuesOnceShownAndSlidesItsPopUps()
	{
		PlayerPrefs.SetInt("highest_score", 900);
		StartRide();
		player.total_score = 120;
		player.player_speed = 40;
		player.total_distance = 101.6f;
		player.missiles_avail = 3;
		Engine.Frame();
		// The player's values are set, but nothing is drawn until Now_Show becomes true.
		Assert.Empty(GUI.drawn);

		hud.Now_Show = true;
		Engine.Frame();
		// The expected labels show a player_speed of 40 drawn as 80 KmH and a distance of 101.6
		// drawn as 101.00 km.
		Assert.All(new[] { "Best Score : 900", "Curr Score : 120", "80 KmH", "101.00 km", "x3" }, label => Assert.True(Shows(label), label));

		player.show_hs = 5.5f;
		player.show_op_lane_dis = 7;
		player.show_close_calls = 2;
		RunFor(0.5f);
		// Half a second after the three show values are set, the pop-up trays have slid to these x
		// positions.
		Assert.Equal(new[] { 785f, 28f, 28f }, new[] { hud.hs_trayR.x, hud.op_dir_trayR.x, hud.combo_trayR.x });
		Assert.All(new[] { "Hi-Speed : 5.50", "7.00", "x2" }, label => Assert.True(Shows(label), label));

		player.show_hs = 0;
		player.show_op_lane_dis = 0;
		player.show_close_calls = 0;
		RunFor(0.5f);
		Assert.False(Shows("Hi-Speed : 0.00") || Shows("0.00") || Shows("x0"));
	}

	[Fact]
	public void PauseButtonStopsTheRideAndThePanelResumesOrLeaves()
	{
		// Halved, the click at (2440, 120) is (1220, 60), which lies inside pauseBtnR's 1180–1260
		// by 20–100. So on this 2560 by 1600 screen the test expects that rect to be scaled by
		// two.
		Screen.width = 2560;
		Screen.height = 1600;
		StartRide();
		hud.Now_Show = true;
		Engine.Click(new Vector2(2440, 120));
		Engine.Frame();
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.False(hud.gui_buttons.activeSelf);
		Assert.Contains(Debug.logs, l => l.Contains("OnGamePause"));
		Engine.Frame();
		Assert.True(hud.pausePanel.activeSelf);

		hud.resume();
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.False(hud.pausePanel.activeSelf);
		Assert.True(hud.gui_buttons.activeSelf);

		// timeScale is zeroed again so that the next asserts show that mainmenu restores it to 1.
		Time.timeScale = 0;
		hud.mainmenu();
		Engine.Frame();
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
		Assert.Equal(1, Time.timeScale);
		Assert.Contains(Debug.logs, l => l.Contains("OnHomeButton"));

		StartRide();
		Time.timeScale = 0;
		hud.replay();
		Engine.Frame();
		Assert.Equal("level2", SceneManager.GetActiveScene().name);
		Assert.Equal(1, Time.timeScale);
		Assert.Contains(Debug.logs, l => l.Contains("OnReplayButton"));
	}

	[Fact]
	public void RideEndTalliesThePayoutOnceAndSubmitsTheScore()
	{
		PlayerPrefs.SetInt("highest_score", 200);
		StartRide();
		hud.Now_Show = true;
		player.total_distance = 101;
		player.close_calls = 4;
		player.keep_above_hs = 7;
		player.opposit_lane_dis = 12.9f;
		player.total_score = 300;
		Engine.Frame();

		hud.call_game_end();
		// The four entries add up to 50 + 20 + 6 + 12 = 88. That sum is added to the 500 coins
		// that are there when none are saved.
		Assert.Equal(new[] { 50, 20, 6, 12 }, hud.cashier);
		Assert.Equal(88, hud.final_cash);
		Assert.Equal(500 + 88, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(300, PlayerPrefs.GetInt("highest_score"));
		Assert.Equal(300, AdsManager.Instance.submittedScore);
		Engine.Frame();
		Engine.Frame();
		Assert.True(hud.gameOverPanel.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("FailedTime"));

		// A second call_game_end with larger values changes neither the payout, nor the coins, nor
		// the submitted score.
		player.total_distance = 500;
		player.total_score = 999;
		hud.call_game_end();
		Assert.Equal(88, hud.final_cash);
		Assert.Equal(500 + 88, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(300, AdsManager.Instance.submittedScore);

		// Show_Bonus draws the score the player holds now, 999, not the 300 that was submitted.
		hud.Show_Bonus();
		Engine.Frame();
		Assert.True(Shows("Curr Score : 999"));
	}

	[Fact]
	public void RideEndKeepsTheBestScoreThatIsNotBeaten()
	{
		PlayerPrefs.SetInt("highest_score", 200);
		StartRide();
		player.total_score = 150;
		Engine.Frame();
		hud.call_game_end();
		Assert.Equal(200, PlayerPrefs.GetInt("highest_score"));
		Assert.Equal(150, AdsManager.Instance.submittedScore);
	}

	[Fact]
	public void GameOverShowsItsPanel()
	{
		StartRide();
		hud.Now_Show = true;
		hud.Game_Over();
		Engine.Frame();
		Assert.True(hud.gameOverPanel.activeSelf);
		// Game_Over shows its panel, but the HUD's score label is not drawn in that frame.
		Assert.False(Shows("Curr Score : 0"));
	}

	[Fact]
	public void LoadingBarFillsWithTheLoadAndOpensTheScene()
	{
		LoadingBar bar = null;
		Engine.Build(() =>
		{
			bar = Add<LoadingBar>();
			bar.loadingSlider = Add<UnityEngine.UI.Image>();
			bar.loadingSlider.fillAmount = 0;
			bar.ContinueBtn = new GameObject();
			bar.ProgressBarPanel = Hidden();
			bar.SceneName = "level2";
		});
		UnityEngine.UI.Image fill = bar.loadingSlider;
		var fills = new System.Collections.Generic.List<float>();

		bar.ContinueBtnPressed();
		Assert.False(bar.ContinueBtn.activeSelf);
		Assert.True(bar.ProgressBarPanel.activeSelf);
		// The fill is sampled on every frame until level2 is active; its distinct values, in
		// order, are 0, 0.25, 0.5 and 0.75.
		Assert.True(Engine.RunUntil(() =>
		{
			fills.Add(fill.fillAmount);
			return SceneManager.GetActiveScene().name == "level2";
		}));
		Assert.Equal(new[] { 0f, 0.25f, 0.5f, 0.75f }, fills.Distinct());
	}
}
