/*
 * Reloads the "platgame" scene once this object is no longer visible to any camera.
 */
using UnityEngine;

[System.Serializable]
public class ballInvis : MonoBehaviour
{
	public void Start()
	{
		
	}

	public void Update()
	{
		
	}

	public void OnBecameInvisible()
	{
		Application.LoadLevel("platgame");
	}
}
