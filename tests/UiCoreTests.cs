/*
 * Checks UiCore's system windows: one window at a time, the chosen button's action running on
 * close, a window opened from an answer being shown, and QuitWindow closing the window.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class UiCoreTests : GameTest
{
    static string Message()
    {
        // Keeps the prefix, hence EndsWith below; Single fails if two windows show.
        return Host.Texts().Single(t => t.StartsWith("UiCore/SystemWindow(Clone)/Message: "));
    }

    [Fact]
    public void SystemWindowsShowTheMessageAndRunTheChosenAction()
    {
        var host = Launch();
        var ui = UiCore.Instance;
        string chosen = null;
        ui.SystemWindow("two", () => chosen = "yes", () => chosen = "no");
        // Asked while the first is open, this one never appears.
        ui.SystemWindow("dropped while one is open");
        host.Execute("tick");
        Assert.EndsWith("two", Message());
        host.Execute("call NormalPopUpWindow PushNo");
        Assert.Equal("no", chosen);
        Assert.Null(Object.FindObjectOfType<NormalPopUpWindow>());

        // A window that the answer opens is shown.
        ui.SystemWindow("one", () => ui.SystemWindow("opened by the answer"));
        host.Execute("call NormalPopUpWindow PushNo");
        // Shown straight away, with no tick.
        Assert.EndsWith("opened by the answer", Message());
        host.Execute("call NormalPopUpWindow PushNo");

        ui.SystemWindow("plain");
        host.Execute("tick");
        Assert.EndsWith("plain", Message());
        host.Execute("call UiCore QuitWindow");
        Assert.DoesNotContain(Host.Texts(), t => t.Contains("SystemWindow"));
    }
}
