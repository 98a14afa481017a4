using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is one static world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine, with a folder of its own as persistentDataPath.
/// </summary>
public abstract class EngineTest : IDisposable
{
	protected readonly string folder = Directory.CreateTempSubdirectory("bike-racing-test").FullName;

	protected EngineTest()
	{
		Engine.Reset();
		Application.persistentDataPath = folder;
	}

	public void Dispose()
	{
		Engine.Reset();
		Directory.Delete(folder, true);
	}

	/// <summary>The start's path: the splash opens the main menu, which then starts.</summary>
	protected static MainMenuUIController OpenMainMenu()
	{
		Engine.RegisterScene("MainMenu", () => Scenes.MainMenu(""));
		Engine.Build(Scenes.Splash);
		Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().name == "MainMenu"));
		Engine.Frame();
		return UnityEngine.Object.FindObjectOfType<MainMenuUIController>();
	}
}
