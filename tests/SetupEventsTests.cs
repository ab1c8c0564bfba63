/*
 * Runs the same four checks against the setup component's event provider, using
 * Events<_IMPSetupEvents_Event>() over a ConnectionPoints for _IMPSetupEvents. The one difference
 * is OnQuestion, whose handler returns an int that comes back through the sink to the code raising
 * the event.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using MPSETUPLib;
using Stubs;
using Xunit;

public class SetupEventsTests
{
    readonly ConnectionPoints component = new ConnectionPoints(typeof(_IMPSetupEvents).GUID);
    readonly List<string> log = new List<string>();

    void Raise(System.Action<_IMPSetupEvents> call)
    {
        foreach (_IMPSetupEvents sink in component.Sinks)
            call(sink);
    }

    [Fact]
    public void EachEventReachesOnlyItsOwnHandlerAndTheQuestionIsAnswered()
    {
        var events = component.Events<_IMPSetupEvents_Event>();
        events.OnProgress += percents => log.Add($"progress {percents}");
        events.OnError += (code, text) => log.Add($"error {code} {text}");
        events.OnWarning += (code, text) => log.Add($"warning {code} {text}");
        events.OnQuestion += text => { log.Add($"question {text}"); return 6; };

        Raise(sink => sink.OnProgress(30));
        Raise(sink => sink.OnError(5, "access denied"));
        Raise(sink => sink.OnWarning(2, "not signed"));
        // Select is lazy, so the four OnQuestion calls run only when Assert.Equal enumerates
        // answers, which is why the question entry still lands last in log.
        var answers = component.Sinks.Cast<_IMPSetupEvents>().Select(sink => sink.OnQuestion("Replace?"));

        // There is one answer per sink in attach order. The progress, error and warning sinks
        // answer 0 to a question they have no handler for, and only the question sink returns its
        // handler's 6.
        Assert.Equal(new[] { 0, 0, 0, 6 }, answers);
        Assert.Equal(new[] { "progress 30", "error 5 access denied", "warning 2 not signed", "question Replace?" }, log);
    }

    [Fact]
    public void RemovingAHandlerDetachesOnlyOneOfItsSubscriptions()
    {
        var events = component.Events<_IMPSetupEvents_Event>();
        _IMPSetupEvents_OnWarningEventHandler first = (code, text) => log.Add("first");
        _IMPSetupEvents_OnWarningEventHandler twice = (code, text) => log.Add("twice");
        events.OnWarning += first;
        events.OnWarning += twice;
        events.OnWarning += twice;

        events.OnWarning -= first;
        events.OnWarning -= twice;
        // A newly written lambda is a different delegate from any attached one, so this removal
        // changes nothing, and one twice sink stays advised.
        events.OnWarning -= (code, text) => log.Add("never added");
        Raise(sink => sink.OnWarning(1, "w"));

        Assert.Single(component.Sinks);
        Assert.Equal(new[] { "twice" }, log);
    }

    [Fact]
    public void DisposeUnadvisesEverySinkStillAttached()
    {
        var events = component.Events<_IMPSetupEvents_Event>();
        events.OnProgress += percents => log.Add("progress");
        events.OnQuestion += text => 6;

        // The sinks are unadvised before the connection point is released, which needs the COM runtime.
        Assert.Throws<System.PlatformNotSupportedException>(((System.IDisposable)events).Dispose);
        Assert.Empty(component.Sinks);
    }

    [Fact]
    public void AComponentWithoutTheConnectionPointRefusesAndNothingIsAdvised()
    {
        var engine = new ConnectionPoints(typeof(MP_CORELib._IMPEvents).GUID);
        var events = engine.Events<_IMPSetupEvents_Event>();

        // The engine's container refuses the setup event interface's GUID, so the first attach
        // throws and no sink is left advised.
        Assert.Throws<COMException>(() => events.OnProgress += percents => log.Add("progress"));
        Assert.Empty(engine.Sinks);
    }
}
