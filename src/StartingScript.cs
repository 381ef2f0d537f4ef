/*
 * Walks a character toward target while the shared walk1 flag is set. After it touches a
 * "Pickable" object, it hides that object, shows myObj and walks toward target1 instead. Start
 * turns off the vehicle controller and the control object and registers this object as
 * ControllerScript's person, so the player's pickup trigger can later hide it.
 */
using UnityEngine;

public class StartingScript : MonoBehaviour {
	public Transform target,target1;
	public GameObject myObj,control;
	public Transform myTrans;
	float MoveSpeed = 1.5f;
	// Use this for initialization
	void Start () {
		myTrans = transform;
		StaticVariables.instance.walk1 = true;
		StaticVariables.instance.rcc_script.enabled = false;
		ControllerScript.instance.person = gameObject;
		control.SetActive (false);
	}
	
	// Update is called once per frame
	
	void FixedUpdate () {
		if (StaticVariables.instance.walk1) {
						transform.LookAt (target);
						myTrans.position += transform.forward * MoveSpeed * Time.deltaTime;
			GetComponent<Animation>().Play("walk1");
				} 
				else
				{
			transform.LookAt(target1);
			myTrans.position += transform.forward * MoveSpeed * Time.deltaTime;
			GetComponent<Animation>().Play("walk6");

		}

	}
	void OnCollisionEnter(Collision col){
		if (col.gameObject.tag == "Pickable") {
			col.gameObject.SetActive (false);
			myObj.SetActive (true);
			StaticVariables.instance.walk1 = false;
		}
	}
}
