using UnityEngine;

namespace TalroDor.BallX
{
	/// <summary>
	/// The player's crystal balance, kept in PlayerPrefs.
	/// </summary>
	public static class Utils
	{
		public static int GetCoins()
		{
			return PlayerPrefs.GetInt("Coins", 0);
		}

		public static void AddCoins(int _amount)
		{
			PlayerPrefs.SetInt("Coins", GetCoins() + _amount);
		}

		//Callers check the balance first
		public static void SpendCoins(int _amount)
		{
			PlayerPrefs.SetInt("Coins", GetCoins() - _amount);
		}
	}
}
