/*
 * Turns the turret's on-screen fire button, touches and the X key into rocket shots, and draws the
 * button and the rocket count. Start must run before OnGUI, because it loads the button texture
 * and sets rectFire. OnGUI draws nothing and fires nothing while GameControllerScript.isPause,
 * GameControllerScript.gameOver or EnemyBulletCollision.isPlayerDestroyed is set. Each shot goes
 * through FireRocket, which takes one rocket from the static GameControllerScript.cannonRocket
 * counter and spawns a bullet and a muzzle effect.
 */
using UnityEngine;

[System.Serializable]
public class TurretPosition : MonoBehaviour
{
	public AudioClip Shot;
	public int timer=50;
	public int bulletspeed;
	float nextFireTime;
	public int fireRate=2;
	public GUIStyle rocketFont;
	public Transform bullet; //store bullet prefab here
	public Transform tankCannonParticle;//store particle effect prefab here
	public GUISkin guiSkin;
	Texture texFire;
	Rect rectFire;
	/// <summary>
	/// Screen size is read once, when the component is created, and every button rectangle is
	/// worked out from it.
	/// </summary>
	float SW= Screen.width;
	float SH= Screen.height;
	bool istexFire=true;
	int btnpauseX, btnpauseY, btnpauseWidth, btnpauseHeight;
	int btnFireSize,btnPosition;


	// Use this for initialization
	public virtual void Start () {
		LoadMyResources();

		rectFire= new Rect(SW-SH*0.237f,SH-(SH*0.9f), (SH* 0.216f), (SH* 0.216f)	);
		btnpauseWidth = (Screen.width / 12); btnpauseHeight = btnpauseWidth; 
		btnpauseX=( Screen.width-btnpauseWidth)-(btnpauseWidth/2);
		btnpauseY= (Screen.height/2)-(btnpauseHeight/2);
		btnFireSize= (int)((Screen.height)*0.18f);btnPosition=Screen.width-btnFireSize;
	}
	#region OnGUI
	/// <summary>
	/// all on GUI componets are to be handled here
	/// </summary>
	public virtual void OnGUI ()
	{
		// The font size follows the screen height, e.g. 720 / 45 = 16.
		guiSkin.customStyles[1].fontSize=(int)Screen.height/45;
		if(GameControllerScript.isPause || EnemyBulletCollision.isPlayerDestroyed || GameControllerScript.gameOver)
			return;
		if(Application.platform == RuntimePlatform.Android)
			GUI.DrawTexture (new Rect (SW-SH*0.237f-5,SH*0.7f-5, SH * 0.236f, SH * 0.236f), texFire);
		
		// On Android, holding X fires through ClickRocketButton; otherwise each touch inside
		// rectFire fires.
		if(Application.platform!= RuntimePlatform.Android || !Input.GetKey (KeyCode.X))
		{
			for(int i =0; i<Input.touchCount; i++)
			{
				if((rectFire.Contains(Input.GetTouch(i).position))&&(Input.touchCount>0))
				{
					// Set again for each touch, so the last touch decides how the button is drawn.
					istexFire=false;
					if(!GameControllerScript.isPause)
					{
						// When the next shot time lags more than fireRate behind now, it is reset
						// to just before now. For example, fireRate 2, time 10, next 5 gives next
						// ≈ 9.98, one shot, then next ≈ 11.98.
						if((Time.time-fireRate)>nextFireTime)
							nextFireTime = Time.time-Time.deltaTime;
						
						while(nextFireTime < Time.time)
						{
							
							FireRocket();
							audio.clip=Shot;
							// The shot sound plays only when the stored "Sound Status" value is
							// "False" or empty.
							string soundstatus=PlayerPrefs.GetString("Sound Status");
							if(soundstatus== "False"|| soundstatus== string.Empty )
								audio.Play();
							
							
							nextFireTime += fireRate;
						}	
					}
				}
				else istexFire=true;
				
			}
			
		}
		else if(Input.GetKey (KeyCode.X))
		{
			
			ClickRocketButton();
		}
		
		if(Application.platform!= RuntimePlatform.Android)
		{
			// The larger, shifted texture is drawn for one frame while pressed, and then the flag
			// resets.
			if(!istexFire)
			{
				istexFire=true;
				GUI.DrawTexture (new Rect (SW-SH*0.237f-5,SH*0.7f-5, SH * 0.236f, SH * 0.236f), texFire);
			}
			else
				GUI.DrawTexture (new Rect (SW-SH*0.237f,SH*0.7f, SH * 0.216f, SH * 0.216f), texFire);
			
			
			
			
		} 
		
		GUI.Label (new Rect (SW-SH*0.1f, SH * 0.85f, SH * 0.1f, SH * 0.1f),string.Empty+GameControllerScript.cannonRocket,guiSkin.customStyles[1]);
		
		
		
		
	}
	#endregion
	
	public virtual void ClickRocketButton ()
	{
		istexFire=false;
		if(!GameControllerScript.isPause)
		{
			//Fire Missiles
			
			
			if((Time.time-fireRate)>nextFireTime)
				nextFireTime = Time.time-Time.deltaTime;
			
			while(nextFireTime < Time.time)
			{
				
				FireRocket();
				audio.clip=Shot;
				string soundstatus=PlayerPrefs.GetString("Sound Status");
				if(soundstatus== "False"|| soundstatus== string.Empty )
					audio.Play();
				
				
				nextFireTime += fireRate;
			}	
		}
		else istexFire=true;
	}
	/// <summary>
	/// i fire rocket
	/// </summary>
	public virtual void FireRocket()
	{
		// No bullet is spawned when the counter is zero.
		if(GameControllerScript. cannonRocket!=0)
		{
			GameControllerScript.cannonRocket--;
			Transform cannon1 =null;
			cannon1 = (Transform)Instantiate(bullet,
			                                 transform.position,
			                                 transform.rotation);
			// The effect's position is looked up by object name each time a shot is fired.
			Vector3 bulletPos=GameObject.Find ("TurretParticlePos").transform.position;
			Quaternion bulletRot=GameObject.Find ("TurretParticlePos").transform.rotation;
			
			Transform cannon =(Transform)Instantiate(tankCannonParticle,
			                                         bulletPos,
			                                         bulletRot);
			// The muzzle effect is removed after 0.2 seconds.
			Destroy (cannon.gameObject, 0.2f);
			
			
		}
	}
	#region load my resources

	/// <summary>
	/// Loads my resources.
	/// </summary>
	public virtual void LoadMyResources()
	{
		texFire = (Texture)Resources.Load ("fire2",typeof(Texture));

	}
	#endregion
	public virtual void Main () {}
}
