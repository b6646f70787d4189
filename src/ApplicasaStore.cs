using UnityEngine;

/// <summary>
/// The store's catalogue: the upgrades for coins (levels 0 to 7, each entry the price of the next
/// level), the coin packs and the save-me keys.
/// </summary>
public class ApplicasaStore : MonoBehaviour {

	// Price in coins of each upgrade level. The entry at 7 is read once the cap is reached.
	static readonly int[] upgradePrices = { 250, 500, 1000, 2000, 4000, 8000, 16000, 32000 };

	public static Applicasa.VirtualGood[] coinDoublers = Upgrade("CoinDoubler");
	public static Applicasa.VirtualGood[] magnets = Upgrade("Magnet");
	public static Applicasa.VirtualGood[] tornadoPowers = Upgrade("TornadoPower");
	public static Applicasa.VirtualGood[] multipliers = Upgrade("Multiplier");
	public static Applicasa.VirtualGood[] powerBoosters = Upgrade("PowerBooster");
	public static Applicasa.VirtualGood[] jumboCoins = Upgrade("JumboCoin");
	public static Applicasa.VirtualGood[] doubleJumps = Upgrade("DoubleJump");

	public static Applicasa.VirtualCurrency stackOfCoins = new Applicasa.VirtualCurrency("StackOfCoins", 5000);
	public static Applicasa.VirtualCurrency bagOfCoins = new Applicasa.VirtualCurrency("BagOfCoins", 15000);
	public static Applicasa.VirtualCurrency pileOfCoins = new Applicasa.VirtualCurrency("PileOfCoins", 40000);
	public static Applicasa.VirtualCurrency pilesOfCoins = new Applicasa.VirtualCurrency("PilesOfCoins", 100000);
	public static Applicasa.VirtualGood save_me_keys = new Applicasa.VirtualGood("SaveMeKeys", 0);

	static Applicasa.VirtualGood[] Upgrade (string id) {
		Applicasa.VirtualGood[] levels = new Applicasa.VirtualGood[upgradePrices.Length];
		for (int i = 0; i < levels.Length; i++) {
			levels[i] = new Applicasa.VirtualGood(id + i, upgradePrices[i]);
		}
		return levels;
	}
}
