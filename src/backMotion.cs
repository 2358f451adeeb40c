/*
 * Sets the body's velocity to (-7.5, 0) once at start, moving it left.
 */
using UnityEngine;

[System.Serializable]
public class backMotion : MonoBehaviour
{
	public void Start()
	{		
		rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, 0);
		rigidbody2D.velocity = new Vector2(-7.5F, rigidbody2D.velocity.y);
	}
}
