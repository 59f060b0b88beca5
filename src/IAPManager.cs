using UnityEngine;
using Billing;
using TalroDor.BallX;

/// <summary>
/// Buys the crystal packs from the app store; the crystals are added only when the purchase comes
/// back paid.
/// </summary>
public class IAPManager : MonoBehaviour
{
	public static IAPManager _instance;

	void Awake()
	{
		_instance = this;
	}

	public void Buy100Crystals()
	{
		BuyCrystals("crystals_100", 100);
	}

	public void Buy400Crystals()
	{
		BuyCrystals("crystals_400", 400);
	}

	public void Buy1200Crystals()
	{
		BuyCrystals("crystals_1200", 1200);
	}

	public void Buy2500Crystals()
	{
		BuyCrystals("crystals_2500", 2500);
	}

	public void Buy6000Crystals()
	{
		BuyCrystals("crystals_6000", 6000);
	}

	void BuyCrystals(string _productID, int _amount)
	{
		if (AppStore.Purchase(_productID))
		{
			Utils.AddCoins(_amount);
		}
	}
}
