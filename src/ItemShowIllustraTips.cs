/*
 * Illustration card popup. SetData takes the card sprite from the Enemy table when type is Enemy
 * and from the Hero table otherwise. The description comes from the Item table under the same id,
 * and a click on the panel destroys it.
 */
using UnityEngine;
using garravex;
using UnityEngine.UI;
public class ItemShowIllustraTips : MonoBehaviour
{
    public Image Card;
    public Text Dec;

    public void Start()
    {
        UIEventListener.Get(this.gameObject).onClick = OnCloseSelfCallBack;
    }

    public void SetData(uint type,uint id)
    {
        if(type == (uint)ItemType.Enemy)
        {
            Card.sprite = ResourceManager.LoadSprite(DicDataManager.GetInstance().dic_Enemy[id].card);
        }
        else
        {
            Card.sprite = ResourceManager.LoadSprite(DicDataManager.GetInstance().dic_Hero[id].Card);
        }
        Dec.text = DicDataManager.GetInstance().dic_Item[id].Des;
    }

    public void OnCloseSelfCallBack(GameObject obj)
    {
        gameObject.SetActive(false);
        Destroy(gameObject);
    }
}
