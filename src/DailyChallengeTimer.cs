/*
 * Holds one static flag, false until set, shared across scenes.
 */
using UnityEngine;

public class DailyChallengeTimer : MonoBehaviour {
	public static bool DailyChallangeActive;
}
