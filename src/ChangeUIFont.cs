/*
 * While selected in the editor, sets every Text below this object, inactive included, to font.
 */
using UnityEngine.UI;
using UnityEngine;

public class ChangeUIFont : MonoBehaviour
{
	public Font font;
	void ChangeUIFontFunction()
	{
		Text[] texts = this.gameObject.GetComponentsInChildren<Text>(true);
		foreach (Text item in texts) {
			item.font = font;
		}
	}

	void OnDrawGizmosSelected()
	{
		ChangeUIFontFunction ();
	}
}
