/*
 * Sets up one descending integer leaderboard, signs the player in once setup succeeds, and offers
 * static calls to show that board and post scores. Only the first instance is kept; later copies
 * destroy themselves, and the kept one survives scene loads.
 */
using UnityEngine;

public class Leaderboard : MonoBehaviour {
    
    public static Leaderboard singleton;
    
    void Awake()
    {
        // Static singleton: any later copy destroys itself and returns before Start can initialise
        // a second time.
        if (singleton)
        {
            Destroy(gameObject);
            return;
        }
        singleton = this;
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        // One board, highest score first, shown as a whole number.
        Reign.LeaderboardDesc leaderboardDesc0 = new Reign.LeaderboardDesc();
        leaderboardDesc0.SortOrder = Reign.LeaderboardSortOrders.Descending;
        leaderboardDesc0.ScoreFormat = Reign.LeaderbaordScoreFormats.Integer;
        leaderboardDesc0.ScoreFormat_DecimalPlaces = 0;
        leaderboardDesc0.ScoreTimeFormat = Reign.LeaderboardScoreTimeFormats.non;
        leaderboardDesc0.ID = "NinjaAlliance";
        leaderboardDesc0.Desc = "NinjaAlliance";
        leaderboardDesc0.Android_GooglePlay_ID = "YOUR_LEADERBOARD_ID";

        Reign.ScoreDesc lb = new Reign.ScoreDesc();
        lb.LeaderboardDescs = new Reign.LeaderboardDesc[] { leaderboardDesc0 };
        lb.Android_ScoreAPI = Reign.ScoreAPIs.Google_Play;
        lb.Android_GooglePlay_DisableUsernameRetrieval = false;
        
        // Authentication is requested only from the success branch of this callback, so it always
        // runs after setup.
        Reign.ScoreManager.Init(lb, createdCallback);
    }

	private void createdCallback(bool success, string errorMessage)
	{
        if (!success)
        {
            Debug.LogError(errorMessage);
        }
        else
        {
            // The result of sign-in is not acted on; authenticateCallback has an empty body.
            Reign.ScoreManager.Authenticate(authenticateCallback);
        }
	}

    private void authenticateCallback(bool succeeded, string errorMessage)
    {
    }

	public static void ShowLeaderboards()
	{
        // Uses the same ID string as leaderboardDesc0.ID; the two must match.
        Reign.ScoreManager.ShowNativeScoresPage("NinjaAlliance", showNativePageCallback);
    }

    public static void SubmitScore(float score)
	{
        // The score is sent as a float; failures are only logged, through reportScoreCallback.
        Reign.ScoreManager.ReportScore("NinjaAlliance", score, reportScoreCallback);
    }

	static void showNativePageCallback(bool succeeded, string errorMessage)
	{
        if (!succeeded)
        {
            Debug.LogError(errorMessage);
        }
    }

	static void reportScoreCallback(bool succeeded, string errorMessage)
	{
        if (!succeeded)
        {
            Debug.LogError(errorMessage);
        }
    }
}
