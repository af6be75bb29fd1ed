/*
 * Abstract hook that launches options from a path, using a mode chosen from eOptionsMode.
 */
using Autodesk.Pelvotor.Api;
using System.Windows.Forms;

namespace Autodesk.Pelvotor.OdViewDll
{
  public abstract class GlobalOptionsHook
  {
    public enum eOptionsMode
    {
      eNORMAL = 0,
      eADVANCED = 1,
      eADVANCED_IF_SHIFT = 2
    }

    public abstract void Launch(string path, eOptionsMode advanced);
  }
}
