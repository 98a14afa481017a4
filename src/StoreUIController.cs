using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the coin total of the store.
/// </summary>
public class StoreUIController : MonoBehaviour
{
	public StoreManager refStoreManager;
	public Text coinsText;

	public void UpdateUI()
	{
		coinsText.text = refStoreManager.GetTotalCoinsCount().ToString();
	}
}
