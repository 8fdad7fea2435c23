// Stand-in for Reign's billing, message box and score service, which are not rebuilt: the store answers
// unpaid, the message box writes, the score service keeps its scores in memory.
using System;
using System.Collections.Generic;

namespace Reign
{
	public enum InAppPurchaseTypes { Consumable }
	public enum InAppPurchaseAPIs { Google_Play }

	public class InAppPurchaseID
	{
		public string ID;
		public InAppPurchaseID(string id, decimal price, string currencySymbol, InAppPurchaseTypes type) { ID = id; }
	}

	public class InAppPurchaseDesc
	{
		public bool Testing, ClearNativeCache;
		public InAppPurchaseAPIs Android_InAppPurchaseAPI;
		public InAppPurchaseID[] Android_GooglePlay_InAppIDs;
		public string Android_GooglePlay_Base64Key;
	}

	public class InAppPurchaseAPI
	{
		readonly InAppPurchaseID[] ids;
		// the store answers unpaid; only a test's own call sets this
		public bool AnswerPaid;

		internal InAppPurchaseAPI(InAppPurchaseID[] ids) { this.ids = ids; }

		public int GetAppIndexForAppID(string appID) { return Array.FindIndex(ids, id => id.ID == appID); }

		public void Buy(string appID, Action<string, string, bool> purchasedCallback)
		{
			bool paid = AnswerPaid && GetAppIndexForAppID(appID) != -1;
			purchasedCallback(appID, paid ? "receipt:" + appID : null, paid);
		}
	}

	public static class InAppPurchaseManager
	{
		public static InAppPurchaseAPI MainInAppAPI { get; private set; }

		/// <summary>
		/// Creation always reports success at once here and reads only the Android ID list from the
		/// description; Reign's callback carries a success flag so that a failed setup can be
		/// reported.
		/// </summary>
		public static void Init(InAppPurchaseDesc desc, Action<bool> createdCallback)
		{
			MainInAppAPI = new InAppPurchaseAPI(desc.Android_GooglePlay_InAppIDs);
			createdCallback(true);
		}
	}

	public static class MessageBoxManager
	{
		public static void Show(string title, string message) { Console.WriteLine(title + ": " + message); }
	}

	public enum LeaderboardSortOrders { Descending }
	public enum LeaderbaordScoreFormats { Integer }
	public enum LeaderboardScoreTimeFormats { non }
	public enum ScoreAPIs { Google_Play }

	public class LeaderboardDesc
	{
		public LeaderboardSortOrders SortOrder;
		public LeaderbaordScoreFormats ScoreFormat;
		public int ScoreFormat_DecimalPlaces;
		public LeaderboardScoreTimeFormats ScoreTimeFormat;
		public string ID, Desc, Android_GooglePlay_ID;
	}

	public class ScoreDesc
	{
		public LeaderboardDesc[] LeaderboardDescs;
		public ScoreAPIs Android_ScoreAPI;
		public bool Android_GooglePlay_DisableUsernameRetrieval;
	}

	public static class ScoreManager
	{
		static Dictionary<string, List<float>> scores;
		static bool signedIn;

		public static void Init(ScoreDesc desc, Action<bool, string> createdCallback)
		{
			scores = new Dictionary<string, List<float>>();
			foreach (LeaderboardDesc leaderboard in desc.LeaderboardDescs) scores[leaderboard.ID] = new List<float>();
			createdCallback(true, null);
		}

		/// <summary>
		/// Sign-in always succeeds at once here; the real score service reports through this
		/// callback whether sign-in failed.
		/// </summary>
		public static void Authenticate(Action<bool, string> callback)
		{
			signedIn = true;
			callback(true, null);
		}

		public static void ReportScore(string leaderboardID, float score, Action<bool, string> callback)
		{
			if (find(leaderboardID, callback) is List<float> board) { board.Add(score); callback(true, null); }
		}

		// the page shows the board's scores, highest first
		public static void ShowNativeScoresPage(string leaderboardID, Action<bool, string> callback)
		{
			if (!(find(leaderboardID, callback) is List<float> board)) return;
			board.Sort((a, b) => b.CompareTo(a));
			Console.WriteLine("Leaderboard " + leaderboardID + ": " + string.Join(", ", board));
			callback(true, null);
		}

		static List<float> find(string leaderboardID, Action<bool, string> callback)
		{
			if (scores == null || !signedIn || !scores.ContainsKey(leaderboardID))
			{
				callback(false, "Unknown leaderboard or not signed in: " + leaderboardID);
				return null;
			}
			return scores[leaderboardID];
		}
	}
}
