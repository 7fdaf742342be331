/*
 * Builds the form's layout: one ActiveX control fills the client area, with its saved state loaded
 * from the form's resources. The control's document-open and tool-click events go to handlers in
 * Signature. The form's load, resize and closing events are also wired to Signature's handlers.
 */
namespace bidder_signature
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using AxiStylePDF;
    using iWebPDFAddinLib;

    partial class Signature
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, not from the
            // finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Signature));
            this.axSpApplication = new AxiStylePDF.AxSPApplication();
            ((System.ComponentModel.ISupportInitialize)(this.axSpApplication)).BeginInit();
            this.SuspendLayout();
            // 
            // axSpApplication
            // 
            this.axSpApplication.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axSpApplication.Enabled = true;
            this.axSpApplication.Location = new System.Drawing.Point(0, 0);
            this.axSpApplication.Margin = new System.Windows.Forms.Padding(0);
            this.axSpApplication.Name = "axSpApplication";
            this.axSpApplication.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axSpApplication.OcxState")));
            this.axSpApplication.Size = new System.Drawing.Size(1006, 721);
            this.axSpApplication.TabIndex = 0;
            this.axSpApplication.OnDocumentOpen += new AxiStylePDF._ISPApplicationEvents_OnDocumentOpenEventHandler(this.DocumentOpenEvent);
            this.axSpApplication.OnToolsClick += new AxiStylePDF._ISPApplicationEvents_OnToolsClickEventHandler(this.ToolsClickEvent);
            // 
            // Signature
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1006, 721);
            this.Controls.Add(this.axSpApplication);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "Signature";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Signature";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWindowClose);
            this.Load += new System.EventHandler(this.MainWindowLoad);
            this.ResizeBegin += new System.EventHandler(this.MainWindowResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.MainWindowResizeEnd);
            ((System.ComponentModel.ISupportInitialize)(this.axSpApplication)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Control that MainWindowLoad searches for the add-in and whose visibility and size the
        /// resize handlers change.
        /// </summary>
        private AxSPApplication axSpApplication;

        #endregion
    }
}
