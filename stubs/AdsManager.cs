// Stand-in for the game's ad, in-app billing and leaderboard services, which are not rebuilt: it
// shows no ad, logs each placement that is reached, and answers every purchase unpaid. Only a
// test's own call makes it pay or gives it a rewarded video.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	public static AdsManager Instance;

	public event Action<bool, string> OnItemPurchased;

	public List<Sprite> customAdSprites;
	public string[] customAdLinks;
	public int submittedScore;

	bool paysForTests;
	bool rewardedVideoForTests;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void HideBanner() { Reached(); }
	public void OnGamePause() { Reached(); }
	public void OnGameFail() { Reached(); }
	public void ShowAdmobInterstetials() { Reached(); }
	public void OnHomeButton() { Reached(); }
	public void OnReplayButton() { Reached(); }
	public void OnSettingsScreen() { Reached(); }
	public void OnExitScreen() { Reached(); }

	void Reached([CallerMemberName] string placement = "")
	{
		Debug.Log("AdsManager " + placement + " reached: no ad shown");
	}

	public void LoadCustomAds(List<Sprite> sprites, string[] links)
	{
		customAdSprites = sprites;
		customAdLinks = links;
	}

	public void PurchaseProduct(string sku)
	{
		OnItemPurchased?.Invoke(paysForTests, sku);
	}

	/// <summary>Reached by SendMessage on the object tagged "ad_manager".</summary>
	public void submit_scores(int score)
	{
		submittedScore = score;
	}

	public bool IsRewardedVideoReady() => rewardedVideoForTests;

	public void ShowRewardedVideo(Action onWatchedToEnd)
	{
		Reached();
		onWatchedToEnd();
	}

	/// <summary>For tests only: purchases answer paid from now on.</summary>
	public void PayForTests()
	{
		paysForTests = true;
	}

	/// <summary>For tests only: a rewarded video is ready from now on.</summary>
	public void GiveRewardedVideoForTests()
	{
		rewardedVideoForTests = true;
	}
}
