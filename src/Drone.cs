/*
 * Lets the player pick one strike point while drone view is on, by mouse click on Windows or by
 * the first touch elsewhere, raycasting from DroneMoveing's drone camera. The strike is resolved
 * in the same Update: tagged machine guns, tanks, cannons and oil tankers are hidden, and an
 * explosion is spawned at the hit point. Three seconds after the tap the drone hides itself and
 * switches back to the default camera. GunScript's static flags link this to the button in
 * DroneMoveing that starts the view.
 */
using UnityEngine;

[System.Serializable]
public class Drone : MonoBehaviour {

	public float speed = 2.0f;
	public DroneMoveing SDroneMoving;
	public GunScript SGunScript;
	public GameObject droneExplosion;
	public Ray ray;
	public RaycastHit hit;
	[System.NonSerialized]
	public static Vector3 hitPosition; 
	public float mytime;
	bool isTime;
	public bool isDrop;
	/// <summary>
	/// Starts true and is cleared after the first strike, so each Drone instance takes one tap.
	/// </summary>
	public bool isHiting = true;

	// Use this for initialization
	public void Start () {
	}
	
	// Update is called once per frame
	public void Update () {
		Rect a;
		if(isHiting == true && GunScript.isDroneView == true){
			// Leaves out the right 100 pixels, where DroneMoveing's 80-pixel drone button sits at
			// Screen.width-90, so pressing that button does not count as a strike.
			a = new Rect (0, 0, Screen.width-100, Screen.height);
			if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
			{
				if (a.Contains(Input.mousePosition) && Input.GetMouseButtonDown(0)){
					isDrop = true;
					// Deadline for leaving drone view: a tap at Time.time 12.4 ends the view once
					// Time.time passes 15.4.
					mytime = Time.time+3;
					ray = SDroneMoving.gamePlayCam.ScreenPointToRay (Input.mousePosition);
					if(Physics.Raycast(ray, out hit)){
						hitPosition = hit.point;
						print("hit: "+hit.collider.gameObject.tag);
					}
				}
			}
			else{
				// On non-Windows platforms this reads touch 0 while a finger is on the screen.
				if (Input.touchCount > 0 && a.Contains(Input.GetTouch(0).position))
				{
					if (Input.GetTouch(0).phase == TouchPhase.Began)
					{
						isDrop = true;
						mytime = Time.time+3;
						ray = SDroneMoving.gamePlayCam.ScreenPointToRay (Input.GetTouch(0).position);
						if(Physics.Raycast(ray, out hit)){
							hitPosition = hit.point;
							print("hit: "+hit.collider.gameObject.tag);
						}
					}
				}
			}

		}
		// Runs before the isDrop block, so the timer set by a tap is first checked on the next
		// frame.
		if(isTime && Time.time > mytime){
			GunScript.isDroneView = false;
			gameObject.SetActive (false);
			SDroneMoving.gamePlayCamObj.SetActive(false);
			SDroneMoving.defaultCam.SetActive(true);
			isTime = false;
		}
		// Handled in the same frame as the tap; clearing isDrop, isHiting and isDroneActive here
		// prevents a second strike.
		if(isDrop){
			print("True");
			isDrop = false;
			isHiting = false;
			GunScript.isDroneActive = false;
			// A tap that misses every collider leaves hit empty, so it takes the miss branch.
			if(hit.collider != null && (hit.collider.gameObject.tag == "MachineGun" ||
			   hit.collider.gameObject.tag == "MachineGun2" ||
				hit.collider.gameObject.tag == "MachineGun3" ||
				hit.collider.gameObject.tag == "MachineGun4" ||
				hit.collider.gameObject.tag == "MachineGun5" ||
				hit.collider.gameObject.tag == "MachineGun6" ||
				hit.collider.gameObject.tag == "MachineGun7" ||
				hit.collider.gameObject.tag == "MachineGun8")){
				isTime = true;
				GameObject droneExp =  (GameObject)Instantiate (droneExplosion, hitPosition,transform.rotation);
				hit.transform.gameObject.SetActive(false);
				// Only machine gun and tank kills feed GameControllerScript's counters; the cannon
				// and oil tanker branch hides its target without counting it.
				GameControllerScript.machineGunDestroyedCount++;
			}
			else if(hit.collider != null && (	hit.collider.gameObject.tag == "Enemy1" ||
			   hit.collider.gameObject.tag == "Enemy2" ||
					hit.collider.gameObject.tag == "Enemy3" ||
					hit.collider.gameObject.tag == "Enemy4" ||
					hit.collider.gameObject.tag == "Enemy5" ||
					hit.collider.gameObject.tag == "Enemy6" ||
					hit.collider.gameObject.tag == "Enemy7" ||
					hit.collider.gameObject.tag == "Enemy8" ||
					hit.collider.gameObject.tag == "Enemy9" ||
					hit.collider.gameObject.tag == "Enemy10" ||
					hit.collider.gameObject.tag == "Enemy11" ||
					hit.collider.gameObject.tag == "Enemy12" 
			        )){
				isTime = true;
				GameObject droneExp =  (GameObject)Instantiate (droneExplosion, hitPosition,transform.rotation);
				hit.transform.gameObject.SetActive(false);
				GameControllerScript.tankDestroyedCount++;
			}else if(hit.collider != null && (
				hit.collider.gameObject.tag == "CannonNormal1"||
				hit.collider.gameObject.tag == "CannonNormal2"||
				hit.collider.gameObject.tag == "CannonNormal3"||
				hit.collider.gameObject.tag == "CannonNormal4"||
				hit.collider.gameObject.tag == "RocketLancher"||
				hit.collider.gameObject.tag == "OilTanker1"||
			    hit.collider.gameObject.tag == "OilTanker2"||
				hit.collider.gameObject.tag == "OilTanker3"||
			    hit.collider.gameObject.tag == "OilTanker4"||
				hit.collider.gameObject.tag == "OilTanker5"||
				hit.collider.gameObject.tag == "OilTanker6"||
				hit.collider.gameObject.tag == "OilTanker7"||
				hit.collider.gameObject.tag == "OilTanker8"||
				hit.collider.gameObject.tag == "OilTanker9"||
				hit.collider.gameObject.tag == "OilTanker10"||
				hit.collider.gameObject.tag == "OilTanker11"||
				hit.collider.gameObject.tag == "OilTanker12"
			        )){
				isTime = true;
				GameObject droneExp =  (GameObject)Instantiate (droneExplosion, hitPosition,transform.rotation);
				hit.transform.gameObject.SetActive(false);
			}				
			else{
				GameObject droneExp =  (GameObject)Instantiate (droneExplosion, hitPosition,transform.rotation);
				// Only the miss explosion is destroyed, after 2 seconds; the hit branches leave
				// theirs in the scene.
				Destroy (droneExp,2f);
				isTime = true;
			}
		}
	}
}
