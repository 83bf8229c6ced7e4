/// <summary>
/// The Appodeal app key. A placeholder, as GPcs holds its ids: the real key is set for a release.
/// </summary>
public static class AdManager
{
	public const string appKey = "YOUR_APPODEAL_APP_KEY";
}
