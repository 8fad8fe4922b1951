/*
 * Switches the arm between two poses driven by Gameplay flags. readyToJump restores a zero
 * rotation and position and sets up.
 */
using UnityEngine;

public class armsUP : MonoBehaviour {
    public GameObject arm;
    private bool up;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // The up flag applies the flipped, raised pose once per jump cycle. readyToJump is checked
        // afterwards, so it wins if both flags are set.
        if (Gameplay.readyToSpin && up)
        {
            arm.transform.localRotation = Quaternion.Euler(180, 0, 0);
            arm.transform.localPosition = new Vector3(0, 1, 0);
            up = false;
        }

        if (Gameplay.readyToJump)
        {
            arm.transform.localRotation = Quaternion.Euler(0, 0, 0);
            arm.transform.localPosition = new Vector3(0, 0, 0);
            up = true;
            
        }
	}
}
