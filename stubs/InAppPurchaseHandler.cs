// Stand-in for the game's in-app billing handler, which is not rebuilt: every purchase answers
// unpaid, unless a test's own call made it pay.
using UnityEngine;

public class InAppPurchaseHandler : MonoBehaviour
{
	bool paysForTests;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	public void PurchasePressed(int id)
	{
		if (paysForTests)
		{
			InAppCustomEvents.UIEventTrigger?.Invoke(id);
		}
		else
		{
			Debug.Log("InAppPurchaseHandler: product " + id + " not paid");
		}
	}

	/// <summary>For tests only: purchases answer paid from now on.</summary>
	public void PayForTests()
	{
		paysForTests = true;
	}
}
