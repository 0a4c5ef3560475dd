/*
 * Starts the program with visual styles and runs Form1 until it closes.
 */
using System;
using System.Windows.Forms;

namespace k7vpn2
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new Form1());
        }
    }
}
