/*
 * While this object is selected in the editor, resizes the Image of each Button below it, inactive
 * ones included, to its sprite's native pixel size, but only when the sprite name exactly matches
 * a namelist entry.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;

public class ChangeButton : MonoBehaviour
{
    private string[] namelist = new string[] { "button_101", "button_102", "button_103", "button_104", "button_105", "ui_close" };

    void ChangeButtonFunction()
    {
        Button[] buttons = this.gameObject.GetComponentsInChildren<Button>(true);
        Image image = null;
        foreach (var item in buttons)
        {
            image = item.GetComponent<Image>();
            if (image != null && image.sprite != null && IsChange(image.sprite.name))
            {
                image.SetNativeSize();
            }
        }
    }

    void OnDrawGizmosSelected()
    {
        ChangeButtonFunction();
    }

    /// <summary>
    /// Case-sensitive exact match against namelist.
    /// </summary>
    private bool IsChange(string name)
    {
        foreach (var item in namelist)
        {
            if (item == name)
            {
                return true;
            }
        }
        return false;
    }
}
