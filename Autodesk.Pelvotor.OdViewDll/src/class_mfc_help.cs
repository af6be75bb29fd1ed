/*
 * Provides an IHelp implementation that lets subscribed handlers claim a help request before
 * falling back to NWHelp. It also provides a helper that parks a startup object in a static field
 * around a native protected-startup call. MFCHelp keeps two separate handler lists: one filled
 * through the OverrideHelpEvent accessors and one filled through SubscribeOverrideHelp.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Autodesk.Pelvotor.Gui;
using Autodesk.Pelvotor.Gui.Interface;

namespace Autodesk.Pelvotor.OdViewDll
{
	public class MFCHelp : IHelp
	{
		#region Publics
		public virtual event OverrideHelpHandler OverrideHelpEvent
		{
			// Synchronized locks on this instance, so concurrent add and remove calls cannot lose
			// each other's handlers.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_overrideHelpEvent = (OverrideHelpHandler)System.Delegate.Combine(m_overrideHelpEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_overrideHelpEvent = (OverrideHelpHandler)System.Delegate.Remove(m_overrideHelpEvent, value);
			}

		}

		public virtual string HelpID
		{
			get 
			{
				return m_id;
			}
			set
			{
				m_id = value;
			}
		}

		public virtual void ShowHelp()
		{
			OverrideHelpArgs args = new OverrideHelpArgs();
			// Only handlers added with SubscribeOverrideHelp run here; handlers added through
			// OverrideHelpEvent are invoked by raise_OverrideHelpEvent instead.
			OverrideHelpHandler eventDelegate = m_subscribedHelpHandlers;
			if (eventDelegate != null)
			{
				eventDelegate(this, args);
			}
			// All handlers share one args object, so Handled holds whatever was assigned last; if
			// no handler sets it, NWHelp shows help for this instance.
			if (!args.Handled)
				NWHelp.ShowHelp(this);
		}

		public virtual bool TryShowHelpForHighlight()
		{
			// not supported by MFC, use UI framework instead - this is a no-op
			return false;
		}

		public virtual bool TryShowHelpAtScreenPoint(System.Drawing.Point screenPos)
		{
			// not supported by MFC, use UI framework instead - this is a no-op
			return false;
		}

		/// <summary>
		/// Static and backed by NWHelp, so a change affects every instance at once.
		/// </summary>
		public static bool IgnoreHelpRequest
		{
			get
			{
				return NWHelp.IgnoreHelpRequest;
			}
			set
			{
				NWHelp.IgnoreHelpRequest = value;
			}
		}

		public virtual string HelpFile
		{
			get { return m_helpfile; }
			set { m_helpfile = value; }
		}

		/// <summary>
		/// Both constructors start with no subscribed handlers and the shared default help file;
		/// this one uses an empty ID.
		/// </summary>
		public MFCHelp()
		{
			m_subscribedHelpHandlers = null;
			m_id = String.Empty;
			m_helpfile = ms_default_helpfile;
		}

		public MFCHelp(string help_id)
		{
			m_subscribedHelpHandlers = null;
			m_id = help_id;
			m_helpfile = ms_default_helpfile;
		}
		#endregion

		#region Event Implementation Members
		protected virtual void raise_OverrideHelpEvent (IHelp value0, OverrideHelpArgs value1)
		{
			//
			// Copy to a temporary variable to be thread-safe.
			//
			OverrideHelpHandler eventDelegate = m_overrideHelpEvent;
			if (eventDelegate != null)
			{
				eventDelegate(value0, value1);
			}
		}

		public void SubscribeOverrideHelp (Autodesk.Pelvotor.Gui.Interface.OverrideHelpHandler handler)
		{
			m_subscribedHelpHandlers = (OverrideHelpHandler)System.Delegate.Combine(m_subscribedHelpHandlers, handler);
		}

		public void remove (Autodesk.Pelvotor.Gui.Interface.OverrideHelpHandler handler)
		{
			// Delegate.Remove drops the last matching occurrence and leaves the list unchanged if
			// the handler was never added.
			m_subscribedHelpHandlers = (OverrideHelpHandler)System.Delegate.Remove(m_subscribedHelpHandlers, handler);
		}
		#endregion

		#region Privates
		static private string ms_default_helpfile = "placeholder.hlp";

		private OverrideHelpHandler m_overrideHelpEvent;
		private OverrideHelpHandler m_subscribedHelpHandlers;

		private string m_id;
		private string m_helpfile;
		#endregion
	}

	public abstract class StackOverflowProtectedStartup
	{
		abstract public void Run();

		/// <summary>
		/// m_startup holds the instance only while CallProtectedStartup runs, and is cleared after
		/// that call returns.
		/// </summary>
		static public void CallStartup(StackOverflowProtectedStartup startup)
		{
			// Kept in a public static field so code running during the native call can reach the
			// instance; only one instance can be held at a time.
			m_startup = startup;
			Module1.CallProtectedStartup();
			m_startup = null;
		}

		static public StackOverflowProtectedStartup m_startup = null;
	}
}
