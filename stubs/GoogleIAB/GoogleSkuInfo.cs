// Plain stand-in for the Prime31 Google Play In-App Billing plug-in's product details.
public class GoogleSkuInfo
{
	internal GoogleSkuInfo(string productId, string price)
	{
		this.productId = productId;
		this.price = price;
	}

	public string productId { get; private set; }

	public string price { get; private set; }

	public override string ToString()
	{
		return string.Format("<GoogleSkuInfo> productId: {0}, price: {1}", productId, price);
	}
}
