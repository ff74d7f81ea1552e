/*
 * Carries two static flags that any script reads and writes through the class itself, never
 * through an instance.
 */
using UnityEngine;

[System.Serializable]
public class GunScript : MonoBehaviour {
	[System.NonSerialized]
	public static bool isDroneView;
	[System.NonSerialized]
	public static bool isDroneActive;
}
