// Stands in for the SMAAD offer-wall plug-in (SmaadFacade): the offer wall shows nothing.
public static class SmaadFacade
{
	public static void showOfferWall(string zoneId)
	{
	}
}
