using System.Collections.Generic;

/// <summary>
/// The fighters of one side of a battle, the dead included.
/// </summary>
public class BattleActionMgr
{
    private List<BaseAction> actionList = new List<BaseAction>();

    public void AddBattleAction(BaseAction action)
    {
        actionList.Add(action);
    }

    public void RemoveBattleAction(BaseAction action)
    {
        actionList.Remove(action);
    }

    public void Clear()
    {
        actionList.Clear();
    }

    /// <summary>
    /// Every fighter of the side, dead or alive.
    /// </summary>
    public List<BaseAction> GetActionList()
    {
        return new List<BaseAction>(actionList);
    }

    /// <summary>
    /// The fighters still alive; an empty list means the side has lost.
    /// </summary>
    public List<BaseAction> GetNoDeadList()
    {
        List<BaseAction> list = new List<BaseAction>();
        foreach (BaseAction action in actionList)
        {
            if (!action.IsDeath)
            {
                list.Add(action);
            }
        }
        return list;
    }
}
