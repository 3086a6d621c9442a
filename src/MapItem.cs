/*
 * Shows one map cell and names it id_x_y from its index: pos 13 with col 5 gives x 3 and y 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapItem : MonoBehaviour
{
    [HideInInspector] public int Postion;

    public Image Icon;

    public void SetData(int pos, string icon, int col,uint id)
    {
        Postion = pos;
        Icon.sprite = ResourceManager.LoadSprite(icon);
       
        name = id + "_" + Postion % col + "_" + Postion / col;
    }
}
