// Stand-in for the component's side of the events. The print engine and the setup component are
// native Windows COM servers that are not on this machine, and .NET here has no COM runtime. This
// class is the component's connection point container and its one connection point for the event
// interface given to it, and Events<T>() does the runtime's part of attaching .NET events.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Stubs
{
    public sealed class ConnectionPoints : IConnectionPointContainer, IConnectionPoint
    {
        const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);

        readonly Guid eventInterface;
        readonly List<KeyValuePair<int, object>> advised = new List<KeyValuePair<int, object>>();
        int lastCookie;

        public ConnectionPoints(Guid eventInterface)
        {
            this.eventInterface = eventInterface;
        }

        /// <summary>The advised sinks in advise order; the component raises an event by calling each.</summary>
        public object[] Sinks => advised.Select(entry => entry.Value).ToArray();

        /// <summary>
        /// What the runtime does when a caller attaches a handler: creates the provider that T's
        /// ComEventInterface names, over this component.
        /// </summary>
        public T Events<T>()
        {
            var attribute = typeof(T).GetCustomAttribute<ComEventInterfaceAttribute>();
            return (T)Activator.CreateInstance(attribute.EventProvider, this);
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != eventInterface)
                throw new COMException("No connection point for " + riid, CONNECT_E_NOCONNECTION);
            ppCP = this;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++lastCookie;
            advised.Add(new KeyValuePair<int, object>(pdwCookie, pUnkSink));
        }

        public void Unadvise(int dwCookie)
        {
            if (advised.RemoveAll(entry => entry.Key == dwCookie) == 0)
                throw new COMException("Unknown cookie " + dwCookie, CONNECT_E_NOCONNECTION);
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) => throw new NotSupportedException();
        public void GetConnectionInterface(out Guid pIID) => throw new NotSupportedException();
        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) => throw new NotSupportedException();
        public void EnumConnections(out IEnumConnections ppEnum) => throw new NotSupportedException();
    }
}
