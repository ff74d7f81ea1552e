/*
 * Draws the player's health bar in the top-left corner as a background frame texture over a
 * foreground fill whose width scales with currentHealth. Static flags from GameControllerScript,
 * EnemyBulletCollision, EnemyTankActivewaypointclear and GunScript decide when the bar is hidden
 * and when its value follows the shared maxHealth.
 */
using System;
using UnityEngine;

[Serializable]
public class HealthBarScript : MonoBehaviour
{
	public Texture2D clockBG;

	public Texture2D clockFG;

	public float clockFGMaxWidth;

	public float currentHealth;

	private object startTime;

	private int btnHealthX;

	private int btnHealthY;

	private int btnHealthWidth;

	private int btnHealthHeight;

	/// <summary>
	/// The bar is a third of the screen width, an eighth of that tall, and inset by half its
	/// height; on a 1200-wide screen that is 400 by 50 at (25, 25).
	/// </summary>
	public virtual void Start()
	{
		this.startTime = 10f;
		this.clockFGMaxWidth = (float)this.clockFG.width;
		this.currentHealth = 100f;
		this.btnHealthWidth = Screen.width / 3;
		this.btnHealthHeight = this.btnHealthWidth / 8;
		this.btnHealthX = this.btnHealthHeight / 2;
		this.btnHealthY = this.btnHealthX;
	}

	public virtual void OnGUI()
	{
		if (GameControllerScript.isPause || EnemyBulletCollision.isPlayerDestroyed || GameControllerScript.gameOver || EnemyTankActivewaypointclear.isNextBox || EnemyTankActivewaypointclear.LastWaveClear)
		{
			return;
		}
		float healthWidth;
		if (!GameControllerScript.isHealthFall)
		{
			// Fill width is the health fraction of the bar width divided by 1.23: 100 health gives
			// 400 / 1.23 ≈ 325 px, and 50 gives ≈ 163 px.
			healthWidth = this.currentHealth / 100f * (float)this.btnHealthWidth / 1.23f;
		}
		else
		{
			// Once isHealthFall is set, health is copied from the shared maxHealth on every pass,
			// so other scripts change the bar by changing that static.
			this.currentHealth = (float)GameControllerScript.maxHealth;
			healthWidth = this.currentHealth / 100f * (float)this.btnHealthWidth / 1.23f;
		}
		// The bar is hidden while the drone is active.
		if (!GunScript.isDroneActive)
		{
			// The fill is drawn first so the frame drawn next sits on top of it; the fill starts
			// at twice the inset, (50, 65) on a 1200-wide screen.
			GUI.DrawTexture(new Rect((float)(this.btnHealthX + this.btnHealthX * 1), (float)this.btnHealthY + (float)this.btnHealthY * 1.6f, healthWidth, (float)this.btnHealthHeight - (float)this.btnHealthHeight * 1.6f), this.clockFG);
			GUI.DrawTexture(new Rect((float)this.btnHealthX, (float)this.btnHealthY, (float)this.btnHealthWidth, (float)this.btnHealthHeight), this.clockBG);
		}
	}

	public virtual void Main()
	{
	}
}
