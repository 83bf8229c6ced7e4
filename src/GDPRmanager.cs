/// <summary>
/// The player's GDPR consent, stored in PlayerPrefs under GDPRConsentKey as a ConsentStatus.
/// </summary>
public static class GDPRmanager
{
	public const string GDPRConsentKey = "GDPRConsentStatus";

	/// <summary>
	/// Stored by value; 0 is what a missing key reads as, so it is not accepted.
	/// </summary>
	public enum ConsentStatus
	{
		unknown,
		accepted,
		declined
	}
}
