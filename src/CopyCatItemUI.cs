/*
 * One challenge panel. SetData sets the description for the given variant and forwards the variant
 * to its entry button. Clicking the icon opens the pool window for that variant.
 */
using UnityEngine;
using UnityEngine.UI;

public class CopyCatItemUI : MonoBehaviour
{
	public Text Dec;
	public GameObject Icon;
	public CopyCatCaseUI BarTenItem;
	private BarType mType = BarType.Coin;

	private void Start()
	{
		// The handler reads mType when the click happens, so it always uses the variant from the
		// latest SetData.
		UIEventListener.Get(Icon).onClick = OnClickShowBarPool;
	}

	private void OnClickShowBarPool(GameObject obj)
	{
		UIManager.Instance.ShowWindow(WindowID.BarPoolUI, true);
		UIManager.Instance.SendMsg(WindowID.BarPoolUI, WindowMsgID.CopyCatPool, mType);
	}

	public void SetData(BarType type)
	{
		mType = type;
		if (type == BarType.Coin)
		{
			Dec.text = "点击查看SSSR怪物池";
		}
		else
		{
			Dec.text = "点击查看SSSSR怪物池";
		}
		BarTenItem.SetData(type);
	}
}
