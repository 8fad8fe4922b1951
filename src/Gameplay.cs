/*
 * Runs one round of a hold-to-crouch, release-to-jump flipping game. While the mouse button is
 * held, Update lowers the body; on release it pushes the body up with a force set by how far it
 * crouched, then spins it while airborne and scores upright landings by total rotation. Round
 * state sits in public static flags that Update polls every frame. A bad landing or a fall breaks
 * the body into loose rigid bodies through FallApart. RoundEnd then saves the score and currency,
 * and Shrink starts a timer that shows the end-of-round buttons, sometimes after an interstitial
 * ad. RoundReset rebuilds the body with PutBackTogether and clears per-round values before it sets
 * gameOn.
 */
using UnityEngine;
using GooglePlayGames;


public class Gameplay : MonoBehaviour {

	public GameObject mainCamera;

	public GameObject replayButton;
	public GameObject backButton;
	public GameObject GameMusicPlayer;
	public GameObject scoreVisible;
	public GameObject highScoreVisible;

	public GameObject charCore;
	public GameObject charCollider;
	public GameObject charArmL;
	public Collider charArmLCollider;
	public GameObject charArmR;
	public Collider charArmRCollider;
	public GameObject charHead;
	public Collider charHeadCollider;
	public GameObject charLegL;
	public Collider charLegLCollider;
	public GameObject charLegR;
	public Collider charLegRCollider;
	public GameObject charCore2;
	public Collider charCore2Collider;
	public GameObject successStars;

	public GameObject sweatDropL;
	public GameObject sweatDropR;

	public TextMesh playerScoreText;
	public TextMesh playerHighScoreText;

	/// <summary>
	/// Update calls RoundReset on any frame where goButtonActivated or fromMain2 is true.
	/// RoundReset clears goButtonActivated itself.
	/// </summary>
	public static bool goButtonActivated;
	public static bool fromMain2;
	public static bool gameOn;
	public static bool collided;
	public static bool doubleCheck;
	public static bool backToMainCheck;
	
	public static int playerScore;
	public static int playerBestScore;

	/// <summary>
	/// Starts true so that the first crouch is armed even before any landing.
	/// </summary>
	public static bool readyToJump = true;

	public static bool readyToSpin;
	public static bool jumpSuccess;
	public static bool jumpFail;
	public static bool crouching;

	/// <summary>
	/// Set false while the button is held and true right after a launch. A button release only
	/// launches when it is false, so one press gives one jump. RoundReset sets it true, so the
	/// click that starts a round cannot launch the body.
	/// </summary>
	private bool delayer;
	/// <summary>
	/// Lets RoundEnd run once per collision. RoundReset arms it again.
	/// </summary>
	private bool doItOnce = true;
	
	private float successTimer;

	/// <summary>
	/// Seconds since Shrink started the end-of-round timer.
	/// </summary>
	private float timedButtons;
	private bool timedButtonsOn;
	
	/// <summary>
	/// Distance the core moves down per frame of crouch, also added to crouched. RoundReset sets it
	/// to 0.03, and each one-flip or two-flip landing raises it by 0.001 or 0.002.
	/// </summary>
	public float crouchSpeed;
	public float spinSpeed;
	/// <summary>
	/// Lowest local y of the core while crouching. The check is &gt;=, so the last step can go one
	/// crouchSpeed below it.
	/// </summary>
	public float crouchMax;
	
	/// <summary>
	/// Sum of crouch steps, which sets the launch force as crouched*170. For example, 20 frames at
	/// 0.03 give 0.6 and a force of 102.
	/// </summary>
	private float crouched;
	/// <summary>
	/// Total degrees turned since the launch. It grows by spinSpeed each frame while readyToSpin
	/// holds.
	/// </summary>
	private float spun;

	public SpriteRenderer hat;
	public Sprite[] hats;

	private bool crouchSound;

	/// <summary>
	/// Double flips landed this round. Five unlock the double-flip rewards in AchievementCheck.
	/// </summary>
	private float doubleFlipAchieve;

	private GoogleMobileAds.Api.InterstitialAd interstitial;
	/// <summary>
	/// Seconds the button reveal has waited for an ad. interstitialGo is set at 1.5 s and cleared
	/// after this returns to 0.
	/// </summary>
	private float delayForAd;
	private bool interstitialGo;
	private bool timedButtonsAdDelay;

	/// <summary>
	/// Seconds spent tilted inside either one-foot window in Update.
	/// </summary>
	private float oneFootTimer;

	public GameObject rainbow;
	public GameObject explode;
	public GameObject explode2;
	public GameObject upVote;
	public GameObject downVote;
	public GameObject batCape;

	public GameObject punkish;
	public GameObject bones;
	public GameObject lasers;

	public SpriteRenderer charS08;
	public Sprite[] charS08Hats;
	public GameObject charS08particle;
	public GameObject charS08liftoff;
	
	public TextMesh jumpPointsText;
	public GameObject jumpPointsVisible;


	/// <summary>
	/// Sets the hat sprite by using SaveManager.charHat as an index into hats, so charHat must be a
	/// valid index. It then tints every body part with GUIManager.currentColor.
	/// </summary>
	void SetColor()
	{
		hat.sprite = hats[SaveManager.charHat];
	
		charArmL.GetComponent<SpriteRenderer>().color = GUIManager.currentColor;
	
		charArmR.GetComponent<SpriteRenderer>().color = GUIManager.currentColor;
	
		charCore.GetComponent<SpriteRenderer>().color = GUIManager.currentColor;
		charCore2.GetComponent<SpriteRenderer>().color = GUIManager.currentColor;
	
		charHead.GetComponent<SpriteRenderer>().color = GUIManager.currentColor;
	
		charLegL.GetComponent<SpriteRenderer>().color = GUIManager.currentColor;
	
		charLegR.GetComponent<SpriteRenderer>().color = GUIManager.currentColor;
	}

	/// <summary>
	/// Turns off the single collider and body that move the whole character and makes that body
	/// kinematic. Each part then gets its own gravity-driven rigidbody and collider and is
	/// unparented, so the parts scatter apart. charCore is deactivated only after its children are
	/// detached, because deactivating a parent also hides its children.
	/// </summary>
	void FallApart()
	{
		// turn off Big Collider
		charCollider.collider.enabled = false;
		charCollider.rigidbody.isKinematic = true;
		charCollider.rigidbody.useGravity = false;

		// turn on Core2			
		charCore2.rigidbody.isKinematic = false;
		charCore2.rigidbody.useGravity = true;
		charCore2Collider.gameObject.SetActive(true);
		charCore2.transform.parent = null;

		// turn on Arm L
		charArmL.rigidbody.isKinematic = false;
		charArmL.rigidbody.useGravity = true;
		charArmLCollider.gameObject.SetActive(true);
		charArmL.transform.parent = null;
	
		// turn on Arm R
		charArmR.rigidbody.isKinematic = false;
		charArmR.rigidbody.useGravity = true;
		charArmRCollider.gameObject.SetActive(true);
		charArmR.transform.parent = null;

		// turn on Leg L
		charLegL.rigidbody.isKinematic = false;
		charLegL.rigidbody.useGravity = true;
		charLegLCollider.gameObject.SetActive(true);
		charLegL.transform.parent = null;

		// turn on Leg R
		charLegR.rigidbody.isKinematic = false;
		charLegR.rigidbody.useGravity = true;
		charLegRCollider.gameObject.SetActive(true);
		charLegR.transform.parent = null;

		// turn on Head
		charHead.rigidbody.isKinematic = false;
		charHead.rigidbody.useGravity = true;
		charHeadCollider.gameObject.SetActive(true);
		charHead.transform.parent = null;
		
		// disable previous core
		charCore.gameObject.SetActive(false);
	}

	/// <summary>
	/// Reverses FallApart. The whole-body collider is enabled again, and each part is reparented
	/// under charCore, made kinematic, moved to local origin with zero world rotation, and its
	/// collider hidden. charCore is activated first so the parts sit under an active parent.
	/// </summary>
	void PutBackTogether()
	{
		// turn on Big Collider 
		charCollider.collider.enabled = true;
		charCollider.rigidbody.isKinematic = false;
		charCollider.rigidbody.useGravity = true;

		// turn on Core
		charCore.gameObject.SetActive(true);

		// turn off Core2
		charCore2.transform.parent = charCore.transform;
		charCore2.rigidbody.isKinematic = true;
		charCore2.rigidbody.useGravity = false;
		charCore2.transform.localPosition = new Vector3(0,0,0);
		charCore2.transform.rotation = Quaternion.Euler(0,0,0);
		charCore2Collider.gameObject.SetActive(false);
		
		// turn off Arm L
		charArmL.transform.parent = charCore.transform;
		charArmL.rigidbody.isKinematic = true;
		charArmL.rigidbody.useGravity = false;
		charArmL.transform.localPosition = new Vector3(0,0,0);
		charArmL.transform.rotation = Quaternion.Euler(0,0,0);
		charArmLCollider.gameObject.SetActive(false);
		
		// turn off Arm R
		charArmR.transform.parent = charCore.transform;
		charArmR.rigidbody.isKinematic = true;
		charArmR.rigidbody.useGravity = false;
		charArmR.transform.localPosition = new Vector3(0,0,0);
		charArmR.transform.rotation = Quaternion.Euler(0,0,0);
		charArmRCollider.gameObject.SetActive(false);
		
		// turn off Leg L
		charLegL.transform.parent = charCore.transform;
		charLegL.rigidbody.isKinematic = true;
		charLegL.rigidbody.useGravity = false;
		charLegL.transform.localPosition = new Vector3(0,0,0);
		charLegL.transform.rotation = Quaternion.Euler(0,0,0);
		charLegLCollider.gameObject.SetActive(false);
		
		// turn off Leg R
		charLegR.transform.parent = charCore.transform;
		charLegR.rigidbody.isKinematic = true;
		charLegR.rigidbody.useGravity = false;
		charLegR.transform.localPosition = new Vector3(0,0,0);
		charLegR.transform.rotation = Quaternion.Euler(0,0,0);
		charLegRCollider.gameObject.SetActive(false);
		
		// turn off Head
		charHead.transform.parent = charCore.transform;
		charHead.rigidbody.isKinematic = true;
		charHead.rigidbody.useGravity = false;
		charHead.transform.localPosition = new Vector3(0,0,0);
		charHead.transform.rotation = Quaternion.Euler(0,0,0);
		charHeadCollider.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Does nothing but start the timer that Update uses to show the end-of-round buttons.
	/// </summary>
	void Shrink()
	{
		// activate shrink timer
		timedButtonsOn = true;
	}
	
	/// <summary>
	/// An interstitial is only loaded when the purchase count for "removeads" is below 1. gameOn
	/// starts false, so input and scoring in Update stay off until RoundReset runs.
	/// </summary>
	void Start () 
	{

		if(Unibiller.GetPurchaseCount("removeads")<1)
		{
				interstitial = new GoogleMobileAds.Api.InterstitialAd("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");				
				GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder()
						.AddTestDevice("YOUR_TEST_DEVICE_ID_1")
						.AddTestDevice("YOUR_TEST_DEVICE_ID_2")
						.Build();
				interstitial.LoadAd(request);
		}

		// robot colors
		SetColor();

		// set objects to disabled
		backButton.gameObject.SetActive(false);
		scoreVisible.gameObject.SetActive(false);
		highScoreVisible.gameObject.SetActive(false);
		jumpPointsVisible.gameObject.SetActive(false);
		replayButton.gameObject.SetActive(false);
		gameOn = false;
	}

	/// <summary>
	/// Replaces interstitial with a new ad object and starts loading it. Update calls this in the
	/// frame showAd steps from 3 to 4, so a fresh ad loads partway through each cycle.
	/// </summary>
	void requestNewAd()
	{
		interstitial = new GoogleMobileAds.Api.InterstitialAd("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");	
		GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder()
				.AddTestDevice("YOUR_TEST_DEVICE_ID_1")
				.AddTestDevice("YOUR_TEST_DEVICE_ID_2")
				.Build();
		interstitial.LoadAd(request);
	}

	/// <summary>
	/// The order matters. The end-of-round timer and ad come first, then reset and end triggers,
	/// spinning, failure, one-foot checks, landing, input while gameOn, text refresh, and the
	/// return to menu.
	/// </summary>
	void Update () 
	{
		if(timedButtonsOn)
		{
			timedButtons += Time.deltaTime;
			if(timedButtons >= 0.01f)
			{
				// Without the removeads purchase, showAd counts rounds. From 0 to 8 the buttons
				// appear at once and the counter goes up; at 9 the reveal waits for the ad
				// instead. So nine rounds pass with no ad and the tenth shows one.
				if(Unibiller.GetPurchaseCount("removeads")<1)
				{

				if(SaveManager.showAd <=8 && !timedButtonsAdDelay)
				{
					backButton.gameObject.SetActive(true);
					replayButton.gameObject.SetActive(true);
					highScoreVisible.gameObject.SetActive(true);
					jumpPointsVisible.gameObject.SetActive(true);
					timedButtonsOn = false;
					timedButtons = 0;
					SaveManager.showAd++;
					SaveManager.SaveData ();
				}
				else if(SaveManager.showAd >= 9)
				{
					timedButtonsAdDelay = true;
				}
			
				if(SaveManager.showAd == 4)
				{
					requestNewAd();
				}

				// Ad delay timeline: at 1.5 s showAd is set to 0 and saved, and interstitialGo is
				// set; at 2.15 s the buttons appear and the delay values are cleared.
				if(timedButtonsAdDelay)
				{
					delayForAd+=Time.deltaTime;
					if(delayForAd >=1.5f && !interstitialGo) // AD
					{	
							SaveManager.showAd = 0;
							SaveManager.SaveData ();	
							interstitialGo = true;
					}
					if(delayForAd >= 2.15f)
					{
						backButton.gameObject.SetActive(true);
						replayButton.gameObject.SetActive(true);
						highScoreVisible.gameObject.SetActive(true);
						jumpPointsVisible.gameObject.SetActive(true);
						timedButtonsOn = false;
						timedButtons = 0;
						timedButtonsAdDelay = false;
						delayForAd = 0;
					}
				}

				}
				else
				{
					backButton.gameObject.SetActive(true);
					replayButton.gameObject.SetActive(true);
					highScoreVisible.gameObject.SetActive(true);
					jumpPointsVisible.gameObject.SetActive(true);
					timedButtonsOn = false;
					timedButtons = 0;
				}
			}
		}
		// Show is tried on each frame the ad has loaded while interstitialGo holds. The flag is
		// cleared once delayForAd has gone back to 0 at the end of the delay.
		if(interstitialGo)
		{
			if (interstitial.IsLoaded()) {
				interstitial.Show();
			}

			if(delayForAd == 0)
			{
				interstitialGo = false;
			}
		}

		if(fromMain2)
		{
			RoundReset ();
		}

		if(goButtonActivated)
		{
			RoundReset ();
		}
		
		// RoundEnd runs once per collision and stays off until RoundReset sets doItOnce again.
		if(collided && doItOnce)
		{
			RoundEnd ();
			doItOnce = false;
		}

		if(readyToSpin)
		{
			charCollider.transform.Rotate(0,0,spinSpeed);
			spun += spinSpeed;
		}
		
		// Setting collided here means this branch runs in only one frame. Because the collided
		// check above has already passed this frame, RoundEnd runs on the next frame.
		if(jumpFail && !collided)
		{
			// HAT TURNOFFS
			if(SaveManager.charHat == 38)
			{
				punkish.gameObject.SetActive (false);
				AudioManager.Instance.StopPunker();
			}
				
			// hats
			if(SaveManager.charHat == 32)
				{

				Instantiate(bones,new Vector3(charCore2.transform.position.x, charCore2.transform.position.y,charCore2.transform.position.z),Quaternion.identity);
				}

			FallApart();
			readyToSpin = false;
			readyToJump = false;
			collided = true;
			AudioManager.Instance.PlayFail();
			AchievementCheck ();
		}

		// achievement checker for easy
		if(gameOn && charCollider.transform.localEulerAngles.z >= 15 && charCollider.transform.localEulerAngles.z <= 50)
		{
			oneFootTimer+=Time.deltaTime;
			if(oneFootTimer >= 2)
			{
				Debug.Log ("DO IT");
				if(SaveManager.gPlusEnabled != 0)
				{	
					Social.ReportProgress("YOUR_ACHIEVEMENT_ID_ONE_FOOT", 100.0f, (bool success) => {	});
				}
				
				SaveManager.hatS03 = 1;
				charCollider.transform.Rotate(0,0,-1);
				oneFootTimer = 0.0f;
			}
		}
		if(gameOn && charCollider.transform.localEulerAngles.z >= 310 && charCollider.transform.localEulerAngles.z <= 345)
		{
			oneFootTimer+=Time.deltaTime;
			if(oneFootTimer >= 2)
			{
				if(SaveManager.gPlusEnabled != 0)
				{	
					Social.ReportProgress("YOUR_ACHIEVEMENT_ID_ONE_FOOT", 100.0f, (bool success) => {	});
				}				
				
				SaveManager.hatS03 = 1;
				charCollider.transform.Rotate(0,0,1);
				oneFootTimer = 0.0f;
			}
		}
	
		// The landing is only judged when jumpSuccess is set, the spin has stopped and the next
		// jump is not yet armed.
		if(jumpSuccess && !readyToJump && !readyToSpin )
		{	
			// HAT TURNOFFS
			if(SaveManager.charHat == 38)
			{
				punkish.gameObject.SetActive (false);
				AudioManager.Instance.StopPunker();
			}
			if(SaveManager.charHat == 36)
			{
				charS08.sprite = charS08Hats[0];
			}
		
			// A drag of 5 damps the body while it settles after landing. Each upright landing and
			// RoundReset put it back to 0.
			charCollider.rigidbody.drag = 5;
			// The landing is only judged after 0.25 s of this state, so the body has time to
			// settle.
			successTimer += Time.deltaTime;
			
			if(successTimer >= 0.25f && !jumpFail)
			{
				// Upright means within 10 degrees of zero, which is z in 350..360 or 0..10.
				if(charCollider.transform.localEulerAngles.z >= 350 || charCollider.transform.localEulerAngles.z <= 10)
				{								
					// spun adds up spinSpeed once per frame, so these windows are in degrees of
					// total rotation: 300..420 is one flip (360 ± 60) and 660..780 is two (720 ±
					// 60). An upright landing with spun outside both windows adds no points, yet it
					// still resets spun and the drag, plays stars and re-arms the jump.
					if(spun > 300f && spun < 420f)
					{
						playerScore += 1;
						crouchSpeed+=0.001f;
						charCollider.rigidbody.drag = 0;
						spun = 0f;
					}
					else if(spun > 660f && spun < 780f)
					{
						playerScore += 2;
						doubleFlipAchieve+=1;
						crouchSpeed+=0.002f;
						charCollider.rigidbody.drag = 0;
						spun = 0f;
					}
					else
					{
						charCollider.rigidbody.drag = 0;
						spun = 0f;
					}
							
					Instantiate(successStars,new Vector3(charCollider.transform.position.x, charCollider.transform.position.y,charCollider.transform.position.z),Quaternion.identity);
					
					// Whatever the flip count, an upright landing arms the next jump here and runs
					// the achievement checks.
					AudioManager.Instance.PlayPoint();
					successTimer = 0;
					readyToJump = true;
					jumpSuccess = false;
					oneFootTimer = 0;
					
					AchievementCheck ();
					
					if(SaveManager.gPlusEnabled != 0)
					{	
						PlayGamesPlatform.Instance.IncrementAchievement("YOUR_ACHIEVEMENT_ID_LANDINGS", 1, (bool success) => {	});				
					}
				}
			}
			
		}

		if(gameOn)
		{
			// fall failure	
			// full body
			if(charCollider.transform.position.y < -2)
			{		
				// achievement fail
				if(SaveManager.gPlusEnabled != 0)
				Social.ReportProgress("YOUR_ACHIEVEMENT_ID_FALL", 100.0f, (bool success) => {	});
				SaveManager.hatS02 = 1;
				jumpFail = true;
			}
			
			// The score text stays blank until the first point is scored.
			if(playerScore >= 1)
			{
				scoreVisible.gameObject.SetActive(true);	
				playerScoreText.text = playerScore.ToString();			
			}
			else
			{
				playerScoreText.text = " ";
			}
			
			// crouch mechanic
			if(Input.GetMouseButton(0) && readyToJump)
			{
				if(!crouchSound) 
				{
					AudioManager.Instance.PlayCrouch();
					crouchSound = true;
				}
				delayer = false;
				crouching = true;
				sweatDropL.gameObject.SetActive(true);
				sweatDropR.gameObject.SetActive(true);
				if(charCore.transform.localPosition.y >= crouchMax)
				{
					charCore.transform.localPosition = new Vector3(0f,charCore.transform.localPosition.y - crouchSpeed,0f);	
					crouched += crouchSpeed;
				}
			}
			
			// crouch release
			if(Input.GetMouseButtonUp(0) && readyToJump && delayer == false)
			{
						
				AudioManager.Instance.StopCrouch();
				AudioManager.Instance.PlaySpring();

				// HAT BLAST FX
				if(SaveManager.charHat == 31)
				{
					Instantiate(upVote,new Vector3(0,-2f,0),Quaternion.identity);
				}
				if(SaveManager.charHat == 37)
				{
					AudioManager.Instance.PlayLaser();
					Instantiate(lasers,new Vector3(-0.189f,-0.433f,0f),Quaternion.identity);
				}
				if(SaveManager.charHat == 36)
				{
					Instantiate(charS08liftoff,new Vector3(charCore2.transform.localPosition.x, charCore2.transform.localPosition.y + 0.5f,0),Quaternion.identity);
					charS08.sprite = charS08Hats[1];
				}
				if(SaveManager.charHat == 38)
				{
					AudioManager.Instance.PlayPunker();
					punkish.gameObject.SetActive(true);
				}
				
				// The core snaps back to its rest position before the force is applied.
				charCore.transform.localPosition = new Vector3(0,0,0);

				// The direction is this component's own transform.up, not the character's. The
				// size is crouched*170, and crouched is then cleared for the next press.
				charCollider.transform.rigidbody.AddForce(transform.up * (crouched*170) ); // MAIN FORCE IS HERE
				crouched = 0;
				readyToJump = false;
				readyToSpin = true;
				crouching = false;
				crouchSound = false;
				sweatDropL.gameObject.SetActive(false);
				sweatDropR.gameObject.SetActive(false);
				if(SaveManager.gPlusEnabled != 0)
				{	
					PlayGamesPlatform.Instance.IncrementAchievement("YOUR_ACHIEVEMENT_ID_JUMPS", 1, (bool success) => {	});				
				}
				delayer = true;
			}
		
			if(doubleCheck)
			{
				AchievementCheck ();
			}
		}

		// Both texts refresh every frame, even when no round is running.
		playerHighScoreText.text = SaveManager.bestScore.ToString ();

		jumpPointsText.text = SaveManager.jumpPoints.ToString () + " JP";

		// Returning to the menu rebuilds the body and hides the end-of-round UI, then sets
		// GUIManager.backFromTheGame.
		if(backToMainCheck)
		{	
			PutBackTogether();
			collided = false;
			jumpFail = false;
			highScoreVisible.gameObject.SetActive(false);
			jumpPointsVisible.gameObject.SetActive(false);
			scoreVisible.gameObject.SetActive(false);
			backButton.gameObject.SetActive(false);
			replayButton.gameObject.SetActive(false);
			backToMainCheck = false;
			GUIManager.backFromTheGame = true; 
		}
	}
	
	/// <summary>
	/// Called once per failure from Update. It starts the button timer and stops the music. If the
	/// score beats the saved best, the best score is replaced. The round's score is then added to
	/// jumpPoints, gamesPlayed goes up by one, and the data is saved.
	/// </summary>
	public void RoundEnd()
	{	
		Shrink ();	
		gameOn = false;
		GameMusicPlayer.gameObject.audio.Stop();
		scoreVisible.gameObject.SetActive(true);

		// HATS!!!!

		// TV BLAST
		if(SaveManager.charHat == 16)
		{
			AudioManager.Instance.PlayExplode();
			Instantiate(explode,new Vector3(0,-2f,0),Quaternion.identity);
		}
		// KID FACE BLAST
		if(SaveManager.charHat == 17)
		{
			AudioManager.Instance.PlayExplode2();
			Instantiate(explode2,new Vector3(0,-2f,0),Quaternion.identity);
		}
		// downvote
		if(SaveManager.charHat == 31)
		{
			Instantiate(downVote,new Vector3(0,-2f,0),Quaternion.identity);
		}
		if(SaveManager.charHat == 36)
		{
			charS08.sprite = charS08Hats[2];
		}

		playerBestScore = SaveManager.bestScore;

		if(playerScore > playerBestScore)
		{			
			SaveManager.bestScore = playerScore;
			playerBestScore = SaveManager.bestScore;
			SaveManager.SaveData ();
		}		

		// report score to G+
		if(SaveManager.gPlusEnabled != 0)
		{
			// The score sent to the leaderboard is the saved best, not this round's score.
			Social.ReportScore(SaveManager.bestScore, "YOUR_LEADERBOARD_ID_BEST_SCORE", (bool success) => {	});
		}

		// Jump Point currency add
		SaveManager.jumpPoints += playerScore;

		// Games Played Add
		SaveManager.gamesPlayed += 1;

		// save everything
		SaveManager.SaveData ();
	}
	
	/// <summary>
	/// Starts a round. It destroys every object tagged "Explode", puts the body back at its start
	/// pose, clears all jump, score and collision state, and sets the hat extras for the current
	/// charHat. gameOn is set last.
	/// </summary>
	public void RoundReset()
	{		
		GameObject[] gibs = GameObject.FindGameObjectsWithTag("Explode");		
		 
        for(var i= 0 ; i < gibs.Length ; i ++)
        {
            Destroy(gibs[i]);
        }
		
		AudioManager.Instance.StopExplode();
		charCollider.transform.localPosition = new Vector3(0,-0.539f,0);
		charCollider.transform.rotation = Quaternion.Euler(0,0,0);
		jumpFail = false;
		jumpSuccess = false;
		readyToJump = true;
		successTimer = 0;
		spun = 0;
		// Cancels the speed-ups earned by scored landings in the last round.
		crouchSpeed = 0.03f;
		charCollider.rigidbody.drag = 0;
		crouching = false;
		sweatDropL.gameObject.SetActive(false);
		sweatDropR.gameObject.SetActive(false);
		PutBackTogether ();
		// Blocks the release of the click that started the round from counting as a launch.
		delayer = true;
		charCore.gameObject.SetActive(true);
		SetColor ();
		
		doubleFlipAchieve = 0;
		oneFootTimer = 0;
		
		if(SaveManager.charHat == 34)
		{
			rainbow.gameObject.SetActive(true);
		}
		else
		{
			rainbow.gameObject.SetActive(false);
		}

		if(SaveManager.charHat == 35)
		{
			batCape.gameObject.SetActive(true);
		}
		else
		{
			batCape.gameObject.SetActive(false);
		}

		if(SaveManager.charHat == 36)
		{
			charS08particle.gameObject.SetActive (true);
		}
		else
		{
			charS08particle.gameObject.SetActive (false);
		}
		
		// Always sets the base sprite here, whatever hat is worn.
		charS08.sprite = charS08Hats[0];

		highScoreVisible.gameObject.SetActive(false);
		jumpPointsVisible.gameObject.SetActive(false);
		scoreVisible.gameObject.SetActive(false);
		backButton.gameObject.SetActive(false);
		replayButton.gameObject.SetActive(false);
		doItOnce = true;
		doubleCheck = false;
		playerScore = 0;	
		goButtonActivated = false;
		collided = false;
		if(SaveManager.musicEnabled == 1)
		{
		GameMusicPlayer.gameObject.audio.Play();
		}
		// Keeps the camera's z and puts it back at x and y zero.
		mainCamera.transform.position = new Vector3(0,0,mainCamera.transform.position.z);
		gameOn = true;
	}	

	/// <summary>
	/// When gPlusEnabled is nonzero, it reports every threshold reached so far. A score of 12, for
	/// example, reports the 1, 5 and 10 achievements at full progress. The local hat unlocks below
	/// happen either way and are saved each time their condition holds.
	/// </summary>
	public void AchievementCheck()
	{
		// achievement add
		if(SaveManager.gPlusEnabled != 0)
		{

			// achievement readouts
			
			// points   
			if(playerScore >= 1)
			{			
				Social.ReportProgress("YOUR_ACHIEVEMENT_ID_SCORE_1", 100.0f, (bool success) => {	});				
			}
			if(playerScore >= 5)
			{		
				Social.ReportProgress("YOUR_ACHIEVEMENT_ID_SCORE_5", 100.0f, (bool success) => {	});			
			}
			if(playerScore >= 10)
			{		
				Social.ReportProgress("YOUR_ACHIEVEMENT_ID_SCORE_10", 100.0f, (bool success) => {	});				
			}
			if(playerScore >= 15)
			{		
				Social.ReportProgress("YOUR_ACHIEVEMENT_ID_SCORE_15", 100.0f, (bool success) => {	});			
			}
			if(playerScore >= 20)
			{		
				Social.ReportProgress("YOUR_ACHIEVEMENT_ID_SCORE_20", 100.0f, (bool success) => {	});				
			}
			if(playerScore >= 25)
			{		
				Social.ReportProgress("YOUR_ACHIEVEMENT_ID_SCORE_25", 100.0f, (bool success) => {	});			
			}

			// double flips
			if(doubleFlipAchieve >= 5)
			{	
				Social.ReportProgress("YOUR_ACHIEVEMENT_ID_DOUBLE_FLIPS", 100.0f, (bool success) => {	});	
			}
			// doubleCheck is cleared here only inside the enabled branch. RoundReset is the only
			// other place in this class that clears it.
			doubleCheck = false;
			
			PlayGamesPlatform.Instance.IncrementAchievement("YOUR_ACHIEVEMENT_ID_CHECKS", 1, (bool success) => {	});

			// games played
			if(SaveManager.gamesPlayed >= 100)
			{	
				Social.ReportProgress("YOUR_ACHIEVEMENT_ID_GAMES_100", 100.0f, (bool success) => {	});	
			}
			if(SaveManager.gamesPlayed >= 250)
			{	
				Social.ReportProgress("YOUR_ACHIEVEMENT_ID_GAMES_250", 100.0f, (bool success) => {	});	
			}

		}

		// double flips
		if(doubleFlipAchieve >= 5)
		{	
			SaveManager.hatS01 = 1;
			SaveManager.SaveData ();
		}

		// games played
		if(SaveManager.gamesPlayed >= 100)
		{	
			SaveManager.hatS05 = 1;
			SaveManager.SaveData ();
		}
		if(SaveManager.gamesPlayed >= 250)
		{	
			SaveManager.hatS04 = 1;
			SaveManager.SaveData ();
		}
	}
}
