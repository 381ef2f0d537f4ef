/*
 * Drives an end-of-level character. While the shared ending flag is set, it walks toward the
 * Player-tagged object. Touching the player swaps objects and sends it back toward endObj.
 * Reaching the object named "endObj" shows the win panel one second later.
 */
using UnityEngine;

public class EndingScript : MonoBehaviour {

	Transform player;
	public GameObject myObj,endObj,endObj1,plyrObj;
	Transform myTrans;
	bool returning;
	float MoveSpeed = 1;
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player").transform;
		myTrans = transform;
		
	}

	void OnEnding()
	{
		GameManager.instance.WinPanel ();
	}
	
	// Update is called once per frame
	
	void FixedUpdate () {
		if (StaticVariables.instance.ending) {

			transform.LookAt(player);
			myTrans.position += transform.forward * MoveSpeed * Time.deltaTime;
			GetComponent<Animation>().Play("walk1");
			
		}
		if (returning) {
			transform.LookAt(endObj.transform);
			myTrans.position += transform.forward * MoveSpeed * Time.deltaTime;
			GetComponent<Animation>().Play("walk6");
			
		}
		
	}
	void OnCollisionEnter(Collision col){
		if (col.gameObject.tag == "Player") {
			plyrObj.SetActive (false);
			myObj.SetActive (true);
			returning = true;
			
		}
		if (col.gameObject.name == "endObj") {
			returning = false;
			myObj.SetActive (false);
			endObj1.SetActive (true);
			// Invoke counts scaled time, so the delay passes only while timeScale is above zero.
			Invoke ("OnEnding", 1);
			
		}
	}
}
