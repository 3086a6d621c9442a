/*
 * Help pop-up that hides itself when its mask is clicked, with the mask handler wired in Start.
 * The string overload sets the text before showing the box, while the WindowID overload only shows
 * it.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpBox : MonoBehaviour {
    public Text helpText;
    public GameObject panelMask;
    
	// Use this for initialization
    void Start()
    {
        UIEventListener.Get(panelMask).onClick = CloseParentPanel;
    }

    void CloseParentPanel(GameObject go)
    {
        this.gameObject.SetActive(false);
    }

    public void SetHelpText(WindowID id)
    {
        this.gameObject.SetActive(true);
    }
    public void SetHelpText(string data)
    {
        helpText.text = data;
        this.gameObject.SetActive(true);
    }

}
