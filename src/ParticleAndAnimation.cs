/*
 * Plays every particle system and legacy Animation under this object, inactive children included,
 * either once or on a loop. Start plays them once, and the two context-menu entries let the same
 * preview be run again from the editor.
 */
using UnityEngine;
public class ParticleAndAnimation : MonoBehaviour
{
    void Start()
    {
        PlayOnce();
    }
    
    /// <summary>
    /// Both modes set loop and wrapMode on each child before playing, so the last mode chosen stays
    /// on those components.
    /// </summary>
    [ContextMenu("Play Loop")]
    public void PlayLoop()
    {
        ParticleSystem[] ps = GetComponentsInChildren<ParticleSystem>(true);
        foreach (var temp in ps)
        {
            temp.loop = true;
            temp.Play();
        }

        Animation[] am = GetComponentsInChildren<Animation>(true);
        foreach (var temp in am)
        {
            temp.wrapMode = WrapMode.Loop;
            temp.Play();
        }
    }

    [ContextMenu("Play Once")]
    public void PlayOnce()
    {
        ParticleSystem[] ps = GetComponentsInChildren<ParticleSystem>(true);
        foreach (var temp in ps)
        {
            temp.loop = false;
            temp.Play();
        }

        Animation[] am = GetComponentsInChildren<Animation>(true);
        foreach (var temp in am)
        {
            temp.wrapMode = WrapMode.Once;
            temp.Play();
        } 
    }
}
