namespace bidder_signature
{
    using System;
    using System.Windows.Forms;

    static class Program
    {
        /// <summary>
        /// Parameters are list of source file path and target file path.
        /// </summary>
        /// <param name="arguments">parameters passed to signature program</param>
        [STAThread]
        static void Main(string[] arguments)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Any other argument count runs the parameterless form, whose source and target paths
            // stay null.
            if (arguments != null && arguments.Length == 2)
                Application.Run(new Signature(arguments) {WindowState = FormWindowState.Maximized});
            else
                Application.Run(new Signature {WindowState = FormWindowState.Maximized});
        }
    }
}
