/*
 * Component holding one GameObject reference and no behaviour of its own.
 */
using UnityEngine;

public class TPlayer : MonoBehaviour
{
	public GameObject character;
}
