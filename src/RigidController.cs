using UnityEngine;

/// <summary>
/// The player's rigidbody controller: grounded from the first collision message until the player
/// leaves what it touches.
/// </summary>
public class RigidController : MonoBehaviour
{
	public bool grounded;

	public virtual void OnCollisionEnter(Collision col)
	{
		grounded = true;
	}

	public virtual void OnCollisionStay(Collision col)
	{
		grounded = true;
	}

	public virtual void OnCollisionExit(Collision col)
	{
		grounded = false;
	}
}
