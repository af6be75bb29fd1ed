using System;

namespace Autodesk.Pelvotor.OdViewDll
{
    public partial class MakeFrameModal : System.IDisposable
    {
        /// <summary>
        /// The main form stays disabled while this object lives; disposing enables it again.
        /// </summary>
        public MakeFrameModal()
        {
            if (OdViewFrame.MainForm != null)
                OdViewFrame.MainForm.Enabled = false;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && OdViewFrame.MainForm != null)
                OdViewFrame.MainForm.Enabled = true;
        }

        public void Dispose()
        {
            // Passing true marks an explicit call, so managed resources may be released as well.
            Dispose(true);
            // Take this object off the finalization queue and prevent finalization code
            // for this object from executing a second time.
            GC.SuppressFinalize(this);
        }
    }


	public class SessionSettings
	{
		public SessionSettings()
		{
		}
	}
}
