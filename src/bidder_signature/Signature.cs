/*
 * Shows a PDF document in an embedded ActiveX control and saves a signed copy from it. On load,
 * the form finds a COM add-in on the control, sets up its toolbar, adds a custom tool "1" and
 * opens the source file. That tool stays disabled until the control reports an open document.
 * Clicking the tool, or confirming the close prompt, saves to the target path and then kills the
 * process. The add-in reference stored at load is read by every later handler.
 */
#pragma warning disable CS1591

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using AxiStylePDF;
using iWebPDFAddinLib;

namespace bidder_signature
{
    public partial class Signature : Form
    {
        /// <summary>
        /// Path opened at load. It is null when the parameterless constructor runs, and
        /// File.Exists(null) returns false, so OpenLocalFile then shows its error.
        /// </summary>
        private readonly string _sourceFile;
        private readonly string _targetFile;
        private IiWebPDFFun _webPdfFun;

        public Signature()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Takes the first two items as source and target. Main calls this only when exactly two
        /// arguments were passed.
        /// </summary>
        public Signature(IReadOnlyList<string> arguments) : this()
        {
            _sourceFile = arguments[0];
            _targetFile = arguments[1];
            Console.WriteLine("资源文件:" + _sourceFile);
            Console.WriteLine("目标文件:" + _targetFile);
        }

        /// <summary>
        /// The return value of WebOpenLocalFile is ignored; MainWindowLoad reads isOpen afterwards
        /// instead.
        /// </summary>
        private void OpenLocalFile(string file)
        {
            if (!File.Exists(file))
            {
                MessageBox.Show("操作失败, 要打开的文档不存在." + file);
                return;
            }

            _webPdfFun.WebOpenLocalFile(file);
        }

        /// <summary>
        /// Paired with MainWindowResizeBegin: the control is hidden while dragging and resized to
        /// the client area once at the end. Both handlers skip the work when isOpen is 0.
        /// </summary>
        private void MainWindowResizeEnd(object sender, EventArgs e)
        {
            if (_webPdfFun.isOpen == 0) return;
            axSpApplication.Width = ClientSize.Width;
            axSpApplication.Height = ClientSize.Height;
            axSpApplication.Visible = true;
        }

        private void MainWindowResizeBegin(object sender, EventArgs e)
        {
            if (_webPdfFun.isOpen == 0) return;
            axSpApplication.Visible = false;
        }

        private void MainWindowLoad(object sender, EventArgs e)
        {
            // Matches add-ins by ProgId; if several match, the last one is kept.
            for (var i = 0; i < axSpApplication.COMAddins.Count; i++)
                if ("KingGrid.iWebPDFFun".Equals(axSpApplication.COMAddins[i].ProgId))
                    _webPdfFun = (IiWebPDFFun) axSpApplication.COMAddins[i].Object;

            _webPdfFun.EnableTools("打开文档;保存文档;全部保存;打印文档", 2);
            _webPdfFun.ShowMenus = false;
            // Custom tool "1" is what ToolsClickEvent matches through e.nIndex == 1. It is
            // disabled here and enabled by DocumentOpenEvent, so a save cannot start before a
            // document is open.
            _webPdfFun.AppendTools("1", "保存签章文件", 1);
            _webPdfFun.EnableUserTools("1", false);
            OpenLocalFile(_sourceFile);
            // The control is shown only when isOpen is exactly 1.
            axSpApplication.Visible = _webPdfFun.isOpen == 1;
        }

        private void DocumentOpenEvent(object sender, _ISPApplicationEvents_OnDocumentOpenEvent e)
        {
            _webPdfFun.EnableUserTools("1", true);
        }

        private void ToolsClickEvent(object sender, _ISPApplicationEvents_OnToolsClickEvent e)
        {
            //保存文档
            if (e.nIndex == 1)
                CompleteSignatureTask();
        }

        private void CompleteSignatureTask()
        {
            // Saves only while the source still exists; a failed save of an open document is
            // reported and the window stays open, else the process is then killed.
            if (File.Exists(_sourceFile) && _webPdfFun.WebSaveLocalFile(_targetFile) == 0 && _webPdfFun.isOpen == 1)
            {
                // For example, if the source exists, the save returns 0 and isOpen is 1, this
                // message shows. If the source is missing, short-circuiting skips the save and the
                // process is killed.
                MessageBox.Show("操作失败, 签章文件保存失败." + _targetFile);
                return;
            }

            axSpApplication.Hide();
            // Killing the process ends it without raising FormClosing again, so the close prompt
            // is not shown a second time.
            Process.GetCurrentProcess().Kill();
        }

        private void MainWindowClose(object sender, FormClosingEventArgs e)
        {
            Console.WriteLine("MainWindowClose");
            if (MessageBox.Show("确定完成签章并且退出签章工具吗?", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) ==
                DialogResult.OK)
            {
                e.Cancel = false;
                CompleteSignatureTask();
                // Reached only when the save failed: keep the window open and the document.
                e.Cancel = true;
            }
            else
            {
                // Cancel on the prompt keeps the form and the document open.
                e.Cancel = true;
            }
        }
    }
}
#pragma warning restore CS1591
