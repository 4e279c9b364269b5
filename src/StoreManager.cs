using UnityEngine;

/// <summary>
/// Coins and unlocks. Coins are saved under sv_iprefMoneyEarned, which every screen shows.
/// </summary>
public static class StoreManager
{
	public const string LevelsUnlock = "LevelsUnlock";

	public static int GET_COINS ()
	{
		return PlayerPrefs.GetInt (StaticVariables.sv_iprefMoneyEarned);
	}

	public static void ADDCOINS (int _coins)
	{
		MenuManager_New.AddCoins (_coins);
	}

	/// <summary>
	/// Deducts the cost only when the coins cover it.
	/// </summary>
	public static bool CHECK_AND_DEDUCTCOINS (int _cost)
	{
		if (GET_COINS () < _cost) {
			return false;
		}
		ADDCOINS (-_cost);
		return true;
	}
}
