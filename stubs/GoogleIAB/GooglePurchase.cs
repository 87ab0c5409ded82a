// Plain stand-in for the Prime31 Google Play In-App Billing plug-in's purchase record.
public class GooglePurchase
{
	internal GooglePurchase(string productId)
	{
		this.productId = productId;
	}

	public string productId { get; private set; }

	public override string ToString()
	{
		return "<GooglePurchase> productId: " + productId;
	}
}
