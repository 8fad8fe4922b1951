/*
 * Keeps a character menu in step with static save state. Each frame it shows the saved hat sprite
 * and applies the saved color to a logo renderer. When another script sets the static refreshHats
 * flag, it rebuilds the hat slot display once. The rebuild first copies five hat values into slot
 * flags, then toggles each slot's pair of objects, updates the jump point label, and hides two
 * text objects when all eight slot flags are 1.
 */
using UnityEngine;

public class CharacterMenu : MonoBehaviour {

	public static bool setColor;

	/// <summary>
	/// Indexed by SaveManager.charColor every frame, so it needs an entry for every saved color
	/// index.
	/// </summary>
	public Color[] charColor;
	public SpriteRenderer hat;

	public GameObject logoChar;

	public static bool refreshHats;
	public static bool setHat = false;

	public Sprite[] hats;

	/// <summary>
	/// Each slot array needs at least two objects: index 0 shows while the slot value is 0, and
	/// index 1 shows otherwise.
	/// </summary>
	public GameObject[] hatS01;
	public GameObject[] hatS02;
	public GameObject[] hatS03;
	public GameObject[] hatS04;
	public GameObject[] hatS05;
	public GameObject[] hatS06;
	public GameObject[] hatS07;
	public GameObject[] hatS08;

	public GameObject	textOFF;
	public GameObject	textOFF2;


	public TextMesh jumpPointsText;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{

		hat.sprite = hats[SaveManager.charHat];
		// GUIManager.currentColor is static, so setting it here shares the selected color with
		// other scripts.
		GUIManager.currentColor = charColor[SaveManager.charColor];
		logoChar.GetComponent<SpriteRenderer>().color = GUIManager.currentColor;
		 
		if(refreshHats)
		{
			RefreshHats();
			// Cleared after the rebuild so it runs once per request rather than every frame.
			refreshHats=false;
		}
	}

	public void RefreshHats()
	{
		// A hat value of 1 sets its slot flag and is reset to 0, so a later rebuild does not
		// repeat it; hatS06 to hatS08 get no such step.
		if(SaveManager.hat09 == 1)
		{
			SaveManager.hatS01 = 1;
			SaveManager.hat09 = 0;

		}
		if(SaveManager.hat10 == 1)
		{
			SaveManager.hatS02 = 1;
			SaveManager.hat10 = 0;
		}
		if(SaveManager.hat15 == 1)
		{
			SaveManager.hatS03 = 1;
			SaveManager.hat15 = 0;
		}
		if(SaveManager.hat18 == 1)
		{
			SaveManager.hatS04 = 1;
			SaveManager.hat18 = 0;
		}
		if(SaveManager.hat22 == 1)
		{
			SaveManager.hatS05 = 1;
			SaveManager.hat22 = 0;
		}

		// Any nonzero slot value selects the second object here, while the final check below needs
		// exactly 1.
		if(SaveManager.hatS01 == 0)
		{
			hatS01[0].gameObject.SetActive(true);
			hatS01[1].gameObject.SetActive(false);
		}
		else
		{
			hatS01[0].gameObject.SetActive(false);
			hatS01[1].gameObject.SetActive(true);
		}
		if(SaveManager.hatS02 == 0)
		{
			hatS02[0].gameObject.SetActive(true);
			hatS02[1].gameObject.SetActive(false);
		}
		else
		{
			hatS02[0].gameObject.SetActive(false);
			hatS02[1].gameObject.SetActive(true);
		}

		if(SaveManager.hatS03 == 0)
		{
			hatS03[0].gameObject.SetActive(true);
			hatS03[1].gameObject.SetActive(false);
		}
		else
		{
			hatS03[0].gameObject.SetActive(false);
			hatS03[1].gameObject.SetActive(true);
		}
		if(SaveManager.hatS04 == 0)
		{
			hatS04[0].gameObject.SetActive(true);
			hatS04[1].gameObject.SetActive(false);
		}
		else
		{
			hatS04[0].gameObject.SetActive(false);
			hatS04[1].gameObject.SetActive(true);
		}
		if(SaveManager.hatS05 == 0)
		{
			hatS05[0].gameObject.SetActive(true);
			hatS05[1].gameObject.SetActive(false);
		}
		else
		{
			hatS05[0].gameObject.SetActive(false);
			hatS05[1].gameObject.SetActive(true);
		}

		if(SaveManager.hatS06 == 0)
		{
			hatS06[0].gameObject.SetActive(true);
			hatS06[1].gameObject.SetActive(false);
		}
		else
		{
			hatS06[0].gameObject.SetActive(false);
			hatS06[1].gameObject.SetActive(true);
		}
		if(SaveManager.hatS07 == 0)
		{
			hatS07[0].gameObject.SetActive(true);
			hatS07[1].gameObject.SetActive(false);
		}
		else
		{
			hatS07[0].gameObject.SetActive(false);
			hatS07[1].gameObject.SetActive(true);
		}
		if(SaveManager.hatS08 == 0)
		{
			hatS08[0].gameObject.SetActive(true);
			hatS08[1].gameObject.SetActive(false);
		}
		else
		{
			hatS08[0].gameObject.SetActive(false);
			hatS08[1].gameObject.SetActive(true);
		}

		// For example, 40 jump points shows as "40 JP".
		jumpPointsText.text = SaveManager.jumpPoints.ToString() + " JP";

		// Both text objects are hidden only when all eight slot flags equal 1.
		if(SaveManager.hatS01 == 1 && SaveManager.hatS02 == 1 && SaveManager.hatS03 == 1 && SaveManager.hatS04 == 1 && SaveManager.hatS05 == 1
			&& SaveManager.hatS06 == 1 && SaveManager.hatS07 == 1 && SaveManager.hatS08 == 1)
		{
			textOFF.gameObject.SetActive(false);
			textOFF2.gameObject.SetActive(false);
		}
		else
		{
			textOFF.gameObject.SetActive(true);
			textOFF2.gameObject.SetActive(true);
		}

	}
}
