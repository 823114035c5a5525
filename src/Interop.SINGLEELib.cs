/*
 * Wraps a COM control for managed code: SingleeClass is the creatable class, reached through the
 * Singlee interface, and its two methods are forwarded to the control by dispatch id. Events are
 * hooked up through a connection point. _DSingleeEvents_EventProvider casts the control to
 * IConnectionPointContainer, looks up the connection point for the events IID, and keeps a list of
 * _DSingleeEvents_SinkHelper objects whose cookies it uses to unadvise. Init must run before
 * Finalize has anything to undo, and Finalize or Dispose releases the connection point once. The
 * event interfaces declare no members, so no event can be subscribed here.
 */
namespace SINGLEELib {


    /// <summary>
    /// _DSingleeEvents_SinkHelper
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(
        System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(
        System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _DSingleeEvents_SinkHelper
        : _DSingleeEvents {
        /// <summary>
        /// Holds the cookie that IConnectionPoint.Advise returns for this sink; Finalize passes it
        /// to Unadvise, so it must stay unchanged while the sink is connected.
        /// </summary>
        public int m_dwCookie;

        internal _DSingleeEvents_SinkHelper() {
            // Zero means no connection has been made for this sink yet.
            m_dwCookie = 0;
        }
    }


    /// <summary>
    /// _DSingleeEvents_EventProvider
    /// </summary>
    internal sealed class _DSingleeEvents_EventProvider
        : _DSingleeEvents_Event, System.IDisposable {
        /// <summary>
        /// Set once by the constructor and only used by Init to find the connection point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Sink helpers currently advised; this stays null until Init has run.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null before Init and after Finalize; Finalize tests it to decide whether there is
        /// anything to release.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init() {
			System.Guid eventsGuid;
			byte[] guidBytes = new byte[16];
            // The 16 bytes go through Guid(byte[]), which reads the first three fields
            // little-endian, and the result is the IID passed to FindConnectionPoint.
            guidBytes[0] = 246;
            guidBytes[1] = 196;
            guidBytes[2] = 213;
            guidBytes[3] = 249;
            guidBytes[4] = 59;
            guidBytes[5] = 127;
            guidBytes[6] = 210;
            guidBytes[7] = 17;
            guidBytes[8] = 150;
            guidBytes[9] = 253;
            guidBytes[10] = 0;
            guidBytes[11] = 64;
            guidBytes[12] = 5;
            guidBytes[13] = 32;
            guidBytes[14] = 152;
            guidBytes[15] = 158;
            eventsGuid = new System.Guid(guidBytes);
            // FindConnectionPoint is declared without PreserveSig, so if the container has no
            // connection point for this IID, a COMException is thrown rather than m_ConnectionPoint
            // being left null.
            m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out m_ConnectionPoint);
            // Created only after the lookup succeeds, so a thrown COMException leaves both fields
            // null and Finalize then returns at once.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// The cast throws InvalidCastException when obj does not implement
        /// IConnectionPointContainer, so no provider can be built for an object without connection
        /// points.
        /// </summary>
        public _DSingleeEvents_EventProvider(object obj) {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)obj;
        }

        public void Finalize() {
            // Makes repeated calls harmless: once the first call clears the field, later calls
            // return here.
            if (m_ConnectionPoint == null) {
                return;
            }
            foreach (_DSingleeEvents_SinkHelper sinkHelper in m_aEventSinkHelpers) {
                // Every sink is unadvised before the connection point is released, since each
                // cookie is only meaningful to the connection point that issued it.
                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
            }
            // ReleaseComObject drops this wrapper's reference to the COM object; nulling the field
            // afterwards stops any later use of the released wrapper.
            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
            m_ConnectionPoint = null;
        }

        public void Dispose() {
            Finalize();
            // Tells the garbage collector not to run this object's finalizer, since cleanup has
            // already happened.
            System.GC.SuppressFinalize(this);
        }
    }


    /// <summary>
    /// SingleeClass
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(
        System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(
        System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
    [System.Runtime.InteropServices.GuidAttribute("F9D5C4F7-7F3B-11D2-96FD-00400520989E")]
    [System.Runtime.InteropServices.ComSourceInterfaces("SINGLEELib._DSingleeEvents\0\0")]
    public class SingleeClass
        : _DSinglee, Singlee, _DSingleeEvents_Event {
        /// <summary>
        /// The extern InternalCall body means the runtime forwards the call to the COM object by
        /// DispId 3, marshalling the string in and the result out as a BSTR.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.PreserveSig
            | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern string CardTrans(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            string InStr);

        /// <summary>
        /// -552 is the standard DISPID_ABOUTBOX, the dispatch id a control uses for its About
        /// dialog.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.PreserveSig
            | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(-552)]
        public virtual extern void AboutBox();
    }


    /// <summary>
    /// _DSinglee
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("F9D5C4F5-7F3B-11D2-96FD-00400520989E")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(
        System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(
        System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface _DSinglee {
        /// <summary>
        /// InterfaceIsIDispatch makes this dispatch-only, so calls go through IDispatch by DispId. The
        /// DispIds here and on SingleeClass must match the control's.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(
            System.Runtime.CompilerServices.MethodImplOptions.PreserveSig
            | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string CardTrans(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            string InStr);

        [System.Runtime.CompilerServices.MethodImplAttribute(
            System.Runtime.CompilerServices.MethodImplOptions.PreserveSig
            | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-552)]
        void AboutBox();
    }


    /// <summary>
    /// _DSingleeEvents
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("F9D5C4F6-7F3B-11D2-96FD-00400520989E")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(
        System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DSingleeEvents {
    }


    /// <summary>
    /// _DSingleeEvents_Event
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.Runtime.InteropServices.ComEventInterfaceAttribute(
        typeof(_DSingleeEvents), typeof(_DSingleeEvents_EventProvider))]
    public interface _DSingleeEvents_Event {
    }


    /// <summary>
    /// Singlee
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("F9D5C4F5-7F3B-11D2-96FD-00400520989E")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(SingleeClass))]
    public interface Singlee
        : _DSinglee, _DSingleeEvents_Event {
    }
}
