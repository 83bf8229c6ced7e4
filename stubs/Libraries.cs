// Empty declarations of library types that the game's files name and no job calls: the Google Play
// services API and the networking library's byte and stream types.
namespace Com.Google.Android.Gms.Common.Api
{
	public class Status { }

	public class PendingResult<R> { }

	public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public class PlayerStats { }

	public class Stats_LoadPlayerStatsResultObject { }
}

namespace BeardedManStudios.Network
{
	public class BMSByte { }

	public class NetworkingStream { }

	public class NetworkingStreamRPC { }
}
