/*
 * Starts the sequence sample by running its DlsForm on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace Dls_Sequence_Sample
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new DlsForm());
        }
    }
}
