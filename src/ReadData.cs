/*
 * Builds a "more games" carousel: once the ServerManager allows it, the game list is loaded from a
 * cached JSON file in persistent storage or downloaded, then written back to that file. One main
 * thumbnail, side thumbnail and bullet are created per game. SelectTitles fills the screenshot and
 * store-link arrays, and ProcessGames starts one download coroutine per screenshot to fill
 * thumbnails, sprites and click handlers. Every per-game list and array shares the same game
 * index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.Events;

public class ReadData : MonoBehaviour
{
	private string URL;

	public SliderMenu sliderMenu;

	private string[] GameScreenshotSelected;
	private string[] PlayStoreLinkSelected;

	/// <summary>
	/// Downloaded screenshot per game index; an entry stays null until its download finishes, so
	/// Getdata can return null.
	/// </summary>
	private Texture2D[] MoreGameImages;

	[HideInInspector]
	public List<Button> thumbnails;

	public Image bulletPrefab;
	public RectTransform bulletsParent;

	[HideInInspector]
	public List<Image> bullets;

	/// <summary>
	/// This same list object goes to AdsManager before its sprites exist; GetGamesLinks fills its
	/// slots in place later.
	/// </summary>
	List<Sprite> allGamesSprites;

	[HideInInspector]
	public List<Button> sideThumbnails;


	public MoreGameData moreGamesData;


	string _FileLocation;
	string _FileName;

	ServerManager serverManager;

	void Start()
	{
		_FileLocation = Application.persistentDataPath;
		_FileName = "MoreGames.json";
		allGamesSprites = new List<Sprite>();


		serverManager = FindObjectOfType<ServerManager>();
		StartCoroutine(InitMoreGames());
	}

	IEnumerator InitMoreGames()
	{
		// Polls once per second, so setup starts up to a second after the flag becomes true.
		while (!serverManager.canInitializeMoreGames)
		{
			yield return new WaitForSeconds(1f);
		}

		string filePath = Path.Combine(_FileLocation, _FileName);

		// The cache is read only when the server asks for no update and the file exists.
		if (!serverManager.updateMoreGames && File.Exists(filePath))
		{
			string dataAsjson = File.ReadAllText(filePath);
			moreGamesData = JsonUtility.FromJson<MoreGameData>(dataAsjson);
			Debug.Log("<color=green>More Games locally loaded</color>");
		}
		else
		{
			URL = serverManager.moreGamesURL;
			WWW www = new WWW(URL);
			yield return www;
			print("wwe.text : " + www.text);

			var N = SimpleJSON.JSON.Parse(www.text);

			if (!string.IsNullOrEmpty(www.text))
			{
				print("data length" + N["MoreGameLink"]["link"].IsArray);

				// A single game arrives as plain strings rather than arrays. Either way, entries
				// are appended to whatever moreGamesData already holds.
				if (!N["MoreGameLink"]["link"].IsArray)
				{
					moreGamesData.link.Add(N["MoreGameLink"]["link"].Value);
					moreGamesData.ScreenShot.Add(N["MoreGameLink"]["ScreenShot"].Value);
				}
				else
				{
					foreach (SimpleJSON.JSONNode item in N["MoreGameLink"]["link"])
					{
						moreGamesData.link.Add(item.Value);
					}

					foreach (SimpleJSON.JSONNode item in N["MoreGameLink"]["ScreenShot"])
					{
						moreGamesData.ScreenShot.Add(item.Value);
					}
				}
			}
			else
			{
				Debug.Log("<color=red>More Games can't be read from server: " + www.error + "</color>");
			}
		}

		// Runs after both branches, so a locally loaded list is rewritten unchanged, and an empty
		// response saves moreGamesData as it stands.
		string dataAsJson = JsonUtility.ToJson(moreGamesData);
		File.WriteAllText(filePath, dataAsJson);
		Debug.Log("<color=yellow>More Games updated from server</color>");

		sliderMenu.LevelThumbnails.Clear();
		thumbnails.Clear();
		allGamesSprites.Clear();

		// Creates one main thumbnail, side thumbnail, bullet and sprite slot per game, so index i
		// matches across all four lists.
		for (int i = 0; i < moreGamesData.Length; i++)
		{
			Button button = Instantiate(sliderMenu.mainThumbnailPrefab, sliderMenu.ScrollContent);
			sliderMenu.LevelThumbnails.Add(button.gameObject);
			thumbnails.Add(button);

			Button sideButton = Instantiate(sliderMenu.sideThumbnailPrefab, sliderMenu.VerticalScrollContent);
			sliderMenu.sideLevelThumbnails.Add(sideButton.gameObject);
			sideThumbnails.Add(sideButton);

			Image bullet = Instantiate(bulletPrefab, bulletsParent);
			bullets.Add(bullet);

			allGamesSprites.Add(null);
		}



		// Sized by moreGamesData.Length, while SelectTitles writes one entry per link, so these
		// two counts must agree.
		MoreGameImages = new Texture2D[moreGamesData.Length];

		GameScreenshotSelected = new string[moreGamesData.Length];
		PlayStoreLinkSelected = new string[moreGamesData.Length];


		SelectTitles();
		ProcessGames();
	}

	public void ProcessGames()
	{
		try
		{
			for (int i = 0; i < GameScreenshotSelected.Length; i++)
			{
				// The downloads run concurrently and finish after this method returns;
				// allGamesSprites gets each sprite at its game's index, null until it is loaded.
				StartCoroutine(GetGamesLinks(i, 0));
			}
			// Runs right after the coroutines start, so the sprites passed here are still null.
			if (AdsManager.Instance)
			{
				AdsManager.Instance.LoadCustomAds(allGamesSprites, PlayStoreLinkSelected);
			}
		}
		catch (Exception e)
		{
			Debug.Log(e);
		}


	}

	IEnumerator GetGamesLinks(int index, int panel)
	{
		string url = moreGamesData.ScreenShot[index];
		// The 1x1 texture is a placeholder; LoadImageIntoTexture replaces its size and pixels with
		// the downloaded image.
		Texture2D texture = new Texture2D(1, 1);
		WWW www = new WWW(url);
		yield return www;
		if (www != null)
		{
			www.LoadImageIntoTexture(texture);
			MoreGameImages[index] = texture;



			if (index < moreGamesData.Length)
			{
				// Pivot (0,0) is the bottom-left corner and 100 is pixels per unit. The side
				// thumbnail gets its own sprite over the same texture.
				thumbnails[index].GetComponent<Image>().sprite = Sprite.Create(MoreGameImages[index], new Rect(0, 0, MoreGameImages[index].width, MoreGameImages[index].height), new Vector2(0, 0), 100);
				allGamesSprites[index] = thumbnails[index].GetComponent<Image>().sprite;

				sideThumbnails[index].GetComponent<Image>().sprite = Sprite.Create(MoreGameImages[index], new Rect(0, 0, MoreGameImages[index].width, MoreGameImages[index].height), new Vector2(0, 0), 100);

				// The lambda captures this call's index and reads the link array when clicked.
				thumbnails[index].onClick.AddListener(() => { OpenUrl(PlayStoreLinkSelected[index]); });
			}




		}
	}

	public Texture2D Getdata(int index)
	{
		return MoreGameImages[index];
	}
	public string Getdatalinks(int index)
	{
		return PlayStoreLinkSelected[index];
	}
	public void OpenUrl(string URL)
	{
		Application.OpenURL(URL);

	}

	/// <summary>
	/// selectedCount and sourceIndex advance together, so entry i is copied from source entry i,
	/// one recursive call per entry.
	/// </summary>
	void SelectTitles()
	{
		// Stops once selectedCount reaches link.Count. With 3 links, entries 0, 1 and 2 are copied
		// and the fourth call returns; an empty list returns at once.
		if (selectedCount > moreGamesData.link.Count - 1)
		{
			return;
		}
		else
		{


			if (!isAlreadyAddedTitle(sourceIndex))
			{
				GameScreenshotSelected[selectedCount] = moreGamesData.ScreenShot[sourceIndex];
				PlayStoreLinkSelected[selectedCount] = moreGamesData.link[sourceIndex];



				selectedCount++;
				sourceIndex++;
			}
		}
		SelectTitles();

	}
	/// <summary>
	/// Both start at 0 and are never reset, so another SelectTitles call resumes where the last
	/// stopped.
	/// </summary>
	int selectedCount, sourceIndex;
	bool isAlreadyAddedTitle(int sourceIndex)
	{
		// Always false, so every source entry is copied.
		return false;

	}




}
