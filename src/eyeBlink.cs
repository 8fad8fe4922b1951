/*
 * Blinks by swapping sprites. eyeChoice[0] is shown at rest, and eyeChoice[1] is shown during a
 * blink and whenever Gameplay.collided or Gameplay.crouching is true.
 */
using UnityEngine;

public class eyeBlink : MonoBehaviour {
    public SpriteRenderer eyes;
    public Sprite[] eyeChoice;
    private float blinkTimer;
    private bool blinked;
	// Use this for initialization
	void Start () {
        eyes.sprite = eyeChoice[0];
        

	}
	
	// Update is called once per frame
	void Update () {
        if (!Gameplay.collided && !Gameplay.crouching)
        {
            blinkTimer += Time.deltaTime;


            // The threshold is drawn anew every frame between 2.25 and 4 seconds. The sprite stays
            // swapped for 0.15 seconds after the timer resets.
            if (blinkTimer > Random.Range(2.25f,4.0f))
            {
                eyes.sprite = eyeChoice[1];
                blinked = true;
                blinkTimer = 0;
            }
            if (blinked && blinkTimer > 0.15f)
            {
                eyes.sprite = eyeChoice[0];
                blinked = false;
                blinkTimer = 0;
            }
        }
        else
        {
            eyes.sprite = eyeChoice[1];
            // A timer of 5 exceeds the largest threshold of 4, so once both flags clear,
            // eyeChoice[1] stays about 0.15 seconds longer before reverting.
            blinkTimer = 5;
        }
	}
}
