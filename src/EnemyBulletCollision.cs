using UnityEngine;

/// <summary>
/// Sits on the enemy bullets. Each hit on the player lowers the shared health by 10; at 0 the
/// player is destroyed, as a mine destroys it in TankCollision.
/// </summary>
[System.Serializable]
public class EnemyBulletCollision : MonoBehaviour {
	[System.NonSerialized]
	public static bool isPlayerDestroyed;

	public void OnCollisionEnter (Collision other) {
		if(other.gameObject.name == "Player Tank")
		{
			GameControllerScript.maxHealth -= 10;
			// HealthBarScript reads maxHealth once this is set.
			GameControllerScript.isHealthFall = true;
			if(GameControllerScript.maxHealth <= 0)
			{
				isPlayerDestroyed = true;
				SecondView.cameraChangeDeath = true;
				Destroy(other.gameObject);
			}
		}
	}
}
