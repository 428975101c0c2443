/*
 * Starts the admin tool with MainDialog as its main window.
 */
using System;
using System.Windows.Forms;

namespace LordaLia.Gohub.Service.Admin
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainDialog());
        }
    }
}
