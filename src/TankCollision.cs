/*
 * Handles the player tank's death and its collisions with scene objects. Update watches the tank's
 * roll and schedules destroyTank once it has tipped over, while a hit on a "Mines" object runs the
 * same death steps at once. Each death sets the static flags
 * EnemyBulletCollision.isPlayerDestroyed and SecondView.cameraChangeDeath, plays the explosion
 * sound unless MainMenuUI.isSoundOff, spawns smallExplosion and removes the tank. Hits on tagged
 * animals play their death animation and disable their PatrolJavaScript instead.
 */
using UnityEngine;

[System.Serializable]
public class TankCollision  : MonoBehaviour 
{
	
	
	public  AudioClip ExplosionSound;
	public  float timeOut=3;
	public  Transform dieEffectsPrefab ;
	public  Transform smallExplosion ;	
	public  Transform fireEffect ;
	public  float  largeExpTimeOut=7;
	private  static  int tankDestroyCount=0;
	public  static  bool isMachineDestroy = false;
	private  static  int rocketLanucherCollisionCount=0;	
	/// <summary>
	/// Holds the last cow hit, for Cowdeath to use 2.5 seconds later; a second cow hit within that
	/// delay replaces it, so both pending calls act on the later cow.
	/// </summary>
	GameObject cow;
	
	public virtual void Update()
	{	
		// Unity reports z in 0 to 360, so a roll of 90 or 270 falls inside this range while 10 or
		// 350 do not; every frame the tank stays in range queues another destroyTank call.
		if(transform.localEulerAngles.z>85&&transform.localEulerAngles.z<280)
		{
			Invoke("destroyTank",2.5f);
			print("Yes Car ulta ho gia!");
		}
	}
	
	public virtual void OnCollisionEnter(Collision other)
	{
		// Same steps as destroyTank, but with no delay.
		if(other.gameObject.tag =="Mines")
		{
			EnemyBulletCollision.isPlayerDestroyed=true;
			print ("Player Destroy True");
			SecondView.cameraChangeDeath=true;
			if(!MainMenuUI.isSoundOff)
				PlayAudioClip (ExplosionSound, transform.position, 1);

			
			Transform	clone=(Transform)Instantiate(smallExplosion,transform.position,transform.rotation);
				
					// The explosion clone is spawned before the tank is destroyed so it outlives
					// the tank, and it is removed on its own after timeOut seconds.
					Destroy(clone.gameObject,timeOut);
			    	Destroy(gameObject);
			
		}
		
		if(other.gameObject.tag =="Cow")
		{
			// Layer 4 places the death clip above clips on lower layers, and speed 1 plays it at
			// normal rate.
			other.collider.gameObject.animation["death"].speed=1;
			other.collider.gameObject.animation["death"].layer=4;
			other.collider.gameObject.animation.Play("death");
			other.collider.gameObject.animation.Stop("walk");
			other.collider.gameObject.animation.Stop("pawL");
			other.collider.gameObject.animation.Stop("pawR");
			other.collider.gameObject.animation.Stop("idle1");
			other.collider.gameObject.animation.Stop("Take001");
			cow = other.collider.gameObject;
			Invoke("Cowdeath",2.5f);
			// Disabling the patrol script keeps the dead animal from moving on.
			other.gameObject.GetComponent<PatrolJavaScript>().enabled=false;

		}
			
		
		if(other.gameObject.tag =="Sheep")
		{
			other.collider.gameObject.animation["death"].speed=1;
			other.collider.gameObject.animation["death"].layer=4;
			other.collider.gameObject.animation.Play("death");
			other.collider.gameObject.animation.Stop("walk");
			other.collider.gameObject.animation.Stop("idle1");
			other.gameObject.GetComponent<PatrolJavaScript>().enabled=false;

		}
		
		if(other.gameObject.tag =="Goat")
		{
			other.collider.gameObject.animation["death"].speed=1;
			other.collider.gameObject.animation["death"].layer=4;
			other.collider.gameObject.animation.Play("death");
			other.collider.gameObject.animation.Stop("walk");
			other.collider.gameObject.animation.Stop("idleEat");
			other.gameObject.GetComponent<PatrolJavaScript>().enabled=false;

		}
		
		
		if(other.gameObject.tag =="Fox")
		{
			other.collider.gameObject.animation["death"].speed=1;
			other.collider.gameObject.animation["death"].layer=4;
			other.collider.gameObject.animation.Play("death");
			other.collider.gameObject.animation.Stop("walk");
			other.collider.gameObject.animation.Stop("idle1");
			other.gameObject.GetComponent<PatrolJavaScript>().enabled=false;

		}
		
		if(other.gameObject.tag =="Stag")
		{
			other.collider.gameObject.animation["death"].speed=1;
			other.collider.gameObject.animation["death"].layer=4;
			other.collider.gameObject.animation.Play("death");
			other.collider.gameObject.animation.Stop("walk");
			other.collider.gameObject.animation.Stop("idle1");
			other.gameObject.GetComponent<PatrolJavaScript>().enabled=false;

		}
		
	
				if(other.gameObject.tag =="Wolf")
		{
			other.collider.gameObject.animation["death"].speed=1;
			other.collider.gameObject.animation["death"].layer=4;
			other.collider.gameObject.animation.Play("death");
			other.collider.gameObject.animation.Stop("walk");
			other.collider.gameObject.animation.Stop("howl");
			other.collider.gameObject.animation.Stop("idleLookAround");
			other.gameObject.GetComponent<PatrolJavaScript>().enabled=false;

		}
	}
		
	
	public virtual void PlayExplosionSound()
	{
		// GetString returns an empty string for a missing key, so the sound also plays when "Sound
		// Status" was never saved.
		if(PlayerPrefs.GetString("Sound Status")=="False" || PlayerPrefs.GetString("Sound Status")==	string.Empty)
		{
			if(!MainMenuUI.isSoundOff)
		       PlayAudioClip (ExplosionSound, transform.position, 1);
		
		}
		
	}
	
	
	/// <summary>
	/// Plays a clip from a temporary object at the given position rather than from the tank, so the
	/// sound still plays after the tank is destroyed.
	/// </summary>
	public virtual void PlayAudioClip (AudioClip clip, Vector3 position, float volume) {
		GameObject go = new GameObject("One shot audio");
		go.transform.position = position;
		AudioSource source = (AudioSource)go.AddComponent(typeof(AudioSource));
		source.clip = clip;
		source.volume = volume;
		// The sound plays at full volume within 30 units of its position.
		source.minDistance=30;
		source.Play();
		// Destroying after clip.length lets the clip finish before the object goes.
		Destroy(go, clip.length);
	}




 

	 
	 public virtual void Cowdeath()
	 {
		 		// Halts the cow's death clip 2.5 seconds after the hit that started it.
		 		cow.animation.Stop("death");
				
		 
	 }

      public virtual void destroyTank() 
	  {
	   	EnemyBulletCollision.isPlayerDestroyed=true;
		SecondView.cameraChangeDeath=true;
		if(!MainMenuUI.isSoundOff)
			PlayAudioClip (ExplosionSound, transform.position, 1);
		
		
		Transform	clone=(Transform)Instantiate(smallExplosion,transform.position,transform.rotation);
	
		Destroy(clone.gameObject,timeOut);
	    Destroy(gameObject);
	  }
}
