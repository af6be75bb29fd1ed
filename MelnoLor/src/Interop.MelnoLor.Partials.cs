// The halves that the coclasses and the event providers lack. Each coclass implements every member
// of the interfaces it lists, as a type-library import writes them; each provider's Dispose calls
// its Finalize, a plain method (C# refuses a direct call of a destructor).
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MelnoLor
{
    public partial class nwScriptParserClass
    {
        /// <summary>
        /// No body: as an extern event of the coclass, its add and remove come from the runtime.
        /// DispId 1 must match the id that the parser's event interface gives OnScriptError.
        /// </summary>
        [DispId(1)]
        public virtual extern event _InwScriptParserEvents_OnScriptErrorEventHandler OnScriptError;
    }

    public partial class nwVerIndependentScriptParserClass
    {
        /// <summary>
        /// Declared exactly as on nwScriptParserClass, so a change to the handler type or the
        /// DispId has to be made in both coclasses.
        /// </summary>
        [DispId(1)]
        public virtual extern event _InwScriptParserEvents_OnScriptErrorEventHandler OnScriptError;
    }

    public partial class nwVerIndependentControlClass
    {
        /// <summary>
        /// This DispId equals the one InwControl5 gives SRC, and the coclass member stands for the
        /// interface member only while the two numbers agree.
        /// </summary>
        [DispId(1610743808)]
        public virtual extern string SRC
        {
            // InternalCall leaves the accessor bodies to the runtime, which forwards the call to
            // the COM object and turns the returned BSTR into a managed string.
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The new value goes in as a BSTR marked In, so the control cannot write back into the
            // caller's string.
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-only here, as in InwControl5. The getter hands back the control's InwOpState as an
        /// interface, and CurrentView, ViewPoint and Camera are reached from it.
        /// </summary>
        [DispId(1610743812)]
        public virtual extern InwOpState CtlState
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// No MarshalAs on the bool, matching InwControl5's declaration, so both declarations use
        /// the same default bool marshalling.
        /// </summary>
        [DispId(1610809344)]
        public virtual extern bool AutoSetFocusMode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Events 1 to 23 follow the DispIds of _InwControlEvents and _InwControlEvents_Event one
        /// for one. The control calls sinks by these numbers, so a number changed here alone no
        /// longer matches.
        /// </summary>
        [DispId(1)]
        public virtual extern event _InwControlEvents_OnFileOpenEventHandler OnFileOpen;

        [DispId(2)]
        public virtual extern event _InwControlEvents_OnFileDownloadEventHandler OnFileDownload;

        [DispId(3)]
        public virtual extern event _InwControlEvents_OnCertificateDownloadEventHandler OnCertificateDownload;

        [DispId(4)]
        public virtual extern event _InwControlEvents_OnSecurityCheckedEventHandler OnSecurityChecked;

        [DispId(5)]
        public virtual extern event _InwControlEvents_OnFileErrorEventHandler OnFileError;

        [DispId(6)]
        public virtual extern event _InwControlEvents_OnSecurityErrorEventHandler OnSecurityError;

        /// <summary>
        /// The handler type carries bHandled by ref, so a value that a handler sets reaches the
        /// control through the sink.
        /// </summary>
        [DispId(7)]
        public virtual extern event _InwControlEvents_OnContextMenuEventHandler OnContextMenu;

        [DispId(8)]
        public virtual extern event _InwControlEvents_OnLButtonDownEventHandler OnLButtonDown;

        [DispId(9)]
        public virtual extern event _InwControlEvents_OnLButtonUpEventHandler OnLButtonUp;

        [DispId(10)]
        public virtual extern event _InwControlEvents_OnKeyDownEventHandler OnKeyDown;

        [DispId(11)]
        public virtual extern event _InwControlEvents_OnKeyUpEventHandler OnKeyUp;

        [DispId(12)]
        public virtual extern event _InwControlEvents_OnMButtonDownEventHandler OnMButtonDown;

        [DispId(13)]
        public virtual extern event _InwControlEvents_OnMButtonUpEventHandler OnMButtonUp;

        [DispId(14)]
        public virtual extern event _InwControlEvents_OnMouseMoveEventHandler OnMouseMove;

        [DispId(15)]
        public virtual extern event _InwControlEvents_OnMouseWheelEventHandler OnMouseWheel;

        [DispId(16)]
        public virtual extern event _InwControlEvents_OnEnableUserNavModeEventHandler OnEnableUserNavMode;

        [DispId(17)]
        public virtual extern event _InwControlEvents_OnNavModeChangedEventHandler OnNavModeChanged;

        [DispId(18)]
        public virtual extern event _InwControlEvents_OnEnableContextMenuCmdEventHandler OnEnableContextMenuCmd;

        [DispId(19)]
        public virtual extern event _InwControlEvents_OnUserContextMenuCmdEventHandler OnUserContextMenuCmd;

        /// <summary>
        /// Two ref flags, bCancel and bHandled, both go back to the control after the handler has
        /// run.
        /// </summary>
        [DispId(20)]
        public virtual extern event _InwControlEvents_OnProgressErrorEventHandler OnProgressError;

        [DispId(21)]
        public virtual extern event _InwControlEvents_OnProgressPublishedEventHandler OnProgressPublished;

        /// <summary>
        /// resolved is passed by ref as well, so a handler can give the control a replacement name
        /// along with bHandled.
        /// </summary>
        [DispId(22)]
        public virtual extern event _InwControlEvents_OnXRefResolveEventHandler OnXRefResolve;

        /// <summary>
        /// Last of the 23. An event added to the control's interfaces needs a matching extern event
        /// here too.
        /// </summary>
        [DispId(23)]
        public virtual extern event _InwControlEvents_OnOutOfMemoryEventHandler OnOutOfMemory;
    }

    internal sealed partial class _InwOpStateEvents_EventProvider
    {
        /// <summary>
        /// Unadvises every sink still listed and releases the connection point; failures are
        /// swallowed, as a finalizer's would be.
        /// </summary>
        private void Finalize()
        {
            // Locks on the provider itself, so any other code that takes the monitor on this
            // provider waits until teardown ends.
            System.Threading.Monitor.Enter(this);
            // If an Unadvise throws, the catch ends teardown at that sink: later sinks stay
            // advised and both fields keep their values for a later call.
            try
            {
                // A null connection point means nothing was advised or teardown already ran, so a
                // second call does nothing.
                if (m_ConnectionPoint != null)
                {
                    foreach (_InwOpStateEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        // Each sink is unadvised by the cookie stored on it. This has to happen
                        // before the release below, because Unadvise is called on the connection
                        // point.
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    // Drops this wrapper's reference to the connection point; the field is cleared
                    // right after, so nothing later uses the released wrapper.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    // Clearing the list together with the connection point keeps both fields null
                    // at once.
                    m_aEventSinkHelpers = null;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs whether or not an exception was swallowed, so the monitor is released on
                // every path.
                System.Threading.Monitor.Exit(this);
            }
        }
    }

    internal sealed partial class _InwScriptParserEvents_EventProvider
    {
        /// <summary>
        /// Unadvises every sink still listed and releases the connection point; failures are
        /// swallowed, as a finalizer's would be.
        /// </summary>
        private void Finalize()
        {
            // Same teardown as the op-state provider, here for the script parser's sinks.
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    foreach (_InwScriptParserEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        // Cookies come from _InwScriptParserEvents_SinkHelper.m_dwCookie.
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }

    internal sealed partial class _InwControlEvents_EventProvider
    {
        /// <summary>
        /// Unadvises every sink still listed and releases the connection point; failures are
        /// swallowed, as a finalizer's would be.
        /// </summary>
        private void Finalize()
        {
            // Same teardown again, this time for the control's sinks.
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    foreach (_InwControlEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        // With many handlers this loop makes one call each, and every call must
                        // succeed for the release below to run.
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}
