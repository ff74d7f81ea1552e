/*
 * Moves the player tank each frame, using the touch joystick on any platform except the Windows
 * editor, where keyboard axes are used instead. Moving burns a static fuel value that other
 * classes can read. Pause, game over and the destroyed flag all stop processing at the top of
 * Update. When fuel falls below 2, a five-second deadline starts, and once fuel is gone and the
 * deadline has passed, the tank is swapped for a short-lived explosion.
 */
using System;
using UnityEngine;

[Serializable]
public class FirstPersonControl : MonoBehaviour 
{
	public Joystick moveTouchPad;
	public Joystick rotateTouchPad;

	public GameObject smokeL, smokeR;
	public GameObject explosion;
	/// <summary>
	/// Whole-second Time.time deadline, set only once, when fuel first drops below 2.
	/// </summary>
	private int gameOverTime;

	public float moveSpeed = 10;
	public float turnSpeed = 120;

	[NonSerialized]
	public static bool soundon;
	[NonSerialized]
	public static bool soundoff;

	[NonSerialized]
	public static bool isFuelStart;
	[NonSerialized]
	public static float maxFuel = 100;
	bool isFuelEnd;
	void  Start ()
	{
		smokeL.particleEmitter.emit = false;//particle off
		smokeR.particleEmitter.emit = false;
		maxFuel = 100;

	}
	
	void OnEndGame ()
	{
		// disable joystick when the game ended
		moveTouchPad.Disable();
		if (rotateTouchPad) rotateTouchPad.Disable();
		
		// don't allow the update function to run when the game ended
		enabled = false;
	}

	void  Update () 
	{
		if (GameControllerScript.isPause || EnemyBulletCollision.isPlayerDestroyed || GameControllerScript.gameOver) 
		{
			return;
		}
		else if (!GameControllerScript.isPause && maxFuel > 0)
		{
			if (Application.platform != RuntimePlatform.WindowsEditor)	
			{
				isFuelStart = true;
				soundon = true;
				float moveAmount = moveSpeed * moveTouchPad.position.y * Time.deltaTime;

				// Any nonzero movement costs 0.01 per frame, so a full tank lasts 10000 moving
				// frames; turning alone burns nothing.
				if(moveAmount != 0)
					maxFuel -= 0.01f;
				
				GameObject.Find ("Player Tank").transform.Translate(0, 0, moveAmount);//objcet move 
				
				float turnAmount = turnSpeed * moveTouchPad.position.x * Time.deltaTime;
				GameObject.Find ("Turret").transform.Rotate(0, 0, turnAmount);
				GameObject.Find ("Player Tank").transform.Rotate(0, turnAmount, 0);	
			}
			else
			{
				isFuelStart = true;
				var moveAmount = moveSpeed * Input.GetAxis("Vertical") * Time.deltaTime;
				if(moveAmount != 0)
					maxFuel -= 0.01f;
				
				GameObject.Find ("Player Tank").transform.Translate(0, 0, moveAmount);//objcet move 
				
				var turnAmount = turnSpeed * Input.GetAxis("Horizontal") * Time.deltaTime;
				GameObject.Find ("Turret").transform.Rotate(0, 0, turnAmount);
				GameObject.Find ("Player Tank").transform.Rotate(0, turnAmount, 0);	
			}
		}

		if(maxFuel < 2 && isFuelEnd == false)
		{
			// For example, Time.time 12.7 gives a deadline of (int)17.7 = 17.
			gameOverTime=(int)(Time.time+5);
			isFuelEnd =true;
		}
		
		if(maxFuel <= 0 && Time.time > gameOverTime && EnemyBulletCollision.isPlayerDestroyed == false)
		{
			Vector3 pos = GameObject.Find ("Player Tank").transform.position;
			Destroy(GameObject.Find ("Player Tank"));
			GameObject newStuff = (GameObject)Instantiate (explosion, pos, Quaternion.Euler (0, 0, 0));
			Destroy (newStuff	.gameObject, 2);
			// Setting this makes every later Update return at the first check, so the tank is
			// destroyed only once.
			EnemyBulletCollision.isPlayerDestroyed = true;
			return;
		}
	}
}
