// Stand-ins for the ad and in-app purchase service (AdManager, ShopCategory) and the platform's
// achievements service (AchievementHandler). They record what the game asks. The store answers
// unpaid: no purchase goes through, and a reward video reports no reward unless a test sets
// rewardGranted itself.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class ShopCategory
{
	public const int LevelsUnlock = 2;
}

public class AdManager : MonoBehaviour
{
	public enum PageType { Menu, LvlSelection, Upgrade, InGame, LF }

	public static AdManager instance;
	/// <summary>What the game asked for, one entry a call.</summary>
	public readonly List<string> asked = new List<string> ();
	public bool rewardGranted;

	void Awake () { instance = this; }

	public void RunActions (PageType page, int level, int extra = 0) { asked.Add ("RunActions " + page + " " + level); }

	public void BuyItem (int item, bool consume, Action<bool> done = null)
	{
		asked.Add ("BuyItem " + item);
		done?.Invoke (false);
	}

	public void ShowMoreGames () { asked.Add ("ShowMoreGames"); }

	public void ShowRewardVideoWithCallback (Action<bool> done)
	{
		asked.Add ("ShowRewardVideo");
		done (rewardGranted);
	}
}

public class AchievementHandler : MonoBehaviour
{
	public static AchievementHandler staticscript;
	/// <summary>The achievements reported, in order.</summary>
	public readonly List<string> reports = new List<string> ();

	void OnEnable () { if (staticscript == null) staticscript = this; }
	void OnDisable () { if (staticscript != null) staticscript = null; }

	public void ThirdLevelComplete () { reports.Add ("ThirdLevelComplete"); }
	public void TwelveLevelsComplete () { reports.Add ("TwelveLevelsComplete"); }
	public void GameComplete () { reports.Add ("GameComplete"); }
	public void AllLevelsGoldMedal () { reports.Add ("AllLevelsGoldMedal"); }
	public void LastCarBought () { reports.Add ("LastCarBought"); }
	public void AllCarsBought () { reports.Add ("AllCarsBought"); }
}
