using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Autodesk.Pelvotor.OdViewDll
{
	/// <summary>
	/// This interface describes a tooltip callback object that is activated 
	/// from inside the Application button help tooltip administration. The
	/// admininstration knows about the exact timing of the tooltip, and will
	/// call Trigger and Clear to let us know when the tooltip is visible and
	/// hidden.
	/// </summary>
	public interface ITooltipCB
	{
		/// <summary>
		/// The Trigger method should initialize a Windows Form with a small tooltip
		/// text, and show it.
		/// </summary>
		void Trigger(string text, System.Windows.Forms.Control owner);
		
		/// <summary>
		/// The Clear methods clears any tooltip forms that are active.
		/// </summary>
		void Clear();
	}

	/// <summary>
	/// We need an interface for the callback mechanism to get back in.
	/// </summary>
	public interface IMainWindow
	{
		bool FullScreen
		{
			// The getter returns the flag as a single byte, matching a one-byte native bool
			// instead of the wider default boolean marshaling.
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			// The setter takes the same single-byte form, so both directions stay consistent.
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

		/// <summary>
		/// Show and close are called as a pair around the application button tooltip.
		/// </summary>
		void ShowAppButtonTooltip();
		void CloseAppButtonTooltip();

		/// <summary>
		/// See MainWindow::UpdateItemsByNetMeeting.
		/// </summary>
		void UpdateItemsByNetMeeting([MarshalAs(UnmanagedType.U1)] bool enabled);
	}
}
