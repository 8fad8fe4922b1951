using UnityEngine;

public class destroyAfter : MonoBehaviour {
    private float timer;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Destroys its object about two seconds after it starts updating.
        timer += Time.deltaTime;
        if (timer > 2.0f)
        {
            Destroy(gameObject);
        }
	}
}
