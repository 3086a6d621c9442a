/*
 * Realm tab on the world map. It shows a realm name for its index and tells the world map window
 * to switch realms when turned on.
 */
using UnityEngine;
using UnityEngine.UI;

public class WordMapTag : MonoBehaviour {

	public Text Name;

	private uint mIndex;
	
	public void InitTag(uint index, bool flag)
	{
		mIndex = index;
		GetComponent<Toggle>().isOn = flag;
		Name.text = GetNameByIndex(index);
	}
	
	public void OnValueChanged()
	{
		// Only the change to on sends the message; turning a tab off sends nothing.
		if (GetComponent<Toggle>().isOn)
		{
            UIManager.Instance.SendMsg(WindowID.WordMapUI, WindowMsgID.ChangeMapTag, mIndex);
		}
	}
	
	private string GetNameByIndex(uint index)
	{
		string name = string.Empty;
		// Indices 0 to 3 name the four realms; any other index gives an empty name.
		switch (index)
		{
			case 0:
			{	
				name = "人间";
				break;
			}
			case 1:
			{
				name = "地狱";
				break;
			}
			case 2:
			{
				name = "天界";
				break;
			}
			case 3:
			{
				name = "太虚";
				break;
			}
			default:
				break;
		}

		return name;
	}
}
