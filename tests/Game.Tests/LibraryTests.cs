using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The outside libraries' stand-ins (stubs/DOTween, BestHTTP, JsonNew, Unibill, Area730) as the game's own code uses them.
[Collection("Engine")]
public class LibraryTests
{
    [Fact]
    public void LocalDataHelperKeepsDataAsJson()
    {
        EngineLoop.Reset();
        LocalDataHelper.instance.saveData("libs_test_counts", new Dictionary<string, int> { { "gold", 3 } }, true);
        var back = LocalDataHelper.instance.getDataByKey("libs_test_counts", new Dictionary<string, int>());
        Assert.Equal(3, back["gold"]);
    }
}
