/*
 * Loads player stats through a GoogleApiClient, with a forceReload flag, and returns a
 * PendingResult.
 */
using UnityEngine;
using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Games.Stats
{
    public interface Stats
    {
        PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(GoogleApiClient client, bool forceReload);
    }
}
