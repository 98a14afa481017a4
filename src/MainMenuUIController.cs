/*
 * Runs the main menu: on enable and start it shows the coin balance from PlayerPrefs, and
 * ButtonClick routes each button's action string to a screen index on UIScreensHandler, a scene
 * load, an ad call or a purchase. Remove-ads works in three steps: the RemoveAds click subscribes
 * PurchasedCB to InAppCustomEvents.UIEventTrigger, asks InAppPurchaseHandler for product 4, and
 * the id 4 callback hides the removeAds object. Start hides that object as well when the
 * "AddsBought" pref is already 1. A rewarded video plays only when AdsManager reports one ready,
 * and GiveReward then opens the reward screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenuUIController : MonoBehaviour
{
	public AudioClip clickClip;
	public GameObject removeAds;
	public Image watchVdoBtn;
	public Text coinsText;
	public GameObject RateUsPopUp;
	public GameObject refDailySpin;
	public GameObject ref_tutotial;
	private int currentCoins;
	public GameObject VideoUnAvailable;
	public GameObject ref_FreeCash;
	public GameObject MoreGames_Plugin;
	public Text ref_coinsText;



	void OnEnable()
	{
		UIScreensHandler refUIHandler = GameObject.FindObjectOfType<UIScreensHandler>();
		if (refUIHandler != null)
		{
			refUIHandler.Check_Status();
		}

		// Reads the balance each time the menu is enabled, and a missing "TotalCoins" key shows
		// 500.
		currentCoins = PlayerPrefs.GetInt("TotalCoins", 500);
		coinsText.text = "" + currentCoins;
	}

	void OnDisable()
	{
		InAppCustomEvents.UIEventTrigger -= PurchasedCB;
	}

	// Use this for initialization
	void Start()
	{
		// This label takes its count from the store manager, while coinsText below reads
		// PlayerPrefs, so the two can come from different sources.
		ref_coinsText.text = Singleton<GameController>.Instance.storeManager.GetTotalCoinsCount().ToString();
		// Sets timeScale back to 1 so the menu runs at normal speed, whatever value it held when
		// the scene loaded.
		Time.timeScale = 1.0f; //Time starts
		SetInitialPrefs();
		currentCoins = PlayerPrefs.GetInt("TotalCoins", 500);
		coinsText.text = "" + currentCoins;
	}

	void showBanner()
	{

	}

	public void ActivateLocalNotification()
	{

		Debug.Log("ActivateScheduleNotification");

	}
	

	private void SetInitialPrefs()
	{
		// Only a stored 1 hides the remove-ads button, and any other value leaves it shown.
		int adds_purchase = PlayerPrefs.GetInt("AddsBought", 0);
		if (adds_purchase == 1)
		{
			CallToStopAllAds();
		}

	}

	public void ButtonClick(string act)
	{
		// The click sound plays before dispatch, for every act string, including strings that no
		// case matches.
		Singleton<GameController>.Instance.soundController.PlayButtonClick();

		switch (act)
		{
			case "Play":
				Play();
				break;
			case "Store":
				SceneManager.LoadScene("Store");
				break;
				case "StoreInApp":
				// Screen indices used by this class: 0 after watch-video ok, 1 play, 3 settings, 4
				// exit, 6 in-app store, 7 reward.
				FindObjectOfType<UIScreensHandler>().setScreen(6);
				break;
			case "Settings":
				// Unity object truthiness is used here, so a missing or destroyed manager skips
				// the ad hook but the settings screen still opens.
				if (AdsManager.Instance)
				{
				AdsManager.Instance.OnSettingsScreen();
				}
				FindObjectOfType<UIScreensHandler>().setScreen(3);
				break;
			case "Exit":
				ExitPressed();
				break;

			case "WatchVideo":
				WatchVideo();
				break;
			case "WatchVideoOk":
				FindObjectOfType<UIScreensHandler>().setScreen(0);
				break;
			case "RemoveAds":
				{
					// Subscribed before the purchase starts so the id 4 callback reaches
					// PurchasedCB, once however often this is clicked; OnDisable removes the handler.
					InAppCustomEvents.UIEventTrigger -= PurchasedCB;
					InAppCustomEvents.UIEventTrigger += PurchasedCB;
					PurchaseRemoveAds();
				}
				break;
			case "weaponStore":
				SceneManager.LoadScene("WeaponsUpgrade");
				break;

			case "FreeCash":
				ref_FreeCash.SetActive(true);
				break;





		}
	}

	//InApp Puchage removing Adds
	public void PurchaseRemoveAds()
	{
		InAppPurchaseHandler refIAP = FindObjectOfType<InAppPurchaseHandler>();
		if (refIAP != null)
		{
			// Id 4 matches case 4 in PurchasedCB, and with no handler in the scene the purchase is
			// not started.
			refIAP.PurchasePressed(4);
		}
	
	}

	public void Play()
	{
		FindObjectOfType<UIScreensHandler>().setScreen(1);
	}

	public void ratePressed()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);

	}

	public void settingPressed()
	{
		StartCoroutine(waitforSound(1));
	}

	public void moreGamesPressed()
	{
		Debug.Log("moregames");
		MoreGames_Plugin.SetActive(true);
	}

	public void InfosPressed()
	{
		StartCoroutine(waitforSound(4));
	}

	public void ExitPressed()
	{
		if (AdsManager.Instance)
		{
			AdsManager.Instance.OnExitScreen();
		}
		FindObjectOfType<UIScreensHandler>().setScreen(4);
	}

	IEnumerator waitforSound(int id)
	{
		// The 0.1 second wait happens for every id, and case 0 adds 0.31 seconds more.
		yield return new WaitForSeconds(0.1f);
		switch (id)
		{
			case 0:
				yield return new WaitForSeconds(0.31f);
				break;

			case 2:
				Application.OpenURL("");
				break;

			case 3:
				Application.OpenURL("");
				break;




		}
	}
	
	public void PurchasedCB(int id)
	{
	

		// Only id 4 has an effect, and other ids reaching this handler are ignored.
		switch (id)
		{
			case 4:
				print("RemoveAds CB");
				Constants.setAddsPurchasedStatus();
				CallToStopAllAds();
				break;
				
				
				
		}
	}
	void CallToStopAllAds()
	{
		removeAds.SetActive(false);
	}

	void WatchVideo()
	{
		// Both checks must pass; with no AdsManager or no ready video, the VideoUnAvailable panel
		// shows instead.
		if (AdsManager.Instance && AdsManager.Instance.IsRewardedVideoReady())
		{
			// GiveReward is handed over as the completion callback and switches to screen 7.
			AdsManager.Instance.ShowRewardedVideo(GiveReward);
		}
		else
		{
			VideoUnAvailable.SetActive(true);
		}
	}

	public void GiveReward()
	{
		FindObjectOfType<UIScreensHandler>().setScreen(7);
	}

	public void showTutorial()
	{
		ref_tutotial.SetActive(true);
	}
	void Update()
	{
	}

	public void DailyBonusPress()
	{
		refDailySpin.SetActive(true);
	}

	
}
