// Stand-in for the Google Play Games sign-in and cloud-save service (a plain stand-in: no account, no
// network): the saved-game call the game makes, with the saved games kept in memory by name.
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames
{
	public static class PlayGamesSavedGames
	{
		public static readonly Dictionary<string, byte[]> saves = new Dictionary<string, byte[]>();

		public static void Commit(string saveName, byte[] data)
		{
			saves[saveName] = data;
			Debug.Log("[Play Games] saved game " + saveName + " written, " + data.Length + " bytes");
		}
	}
}
