/*
 * Shows a menu's contents on click; TurnOff hides them only while the canvas group is faded below
 * full alpha.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuButton : MonoBehaviour {

    public CanvasGroup canvasGroup;
    public GameObject contents;

	// Use this for initialization
	public void Start () {
        canvasGroup.alpha = 1f;
        contents.SetActive(false);
	}
	
    public void OnClick()
    {
        canvasGroup.alpha = 1f;
        contents.SetActive(true);
        
        // Alpha was just set to 1, so this call leaves the contents shown.
        TurnOff();
    }

	public void TurnOff () {
        if(canvasGroup.alpha < 1f)
        {
            contents.SetActive(false);
        }
	}
}
