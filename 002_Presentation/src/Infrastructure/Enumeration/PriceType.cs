namespace DRARATEC.Infrastructure.Enumeration
{
	// The catalog's price types (its priceType ids).
	public enum PriceType
	{
		LIST_PRICE		= 1,
		DEALER_PRICE	= 2
	}
}
