using UnityEngine;

/// <summary>
/// Simple body motion: velocities in units per second, the spin in degrees per second about z.
/// </summary>
public class FlixelPhysics : MonoBehaviour
{
	public float angularVelocity;
	public float velocityX;
	public float velocityY;
	public float gravity;
	public float accelerationY;
	
	void Update()
	{
		velocityY += (accelerationY - gravity) * Time.deltaTime;
		
		Vector3 pos = transform.position;
		pos.x += velocityX * Time.deltaTime;
		pos.y += velocityY * Time.deltaTime;
		transform.position = pos;
		
		Vector3 angles = transform.localEulerAngles;
		angles.z += angularVelocity * Time.deltaTime;
		transform.localEulerAngles = angles;
	}
}
