using UnityEngine;

public class DailyBonusScript : MonoBehaviour
{
	// PlayerPrefs key, nonzero once today's bonus is claimed
	public const string _dailyBonusClaimed = "DailyBonusClaimed";
}
