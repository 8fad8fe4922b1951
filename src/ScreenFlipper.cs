/*
 * Launches a decorative spinning sprite. In Start it picks a random sprite, mostly from
 * screenFlippers and rarely from screenFlippersSpecial, and pushes the rigidbody upward and
 * sideways. Each frame it rotates the sprite and destroys this GameObject once it falls below
 * local y -5 or Gameplay.gameOn is true.
 */
using UnityEngine;

public class ScreenFlipper : MonoBehaviour {
    public SpriteRenderer screenFlipper;
    public Sprite[] screenFlippers;
    public Sprite[] screenFlippersSpecial;
    public GameObject rainbow;
    private float randomChoice;
    private float randomSpeed;
    private float randomDirection;

	// Use this for initialization
	void Start () {
        // Integer Random.Range excludes its maximum, so this gives 0 to 999. Values up to 990 are
        // 991 of 1000 outcomes, leaving about 0.9% for the special set.
        randomChoice = Random.Range(0, 1000);
        randomSpeed = Random.Range(1.0f, 5.0f);
        randomDirection = Random.Range(0, 100);
        
        if (randomChoice <= 990)
        {
            screenFlipper.sprite = screenFlippers[Random.Range(0, screenFlippers.Length)];
        }
        else {
            screenFlipper.sprite = screenFlippersSpecial[Random.Range(0, screenFlippersSpecial.Length)];
        }
        // The special array needs at least two entries, because index 1 is read even when a normal
        // sprite was chosen.
        if (screenFlipper.sprite == screenFlippersSpecial[1])
        {
            rainbow.gameObject.SetActive(true);
        }
        screenFlipper.transform.rigidbody.AddForce(transform.up * Random.Range(225, 315));
        // randomDirection runs from 0 to 99, so 51 of 100 outcomes push right and the rest use a
        // negative magnitude.
        if (randomDirection <= 50)
        {
            screenFlipper.transform.rigidbody.AddForce(transform.right * Random.Range(1, 50));
        }
        else
        {
            screenFlipper.transform.rigidbody.AddForce(transform.right * Random.Range(-1, -50));
        }
	}
	
	// Update is called once per frame
	void Update () {
        // Rotates 1 to 5 degrees per frame, so the spin speed depends on the frame rate.
        screenFlipper.transform.Rotate(0, 0, randomSpeed);

        if (screenFlipper.transform.localPosition.y < -5)
        {
            Destroy(gameObject);
        }
        if (Gameplay.gameOn)
        {
            Destroy(gameObject);
        }
	}
}
