using UnityEngine;

/// <summary>
/// Kind of bond (羁绊) bonus: by the heroes' level or by their quality.
/// </summary>
public enum AddType
{
    Level,
    Quality,
}
