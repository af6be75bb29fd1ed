/*
 * Forwards events from a COM control's connection point to .NET event handlers. The constructor
 * only stores the connection point container. The first add on any event calls Init, which looks
 * up the connection point and starts one sink list that all events share. Each add creates its own
 * sink, advises it on the connection point, keeps the returned cookie on it and puts the handler
 * in that sink's slot for the event. Each remove unadvises the first listed sink whose slot for
 * that event equals the handler. After the last sink of any event is gone, it releases the
 * connection point and clears both fields, so the next add starts over.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Runtime.InteropServices.ComTypes;

namespace MelnoLor 
{
    internal sealed partial class _InwControlEvents_EventProvider : _InwControlEvents_Event, IDisposable
    {
        /// <summary>
        /// Container passed to the constructor. The connection point is looked up from it on the
        /// first subscription, and again after the last handler has been removed.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink per subscribed handler, across all events. It is null before the first
        /// add and again after the last remove, and the remove accessors treat null as "nothing
        /// subscribed".
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means no connection point is held. The add accessors call Init when they see null.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the control's event connection point and starts an empty sink list. It is only
        /// called from an add accessor, while that accessor holds the instance lock.
        /// </summary>
        private void Init()
        {
            // The lookup result lands in this local and is copied to the field only after
            // FindConnectionPoint returns, so a lookup that throws never leaves m_ConnectionPoint
            // partly set.
            IConnectionPoint connectionPoint = null;
            // Interface ID of the outgoing event interface, passed unchanged to
            // FindConnectionPoint. The sinks are advised on the connection point found for this
            // ID.
            Guid eventsGuid = new Guid(new Byte[] {191, 118, 0, 206, 86, 122, 212, 17, 160, 82, 0, 176, 208, 17, 187, 200});
            // The ComTypes declaration turns a failure HRESULT into an exception. The exception
            // leaves both fields as they were, so the next add tries the lookup again.
            m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out connectionPoint);
            // The connection point and the list are set in the same call, under the add accessor's
            // lock, so the other accessors see both set or, before the first Init, both null. The
            // add accessors check only m_ConnectionPoint and then use the list, which depends on
            // this pairing.
            m_ConnectionPoint = connectionPoint;
            // The list is created here rather than in the constructor, so a provider that nobody
            // subscribes to never calls into the control.
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Every handler added here gets its own sink and its own Advise cookie. Only the
        /// OnFileOpen slot is set on that sink. The events below follow the same add and remove
        /// pattern, each with its own delegate slot.
        /// </summary>
        public event _InwControlEvents_OnFileOpenEventHandler OnFileOpen
        {
            // Runs for "provider.OnFileOpen += handler". The steps are, in order: make sure a
            // connection point exists, advise a new sink, record its cookie and handler, then list
            // it. An exception at any step reaches the caller after the lock is released.
            add
            {
                // Locks on the provider itself. Every add and remove accessor takes this same
                // lock, so the lazy Init and the list updates never interleave. The finally block
                // releases the lock even when Init or Advise throws.
                System.Threading.Monitor.Enter(this);
                // Enter sits before the try, so if Enter itself threw, the finally block would not
                // try to exit a lock this thread never took.
                try {
                    // This is null on first use and also after the last handler was removed and
                    // the connection point was released.
                    if (m_ConnectionPoint == null) {
                        // If Init throws, for example because the container has no connection
                        // point for the ID, no sink is created. Both fields keep their null
                        // values, so the provider stays unsubscribed.
                        Init();
                    }
                    // One new sink per handler. Two handlers on OnFileOpen give two sinks with two
                    // cookies, and the connection point holds each as a separate connection until
                    // its own Unadvise.
                    _InwControlEvents_SinkHelper sinkHelper = new _InwControlEvents_SinkHelper();
                    // Advise assigns this out parameter. The zero start value is never stored,
                    // because m_dwCookie is written only after Advise returns normally.
                    int cookie = 0;
                    // If Advise throws, the sink is never added to the list, so the list never
                    // holds a sink without a cookie.
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    // The cookie is kept on the sink because Unadvise needs this exact value to
                    // disconnect this one handler.
                    sinkHelper.m_dwCookie = cookie;
                    // Only this slot is set, so the sink can be found only by OnFileOpen's remove
                    // accessor. The same delegate passed to OnKeyDown's remove, for example, would
                    // not match it.
                    sinkHelper.m_OnFileOpenDelegate = value;
                    // The sink is listed only after Advise succeeded, so every entry holds a
                    // cookie that was returned by the connection point.
                    m_aEventSinkHelpers.Add(sinkHelper);
                } finally {
                    // Also runs when a later step throws, so a failed add does not leave the
                    // provider locked against the other accessors.
                    System.Threading.Monitor.Exit(this);
                }
            }
            // Runs for "provider.OnFileOpen -= handler". Each call removes at most one sink, and
            // only a sink that this event's add accessor made.
            remove
            {
                // Same instance lock as the add accessors, so a remove cannot run halfway through
                // an add.
                System.Threading.Monitor.Enter(this);
                // The finally block below releases the lock however the loop ends: by a break, by
                // running off the end, or by an exception from Unadvise.
                try {
                    // The list is null when nothing was ever added, or after the last handler was
                    // removed. Removing then does nothing and does not throw.
                    if (m_aEventSinkHelpers != null) {
                        // Count is read once. That works because the loop breaks right after the
                        // single RemoveAt it performs, so the indices never shift under it.
                        int count = m_aEventSinkHelpers.Count;
                        // The scan starts at the front and add appends at the back, so the oldest
                        // matching subscription is the one removed. Example: adding h twice gives
                        // sinks [s0, s1]; one remove of h takes out s0, and s1 stays advised.
                        int index = 0;
                        // The do-while body runs once before its condition is tested, so without
                        // this guard an empty list would be read at index 0 and throw. The list
                        // can be empty but non-null, for example after Init succeeded and the
                        // first Advise threw.
                        if (0 < count) {
                            // Example with 3 sinks and no match: indices 0, 1 and 2 are checked,
                            // then 3 < 3 is false and the loop ends with nothing changed.
                            do {
                                // Every add accessor stores only _InwControlEvents_SinkHelper
                                // objects in this list, so the cast matches what was put there.
                                _InwControlEvents_SinkHelper sinkHelper = (_InwControlEvents_SinkHelper)m_aEventSinkHelpers[index];
                                // Delegate.Equals compares the target and method, not the
                                // instance. Writing "+= Foo" and then "-= Foo" creates two
                                // delegate objects that still match here. Only the first matching
                                // sink is removed, so a handler added twice needs two removes.
                                // Sinks made for other events have this slot null and are skipped.
                                if (sinkHelper.m_OnFileOpenDelegate != null && sinkHelper.m_OnFileOpenDelegate.Equals(value)) {
                                    // The sink leaves the list before Unadvise runs. If Unadvise
                                    // throws, the sink stays out of the list and the exception
                                    // leaves the accessor after the lock is released.
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    // Passes the cookie saved by the add that made this sink, so
                                    // only this one connection is cut. Other sinks stay connected,
                                    // including ones that hold the same handler.
                                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    // count is the list size before the removal. With 3 sinks and
                                    // a match at index 1, the list drops to 2 and the connection
                                    // point is kept. The release below runs only when the removed
                                    // sink was the last one, that is when count was 1.
                                    if (count > 1) {
                                        // Exit for the case where other sinks remain. Both fields
                                        // stay set, so the next add skips Init and advises on the
                                        // same connection point.
                                        break;
                                    }
                                    // Drops this wrapper's reference to the control's connection
                                    // point now instead of waiting for garbage collection.
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    // Both fields go null together, so the next add on any event
                                    // runs Init again and gets a fresh connection point and list.
                                    m_ConnectionPoint = null;
                                    // With both fields null, the provider is back in its state
                                    // right after construction. The stored container is kept, so
                                    // the next Init can look the connection point up again.
                                    m_aEventSinkHelpers = null;
                                    // Leaves the loop at once. Here count was 1, so the while test
                                    // would also end it after index became 1, but the break makes
                                    // the exit independent of that arithmetic.
                                    break;
                                }
                                // No match at this index. If the loop ends without a match, the
                                // list and the connection stay unchanged.
                                index++;
                            } while (index < count);
                        }
                    }
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern as OnFileOpen. Each handler gets its own sink, identified by
        /// m_OnFileDownloadDelegate.
        /// </summary>
        public event _InwControlEvents_OnFileDownloadEventHandler OnFileDownload
        {
            // Same steps as OnFileOpen's add; only the slot written on the sink differs. A handler
            // added here and also to OnFileOpen makes two sinks in the same shared list.
            add
            {
                System.Threading.Monitor.Enter(this);
                try {
                    // False whenever another event already has a subscriber, because the
                    // connection point and the list are shared by all events. Only the first
                    // subscription to any event pays for the lookup.
                    if (m_ConnectionPoint == null) {
                        Init();
                    }
                    _InwControlEvents_SinkHelper sinkHelper = new _InwControlEvents_SinkHelper();
                    int cookie = 0;
                    // Each call opens a new connection. Subscribing the same handler twice to
                    // OnFileDownload creates two connections, each with its own cookie.
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_OnFileDownloadDelegate = value;
                    // Appended after the sinks of every other event, so the list is in
                    // subscription order across all events, not grouped by event.
                    m_aEventSinkHelpers.Add(sinkHelper);
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_aEventSinkHelpers != null) {
                        // This count includes the sinks of every event, not just OnFileDownload.
                        // Example: one OnFileDownload sink and two OnKeyDown sinks give count 3,
                        // so removing the download handler keeps the connection point.
                        int count = m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count) {
                            do {
                                _InwControlEvents_SinkHelper sinkHelper = (_InwControlEvents_SinkHelper)m_aEventSinkHelpers[index];
                                // Only sinks added through OnFileDownload have this slot set, so a
                                // handler added to another event is never removed here.
                                if (sinkHelper.m_OnFileDownloadDelegate != null && sinkHelper.m_OnFileDownloadDelegate.Equals(value)) {
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    if (count > 1) {
                                        break;
                                    }
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                // Advanced only on a miss. On a match the branch above always
                                // breaks, so index never moves past a removed entry.
                                index++;
                            } while (index < count);
                        }
                    }
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern, with the sink's m_OnCertificateDownloadDelegate slot.
        /// </summary>
        public event _InwControlEvents_OnCertificateDownloadEventHandler OnCertificateDownload
        {
            // Same add steps, writing m_OnCertificateDownloadDelegate. There is no check for a
            // handler that is already subscribed, so every call adds a connection.
            add
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_ConnectionPoint == null) {
                        // Init is reached only under the lock, so two threads subscribing at once
                        // cannot both run it. The second thread finds m_ConnectionPoint already
                        // set.
                        Init();
                    }
                    _InwControlEvents_SinkHelper sinkHelper = new _InwControlEvents_SinkHelper();
                    int cookie = 0;
                    // If Advise throws, the exception leaves through the finally block. m_dwCookie
                    // and the slot stay unset, and the sink is never listed.
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_OnCertificateDownloadDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try {
                    // A remove before any add, or after every handler was removed, ends here at
                    // once without a COM call.
                    if (m_aEventSinkHelpers != null) {
                        int count = m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count) {
                            do {
                                _InwControlEvents_SinkHelper sinkHelper = (_InwControlEvents_SinkHelper)m_aEventSinkHelpers[index];
                                // Equals on a stored delegate returns false for a null argument,
                                // so "-= null" matches no sink and changes nothing.
                                if (sinkHelper.m_OnCertificateDownloadDelegate != null && sinkHelper.m_OnCertificateDownloadDelegate.Equals(value)) {
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    // Example: 2 sinks, one for this event and one for OnFileOpen.
                                    // Removing this one leaves count-1 = 1 sink, so the connection
                                    // point is kept.
                                    if (count > 1) {
                                        break;
                                    }
                                    // Reached only when count was 1. In the two-sink example
                                    // above, the break before this line is taken instead.
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                index++;
                            } while (index < count);
                        }
                    }
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern, with the sink's m_OnSecurityCheckedDelegate slot.
        /// </summary>
        public event _InwControlEvents_OnSecurityCheckedEventHandler OnSecurityChecked
        {
            // Same add steps with the m_OnSecurityCheckedDelegate slot.
            add
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_ConnectionPoint == null) {
                        Init();
                    }
                    _InwControlEvents_SinkHelper sinkHelper = new _InwControlEvents_SinkHelper();
                    int cookie = 0;
                    // Passes the sink as the object to call back. The connection point keeps it
                    // until Unadvise is called with the cookie that is stored on the next line.
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_OnSecurityCheckedDelegate = value;
                    // The list is the provider's own record of its live connections. Each entry
                    // pairs one cookie with one handler in one event's slot.
                    m_aEventSinkHelpers.Add(sinkHelper);
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_aEventSinkHelpers != null) {
                        // The count is read while the lock is held, so no add on another thread
                        // can grow the list during the scan.
                        int count = m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count) {
                            do {
                                _InwControlEvents_SinkHelper sinkHelper = (_InwControlEvents_SinkHelper)m_aEventSinkHelpers[index];
                                // The null test on the slot runs first, so Equals is never called
                                // on the empty slot of a sink that belongs to another event.
                                if (sinkHelper.m_OnSecurityCheckedDelegate != null && sinkHelper.m_OnSecurityCheckedDelegate.Equals(value)) {
                                    // Removes by position, so exactly this entry goes. A later
                                    // sink holding the same handler for this event stays in place.
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    if (count > 1) {
                                        break;
                                    }
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                index++;
                            } while (index < count);
                        }
                    }
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern, with the sink's m_OnFileErrorDelegate slot.
        /// </summary>
        public event _InwControlEvents_OnFileErrorEventHandler OnFileError
        {
            // Same add steps with the m_OnFileErrorDelegate slot.
            add
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_ConnectionPoint == null) {
                        Init();
                    }
                    _InwControlEvents_SinkHelper sinkHelper = new _InwControlEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    // The handler goes into this event's slot only. The sink's other slots stay as
                    // the new object left them.
                    sinkHelper.m_OnFileErrorDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_aEventSinkHelpers != null) {
                        int count = m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count) {
                            do {
                                _InwControlEvents_SinkHelper sinkHelper = (_InwControlEvents_SinkHelper)m_aEventSinkHelpers[index];
                                // A handler that was only added to another event, for example
                                // OnFileOpen, matches no sink here. The whole list is scanned and
                                // nothing is removed.
                                if (sinkHelper.m_OnFileErrorDelegate != null && sinkHelper.m_OnFileErrorDelegate.Equals(value)) {
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    // If Unadvise throws here, the sink is already out of the
                                    // list, but both fields stay set even when it was the last
                                    // sink. The next add then skips Init and advises on that same
                                    // connection point. A remove before that finds an empty list,
                                    // which the count guard handles.
                                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    if (count > 1) {
                                        break;
                                    }
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                index++;
                            } while (index < count);
                        }
                    }
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern, with the sink's m_OnSecurityErrorDelegate slot.
        /// </summary>
        public event _InwControlEvents_OnSecurityErrorEventHandler OnSecurityError
        {
            // Same add steps with the m_OnSecurityErrorDelegate slot.
            add
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_ConnectionPoint == null) {
                        Init();
                    }
                    _InwControlEvents_SinkHelper sinkHelper = new _InwControlEvents_SinkHelper();
                    int cookie = 0;
                    // A handler on OnSecurityError does not share a connection with handlers on
                    // OnFileError or any other event. Each has its own cookie.
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_OnSecurityErrorDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_aEventSinkHelpers != null) {
                        int count = m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count) {
                            do {
                                _InwControlEvents_SinkHelper sinkHelper = (_InwControlEvents_SinkHelper)m_aEventSinkHelpers[index];
                                if (sinkHelper.m_OnSecurityErrorDelegate != null && sinkHelper.m_OnSecurityErrorDelegate.Equals(value)) {
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    // Compares the size from before RemoveAt. Example: with count
                                    // 5, four sinks remain after the removal, so the loop breaks
                                    // and the connection point is kept.
                                    if (count > 1) {
                                        break;
                                    }
                                    // A released wrapper can no longer be used for calls once its
                                    // count reaches zero, so the field is cleared on the next
                                    // line, and any later add goes through Init.
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                index++;
                            } while (index < count);
                        }
                    }
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern, with the sink's m_OnContextMenuDelegate slot. This is separate from the
        /// OnEnableContextMenuCmd and OnUserContextMenuCmd slots further down.
        /// </summary>
        public event _InwControlEvents_OnContextMenuEventHandler OnContextMenu
        {
            // Same add steps with the m_OnContextMenuDelegate slot.
            add
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_ConnectionPoint == null) {
                        Init();
                    }
                    _InwControlEvents_SinkHelper sinkHelper = new _InwControlEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    // Written after Advise and after the cookie, so every listed sink carries both
                    // a cookie and its handler.
                    sinkHelper.m_OnContextMenuDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_aEventSinkHelpers != null) {
                        int count = m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count) {
                            do {
                                _InwControlEvents_SinkHelper sinkHelper = (_InwControlEvents_SinkHelper)m_aEventSinkHelpers[index];
                                // Only sinks from OnContextMenu's add carry this slot. The same
                                // handler added to OnEnableContextMenuCmd or OnUserContextMenuCmd
                                // sits in a different sink and is not touched.
                                if (sinkHelper.m_OnContextMenuDelegate != null && sinkHelper.m_OnContextMenuDelegate.Equals(value)) {
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    if (count > 1) {
                                        break;
                                    }
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                index++;
                            } while (index < count);
                        }
                    }
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern, with the sink's m_OnLButtonDownDelegate slot. A handler subscribed to both
        /// the down and up events is two sinks and needs a remove on each event.
        /// </summary>
        public event _InwControlEvents_OnLButtonDownEventHandler OnLButtonDown
        {
            // Same add steps with the m_OnLButtonDownDelegate slot.
            add
            {
                System.Threading.Monitor.Enter(this);
                try {
                    // After the last handler of any event was removed, this is true again, and
                    // Init looks up a fresh connection point from the stored container.
                    if (m_ConnectionPoint == null) {
                        Init();
                    }
                    _InwControlEvents_SinkHelper sinkHelper = new _InwControlEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_OnLButtonDownDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_aEventSinkHelpers != null) {
                        // Example with sinks [OnLButtonDown h, OnLButtonUp h]: a remove of h here
                        // matches index 0 only. count is 2, so the loop breaks and the up sink
                        // stays advised.
                        int count = m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count) {
                            do {
                                _InwControlEvents_SinkHelper sinkHelper = (_InwControlEvents_SinkHelper)m_aEventSinkHelpers[index];
                                if (sinkHelper.m_OnLButtonDownDelegate != null && sinkHelper.m_OnLButtonDownDelegate.Equals(value)) {
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    if (count > 1) {
                                        break;
                                    }
                                    // Reached only when this OnLButtonDown sink was the single
                                    // entry in the list.
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                index++;
                            } while (index < count);
                        }
                    }
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern, with the sink's m_OnLButtonUpDelegate slot.
        /// </summary>
        public event _InwControlEvents_OnLButtonUpEventHandler OnLButtonUp
        {
            // Same add steps with the m_OnLButtonUpDelegate slot.
            add
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_ConnectionPoint == null) {
                        Init();
                    }
                    _InwControlEvents_SinkHelper sinkHelper = new _InwControlEvents_SinkHelper();
                    int cookie = 0;
                    // The cookie value returned here is the only handle for cutting this
                    // connection later, which is why it is stored on the sink itself.
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_OnLButtonUpDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_aEventSinkHelpers != null) {
                        int count = m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count) {
                            do {
                                _InwControlEvents_SinkHelper sinkHelper = (_InwControlEvents_SinkHelper)m_aEventSinkHelpers[index];
                                // This slot is set only by OnLButtonUp's add, so a handler
                                // subscribed only to OnLButtonDown never matches here.
                                if (sinkHelper.m_OnLButtonUpDelegate != null && sinkHelper.m_OnLButtonUpDelegate.Equals(value)) {
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    if (count > 1) {
                                        break;
                                    }
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                // On a miss the scan moves to the next entry. The entries before
                                // this index have already been checked and are left as they were.
                                index++;
                            } while (index < count);
                        }
                    }
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern, with the sink's m_OnKeyDownDelegate slot.
        /// </summary>
        public event _InwControlEvents_OnKeyDownEventHandler OnKeyDown
        {
            // Same add steps with the m_OnKeyDownDelegate slot.
            add
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_ConnectionPoint == null) {
                        Init();
                    }
                    _InwControlEvents_SinkHelper sinkHelper = new _InwControlEvents_SinkHelper();
                    int cookie = 0;
                    // Runs with the lock held, so a remove on another thread waits until this
                    // connection and its list entry are both in place.
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_OnKeyDownDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_aEventSinkHelpers != null) {
                        // Example: 4 sinks and a match at index 2. RemoveAt(2) shifts the entry
                        // that was at index 3 down to 2, but the loop breaks right after, so that
                        // shift does not matter.
                        int count = m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count) {
                            do {
                                _InwControlEvents_SinkHelper sinkHelper = (_InwControlEvents_SinkHelper)m_aEventSinkHelpers[index];
                                // Matches on the delegate's target and method. "-= handler"
                                // therefore works even when a new delegate object is created for
                                // it.
                                if (sinkHelper.m_OnKeyDownDelegate != null && sinkHelper.m_OnKeyDownDelegate.Equals(value)) {
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    if (count > 1) {
                                        break;
                                    }
                                    // Runs only after the sink list has become empty, so no
                                    // remaining sink still refers to a connection through this
                                    // wrapper.
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                index++;
                            } while (index < count);
                        }
                    }
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern, with the sink's m_OnKeyUpDelegate slot.
        /// </summary>
        public event _InwControlEvents_OnKeyUpEventHandler OnKeyUp
        {
            // Same add steps with the m_OnKeyUpDelegate slot.
            add
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_ConnectionPoint == null) {
                        Init();
                    }
                    _InwControlEvents_SinkHelper sinkHelper = new _InwControlEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    // The handler is stored before the sink is listed. A remove that finds the
                    // sink therefore always sees its handler.
                    sinkHelper.m_OnKeyUpDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_aEventSinkHelpers != null) {
                        // Zero is possible here, for example after an Unadvise failure on the last
                        // sink left a non-null but empty list.
                        int count = m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count) {
                            do {
                                _InwControlEvents_SinkHelper sinkHelper = (_InwControlEvents_SinkHelper)m_aEventSinkHelpers[index];
                                // A handler subscribed to both OnKeyDown and OnKeyUp has one sink
                                // for each. This test finds only the OnKeyUp one.
                                if (sinkHelper.m_OnKeyUpDelegate != null && sinkHelper.m_OnKeyUpDelegate.Equals(value)) {
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    if (count > 1) {
                                        break;
                                    }
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                index++;
                            } while (index < count);
                        }
                    }
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern, with the sink's m_OnMButtonDownDelegate slot.
        /// </summary>
        public event _InwControlEvents_OnMButtonDownEventHandler OnMButtonDown
        {
            // Same add steps with the m_OnMButtonDownDelegate slot.
            add
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_ConnectionPoint == null) {
                        Init();
                    }
                    _InwControlEvents_SinkHelper sinkHelper = new _InwControlEvents_SinkHelper();
                    int cookie = 0;
                    // If this throws because the connection point refuses the sink, the list is
                    // left as it was before the add.
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_OnMButtonDownDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_aEventSinkHelpers != null) {
                        // Read once before the loop. The loop never relies on Count after a
                        // RemoveAt, because it breaks right after removing.
                        int count = m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count) {
                            do {
                                _InwControlEvents_SinkHelper sinkHelper = (_InwControlEvents_SinkHelper)m_aEventSinkHelpers[index];
                                // Example: sinks [OnKeyDown h, OnMButtonDown h]. This test fails
                                // at index 0 because that sink's slot for this event is null, then
                                // matches at index 1.
                                if (sinkHelper.m_OnMButtonDownDelegate != null && sinkHelper.m_OnMButtonDownDelegate.Equals(value)) {
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    if (count > 1) {
                                        break;
                                    }
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    // Nulled right after the release, so no accessor can call
                                    // through the released wrapper; the next add sees null and
                                    // calls Init.
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                index++;
                            } while (index < count);
                        }
                    }
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern, with the sink's m_OnMButtonUpDelegate slot.
        /// </summary>
        public event _InwControlEvents_OnMButtonUpEventHandler OnMButtonUp
        {
            // Same add steps with the m_OnMButtonUpDelegate slot.
            add
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_ConnectionPoint == null) {
                        Init();
                    }
                    _InwControlEvents_SinkHelper sinkHelper = new _InwControlEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    // Only this slot is written, so this sink can be found only by OnMButtonUp's
                    // remove accessor.
                    sinkHelper.m_OnMButtonUpDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_aEventSinkHelpers != null) {
                        int count = m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count) {
                            do {
                                _InwControlEvents_SinkHelper sinkHelper = (_InwControlEvents_SinkHelper)m_aEventSinkHelpers[index];
                                // The comparison is on delegate equality, not on the sink object,
                                // so the caller passes a handler and never sees a sink or a
                                // cookie.
                                if (sinkHelper.m_OnMButtonUpDelegate != null && sinkHelper.m_OnMButtonUpDelegate.Equals(value)) {
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    if (count > 1) {
                                        break;
                                    }
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    // Cleared together with the list on the next line. Clearing
                                    // only one of them would break the pairing that the add
                                    // accessors rely on.
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                index++;
                            } while (index < count);
                        }
                    }
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern, with the sink's m_OnMouseMoveDelegate slot. Each handler added here is a
        /// separate connection on the control, just as for the other events.
        /// </summary>
        public event _InwControlEvents_OnMouseMoveEventHandler OnMouseMove
        {
            // Same add steps with the m_OnMouseMoveDelegate slot.
            add
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_ConnectionPoint == null) {
                        Init();
                    }
                    _InwControlEvents_SinkHelper sinkHelper = new _InwControlEvents_SinkHelper();
                    int cookie = 0;
                    // Same lock and order as the other adds. The list entry appears only after the
                    // control has accepted the connection.
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_OnMouseMoveDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_aEventSinkHelpers != null) {
                        // Every sink of every event is counted, so one OnMouseMove remove may scan
                        // many unrelated sinks before it reaches a match.
                        int count = m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count) {
                            do {
                                _InwControlEvents_SinkHelper sinkHelper = (_InwControlEvents_SinkHelper)m_aEventSinkHelpers[index];
                                // When the same handler was added twice here, each remove takes
                                // out one of its two sinks, oldest first.
                                if (sinkHelper.m_OnMouseMoveDelegate != null && sinkHelper.m_OnMouseMoveDelegate.Equals(value)) {
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    if (count > 1) {
                                        break;
                                    }
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                index++;
                            } while (index < count);
                        }
                    }
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern, with the sink's m_OnMouseWheelDelegate slot.
        /// </summary>
        public event _InwControlEvents_OnMouseWheelEventHandler OnMouseWheel
        {
            // Same add steps with the m_OnMouseWheelDelegate slot.
            add
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_ConnectionPoint == null) {
                        Init();
                    }
                    _InwControlEvents_SinkHelper sinkHelper = new _InwControlEvents_SinkHelper();
                    int cookie = 0;
                    // The add accessors share no code; a change to this sequence must be made in
                    // each event's add accessor to keep them alike.
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_OnMouseWheelDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_aEventSinkHelpers != null) {
                        int count = m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count) {
                            do {
                                _InwControlEvents_SinkHelper sinkHelper = (_InwControlEvents_SinkHelper)m_aEventSinkHelpers[index];
                                // No match leaves the list and connection point untouched, and the
                                // remove returns without error.
                                if (sinkHelper.m_OnMouseWheelDelegate != null && sinkHelper.m_OnMouseWheelDelegate.Equals(value)) {
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    if (count > 1) {
                                        break;
                                    }
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    // Set to null rather than cleared, so the remove accessors see
                                    // null and skip the scan, and the next add's Init makes a new
                                    // list.
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                index++;
                            } while (index < count);
                        }
                    }
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern, with the sink's m_OnEnableUserNavModeDelegate slot.
        /// </summary>
        public event _InwControlEvents_OnEnableUserNavModeEventHandler OnEnableUserNavMode
        {
            // Same add steps with the m_OnEnableUserNavModeDelegate slot.
            add
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_ConnectionPoint == null) {
                        Init();
                    }
                    _InwControlEvents_SinkHelper sinkHelper = new _InwControlEvents_SinkHelper();
                    int cookie = 0;
                    // Each successful Advise here is matched by exactly one Unadvise, made by the
                    // remove that takes this sink out of the list.
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_OnEnableUserNavModeDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_aEventSinkHelpers != null) {
                        int count = m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count) {
                            do {
                                _InwControlEvents_SinkHelper sinkHelper = (_InwControlEvents_SinkHelper)m_aEventSinkHelpers[index];
                                // Sinks from other events have no handler in this slot. The null
                                // test filters them out before the comparison.
                                if (sinkHelper.m_OnEnableUserNavModeDelegate != null && sinkHelper.m_OnEnableUserNavModeDelegate.Equals(value)) {
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    if (count > 1) {
                                        break;
                                    }
                                    // The connection point is given back only once the last sink
                                    // of any event is gone, not when the last OnEnableUserNavMode
                                    // sink is gone.
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                index++;
                            } while (index < count);
                        }
                    }
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern, with the sink's m_OnNavModeChangedDelegate slot.
        /// </summary>
        public event _InwControlEvents_OnNavModeChangedEventHandler OnNavModeChanged
        {
            // Same add steps with the m_OnNavModeChangedDelegate slot.
            add
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_ConnectionPoint == null) {
                        Init();
                    }
                    _InwControlEvents_SinkHelper sinkHelper = new _InwControlEvents_SinkHelper();
                    int cookie = 0;
                    // A failure here happens after Init may already have set both fields. Those
                    // fields stay set, and the next add skips Init.
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_OnNavModeChangedDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_aEventSinkHelpers != null) {
                        // Example: one OnNavModeChanged sink alone gives count 1. Removing it
                        // takes the release path below and leaves both fields null.
                        int count = m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count) {
                            do {
                                _InwControlEvents_SinkHelper sinkHelper = (_InwControlEvents_SinkHelper)m_aEventSinkHelpers[index];
                                // Only a sink added through OnNavModeChanged can pass this test,
                                // because its add accessor is the only one that sets this slot.
                                if (sinkHelper.m_OnNavModeChangedDelegate != null && sinkHelper.m_OnNavModeChangedDelegate.Equals(value)) {
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    if (count > 1) {
                                        break;
                                    }
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                index++;
                            } while (index < count);
                        }
                    }
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern, with the sink's m_OnEnableContextMenuCmdDelegate slot.
        /// </summary>
        public event _InwControlEvents_OnEnableContextMenuCmdEventHandler OnEnableContextMenuCmd
        {
            // Same add steps with the m_OnEnableContextMenuCmdDelegate slot.
            add
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_ConnectionPoint == null) {
                        Init();
                    }
                    _InwControlEvents_SinkHelper sinkHelper = new _InwControlEvents_SinkHelper();
                    int cookie = 0;
                    // The sink is one more connection on the same connection point that every
                    // other event uses. There is no separate connection point per event.
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_OnEnableContextMenuCmdDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_aEventSinkHelpers != null) {
                        int count = m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count) {
                            do {
                                _InwControlEvents_SinkHelper sinkHelper = (_InwControlEvents_SinkHelper)m_aEventSinkHelpers[index];
                                // Separate from the OnContextMenu and OnUserContextMenuCmd slots,
                                // so removing here affects only this event's subscriptions.
                                if (sinkHelper.m_OnEnableContextMenuCmdDelegate != null && sinkHelper.m_OnEnableContextMenuCmdDelegate.Equals(value)) {
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    if (count > 1) {
                                        break;
                                    }
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    // Cleared after ReleaseComObject returns. If the release
                                    // threw, the field would keep the wrapper and the exception
                                    // would leave through the finally block.
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                index++;
                            } while (index < count);
                        }
                    }
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern, with the sink's m_OnUserContextMenuCmdDelegate slot.
        /// </summary>
        public event _InwControlEvents_OnUserContextMenuCmdEventHandler OnUserContextMenuCmd
        {
            // Same add steps with the m_OnUserContextMenuCmdDelegate slot.
            add
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_ConnectionPoint == null) {
                        Init();
                    }
                    _InwControlEvents_SinkHelper sinkHelper = new _InwControlEvents_SinkHelper();
                    int cookie = 0;
                    // Called after the null check above, so m_ConnectionPoint is set here whenever
                    // Init succeeded.
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_OnUserContextMenuCmdDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_aEventSinkHelpers != null) {
                        int count = m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count) {
                            do {
                                _InwControlEvents_SinkHelper sinkHelper = (_InwControlEvents_SinkHelper)m_aEventSinkHelpers[index];
                                // Example: h added to OnUserContextMenuCmd and to OnContextMenu. A
                                // remove here matches only the OnUserContextMenuCmd sink, and the
                                // other stays advised.
                                if (sinkHelper.m_OnUserContextMenuCmdDelegate != null && sinkHelper.m_OnUserContextMenuCmdDelegate.Equals(value)) {
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    if (count > 1) {
                                        break;
                                    }
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                // Only reached after a miss, so with count entries at most count
                                // comparisons are made before the loop ends.
                                index++;
                            } while (index < count);
                        }
                    }
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern, with the sink's m_OnProgressErrorDelegate slot.
        /// </summary>
        public event _InwControlEvents_OnProgressErrorEventHandler OnProgressError
        {
            // Same add steps with the m_OnProgressErrorDelegate slot.
            add
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_ConnectionPoint == null) {
                        Init();
                    }
                    _InwControlEvents_SinkHelper sinkHelper = new _InwControlEvents_SinkHelper();
                    int cookie = 0;
                    // The cookie returned here goes on the sink on the next line, before the sink
                    // is put in the list.
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_OnProgressErrorDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_aEventSinkHelpers != null) {
                        int count = m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count) {
                            do {
                                _InwControlEvents_SinkHelper sinkHelper = (_InwControlEvents_SinkHelper)m_aEventSinkHelpers[index];
                                // The handler passed to remove is compared with the one stored by
                                // this event's add, so it must be equal by Delegate.Equals to
                                // match.
                                if (sinkHelper.m_OnProgressErrorDelegate != null && sinkHelper.m_OnProgressErrorDelegate.Equals(value)) {
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    if (count > 1) {
                                        break;
                                    }
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    // After this the remove accessors see null and return early,
                                    // until an add creates a new list.
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                index++;
                            } while (index < count);
                        }
                    }
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern, with the sink's m_OnProgressPublishedDelegate slot.
        /// </summary>
        public event _InwControlEvents_OnProgressPublishedEventHandler OnProgressPublished
        {
            // Same add steps with the m_OnProgressPublishedDelegate slot.
            add
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_ConnectionPoint == null) {
                        Init();
                    }
                    _InwControlEvents_SinkHelper sinkHelper = new _InwControlEvents_SinkHelper();
                    int cookie = 0;
                    // Same lock, Init check and sink creation as the other events, so the order of
                    // subscriptions across events does not change how this one connects.
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_OnProgressPublishedDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_aEventSinkHelpers != null) {
                        int count = m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count) {
                            do {
                                _InwControlEvents_SinkHelper sinkHelper = (_InwControlEvents_SinkHelper)m_aEventSinkHelpers[index];
                                // With no subscriber on this event, every listed sink fails the
                                // null test, and the scan ends with no change.
                                if (sinkHelper.m_OnProgressPublishedDelegate != null && sinkHelper.m_OnProgressPublishedDelegate.Equals(value)) {
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    if (count > 1) {
                                        break;
                                    }
                                    // Reached only when this was the one remaining sink and
                                    // Unadvise returned normally.
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                index++;
                            } while (index < count);
                        }
                    }
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern, with the sink's m_OnXRefResolveDelegate slot.
        /// </summary>
        public event _InwControlEvents_OnXRefResolveEventHandler OnXRefResolve
        {
            // Same add steps with the m_OnXRefResolveDelegate slot.
            add
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_ConnectionPoint == null) {
                        Init();
                    }
                    _InwControlEvents_SinkHelper sinkHelper = new _InwControlEvents_SinkHelper();
                    int cookie = 0;
                    // Each handler gets its own connection, so subscribing n handlers here costs n
                    // Advise calls and later n Unadvise calls.
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_OnXRefResolveDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_aEventSinkHelpers != null) {
                        int count = m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count) {
                            do {
                                _InwControlEvents_SinkHelper sinkHelper = (_InwControlEvents_SinkHelper)m_aEventSinkHelpers[index];
                                // The first matching sink from the front is removed, which is the
                                // earliest OnXRefResolve subscription of this handler still
                                // listed.
                                if (sinkHelper.m_OnXRefResolveDelegate != null && sinkHelper.m_OnXRefResolveDelegate.Equals(value)) {
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    if (count > 1) {
                                        break;
                                    }
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    // From here on, the provider holds no connection and no sinks
                                    // until the next add.
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                index++;
                            } while (index < count);
                        }
                    }
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern, with the sink's m_OnOutOfMemoryDelegate slot.
        /// </summary>
        public event _InwControlEvents_OnOutOfMemoryEventHandler OnOutOfMemory
        {
            // Same add steps with the m_OnOutOfMemoryDelegate slot.
            add
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_ConnectionPoint == null) {
                        Init();
                    }
                    _InwControlEvents_SinkHelper sinkHelper = new _InwControlEvents_SinkHelper();
                    int cookie = 0;
                    // If this throws, the sink was created but is never put in the list, so no
                    // remove will ever look for it.
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_OnOutOfMemoryDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try {
                    if (m_aEventSinkHelpers != null) {
                        int count = m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count) {
                            do {
                                _InwControlEvents_SinkHelper sinkHelper = (_InwControlEvents_SinkHelper)m_aEventSinkHelpers[index];
                                // The same first-match rule applies as in the other remove
                                // accessors: one call removes one subscription of this handler.
                                if (sinkHelper.m_OnOutOfMemoryDelegate != null && sinkHelper.m_OnOutOfMemoryDelegate.Equals(value)) {
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    if (count > 1) {
                                        break;
                                    }
                                    // Runs only when this remove took out the last sink of any
                                    // event. Sinks for other events keep the connection point
                                    // alive.
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    // Cleared together with the list on the next line, so the next
                                    // add on any event runs Init again.
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                index++;
                            } while (index < count);
                        }
                    }
                } finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Makes no COM call. The connection point is looked up on the first subscription.
        /// </summary>
        public _InwControlEvents_EventProvider(Object ConnectionPointContainer)
        {
            // The cast throws InvalidCastException if the object does not implement
            // IConnectionPointContainer, so a wrong argument fails here rather than on the first
            // add.
            m_ConnectionPointContainer = (IConnectionPointContainer)ConnectionPointContainer;
        }

        /// <summary>
        /// Does not take the instance lock that the event accessors use.
        /// </summary>
        public void Dispose()
        {
            // Cleanup is handed to Finalize rather than written out here.
            Finalize();
            // Tells the runtime not to call the finalizer for this object as well, once Dispose
            // has run.
            GC.SuppressFinalize(this);
        }
    }
}
