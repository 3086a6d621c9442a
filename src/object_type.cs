using UnityEngine;

/// <summary>
/// Owner of a battle prop (BaseProp.GetType()), read back as an ActionType.
/// </summary>
public enum object_type
{
    USE_ENEMY = (int)ActionType.Enemy,
}
