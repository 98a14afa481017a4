/*
 * Serves the more-games loader JSON feeds through file URLs in the test's folder. It checks the
 * thumbnails, side thumbnails, bullets, ad sprites and links that the loader makes, and the cache
 * file it writes. Screenshot copies a placeholder image into the folder and Feed writes the JSON.
 * ArrayFeed lists the three links with screenshots 1 to 3, or with a given first screenshot. Load
 * builds the services and the more-games panel and sets whether ServerManager asks the server. It
 * then runs frames until the expected number of ad sprites exist and a log line mentions More
 * Games.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MoreGamesTests : EngineTest
{
	static readonly string[] links = { "https://example.com/one", "https://example.com/two", "https://example.com/three" };

	/// <summary>Copies a placeholder screenshot (16x9 times its number) into the test's folder.</summary>
	string Screenshot(int number)
	{
		string path = Path.Combine(folder, "game" + number + ".png");
		// The placeholders sit in a moregames folder beside the test binaries; the copy overwrites
		// any earlier copy of the same number.
		File.Copy(Path.Combine(AppContext.BaseDirectory, "moregames", "game" + number + ".png"), path, true);
		return new Uri(path).AbsoluteUri;
	}

	string Feed(string json)
	{
		string path = Path.Combine(folder, "feed.json");
		File.WriteAllText(path, json);
		return new Uri(path).AbsoluteUri;
	}

	string ArrayFeed(string firstScreenshot = null) => Feed("{\"MoreGameLink\":{\"link\":[\"" + string.Join("\",\"", links) + "\"],\"ScreenShot\":[\"" +
		string.Join("\",\"", firstScreenshot ?? Screenshot(1), Screenshot(2), Screenshot(3)) + "\"]}}");

	GameObject panel;

	ReadData Load(string feedURL, int games, bool updateMoreGames = true)
	{
		Engine.Build(() =>
		{
			Scenes.Services();
			panel = Scenes.MoreGames(feedURL);
		});
		UnityEngine.Object.FindObjectOfType<ServerManager>().updateMoreGames = updateMoreGames;
		// Downloads run beside the frames, so a busy machine gets more frames to finish them.
		Assert.True(Engine.RunUntil(() => AdsManager.Instance.customAdSprites.Count(sprite => sprite != null) == games && Debug.logs.Any(l => l.Contains("More Games")), 5000));
		return UnityEngine.Object.FindObjectOfType<ReadData>();
	}

	/// <summary>
	/// Widths tell the screenshots apart: screenshot n is 16 times n pixels wide.
	/// </summary>
	static int Width(Button thumbnail) => thumbnail.GetComponent<Image>().sprite.texture.width;

	/// <summary>
	/// mkfifo from the C library makes the named pipe that the late-screenshot test needs.
	/// </summary>
	[DllImport("libc")]
	static extern int mkfifo(string path, int mode);

	[Fact]
	public void FeedMakesThumbnailsThatOpenTheirGamesAndIsCached()
	{
		ReadData readData = Load(ArrayFeed(), 3);
		Assert.Equal(new[] { 16, 32, 48 }, readData.thumbnails.Select(Width));
		Assert.Equal(new[] { 16, 32, 48 }, readData.sideThumbnails.Select(Width));
		Assert.All(readData.thumbnails, t => Assert.Equal(readData.sliderMenu.ScrollContent, t.transform.parent));
		Assert.All(readData.sideThumbnails, t => Assert.Equal(readData.sliderMenu.VerticalScrollContent, t.transform.parent));
		Assert.Equal(3, readData.bullets.Count(b => b.transform.parent == readData.bulletsParent));

		readData.thumbnails[1].onClick.Invoke();
		Assert.Equal(links[1], Application.openedURLs.Last());
		Assert.Equal(links, AdsManager.Instance.customAdLinks);
		// The cache file MoreGames.json in persistentDataPath holds the same links.
		Assert.Equal(links, JsonUtility.FromJson<MoreGameData>(File.ReadAllText(Path.Combine(folder, "MoreGames.json"))).link);
	}

	[Fact]
	public void AdsGetEachScreenshotBesideItsLinkWhenTheFirstLoadsLast()
	{
		// A named pipe's download finishes only once the test writes the screenshot into it.
		string late = Path.Combine(folder, "late.png");
		// Mode 0b110_000_000 is octal 0600: read and write for the owner only.
		Assert.Equal(0, mkfifo(late, 0b110_000_000));
		// Load waits here for only the second and third sprites, because the first is stuck on the
		// pipe.
		Load(ArrayFeed(new Uri(late).AbsoluteUri), 2);
		// Writing waits for the download to open the pipe, so it runs beside the frames, on its own
		// thread so that a busy thread pool cannot hold it back.
		new System.Threading.Thread(() => File.WriteAllBytes(late, File.ReadAllBytes(new Uri(Screenshot(1)).LocalPath))).Start();
		Assert.True(Engine.RunUntil(() => AdsManager.Instance.customAdSprites.Count(sprite => sprite != null) == 3, 5000));
		// Although the first screenshot arrives last, the sprites stay in feed order: 16, 32, 48.
		Assert.Equal(new[] { 16, 32, 48 }, AdsManager.Instance.customAdSprites.Select(sprite => sprite.texture.width));
		Assert.Equal(links, AdsManager.Instance.customAdLinks);
	}

	[Fact]
	public void FeedOfOneGameAsPlainStringsMakesOneThumbnail()
	{
		// A link and a ScreenShot given as plain strings instead of arrays still make one
		// thumbnail, from screenshot 2, 32 pixels wide.
		ReadData readData = Load(Feed("{\"MoreGameLink\":{\"link\":\"" + links[0] + "\",\"ScreenShot\":\"" + Screenshot(2) + "\"}}"), 1);
		Assert.Equal(32, Width(readData.thumbnails.Single()));
		readData.thumbnails[0].onClick.Invoke();
		Assert.Equal(links[0], Application.openedURLs.Single());
	}

	[Fact]
	public void CacheIsReadInsteadOfTheServerWhenNoUpdateIsAsked()
	{
		File.WriteAllText(Path.Combine(folder, "MoreGames.json"), JsonUtility.ToJson(new MoreGameData
		{
			link = links.Take(2).ToList(),
			ScreenShot = new[] { Screenshot(1), Screenshot(3) }.ToList(),
		}));
		// With updateMoreGames false and an empty feed, the thumbnails can come only from the
		// cache: screenshots 1 and 3, 16 and 48 wide.
		ReadData readData = Load(Feed(""), 2, false);
		Assert.Contains(Debug.logs, l => l.Contains("More Games locally loaded"));
		Assert.Equal(new[] { 16, 48 }, readData.thumbnails.Select(Width));
	}

	[Fact]
	public void EmptyAnswerLogsThatTheListCantBeReadAndMakesNothing()
	{
		// An empty feed with no cache makes no sprites, so Load waits for zero sprites and the log
		// line.
		ReadData readData = Load(Feed(""), 0);
		Assert.Contains(Debug.logs, l => l.Contains("More Games can't be read from server"));
		Assert.Empty(readData.thumbnails);
		Assert.Empty(readData.bullets);
	}

	[Fact]
	public void MoreGamesPanelShowsTheScreenshotsAndOpensTheClickedGame()
	{
		Load(ArrayFeed(), 3);
		panel.SetActive(true);
		Engine.Frame();
		GetData getData = panel.GetComponent<GetData>();
		Assert.Equal(new[] { 16, 32, 48 }, getData.LevelThumbnails.Select(t => t.GetComponent<Image>().overrideSprite.texture.width));
		// OnBtnClick takes a zero-based index, so 2 opens the third link.
		getData.OnBtnClick(2);
		Assert.Equal(links[2], Application.openedURLs.Single());
	}
}
