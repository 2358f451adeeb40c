/*
 * When this object goes off-screen left of world x = 0, it adds a point through the "Respawn"
 * object's incrScore and destroys itself. Objects that leave the screen elsewhere stay.
 */
using UnityEngine;

[System.Serializable]
public class deleteInvisible : MonoBehaviour
{
	public void Start()
	{
	}

	public void Update()
	{
	}

	public void OnBecameInvisible()
	{
		if(transform.position.x < 0)
		{
			GameObject.FindGameObjectWithTag("Respawn").SendMessage("incrScore");
			Destroy(gameObject);
		}
	}
}
