/*
 * Drives an enemy tank's NavMeshAgent toward the object named "Player Tank" and shoots at it from
 * mid range, with everything frozen while the game is paused, lost or over.
 */
using UnityEngine;

[System.Serializable]
public class EnemyScript : MonoBehaviour {
	 public NavMeshAgent navObj;

    public GameObject navTarget;
    public Rigidbody bullet;
    float fireRate = 2,nextFire;
    public Transform enemyTurretPosition;
    public AudioClip bulletSound;
    bool isStopTank;
 
    public void Start () {
        navTarget = GameObject.Find("Player Tank");
    }

    public void Update () {
        if(!GameControllerScript.isPause && !EnemyBulletCollision.isPlayerDestroyed && !GameControllerScript.gameOver)
        {
            navTarget = GameObject.Find("Player Tank");
            navObj.destination = navTarget.transform.position;
            // The cast truncates, so a value of 5 means a distance from 5 to just under 6; the
            // tank stops and fires only from a distance of 6 up to just under 20.
            int value = (int) Vector3.Distance(navTarget.transform.position,transform.position);
            if(value > 5 && value < 20)
            {
                // This is scheduled every frame while in range, so shots are paced by nextFire in
                // FireBullet: at most one per fireRate, which is 2 seconds.
                Invoke("FireBullet",2.0f);
                navObj.Stop(true);
            }
            else
            {
                navObj.Resume();
                isStopTank = false;
            }
        }
    }
    public void FireBullet (){
        isStopTank = true;
        if(Time.time > nextFire && !EnemyBulletCollision.isPlayerDestroyed)
        {
                 if(PlayerPrefs.GetString("Sound Status") == "False" || PlayerPrefs.GetString("Sound Status") == string.Empty)
                {
                    audio.clip = bulletSound;
                    audio.Play();
                }
            Rigidbody bulletClone = (Rigidbody) Instantiate(bullet,enemyTurretPosition.position,enemyTurretPosition.rotation);
            bulletClone.transform.LookAt(navTarget.transform);
            // LookAt has already aimed the clone at the player, and the clone is destroyed 0.5
            // seconds later.
            bulletClone.rigidbody.AddForce(bulletClone.transform.forward*25000);
            Destroy(bulletClone.gameObject,0.5f);
            nextFire = Time.time+fireRate;
        }
    }
}
