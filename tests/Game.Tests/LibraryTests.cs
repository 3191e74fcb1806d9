/*
 * Each test resets the engine, drives a game component that rests on an outside library, and reads
 * its state after simulated time from EngineLoop.Run. The assertions use ranges or a three-decimal
 * tolerance where a tween's value at a given moment is not exact.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The outside libraries (stubs/DOTween, BestHTTP, Unibill, Area730 and the Newtonsoft.Json package) as the game's own code uses them.
[Collection("Engine")]
public class LibraryTests
{
    [Fact]
    public void LocalDataHelperKeepsDataAsJson()
    {
        EngineLoop.Reset();
        LocalDataHelper.instance.saveData("libs_test_counts", new Dictionary<string, int> { { "gold", 3 } }, true);
        // The empty dictionary is the default for a missing key, and here the saved JSON is read
        // back in its place.
        var back = LocalDataHelper.instance.getDataByKey("libs_test_counts", new Dictionary<string, int>());
        Assert.Equal(3, back["gold"]);
    }

    [Fact]
    public void HpBarRedTrailsGreenAndAQuickHitFinishesTheLastTrail()
    {
        EngineLoop.Reset();
        var bar = new GameObject("hp").AddComponent<ComponentHpBar>();
        bar.barGreen = new GameObject("green").AddComponent<Slider>();
        bar.barRed = new GameObject("red").AddComponent<Slider>();
        bar.SetMaxValue(100);
        bar.barGreen.value = bar.barRed.value = 100;

        bar.SetValue(60);
        Assert.Equal(60, bar.barGreen.value);
        // Green jumps to 60 at once while red moves from 100 toward 60: partway through, red lies
        // between 70 and 90, and after 1.1 s it has arrived.
        EngineLoop.Run(0.5f);
        Assert.InRange(bar.barRed.value, 70, 90);
        EngineLoop.Run(0.6f);
        Assert.Equal(60, bar.barRed.value, 3);

        bar.SetValue(40);
        EngineLoop.Run(0.2f);
        bar.SetValue(20);   // the 60 -> 40 trail ends at once; red trails on from 40
        Assert.Equal(40, bar.barRed.value, 3);
        EngineLoop.Run(1.1f);
        Assert.Equal(20, bar.barRed.value, 3);
    }

    [Fact]
    public void FloatEffectBobsForeverAndHoldsWhileStopped()
    {
        EngineLoop.Reset();
        var deco = new GameObject("deco").AddComponent<ComFloatEffect>();
        EngineLoop.Step();
        deco.stop();
        float held = deco.transform.localPosition.y;
        EngineLoop.Run(2f);
        Assert.Equal(held, deco.transform.localPosition.y);

        deco.play();
        var seen = new HashSet<float>();
        // Forty one-second samples all lie between 0 and 20, and more than 30 distinct values
        // among them show the bob keeps moving inside that range.
        for (int i = 0; i < 40; i++)
        {
            EngineLoop.Run(1f);
            Assert.InRange(deco.transform.localPosition.y, 0f, 20f);
            seen.Add(deco.transform.localPosition.y);
        }
        Assert.True(seen.Count > 30);
    }

    [Fact]
    public void PanelOpenEffectScalesInThenCallsBack()
    {
        EngineLoop.Reset();
        Host.Scenes.UIRoot();
        bool opened = false;
        var panel = ViewMgr.Open<UIConfirmPanel>(() => opened = true);
        // At 0.15 s the scale-in is still running, within 0.9 to 1.2, and the callback has not
        // fired; by 0.35 s it has fired and the scale is back at 1.
        EngineLoop.Run(0.15f);
        Assert.False(opened);
        Assert.InRange(panel.transform.localScale.x, 0.9f, 1.2f);
        EngineLoop.Run(0.2f);
        Assert.True(opened);
        Assert.Equal(1f, panel.transform.localScale.x, 3);
    }
}
