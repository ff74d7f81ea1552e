using UnityEngine;

[System.Serializable]
public class DroneMoveing : MonoBehaviour {
	public GameObject gamePlayCamObj;
	public Camera gamePlayCam;
	public GameObject defaultCam;
	public Transform droneExplosion;
	public GUIText guitext;
	public bool isDrop;
	Texture dropDoneBtn;
	public GUISkin guiSkin;
	
	// Use this for initialization
	public void Start () {	
		dropDoneBtn = (Texture)Resources.Load ("droneBtn",typeof(Texture));
	}
	
	public void OnGUI () {	
		// The drone button sits in the right-hand strip that Drone leaves free of strikes, and is
		// offered once, during live play, and not on the win screen.
		if(!GameControllerScript.isPause && !EnemyBulletCollision.isPlayerDestroyed && !GameControllerScript.gameOver && !isDrop && !EnemyTankActivewaypointclear.LastWaveClear)
		{
			if(GUI.Button(new Rect(Screen.width-90, Screen.height*0.35f, 80, 80), dropDoneBtn))
			{
				isDrop = true;
				GunScript.isDroneView = true;
				GunScript.isDroneActive = true;
				gamePlayCamObj.SetActive(true);
				defaultCam.SetActive(false);
			}
		}
	}
}
