using UnityEngine;

public static class Constants
{
	/// <summary>
	/// Remembers that ads were removed, under the key that MainMenuUIController.SetInitialPrefs reads.
	/// </summary>
	public static void setAddsPurchasedStatus()
	{
		PlayerPrefs.SetInt("AddsBought", 1);
	}
}
