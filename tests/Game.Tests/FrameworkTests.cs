/*
 * Each test resets the engine, builds a UI root, opens views through ViewMgr and acts on them by
 * scene paths or Host.Program.Tap. It advances time with EngineLoop wherever a close or refresh
 * lands after the current frame. The paths rely on each view's clone name and on the layer names
 * under the root, Forward and Normal.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The framework classes (ViewMgr's helpers, the pool, the scroll list) as the game's views use them.
[Collection("Engine")]
public class FrameworkTests
{
    [Fact]
    public void OpenBuildsAPlaceholderViewUnderItsLayerWithItsWidgets()
    {
        EngineLoop.Reset();
        var ui = Host.Scenes.UIRoot();
        var panel = ViewMgr.Open<UIConfirmPanel>(null, false);

        Assert.Same(ui.transform.Find("Forward"), panel.transform.parent);
        // The (Clone) suffix shows the view was instantiated from a template, and the path lookups
        // below use that same name.
        Assert.Equal("UIConfirmPanel(Clone)", panel.name);
        Assert.True(ui.transform.Find("Forward/Mask").gameObject.activeSelf);
        // Before setHandler runs, the title holds its placeholder text, and the next two lines
        // show the handler overwriting it.
        Assert.Equal("Title", GameObject.Find("UI/Forward/UIConfirmPanel(Clone)/titleTxt").GetComponent<Text>().text);
        panel.setHandler("Buy?", "Costs 5 gems", "OK");
        Assert.Equal("Buy?", ui.transform.Find("Forward/UIConfirmPanel(Clone)/titleTxt").GetComponent<Text>().text);
    }

    [Fact]
    public void ConfirmTapRunsTheCallbackAndClosesThePanelAndItsMask()
    {
        EngineLoop.Reset();
        var ui = Host.Scenes.UIRoot();
        bool confirmed = false;
        ViewMgr.Open<UIConfirmPanel>(null, false).setHandler("Buy?", "Costs 5 gems", "OK", () => confirmed = true);

        Assert.True(Host.Program.Tap("UI/Forward/UIConfirmPanel(Clone)/container/confirmBtn"));
        Assert.True(confirmed);
        // The panel is removed only after time passes, and 0.1 s is enough for it to be gone and
        // for the layer to keep only its Mask child.
        EngineLoop.Run(0.1f);
        Assert.Null(ViewMgr.Get<UIConfirmPanel>());
        Assert.Equal(1, ui.transform.Find("Forward").childCount);
        Assert.False(ui.transform.Find("Forward/Mask").gameObject.activeSelf);
    }

    // A tap on the mask goes to the popup on top, and one that takes no mask taps (the reward box over a confirm panel)
    // leaves it unanswered, with no exception for the game's error handler to turn into its restart dialog.
    [Fact]
    public void MaskTapUnderAPopupThatTakesNoMaskTapsIsIgnored()
    {
        EngineLoop.Reset();
        Host.Scenes.UIRoot();
        ViewMgr.Open<UIConfirmPanel>(null, false).setHandler("Buy?", "Costs 5 gems", "OK");
        ViewMgr.Open<UIBoxReward>(null, false);
        var exceptions = new List<string>();
        // Only exceptions are collected, and the finally block unsubscribes the handler so it does
        // not outlive this test.
        Application.LogCallback onLog = (text, stack, type) => { if (type == LogType.Exception) exceptions.Add(text); };
        Application.logMessageReceived += onLog;
        try { Assert.True(Host.Program.Tap("UI/Forward/Mask")); }
        finally { Application.logMessageReceived -= onLog; }

        Assert.Empty(exceptions);
        Assert.NotNull(ViewMgr.Get<UIBoxReward>());
        Assert.NotNull(ViewMgr.Get<UIConfirmPanel>());
    }

    [Fact]
    public void ClosedPoolableViewComesBackFromThePool()
    {
        EngineLoop.Reset();
        var ui = Host.Scenes.UIRoot();
        var first = ViewMgr.Open<UIMailBox>(null, false).gameObject;
        // A pooled view is deactivated on close and not destroyed, so the next Open reuses the
        // same GameObject and puts it back under Normal.
        ViewMgr.Close<UIMailBox>(null, false);
        Assert.False(first.activeSelf);

        var again = ViewMgr.Open<UIMailBox>(null, false);
        Assert.Same(first, again.gameObject);
        Assert.True(first.activeSelf);
        Assert.Same(ui.transform.Find("Normal"), first.transform.parent);
    }

    [Fact]
    public void ScrollViewAsksItsDelegateForCellCountCells()
    {
        EngineLoop.Reset();
        var list = new GameObject("list", typeof(RectTransform)).AddComponent<ScrollView>();
        var rows = new List<List<BeanMonster>> { new List<BeanMonster>(), new List<BeanMonster>(), new List<BeanMonster>() };
        // With three rows and a cell size of 200, the cell at index 2 starts at 2 × 200 = 400,
        // which the minPosition check confirms.
        list.scrollDelegate = new ModelListScrollDelegate<List<BeanMonster>, ComMonsterGroupInList>(rows, 200f, list);
        Assert.Equal(3, list.content.childCount);
        Assert.Same(list, list.ComponentForIndex<ComMonsterGroupInList>(2).AttachedData);
        Assert.Equal(400f, list.getCellDatumAt(2).minPosition);

        rows.RemoveRange(1, 2);
        list.RefreshCells();
        // After two rows are removed, the extra cells disappear only after a frame, hence the Step
        // before counting one child.
        EngineLoop.Step();
        Assert.Equal(1, list.content.childCount);
    }
}
