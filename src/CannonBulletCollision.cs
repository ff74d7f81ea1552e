/*
 * Handles what a cannon shell does when it hits something, choosing a response by the tag of the
 * object it struck. Each tag has its own if block. A block may add experience and kill counts to
 * GameControllerScript's static fields, spawn explosion, wreck or fire prefabs, play a death
 * animation, and destroy the target and the shell. Sound goes through PlayExplosionSound or
 * straight to PlayAudioClip, and both paths are gated by MainMenuUI.isSoundOff. The static fields
 * here are shared by every shell, so a value set by one shell is seen by all later ones.
 */
using UnityEngine;

[System.Serializable]
public class CannonBulletCollision : MonoBehaviour 
{
	
	/// <summary>
	/// Clip used by every explosion sound; PlayAudioClip reads its length, so it must be assigned
	/// whenever sound is on.
	/// </summary>
	public AudioClip ExplosionSound;
	/// <summary>
	/// Larger effect spawned when an enemy tank or an oil pickup is destroyed; each spawned copy is
	/// removed after timeOut seconds.
	/// </summary>
	public Transform dieEffectsPrefab;
	/// <summary>
	/// Effect spawned for ordinary impacts and at a machine gun's box; each copy is destroyed after
	/// timeOut seconds.
	/// </summary>
	public Transform smallExplosion;
	/// <summary>
	/// Fire spawned at a fixed spot for each pickup hit; no lifetime is passed, so the copy stays
	/// in the scene.
	/// </summary>
	public Transform fireEffect;
	
	/// <summary>
	/// Seconds before each spawned explosion effect is destroyed; the shell itself is destroyed at
	/// once.
	/// </summary>
	public float timeOut = 3.0f;
	public float largeExpTimeOut = 7.0f;

	/// <summary>
	/// Counter shared by all shells. The enemy branch raises it and resets it to zero in the same
	/// pass.
	/// </summary>
	[System.NonSerialized]
	static int tankDestroyCount;
	public GameObject normalCannon1;
	public GameObject normalCannon2;
	public GameObject normalCannon3;
	public GameObject normalCannon4;
	public GameObject cannonlDestroy;

	public GameObject oilTanker1;
	public GameObject oilTanker2;
	/// <summary>
	/// Wreck model placed at a fixed position and rotation for each pickup hit; this class never
	/// destroys it.
	/// </summary>
	public GameObject destroyedPickUP;

	public GameObject rocketLanucherNormal;
	public GameObject rocketLanucherDestroy;

	/// <summary>
	/// Wreck spawned at the MachBox marker of the machine gun that was hit; no lifetime is set, so
	/// it stays.
	/// </summary>
	public GameObject destroyMachine;
	public GameObject normalMachineGun;
	/// <summary>
	/// Public static flag set to true by every machine gun branch; this class never sets it back to
	/// false.
	/// </summary>
	[System.NonSerialized]
	public static bool isMachineDestroy = false;
	[System.NonSerialized]
	static int rocketLanucherCollisionCount;
	
	/// <summary>
	/// Unity calls this when the shell's collider first touches another collider. Before any check,
	/// the shell tells physics to ignore further contacts with that collider, so the same pair
	/// cannot raise a second hit while the shell waits to be removed. Every block compares the same
	/// tag string, so at most one block does its work per hit. Destroy is deferred to the end of
	/// the frame, so the comparisons after a matching block still run on a live object.
	/// </summary>
	public virtual void OnCollisionEnter (Collision other)
	{

		//ignore other col
		Physics.IgnoreCollision(other.collider,collider);

		// Holds the spawned explosion's Transform so that copy can be scheduled for removal after
		// timeOut seconds.
		Transform floor;

		//box explode
		if(other.gameObject.tag == "Box")
		{
			// Box hits give no score; they only make a small explosion where the shell is and
			// remove the shell.
			if( !MainMenuUI.isSoundOff){
				PlayExplosionSound();
			}
			floor = Instantiate( smallExplosion, transform.position, transform.rotation) as Transform;
			Destroy(floor.gameObject, timeOut);
			Destroy( gameObject );
		}

		//Machine gun
		if(other.gameObject.tag == "MachineGun")
		{
			// Each machine gun tag gives 3 XP and one kill. The five blocks differ only in which
			// MachBox tag marks where the wreck and the explosion appear.
			GameControllerScript.xpPoint +=3;
			GameControllerScript.machineGunDestroyedCount ++;
			if( !MainMenuUI.isSoundOff){
				PlayExplosionSound();
			}

			Destroy(other.gameObject);

			// FindGameObjectWithTag returns null when no object carries the tag, so the scene
			// needs a MachBox1 object for this line to work. The wreck and the explosion appear at
			// that marker, not at the shell.
			Vector3 machBox =  GameObject.FindGameObjectWithTag("MachBox1").transform.position;
			Instantiate(destroyMachine, machBox, Quaternion.Euler(0,0,0) );

			floor = Instantiate( smallExplosion,machBox, Quaternion.Euler(0,0,0) ) as Transform;
			Destroy(floor.gameObject, timeOut);

			isMachineDestroy = true;

			Destroy( gameObject );
		}

		// Same flow as MachineGun, using the MachBox2 marker; the next three blocks use MachBox3
		// to MachBox5.
		if(other.gameObject.tag == "MachineGun2")
		{
			GameControllerScript.xpPoint +=3;
			GameControllerScript.machineGunDestroyedCount ++;
			if( !MainMenuUI.isSoundOff){
				PlayExplosionSound();
			}

			Destroy(other.gameObject);

			Vector3 machBox =  GameObject.FindGameObjectWithTag("MachBox2").transform.position;
			Instantiate(destroyMachine, machBox, Quaternion.Euler(0,0,0) );

			floor = Instantiate( smallExplosion,machBox, Quaternion.Euler(0,0,0) ) as Transform;
			Destroy(floor.gameObject, timeOut);	

			isMachineDestroy = true;
			
			Destroy( gameObject );
		}

		if(other.gameObject.tag == "MachineGun3")
		{
			GameControllerScript.xpPoint +=3;
			GameControllerScript.machineGunDestroyedCount ++;
			if( !MainMenuUI.isSoundOff){
				PlayExplosionSound();
			}

			Destroy(other.gameObject);

			Vector3 machBox =  GameObject.FindGameObjectWithTag("MachBox3").transform.position;
			Instantiate(destroyMachine, machBox, Quaternion.Euler(0,0,0) );

			floor = Instantiate( smallExplosion,machBox, Quaternion.Euler(0,0,0) ) as Transform;
			Destroy(floor.gameObject, timeOut);	

			isMachineDestroy = true;
			
			Destroy( gameObject );
		}
		
		if(other.gameObject.tag == "MachineGun4")
		{
			GameControllerScript.xpPoint +=3;
			GameControllerScript.machineGunDestroyedCount ++;
			if( !MainMenuUI.isSoundOff){
				PlayExplosionSound();
			}

			Destroy(other.gameObject);

			Vector3 machBox =  GameObject.FindGameObjectWithTag("MachBox4").transform.position;
			Instantiate(destroyMachine, machBox, Quaternion.Euler(0,0,0) );
			
			floor = Instantiate( smallExplosion,machBox, Quaternion.Euler(0,0,0) ) as Transform;
			Destroy(floor.gameObject, timeOut);	

			isMachineDestroy = true;
			
			Destroy( gameObject );
		}
		
		if(other.gameObject.tag == "MachineGun5")
		{
			GameControllerScript.xpPoint +=3;
			GameControllerScript.machineGunDestroyedCount ++;
			if( !MainMenuUI.isSoundOff){
				PlayExplosionSound();
			}

			Destroy(other.gameObject);

			Vector3 machBox =  GameObject.FindGameObjectWithTag("MachBox5").transform.position;
			Instantiate(destroyMachine, machBox, Quaternion.Euler(0,0,0) );
			
			floor = Instantiate( smallExplosion, machBox, Quaternion.Euler(0,0,0) ) as Transform;
			Destroy(floor.gameObject, timeOut);

			isMachineDestroy = true;
			
			Destroy( gameObject );
		}

		//nuke pickUp
		if(other.gameObject.tag == "PickUp")
		{
			// Oil pickup hit: 3 XP and one oil tanker kill. All positions and rotations below are
			// fixed world coordinates, so the effects appear at those spots wherever the pickup
			// actually stood.
			GameControllerScript.xpPoint += 3;
			GameControllerScript.oilTankerDestroyedCount ++;

			// Point for the large explosion; both pickup blocks use this same position.
			Vector3 oilRotatePos 	= new Vector3(8.932901f,-2.003779f,66.17589f);

			Destroy(other.gameObject);

			if( !MainMenuUI.isSoundOff){
				PlayExplosionSound();
			}

			floor = Instantiate( dieEffectsPrefab, oilRotatePos, Quaternion.Euler(0,0,0) ) as Transform;
			Destroy(floor.gameObject, timeOut);

			//rotating tank PickUp
			Vector3 rotatingTank = new Vector3 (10.40275f,-0.2510089f,-6.082501f);
			// The wreck and the fire get no lifetime, so both remain after the pickup is gone.
			Instantiate(destroyedPickUP,rotatingTank, Quaternion.Euler(-1.008301f,179.9999f,-178.4188f) );

			Vector3 fireEff = new Vector3(3.942537f,-0.3403015f,-6.091976f);
			Instantiate(fireEffect,fireEff, Quaternion.identity );

			Destroy( gameObject );
		}

		//nuke pickUp2
		if(other.gameObject.tag == "PickUp2")
		{
			// Same as PickUp, but the wreck and the fire use a second set of fixed coordinates.
			// The die effect still appears at the shared oilRotatePos.
			GameControllerScript.xpPoint +=3;
			GameControllerScript.oilTankerDestroyedCount ++;

			Vector3 oilRotatePos 	= new Vector3(8.932901f,-2.003779f,66.17589f);

			if( !MainMenuUI.isSoundOff){
				PlayExplosionSound();
			}

			//destroy PickUp
			Destroy(other.gameObject);

			floor = Instantiate( dieEffectsPrefab, oilRotatePos, Quaternion.Euler(0,0,0) ) as Transform;
			Destroy(floor.gameObject, timeOut);

			//rotating Barel PickUp
			Vector3 rotatingTank = new Vector3 (-72.97425f,0.06145453f,18.14351f);
			Instantiate(destroyedPickUP,rotatingTank, Quaternion.Euler(0.9479065f,357.8376f,-181.6182f) );

			Vector3 fireEff = new Vector3(-66.00994f,0.4969081f,19.23283f);
			Instantiate(fireEffect,fireEff, Quaternion.identity );

			//destroy root object
			Destroy( gameObject );
		}
		
		// Scenery tags, from this one through Tree, give no score. Each plays the sound directly,
		// leaves a small explosion at the shell for timeOut seconds and removes the shell.
		if(other.gameObject.tag == "PickUprDestroy")
		{
			if( !MainMenuUI.isSoundOff){
				PlayAudioClip(ExplosionSound,transform.position,1f );
			}
			floor = Instantiate( smallExplosion,transform.position, transform.rotation) as Transform;
			Destroy(floor.gameObject, timeOut);
			Destroy( gameObject );
		}
		
		if(other.gameObject.tag == "Wall")
		{
			if( !MainMenuUI.isSoundOff){
				PlayAudioClip(ExplosionSound,transform.position,1f );
			}
			floor = Instantiate( smallExplosion, transform.position, transform.rotation) as Transform;
			Destroy(floor.gameObject, timeOut);
			Destroy( gameObject );
		}

		if(other.gameObject.tag == "Container")
		{
			if( !MainMenuUI.isSoundOff){
				PlayAudioClip(ExplosionSound,transform.position,1f );
			}
			floor = Instantiate( smallExplosion, transform.position, transform.rotation) as Transform;
			Destroy(floor.gameObject, timeOut);
			Destroy( gameObject );
		}

		if(other.gameObject.tag == "House2")
		{
			if( !MainMenuUI.isSoundOff){
				PlayAudioClip(ExplosionSound,transform.position,1f );
			}
			floor = Instantiate( smallExplosion, transform.position, transform.rotation) as Transform;
			Destroy(floor.gameObject, timeOut);
			Destroy( gameObject );
		}
		
		if(other.gameObject.tag == "Tire")
		{
			if( !MainMenuUI.isSoundOff){
				PlayAudioClip(ExplosionSound,transform.position,1f );
			}
			floor = Instantiate( smallExplosion, transform.position, transform.rotation) as Transform;
			Destroy(floor.gameObject, timeOut);
			Destroy( gameObject );
		}
		
		if(other.gameObject.tag == "Objects")
		{
			if( !MainMenuUI.isSoundOff){
				PlayAudioClip(ExplosionSound,transform.position,1f );
			}
			floor = Instantiate( smallExplosion, transform.position, transform.rotation) as Transform;
			Destroy(floor.gameObject, timeOut);
			Destroy( gameObject );
		}
		
		if(other.gameObject.tag == "Terrain")
		{
			if( !MainMenuUI.isSoundOff){
				PlayAudioClip(ExplosionSound,transform.position,1f );
			}
			floor = Instantiate( smallExplosion, transform.position, transform.rotation) as Transform;
			Destroy(floor.gameObject, timeOut);
			Destroy( gameObject );
		}
		
		// Untagged objects are treated like scenery and also write a message to the console.
		if(other.gameObject.tag == "Untagged")
		{
			if( !MainMenuUI.isSoundOff){
				PlayAudioClip(ExplosionSound,transform.position,1f );
			}
			
			floor = Instantiate( smallExplosion, transform.position, transform.rotation) as Transform;
			Destroy(floor.gameObject, timeOut);
			Destroy( gameObject );
			
			print("Lag gae Golli");
		}
		
		
		if(other.gameObject.tag == "Tree")
		{
			if( !MainMenuUI.isSoundOff){
				PlayAudioClip(ExplosionSound,transform.position,1f );
			}
			
			floor = Instantiate( smallExplosion, transform.position, transform.rotation) as Transform;
			Destroy(floor.gameObject, timeOut);
			Destroy( gameObject );
		}

		
		if(other.gameObject.tag == "Cow")
		{
			// Animal hit: the death clip is set to normal speed on layer 4, so it takes precedence
			// over clips on lower layers, and then it is played. Animals give no XP.
			other.collider.gameObject.animation["death"].speed = 1;
			other.collider.gameObject.animation["death"].layer = 4;
			other.collider.gameObject.animation.Play("death");
			
			if(!MainMenuUI.isSoundOff){
				PlayAudioClip(ExplosionSound,transform.position,1f );
			}
			floor = Instantiate( smallExplosion, transform.position, transform.rotation) as Transform;
			Destroy(floor.gameObject, timeOut);
			Destroy( gameObject );
			
			// Stopping the walk and idle clips leaves death as the only clip still playing. The
			// animal's PatrolJavaScript is then disabled so it stops moving. Its result is used
			// without a null check, so every animal with these tags must carry that component.
			other.collider.gameObject.animation.Stop("walk");
			other.collider.gameObject.animation.Stop("pawL");
			other.collider.gameObject.animation.Stop("pawR");
			other.collider.gameObject.animation.Stop("idle1");


			(other.gameObject.GetComponent(typeof(PatrolJavaScript)) as PatrolJavaScript).enabled = false;

		}
		
		if(other.gameObject.tag == "Sheep")
		{
			// Sheep, Goat, Fox, Stag and Wolf repeat the Cow steps; only the list of clips to stop
			// differs for each model.
			other.collider.gameObject.animation["death"].speed = 1;
			other.collider.gameObject.animation["death"].layer = 4;
			other.collider.gameObject.animation.Play("death");

			if(!MainMenuUI.isSoundOff){
				PlayAudioClip(ExplosionSound,transform.position,1f );
			}
			floor = Instantiate( smallExplosion, transform.position, transform.rotation) as Transform;
			Destroy(floor.gameObject, timeOut);
			Destroy( gameObject );
			
			other.collider.gameObject.animation.Stop("walk");
			other.collider.gameObject.animation.Stop("idle1");
			(other.gameObject.GetComponent(typeof(PatrolJavaScript)) as PatrolJavaScript).enabled = false;
			
		}
		
		if(other.gameObject.tag == "Goat")
		{
			other.collider.gameObject.animation["death"].speed = 1;
			other.collider.gameObject.animation["death"].layer = 4;
			other.collider.gameObject.animation.Play("death");
			
			if(!MainMenuUI.isSoundOff){
				PlayAudioClip(ExplosionSound,transform.position,1f );
			}
			floor = Instantiate( smallExplosion, transform.position, transform.rotation) as Transform;
			Destroy(floor.gameObject, timeOut);
			Destroy( gameObject );
			
			other.collider.gameObject.animation.Stop("walk");
			other.collider.gameObject.animation.Stop("idleEat");
			(other.gameObject.GetComponent(typeof(PatrolJavaScript)) as PatrolJavaScript).enabled = false;
			
		}
		
		if(other.gameObject.tag == "Fox")
		{
			other.collider.gameObject.animation["death"].speed = 1;
			other.collider.gameObject.animation["death"].layer = 4;
			other.collider.gameObject.animation.Play("death");
			
			if(!MainMenuUI.isSoundOff){
				PlayAudioClip(ExplosionSound,transform.position,1f );
			}
			floor = Instantiate( smallExplosion, transform.position, transform.rotation) as Transform;
			Destroy(floor.gameObject, timeOut);
			Destroy( gameObject );
			
			other.collider.gameObject.animation.Stop("walk");
			other.collider.gameObject.animation.Stop("idle1");
			(other.gameObject.GetComponent(typeof(PatrolJavaScript)) as PatrolJavaScript).enabled = false;
			
		}
		
		if(other.gameObject.tag == "Stag")
		{
			other.collider.gameObject.animation["death"].speed = 1;
			other.collider.gameObject.animation["death"].layer = 4;
			other.collider.gameObject.animation.Play("death");
			
			if(!MainMenuUI.isSoundOff){
				PlayAudioClip(ExplosionSound,transform.position,1f );
			}
			floor = Instantiate( smallExplosion, transform.position, transform.rotation) as Transform;
			Destroy(floor.gameObject, timeOut);
			Destroy( gameObject );
			
			other.collider.gameObject.animation.Stop("walk");
			other.collider.gameObject.animation.Stop("idle1");
			(other.gameObject.GetComponent(typeof(PatrolJavaScript)) as PatrolJavaScript).enabled = false;
		}
		
		
		
		if(other.gameObject.tag == "Wolf")
		{
			other.collider.gameObject.animation["death"].speed = 1;
			other.collider.gameObject.animation["death"].layer = 4;
			other.collider.gameObject.animation.Play("death");
			
			if(!MainMenuUI.isSoundOff){
				PlayAudioClip(ExplosionSound,transform.position,1f );
			}
			floor = Instantiate( smallExplosion, transform.position, transform.rotation) as Transform;
			Destroy(floor.gameObject, timeOut);
			Destroy( gameObject );
				
			other.collider.gameObject.animation.Stop("walk");
			other.collider.gameObject.animation.Stop("howl");
			other.collider.gameObject.animation.Stop("idleLookAround");
			(other.gameObject.GetComponent(typeof(PatrolJavaScript)) as PatrolJavaScript).enabled = false;

		}
		
		
		//Commando Animation
		if(other.gameObject.tag == "Commando1")
		{
			// Commando hit: 3 XP, and one is added to oilTankerDestroyedCount. The dying clip
			// plays at 0.7 speed on layer 4, and the soldier is destroyed 1.5 seconds later. No
			// sound or effect is made, and this block does not destroy the shell.
			GameControllerScript.xpPoint +=3;
			GameControllerScript.oilTankerDestroyedCount ++;

			other.collider.gameObject.animation["MRG_Daying_on_back"].speed = 0.7f;
			other.collider.gameObject.animation["MRG_Daying_on_back"].layer = 4;
			other.collider.gameObject.animation.Play("MRG_Daying_on_back");
			Destroy(other.collider.gameObject,1.5f);
		}
		
		if(other.gameObject.tag == "Commando2")
		{
			GameControllerScript.xpPoint +=3;
			GameControllerScript.oilTankerDestroyedCount ++;

			other.collider.gameObject.animation["MRG_Daying_on_back"].speed = 0.7f;
			other.collider.gameObject.animation["MRG_Daying_on_back"].layer = 4;
			other.collider.gameObject.animation.Play("MRG_Daying_on_back");
			Destroy(other.collider.gameObject,1.5f);
		}
		
		if(other.collider.gameObject.tag == "Commando3")
		{
			GameControllerScript.xpPoint +=3;
			GameControllerScript.oilTankerDestroyedCount ++;

			other.collider.gameObject.animation["MRG_Daying_on_back"].speed = 0.7f;
			other.collider.gameObject.animation["MRG_Daying_on_back"].layer = 4;
			other.collider.gameObject.animation.Play("MRG_Daying_on_back");
			Destroy(other.collider.gameObject,1.5f);
		}
		
		
		if(other.collider.gameObject.tag == "Commando4")
		{
			GameControllerScript.xpPoint +=3;
			GameControllerScript.oilTankerDestroyedCount ++;

			other.collider.gameObject.animation["MRG_Daying_on_back"].speed = 0.7f;
			other.collider.gameObject.animation["MRG_Daying_on_back"].layer = 4;
			other.collider.gameObject.animation.Play("MRG_Daying_on_back");
			Destroy(other.collider.gameObject,1.5f);
		}
		
		if(other.collider.gameObject.tag == "CommandoSet41")
		{
			// The CommandoSet4 blocks follow the same steps, but the soldier is removed after 2
			// seconds instead of 1.5.
			GameControllerScript.xpPoint +=3;
			GameControllerScript.oilTankerDestroyedCount ++;

			other.collider.gameObject.animation["MRG_Daying_on_back"].speed = 0.7f;
			other.collider.gameObject.animation["MRG_Daying_on_back"].layer = 4;
			other.collider.gameObject.animation.Play("MRG_Daying_on_back");
			Destroy(other.collider.gameObject,2);
		}
		
		if(other.collider.gameObject.tag == "CommandoSet42")
		{
			GameControllerScript.xpPoint +=3;
			GameControllerScript.oilTankerDestroyedCount ++;

			other.collider.gameObject.animation["MRG_Daying_on_back"].speed = 0.7f;
			other.collider.gameObject.animation["MRG_Daying_on_back"].layer = 4;
			other.collider.gameObject.animation.Play("MRG_Daying_on_back");
			Destroy(other.collider.gameObject,2);
		}
		
		if(other.collider.gameObject.tag == "CommandoSet43")
		{
			GameControllerScript.xpPoint +=3;
			GameControllerScript.oilTankerDestroyedCount ++;

			other.collider.gameObject.animation["MRG_Daying_on_back"].speed = 0.7f;
			other.collider.gameObject.animation["MRG_Daying_on_back"].layer = 4;
			other.collider.gameObject.animation.Play("MRG_Daying_on_back");
			Destroy(other.collider.gameObject,2);
		}
		
		if(other.collider.gameObject.tag == "CommandoSet44")
		{
			GameControllerScript.xpPoint +=3;
			GameControllerScript.oilTankerDestroyedCount ++;

			other.collider.gameObject.animation["MRG_Daying_on_back"].speed = 0.7f;
			other.collider.gameObject.animation["MRG_Daying_on_back"].layer = 4;
			other.collider.gameObject.animation.Play("MRG_Daying_on_back");
			Destroy(other.collider.gameObject,2);
		}
		
		
		//enimy
		if(other.gameObject.tag == "Enemy1" || other.gameObject.tag == "Enemy2" || other.gameObject.tag == "Enemy3" || other.gameObject.tag == "Enemy4" || other.gameObject.tag == "Enemy5" || other.gameObject.tag == "Enemy6" || other.gameObject.tag == "Enemy7" || other.gameObject.tag == "Enemy8" || other.gameObject.tag == "Enemy9" || other.gameObject.tag == "Enemy10" || other.gameObject.tag == "Enemy11" || other.gameObject.tag == "Enemy12" ){
			// Tank hit, worth 5 XP and one tank kill. Example: the counter goes from 0 to 1, the
			// check passes, the tank is scored, and the counter returns to 0 for the next shell.
			tankDestroyCount ++;
			if( tankDestroyCount == 1){

				GameControllerScript.xpPoint +=5;
				GameControllerScript.tankDestroyedCount ++;
				tankDestroyCount = 0;

				if(!MainMenuUI.isSoundOff){
					PlayExplosionSound();
				}

				Destroy(other.gameObject);
				// The larger die effect appears at the shell's position, because the tank object
				// is being removed.
				floor = Instantiate( dieEffectsPrefab, transform.position, transform.rotation) as Transform;
				Destroy(floor.gameObject, timeOut);
				Destroy( gameObject );
			}
			
			else {
				floor = Instantiate( smallExplosion, transform.position, transform.rotation) as Transform;
				Destroy(floor.gameObject, timeOut);
				Destroy( gameObject );
			}
		}
	}
	
	/// <summary>
	/// Plays the explosion only when the stored Sound Status preference is the string False or is
	/// empty, and MainMenuUI.isSoundOff is false. GetString returns an empty string when the key
	/// was never saved. Callers already check isSoundOff, so a sound needs both the preference and
	/// the flag to allow it.
	/// </summary>
	public virtual void PlayExplosionSound (){
		string sound = PlayerPrefs.GetString("Sound Status");
		if( sound == "False" || sound == string.Empty)
			if( !MainMenuUI.isSoundOff){
				PlayAudioClip(ExplosionSound,transform.position,1f );
			}
	}
	
	/// <summary>
	/// Plays a clip once at a point without using an AudioSource on the shell, which is about to be
	/// destroyed. A temporary object holds the source and is destroyed after clip.length seconds,
	/// which is when playback at normal pitch ends. A minDistance of 30 keeps the sound at full
	/// volume within 30 units, and beyond that it fades.
	/// </summary>
	public virtual void  PlayAudioClip( AudioClip clip,   Vector3 position, float volume ){
		GameObject go 						= new GameObject("One shot audio");
		go.transform.position 				= position;
		AudioSource source 					= go.AddComponent(typeof(AudioSource)) as AudioSource;
		source.clip 						= clip;
		source.volume 						= volume;
		source.minDistance 					= 30;
		source.Play();
		Destroy(go, clip.length );
	}

}
