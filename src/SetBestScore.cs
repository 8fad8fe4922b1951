using UnityEngine;

public class SetBestScore : MonoBehaviour {
    public TextMesh bestScoreText;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Refreshed every frame, so any change to bestScore shows without a callback.
        bestScoreText.text = SaveManager.bestScore.ToString();
	}
}
