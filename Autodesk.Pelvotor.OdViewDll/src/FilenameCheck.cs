/*
 * Abstract hook for checking an autosave filename. Its implementation is reached through a static
 * Instance that starts null.
 */
namespace Autodesk.Pelvotor.OdViewDll
{
  public abstract class FilenameCheck
  {
    public enum CheckResult : int
    {
      Cancel = 2,
      SaveRenamed = 1,
      Ignore = 0
    };

    /// <summary>
    /// ref lets an implementation replace the name; the result picks cancel, save renamed or
    /// ignore.
    /// </summary>
    public abstract CheckResult CheckForAutoSaveName(ref string filename);
    public static FilenameCheck Instance
    {
      get { return s_check; }
      set { s_check = value; }
    }
    static FilenameCheck s_check = null;
  }
}
