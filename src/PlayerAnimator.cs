/*
 * Drives the player's legacy Animation clips. Idle looks play at a repeating interval unless the
 * player is jumping, hit or dead. A jump turns the model; 1.4 seconds later it returns to idle,
 * faces a second direction, and restarts the camera's updating. The static get and PlayerAnimation
 * fields let other scripts play clips on the active character.
 */
using UnityEngine;
using System.Collections;

public class PlayerAnimator : MonoBehaviour {

	public static Animation PlayerAnimation;
	public static PlayerAnimator get;
	bool isJumping;
	Quaternion initialRotation;
	
	void Awake () 
	{
		get = this;
		PlayerAnimation = GetComponent<Animation> ();
		PlayerAnimation.Play("idle");
		// The repeat interval is picked once here. Random.Range with ints leaves out the top
		// value, so it is 3 or 4 seconds.
		InvokeRepeating("RandomAnimation",1,UnityEngine.Random.Range(3,5));
		initialRotation = transform.localRotation;
	}
	/// <summary>
	/// The statics point at the character shown now, so the jump clips play on it.
	/// </summary>
	void OnEnable ()
	{
		get = this;
		PlayerAnimation = GetComponent<Animation> ();
	}
	public void PlayHit () {
		PlayerAnimation.CrossFade("hit");
	}
	public void RandomAnimation () {
		if (isJumping)
			return;
		
		if (PlayerMover.Hit || PlayerMover.isDead)
			return;
		
		int rand = UnityEngine.Random.Range(0,4);
		if (rand == 0)
			PlayerAnimation.CrossFade("idle");
		else if (rand == 1)
			PlayerAnimation.CrossFade("lookLeft");
		else if (rand == 2)
			PlayerAnimation.CrossFade("lookRight");     
        else if (rand == 3)
            PlayerAnimation.CrossFade("faceCamera");
	}
	public void Jump () {
        
        transform.localRotation = Quaternion.Euler(new Vector3(0, 240.3266f, 0));
		isJumping = true;
		StartCoroutine(DoneJumpingSet());
	}
	IEnumerator DoneJumpingSet () {		
		yield return new WaitForSeconds (1.4f);
		PlayerAnimation.Play("idle");
		isJumping = false;	

        transform.localRotation = Quaternion.Euler(new Vector3(0, 331.4497f, 0));

        Camera.main.GetComponent<CameraMover>().StartUpdating();
	}
	public void JumpUpAnimation () {
		// Stopping first makes jump up start at once rather than blending in the way the CrossFade
		// calls do.
		PlayerAnimation.Stop();
		PlayerAnimation.Play("jump up");
	}
	public void JumpDownAnimation () {
		PlayerAnimation.CrossFade("jump down");
	}
}
