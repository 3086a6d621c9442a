/*
 * In the editor, while this object is selected, gives every Button and Toggle below it, including
 * inactive ones, a BtnOnClickSound component and hooks its PlaySound to the click or value-change
 * event.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;

public class AddOnClickMusic : MonoBehaviour
{
	void ChangeUIFontFunction()
	{
		Button[] buttons = this.gameObject.GetComponentsInChildren<Button>(true);
		foreach (Button item in buttons) {
			
			BtnOnClickSound c = item.gameObject.GetComponent<BtnOnClickSound>();
			if(c == null)
			{
				c = item.gameObject.AddComponent<BtnOnClickSound>(); 
			}
			item.onClick.RemoveListener(c.PlaySound);
			item.onClick.AddListener(c.PlaySound);
		}

		Toggle[] tnuttons = this.gameObject.GetComponentsInChildren<Toggle>(true);
		foreach (Toggle item in tnuttons) {
			
			BtnOnClickSound c = item.gameObject.GetComponent<BtnOnClickSound>();
			if(c == null)
			{
				c = item.gameObject.AddComponent<BtnOnClickSound>(); 
			}
			item.onValueChanged.RemoveListener(c.PlaySound);
			item.onValueChanged.AddListener(c.PlaySound);
		}
	}

	/// <summary>
	/// Runs only while the object is selected in the Scene view, so the pass repeats on every gizmo
	/// redraw.
	/// </summary>
	void OnDrawGizmosSelected()
	{
		ChangeUIFontFunction ();
	}

}
