/*
 * Places the player sphere on screen and keeps spawning platform prefabs just past the right
 * screen edge in one of three random layouts. Screen positions are turned into world positions
 * with the main camera. Before each conversion the camera is moved to the origin, and afterwards
 * it is put back at (0,0,-10), so every conversion is made from the same camera position. Start
 * sets the opening sphere position, FixedUpdate drives the spawning on a step counter, and
 * resetall lays out a fresh sphere position with three platforms.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameModel : MonoBehaviour
{
	public GameObject Sphere;
	
	public GameObject restingPlat;
	
	public Camera mainCamera;
	
	/// <summary>
	/// Counts physics steps. FixedUpdate resets it to zero on every hundredth step, so the spawn
	/// check fires once per hundred steps.
	/// </summary>
	public int counter = 0;
	
	public float noplat;
	
	public IEnumerator Start()
	{
		mainCamera.transform.position = new Vector3(0,0,0);
		// The screen point sits 20% in from the left and 20% down from the top. On a 1000x500
		// screen that is pixel (200, 400).
		Sphere.transform.position = mainCamera.ScreenToWorldPoint(new Vector3(Screen.width * 0.2F, Screen.height - Screen.height * 0.2F,0));
		var sphereLocation = Sphere.transform.position;
		// Only x and y of the converted point are kept, and z is forced to 0 so the sphere stays
		// on the z = 0 plane.
		sphereLocation.z = 0;
		Sphere.transform.position = sphereLocation;
		mainCamera.transform.position = new Vector3(0,0,-10);
		// Nothing follows the wait, so the coroutine just ends one second later.
		yield return new WaitForSeconds(1f);
	}
	
	public void resetall(){
		mainCamera.transform.position = new Vector3(0,0,0);
		Sphere.transform.position = mainCamera.ScreenToWorldPoint(new Vector3(Screen.width * 0.2F, Screen.height - 10, 0));
		var sphereLocation = Sphere.transform.position;
		sphereLocation.z = 0;
		Sphere.transform.position = sphereLocation;
		// Platform x positions are the fixed pixel columns 250, 500 and 600 whatever the screen
		// size. The integer Random.Range picks y from 100 up to, but not including, Screen.height
		// - 100.
		Instantiate(restingPlat, mainCamera.ScreenToWorldPoint(new Vector3(250, Random.Range(100,Screen.height - 100), 0)),transform.rotation);
		Instantiate(restingPlat, mainCamera.ScreenToWorldPoint(new Vector3(500, Random.Range(100,Screen.height - 100), 0)), transform.rotation);
		Instantiate(restingPlat, mainCamera.ScreenToWorldPoint(new Vector3(600, Random.Range(100,Screen.height - 100), 0)), transform.rotation);
		mainCamera.transform.position = new Vector3(0,0,-10);
	}

	public void FixedUpdate()
	{
		counter++;
		if (counter % 100 == 0)
		{
			counter = 0;
			// The float overload returns a value from 0 to 3, which splits into three roughly
			// equal bands: above 2 gives three flat platforms, above 1 gives two tilted ones, and
			// anything else gives one upright. For example, 1.5 takes the two-platform branch.
			noplat = Random.Range(0, 3F);
			if(noplat > 2){
				mainCamera.transform.position = new Vector3(0,0,0);
				
				// An x of 1.2 screen widths puts the spawn off the right edge. The bands 10–30%,
				// 35–60% and 65–85% of the height keep the three platforms at separate heights.
				Instantiate(restingPlat, mainCamera.ScreenToWorldPoint(new Vector3(Screen.width * 1.2F, Random.Range(Screen.height * 0.1F, Screen.height * 0.3F), 0)), transform.rotation);
				Instantiate(restingPlat, mainCamera.ScreenToWorldPoint(new Vector3(Screen.width * 1.2F, Random.Range(Screen.height * 0.35F, Screen.height * 0.6F), 0)), transform.rotation);
				Instantiate(restingPlat, mainCamera.ScreenToWorldPoint(new Vector3(Screen.width * 1.2F, Random.Range(Screen.height * 0.65F, Screen.height * 0.85F), 0)), transform.rotation);
				mainCamera.transform.position = new Vector3(0,0,-10);
			}
			else if(noplat > 1){
				mainCamera.transform.position = new Vector3(0,0,0);
				// The two platforms are tilted +30 and -30 degrees about z, one in the lower
				// height band and one in the upper.
				Instantiate(restingPlat, mainCamera.ScreenToWorldPoint(new Vector3(Screen.width * 1.2F, Random.Range(Screen.height * 0.2F, Screen.height * 0.4F), 0)), Quaternion.Euler(0,0,30));
				Instantiate(restingPlat, mainCamera.ScreenToWorldPoint(new Vector3(Screen.width * 1.2F, Random.Range(Screen.height * 0.6F, Screen.height * 0.8F), 0)), Quaternion.Euler(0,0,-30));
				mainCamera.transform.position = new Vector3(0,0,-10);
			}
			else{
				mainCamera.transform.position = new Vector3(0,0,0);
				// A single platform rotated 90 degrees, placed somewhere in the middle half of the
				// screen height.
				Instantiate(restingPlat, mainCamera.ScreenToWorldPoint(new Vector3(Screen.width * 1.2F, Random.Range(Screen.height * 0.25F, Screen.height * 0.75F), 0)), Quaternion.Euler(0,0,90));
				mainCamera.transform.position = new Vector3(0,0,-10);
			}
		}
	}
}
