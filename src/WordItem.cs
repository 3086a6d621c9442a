/*
 * One state button on the world map. It shows the state's sprite and per-county unlock marks, and
 * asks the world map window to open that state's map when clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class WordItem : MonoBehaviour {

	public GameObject[] UnLockImage;

	private uint mState;
	private Button mButton;
	private string statename = string.Empty;

	public void SetData(uint state)
	{
		// Pads the state to two digits; for example, state 5 loads zhou05 and state 21 loads
		// zhou21.
		string name = (state >= 10 ? state.ToString() : "0" + state);

		GetComponent<Image>().sprite = ResourceManager.LoadSprite("zhou" + name);
		mState = state;
		mButton = GetComponent<Button>();
		// Removing the listener first keeps a single listener when SetData runs again.
		mButton.onClick.RemoveListener(OnClickShowStateButton);
		mButton.onClick.AddListener(OnClickShowStateButton);

		if (ISingleton<FuBenMgr>.Instance().IsUnLockState(state))
		{
			mButton.interactable = true;
			for (uint i = 0; i < UnLockImage.Length; i++)
			{		
				// Mark i shows whether level 2 of county i + 1 is unlocked; for example, state 4
				// with i = 0 checks 412.
				UnLockImage[i].SetActive(ISingleton<FuBenMgr>.Instance().IsUnLockFuBen(state * 100 + (i + 1) * 10 + 2));
			}
		}
		else
		{
			mButton.interactable = false;
			for (uint i = 0; i < UnLockImage.Length; i++)
			{		
				UnLockImage[i].SetActive(false);
			}
		}
	}
		
    public void OnClickShowStateButton()
	{	
		UIManager.Instance.SendMsg(WindowID.WordMapUI, WindowMsgID.ShowStateMap, mState);
	}
}
