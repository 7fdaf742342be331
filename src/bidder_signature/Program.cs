namespace bidder_signature
{
    using System;
    using System.Windows.Forms;

    static class Program
    {
        /// <summary>
        /// Parameters are list of source file path and target file path.
        /// </summary>
        /// <param name="argument">paramters passed to signature program</param>
        [STAThread]
        static void Main(string[] argument)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Any other argument count runs the parameterless form, whose source and target paths
            // stay null.
            if (argument != null && argument.Length == 2)
                Application.Run(new Signature(argument) {WindowState = FormWindowState.Maximized});
            else
                Application.Run(new Signature {WindowState = FormWindowState.Maximized});
        }
    }
}
