/*
 * Sets Gameplay.jumpSuccess after this trigger has touched a "Base"-tagged collider for more than
 * 0.25 seconds, counting only while Gameplay.collided and Gameplay.readyToJump are both false.
 */
using UnityEngine;

public class pointDetection : MonoBehaviour {
    private float timer;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Leaving the trigger does not reset timer, so partial contact time carries over to the next
    /// touch.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Base")
        {
            if (!Gameplay.collided && !Gameplay.readyToJump)
            {
                timer += Time.deltaTime;
                if (timer > 0.25f)
                {
                    Gameplay.jumpSuccess = true;
                    timer = 0;
                }

            }
            else
            {
                timer = 0;
            }
        }
        
    }

}
