/*
 * Carries one static flag, shared through the class; the class adds no behaviour of its own.
 */
using UnityEngine;

[System.Serializable]
public class HeliAI : MonoBehaviour {
	[System.NonSerialized]
	public static bool heliEnemiesJumpOut;
}
