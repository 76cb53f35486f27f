// Stand-in for the IABAndroid Play Store billing plug-in (written here from its callers, not its
// code). There is no store: it keeps nothing that grants, every purchase answers unpaid, and no
// start or setting makes one succeed.
using UnityEngine;

public static class IABAndroid
{
	public static void init(string publicKey)
	{
		Debug.Log("IABAndroid: billing stand-in started, no store to reach");
	}

	public static void purchaseProduct(string productId)
	{
		Debug.Log("IABAndroid: " + productId + " not bought (unpaid)");
	}
}
