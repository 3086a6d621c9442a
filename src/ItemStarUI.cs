/*
 * Shows the first num star objects and hides the rest; for example, num 3 with 5 stars lights
 * stars 0 to 2.
 */
using UnityEngine;

public class ItemStarUI : MonoBehaviour
{
    public GameObject[] Starlist;
    public void SetStar(uint num)
    {
        gameObject.SetActive(true);
        for (int i = 0; i < Starlist.Length; i++)
        {
            Starlist[i].SetActive(i < num);
        }
    }
}
