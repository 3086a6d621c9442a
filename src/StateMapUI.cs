/*
 * Shows the counties of one state with the player's marker and steps to the previous or next
 * state. Each StateList slot i is filled as county i + 1. Paging moves only within one realm of 20
 * state ids.
 */
using UnityEngine;
using UnityEngine.UI;

public class StateMapUI : MonoBehaviour {

	public StateItem[] StateList;
	public Text StateName;
	public Image StateImage;
	public Transform CurPos;
	public Text StateIndex;
	public Button LastState;
	public Button NextState;


    private uint mState = 1;

	public void ShowStateMapUI(uint state)
	{		
		mState = state;
		for (uint i = 0; i < StateList.Length; i++)
		{
			StateList[i].SetData(state, i + 1);
		}
		
		StateName.text = DicDataManager.GetInstance().dic_ZhouID[(int)state].Name;
		StateImage.sprite = ResourceManager.LoadSprite(GetStateImageName(state));
		
		if (ISingleton<PlayerMapMgr>.Instance().MapState == state)
		{
			// MapCounty - 1 indexes StateList, so the county must be between 1 and the slot count.
			float posX = StateList[ISingleton<PlayerMapMgr>.Instance().MapCounty - 1].transform.localPosition.x;
			// The marker sits 100 units below the player's county entry.
			float posY = StateList[ISingleton<PlayerMapMgr>.Instance().MapCounty - 1].transform.localPosition.y - 100;
			CurPos.transform.localPosition = new Vector3(posX, posY, 0);
			CurPos.gameObject.SetActive(true);
		}
		else
		{
			CurPos.gameObject.SetActive(false);	
		}
		
		// Position within the realm; for example, state 22 is 2 of 3 and state 7 is 7 of 13.
		uint index = state % 20; 
		int maxnum = 13;
		if (state > 20)
		{	
			maxnum = 3;
		}
		else
		{
			maxnum = 13;	
		}

		StateIndex.text = index + "/" + maxnum;
        LastState.interactable = (index != 1);
        // Next is also disabled while the following state is locked.
        NextState.interactable = (index != maxnum && ISingleton<FuBenMgr>.Instance().IsUnLockState(state + 1));	
	}

	private string GetStateImageName(uint state)
	{	
		uint index = state % 20;
		// Example: index 5 gives ui_twomap105 and index 12 gives ui_twomap112.
		if (index < 10)
		{
			return "ui_twomap10" + index;
		}
		else
		{
			return "ui_twomap1" + index;
		}
	}

	public void OnLastButton()
	{
		// Relies on the button states set above to keep mState in range.
		mState --;
		ShowStateMapUI(mState);
	}

	public void OnNextButton()
	{
		mState ++;
		ShowStateMapUI(mState);
	}

	public void OnClickBackButton()
	{
		gameObject.SetActive(false);
	}
}
