// Stand-ins for the ad and share services (PromiseAdsManager, GameState, IntegerMoreGames): ad services
// are not rebuilt. Each call prints what it would show.
using UnityEngine;

public enum GameState { MENU, LEVEL_COMPLETE, LEVEL_FAIL }

public class PromiseAdsManager
{
	public static PromiseAdsManager Instance = new PromiseAdsManager();
	public void ShowAd(GameState state) => Debug.Log("ad " + state);
	public void ShowMoreGamesNew() => Debug.Log("more games");
}

public static class IntegerMoreGames
{
	public static void Share() => Debug.Log("share");
}
