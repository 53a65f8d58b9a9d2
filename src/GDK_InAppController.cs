using Billing;

/// <summary>
/// Buys the store's products and restores them. Product 0 removes ads, for good.
/// </summary>
public class GDK_InAppController
{
	public static GDK_InAppController Instance { get; } = new GDK_InAppController();

	private readonly string[] Products = { "remove_ads" };

	public void BuyInAppProduct(int index)
	{
		if (Store.Purchase(Products[index]))
			Grant(Products[index]);
	}

	public void RestorePurchases()
	{
		foreach (string product in Store.Restore())
			Grant(product);
	}

	private void Grant(string product)
	{
		if (product == Products[0])
		{
			SaveData.Instance.AdsRemoved = true;
			GDK_SaveLoad.SaveProgress();
		}
	}
}
