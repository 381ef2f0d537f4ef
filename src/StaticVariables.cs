/*
 * Shares walk1, ending and the vehicle controller through an instance set in Awake.
 */
using UnityEngine;
	public class StaticVariables : MonoBehaviour {
	public static StaticVariables instance { get; set;}
	public bool walk1,ending;
	public RCC_CarControllerV3 rcc_script;
void Awake(){
			instance = this;
		}
	}
