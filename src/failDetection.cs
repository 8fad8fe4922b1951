using UnityEngine;

public class failDetection : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Any trigger entry marks the jump failed unless already collided. The flag is never cleared
    /// here.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (!Gameplay.collided)
        {
            Gameplay.jumpFail = true;
        }
    }
}
