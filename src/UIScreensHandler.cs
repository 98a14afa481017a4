using UnityEngine;

/// <summary>
/// Shows one of the menu's screens at a time.
/// </summary>
public class UIScreensHandler : MonoBehaviour
{
	public GameObject[] screens;
	int currentScreen;

	public void setScreen(int id)
	{
		currentScreen = id;
		for (int i = 0; i < screens.Length; i++)
		{
			screens[i].SetActive(i == id);
		}
	}

	/// <summary>
	/// Shows again the screen last set.
	/// </summary>
	public void Check_Status()
	{
		setScreen(currentScreen);
	}
}
