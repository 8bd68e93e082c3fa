// Stand-in for the ActiveX Zip COM component's event source and for the runtime's part in its events,
// since there is no COM outside Windows. It is the connection point container that the runtime hands
// the event provider, and the connection point for _IActiveXZipEvents, which keeps the advised sinks
// and calls them, as the component does while it works. Events() makes the event provider the way
// the runtime does: the one that _IActiveXZipEvents_Event names, with this object as its container.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

#pragma warning disable 618 // the event provider takes the UCOMI interfaces

namespace TORRAZO
{
    public class ActiveXZipEventSource : UCOMIConnectionPointContainer, UCOMIConnectionPoint
    {
        private readonly SortedDictionary<int, _IActiveXZipEvents> sinks = new SortedDictionary<int, _IActiveXZipEvents>();
        private int lastCookie;

        public _IActiveXZipEvents_Event Events()
        {
            ComEventInterfaceAttribute events = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(
                typeof(_IActiveXZipEvents_Event), typeof(ComEventInterfaceAttribute));
            return (_IActiveXZipEvents_Event)Activator.CreateInstance(events.EventProvider, this);
        }

        public void RaiseFileProcessed(string file, bool successfullyArchived, string failDescription)
        {
            foreach (_IActiveXZipEvents sink in new List<_IActiveXZipEvents>(sinks.Values))
                sink.onFileProcessed(file, successfullyArchived, failDescription);
        }

        public void RaiseFileDetails(string file, bool passprotected, int uncompressedSize, int compressedSize)
        {
            foreach (_IActiveXZipEvents sink in new List<_IActiveXZipEvents>(sinks.Values))
                sink.onFileDetails(file, passprotected, uncompressedSize, compressedSize);
        }

        public void FindConnectionPoint(ref Guid riid, out UCOMIConnectionPoint ppCP)
        {
            if (riid != typeof(_IActiveXZipEvents).GUID)
                throw new COMException("No connection point for " + riid, unchecked((int)0x80040200));
            ppCP = this;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++lastCookie;
            sinks.Add(pdwCookie, (_IActiveXZipEvents)pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            sinks.Remove(dwCookie);
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            pIID = typeof(_IActiveXZipEvents).GUID;
        }

        public void GetConnectionPointContainer(out UCOMIConnectionPointContainer ppCPC)
        {
            ppCPC = this;
        }

        public void EnumConnectionPoints(out UCOMIEnumConnectionPoints ppEnum)
        {
            throw new NotSupportedException();
        }

        public void EnumConnections(out UCOMIEnumConnections ppEnum)
        {
            throw new NotSupportedException();
        }
    }
}
