// Stand-ins for the outside services, which can't be reached here: Facebook (FB, FacebookHandler),
// Google Play games (PlayGameServicesHandler, GSConfig), ads (AdsManager), billing (Purchaser,
// which answers unpaid) and the game's level server (LevelParser). Each only logs what it would do.
using UnityEngine;

public enum SignInEvent { None }
public enum RewardType { FreeCash }

public static class FB
{
	/// <summary>
	/// Always false in this stub, where the Facebook SDK's FB.IsLoggedIn is true once the user has
	/// logged in, so only the not-logged-in paths run.
	/// </summary>
	public static bool IsLoggedIn { get { return false; } }
}

public class FacebookHandler
{
	public static readonly FacebookHandler Instance = new FacebookHandler();
	public void Share() { Debug.Log("Facebook: not logged in, nothing is shared"); }
}

public class PlayGameServicesHandler
{
	public static readonly PlayGameServicesHandler Instance = new PlayGameServicesHandler();
	bool signedIn;
	public void AuthenticateOrLogin(SignInEvent signInEvent) { signedIn = true; Debug.Log("Play games: signed in"); }
	public void Logout() { signedIn = false; }
	public bool IsSignedIn() { return signedIn; }
}

public static class GSConfig
{
	static void Show(string what)
	{
		Debug.Log(PlayGameServicesHandler.Instance.IsSignedIn() ? "Play games: showing " + what : "Play games: sign in to see " + what);
	}
	public static void ShowAchievements() { Show("achievements"); }
	public static void ShowLeaderBoard() { Show("leaderboard"); }
	public static void ShowSavedGames() { Show("saved games"); }
	public static void SaveMyDataSavedGames() { Show("saved game upload"); }
}

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager();
	public void ShowRewardedVideo(RewardType reward) { Debug.Log("Ads: no video here, no " + reward); }
	public void ShowMoreGames() { Debug.Log("Ads: no more-games page here"); }
}

public class Purchaser
{
	public static readonly Purchaser Instance = new Purchaser();
	public void BuyProductID(int productId) { Debug.Log("Billing: product " + productId + " not bought (unpaid)"); }
}

public class LevelParser
{
	public static readonly LevelParser mee = new LevelParser();
	public void saveToServer(bool isUpdate) { Debug.Log("Level server: not reachable, the level is not uploaded"); }
}
