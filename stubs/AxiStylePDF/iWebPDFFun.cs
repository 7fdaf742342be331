// Stand-in for the viewer's add-in "KingGrid.iWebPDFFun", which can't be had here. It keeps the bytes of the
// opened PDF and writes them back as they are: there is no seal to add, no menu and no built-in tool.
namespace AxiStylePDF
{
    using System;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using iWebPDFAddinLib;

    public class iWebPDFFun : IiWebPDFFun
    {
        private readonly AxSPApplication _viewer;
        private byte[] _document;

        public iWebPDFFun(AxSPApplication viewer)
        {
            _viewer = viewer;
        }

        public int isOpen { get; set; }
        public bool ShowMenus { get; set; }

        public int WebOpenLocalFile(string sFileName)
        {
            var bytes = File.ReadAllBytes(sFileName);
            if (bytes.Length < 5 || Encoding.ASCII.GetString(bytes, 0, 5) != "%PDF-") return 0;
            _document = bytes;
            isOpen = 1;
            _viewer.DocumentOpened(sFileName);
            return 1;
        }

        public int WebSaveLocalFile(string sFileName)
        {
            if (_document == null) return 0;
            try
            {
                File.WriteAllBytes(sFileName, _document);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                // A target that can't be written gives the failure code 0, not an exception.
                return 0;
            }

            return 1;
        }

        public int EnableTools(string sTools, int bEnable)
        {
            return 0;
        }

        public void AppendTools(string strIndex, string Caption, int lIcon)
        {
            var tool = new ToolStripButton(Caption) {Name = strIndex};
            tool.Click += (sender, e) => _viewer.ToolClicked(strIndex);
            _viewer.Tools.Items.Add(tool);
        }

        public void EnableUserTools(string strIndex, bool blEnabled)
        {
            _viewer.Tools.Items[strIndex].Enabled = blEnabled;
        }
    }
}
