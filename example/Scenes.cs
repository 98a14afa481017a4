/*
 * Builds the splash and main-menu objects in code and sets their inspector fields directly;
 * Program registers Splash and MainMenu with Engine.RegisterScene, and a scene load runs them
 * inside Engine.Build, so every object and field exists before the first Awake. Splash also
 * creates the shared services, whose Awake marks them kept on load. Texts is shared state that
 * MainMenu refills and Program prints after the run.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The splash and the main menu as their scenes hold them, with their inspector values, for
/// Engine.Build or Engine.RegisterScene.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Every Text made through AddText, in creation order; MainMenu clears it first so that a
	/// reload does not keep the destroyed texts of the previous menu.
	/// </summary>
	public static readonly List<Text> Texts = new List<Text>();

	public static void Splash()
	{
		Services();
		Add<LoadGame>("Splash");
	}

	/// <summary>
	/// What the splash starts and every later scene keeps: the GameController and the stand-ins of
	/// the ad, billing and leaderboard services.
	/// </summary>
	public static void Services()
	{
		GameController game = Add<GameController>("GameController");
		game.soundController = game.gameObject.AddComponent<SoundController>();
		game.soundController.buttonClickSource = game.gameObject.AddComponent<AudioSource>();
		game.soundController.bikerSoundSource = game.gameObject.AddComponent<AudioSource>();
		game.soundController.bikeEngineSource = game.gameObject.AddComponent<AudioSource>();
		game.storeManager = game.gameObject.AddComponent<StoreManager>();
		// The "ad_manager" tag is how AdsManager is found for a SendMessage to submit_scores.
		Add<AdsManager>("AdsManager").gameObject.tag = "ad_manager";
		Add<InAppPurchaseHandler>("InAppPurchaseHandler");
	}

	public static void MainMenu(string moreGamesURL)
	{
		Texts.Clear();
		MainMenuUIController menu = Add<MainMenuUIController>("MainMenu");
		menu.coinsText = AddText("Coins");
		menu.ref_coinsText = AddText("Coins on the level screen");
		menu.removeAds = new GameObject("RemoveAdsButton");
		menu.watchVdoBtn = Add<Image>("WatchVideoButton");
		menu.RateUsPopUp = Hidden("RateUsPopUp");
		menu.refDailySpin = Hidden("DailySpin");
		menu.ref_tutotial = Hidden("Tutorial");
		menu.VideoUnAvailable = Hidden("VideoUnavailablePopUp");
		menu.ref_FreeCash = Hidden("FreeCash");
		menu.MoreGames_Plugin = MoreGames(moreGamesURL);

		// Eight screens, ids 0 to 7; UIScreensHandler.setScreen(id) leaves only screens[id]
		// active.
		Add<UIScreensHandler>("Screens").screens = Enumerable.Range(0, 8).Select(i => new GameObject("Screen " + i)).ToArray();

		Lock_Unlock locks = Add<Lock_Unlock>("LevelLocks");
		// Fills the public fields Unlock_2 through Unlock_20 by name, 19 in all; if a field of
		// that name did not exist, GetField would give null and SetValue would throw.
		for (int level = 2; level <= 20; level++)
		{
			typeof(Lock_Unlock).GetField("Unlock_" + level).SetValue(locks, new GameObject("Lock " + level));
		}

		StoreInAppUI store = Add<StoreInAppUI>("StoreInApp");
		// This StoreManager is separate from the GameController's, but both read and write the
		// same PlayerPrefs key, so they show the same coins.
		store.refStoreUI = store.gameObject.AddComponent<StoreUIController>();
		store.refStoreUI.refStoreManager = store.gameObject.AddComponent<StoreManager>();
		store.refStoreUI.coinsText = AddText("Store coins");

		LoadingBar loading = Add<LoadingBar>("Loading");
		loading.loadingSlider = Add<Image>("LoadingFill");
		loading.ContinueBtn = new GameObject("ContinueButton");
		loading.ProgressBarPanel = Hidden("ProgressBarPanel");
		loading.SceneName = "level2";

		MiniPanel mini = Add<MiniPanel>("MiniPanel");
		mini.ref_Title = AddText("Mini panel title");
		mini.ref_message = AddText("Mini panel message");
	}

	/// <summary>
	/// The more-games feed's objects, and its panel (hidden, returned) with three thumbnails.
	/// </summary>
	public static GameObject MoreGames(string moreGamesURL)
	{
		ServerManager server = Add<ServerManager>("ServerManager");
		server.moreGamesURL = moreGamesURL;
		server.updateMoreGames = true;
		server.canInitializeMoreGames = true;

		ReadData readData = Add<ReadData>("MoreGames");
		readData.sliderMenu = readData.gameObject.AddComponent<SliderMenu>();
		// The prefabs come from Thumbnail, so they are hidden, as prefabs are.
		readData.sliderMenu.mainThumbnailPrefab = Thumbnail("MainThumbnail");
		readData.sliderMenu.sideThumbnailPrefab = Thumbnail("SideThumbnail");
		readData.sliderMenu.ScrollContent = Add<RectTransform>("ScrollContent");
		readData.sliderMenu.VerticalScrollContent = Add<RectTransform>("VerticalScrollContent");
		readData.bulletPrefab = Hidden("Bullet").AddComponent<Image>();
		readData.bulletsParent = Add<RectTransform>("Bullets");

		// The panel is created hidden, so nothing under it is active in the hierarchy until it is
		// shown.
		GameObject panel = Hidden("MoreGamesPanel");
		AutoScrolling scrolling = panel.AddComponent<AutoScrolling>();
		scrolling.ScrollBar = Add<Scrollbar>("Scrollbar");
		scrolling.IsAutoScroll = true;
		scrolling.slideDelay = 3;
		GetData getData = panel.AddComponent<GetData>();
		for (int i = 0; i < 3; i++)
		{
			Button thumbnail = Thumbnail("Thumbnail " + i);
			thumbnail.transform.SetParent(panel.transform);
			// This sets only the thumbnail's own flag: under the hidden panel it stays inactive in
			// the hierarchy until the panel is shown.
			thumbnail.gameObject.SetActive(true);
			getData.LevelThumbnails.Add(thumbnail);
		}
		return panel;
	}

	/// <summary>
	/// When called inside Engine.Build, the component's Awake waits until the build ends, because
	/// AddComponent skips Enable while building.
	/// </summary>
	public static T Add<T>(string name = "") where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	public static GameObject Hidden(string name = "")
	{
		// The object is made inactive before any component is added, so the scripts added later
		// are not awoken until it is activated.
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	static Text AddText(string name)
	{
		Text text = Add<Text>(name);
		Texts.Add(text);
		return text;
	}

	/// <summary>A button with an image, hidden as a prefab is.</summary>
	static Button Thumbnail(string name)
	{
		Button button = Hidden(name).AddComponent<Button>();
		button.gameObject.AddComponent<Image>();
		return button;
	}
}
