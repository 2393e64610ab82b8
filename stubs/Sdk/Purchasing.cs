// Stand-in for Unity IAP's codeless IAPButton (a billing service, not rebuilt): PurchaseProduct asks a store
// that answers unpaid, so the button's purchase-failed callback runs and its purchase-complete callback does not.
// Only a test's own call may set storePays.
using System;

namespace UnityEngine.Purchasing
{
	public class IAPButton : MonoBehaviour
	{
		internal static bool storePays;

		public string productId;
		public Action onPurchaseComplete, onPurchaseFailed;

		public void PurchaseProduct()
		{
			if (storePays)
			{
				onPurchaseComplete?.Invoke();
				return;
			}
			Debug.Log("purchase failed: " + productId);
			onPurchaseFailed?.Invoke();
		}
	}
}
