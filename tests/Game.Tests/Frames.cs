using UnityEngine;
using Xunit;

// The engine stand-in is one shared scene: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Frames
{
    /// <summary>A fresh scene, as a new start of the player.</summary>
    public static void NewScene() { Engine.Reset(); }

    public static void Run(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }
}
