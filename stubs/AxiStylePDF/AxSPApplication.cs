// Stand-in for the PDF viewer ActiveX control, which can't be had here (no COM, no ActiveX). It renders
// no PDF and draws no seal: it shows a tool bar and the path of the open document, and holds the add-in.
namespace AxiStylePDF
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public delegate void _ISPApplicationEvents_OnDocumentOpenEventHandler(object sender, _ISPApplicationEvents_OnDocumentOpenEvent e);

    public delegate void _ISPApplicationEvents_OnToolsClickEventHandler(object sender, _ISPApplicationEvents_OnToolsClickEvent e);

    public class _ISPApplicationEvents_OnDocumentOpenEvent
    {
    }

    public class _ISPApplicationEvents_OnToolsClickEvent
    {
        public int nIndex;
    }

    public class COMAddin
    {
        public string ProgId { get; set; }
        public object Object { get; set; }
    }

    public class AxSPApplication : Control, ISupportInitialize
    {
        internal readonly ToolStrip Tools = new ToolStrip();
        private readonly Label _documentPath = new Label {Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter};

        public AxSPApplication()
        {
            Controls.Add(_documentPath);
            Controls.Add(Tools);
            COMAddins.Add(new COMAddin {ProgId = "KingGrid.iWebPDFFun", Object = new iWebPDFFun(this)});
        }

        public AxHost.State OcxState { get; set; }
        public List<COMAddin> COMAddins { get; } = new List<COMAddin>();
        public event _ISPApplicationEvents_OnDocumentOpenEventHandler OnDocumentOpen;
        public event _ISPApplicationEvents_OnToolsClickEventHandler OnToolsClick;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal void DocumentOpened(string file)
        {
            _documentPath.Text = file;
            OnDocumentOpen?.Invoke(this, new _ISPApplicationEvents_OnDocumentOpenEvent());
        }

        internal void ToolClicked(string strIndex)
        {
            OnToolsClick?.Invoke(this, new _ISPApplicationEvents_OnToolsClickEvent {nIndex = int.Parse(strIndex)});
        }
    }
}
