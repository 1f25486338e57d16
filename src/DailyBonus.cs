/*
 * Holds one static day counter, starting at 0, shared across scenes.
 */
using UnityEngine;

public class DailyBonus : MonoBehaviour {
	public static int CurrentDay = 0;
}
