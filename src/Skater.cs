/*
 * Runs the skateboarder each frame. It reads the SkaterInput fields, changes playerSpeed, turns
 * the rig, and moves the CharacterController using a blend of gravity and a pull along the slope.
 * A downward raycast aligns the rig to the ground. Tricks start coroutines on SkaterAnimation, and
 * this class polls that component's isDoingATrick flag to see when a trick starts and ends. When
 * the skater is steep enough, fast enough, and over layer 8, halfPipeUp switches on and the skater
 * goes straight up and falls back. Landings are scored into score and tricksString (which UIHelper
 * shows), or they end in Fall, which freezes Update for two seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Skater : MonoBehaviour {
	
	public int playerRotationSpeed = 90;
	public int inAirRotationMultiplier = 2;
	public float pushPower = 3.5f;
	public int maxSpeed = 12;
	public float decelerationAmount = 0.1f;
	/// <summary>
	/// The magnitude (7 by default) is used three ways: as downward pull, as the strength of the
	/// slope pull, and as the per-second speed loss while going up the half pipe.
	/// </summary>
	public Vector3 gravity = new Vector3(0, -7, 0);
	public Transform barToSpin;
	public Transform deckToSpin;
	public Trick ollieTrick;
	public Trick halfPipeTrick;
	public Trick oneEightyTrick;
	public Trick noHander;
	public Trick noFooter;
	public AudioClip skatingLoopSound;
	public AudioClip pedalSound;
	public AudioClip ollieSound;
	public AudioClip fallSound;
	public AudioClip hitSound;
	public AudioClip pipeUp;
	public AudioClip pipeDown;
	public Transform skater;
	/// <summary>
	/// Set by each trick and cleared again by ResetTrickString 1.5 seconds later.
	/// </summary>
	public string tricksString;
	public int score;

	[HideInInspector]
	public bool hasFallen;

	[HideInInspector]
	public bool halfPipeUp;

	[HideInInspector]
	public float playerSpeed;

	/// <summary>
	/// Dot of world up with the ground-aligned forward: 0 on level ground, near 1 facing straight
	/// up a wall. It uses playerForward from the previous frame's RotateToNormal.
	/// </summary>
	private float dotAngle;
	private CharacterController skaterController;
	private Transform myTrans;
	/// <summary>
	/// Layer of whatever the downward ray last hit; it keeps its old value on frames where the ray
	/// misses.
	/// </summary>
	private int raycastHitLayer;
	private Vector3 playerForward;
	private Vector3 playerRight;
	private Quaternion targetRot;
	private AudioSource skateLoopAudioSound;
	private AudioSource trickAudio;
	/// <summary>
	/// Sums the absolute degrees the skater child has spun in the air, and is reset whenever an air
	/// phase begins.
	/// </summary>
	private float pipeRotation;
	private float vertOrigRot;
    private SkaterInput input;
    private SkaterAnimation skaterAnimation;

    /// <summary>
    /// True while an animation trick that began outside the half pipe is running; CheckForTrick
    /// sets and clears it.
    /// </summary>
    private bool trickUp;
	
	public void Start () {
        skaterAnimation = GetComponent<SkaterAnimation>();
        input = GetComponent<SkaterInput>();
        skaterController = GetComponent<CharacterController>();
		myTrans = transform;
		playerForward = myTrans.forward;
		// Two runtime sources: this looping one has its volume driven from Update, and trickAudio
		// plays one-shot effects.
		skateLoopAudioSound = gameObject.AddComponent<AudioSource>();
		skateLoopAudioSound.playOnAwake = false;
		skateLoopAudioSound.clip = skatingLoopSound;
		skateLoopAudioSound.volume = 0;
		skateLoopAudioSound.loop = true;
		trickAudio = gameObject.AddComponent<AudioSource>();
	}
	
	public void Update() {
		
		// While fallen, nothing moves, not even by gravity, until ResetAfterFall clears the flag.
		if(hasFallen) {
			playerSpeed = 0;
			return;
		}
		
		// A trick button pressed after the trick animation has ended, but before CheckForTrick
		// clears trickUp, counts as a fall, and that landing is never scored.
		if (trickUp && !skaterAnimation.IsDoingATrick() && input.IsButtonPressed()) {
			trickUp = false;
            Fall(); 
			return;
		}

        dotAngle = Vector3.Dot(Vector3.up, playerForward);
		
		if (skaterController.isGrounded && input.verticalInput > 0) {
			SpeedUp();
		}
		
		if (skaterController.isGrounded && input.verticalInput < 0) {
			SlowDown();
		}

		//idle animation
		if (skaterController.isGrounded && input.verticalInput == 0)
		{
            skaterAnimation.SetVerticalAnimation(0);
		}

		// Absolute value, so uphill and downhill slopes feed the same duck parameter.
		skaterAnimation.SetDuckAnimation(Mathf.Abs(dotAngle));
		
		//Do a trick
		if (input.ollieButtonDown && !skaterAnimation.IsDoingATrick()) {
            skaterAnimation.SetOllieDown();
		}
		if (input.ollieButtonUp && !skaterAnimation.IsDoingATrick()) {
			Ollie();
		}

		if (input.noHander && !skaterAnimation.IsDoingATrick()) {
			NoHander();
		}
		if (input.noFooter && !skaterAnimation.IsDoingATrick()) {
			NoFooter();
		}

		//middle key
		if (input.barSpin && (skaterAnimation.IsDoingATrick() || halfPipeUp)) {
			barToSpin.Rotate(Vector3.up * Time.deltaTime * 1000);
            if (!tricksString.Contains("Bar"))
                tricksString += " * Barspin * ";
			score+=3;
		}
		else {
			barToSpin.localEulerAngles = Vector3.zero;
		}

		//left key
		if (input.deckSpin && (skaterAnimation.IsDoingATrick() || halfPipeUp)) {
			deckToSpin.Rotate(Vector3.up * Time.deltaTime * 500);
            if (!tricksString.Contains("Tail"))
			    tricksString += " * Tailwhip * ";
			score+=3;
		}
		else {
			deckToSpin.localEulerAngles = Vector3.zero;
		}

		//Sounds
		if (halfPipeUp) {
			skateLoopAudioSound.volume = 0;
		}
		else {
			skateLoopAudioSound.volume = 1;	
		}


		//Rotation player to left / right
		float horizontal = input.horizontalInput;
        skaterAnimation.SetHorizontalAnimation(horizontal);

        // On the ground the whole rig turns. In the air only the skater child turns, at 90 × 2 =
        // 180 degrees per second at full input, and pipeRotation records the spin for the landing
        // check.
        if (!halfPipeUp && !trickUp) {
			myTrans.Rotate( 0, horizontal * playerRotationSpeed * Time.deltaTime, 0);
		}
		else {
			float amountToRotate = horizontal * playerRotationSpeed * inAirRotationMultiplier * Time.deltaTime;
			pipeRotation += Mathf.Abs(amountToRotate);
			skater.Rotate( 0, amountToRotate, 0);
		}
		
		Vector3 moveDirection = myTrans.forward * playerSpeed;
		
		// Rotate normal if it reaches X degrees and boost the player's speed
		float angle = Vector3.Dot(Vector3.up, myTrans.forward);
		// Weighted by |angle|. On level ground the result is pure gravity; on a vertical face it
		// is the full gravity magnitude along -forward × sign. For example, at angle 0.5 it is
		// halfway between the two, and facing uphill pushes backward.
		moveDirection += Vector3.Lerp(gravity, -myTrans.forward * gravity.magnitude * Mathf.Sign(angle), Mathf.Clamp(Mathf.Abs(angle), 0, 1));

		// Performs this frame's only Move. It runs before CheckForTrick, so a trick that starts on
		// the frame the skater enters the half pipe is not tracked as trickUp.
		CheckForHalfPipe(moveDirection);
		CheckForTrick();
		
		// Normalize, slerp and stuff to make the player align with the terrain normal
		RotateToNormal();
		// Eases toward targetRot instead of snapping to it. targetRot changes only when grounded,
		// so in the air the rig keeps heading toward the last ground orientation.
		myTrans.rotation = Quaternion.Slerp(myTrans.rotation, targetRot, Time.deltaTime * 2);
		
		
		//Sound of skater
		
		if (skaterController.isGrounded && !skaterAnimation.IsDoingATrick())
		{
			// A squared magnitude above 10 means real velocity is over about 3.16 units per
			// second. This can include slope pull while playerSpeed itself is near zero, which is
			// snapped to 0 here.
			if (skaterController.velocity.sqrMagnitude > 10)
			{
				skateLoopAudioSound.volume = 0.75f;
				if (Mathf.Abs(playerSpeed) <= 0.4f) {
					playerSpeed = 0;
					skateLoopAudioSound.Stop();
				}
			}
			else 
			{
				skateLoopAudioSound.volume = 0;
			}
		}
		else 
		{
			skateLoopAudioSound.volume = 0;
		}
		
		
		// Caps only the positive side; the negative speed left by a half pipe flip is not clamped
		// here.
		if (playerSpeed > maxSpeed) {
			playerSpeed = maxSpeed;
		}
	}

	/// <summary>
	/// Finds the moments isDoingATrick turns on and off outside the half pipe. On landing, |dot|
	/// below 0.6 (the child turned roughly 53 to 127 degrees off) is a fall, while backwards counts
	/// as clean. If the spin beats the threshold, it scores with multiplier
	/// round(pipeRotation/180): for 350 degrees that is round(1.94) = 2, shown as "360" for points
	/// × 2.
	/// </summary>
	private void CheckForTrick() {
        if (skaterAnimation.IsDoingATrick() && !halfPipeUp && !trickUp) {
			trickUp = true;
			pipeRotation = 0;
		}
		if (trickUp && !skaterAnimation.IsDoingATrick()) {		
			trickUp = false;
			
			float angleDif = Vector3.Dot(myTrans.forward, skater.forward);
			
			if (Mathf.Abs(angleDif) < 0.6f) {
				Fall();
			}
			else if (pipeRotation > oneEightyTrick.rotation.z * oneEightyTrick.dotAngle) {
				
				float multiplyer = Mathf.Round(pipeRotation/180);
				int newScore = (int)(oneEightyTrick.points * multiplyer);
				score += newScore;
				tricksString = oneEightyTrick.trickText + " " + 180 * multiplyer + " --  " + newScore + " points!!!";
			}
			
			//Reset Skater forward to be the same as the player;
			skater.forward = myTrans.forward;
			
			StartCoroutine (ResetTrickString ());
		}
	}
	
	/// <summary>
	/// Entry needs speed above 0.65 × maxSpeed (7.8 at the default 12). While up, the move is
	/// replaced by straight up at twice the speed, with speed dropping 7 per second. Starting at
	/// 10, speed hits zero after about 1.43 seconds and then goes negative, so the skater comes
	/// down.
	/// </summary>
	private void CheckForHalfPipe(Vector3 moveDirection) {
		if ( dotAngle >= halfPipeTrick.dotAngle && playerSpeed > maxSpeed * 0.65f && !halfPipeUp  
			 && raycastHitLayer == 8) {
			halfPipeUp = true;
			pipeRotation = 0;
			tricksString = halfPipeTrick.trickText;
			trickAudio.PlayOneShot(pipeUp);
		}
		if (halfPipeUp) {
			moveDirection = Vector3.up * playerSpeed * 2;
			playerSpeed -= Time.deltaTime * gravity.magnitude;
		}
		
		
		skaterController.Move (moveDirection * Time.deltaTime);
		
		// Grounded is read right after Move. The landing speed is negative, for example -10, so
		// flipping forward and negating it sends the skater off at +10 in the new direction; the
		// landing is then judged exactly as in CheckForTrick.
		if (halfPipeUp && skaterController.isGrounded) {
			trickAudio.PlayOneShot(pipeDown);
			halfPipeUp = false;
			//Turn the player around
			myTrans.forward = -myTrans.forward;
			playerSpeed *= -1;
			
			float angleDif = Vector3.Dot(myTrans.forward, skater.forward);
			
			if (Mathf.Abs(angleDif) < 0.6f) {
				Fall();
			}
			else if (pipeRotation > oneEightyTrick.rotation.z * oneEightyTrick.dotAngle) {
				float multiplyer = Mathf.Round(pipeRotation/180);
				
				int newScore = (int)(oneEightyTrick.points * multiplyer);
				score += newScore;
				tricksString = oneEightyTrick.trickText + " " + 180 * multiplyer + " --  " + newScore + " points!!!";
			}
			
			//Reset Skater forward to be the same as the player;
			skater.forward = myTrans.forward;
			
			StartCoroutine (ResetTrickString ());
		}
	}
	
	//Cool, you fell!
	private void Fall() {
		skater.forward = myTrans.forward;
		hasFallen = true;
		skateLoopAudioSound.Stop();
		trickAudio.PlayOneShot(fallSound);
        skaterAnimation.SetFall();
		StartCoroutine (iResetAfterFall());
	}
	
	/// <summary>
	/// Points are added on release, not on landing; the sound is skipped in the half pipe.
	/// </summary>
	private void Ollie() {
		int newScore = ollieTrick.points;
		score += newScore;
		tricksString = ollieTrick.trickText + " " + newScore;
		skaterAnimation.StartCoroutine (skaterAnimation.DoOllie());
		if (!halfPipeUp) {		
			trickAudio.PlayOneShot(ollieSound);
		}
		StartCoroutine (ResetTrickString ());
	}
	
	/// <summary>
	/// Driven by a held button, so this guard stops a restart every frame. Points double in the
	/// half pipe: a trick worth 5 gives 10.
	/// </summary>
	private void NoHander() {
		if(skaterAnimation.IsDoingATrick()) {
			return;
		}
		int newScore = noHander.points;
		if (halfPipeUp) {
			newScore *= 2;
		}
		score += newScore;
		tricksString = noHander.trickText + " " + newScore + " points!";
		skaterAnimation.StartCoroutine(skaterAnimation.DoNoHander() );
		if (!halfPipeUp) {		
			trickAudio.PlayOneShot(ollieSound);
		}
		StartCoroutine (ResetTrickString ());
	}
	
	private void NoFooter() {
		if(skaterAnimation.IsDoingATrick()) {
			return;
		}
		int newScore = noFooter.points;
		if (halfPipeUp) {
			newScore *= 2;
		}
		score += newScore;
		tricksString = noFooter.trickText + " " + newScore + " points!";
		skaterAnimation.StartCoroutine(skaterAnimation.DoNoFooter() );
		if (!halfPipeUp) {		
			trickAudio.PlayOneShot(ollieSound);
		}
		StartCoroutine (ResetTrickString ());
	}
	
	/// <summary>
	/// Adds pushPower on every frame forward is held, not scaled by time, so from 0 it reaches the
	/// default cap of 12 in 4 frames. The push animation plays only when eulerAngles.z (a value
	/// from 0 to 360) is under 20.
	/// </summary>
	private void SpeedUp() {
		if(skaterAnimation.IsDoingATrick()) {
			return;
		}
		if(myTrans.eulerAngles.z < 20) {
            skaterAnimation.SetVerticalAnimation(input.verticalInput);
		}
		else {
            skaterAnimation.SetVerticalAnimation(0);
		}
		
		playerSpeed += pushPower;
		playerSpeed = Mathf.Min(playerSpeed, maxSpeed);
			
		if (!skateLoopAudioSound.isPlaying) {
			skateLoopAudioSound.Play();	
		}
	}
	
	/// <summary>
	/// Proportional decay, speed × (1 - 0.1 × deltaTime): from 12 at 60 frames per second it loses
	/// 0.02 per frame, so it never reaches zero by itself.
	/// </summary>
	private void SlowDown() {
		if(skaterAnimation.IsDoingATrick()) {
			return;
		}
		playerSpeed -= decelerationAmount * Time.deltaTime * playerSpeed;
		if (!skateLoopAudioSound.isPlaying) {
			skateLoopAudioSound.Play();	
		}
	}
	
	//Resets the Player's postion etc after falling
	public void ResetAfterFall() {
		hasFallen = false;
        skaterAnimation.SetFallReset();
	}
	
	IEnumerator iResetAfterFall () {
		yield return new WaitForSeconds (2);
		ResetAfterFall();
	}
	
	/// <summary>
	/// Casts a ray from 1 unit above the position, 120 units down. The two cross products project
	/// forward onto the surface plane, giving a forward that lies along the ground. A miss leaves
	/// targetRot, playerForward and the layer unchanged.
	/// </summary>
	private void RotateToNormal() {
		Ray r = new Ray(myTrans.position + Vector3.up, -Vector3.up);
		RaycastHit hit = new RaycastHit();
		
		if (Physics.Raycast (r, out hit, 120)) {
			playerRight = Vector3.Cross(hit.normal, myTrans.forward);
			playerForward = Vector3.Cross(playerRight, hit.normal);
			
			if (skaterController.isGrounded) {
				targetRot = Quaternion.LookRotation(playerForward, hit.normal);
			}
			
			raycastHitLayer = hit.transform.gameObject.layer;
		}		
	}
	
	/// <summary>
	/// Each call runs its own timer, so text set less than 1.5 seconds after an earlier call is
	/// cleared by that earlier timer.
	/// </summary>
	IEnumerator ResetTrickString () {
		yield return new WaitForSeconds (1.5f);
		tricksString = "";
	}
}
