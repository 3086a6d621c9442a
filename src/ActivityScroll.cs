using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One entry of the activity list; a tap opens the activity's window, which follows ActivityUI
/// in WindowID in the order of the activity IDs (1 sign-in ... 8 redeem code).
/// </summary>
public class ActivityItem : MonoBehaviour
{
    public Text Name;

    uint id;
    public void SetData(object obj)
    {
        garravex.Activity activity = (garravex.Activity)obj;
        id = activity.ID;
        Name.text = activity.Name;
    }

    public void OnClickShowActivity()
    {
        UIManager.Instance.ShowWindow((WindowID)((int)WindowID.ActivityUI + (int)id), true);
    }
}

public class ActivityScroll : CommonComponent.UILoopScroll
{
    protected override void SetItem(GameObject gobj, object data)
    {
        gobj.GetComponent<ActivityItem>().SetData(data);
    }
}
