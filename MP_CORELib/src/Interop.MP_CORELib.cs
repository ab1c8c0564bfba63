/*
 * Connects managed code to a COM engine in both directions. Calls go out through the imported IMP
 * and IImageCollection interfaces. Events come back the other way. Attaching a handler through
 * _IMPEvents_Event calls an add_ method on _IMPEvents_EventProvider, which finds the engine's
 * connection point on first use, advises a new _IMPEvents_SinkHelper and keeps it in a list. The
 * engine then calls that sink by DispId, and the sink passes the call to its one delegate. The
 * connection point and the sink list are shared by all eleven events and change only while the
 * provider's monitor is held. The last remove_ call, or Dispose, unadvises the sinks and releases
 * the connection point.
 */
namespace MP_CORELib
{
    /// <summary>
    /// One sink object per subscription. The engine calls every advised sink for every event, and
    /// each sink forwards only the one event whose delegate was set on it. All other calls hit a
    /// null check and return without effect.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IMPEvents_SinkHelper : _IMPEvents
    {
        /// <summary>
        /// A null delegate makes the call a no-op, which is how a sink ignores events it was not
        /// created for.
        /// </summary>
        public void OnStartJob()
        {
            if (this.m_OnStartJobDelegate != null)
            {
                // The delegate runs synchronously inside the engine's call, so the engine's
                // OnStartJob call does not return until the handler returns. An exception from the
                // handler leaves through this method back into COM interop.
                this.m_OnStartJobDelegate();
            }
        }

        /// <summary>
        /// Both arguments go to the handler exactly as the engine supplied them. Neither the int
        /// nor the string is checked here.
        /// </summary>
        public void OnError(int a, string b)
        {
            if (this.m_OnErrorDelegate != null)
            {
                this.m_OnErrorDelegate(a, b);
            }
        }

        
        /// <summary>
        /// The single int from DispId 3 is passed through unchanged. Any range check is up to the
        /// handler.
        /// </summary>
        public void OnPagePrinted(int a)
        {
            if (this.m_OnPagePrintedDelegate != null)
            {
                this.m_OnPagePrintedDelegate(a);
            }
        }

        /// <summary>
        /// Same null-check shape as the other parameterless events, so a sink made for any other
        /// event ignores this call.
        /// </summary>
        public void OnAllPagesPrinted()
        {
            if (this.m_OnAllPagesPrintedDelegate != null)
            {
                this.m_OnAllPagesPrintedDelegate();
            }
        }


        /// <summary>
        /// The parameter order is string then int. It has to match the _IMPEvents declaration this
        /// class implements, or the class does not compile.
        /// </summary>
        public void OnProgress(string a, int b)
        {
            if (this.m_OnProgressDelegate != null)
            {
                this.m_OnProgressDelegate(a, b);
            }
        }

        /// <summary>
        /// Here the order is int then string, the reverse of OnProgress. This is easy to mix up
        /// when editing handlers for the two events.
        /// </summary>
        public void OnPageReady(int a, string b)
        {
            if (this.m_OnPageReadyDelegate != null)
            {
                this.m_OnPageReadyDelegate(a, b);
            }
        }

        /// <summary>
        /// Forwards only on a sink whose OnCancelJob slot was filled, which add_OnCancelJob does.
        /// </summary>
        public void OnCancelJob()
        {
            if (this.m_OnCancelJobDelegate != null)
            {
                this.m_OnCancelJobDelegate();
            }
        }

        /// <summary>
        /// OnUnload carries no arguments, so the sink passes on only the notification itself.
        /// </summary>
        public void OnUnload()
        {
            if (this.m_OnUnloadDelegate != null)
            {
                this.m_OnUnloadDelegate();
            }
        }

        /// <summary>
        /// A parameterless event like OnStartJob. Nothing is passed on beyond the call itself.
        /// </summary>
        public void OnRewindJob()
        {
            if (this.m_OnRewindJobDelegate != null)
            {
                this.m_OnRewindJobDelegate();
            }
        }


        /// <summary>
        /// The string from DispId 10 is handed to the handler without change or check.
        /// </summary>
        public void OnSetDocName(string a)
        {
            if (this.m_OnSetDocNameDelegate != null)
            {
                this.m_OnSetDocNameDelegate(a);
            }
        }

        /// <summary>
        /// Same single-string shape as OnSetDocName, but bound to DispId 11, so the two must not
        /// swap slots in _IMPEvents.
        /// </summary>
        public void OnChangePrinter(string a)
        {
            if (this.m_OnChangePrinterDelegate != null)
            {
                this.m_OnChangePrinterDelegate(a);
            }
        }

        /// <summary>
        /// Only the event provider creates sinks. All delegate slots start null and the cookie
        /// starts at 0 until Advise returns the real one.
        /// </summary>
        internal _IMPEvents_SinkHelper()
        {
            // These assignments repeat the values the runtime already gives new fields. Either
            // way, a sink starts with no handler and a zero cookie.
            this.m_dwCookie = 0;
            this.m_OnStartJobDelegate = null;
            this.m_OnErrorDelegate = null;
            this.m_OnPagePrintedDelegate = null;
            this.m_OnAllPagesPrintedDelegate = null;
            this.m_OnProgressDelegate = null;
            this.m_OnPageReadyDelegate = null;
            this.m_OnCancelJobDelegate = null;
            this.m_OnUnloadDelegate = null;
            this.m_OnRewindJobDelegate = null;
            this.m_OnSetDocNameDelegate = null;
            this.m_OnChangePrinterDelegate = null;
        }

        // Fields
        public _IMPEvents_OnStartJobEventHandler m_OnStartJobDelegate;
        /// <summary>
        /// Each add_ method in the provider fills exactly one of these eleven slots on a fresh
        /// sink, and each remove_ method matches on its own slot. The slot that is set therefore
        /// decides which event the sink answers and which remove_ can find it.
        /// </summary>
        public _IMPEvents_OnErrorEventHandler m_OnErrorDelegate;
        public _IMPEvents_OnPagePrintedEventHandler m_OnPagePrintedDelegate;
        public _IMPEvents_OnAllPagesPrintedEventHandler m_OnAllPagesPrintedDelegate;
        public _IMPEvents_OnProgressEventHandler m_OnProgressDelegate;
        public _IMPEvents_OnPageReadyEventHandler m_OnPageReadyDelegate;
        public _IMPEvents_OnCancelJobEventHandler m_OnCancelJobDelegate;
        public _IMPEvents_OnUnloadEventHandler m_OnUnloadDelegate;
        public _IMPEvents_OnRewindJobEventHandler m_OnRewindJobDelegate;
        public _IMPEvents_OnSetDocNameEventHandler m_OnSetDocNameDelegate;
        public _IMPEvents_OnChangePrinterEventHandler m_OnChangePrinterDelegate;

        /// <summary>
        /// Holds the cookie from IConnectionPoint.Advise, which Unadvise needs to detach exactly
        /// this sink.
        /// </summary>
        public int m_dwCookie;
    }

    /// <summary>
    /// Connects managed event handlers to the engine's _IMPEvents connection point. The connection
    /// point is looked up lazily on the first add_ call and released when the last handler is
    /// removed.
    /// </summary>
    internal sealed class _IMPEvents_EventProvider : _IMPEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Set once in the constructor and kept for the provider's lifetime, so the connection
        /// point can be looked up again after a full release.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one _IMPEvents_SinkHelper per subscription, in subscription order. It is null
        /// whenever m_ConnectionPoint is null.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null before the first add_ and again after the last remove_ or Dispose. add_ tests it to
        /// decide whether Init must run, and Finalize tests it to decide whether anything is left
        /// to unadvise.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called only from the add_ methods, inside the monitor and only while m_ConnectionPoint
        /// is null, so two threads never look up the connection point at the same time.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // These 16 bytes go to Guid(byte[]), which reads the first three groups little-endian,
            // so reordering them yields a different interface ID and FindConnectionPoint would no
            // longer match the _IMPEvents connection point.
            System.Guid IID__IMPEvents = new System.Guid(new byte[] { 0xc5, 0xf6, 0xda, 0xbc, 0xa2, 0x8c, 0xea, 0x4e, 0xa2, 0x99, 0x45, 0xf0, 0xfe, 0x03, 0x65, 0xf5 });

            // FindConnectionPoint throws a COMException if the container has no point for this
            // interface. m_ConnectionPoint then stays null and no list is created, so the calling
            // add_ method fails before anything is advised.
            m_ConnectionPointContainer.FindConnectionPoint(ref IID__IMPEvents,out pCP);
            m_ConnectionPoint = pCP;
            // The helper list is only created here, and Init only runs while m_ConnectionPoint is
            // null, so the list and the connection point are set and cleared together.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Builds one subscription: make sure the connection point exists, create a sink, Advise
        /// it, store its cookie and handler, then list it. A null handler still gets an advised,
        /// listed sink, but that sink forwards nothing and no remove_ call can match its null slot,
        /// so only Dispose unadvises it. Adding the same handler twice makes two sinks, and the
        /// handler then runs twice for each OnStartJob.
        /// </summary>
        public void add_OnStartJob(_IMPEvents_OnStartJobEventHandler handler)
        {
            // Every add_ and remove_ method locks the same object, so Init, Advise and the list
            // changes of two subscriptions never interleave. The finally block releases the lock
            // even when Advise or Init throws.
            System.Threading.Monitor.Enter(this);
            try
            {
                // The test runs inside the lock, so an add_ call racing this one sees the point
                // this call found and skips Init.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                // Each call gets a fresh sink. Sinks are never shared between subscriptions or
                // reused after removal.
                _IMPEvents_SinkHelper helper = new _IMPEvents_SinkHelper();
                // The 0 is overwritten through Advise's out parameter before anything reads it.
                int dwCookie = 0;
                // Each subscription gets its own sink and its own Advise cookie, even for the same
                // event, so Unadvise can detach one handler without touching the others.
                m_ConnectionPoint.Advise(helper, out dwCookie);
                // remove_ and Finalize later pass exactly this stored value to Unadvise.
                helper.m_dwCookie = dwCookie;
                // The handler is attached after Advise returns. An event raised in between reaches
                // a sink with no delegate and is ignored by its null check.
                helper.m_OnStartJobDelegate = handler;
                // The sink is added to the list only after Advise succeeded. A failed Advise
                // therefore leaves no entry that remove_ could try to Unadvise.
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                // Monitor locks are re-entrant, so a nested add_ or remove_ on the same thread
                // would not block. Each Enter still needs its own Exit, and this finally block
                // supplies it.
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Undoes one OnStartJob subscription. It finds the matching sink, drops it from the list
        /// and unadvises it with its stored cookie. If no sink of any event remains, it also
        /// releases the connection point. Passing null matches nothing, because the loop only calls
        /// Equals on non-null delegates, and Equals(null) on a delegate is false.
        /// </summary>
        public void remove_OnStartJob(_IMPEvents_OnStartJobEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // A null list means nothing is subscribed, either never or since the last remove,
                // so removing does nothing. A handler that was never added also leaves everything
                // unchanged.
                if (m_aEventSinkHelpers != null)
                {
                    // count covers the sinks of all eleven events, not only OnStartJob sinks,
                    // because every event shares this one list.
                    int count = m_aEventSinkHelpers.Count;
                    // The scan runs in subscription order, so with duplicates the oldest matching
                    // sink is removed first.
                    for (int i = 0; i < count; i++)
                    {
                        // The cast holds because the add_ methods put only _IMPEvents_SinkHelper
                        // objects into the list.
                        _IMPEvents_SinkHelper helper = (_IMPEvents_SinkHelper) m_aEventSinkHelpers[i];
                        // Delegate.Equals compares target and method, so a new delegate over the
                        // same method and instance matches. Only the first matching helper is
                        // removed per call, and a handler added twice needs two removes.
                        if ((helper.m_OnStartJobDelegate != null) && helper.m_OnStartJobDelegate.Equals(handler))
                        {
                            // RemoveAt shifts later sinks down by one. The local helper still
                            // holds the removed sink for the Unadvise below.
                            m_aEventSinkHelpers.RemoveAt(i);
                            // The cookie picks out this one sink among all sinks advised on the
                            // connection point, so the other subscriptions stay attached.
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count is taken before RemoveAt, so count <= 1 means the helper just
                            // removed was the last one. The connection point is then released and
                            // both fields are nulled, and the next add_ call runs Init again.
                            if (count <= 1)
                            {
                                // ReleaseComObject drops this wrapper's hold on the connection
                                // point. m_ConnectionPointContainer is kept, which is what lets
                                // Init find the point again later.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Leaving right after RemoveAt keeps the loop from reading indexes
                            // that shifted down or running past the shortened list.
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same pattern as add_OnStartJob. Only the delegate slot filled on the sink differs.
        /// </summary>
        public void add_OnError(_IMPEvents_OnErrorEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IMPEvents_SinkHelper helper = new _IMPEvents_SinkHelper();
                int dwCookie = 0;
                // Advise hands this sink to the engine. From here on the engine may call any of
                // its eleven methods, and only OnError does anything.
                m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                // Only the OnError slot is filled, so remove_OnError is the only remove_ method
                // that can find this sink.
                helper.m_OnErrorDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same pattern as remove_OnStartJob. Matching uses the OnError slot, so a sink made for
        /// another event is never removed here.
        /// </summary>
        public void remove_OnError(_IMPEvents_OnErrorEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IMPEvents_SinkHelper helper = (_IMPEvents_SinkHelper) m_aEventSinkHelpers[i];
                        // A handler that was added only through another event never matches here,
                        // because sinks made for other events hold null in this slot.
                        if ((helper.m_OnErrorDelegate != null) && helper.m_OnErrorDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Worked case: with one OnError handler and one OnProgress handler,
                            // the list holds 2. Removing OnError sees count 2 and keeps the point.
                            // Removing OnProgress next sees count 1 and releases it.
                            if (count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a handler to the DispId 3 event, which passes a single int. The steps are the
        /// same as in add_OnStartJob.
        /// </summary>
        public void add_OnPagePrinted(_IMPEvents_OnPagePrintedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    // Init runs here only when no event at all is subscribed, because an earlier
                    // add_ for any event has already set the shared connection point.
                    Init();
                }
                _IMPEvents_SinkHelper helper = new _IMPEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_OnPagePrintedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first sink whose OnPagePrinted slot equals handler, with the same release
        /// rule as remove_OnStartJob.
        /// </summary>
        public void remove_OnPagePrinted(_IMPEvents_OnPagePrintedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    // Example: three sinks are listed and the second one matches. count is 3, the
                    // match is found at i = 1, that sink is removed and unadvised, and the point
                    // is kept because 3 > 1.
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IMPEvents_SinkHelper helper = (_IMPEvents_SinkHelper) m_aEventSinkHelpers[i];
                        if ((helper.m_OnPagePrintedDelegate != null) && helper.m_OnPagePrintedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// A parameterless event. Otherwise this is identical to add_OnStartJob, including how null
        /// and duplicate handlers behave.
        /// </summary>
        public void add_OnAllPagesPrinted(_IMPEvents_OnAllPagesPrintedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IMPEvents_SinkHelper helper = new _IMPEvents_SinkHelper();
                int dwCookie = 0;
                // If Advise throws, the finally block still releases the lock and nothing is added
                // to the list. The discarded sink keeps cookie 0.
                m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_OnAllPagesPrintedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Mirror of add_OnAllPagesPrinted: each call removes at most one matching sink, oldest
        /// first.
        /// </summary>
        public void remove_OnAllPagesPrinted(_IMPEvents_OnAllPagesPrintedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IMPEvents_SinkHelper helper = (_IMPEvents_SinkHelper) m_aEventSinkHelpers[i];
                        // The null test guards the Equals call, since sinks made for other events
                        // hold null in this slot.
                        if ((helper.m_OnAllPagesPrintedDelegate != null) && helper.m_OnAllPagesPrintedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to the string-then-int event under DispId 5. The sink forwards both values to
        /// the handler in that order.
        /// </summary>
        public void add_OnProgress(_IMPEvents_OnProgressEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IMPEvents_SinkHelper helper = new _IMPEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_OnProgressDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same scan and release as the other remove_ methods, matching on the OnProgress slot
        /// only.
        /// </summary>
        public void remove_OnProgress(_IMPEvents_OnProgressEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IMPEvents_SinkHelper helper = (_IMPEvents_SinkHelper) m_aEventSinkHelpers[i];
                        if ((helper.m_OnProgressDelegate != null) && helper.m_OnProgressDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                // Reached only when the matched sink was the only one listed, so
                                // no other cookie is outstanding when the connection point is let
                                // go.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to the int-then-string event under DispId 6, with the same lazy Init and one
        /// sink per call.
        /// </summary>
        public void add_OnPageReady(_IMPEvents_OnPageReadyEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IMPEvents_SinkHelper helper = new _IMPEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_OnPageReadyDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Matches on the OnPageReady slot. Sinks for OnProgress are never touched, even though
        /// both events carry an int and a string.
        /// </summary>
        public void remove_OnPageReady(_IMPEvents_OnPageReadyEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IMPEvents_SinkHelper helper = (_IMPEvents_SinkHelper) m_aEventSinkHelpers[i];
                        if ((helper.m_OnPageReadyDelegate != null) && helper.m_OnPageReadyDelegate.Equals(handler))
                        {
                            // Index i is the matched sink's own position, so the other listed
                            // subscriptions keep their places apart from the shift.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Parameterless event under DispId 7. Each call does one new Advise on the shared
        /// connection point.
        /// </summary>
        public void add_OnCancelJob(_IMPEvents_OnCancelJobEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IMPEvents_SinkHelper helper = new _IMPEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_OnCancelJobDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Matches on OnCancelJob only. A delegate attached to several events has to be removed
        /// from each event separately.
        /// </summary>
        public void remove_OnCancelJob(_IMPEvents_OnCancelJobEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IMPEvents_SinkHelper helper = (_IMPEvents_SinkHelper) m_aEventSinkHelpers[i];
                        if ((helper.m_OnCancelJobDelegate != null) && helper.m_OnCancelJobDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Parameterless event under DispId 8, with the same steps as add_OnStartJob.
        /// </summary>
        public void add_OnUnload(_IMPEvents_OnUnloadEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IMPEvents_SinkHelper helper = new _IMPEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_OnUnloadDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one OnUnload subscription. If it was the last sink of any event, the connection
        /// point goes too.
        /// </summary>
        public void remove_OnUnload(_IMPEvents_OnUnloadEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IMPEvents_SinkHelper helper = (_IMPEvents_SinkHelper) m_aEventSinkHelpers[i];
                        if ((helper.m_OnUnloadDelegate != null) && helper.m_OnUnloadDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Parameterless event under DispId 9. A duplicate handler gets a second sink and a second
        /// cookie.
        /// </summary>
        public void add_OnRewindJob(_IMPEvents_OnRewindJobEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IMPEvents_SinkHelper helper = new _IMPEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_OnRewindJobDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// One remove_OnRewindJob call undoes one add_OnRewindJob call for an equal delegate.
        /// </summary>
        public void remove_OnRewindJob(_IMPEvents_OnRewindJobEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IMPEvents_SinkHelper helper = (_IMPEvents_SinkHelper) m_aEventSinkHelpers[i];
                        if ((helper.m_OnRewindJobDelegate != null) && helper.m_OnRewindJobDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to the single-string event under DispId 10. The handler receives the string
        /// as the sink got it.
        /// </summary>
        public void add_OnSetDocName(_IMPEvents_OnSetDocNameEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IMPEvents_SinkHelper helper = new _IMPEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_OnSetDocNameDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Matches on OnSetDocName. OnChangePrinter sinks are never removed here, though they share
        /// the same delegate shape.
        /// </summary>
        public void remove_OnSetDocName(_IMPEvents_OnSetDocNameEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IMPEvents_SinkHelper helper = (_IMPEvents_SinkHelper) m_aEventSinkHelpers[i];
                        if ((helper.m_OnSetDocNameDelegate != null) && helper.m_OnSetDocNameDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to the single-string event under DispId 11, with the same locking and
        /// ordering as the other add_ methods.
        /// </summary>
        public void add_OnChangePrinter(_IMPEvents_OnChangePrinterEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IMPEvents_SinkHelper helper = new _IMPEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_OnChangePrinterDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Last of the remove_ methods. Like the others, it may release the shared connection point
        /// when its match was the only sink left.
        /// </summary>
        public void remove_OnChangePrinter(_IMPEvents_OnChangePrinterEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IMPEvents_SinkHelper helper = (_IMPEvents_SinkHelper) m_aEventSinkHelpers[i];
                        if ((helper.m_OnChangePrinterDelegate != null) && helper.m_OnChangePrinterDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Explicit implementation, so this event is reachable only through an _IMPEvents_Event
        /// reference. Its accessors forward to add_OnStartJob and remove_OnStartJob, so += and -=
        /// run under the provider's lock.
        /// </summary>
        event _IMPEvents_OnStartJobEventHandler _IMPEvents_Event.OnStartJob
        {
            add { add_OnStartJob(value); }
            remove { remove_OnStartJob(value); }
        }

        /// <summary>
        /// += and -= on OnError become add_OnError and remove_OnError calls.
        /// </summary>
        event _IMPEvents_OnErrorEventHandler _IMPEvents_Event.OnError
        {
            add { add_OnError(value); }
            remove { remove_OnError(value); }
        }

        event _IMPEvents_OnPagePrintedEventHandler _IMPEvents_Event.OnPagePrinted
        {
            add { add_OnPagePrinted(value); }
            remove { remove_OnPagePrinted(value); }
        }

        event _IMPEvents_OnAllPagesPrintedEventHandler _IMPEvents_Event.OnAllPagesPrinted
        {
            add { add_OnAllPagesPrinted(value); }
            remove { remove_OnAllPagesPrinted(value); }
        }

        /// <summary>
        /// += and -= on OnProgress reach the locked add_OnProgress and remove_OnProgress.
        /// </summary>
        event _IMPEvents_OnProgressEventHandler _IMPEvents_Event.OnProgress
        {
            add { add_OnProgress(value); }
            remove { remove_OnProgress(value); }
        }

        /// <summary>
        /// Forwards OnPageReady subscriptions to their add_ and remove_ methods.
        /// </summary>
        event _IMPEvents_OnPageReadyEventHandler _IMPEvents_Event.OnPageReady
        {
            add { add_OnPageReady(value); }
            remove { remove_OnPageReady(value); }
        }

        event _IMPEvents_OnCancelJobEventHandler _IMPEvents_Event.OnCancelJob
        {
            add { add_OnCancelJob(value); }
            remove { remove_OnCancelJob(value); }
        }

        event _IMPEvents_OnUnloadEventHandler _IMPEvents_Event.OnUnload
        {
            add { add_OnUnload(value); }
            remove { remove_OnUnload(value); }
        }

        event _IMPEvents_OnRewindJobEventHandler _IMPEvents_Event.OnRewindJob
        {
            add { add_OnRewindJob(value); }
            remove { remove_OnRewindJob(value); }
        }

        /// <summary>
        /// Forwards OnSetDocName subscriptions to their add_ and remove_ methods.
        /// </summary>
        event _IMPEvents_OnSetDocNameEventHandler _IMPEvents_Event.OnSetDocName
        {
            add { add_OnSetDocName(value); }
            remove { remove_OnSetDocName(value); }
        }

        /// <summary>
        /// Forwards OnChangePrinter subscriptions to their add_ and remove_ methods.
        /// </summary>
        event _IMPEvents_OnChangePrinterEventHandler _IMPEvents_Event.OnChangePrinter
        {
            add { add_OnChangePrinter(value); }
            remove { remove_OnChangePrinter(value); }
        }

        /// <summary>
        /// The cast throws InvalidCastException if the object does not implement
        /// IConnectionPointContainer. Nothing is advised until a handler is added.
        /// </summary>
        public _IMPEvents_EventProvider(object container)
        {
            // The container is only stored here. FindConnectionPoint first runs in Init, on the
            // first add_ call.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) container;
        }

        #region IDisposable Members


        /// <summary>
        /// Unadvises and releases everything through Finalize. A second call finds
        /// m_ConnectionPoint null and does nothing more.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            // SuppressFinalize tells the runtime it need not finalize this object, because the
            // teardown has just run.
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Called by Dispose. Under the same lock as add_ and remove_, every sink still in the list
        /// is unadvised and the connection point is released, so a later add_ runs Init again.
        /// </summary>
        private void Finalize()
        {
            // This takes the same lock as add_ and remove_, so no subscription can be added or
            // removed while the sinks are being unadvised.
            System.Threading.Monitor.Enter(this);
            try
            {
                // A null connection point means no sinks are listed and nothing is left to undo.
                if (m_ConnectionPoint != null)
                {
                    // The list is only read during this loop and is dropped as a whole afterwards,
                    // so the foreach is never disturbed by removals.
                    foreach (_IMPEvents_SinkHelper helper in m_aEventSinkHelpers)
                    {
                        // Each sink is unadvised with its own cookie. The sink objects themselves
                        // are not cleared, and their delegates stay set.
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // The release comes after every Unadvise call, because each Unadvise needs the
                    // live connection point.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        #endregion
    }
}

namespace MP_CORELib
{
    /// <summary>
    /// DefaultMember("Item") lets languages that honour default members use Item as the indexer. It
    /// returns a BSTR, which arrives as a managed string.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("1B52F3DF-CEAE-4DFC-8954-F9C6A64D3137")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Reflection.DefaultMember("Item")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    public interface IImageCollection
    {
        /// <summary>
        /// InternalCall members have no managed body. Calls go through COM interop, so member order
        /// in a ComImport interface has to match the COM vtable slot order, and members must not be
        /// reordered or inserted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string Item([System.Runtime.InteropServices.In] int index);
    }
}

namespace MP_CORELib
{
    /// <summary>
    /// Member order maps to the engine's vtable, and the DispIds map to its dispatch IDs. Both must
    /// stay as declared.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("60FDE45D-BB59-4789-AEA4-80632F03B926")]
    public interface IMP
    {
        /// <summary>
        /// The getter and setter share DispId 3 and are marked SpecialName, so together they form
        /// one parameterised TransportParam property. Values travel as VARIANTs, which is why they
        /// are typed as object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.SpecialName]
        object get_TransportParam([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string plugin, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string param);
        /// <summary>
        /// pVal is marshalled as a VARIANT, so it must be a type COM interop can turn into one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.SpecialName]
        void set_TransportParam([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string plugin, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string param, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        /// <summary>
        /// With no InterfaceType attribute, a ComImport interface defaults to dual, which matches
        /// FDual above. Early-bound calls use vtable order, while the DispIds serve late-bound
        /// callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        void Stop();
        /// <summary>
        /// Takes and returns nothing. A failing HRESULT from the engine surfaces as an exception
        /// from this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        void SaveConfiguration();
        /// <summary>
        /// page_id is passed by value as a 32-bit int. This declaration sets no range on it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10)]
        void PreparePage([System.Runtime.InteropServices.In] int page_id);
        /// <summary>
        /// Same get and set pairing as TransportParam, under DispId 13, with plugin and param names
        /// passed as BSTRs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.InteropServices.DispId(13)]
        [System.Runtime.CompilerServices.SpecialName]
        object get_FormatParam([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string plugin, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string param);
        /// <summary>
        /// The setter half of the FormatParam pair. pVal must be convertible to a VARIANT, as with
        /// set_TransportParam.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(13)]
        [System.Runtime.CompilerServices.SpecialName]
        void set_FormatParam([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string plugin, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string param, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        /// <summary>
        /// Same int page_id parameter shape as PreparePage, under DispId 14.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(14)]
        void SendPage([System.Runtime.InteropServices.In] int page_id);
        /// <summary>
        /// The DispIds are not contiguous. Gaps are allowed because late-bound callers look members
        /// up by number, not by position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(15)]
        void SendAll();
        /// <summary>
        /// Parameterless call under DispId 16. It has no connection to the OnCancelJob event beyond
        /// the name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16)]
        void CancelJob();
        /// <summary>
        /// Only a setter is declared for DispId 22, so this value can be written but not read
        /// through this interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(22)]
        [System.Runtime.CompilerServices.SpecialName]
        void set_ValueNoRedraw([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.In] int p1);
        /// <summary>
        /// Parameterless call under DispId 25. Like every member here, its vtable slot follows its
        /// place in the list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(25)]
        void CancelAllJobs();
        /// <summary>
        /// The last member, so a new engine method would only be appended below it, never inserted
        /// above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(26)]
        void SaveCommonConfiguration();
    }
}

namespace MP_CORELib
{
    /// <summary>
    /// The engine's event interface, which it calls on every advised sink by DispId. No type
    /// library is at hand, so the DispIds follow the sink helper's method order.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("BCDAF6C5-8CA2-4EEA-A299-45F0FE0365F5")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IMPEvents
    {
        /// <summary>
        /// InterfaceIsIDispatch means the engine reaches these methods through IDispatch::Invoke by
        /// DispId. The sink helper's method order does not matter, but the numbers and argument
        /// lists do.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void OnStartJob();
        /// <summary>
        /// Arguments arrive as int then string for DispId 2, the same order the OnError delegate
        /// uses.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        void OnError(int a, string b);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void OnPagePrinted(int a);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void OnAllPagesPrinted();
        /// <summary>
        /// string then int. This order has to agree with _IMPEvents_OnProgressEventHandler and with
        /// the sink method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        void OnProgress(string a, int b);
        /// <summary>
        /// int then string, the reverse of DispId 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        void OnPageReady(int a, string b);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        void OnCancelJob();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        void OnUnload();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        void OnRewindJob();
        /// <summary>
        /// DispId 10 carries one string, as does DispId 11 below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10)]
        void OnSetDocName(string a);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(11)]
        void OnChangePrinter(string a);
    }
}

namespace MP_CORELib
{
    /// <summary>
    /// One delegate per engine event, taking what the sink helper passes on.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IMPEvents_OnStartJobEventHandler();

    /// <summary>
    /// ComVisible(false) keeps each of these delegate types out of what COM clients can see. They
    /// are used only by managed subscribers.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IMPEvents_OnErrorEventHandler(int a, string b);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IMPEvents_OnPagePrintedEventHandler(int a);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IMPEvents_OnAllPagesPrintedEventHandler();

    /// <summary>
    /// Parameter order string then int, matching OnProgress in _IMPEvents and the sink helper.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IMPEvents_OnProgressEventHandler(string a, int b);

    /// <summary>
    /// Parameter order int then string, matching OnPageReady in _IMPEvents and the sink helper.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IMPEvents_OnPageReadyEventHandler(int a, string b);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IMPEvents_OnCancelJobEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IMPEvents_OnUnloadEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IMPEvents_OnRewindJobEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IMPEvents_OnSetDocNameEventHandler(string a);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IMPEvents_OnChangePrinterEventHandler(string a);
}

namespace MP_CORELib
{
    /// <summary>
    /// The engine's events as .NET events. When a handler is attached, the runtime creates the
    /// provider named here over the engine.
    /// </summary>
    [System.Runtime.InteropServices.ComEventInterface(typeof(_IMPEvents), typeof(_IMPEvents_EventProvider))]
    [System.Runtime.InteropServices.ComVisible(false)]
    public interface _IMPEvents_Event
    {
        /// <summary>
        /// Each event here is implemented explicitly by _IMPEvents_EventProvider, whose add_ and
        /// remove_ methods do the actual advising.
        /// </summary>
        event _IMPEvents_OnStartJobEventHandler OnStartJob;
        event _IMPEvents_OnErrorEventHandler OnError;
        event _IMPEvents_OnPagePrintedEventHandler OnPagePrinted;
        event _IMPEvents_OnAllPagesPrintedEventHandler OnAllPagesPrinted;
        event _IMPEvents_OnProgressEventHandler OnProgress;
        event _IMPEvents_OnPageReadyEventHandler OnPageReady;
        event _IMPEvents_OnCancelJobEventHandler OnCancelJob;
        event _IMPEvents_OnUnloadEventHandler OnUnload;
        event _IMPEvents_OnRewindJobEventHandler OnRewindJob;
        event _IMPEvents_OnSetDocNameEventHandler OnSetDocName;
        /// <summary>
        /// Eleven events in all, one for each _IMPEvents method and each sink delegate slot.
        /// </summary>
        event _IMPEvents_OnChangePrinterEventHandler OnChangePrinter;
    }
}
