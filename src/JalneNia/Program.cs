/*
 * The start. The game's sign-in is not part of this program: the signed-in player's number and
 * farm user id come from the first two arguments, and the farm client version from a third.
 */
using System;
using System.Windows.Forms;
using JalneNia.Properties;

namespace JalneNia
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            sys.uinY = args[0];
            sys.uID = args[1];
            if (args.Length > 2) sys.FarmVersion = args[2];
            Application.Run(new frmWarehouse());
        }
    }
}
