/*
 * Keeps the effect GameObjects that one combatant has created and finds them by object name so
 * they can be reused. AddEffect ignores an object already present, name lookups return the first
 * match, and the remove and clear calls also destroy the objects, while the hide calls only
 * deactivate them.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExistEffect
{
    private List<GameObject> EffectList_ = new List<GameObject>();

    public void AddEffect(GameObject obj)
    {
        if (!EffectList_.Contains(obj))
        {
            EffectList_.Add(obj);
        }
    }

    public bool isExist(string name)
    {
        foreach (GameObject obj in EffectList_)
        {
            if (obj.name == name)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the first object whose name matches, or null if there is none.
    /// </summary>
    public GameObject GetEffectByName(string name)
    {
        foreach (GameObject obj in EffectList_)
        {
            if (obj.name == name)
            {
                return obj;
            }
        }
        return null;
    }

    public void RemoveEffect(string name)
    {
        GameObject obj = GetEffectByName(name);
        if(obj != null)
        {
            RemoveEffect(obj);
        }
    }

    public void RemoveEffect(GameObject obj)
    {
        // Destroys the object only if this list holds it.
        if (EffectList_.Contains(obj))
        {
            EffectList_.Remove(obj);
            GameObject.Destroy(obj);
        }
    }

    public void Clear()
    {
        // Destroys every held object, then empties the list so no destroyed references remain.
        for (int i = 0; i < EffectList_.Count; i++)
        {
            GameObject.Destroy(EffectList_[i]);
        }
        EffectList_.Clear();
    }

    public void Hide()
    {
        foreach (GameObject obj in EffectList_)
        {
            obj.SetActive(false);
        }
    }

	/// <summary>
	/// Keeps objects whose names contain "hit_" active and hides all others.
	/// </summary>
	public void HideEffectNoHit()
	{
		foreach (GameObject obj in EffectList_)
		{
			if (!obj.name.Contains("hit_"))
			{
				obj.SetActive(false);
			}
		}
	}

}
