/*
 * Carries one static flag, which EnemyBulletCollision sets when enemy bullets bring the shared
 * health to 0 or below.
 */
using UnityEngine;

[System.Serializable]
public class SecondView : MonoBehaviour {
	[System.NonSerialized]
	public static bool cameraChangeDeath;
}
