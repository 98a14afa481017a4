// The start, doing Unity's part and no more: it starts the more-games server stand-in, loads the
// splash, runs frames until the main menu has opened and the more-games list has loaded, and
// prints what the menu shows.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

const int moreGamesPort = 8417;
using MoreGamesServer server = new MoreGamesServer(Path.Combine(AppContext.BaseDirectory, "moregames"), moreGamesPort);
Application.identifier = "com.example.bikeracing";
Application.persistentDataPath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "bike-racing")).FullName;

Engine.RegisterScene("Splash", Scenes.Splash);
Engine.RegisterScene("MainMenu", () => Scenes.MainMenu("http://localhost:" + moreGamesPort + "/MoreGames.json"));
SceneManager.LoadScene("Splash");
bool loaded = Engine.RunUntil(() => AdsManager.Instance && AdsManager.Instance.customAdSprites.Count(sprite => sprite != null) == 3, 1200);

Console.WriteLine();
Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
foreach (UnityEngine.UI.Text text in Scenes.Texts)
{
	Console.WriteLine(text.name + ": " + text.text);
}
ReadData moreGames = UnityEngine.Object.FindObjectOfType<ReadData>();
for (int i = 0; moreGames && i < moreGames.thumbnails.Count; i++)
{
	Console.WriteLine("More game " + (i + 1) + ": " + moreGames.Getdatalinks(i) + " (screenshot " + moreGames.Getdata(i).width + "x" + moreGames.Getdata(i).height + ")");
}
return loaded ? 0 : 1;
