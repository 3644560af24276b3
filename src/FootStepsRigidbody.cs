/*
 * Plays footstep sounds for a rigidbody-moved object while it touches colliders. Each physics
 * frame of contact, OnCollisionStay reads a grounded flag from the RigidController on the same
 * object, sorts the rigidbody's speed into a walk or run band, and picks a surface from the
 * collided object's tag. The matching coroutine plays a random clip for that surface, then waits
 * one step length. The shared step flag blocks further sounds until that wait ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


[Serializable]
[RequireComponent(typeof(AudioSource))]
public class FootStepsRigidbody : MonoBehaviour
{
    public AudioClip[] concrete;
    public AudioClip[] wood;
    public AudioClip[] dirt;
    public AudioClip[] metal;
	
	/// <summary>
	/// Cleared at the start of every coroutine and set again after its wait; every branch requires
	/// it true.
	/// </summary>
	bool step = true;
	
	/// <summary>
	/// Seconds between sounds; these also set the step rate, since no sound can start during the
	/// wait.
	/// </summary>
	public float audioStepLengthWalk = 0.45f;
	public float audioStepLengthRun = 0.25f;
    
	/// <summary>
	/// The walk band is speeds strictly between walkSpeed - 2 and walkSpeed + 2; the run band is
	/// any speed above runSpeed - 2.
	/// </summary>
	public float walkSpeed = 8.0f;
    public float runSpeed = 12.0f;
	
	
	
	
	public virtual void OnCollisionStay(Collision col)
	{
	
	
	// Looked up on every call, so a RigidController must be on the same GameObject.
	RigidController rigidController =  (RigidController)GetComponent(typeof(RigidController));
	
		// Untagged colliders count as concrete. With the defaults, walking covers speeds in (6,
		// 10) and running covers speeds above 10, so a speed of exactly 10 matches neither.
		if(rigidController.grounded && !(rigidbody.velocity.magnitude <= walkSpeed - 2) && !(rigidbody.velocity.magnitude >= walkSpeed + 2) && col.gameObject.tag == "Concrete" && step == true || rigidController.grounded && !(rigidbody.velocity.magnitude >= walkSpeed + 2) && !(rigidbody.velocity.magnitude <= walkSpeed - 2) && col.gameObject.tag == "Untagged" && step == true  )
		{
	    StartCoroutine(WalkOnConcrete());

		}
		else if(rigidController.grounded && !(rigidbody.velocity.magnitude <= runSpeed - 2) && col.gameObject.tag == "Concrete" && step == true || rigidController.grounded && !(rigidbody.velocity.magnitude <= runSpeed - 2) && col.gameObject.tag == "Untagged" && step == true  )
		{
		StartCoroutine(RunOnConcrete());
		}
		
		
		// StartCoroutine runs the coroutine up to its first yield, so step is already false when
		// the later checks run, and at most one sound starts per call.
		if(rigidController.grounded)if(!(rigidbody.velocity.magnitude <= walkSpeed - 2))if(!(rigidbody.velocity.magnitude >= walkSpeed + 2) && col.gameObject.tag == "Wood" && step == true)
		{
	    StartCoroutine(WalkOnWood());
		}
		
		if(rigidController.grounded)if(!(rigidbody.velocity.magnitude <= runSpeed - 2) && col.gameObject.tag == "Wood" && step == true)
		{
	   StartCoroutine(RunOnWood());
		}
		
		
		
		if(rigidController.grounded)if(!(rigidbody.velocity.magnitude <= walkSpeed - 2))if(!(rigidbody.velocity.magnitude >= walkSpeed + 2) && col.gameObject.tag == "Dirt" && step == true)
		{
	    StartCoroutine(WalkOnDirt());
		}
		
		if(rigidController.grounded)if(!(rigidbody.velocity.magnitude <= runSpeed - 2) && col.gameObject.tag == "Dirt" && step == true)
		{
	   StartCoroutine(RunOnDirt());
		}
		
		
		
		if(rigidController.grounded)if(!(rigidbody.velocity.magnitude <= walkSpeed - 2))if(!(rigidbody.velocity.magnitude >= walkSpeed + 2) && col.gameObject.tag == "Metal" && step == true)
		{
	    StartCoroutine(WalkOnMetal());
		}
		
		if(rigidController.grounded)if(!(rigidbody.velocity.magnitude <= runSpeed - 2) && col.gameObject.tag == "Metal" && step == true)
		{
	  StartCoroutine(RunOnMetal());
		}
	}
	
	
	
	public virtual IEnumerator WalkOnConcrete()
	{
	step = false;
		// The integer Random.Range excludes its upper bound, giving an index from 0 to Length - 1.
		audio.clip = concrete[UnityEngine.Random.Range(0, concrete.Length)];
		// Walking plays at 0.1 and running at 0.3.
		audio.volume = 0.1f;
		audio.Play();
		yield return new WaitForSeconds(audioStepLengthWalk);
		// Re-enables steps only after the full wait.
		step = true;
		
	}
	public virtual IEnumerator RunOnConcrete()
	{
	step = false;
		audio.clip = concrete[UnityEngine.Random.Range(0, concrete.Length)];
		audio.volume = 0.3f;
		audio.Play();
		yield return new WaitForSeconds(audioStepLengthRun);
		step = true;
			
	}
	public virtual IEnumerator WalkOnWood()
	{
	step = false;
		audio.clip = wood[UnityEngine.Random.Range(0, wood.Length)];
		audio.volume = 0.1f;
		audio.Play();
		yield return new WaitForSeconds(audioStepLengthWalk);
		step = true;
		
	}
	public virtual IEnumerator RunOnWood()
	{
	step = false;
		audio.clip = wood[UnityEngine.Random.Range(0, wood.Length)];
		audio.volume = 0.3f;
		audio.Play();
		yield return new WaitForSeconds(audioStepLengthRun);
		step = true;
			
	}
	public virtual IEnumerator WalkOnDirt()
	{
	step = false;
		audio.clip = dirt[UnityEngine.Random.Range(0, dirt.Length)];
		audio.volume = 0.1f;
		audio.Play();
		yield return new WaitForSeconds(audioStepLengthWalk);
		step = true;
		
	}
	public virtual IEnumerator RunOnDirt()
	{
	step = false;
		audio.clip = dirt[UnityEngine.Random.Range(0, dirt.Length)];
		audio.volume = 0.3f;
		audio.Play();
		yield return new WaitForSeconds(audioStepLengthRun);
		step = true;
			
	}
	public virtual IEnumerator WalkOnMetal()
	{
	step = false;
		audio.clip = metal[UnityEngine.Random.Range(0, metal.Length)];
		audio.volume = 0.1f;
		audio.Play();
		yield return new WaitForSeconds(audioStepLengthWalk);
		step = true;
		
	}
	public virtual IEnumerator RunOnMetal()
	{
	step = false;
		audio.clip = metal[UnityEngine.Random.Range(0, metal.Length)];
		audio.volume = 0.3f;
		audio.Play();
		yield return new WaitForSeconds(audioStepLengthRun);
		step = true;
			
	}
}
