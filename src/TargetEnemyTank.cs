/*
 * Turns this object to face "Player Tank" each physics step unless the game is paused or the
 * player is destroyed.
 */
using UnityEngine;

[System.Serializable]
public class TargetEnemyTank : MonoBehaviour {
	public Transform target; 
	public float speed;

    // Use this for initialization
   public void Start() 
   {
		target = GameObject.Find("Player Tank").transform;
	}

    public void FixedUpdate () {
        if(!GameControllerScript.isPause && !EnemyBulletCollision.isPlayerDestroyed)
        {

            Vector3 targetDir = target.position - transform.position;
            // RotateTowards turns at most step radians per call; in FixedUpdate, deltaTime is the
            // fixed timestep.
            float step = speed* Time.deltaTime;
            Vector3 newDir = Vector3.RotateTowards(transform.forward,targetDir,step,0);
            transform.rotation = Quaternion.LookRotation (newDir);
        }
    }
}
