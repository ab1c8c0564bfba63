// The libraries' example: attaches handlers to both components' events and raises them through
// the stand-in in stubs/, which plays the component (its sinks) and the runtime (Events<T>()).
using System;
using MP_CORELib;
using MPSETUPLib;
using Stubs;

// Each ConnectionPoints answers only for the event interface whose GUID it is given, so the T
// passed to Events<T>() must be the matching event interface; otherwise attaching a handler throws
// COMException from FindConnectionPoint.
var setup = new ConnectionPoints(typeof(_IMPSetupEvents).GUID);
var setupEvents = setup.Events<_IMPSetupEvents_Event>();
setupEvents.OnProgress += percents => Console.WriteLine($"setup OnProgress: {percents}%");
setupEvents.OnWarning += (code, text) => Console.WriteLine($"setup OnWarning: {code} {text}");
setupEvents.OnError += (code, text) => Console.WriteLine($"setup OnError: {code} {text}");
setupEvents.OnQuestion += text => { Console.WriteLine($"setup OnQuestion: {text}"); return 1; };

// Raise calls the method on every advised sink in advise order, and each handler attached above
// has its own sink, so only the sink behind the matching handler prints anything.
Raise<_IMPSetupEvents>(setup, sink => sink.OnProgress(40));
Raise<_IMPSetupEvents>(setup, sink => sink.OnWarning(2, "driver is not signed"));
Raise<_IMPSetupEvents>(setup, sink => sink.OnError(5, "access denied"));
// OnQuestion runs on all four setup sinks, so four answers are printed; only the question
// handler's sink answers 1, and the setup test expects the others to answer 0.
Raise<_IMPSetupEvents>(setup, sink => Console.WriteLine($"  a sink answered {sink.OnQuestion("Replace the printer?")}"));

var engine = new ConnectionPoints(typeof(_IMPEvents).GUID);
var engineEvents = engine.Events<_IMPEvents_Event>();
_IMPEvents_OnPagePrintedEventHandler printed = page => Console.WriteLine($"engine OnPagePrinted: page {page}");
_IMPEvents_OnPagePrintedEventHandler counter = page => Console.WriteLine($"engine OnPagePrinted (counter): page {page}");
engineEvents.OnStartJob += () => Console.WriteLine("engine OnStartJob");
engineEvents.OnPageReady += (page, file) => Console.WriteLine($"engine OnPageReady: page {page} in {file}");
// The two OnPagePrinted handlers get separate sinks, so one OnPagePrinted call prints two lines,
// printed's line first because it was advised first.
engineEvents.OnPagePrinted += printed;
engineEvents.OnPagePrinted += counter;
engineEvents.OnAllPagesPrinted += () => Console.WriteLine("engine OnAllPagesPrinted");
engineEvents.OnError += (code, text) => Console.WriteLine($"engine OnError: {code} {text}");

Raise<_IMPEvents>(engine, sink => sink.OnStartJob());
Raise<_IMPEvents>(engine, sink => sink.OnPageReady(1, "page1.emf"));
Raise<_IMPEvents>(engine, sink => sink.OnPagePrinted(1));
Raise<_IMPEvents>(engine, sink => sink.OnAllPagesPrinted());
Raise<_IMPEvents>(engine, sink => sink.OnError(7, "paper jam"));

Console.WriteLine("removing the first OnPagePrinted handler");
// Removing printed unadvises only its own sink, so the page 2 call reaches counter alone.
engineEvents.OnPagePrinted -= printed;
Raise<_IMPEvents>(engine, sink => sink.OnPagePrinted(2));

// Sinks hands back a fresh array, so handlers that attach or detach during the loop do not change
// which sinks this call reaches.
static void Raise<T>(ConnectionPoints component, Action<T> call)
{
    foreach (T sink in component.Sinks)
        call(sink);
}
