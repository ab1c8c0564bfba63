/*
 * Receives the callbacks for one advised connection and forwards each to its matching delegate
 * field. The event provider fills in exactly one delegate per sink, so the other callbacks on that
 * sink do nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace MPSETUPLib
{
    [TypeLibType(TypeLibTypeFlags.FDual), ClassInterface(ClassInterfaceType.None)]
    public sealed class _IMPSetupEvents_SinkHelper : _IMPSetupEvents
    {
        /// <summary>
        /// Cookie returned by Advise, set by the event provider and passed to Unadvise when the
        /// sink is detached.
        /// </summary>
        public int m_dwCookie = 0;

        public void OnProgress([In] int percents)
        {
            if (m_OnProgressDelegate != null)
                m_OnProgressDelegate(percents);
        }

        public void OnError([In] int code, [In, MarshalAs(UnmanagedType.BStr)] string text)
        {
            if (m_OnErrorDelegate != null)
                m_OnErrorDelegate(code, text);
        }

        public void OnWarning([In] int code, [In, MarshalAs(UnmanagedType.BStr)] string text)
        {
            if (m_OnWarningDelegate != null)
                m_OnWarningDelegate(code, text);
        }

        /// <summary>
        /// With no question delegate on this sink, the answer returned to the caller is 0.
        /// </summary>
        public int OnQuestion([In, MarshalAs(UnmanagedType.BStr)] string text)
        {
            if (m_OnQuestionDelegate != null)
                return m_OnQuestionDelegate(text);
            else
                return 0;
        }

        /// <summary>
        /// Only code in this assembly, such as the event provider, can create sinks.
        /// </summary>
        internal _IMPSetupEvents_SinkHelper()
        {
        }

        public _IMPSetupEvents_OnProgressEventHandler m_OnProgressDelegate = null;

        public _IMPSetupEvents_OnErrorEventHandler m_OnErrorDelegate = null;

        public _IMPSetupEvents_OnWarningEventHandler m_OnWarningDelegate = null;

        public _IMPSetupEvents_OnQuestionEventHandler m_OnQuestionDelegate = null;
    }
}
