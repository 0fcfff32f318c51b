/*
 * Component with no behaviour that only declares a one-member nested enumeration.
 */
using UnityEngine;

public class TEnemyDestructor : MonoBehaviour
{
	public enum EExplosionType
	{
		EXPLOSION_TYPE_FLYING
	}
}
