// Stand-in for the car-physics asset's RCC_CarControllerV3: no driving is rebuilt here. The game
// only turns it on and off through Behaviour.enabled.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour {
}
