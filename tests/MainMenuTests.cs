using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MainMenuTests : EngineTest
{
	static UIScreensHandler Screens => Object.FindObjectOfType<UIScreensHandler>();
	static int ShownScreen => System.Array.FindIndex(Screens.screens, s => s.activeSelf);

	[Fact]
	public void SplashOpensTheMainMenuAfterTwoSeconds()
	{
		Engine.Build(Scenes.Splash);
		// Just before two seconds no scene has been loaded and the active scene's name is still
		// empty; just after, MainMenu is active.
		Engine.RunUntil(() => Time.time >= 1.9f);
		Assert.Equal("", SceneManager.GetActiveScene().name);
		Engine.RunUntil(() => Time.time >= 2.05f);
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void CoinsShowTheSavedTotalAnd500WhenNoneIsSaved()
	{
		MainMenuUIController menu = OpenMainMenu();
		Assert.Equal("500", menu.coinsText.text);
		Assert.Equal("500", menu.ref_coinsText.text);

		Engine.Reset();
		// The total is saved after Reset, so the second menu reads 1234.
		PlayerPrefs.SetInt("TotalCoins", 1234);
		menu = OpenMainMenu();
		Assert.Equal("1234", menu.coinsText.text);
		Assert.Equal("1234", menu.ref_coinsText.text);
	}

	[Fact]
	public void ButtonsOpenTheirScreensScenesAndPanelsWithAClick()
	{
		MainMenuUIController menu = OpenMainMenu();
		AudioSource click = GameController.Instance.soundController.buttonClickSource;
		Assert.Equal(0, ShownScreen);
		foreach (var (act, screen) in new[] { ("Play", 1), ("StoreInApp", 6), ("Settings", 3), ("Exit", 4), ("WatchVideoOk", 0) })
		{
			// Stopping the source before each press means isPlaying proves that this press played
			// the click.
			click.Stop();
			menu.ButtonClick(act);
			Assert.Equal(screen, ShownScreen);
			Assert.True(click.isPlaying);
		}
		Assert.Contains(Debug.logs, l => l.Contains("OnSettingsScreen"));
		Assert.Contains(Debug.logs, l => l.Contains("OnExitScreen"));

		menu.ButtonClick("FreeCash");
		menu.moreGamesPressed();
		menu.DailyBonusPress();
		menu.showTutorial();
		Assert.All(new[] { menu.ref_FreeCash, menu.MoreGames_Plugin, menu.refDailySpin, menu.ref_tutotial }, panel => Assert.True(panel.activeSelf));
		// GiveReward opens screen 7, the same screen that a watched video opens below.
		menu.GiveReward();
		Assert.Equal(7, ShownScreen);

		menu.ButtonClick("Store");
		Engine.Frame();
		Assert.Equal("Store", SceneManager.GetActiveScene().name);
		// The Store button left the main menu, so the menu is opened again before the weapon store
		// is tried.
		menu = OpenMainMenu();
		menu.ButtonClick("weaponStore");
		Engine.Frame();
		Assert.Equal("WeaponsUpgrade", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void RateOpensTheStorePageOfTheApp()
	{
		Application.identifier = "com.example.bikes";
		OpenMainMenu().ratePressed();
		Assert.Equal("https://play.google.com/store/apps/details?id=com.example.bikes", Application.openedURLs.Single());
	}

	[Fact]
	public void RemoveAdsIsRememberedOnlyWhenPaid()
	{
		MainMenuUIController menu = OpenMainMenu();
		menu.ButtonClick("RemoveAds");
		Assert.True(menu.removeAds.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("AddsBought"));

		// Before PayForTests the button only shows the removeAds panel and saves nothing; after
		// it, the panel stays hidden and AddsBought becomes 1.
		Object.FindObjectOfType<InAppPurchaseHandler>().PayForTests();
		menu.ButtonClick("RemoveAds");
		Assert.False(menu.removeAds.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("AddsBought"));

		// Reloading MainMenu shows that the saved flag keeps the panel hidden on a fresh menu.
		SceneManager.LoadScene("MainMenu");
		Engine.Frame();
		Engine.Frame();
		Assert.False(Object.FindObjectOfType<MainMenuUIController>().removeAds.activeSelf);
	}

	[Fact]
	public void WatchVideoRewardsOnlyWhenAVideoIsWatched()
	{
		MainMenuUIController menu = OpenMainMenu();
		menu.ButtonClick("WatchVideo");
		Assert.True(menu.VideoUnAvailable.activeSelf);
		Assert.Equal(0, ShownScreen);

		AdsManager.Instance.GiveRewardedVideoForTests();
		menu.ButtonClick("WatchVideo");
		Assert.Equal(7, ShownScreen);
	}

	[Fact]
	public void CoinPacksAddTheirCoinsOnlyWhenPaid()
	{
		OpenMainMenu();
		StoreInAppUI store = Object.FindObjectOfType<StoreInAppUI>();
		store.ButtonClick("CoinsPack1");
		Assert.Equal(500, GameController.Instance.storeManager.GetTotalCoinsCount());
		// An unpaid pack leaves the total at the starting 500 and the label empty.
		Assert.Equal("", store.refStoreUI.coinsText.text);

		AdsManager.Instance.PayForTests();
		int total = 500;
		// Each paid pack adds its coins to the running total, which goes 3500, 12500, then 62500.
		foreach (var (pack, coins) in new[] { ("CoinsPack1", 3000), ("CoinsPack2", 9000), ("CoinsPack3", 50000) })
		{
			store.ButtonClick(pack);
			total += coins;
			Assert.Equal(total.ToString(), store.refStoreUI.coinsText.text);
		}
		Assert.Equal(total, PlayerPrefs.GetInt("TotalCoins"));
	}

	[Fact]
	public void LevelLocksHideTheOverlaysOfOpenedLevels()
	{
		OpenMainMenu();
		Lock_Unlock locks = Object.FindObjectOfType<Lock_Unlock>();
		// The overlays are public fields named Unlock_2 to Unlock_20, read by reflection from the
		// level number.
		GameObject Overlay(int level) => (GameObject)typeof(Lock_Unlock).GetField("Unlock_" + level).GetValue(locks);
		Assert.All(Enumerable.Range(2, 19), level => Assert.True(Overlay(level).activeSelf));

		Engine.Reset();
		// With open_level at 5, levels 2 to 5 lose their overlays and levels 6 to 20 keep them.
		PlayerPrefs.SetInt("open_level", 5);
		OpenMainMenu();
		locks = Object.FindObjectOfType<Lock_Unlock>();
		Assert.All(Enumerable.Range(2, 4), level => Assert.False(Overlay(level).activeSelf));
		Assert.All(Enumerable.Range(6, 15), level => Assert.True(Overlay(level).activeSelf));
	}

	[Fact]
	public void MiniPanelHidesItself()
	{
		OpenMainMenu();
		MiniPanel panel = Object.FindObjectOfType<MiniPanel>();
		panel.DisableMe();
		Assert.False(panel.gameObject.activeSelf);
	}
}
