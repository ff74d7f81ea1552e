/*
 * Turns a machine gun toward the object named "Player Tank" when it is within 25 units and fires
 * fast, short-lived bullets along the gun's local back axis while play is live. FireBullet sets
 * isMachineFire, which Update uses to start the firing sound.
 */
using UnityEngine;

[System.Serializable]
public class MachineGunScript : MonoBehaviour {

    public Transform target; 
    public Transform bulletPosition;
    public Transform bulletRotation;
    public GameObject bullet;
    float fireRate = 0.2f;
    private float  machineGunDelay=3;
    private float nextTimeFire=0;
    public float nextFire =0; 		 
    public float  bulletSpeed=8.0f;
    public float speed;
    float distance;
    bool isMachineFire;
    public AudioClip machineGunSound;
    // Use this for initialization
    public void Start () {
        isMachineFire = false;
        target = GameObject.Find("Player Tank").transform;
    }
    public void Update () {
        if(!GameControllerScript.isPause && !EnemyBulletCollision.isPlayerDestroyed && !GameControllerScript.gameOver)
        {
            if(isMachineFire)
            {
                // The clip starts only when the source is idle and Sound Status is "False" or
                // empty; if it is already playing, the flag is cleared so the next shot sets it
                // again.
                if(!audio.isPlaying)
                {
                    audio.clip = machineGunSound;
                if(PlayerPrefs.GetString("Sound Status") == "False" || PlayerPrefs.GetString("Sound Status") == string.Empty)
                {
                    audio.Play();
                }
                    isMachineFire= true;
                }
                else
                {
                    isMachineFire= false;
                }
            }
            if(!EnemyBulletCollision.isPlayerDestroyed)
            {
                Vector3 targetDir = target.position - transform.position;
                distance = Vector3.Distance(target.position,transform.position);
                if(distance < 25 && distance > -25)
                {
                    float step = speed * Time.deltaTime;
                    // Turning forward away from the player points the negative Z axis, along which
                    // FireBullet sends bullets, at the player.
                    Vector3 newDir = Vector3.RotateTowards(transform.forward,-targetDir,step,0);
                    transform.rotation = Quaternion.LookRotation (newDir);
                    Invoke("FireBullet",0);
                }
            }
        }
    }
    public void FireBullet (){
        if(Time.time > nextFire)
        {
            isMachineFire = true;
            GameObject bullet1=(GameObject) Instantiate(bullet, bulletPosition.position, bulletRotation.rotation);
            bullet1.rigidbody.velocity=transform.TransformDirection(new Vector3(0,0,-bulletSpeed));
            // tell unity engine to ignore collision with collider of this bullet object (instantiated)
            Physics.IgnoreCollision(bullet1.collider,collider,true);
            // At the default bulletSpeed of 8, a bullet covers about 4 units in its 0.5 seconds.
            Destroy(bullet1.gameObject,0.5f);
            // Limits shots to one per 0.2 seconds, even though Invoke is queued every frame while
            // in range.
            nextFire = Time.time + fireRate;
        }
    }
}
