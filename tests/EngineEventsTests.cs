/*
 * Checks the print engine's event provider over a ConnectionPoints for _IMPEvents. Each test
 * attaches handlers through Events<_IMPEvents_Event>(), calls event methods on the advised sinks
 * as the component would, and asserts on a log of what the handlers saw and on which sinks remain.
 * xUnit creates a new class instance for each test, so component and log start empty every time.
 * The tests cover routing of every event, removing one subscription among duplicates, Dispose, and
 * a component that lacks the connection point.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using MP_CORELib;
using Stubs;
using Xunit;

public class EngineEventsTests
{
    readonly ConnectionPoints component = new ConnectionPoints(typeof(_IMPEvents).GUID);
    readonly List<string> log = new List<string>();

    /// <summary>
    /// Calls the event on each sink in advise order, so the log order follows both the raise order
    /// and the attach order.
    /// </summary>
    void Raise(System.Action<_IMPEvents> call)
    {
        foreach (_IMPEvents sink in component.Sinks)
            call(sink);
    }

    /// <summary>
    /// Eleven handlers give eleven sinks, and every Raise reaches all of them. An exact log of
    /// eleven entries therefore shows that each call ran only the handler of its own event and
    /// passed its arguments through unchanged.
    /// </summary>
    [Fact]
    public void EachEventReachesOnlyItsOwnHandlerWithItsArguments()
    {
        var events = component.Events<_IMPEvents_Event>();
        events.OnStartJob += () => log.Add("start");
        events.OnError += (code, text) => log.Add($"error {code} {text}");
        events.OnPagePrinted += page => log.Add($"printed {page}");
        events.OnAllPagesPrinted += () => log.Add("all printed");
        events.OnProgress += (stage, percents) => log.Add($"progress {stage} {percents}");
        events.OnPageReady += (page, file) => log.Add($"ready {page} {file}");
        events.OnCancelJob += () => log.Add("cancel");
        events.OnUnload += () => log.Add("unload");
        events.OnRewindJob += () => log.Add("rewind");
        events.OnSetDocName += name => log.Add($"doc {name}");
        events.OnChangePrinter += printer => log.Add($"printer {printer}");

        Raise(sink => sink.OnStartJob());
        Raise(sink => sink.OnError(7, "paper jam"));
        Raise(sink => sink.OnPagePrinted(2));
        Raise(sink => sink.OnAllPagesPrinted());
        Raise(sink => sink.OnProgress("spooling", 40));
        Raise(sink => sink.OnPageReady(3, "p3.emf"));
        Raise(sink => sink.OnCancelJob());
        Raise(sink => sink.OnUnload());
        Raise(sink => sink.OnRewindJob());
        Raise(sink => sink.OnSetDocName("report"));
        Raise(sink => sink.OnChangePrinter("office"));

        Assert.Equal(new[] { "start", "error 7 paper jam", "printed 2", "all printed", "progress spooling 40",
            "ready 3 p3.emf", "cancel", "unload", "rewind", "doc report", "printer office" }, log);
    }

    [Fact]
    public void RemovingAHandlerDetachesOnlyOneOfItsSubscriptions()
    {
        var events = component.Events<_IMPEvents_Event>();
        _IMPEvents_OnPagePrintedEventHandler first = page => log.Add("first");
        _IMPEvents_OnPagePrintedEventHandler twice = page => log.Add("twice");
        events.OnPagePrinted += first;
        events.OnPagePrinted += twice;
        events.OnPagePrinted += twice;

        // Of the three subscriptions (first, twice, twice), removing first and one twice leaves
        // one sink. Removing a new lambda matches no attached delegate, so that removal neither
        // throws nor detaches anything.
        events.OnPagePrinted -= first;
        events.OnPagePrinted -= twice;
        events.OnPagePrinted -= page => log.Add("never added");
        Raise(sink => sink.OnPagePrinted(1));

        Assert.Single(component.Sinks);
        Assert.Equal(new[] { "twice" }, log);
    }

    [Fact]
    public void DisposeUnadvisesEverySinkStillAttached()
    {
        var events = component.Events<_IMPEvents_Event>();
        events.OnStartJob += () => log.Add("start");
        events.OnPagePrinted += page => log.Add("printed");

        // The sinks are unadvised before the connection point is released, which needs the COM runtime.
        Assert.Throws<System.PlatformNotSupportedException>(((System.IDisposable)events).Dispose);
        Assert.Empty(component.Sinks);
    }

    [Fact]
    public void AComponentWithoutTheConnectionPointRefusesAndNothingIsAdvised()
    {
        var setup = new ConnectionPoints(typeof(MPSETUPLib._IMPSetupEvents).GUID);
        var events = setup.Events<_IMPEvents_Event>();

        // The setup component's container knows only _IMPSetupEvents, so FindConnectionPoint
        // throws COMException with CONNECT_E_NOCONNECTION and no connection point is handed out
        // for Advise.
        Assert.Throws<COMException>(() => events.OnStartJob += () => log.Add("start"));
        Assert.Empty(setup.Sinks);
    }
}
