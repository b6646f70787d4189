// Stand-in for Applicasa, the game's back end (player, coin balance, store): not the service, a
// plain replacement kept in memory. Coins bought with coins work; real-money billing always
// answers unpaid. Callbacks get the real outcome.
using UnityEngine;

namespace Applicasa
{
	public delegate void Action (bool success, Error error, string itemID, Actions action);

	public enum Actions { Update, Purchase, GiveCurrency }

	public enum Currency { MainCurrency, SecondaryCurrency }

	public class Error
	{
	}

	public static class Manager
	{
		/// <summary>Ends the app.</summary>
		public static void Stop ()
		{
			Debug.Log ("app ends");
			Engine.Quitting = true;
		}
	}

	public class User
	{
		static readonly User current = new User ();
		public string UserID = "player";
		public int UserSaveMeKeys;
		public int UserScore;
		public bool UserIsRegisteredFacebook;

		public static User GetCurrentUser ()
		{
			return current;
		}

		public void Save (Action callback)
		{
			callback (true, null, UserID, Actions.Update);
		}
	}

	public class VirtualGood
	{
		public readonly string VirtualGoodID;
		public readonly int VirtualGoodMainCurrency;

		public VirtualGood (string id, int mainCurrency)
		{
			VirtualGoodID = id;
			VirtualGoodMainCurrency = mainCurrency;
		}
	}

	public class VirtualCurrency
	{
		public readonly string VirtualCurrencyID;
		public readonly int VirtualCurrencyCredit;

		public VirtualCurrency (string id, int credit)
		{
			VirtualCurrencyID = id;
			VirtualCurrencyCredit = credit;
		}
	}

	public static class IAP
	{
		static int mainBalance;

		public static int GetCurrentUserMainBalance ()
		{
			return mainBalance;
		}

		public static void GiveCurrency (int amount, Currency currency, Action callback)
		{
			mainBalance += amount;
			callback (true, null, "", Actions.GiveCurrency);
		}

		/// <summary>Takes price times quantity from the balance when it is enough, else fails.</summary>
		public static void BuyVirtualGood (VirtualGood good, int quantity, Currency currency, Action callback)
		{
			int price = good.VirtualGoodMainCurrency * quantity;
			if (price > mainBalance) {
				callback (false, new Error (), good.VirtualGoodID, Actions.Purchase);
				return;
			}
			mainBalance -= price;
			callback (true, null, good.VirtualGoodID, Actions.Purchase);
		}

		/// <summary>Real-money billing is not here: always unpaid.</summary>
		public static void BuyVirtualCurrency (VirtualCurrency pack, Action callback)
		{
			callback (false, new Error (), pack.VirtualCurrencyID, Actions.Purchase);
		}

		public static void BuyWithRealMoney (VirtualGood good, Action callback)
		{
			callback (false, new Error (), good.VirtualGoodID, Actions.Purchase);
		}
	}
}
