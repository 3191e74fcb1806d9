/*
 * Each test first calls EngineLoop.Reset, then advances frames with Step or Run so that Start,
 * deferred destroys and timed refreshes happen before it asserts. Most checks read ViewMgr's
 * static fields, which must follow whichever UI root Host.Scenes.UIRoot built last.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// The engine stand-in (stubs/UnityEngine) as the game's own code uses it: the UI root, coroutines, event delivery.
[Collection("Engine")]
public class EngineTests
{
    [Fact]
    public void ViewMgrFindsTheLayersOfEachNewUIRoot()
    {
        EngineLoop.Reset();
        var first = Host.Scenes.UIRoot();
        Assert.Same(first, ViewMgr.root);
        Assert.Same(first.transform.Find("Tip").gameObject, ViewMgr.mTagTip);
        Assert.NotNull(first.transform.Find("Fly").GetComponent<ComFlyLayer>());
        // Opening with false returns the view at once, and its parent shows which layer of this
        // root it went under.
        Assert.Same(first.transform.Find("Forward"), ViewMgr.Open<UIConfirmPanel>(null, false).transform.parent);

        Object.Destroy(first);
        // Object.Destroy takes effect at the end of a frame, so a Step is needed before the second
        // root is built.
        EngineLoop.Step();
        var second = Host.Scenes.UIRoot();
        Assert.Same(second, ViewMgr.root);
        Assert.Same(second.transform.Find("Fly").gameObject, ViewMgr.mTagFlyLayer);
        // The old root's views are forgotten: the panel is built again under the new root.
        Assert.Same(second.transform.Find("Forward"), ViewMgr.Open<UIConfirmPanel>(null, false).transform.parent);
    }

    [Fact]
    public void DebugOverlayRefreshesEverySecondOfSimulatedTime()
    {
        EngineLoop.Reset();
        var overlay = new GameObject("debug").AddComponent<DebugController>();
        overlay.profilerText = new GameObject("profiler").AddComponent<Text>();
        EngineLoop.Step();   // Start hides the overlay
        overlay.gameObject.SetActive(true);
        overlay.Reset();
        Assert.StartsWith("FPS:", overlay.profilerText.text);

        overlay.profilerText.text = "";
        // 0.9 s of simulated time is under the one-second period, so the text stays empty, and the
        // extra 0.2 s crosses it.
        EngineLoop.Run(0.9f);
        Assert.Equal("", overlay.profilerText.text);
        EngineLoop.Run(0.2f);
        Assert.StartsWith("FPS:", overlay.profilerText.text);
    }

    [Fact]
    public void EventTriggerListenerGetsATapUnlessLoadingIsShown()
    {
        EngineLoop.Reset();
        Assert.Same(Host.Scenes.UIRoot(), ViewMgr.root);
        var button = new GameObject("button");
        GameObject tapped = null;
        EventTriggerListener.Get(button).onClick = go => tapped = go;
        var tap = new PointerEventData(EventSystem.current);

        // Execute returns true when a click handler on the button received the event, which here
        // is the listener that Get attached.
        Assert.True(ExecuteEvents.Execute(button, tap, ExecuteEvents.pointerClickHandler));
        Assert.Same(button, tapped);

        tapped = null;
        // While the loading overlay is shown, the same tap reaches no callback, so tapped stays
        // null.
        ViewMgr.showLoading();
        ExecuteEvents.Execute(button, tap, ExecuteEvents.pointerClickHandler);
        ViewMgr.hideLoading();
        Assert.Null(tapped);
    }
}
