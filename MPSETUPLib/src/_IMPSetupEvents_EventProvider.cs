/*
 * Turns the COM callback interface into four .NET events by connecting one sink object per
 * subscribed handler to the source object's connection point. The constructor takes a
 * connection-point container. The first add looks up the connection point, and each add then
 * advises a new _IMPSetupEvents_SinkHelper and keeps it, with its cookie, in a list. A remove
 * unadvises the matching sink, and removing the last one releases the connection point, so the
 * next add looks it up again. Dispose unadvises whatever is left. Every add, remove and teardown
 * path locks on the instance, so changes to the shared fields never interleave.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Runtime.CompilerServices;

namespace MPSETUPLib
{
    sealed class _IMPSetupEvents_EventProvider : _IMPSetupEvents_Event, IDisposable
    {
        /// <summary>
        /// Source object supplied to the constructor; only Init reads it, to find the connection
        /// point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink per successful add, in add order, each carrying its cookie. It is null
        /// before the first add and again after the last remove or Dispose, which is how remove
        /// knows there is nothing to undo.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not connected; every add checks it and calls Init when it is null.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint = null;

        /// <summary>
        /// Looks up the connection point for the IID built below and starts an empty sink list; if
        /// FindConnectionPoint throws, neither field is assigned.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // The IID is rebuilt from these bytes on each Init and has to name the interface the
            // sinks implement, or no matching connection point is found.
            Guid IID__IMPSetupEvents = new Guid(new byte[]
		{
			0x6, 0xad, 0xec, 0xa5, 0xb6, 0xcc, 0x6d, 0x42, 0x99, 0x5, 0x93, 0xea, 0x34, 0x7e, 0xe9, 0x89
		});

            m_ConnectionPointContainer.FindConnectionPoint(ref IID__IMPSetupEvents, out pCP);
            m_ConnectionPoint = pCP;
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Each add creates its own sink and COM connection, so subscribing the same handler twice
        /// gives two sinks and two calls per event.
        /// </summary>
        public void add_OnProgress(_IMPSetupEvents_OnProgressEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                _IMPSetupEvents_SinkHelper helper = new _IMPSetupEvents_SinkHelper();
                int dwCookie;
                // Advise runs before the handler is stored and the sink listed, so if it throws,
                // nothing is added and no cookie is left to undo.
                m_ConnectionPoint.Advise(helper, out dwCookie);
                // This cookie is what remove and Finalize later pass to Unadvise.
                helper.m_dwCookie = dwCookie;
                helper.m_OnProgressDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Detaches the first sink whose progress delegate equals the handler; sinks for other
        /// events are skipped because their progress delegate is null. A handler added twice needs
        /// two removes.
        /// </summary>
        public void remove_OnProgress(_IMPSetupEvents_OnProgressEventHandler handler)
        {
            lock (this)
            {
                // Nothing has been added since construction or since the last release, so there is
                // nothing to unadvise.
                if (m_aEventSinkHelpers == null)
                    return;

                // cnt is the count before removal; the loop stops at the break right after
                // RemoveAt, so the shifted list is never read against the old count.
                int cnt = m_aEventSinkHelpers.Count;
                for (int index = 0; index < cnt; index++)
                {
                    _IMPSetupEvents_SinkHelper helper = (_IMPSetupEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_OnProgressDelegate != null && helper.m_OnProgressDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // cnt == 1 means this was the only sink, so the connection point is
                        // released and both fields reset, and the next add calls Init again.
                        // Example: after two adds, the first remove leaves one sink connected and
                        // only the second remove releases.
                        if (cnt == 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as add_OnProgress, storing the handler as the sink's error delegate.
        /// </summary>
        public void add_OnError(_IMPSetupEvents_OnErrorEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                _IMPSetupEvents_SinkHelper helper = new _IMPSetupEvents_SinkHelper();
                int dwCookie;
                m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_OnErrorDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Same search and release as remove_OnProgress, matching on the error delegate.
        /// </summary>
        public void remove_OnError(_IMPSetupEvents_OnErrorEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                int cnt = m_aEventSinkHelpers.Count;
                for (int index = 0; index < cnt; index++)
                {
                    _IMPSetupEvents_SinkHelper helper = (_IMPSetupEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_OnErrorDelegate != null && helper.m_OnErrorDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (cnt == 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as add_OnProgress, storing the handler as the sink's warning delegate.
        /// </summary>
        public void add_OnWarning(_IMPSetupEvents_OnWarningEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                _IMPSetupEvents_SinkHelper helper = new _IMPSetupEvents_SinkHelper();
                int dwCookie;
                m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_OnWarningDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Same search and release as remove_OnProgress, matching on the warning delegate.
        /// </summary>
        public void remove_OnWarning(_IMPSetupEvents_OnWarningEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                int cnt = m_aEventSinkHelpers.Count;
                for (int index = 0; index < cnt; index++)
                {
                    _IMPSetupEvents_SinkHelper helper = (_IMPSetupEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_OnWarningDelegate != null && helper.m_OnWarningDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (cnt == 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as add_OnProgress, storing the handler as the sink's question delegate.
        /// </summary>
        public void add_OnQuestion(_IMPSetupEvents_OnQuestionEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                _IMPSetupEvents_SinkHelper helper = new _IMPSetupEvents_SinkHelper();
                int dwCookie;
                m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_OnQuestionDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Same search and release as remove_OnProgress, matching on the question delegate.
        /// </summary>
        public void remove_OnQuestion(_IMPSetupEvents_OnQuestionEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                int cnt = m_aEventSinkHelpers.Count;
                for (int index = 0; index < cnt; index++)
                {
                    _IMPSetupEvents_SinkHelper helper = (_IMPSetupEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_OnQuestionDelegate != null && helper.m_OnQuestionDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (cnt == 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// These explicit implementations route += and -= on the _IMPSetupEvents_Event interface to
        /// the public add and remove methods above.
        /// </summary>
        event _IMPSetupEvents_OnProgressEventHandler _IMPSetupEvents_Event.OnProgress
        {
            add { add_OnProgress(value); }
            remove { remove_OnProgress(value); }
        }

        event _IMPSetupEvents_OnErrorEventHandler _IMPSetupEvents_Event.OnError
        {
            add { add_OnError(value); }
            remove { remove_OnError(value); }
        }

        event _IMPSetupEvents_OnWarningEventHandler _IMPSetupEvents_Event.OnWarning
        {
            add { add_OnWarning(value); }
            remove { remove_OnWarning(value); }
        }

        event _IMPSetupEvents_OnQuestionEventHandler _IMPSetupEvents_Event.OnQuestion
        {
            add { add_OnQuestion(value); }
            remove { remove_OnQuestion(value); }
        }

        /// <summary>
        /// The cast throws InvalidCastException if container does not implement
        /// IConnectionPointContainer; no connection is made until the first add.
        /// </summary>
        public _IMPSetupEvents_EventProvider(Object container)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        /// <summary>
        /// Runs the same teardown as the last remove would, for all remaining sinks at once; a
        /// later add reconnects through Init.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unadvises every sink still attached and releases the connection point, so that a later
        /// add starts again with Init.
        /// </summary>
        private void Finalize()
        {
            lock (this)
            {
                // Already released (no add yet, last handler removed, or disposed before), so a
                // repeated Dispose does nothing.
                if (m_ConnectionPoint == null)
                    return;

                // Sinks are unadvised while the connection point is still held, because Unadvise
                // is called on it and it is released only afterwards.
                foreach (_IMPSetupEvents_SinkHelper helper in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }
}
