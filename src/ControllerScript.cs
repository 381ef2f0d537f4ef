/*
 * Handles the player object's contacts. Hitting a "Hardle"-tagged object ends the run through
 * GameManager. Touching a "Pickable" trigger swaps the visible objects and enables the vehicle
 * controller. Staying in the "Finished" trigger sets the shared ending flag.
 */
using UnityEngine;
public class ControllerScript : MonoBehaviour {

	public GameObject myObj,person,control;
	// Use this for initialization
	public static ControllerScript instance { get; set;}
	void Start () {
		instance = this;

	}
	
	// Update is called once per frame
	void FixedUpdate () {
		
	}
	
	void OnCollisionEnter(Collision col){
		if (col.gameObject.tag == "Hardle") {
			// The tag is changed first, so the same obstacle can end the run only once.
			col.gameObject.tag = "Untagged";
			GameManager.instance.H ();
			}
				}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Pickable") {
			other.gameObject.SetActive (false);
			person.SetActive (false);
			myObj.SetActive (true);
			control.SetActive (true);
			StaticVariables.instance.rcc_script.enabled = true;
		}
	}

	void OnTriggerStay(Collider other){
	if (other.gameObject.name == "Finished") {
			StaticVariables.instance.ending = true;
		}
	}

	void OnTriggerExit(Collider other){
		if (other.gameObject.name == "Finished") {
			StaticVariables.instance.ending = false;
		}
	}
		
	}
