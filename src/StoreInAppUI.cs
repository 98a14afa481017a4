/*
 * Converts finished coin-pack purchases into coins. ButtonClick asks AdsManager to buy sku cp_1,
 * cp_2 or cp_3, and while this object is enabled, OnItemPurchased calls PurchasedCoins. That
 * method maps the sku to index 0, 1 or 2, and PurchasedCB adds 3000, 9000 or 50000 coins through
 * the store manager, then refreshes the store UI.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;

public class StoreInAppUI : MonoBehaviour {

	public StoreUIController refStoreUI;
	
	private void OnEnable()
	{
		if (AdsManager.Instance)
		{
			// The subscription happens only if AdsManager exists at enable time; otherwise no
			// purchase results reach this object.
			AdsManager.Instance.OnItemPurchased += PurchasedCoins; //Event passed
		}
	}

	private void OnDisable()
	{
		if (AdsManager.Instance)
		{
			AdsManager.Instance.OnItemPurchased -= PurchasedCoins; //Event unsubscribe on Disable
		}
	}

	public void PurchasedCoins(bool result, string sku)
	{
		// Failed purchases and unknown skus add no coins and skip the UI refresh.
		if (result)
		{
			if (sku.Equals("cp_1"))
			{
				PurchasedCB(0);
			}
			else if (sku.Equals("cp_2"))
			{
				PurchasedCB(1);
			}
			else if (sku.Equals("cp_3"))
			{
				PurchasedCB(2);
			}

		}
	}




	public void PurchasedCB(int id)
	{
		switch (id)
		{
			case 0:
				print("Item CB");
				refStoreUI.refStoreManager.addCoins(3000);
				break;

			case 1:
				print("Item CB");
				refStoreUI.refStoreManager.addCoins(9000);
				break;

			case 2:
				print("Item CB");
				refStoreUI.refStoreManager.addCoins(50000);
				break;

			case 3:
				break;
		}
			// This runs for every id, including 3 and unmatched ones, so the UI refreshes even
			// when no coins were added.
			UpdateCoins();
	}

	private void UpdateCoins()
	{
		if (refStoreUI != null)
		{
			refStoreUI.UpdateUI();
		}
	}

	public void ButtonClick(string act)
	{
		switch (act)
		{
			case "CoinsPack1":
				AdsManager.Instance.PurchaseProduct("cp_1");
				break;
			case "CoinsPack2":
				AdsManager.Instance.PurchaseProduct("cp_2");
				break;
			case "CoinsPack3":
				AdsManager.Instance.PurchaseProduct("cp_3");
				break;
			case "CoinsPack4":
				break;
			case "Back":
				break;
		}
	}

	




}
