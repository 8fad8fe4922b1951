using UnityEngine;

public class coreDetection : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Any trigger entry ends readyToSpin unless already collided. The other collider is not
    /// checked.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (!Gameplay.collided)
        {
            Gameplay.readyToSpin = false;
        }
    }
}
