using UnityEngine;

/// <summary>
/// A skill of the battle skill bar; while its target is being picked it shows a cancel mark, and
/// the next click on it cancels the skill.
/// </summary>
public class BattleSkillItem : SkillItem
{
    public GameObject CancelButton;

    public void ShowCancelButton(bool show)
    {
        CancelButton.SetActive(show);
    }

    public bool IsShowCancelButton()
    {
        return CancelButton.activeSelf;
    }
}
