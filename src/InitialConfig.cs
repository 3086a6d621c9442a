using System;

/// <summary>
/// Start settings of the boot scene, set on GameManager in the inspector; the game reads none of
/// them yet.
/// </summary>
[Serializable]
public class InitialConfig
{
}
