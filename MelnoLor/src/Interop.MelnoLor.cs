/*
 * Bridges COM connection-point notifications from two event sources to .NET events. Each provider
 * wraps an object cast to IConnectionPointContainer, and when its first handler is added it looks
 * up one connection point by a fixed interface ID. Every added handler gets its own sink helper,
 * which is advised on that connection point; the helper stores the returned cookie and the handler
 * and is kept in a shared list. Removing a handler finds the first helper with an equal delegate,
 * unadvises it by cookie and, if it was the last helper, releases the connection point so the next
 * add starts over. All adds and removes on one provider are serialized by locking the provider
 * instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Threading;

namespace MelnoLor
{

	/// <summary>
	/// Handler signatures for the view-state event interface below; each receives only the sender,
	/// except the plan and section view handlers, which also get a bool passed with the
	/// notification.
	/// </summary>
	internal delegate void _InwOpStateEvents_OnSavedViewsChangedEventHandler(object sender);
	internal delegate void _InwOpStateEvents_OnCurrentViewChangedEventHandler(object sender);
	internal delegate void _InwOpStateEvents_OnPlanViewChangedEventHandler(object sender, bool PlanView);
	internal delegate void _InwOpStateEvents_OnSectionViewChangedEventHandler(object sender, bool SectionView);
	internal delegate void _InwOpStateEvents_OnCurrentAnimationChangedEventHandler(object sender);
	internal delegate void _InwOpStateEvents_OnCurrentSceneChangedEventHandler(object sender);
	internal delegate void _InwOpStateEvents_OnCurrentSelectionChangedEventHandler(object sender);
	internal delegate void _InwOpStateEvents_OnCurrentSceneChangingEventHandler(object sender);
	internal delegate void _InwOpStateEvents_OnCustomChangedEventHandler(object sender);

	/// <summary>
	/// Empty IUnknown-based interface with the same GUID as the event interface below; its only use
	/// here is as the source interface type named in the ComEventInterface attribute.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("079FBAE5-301D-4411-A4D0-3F878B4E67F5")]
	internal interface _InwOpStateEvents
	{
	}

	/// <summary>
	/// ComEventInterface ties this interface to _InwOpStateEvents_EventProvider, so the runtime
	/// backs subscriptions made through it with that provider class.
	/// </summary>
	[ComImport]
	[SuppressUnmanagedCodeSecurity]
	[Guid("079FBAE5-301D-4411-A4D0-3F878B4E67F5")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
	[ComEventInterface(typeof(_InwOpStateEvents), typeof(_InwOpStateEvents_EventProvider))]
	internal interface _InwOpStateEvents_Event
	{
		/// <summary>
		/// Dispatch IDs 1 to 9 follow declaration order and identify each notification at the
		/// dispatch level, so they must stay in step with the COM source's numbering.
		/// </summary>
		[DispId(1)]
		event _InwOpStateEvents_OnSavedViewsChangedEventHandler OnSavedViewsChanged;

		[DispId(2)]
		event _InwOpStateEvents_OnCurrentViewChangedEventHandler OnCurrentViewChanged;

		[DispId(3)]
		event _InwOpStateEvents_OnPlanViewChangedEventHandler OnPlanViewChanged;

		[DispId(4)]
		event _InwOpStateEvents_OnSectionViewChangedEventHandler OnSectionViewChanged;

		[DispId(5)]
		event _InwOpStateEvents_OnCurrentAnimationChangedEventHandler OnCurrentAnimationChanged;

		[DispId(6)]
		event _InwOpStateEvents_OnCurrentSceneChangedEventHandler OnCurrentSceneChanged;

		[DispId(7)]
		event _InwOpStateEvents_OnCurrentSelectionChangedEventHandler OnCurrentSelectionChanged;

		[DispId(8)]
		event _InwOpStateEvents_OnCurrentSceneChangingEventHandler OnCurrentSceneChanging;

		[DispId(9)]
		event _InwOpStateEvents_OnCustomChangedEventHandler OnCustomChanged;
	}

	internal sealed partial class _InwOpStateEvents_EventProvider : _InwOpStateEvents_Event, IDisposable
	{
		/// <summary>
		/// Set once by the constructor; Init asks it for the connection point each time the
		/// provider goes from no handlers to one.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "m_ConnectionPointContainer", Justification = "Is Disposed within Finalize. FxCop bug.")]
		private IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// Helpers for every event of this provider share this one list; it is null before the
		/// first add and again after the last helper is removed, together with m_ConnectionPoint.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Null exactly when the list above is null; the add paths test this field to decide
		/// whether Init must run, and the remove paths test the list.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "m_ConnectionPoint", Justification = "Is Disposed within Finalize. FxCop bug.")]
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Looks up the connection point for a fixed interface ID built from a 16-byte array and
		/// starts an empty helper list; callers run it under the provider lock and only while
		/// m_ConnectionPoint is null.
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			Guid guid = new Guid(new byte[16]
				{
					110, 186,
					221, 154,
					116, 31,
					213, 17,
					160, 103,
					0, 176,
					208, 17, 187,
					200
				});
			m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			// The list is created here rather than in the constructor, so it only exists while a
			// connection point is held.
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Each add creates and advises a dedicated sink helper, so the COM source holds one
		/// subscription per added handler; adding the same delegate twice gives two helpers, each
		/// with its own cookie.
		/// </summary>
		public event _InwOpStateEvents_OnSavedViewsChangedEventHandler OnSavedViewsChanged
		{
			add
			{
				// Locking on the provider instance makes add and remove for all of its events run
				// one at a time, so Init cannot run twice at once.
				Monitor.Enter(this);
				try
				{
					// Lazy setup: runs on the first add ever and on the first add after a remove
					// has released the connection point.
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_InwOpStateEvents_SinkHelper inwOpStateEvents_SinkHelper = new _InwOpStateEvents_SinkHelper();
					int pdwCookie = 0;
					// Advise registers the helper as a sink and returns a cookie; the helper only
					// joins the list after Advise returns, and the finally block still releases
					// the lock if Advise throws.
					m_ConnectionPoint.Advise(inwOpStateEvents_SinkHelper, out pdwCookie);
					// Unadvise only accepts this cookie, so the helper keeps it for the remove
					// path.
					inwOpStateEvents_SinkHelper.m_dwCookie = pdwCookie;
					// This accessor sets only the saved-views delegate field, which is how the
					// remove loops tell apart helpers of different events in the shared list.
					inwOpStateEvents_SinkHelper.m_OnSavedViewsChangedDelegate = value;
					m_aEventSinkHelpers.Add(inwOpStateEvents_SinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			// Removes at most one subscription: the first helper, in list order, whose saved-views
			// delegate equals value. If the list is null or nothing matches, nothing changes.
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						// count is the list size before any removal; the loop breaks right after
						// RemoveAt, so it never walks the shifted indices.
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (0 < count)
						{
							do
							{
								_InwOpStateEvents_SinkHelper inwOpStateEvents_SinkHelper = (_InwOpStateEvents_SinkHelper)m_aEventSinkHelpers[index];
								// Helpers made for other events have a null saved-views field and
								// are skipped; Delegate.Equals compares target and method, so a
								// new delegate for the same method and target still matches.
								if (inwOpStateEvents_SinkHelper.m_OnSavedViewsChangedDelegate != null && inwOpStateEvents_SinkHelper.m_OnSavedViewsChangedDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									// Unadvise with the stored cookie stops the COM source from
									// calling back into this helper.
									m_ConnectionPoint.Unadvise(inwOpStateEvents_SinkHelper.m_dwCookie);
									// Because count was taken before RemoveAt, 1 >= count means
									// the list is now empty. Example: with two helpers, removing
									// one sees count 2 and keeps the connection point; removing
									// the other then sees count 1 and releases it.
									if (1 >= count)
									{
										// Releasing the connection point and nulling both fields
										// restores the state the add path checks for, so the next
										// add runs Init again.
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
							}
							while (index < count);
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same subscription scheme as OnSavedViewsChanged, with the handler stored in the
		/// current-view delegate field.
		/// </summary>
		public event _InwOpStateEvents_OnCurrentViewChangedEventHandler OnCurrentViewChanged
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						// The connection point is shared by all events, so this also runs when the
						// last remove of a different event released it.
						Init();
					}
					_InwOpStateEvents_SinkHelper inwOpStateEvents_SinkHelper = new _InwOpStateEvents_SinkHelper();
					int pdwCookie = 0;
					m_ConnectionPoint.Advise(inwOpStateEvents_SinkHelper, out pdwCookie);
					inwOpStateEvents_SinkHelper.m_dwCookie = pdwCookie;
					inwOpStateEvents_SinkHelper.m_OnCurrentViewChangedDelegate = value;
					m_aEventSinkHelpers.Add(inwOpStateEvents_SinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (0 < count)
						{
							do
							{
								_InwOpStateEvents_SinkHelper inwOpStateEvents_SinkHelper = (_InwOpStateEvents_SinkHelper)m_aEventSinkHelpers[index];
								// A helper whose current-view delegate is null belongs to another
								// event and is passed over.
								if (inwOpStateEvents_SinkHelper.m_OnCurrentViewChangedDelegate != null && inwOpStateEvents_SinkHelper.m_OnCurrentViewChangedDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(inwOpStateEvents_SinkHelper.m_dwCookie);
									// The last helper of any event, not just of this one, releases
									// the shared connection point.
									if (1 >= count)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
							}
							while (index < count);
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same scheme for plan-view notifications; the handler's bool argument plays no part in
		/// subscribing or matching.
		/// </summary>
		public event _InwOpStateEvents_OnPlanViewChangedEventHandler OnPlanViewChanged
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_InwOpStateEvents_SinkHelper inwOpStateEvents_SinkHelper = new _InwOpStateEvents_SinkHelper();
					int pdwCookie = 0;
					m_ConnectionPoint.Advise(inwOpStateEvents_SinkHelper, out pdwCookie);
					inwOpStateEvents_SinkHelper.m_dwCookie = pdwCookie;
					inwOpStateEvents_SinkHelper.m_OnPlanViewChangedDelegate = value;
					m_aEventSinkHelpers.Add(inwOpStateEvents_SinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (0 < count)
						{
							do
							{
								_InwOpStateEvents_SinkHelper inwOpStateEvents_SinkHelper = (_InwOpStateEvents_SinkHelper)m_aEventSinkHelpers[index];
								// Only the first equal handler is removed, so a delegate added
								// twice needs two removes before both subscriptions end.
								if (inwOpStateEvents_SinkHelper.m_OnPlanViewChangedDelegate != null && inwOpStateEvents_SinkHelper.m_OnPlanViewChangedDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(inwOpStateEvents_SinkHelper.m_dwCookie);
									if (1 >= count)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
							}
							while (index < count);
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same scheme for section-view notifications, whose handler also takes a bool.
		/// </summary>
		public event _InwOpStateEvents_OnSectionViewChangedEventHandler OnSectionViewChanged
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_InwOpStateEvents_SinkHelper inwOpStateEvents_SinkHelper = new _InwOpStateEvents_SinkHelper();
					int pdwCookie = 0;
					m_ConnectionPoint.Advise(inwOpStateEvents_SinkHelper, out pdwCookie);
					inwOpStateEvents_SinkHelper.m_dwCookie = pdwCookie;
					inwOpStateEvents_SinkHelper.m_OnSectionViewChangedDelegate = value;
					m_aEventSinkHelpers.Add(inwOpStateEvents_SinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			// Removing a handler that was never added walks the whole list and changes nothing.
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (0 < count)
						{
							do
							{
								_InwOpStateEvents_SinkHelper inwOpStateEvents_SinkHelper = (_InwOpStateEvents_SinkHelper)m_aEventSinkHelpers[index];
								if (inwOpStateEvents_SinkHelper.m_OnSectionViewChangedDelegate != null && inwOpStateEvents_SinkHelper.m_OnSectionViewChangedDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(inwOpStateEvents_SinkHelper.m_dwCookie);
									if (1 >= count)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
							}
							while (index < count);
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same scheme; the helper's m_OnCurrentAnimationChangedDelegate field holds the handler.
		/// </summary>
		public event _InwOpStateEvents_OnCurrentAnimationChangedEventHandler OnCurrentAnimationChanged
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_InwOpStateEvents_SinkHelper inwOpStateEvents_SinkHelper = new _InwOpStateEvents_SinkHelper();
					int pdwCookie = 0;
					m_ConnectionPoint.Advise(inwOpStateEvents_SinkHelper, out pdwCookie);
					inwOpStateEvents_SinkHelper.m_dwCookie = pdwCookie;
					inwOpStateEvents_SinkHelper.m_OnCurrentAnimationChangedDelegate = value;
					m_aEventSinkHelpers.Add(inwOpStateEvents_SinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (0 < count)
						{
							do
							{
								_InwOpStateEvents_SinkHelper inwOpStateEvents_SinkHelper = (_InwOpStateEvents_SinkHelper)m_aEventSinkHelpers[index];
								// Matching looks only at the animation field, so an equal delegate
								// registered for another event is never removed here.
								if (inwOpStateEvents_SinkHelper.m_OnCurrentAnimationChangedDelegate != null && inwOpStateEvents_SinkHelper.m_OnCurrentAnimationChangedDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(inwOpStateEvents_SinkHelper.m_dwCookie);
									if (1 >= count)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
							}
							while (index < count);
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same scheme for scene-changed notifications.
		/// </summary>
		public event _InwOpStateEvents_OnCurrentSceneChangedEventHandler OnCurrentSceneChanged
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_InwOpStateEvents_SinkHelper inwOpStateEvents_SinkHelper = new _InwOpStateEvents_SinkHelper();
					int pdwCookie = 0;
					m_ConnectionPoint.Advise(inwOpStateEvents_SinkHelper, out pdwCookie);
					inwOpStateEvents_SinkHelper.m_dwCookie = pdwCookie;
					inwOpStateEvents_SinkHelper.m_OnCurrentSceneChangedDelegate = value;
					m_aEventSinkHelpers.Add(inwOpStateEvents_SinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (0 < count)
						{
							do
							{
								_InwOpStateEvents_SinkHelper inwOpStateEvents_SinkHelper = (_InwOpStateEvents_SinkHelper)m_aEventSinkHelpers[index];
								// The first matching helper in insertion order is the one
								// unadvised.
								if (inwOpStateEvents_SinkHelper.m_OnCurrentSceneChangedDelegate != null && inwOpStateEvents_SinkHelper.m_OnCurrentSceneChangedDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(inwOpStateEvents_SinkHelper.m_dwCookie);
									if (1 >= count)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
							}
							while (index < count);
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same scheme for selection-changed notifications.
		/// </summary>
		public event _InwOpStateEvents_OnCurrentSelectionChangedEventHandler OnCurrentSelectionChanged
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_InwOpStateEvents_SinkHelper inwOpStateEvents_SinkHelper = new _InwOpStateEvents_SinkHelper();
					int pdwCookie = 0;
					m_ConnectionPoint.Advise(inwOpStateEvents_SinkHelper, out pdwCookie);
					inwOpStateEvents_SinkHelper.m_dwCookie = pdwCookie;
					inwOpStateEvents_SinkHelper.m_OnCurrentSelectionChangedDelegate = value;
					m_aEventSinkHelpers.Add(inwOpStateEvents_SinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (0 < count)
						{
							do
							{
								_InwOpStateEvents_SinkHelper inwOpStateEvents_SinkHelper = (_InwOpStateEvents_SinkHelper)m_aEventSinkHelpers[index];
								// Selection handlers are matched only by their own delegate field,
								// as in the other remove accessors.
								if (inwOpStateEvents_SinkHelper.m_OnCurrentSelectionChangedDelegate != null && inwOpStateEvents_SinkHelper.m_OnCurrentSelectionChangedDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(inwOpStateEvents_SinkHelper.m_dwCookie);
									if (1 >= count)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
							}
							while (index < count);
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same scheme for scene-changing notifications, kept separate from the scene-changed
		/// event, which uses dispatch ID 6.
		/// </summary>
		public event _InwOpStateEvents_OnCurrentSceneChangingEventHandler OnCurrentSceneChanging
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_InwOpStateEvents_SinkHelper inwOpStateEvents_SinkHelper = new _InwOpStateEvents_SinkHelper();
					int pdwCookie = 0;
					m_ConnectionPoint.Advise(inwOpStateEvents_SinkHelper, out pdwCookie);
					inwOpStateEvents_SinkHelper.m_dwCookie = pdwCookie;
					inwOpStateEvents_SinkHelper.m_OnCurrentSceneChangingDelegate = value;
					m_aEventSinkHelpers.Add(inwOpStateEvents_SinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (0 < count)
						{
							do
							{
								_InwOpStateEvents_SinkHelper inwOpStateEvents_SinkHelper = (_InwOpStateEvents_SinkHelper)m_aEventSinkHelpers[index];
								if (inwOpStateEvents_SinkHelper.m_OnCurrentSceneChangingDelegate != null && inwOpStateEvents_SinkHelper.m_OnCurrentSceneChangingDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(inwOpStateEvents_SinkHelper.m_dwCookie);
									if (1 >= count)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
							}
							while (index < count);
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same scheme for custom-changed notifications, dispatch ID 9.
		/// </summary>
		public event _InwOpStateEvents_OnCustomChangedEventHandler OnCustomChanged
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_InwOpStateEvents_SinkHelper inwOpStateEvents_SinkHelper = new _InwOpStateEvents_SinkHelper();
					int pdwCookie = 0;
					m_ConnectionPoint.Advise(inwOpStateEvents_SinkHelper, out pdwCookie);
					inwOpStateEvents_SinkHelper.m_dwCookie = pdwCookie;
					inwOpStateEvents_SinkHelper.m_OnCustomChangedDelegate = value;
					m_aEventSinkHelpers.Add(inwOpStateEvents_SinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (0 < count)
						{
							do
							{
								_InwOpStateEvents_SinkHelper inwOpStateEvents_SinkHelper = (_InwOpStateEvents_SinkHelper)m_aEventSinkHelpers[index];
								// A handler added as null is stored in a null field and can never
								// be matched by this check.
								if (inwOpStateEvents_SinkHelper.m_OnCustomChangedDelegate != null && inwOpStateEvents_SinkHelper.m_OnCustomChangedDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(inwOpStateEvents_SinkHelper.m_dwCookie);
									if (1 >= count)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
							}
							while (index < count);
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Casts the source object to IConnectionPointContainer, so an object that lacks that
		/// interface fails here with InvalidCastException; no connection point is looked up until
		/// the first handler is added.
		/// </summary>
		public _InwOpStateEvents_EventProvider(object objIn)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)objIn;
		}

		/// <summary>
		/// Runs the finalization logic directly, then suppresses finalization so the garbage
		/// collector does not run it a second time.
		/// </summary>
		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Handler for the script parser's single notification; it receives only the sender.
	/// </summary>
	public delegate void _InwScriptParserEvents_OnScriptErrorEventHandler(object sender);
	/// <summary>
	/// Empty source interface named in the ComEventInterface attribute below; it has the same GUID
	/// as the event interface.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("4323C778-C638-4188-8643-5EFEEDA3AA39")]
	internal interface _InwScriptParserEvents
	{
	}

	/// <summary>
	/// Script parser event interface, backed by _InwScriptParserEvents_EventProvider through
	/// ComEventInterface, with one event at dispatch ID 1.
	/// </summary>
	[ComImport]
	[SuppressUnmanagedCodeSecurity]
	[Guid("4323C778-C638-4188-8643-5EFEEDA3AA39")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
	[ComEventInterface(typeof(_InwScriptParserEvents), typeof(_InwScriptParserEvents_EventProvider))]
	internal interface _InwScriptParserEvents_Event
	{
		[DispId(1)]
		event _InwScriptParserEvents_OnScriptErrorEventHandler OnScriptError;
	}

	internal sealed partial class _InwScriptParserEvents_EventProvider : _InwScriptParserEvents_Event, IDisposable
	{
		/// <summary>
		/// Same role as in the view-state provider: the source object from the constructor, queried
		/// by Init.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "m_ConnectionPointContainer", Justification = "Is Disposed within Finalize. FxCop bug.")]
		private IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// Only OnScriptError helpers are added to this list, so the connection point is released
		/// when the last script error handler is removed.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		[SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "m_ConnectionPoint", Justification = "Is Disposed within Finalize. FxCop bug.")]
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Same lazy lookup as the view-state provider, using this provider's own 16-byte interface
		/// ID.
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			Guid guid = new Guid(new byte[16]
				{
					120, 203,
					35, 69,
					56, 198,
					136, 65,
					134, 67,
					94, 254, 237,
					163, 170,
					57
				});
			m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Adds one advised sink helper per handler on the script parser's connection point, under
		/// the provider lock.
		/// </summary>
		public event _InwScriptParserEvents_OnScriptErrorEventHandler OnScriptError
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_InwScriptParserEvents_SinkHelper inwScriptParserEvents_SinkHelper = new _InwScriptParserEvents_SinkHelper();
					int pdwCookie = 0;
					// The cookie returned here is the only way to end this subscription later.
					m_ConnectionPoint.Advise(inwScriptParserEvents_SinkHelper, out pdwCookie);
					inwScriptParserEvents_SinkHelper.m_dwCookie = pdwCookie;
					inwScriptParserEvents_SinkHelper.m_OnScriptErrorDelegate = value;
					m_aEventSinkHelpers.Add(inwScriptParserEvents_SinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (0 < count)
						{
							do
							{
								_InwScriptParserEvents_SinkHelper inwScriptParserEvents_SinkHelper = (_InwScriptParserEvents_SinkHelper)m_aEventSinkHelpers[index];
								// Every helper here was created by OnScriptError's add accessor,
								// so only a handler added as null is skipped by this null check.
								if (inwScriptParserEvents_SinkHelper.m_OnScriptErrorDelegate != null && inwScriptParserEvents_SinkHelper.m_OnScriptErrorDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(inwScriptParserEvents_SinkHelper.m_dwCookie);
									// With count 1 before removal, the list is now empty and the
									// connection point is released and nulled.
									if (1 >= count)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
							}
							while (index < count);
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Stores the source object; the first add of OnScriptError triggers the connection point
		/// lookup.
		/// </summary>
		public _InwScriptParserEvents_EventProvider(object objIn)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)objIn;
		}

		/// <summary>
		/// Runs the finalization logic, then stops the garbage collector from running it again.
		/// </summary>
		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}
}
