// Stand-in for the Chartboost ad plug-in: it shows no ad, so no view of it is ever visible.
namespace ChartboostSDK
{
	public static class Chartboost
	{
		public static bool isAnyViewVisible()
		{
			return false;
		}
	}
}
