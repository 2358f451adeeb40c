/*
 * Turns a hit by an object tagged "ball" into a burst of debris and the end of the game. It spawns
 * six gibPlat and six gibbomb prefabs at this object's position and gives each one a randomly
 * scaled velocity in its own fixed direction. It then destroys both this object and the ball and
 * sends onGameover to the object tagged "Respawn", where gameScore handles it. Collisions with any
 * other tag do nothing.
 */
using UnityEngine;

[System.Serializable]
public class collideBall : MonoBehaviour
{
	public GameObject balls;
	public float wait = 10;
	/// <summary>
	/// These fields hold the pieces from the latest hit so their velocities can be set right after
	/// spawning.
	/// </summary>
	private GameObject g1;
	private GameObject g2;
	private GameObject g3;
	private GameObject g4;
	private GameObject g5;
	private GameObject g6;
	private GameObject bm1;
	private GameObject bm2;
	private GameObject bm3;
	private GameObject bm4;
	private GameObject bm5;
	private GameObject bm6;
	
	public GameObject gibPlat;
	public GameObject gibbomb;
	
	private float tt;
	
	public void OnCollisionEnter2D(Collision2D hitinfo)
	{
		if(hitinfo.gameObject.tag == "ball"){
			// Time scale is set back to 1 so the debris moves at normal speed.
			Time.timeScale = 1;
			g1 = (GameObject)Instantiate(gibPlat,transform.position,transform.rotation);
			// The integer Random.Range(2,5) returns 2, 3 or 4, so each factor picks one of three
			// speeds. Here g1 gets an x of -2, -3 or -4, and a y draw of 4 gives it a y of 8.
			float x = ((-1) * Random.Range(2,5));
			// Velocity is set one axis at a time. The second assignment keeps the x just written,
			// so the net result is (x, y).
			g1.rigidbody2D.velocity = new Vector2(x, g1.rigidbody2D.velocity.y);
			float y = (2 * Random.Range(2,5));
			g1.rigidbody2D.velocity = new Vector2(g1.rigidbody2D.velocity.x, y);
			g2 = (GameObject)Instantiate(gibPlat,transform.position,transform.rotation);
			// g2, and g5 below, get no horizontal speed and fly straight up or straight down.
			x = 0;
			g2.rigidbody2D.velocity = new Vector2(x, g2.rigidbody2D.velocity.y);
			y = (3 * Random.Range(2,5));
			g2.rigidbody2D.velocity = new Vector2(g2.rigidbody2D.velocity.x, y);
			g3 = (GameObject)Instantiate(gibPlat,transform.position,transform.rotation);
			x = (2 * Random.Range(2,5));
			g3.rigidbody2D.velocity = new Vector2(x, g3.rigidbody2D.velocity.y);
			y = (2 * Random.Range(2,5));
			g3.rigidbody2D.velocity = new Vector2(g3.rigidbody2D.velocity.x, y);
			g4 = (GameObject)Instantiate(gibPlat,transform.position,transform.rotation);
			x = (-2 * Random.Range(2,5));
			g4.rigidbody2D.velocity = new Vector2(x, g4.rigidbody2D.velocity.y);
			y = (-2 * Random.Range(2,5));
			g4.rigidbody2D.velocity = new Vector2(g4.rigidbody2D.velocity.x, y);
			g5 = (GameObject)Instantiate(gibPlat,transform.position,transform.rotation);
			x = (0 * Random.Range(2,5));
			g5.rigidbody2D.velocity = new Vector2(x, g5.rigidbody2D.velocity.y);
			y = (-3 * Random.Range(2,5));
			g5.rigidbody2D.velocity = new Vector2(g5.rigidbody2D.velocity.x, y);
			g6 = (GameObject)Instantiate(gibPlat,transform.position,transform.rotation);
			x = (2 * Random.Range(2,5));
			g6.rigidbody2D.velocity = new Vector2(x, g6.rigidbody2D.velocity.y);
			y = (-2 * Random.Range(2,5));
			g6.rigidbody2D.velocity = new Vector2(g6.rigidbody2D.velocity.x, y);
			
			// The bombs use the same scheme with their own sign and scale per axis. For example,
			// bm4 goes left at 4 to 8 and up at 2 to 4.
			bm1 = (GameObject)Instantiate(gibbomb,transform.position,transform.rotation);
			x = (-1 * Random.Range(2,5));
			bm1.rigidbody2D.velocity = new Vector2(x, bm1.rigidbody2D.velocity.y);
			y = (2 * Random.Range(2,5));
			bm1.rigidbody2D.velocity = new Vector2(bm1.rigidbody2D.velocity.x, y);
			bm2 = (GameObject)Instantiate(gibbomb,transform.position,transform.rotation);
			x = (-1 * Random.Range(2,5));
			bm2.rigidbody2D.velocity = new Vector2(x, bm2.rigidbody2D.velocity.y);
			y = (-2 * Random.Range(2,5));
			bm2.rigidbody2D.velocity = new Vector2(bm2.rigidbody2D.velocity.x, y);
			bm3 = (GameObject)Instantiate(gibbomb,transform.position,transform.rotation);
			x = (1 * Random.Range(2,5));
			bm3.rigidbody2D.velocity = new Vector2(x, bm3.rigidbody2D.velocity.y);
			y = (-2 * Random.Range(2,5));
			bm3.rigidbody2D.velocity = new Vector2(bm3.rigidbody2D.velocity.x, y);
			bm4 = (GameObject)Instantiate(gibbomb,transform.position,transform.rotation);
			x = (-2 * Random.Range(2,5));
			bm4.rigidbody2D.velocity = new Vector2(x, bm4.rigidbody2D.velocity.y);
			y = (1 * Random.Range(2,5));
			bm4.rigidbody2D.velocity = new Vector2(bm4.rigidbody2D.velocity.x, y);
			bm5 = (GameObject)Instantiate(gibbomb,transform.position,transform.rotation);
			x = (1 * Random.Range(2,5));
			bm5.rigidbody2D.velocity = new Vector2(x, bm5.rigidbody2D.velocity.y);
			y = (2 * Random.Range(2,5));
			bm5.rigidbody2D.velocity = new Vector2(bm5.rigidbody2D.velocity.x, y);
			bm6 = (GameObject)Instantiate(gibbomb,transform.position,transform.rotation);
			x = (-1 * Random.Range(2,5));
			bm6.rigidbody2D.velocity = new Vector2(x, bm6.rigidbody2D.velocity.y);
			y = (2 * Random.Range(2,5));
			bm6.rigidbody2D.velocity = new Vector2(bm6.rigidbody2D.velocity.x, y);
			
			// Unity defers Destroy to the end of the frame, so the lookup and message below still
			// run after these calls.
			Destroy(gameObject);
			Destroy(hitinfo.gameObject);
			// An object tagged "Respawn" must exist, because FindGameObjectWithTag returns null
			// when none is found and the next line would then throw.
			balls = GameObject.FindGameObjectWithTag("Respawn");
			balls.SendMessage("onGameover");
		}
	}
}
