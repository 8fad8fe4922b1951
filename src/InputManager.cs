/*
 * Turns mouse clicks or touches into GUI button presses. Each frame Update takes the touch path or
 * the mouse path according to useTouch, converts the pointer to a world point with z set to 0, and
 * raycasts against mask to find the collider under it. Pressing an object tagged "Button" enlarges
 * it slightly and stores it in button. Lifting the pointer, or moving it off the collider while
 * held, shrinks it back and sends its GameObject name to guiManager. GUIManager.disableTouch only
 * blocks new presses, never releases.
 */
using UnityEngine;

public class InputManager : MonoBehaviour {
    public GUIManager guiManager;
    public bool useTouch;
    private RaycastHit2D hit;
    private Vector3 inputPos;
    private Vector3 tempPos;
    private Transform button;
    /// <summary>
    /// A value of -1 sets every bit, so the raycast hits all layers unless the inspector narrows
    /// the mask.
    /// </summary>
    public LayerMask mask = -1;

	// Update is called once per frame
	void Update () {
        if (useTouch) {
            GetTouches();
        }
        else {
            GetClicks();
        }
	}

    private void GetClicks() {
        inputPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        inputPos.z = 0;
        // The direction is zero and the distance is 0.1, so this finds a collider at the pointer's
        // position rather than along a ray.
        hit = Physics2D.Raycast(inputPos, new Vector2(0, 0), 0.1f, mask);
        if (Input.GetMouseButtonDown (0)) {
            if (hit.collider != null) {
                if (!GUIManager.disableTouch) {
                    ButtonPressed(hit.transform);
                }
            }
            
        }
        else if (Input.GetMouseButton(0)) {
            // Dragging off the collider while held also goes through ButtonReleased, which still
            // reports the button to guiManager.
            if (hit.collider == null && button) {
                ButtonReleased();
            }

            
        }
        else if (Input.GetMouseButtonUp(0)) {
            
            if (button) {
                ButtonReleased();
            }
        }
    }

    private void GetTouches()
    {
        foreach (Touch touch in Input.touches)
        {
            inputPos = Camera.main.ScreenToWorldPoint(touch.position);
            inputPos.z = 0;

            if (touch.phase == TouchPhase.Began)
            {
                // Only Began and Moved raycast; Ended and Canceled rely on the stored button
                // alone.
                hit = Physics2D.Raycast(inputPos, new Vector2(0, 0), 0.1f, mask);
                if (hit.collider != null) {
                    if (!GUIManager.disableTouch)
                    {
                        ButtonPressed(hit.transform);
                    }
                    
                }
            }

            else if (touch.phase == TouchPhase.Moved)
            {
                hit = Physics2D.Raycast(inputPos, new Vector2(0, 0), 0.1f, mask);
                if (hit.collider == null && button)
                {
                    ButtonReleased();
                }
            }

            // Check if the finger is removed from the screen
            else if ((touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) && button)
            {
                ButtonReleased();
            }
            
        }
        
    }

    /// <summary>
    /// Colliders without the "Button" tag are ignored and leave the stored button unchanged.
    /// </summary>
    private void ButtonPressed(Transform b) {
        if (b.tag != "Button") {
            return;
        }

        button = b.transform;

        // Adds 0.015 to x and y, so a scale of 1 becomes 1.015; ButtonReleased subtracts the same
        // amount to return it to 1.
        tempPos = button.localScale;
        tempPos.x += .015f;
        tempPos.y += .015f;
        button.localScale = tempPos;

        
        
        
    }
     
    private void ButtonReleased() {
        tempPos = button.localScale;
        tempPos.x -= .015f;
        tempPos.y -= .015f;
        button.localScale = tempPos;

        guiManager.ButtonPressed(button.gameObject.name);

        // Clearing button makes the "&& button" guards skip further releases until the next press.
        button = null;
    }
}
