using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UiEffectsTests
{
    [Fact]
    public void FlickerFadesTheImageOutAndBackIn()
    {
        Frames.NewScene();
        GameObject go = new GameObject("Icon");
        Image icon = go.AddComponent<Image>();
        go.AddComponent<UIFlicker>().durTime = 0.2f;

        Frames.Run(4);   // Start, then about 0.1 s of fading out
        Assert.InRange(icon.color.a, 0.1f, 0.9f);
        Frames.Run(3);   // past 0.2 s: on the way back up
        float rising = icon.color.a;
        Frames.Run(2);
        Assert.True(icon.color.a > rising);
    }
}
