/*
 * Declares managed views of a COM zip component and a license component, and the plumbing that
 * turns the zip component's outgoing calls into .NET events. Callers create ActiveXZipClass
 * through the ActiveXZip interface and call its methods, which the runtime forwards to the
 * component. Subscribing to onFileDetails or onFileProcessed goes through
 * _IActiveXZipEvents_EventProvider. On first use the provider finds the component's connection
 * point for _IActiveXZipEvents, and it advises one new sink helper per delegate. When the
 * component fires an event, the connection point calls each advised sink, and each sink invokes
 * the one delegate it stores. Unsubscribing unadvises the matching sink, and the connection point
 * is released when the last sink is removed or on Dispose.
 */
namespace TORRAZO
{

    //
    // Helper class that receives _IActiveXZipEvents events and forwards them to delegates.
    //
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IActiveXZipEvents_SinkHelper : _IActiveXZipEvents
    {
        /// <summary>
        /// Set only by add_onFileDetails. It stays null on sinks made for onFileProcessed, so
        /// onFileDetails calls on those sinks do nothing.
        /// </summary>
        public _IActiveXZipEvents_onFileDetailsEventHandler m_onFileDetailsDelegate;
        /// <summary>
        /// Set only by add_onFileProcessed. It stays null on sinks made for onFileDetails, so
        /// onFileProcessed calls on those sinks do nothing.
        /// </summary>
        public _IActiveXZipEvents_onFileProcessedEventHandler m_onFileProcessedDelegate;
        /// <summary>
        /// Cookie that Advise returned for this sink. The provider passes it to Unadvise to
        /// disconnect exactly this sink and no other.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// The component calls this through the connection point, and the four arguments go to the
        /// stored delegate unchanged. With two onFileDetails subscribers there are two advised
        /// sinks, so each sink invokes one handler once.
        /// </summary>
        public void onFileDetails(string file, bool passprotected, int uncompressedSize, int compressedSize)
        {
            // Every advised sink receives both kinds of event, but each holds only one delegate.
            // This check turns the call into a no-op on a sink that was created for
            // onFileProcessed.
            if (m_onFileDetailsDelegate != null)
            {
                m_onFileDetailsDelegate.Invoke(file, passprotected, uncompressedSize, compressedSize);
            }
        }

        /// <summary>
        /// Same forwarding as onFileDetails, for the three onFileProcessed arguments. It is a no-op
        /// on sinks created for onFileDetails.
        /// </summary>
        public void onFileProcessed(string file, bool successfullyArchived, string failDescription)
        {
            if (m_onFileProcessedDelegate != null)
            {
                m_onFileProcessedDelegate.Invoke(file, successfullyArchived, failDescription);
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly, such as the provider, creates sinks. The cookie
        /// and delegate are filled in by the provider right after Advise succeeds.
        /// </summary>
        internal _IActiveXZipEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_onFileDetailsDelegate = null;
            m_onFileProcessedDelegate = null;
        }
    }



    //
    // Helper class to sink _IActiveXZipEvents events.
    //
    internal sealed partial class _IActiveXZipEvents_EventProvider : _IActiveXZipEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Component object given to the constructor. Only Init uses it, to look up the connection
        /// point.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink per subscribed delegate, for both events together. It is null before the
        /// first subscription and after the last removal.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not connected: the next add runs Init, and Finalize skips all cleanup.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Finds the connection point keyed by the GUID of _IActiveXZipEvents, the interface the
        /// component calls outward, and starts an empty sink list. It runs only from the add
        /// methods, under their lock. If FindConnectionPoint throws, the exception leaves the add
        /// method before any sink is advised.
        /// </summary>
        private void Init()
        {
            // Held in a local because FindConnectionPoint takes the GUID by ref.
            System.Guid g = typeof(_IActiveXZipEvents).GUID;

            m_ConnectionPointContainer.FindConnectionPoint(ref g, out m_ConnectionPoint);
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Reached through the explicit event below when code does += on onFileDetails. It locks on
        /// this object, so adds, removes and Finalize never interleave on the list and connection
        /// point.
        /// </summary>
        public void add_onFileDetails(_IActiveXZipEvents_onFileDetailsEventHandler newDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // Connects lazily, on the first subscription or on the first one after the last
                // sink was removed.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IActiveXZipEvents_SinkHelper newSink = new _IActiveXZipEvents_SinkHelper();
                int cookie = 0;

                // Advise comes before the sink is stored. If it throws, nothing is added to the
                // list, so the list holds only sinks that were advised.
                m_ConnectionPoint.Advise(newSink, out cookie);
                newSink.m_dwCookie = cookie;
                newSink.m_onFileDetailsDelegate = newDelegate;
                m_aEventSinkHelpers.Add(newSink);
            }

            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first sink whose onFileDetails delegate equals the one given. Delegate
        /// equality compares target and method, so a handler added twice needs two removals. If
        /// nothing matches, or nothing was ever added, the method returns without change.
        /// </summary>
        public void remove_onFileDetails(_IActiveXZipEvents_onFileDetailsEventHandler eventDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // A null list, meaning nothing is subscribed, counts as zero, so the loop is
                // skipped.
                int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                int i = 0;
                if (0 < count)
                {
                    do
                    {
                        _IActiveXZipEvents_SinkHelper sinkHelper = (_IActiveXZipEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Sinks made for onFileProcessed have a null field here and are passed
                        // over, so the same handler subscribed to the other event is not touched.
                        if ((sinkHelper.m_onFileDetailsDelegate != null)
                             && (sinkHelper.m_onFileDetailsDelegate.Equals(eventDelegate)))
                        {
                            // RemoveAt shifts later entries down, but the method returns right
                            // after, so the stale index and count are never used again.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // count is the size before removal, so 1 means the list is now empty.
                            // For example, with two sinks the first removal sees count 2 and keeps
                            // the connection. The second sees count 1, releases the connection
                            // point and nulls both fields, so the next add runs Init again.
                            if (count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                        i++;
                    } while (i < count);
                }
            }

            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_onFileDetails, but the delegate goes into the sink's onFileProcessed
        /// field. Both events share one connection point and one list.
        /// </summary>
        public void add_onFileProcessed(_IActiveXZipEvents_onFileProcessedEventHandler newDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IActiveXZipEvents_SinkHelper newSink = new _IActiveXZipEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(newSink, out cookie);
                newSink.m_dwCookie = cookie;
                newSink.m_onFileProcessedDelegate = newDelegate;
                m_aEventSinkHelpers.Add(newSink);
            }

            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Mirrors remove_onFileDetails but matches on the onFileProcessed field.
        /// </summary>
        public void remove_onFileProcessed(_IActiveXZipEvents_onFileProcessedEventHandler eventDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                int i = 0;
                if (0 < count)
                {
                    do
                    {
                        _IActiveXZipEvents_SinkHelper sinkHelper = (_IActiveXZipEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((sinkHelper.m_onFileProcessedDelegate != null)
                             && (sinkHelper.m_onFileProcessedDelegate.Equals(eventDelegate)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // count covers sinks of both events, so the connection point is
                            // released only when this removal empties the shared list, not merely
                            // when the last onFileProcessed handler goes.
                            if (count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                        i++;
                    } while (i < count);
                }
            }

            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if the object does not expose the connection point
        /// container interface. No connection is made here; that waits for the first add.
        /// </summary>
        public _IActiveXZipEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)container;
        }

        public void Dispose()
        {
            // All cleanup runs in Finalize, under the same lock. SuppressFinalize then keeps the
            // garbage collector from finalizing this object afterwards.
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }


    //
    // Helper class to sink _IActiveXZipEvents events: the events of _IActiveXZipEvents_Event and the cleanup.
    //
    internal sealed partial class _IActiveXZipEvents_EventProvider
    {
        /// <summary>
        /// Explicit implementation, so += and -= through the _IActiveXZipEvents_Event interface
        /// land in the add and remove methods above.
        /// </summary>
        event _IActiveXZipEvents_onFileDetailsEventHandler _IActiveXZipEvents_Event.onFileDetails
        {
            add { add_onFileDetails(value); }
            remove { remove_onFileDetails(value); }
        }

        /// <summary>
        /// Same routing for onFileProcessed, to add_onFileProcessed and remove_onFileProcessed.
        /// </summary>
        event _IActiveXZipEvents_onFileProcessedEventHandler _IActiveXZipEvents_Event.onFileProcessed
        {
            add { add_onFileProcessed(value); }
            remove { remove_onFileProcessed(value); }
        }

        /// <summary>
        /// Unadvises every sink still in the list and releases the connection point. Dispose calls
        /// it when the component may be gone already, so no failure escapes.
        /// </summary>
        public void Finalize()
        {
            // Same lock as the add and remove methods, so cleanup cannot run in the middle of a
            // subscription change.
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    // The list is non-null here because Init sets both fields together and the
                    // remove methods null both together.
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IActiveXZipEvents_SinkHelper sinkHelper = (_IActiveXZipEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Each sink is disconnected with its own cookie, so one Unadvise is made
                        // per subscribed delegate.
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }

     
    //
    // CoClass ActiveXZipClass
    //
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("ACC32E23-2F9E-46E6-B0BC-D9BFA3CD327E")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(_IActiveXZipEvents))]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class ActiveXZipClass : IActiveXZip, ActiveXZip, _IActiveXZipEvents_Event
    {
        /// <summary>
        /// The class is ComImport, so these extern members have no managed body and calls go to the
        /// COM object. The DispIds match those in IActiveXZip, 1 through 10.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern void addFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string filespec, bool recursive, bool storepaths, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string password);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern void close();
        
        /// <summary>
        /// The compressed result comes back through the ref argument, marshalled in both directions
        /// as a VARIANT, not as a return value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern void compressString([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string uncompressed, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object compressed);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern void create([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string zipFile);
        
        /// <summary>
        /// The item argument is marshalled as a VARIANT, so the value passed is handed to the
        /// component as an untyped COM value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern void deleteFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object item);
        
        /// <summary>
        /// item travels as a VARIANT, and the two strings as BSTRs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        public virtual extern void extract([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object item, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string extractDir, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string password);
        
        /// <summary>
        /// The count comes back through the ref argument, so callers pass a variable and read it
        /// after the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern void getCount(ref int count);
        
        /// <summary>
        /// Takes no output parameter; the only way this wrapper shows a result for it is the
        /// onFileDetails event, whose arguments carry file details.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern void getFileDetails([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object item);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern void open([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string zipFile);
        
        /// <summary>
        /// Takes the compressed VARIANT and writes the text into the ref string, which is
        /// marshalled as a BSTR in both directions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern void uncompressData([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object compressed, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string uncompressed);

        /// <summary>
        /// The runtime connects these to the component's connection point through the event
        /// provider that _IActiveXZipEvents_Event names.
        /// </summary>
        [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern event _IActiveXZipEvents_onFileProcessedEventHandler onFileProcessed;

        [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern event _IActiveXZipEvents_onFileDetailsEventHandler onFileDetails;
    }



    //
    // CoClass interface ActiveXZip
    //
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("1B613606-6C45-483C-A4DF-128F8D5D1A76")]
    [System.Runtime.InteropServices.CoClass(typeof(ActiveXZipClass))]
    public interface ActiveXZip : IActiveXZip, _IActiveXZipEvents_Event
    {
    }



    //
    // Interface IActiveXZip
    //
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("1B613606-6C45-483C-A4DF-128F8D5D1A76")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface IActiveXZip
    {
        /// <summary>
        /// As a dual ComImport interface, declaration order fixes the vtable slots, so reordering
        /// members breaks early-bound calls. The DispIds serve late-bound calls and must match
        /// those in ActiveXZipClass.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        void addFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string filespec, bool recursive, bool storepaths, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string password);
        [System.Runtime.InteropServices.DispId(2)]
        void close();
        /// <summary>
        /// The result is written into the ref VARIANT argument, which is marked In and Out.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        void compressString([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string uncompressed, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object compressed);
        [System.Runtime.InteropServices.DispId(4)]
        void create([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string zipFile);
        [System.Runtime.InteropServices.DispId(5)]
        void deleteFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object item);
        [System.Runtime.InteropServices.DispId(6)]
        void extract([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object item, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string extractDir, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string password);
        /// <summary>
        /// The result is delivered through the ref int, not a return value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        void getCount(ref int count);
        [System.Runtime.InteropServices.DispId(8)]
        void getFileDetails([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object item);
        [System.Runtime.InteropServices.DispId(9)]
        void open([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string zipFile);
        /// <summary>
        /// The output text is written into the ref BSTR argument.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        void uncompressData([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object compressed, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string uncompressed);
    }



    //
    // Interface ILicense
    //
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("7D25B295-EA0A-4DCF-A6C0-6ABDC95C3E3A")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface ILicense
    {
        /// <summary>
        /// The size argument is the SplashSizeRange enum, which reaches the component as its
        /// integer value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        void showSplash([System.Runtime.InteropServices.In] int screenX, [System.Runtime.InteropServices.In] int screenY, [System.Runtime.InteropServices.In] SplashSizeRange size);
    }



    //
    // CoClass LicenseClass
    //
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("0C079BC3-8F3F-4BE5-9B23-3E2A433D09CF")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class LicenseClass : ILicense, License
    {
        /// <summary>
        /// Same DispId 2 as in ILicense; calls go to the COM object like those of ActiveXZipClass.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern void showSplash([System.Runtime.InteropServices.In] int screenX, [System.Runtime.InteropServices.In] int screenY, [System.Runtime.InteropServices.In] SplashSizeRange size);
    }



    //
    // CoClass interface License
    //
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("7D25B295-EA0A-4DCF-A6C0-6ABDC95C3E3A")]
    [System.Runtime.InteropServices.CoClass(typeof(LicenseClass))]
    public interface License : ILicense
    {
    }



    //
    // Enum SplashSizeRange
    //
    public enum SplashSizeRange
    {
        /// <summary>
        /// These integers are what the component receives for showSplash's size, so changing a
        /// value changes the request sent.
        /// </summary>
        smallSplash = 0,
        mediumSplash = 1,
        largeSplash = 2,
    }




    //
    // Dispatch interface _IActiveXZipEvents
    //
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.Guid("EE77B5D3-21D9-47C5-A545-39AD84A78651")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface _IActiveXZipEvents
    {
        /// <summary>
        /// The component calls these by DispId through IDispatch, so onFileProcessed is 1 and
        /// onFileDetails is 2. The sink helper implements this interface, so its methods are found
        /// by these numbers, not by the order in which they are declared.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        void onFileProcessed([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string file, [System.Runtime.InteropServices.In] bool successfullyArchived, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string failDescription);
        [System.Runtime.InteropServices.DispId(2)]
        void onFileDetails([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string file, [System.Runtime.InteropServices.In] bool passprotected, [System.Runtime.InteropServices.In] int uncompressedSize, [System.Runtime.InteropServices.In] int compressedSize);
    }


    //
    // Event interface _IActiveXZipEvents_Event
    //
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.Runtime.InteropServices.ComEventInterface(typeof(_IActiveXZipEvents), typeof(_IActiveXZipEvents_EventProvider))]
    public interface _IActiveXZipEvents_Event
    {
        /// <summary>
        /// ComEventInterface binds this interface to _IActiveXZipEvents and to the provider class.
        /// On a ComImport object, += on these events creates that provider for the object, and it
        /// connects the handlers.
        /// </summary>
        event _IActiveXZipEvents_onFileProcessedEventHandler onFileProcessed;
        event _IActiveXZipEvents_onFileDetailsEventHandler onFileDetails;
    }



    //
    // Delegate _IActiveXZipEvents_onFileDetailsEventHandler
    //
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IActiveXZipEvents_onFileDetailsEventHandler([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string file, [System.Runtime.InteropServices.In] bool passprotected, [System.Runtime.InteropServices.In] int uncompressedSize, [System.Runtime.InteropServices.In] int compressedSize);


    // Delegate _IActiveXZipEvents_onFileProcessedEventHandler
    //
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IActiveXZipEvents_onFileProcessedEventHandler([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string file, [System.Runtime.InteropServices.In] bool successfullyArchived, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string failDescription);
}
