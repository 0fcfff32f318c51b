/*
 * An empty component with no fields or methods, so attaching it changes nothing.
 */
using UnityEngine;

public class DisableGetDNAButtons : MonoBehaviour {
	
}
