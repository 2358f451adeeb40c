/*
 * Gives the body an upward jump velocity with no horizontal motion, and plays its audio on every
 * collision.
 */
using UnityEngine;

[System.Serializable]
public class PlayerJump : MonoBehaviour
{
	public float JumpVelocity;
	
	public void jumpPlayer()
	{
		rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, JumpVelocity);
		rigidbody2D.velocity = new Vector2(0, rigidbody2D.velocity.y);
	}

	public void OnCollisionEnter2D(Collision2D hit)
	{
		audio.Play ();
	}
}
