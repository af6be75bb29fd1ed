/*
 * Sets the state of each toolbar command passed in: every command except three collaboration ids
 * is disabled, while those three take their enabled and on states from the matching registered
 * command's CanExecute.
 */
using System;
using System.Collections.Generic;

using Autodesk.Pelvotor.Gui;
using Autodesk.Pelvotor.Gui.Interface;
using Autodesk.Pelvotor.Gui.Command;
using Autodesk.Pelvotor.Api;
using Autodesk.Pelvotor.OdViewDll;

namespace Autodesk.Pelvotor.OdViewDll
{
  class NetMeetCommandOverride : IOverrideCommandUpdate
  {
    public void UpdateCommands(IList<Autodesk.Pelvotor.Gui.Interface.IToolbarCommand> commands)
    {
      foreach (Autodesk.Pelvotor.Gui.Interface.IToolbarCommand command in commands)
      {
        string command_name = command.Id;

        // A command id equal to none of the three collaboration ids is switched off, whatever its
        // previous state.
        if (String.Compare(command_name, s_netmeeting_str1) != 0 &&
            String.Compare(command_name, s_netmeeting_str2) != 0 &&
            String.Compare(command_name, s_netmeeting_str3) != 0)
        {
          command.Enabled = false;
        }
        else
        {
          // Looks up the registered command under the same id so it can report its own state.
          Command cmd = (Command)(Autodesk.Pelvotor.Gui.Command.CommandManager.FindCommand(command_name));

          bool on;
          // The return value gives the enabled state, and the out parameter gives whether the
          // command shows as on.
          bool enable = cmd.CanExecute(command, out on);

          command.Enabled = enable;
          command.On = on;
        }
      }
    }
    /// <summary>
    /// The three ids that stay under their commands' own control.
    /// </summary>
    static private string s_netmeeting_str1 = "RoamerGUI_OM_COLLAB_START";
    static private string s_netmeeting_str2 = "RoamerGUI_OM_COLLAB_DRIVE";
    static private string s_netmeeting_str3 = "RoamerGUI_OM_COLLAB_REFRESH";

  }
}
