/*
 * Stone slots: SetStone shows each slot whose index is below quality. Each slot's child Image is
 * shown only for a nonzero stone id, with its sprite chosen by that stone item's quality; id 0
 * hides it.
 */
using UnityEngine;
using garravex;
using UnityEngine.UI;
public class ItemStoneUI : MonoBehaviour
{
    public GameObject[] Stonelist;
    public void SetStone(uint[] stones,int quality)
    {
        for(int i = 0;i<Stonelist.Length;i++){
            Stonelist[i].SetActive(i<quality);
            Image image = Stonelist[i].transform.FindChild("Image").GetComponent<Image>();
            image.gameObject.SetActive(stones[i] != 0);
            if (stones[i] != 0)
            {
                garravex.Item item = DicDataManager.GetInstance().GetItemDataByID(stones[i]);
                string name = Util.GetStoneSpriteName(item.Quality);
                image.sprite = ResourceManager.LoadSprite(name);
            }
        }
    }
}
