/*
 * Drives an enemy that chases and strikes the object named "PlayerJS". Each frame IAControl picks
 * an advance or stop command, AIMove turns it into a forward velocity, Update moves the transform
 * and pushes the rigidbody along its down axis, then the walk or idle animation plays and the hit
 * cooldown counts down. The enemy heads for the player's last seen position and strikes only when
 * close and with the player in sight.
 */
using System;
using UnityEngine;

[Serializable]
public class MSPSimpleIA_JS : MonoBehaviour //Enemy IA script
{	
	public float MoveSpeed = 5;
	public float TimeBeforeHitAgain = 1;
	public int IAHealth = 15;
	public float IADistanceDetection = 10;
	public float IAHitDistance = 1.5f;
	public GameObject DeadBody;
	public GameObject SplatHit;
	public Transform IAHead;
	public Transform Avatar;
	private float inputModifyFactor;
	private Vector2 InputCommand;
	private Vector3 targetVelocity = new Vector3();
	private float TBHA;
	public Transform Player;
	private Vector3 OldPlayerPosition;
	private bool playerInAim;

	public void Start()
	{
		Player = GameObject.Find("PlayerJS").transform;
		// Starting at its own position keeps the enemy still until it first sees the player.
		OldPlayerPosition = transform.position;
	}

	public void Update()
	{
		IAControl();
		AIMove();
		
		transform.position = transform.position + (targetVelocity * MoveSpeed) * Time.smoothDeltaTime;
		rigidbody.AddForce(transform.up * -rigidbody.mass * Time.smoothDeltaTime, ForceMode.VelocityChange);
		
		AvatarAnimation();
		
		// Hit only takes damage when TBHA is exactly zero, so a negative overshoot is snapped to
		// zero; left negative, the enemy could never be hurt again.
		if (TBHA > 0){
			TBHA -= Time.deltaTime;
		}else if (TBHA < 0){
			TBHA = 0;
		}
	}

	private void IAControl()
	{
		if (Player)
		{
			if (Vector3.Distance(Player.position, transform.position) < IADistanceDetection)
			{
				RaycastHit hit = new RaycastHit();
				// The ray runs from the head to the player, so the check only
				// passes if the first collider hit is the player's.
				Physics.Raycast(IAHead.position, Player.position - IAHead.position, out hit, IADistanceDetection);
				Debug.DrawLine(IAHead.position, hit.point, Color.red);
				
				if (hit.collider == Player.collider)
				{
					// Own height replaces the player's, so turning and distance checks stay level.
					OldPlayerPosition = new Vector3(Player.position.x, transform.position.y, Player.position.z);
					playerInAim = true;
				}else{
					playerInAim = false;
				}
			}else{
				playerInAim = false;
			}
		}else{
			playerInAim = false;
		}
	
		// With IAHitDistance 1.5, a target 3 units away means advance; at 1 unit it stops and
		// strikes if the player is in sight.
		if(Vector3.Distance(OldPlayerPosition, transform.position) > IAHitDistance)
		{
			AIRotate();
			InputCommand = new Vector2(0, 1);//Advance
		}else{
			if (playerInAim)
			{
				AIRotate();
				// Sends a strike with power 2 on every frame the player stays in sight and in
				// range.
				ProxyHit();
			}
			
			InputCommand = new Vector2(0, 0);//Stop
		}
	}
	
	private void AIMove()
	{
		targetVelocity = transform.TransformDirection(new Vector3(0, 0, InputCommand.y));//Move in the axis that the player is facing
	}
	
	private void AIRotate()
	{
		Vector3 relativePos = OldPlayerPosition - transform.position;
		Quaternion rotation = Quaternion.LookRotation(relativePos, transform.up);
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.smoothDeltaTime * 5);
	}

	private void ProxyHit()
	{
  		if (Player)
  		{
        	Player.SendMessage("Hit", 2, SendMessageOptions.DontRequireReceiver);
      	}
  	}
  	
  	public void Hit(int power)
  	{
  	  // With 15 health and power 2, health drops to 13 and further hits are ignored for
  	  // TimeBeforeHitAgain seconds.
  	  if (TBHA == 0)
  	  {
  	    IAHealth -= power;
  	    TBHA = TimeBeforeHitAgain;
  	  }
  	  
  	  if (IAHealth <= 0)
  	  {
  	  	Instantiate(DeadBody, transform.position, transform.rotation);
  	  	Destroy(gameObject);
  	  }
  	}
  	
  	public void OnDrawGizmos()
  	{
  		Gizmos.color = Color.white;
  		Gizmos.DrawWireSphere(transform.TransformPoint(new Vector3(0, 0, 0.25f)), 0.25f);
  	}
  	
  	private void AvatarAnimation()
  	{
  		if(InputCommand.magnitude == 0)
  		{
	  		Avatar.animation.CrossFade("PIdle2Shoot");
      	}else{
      		// Walk playback speed follows the forward command, 1 while advancing.
      		Avatar.animation["PWalk2W"].speed = InputCommand.y;
      		Avatar.animation.CrossFade("PWalk2W");
      	}
  	}
}
