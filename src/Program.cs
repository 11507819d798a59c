/*
 * Starts the application by running the hierarchy main window until it closes.
 */
using System;
using System.Windows.Forms;

namespace HierarchyGUI
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new frmHierarchy());
        }
    }
}
