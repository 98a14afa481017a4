using UnityEngine;

/// <summary>
/// The player's coins, saved in PlayerPrefs "TotalCoins"; 500 when nothing is saved, as the main
/// menu reads it.
/// </summary>
public class StoreManager : MonoBehaviour
{
	public int GetTotalCoinsCount()
	{
		return PlayerPrefs.GetInt("TotalCoins", 500);
	}

	public void addCoins(int coins)
	{
		PlayerPrefs.SetInt("TotalCoins", GetTotalCoinsCount() + coins);
	}
}
