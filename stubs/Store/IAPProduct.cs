// Stand-in for the in-app billing plug-in: IAPProduct, one product of the store as the store describes it.
public class IAPProduct
{
	public string productId;
	public string title;
	public string price;
	public string description;
	public string currencyCode;
}
