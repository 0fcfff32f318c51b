/*
 * Keeps a warning object level with the player's character: setWithCamera parents it to the main
 * camera at a fixed local x and z, and each FixedUpdate copies the character's world y into its
 * position. The TPlayer is found once by the "Player" object name and then cached.
 */
using UnityEngine;

public class TKamikazeWarning : MonoBehaviour 
{
	protected TPlayer player;
	
	protected bool alive;
	
	protected void OnSpawned()
	{
		alive = true;
	}

	public void setWithCamera()
	{
		transform.parent = Camera.main.transform;
		Vector3 localPosition = transform.localPosition;
		localPosition.x = 4.44f;
		localPosition.y = getPlayer().character.transform.position.y;
		localPosition.z = 9.9f;
		
		transform.localPosition = localPosition;
	}
		
	protected void OnDespawned()
	{
		
	}
				
	void Start () 
	{
	}

	void Update () 
	{
		
	}
	
	void FixedUpdate()
	{
		Vector3 pos = transform.position;
		pos.y = getPlayer().character.transform.position.y;
		transform.position = pos;
	}
	
	TPlayer getPlayer()
	{
		if (player == null)
		{
			player = GameObject.Find("Player").GetComponent<TPlayer>();
		}
		return player;
	}
	
}
