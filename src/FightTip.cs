using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the army's fight power for ShowTime seconds, then removes itself.
/// </summary>
public class FightTip : MonoBehaviour
{
    public Text FightText;
    public float ShowTime = 1.5f;

    public void Init(uint value)
    {
        FightText.text = value.ToString();
        Destroy(gameObject, ShowTime);
    }
}
