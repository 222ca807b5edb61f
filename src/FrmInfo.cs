/*
 * A result dialog whose public listBox is filled by the caller; its OK only closes it.
 */
namespace Mokrea
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Lists the files copied by the last transfer.
    /// </summary>
    internal class FrmInfo : Form
    {
        public ListBox listBox;
        private Button btOK;

        public FrmInfo()
        {
            InitializeComponent();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.listBox = new System.Windows.Forms.ListBox();
            this.btOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.listBox.Location = new System.Drawing.Point(12, 12);
            this.listBox.Name = "listBox";
            this.listBox.Size = new System.Drawing.Size(344, 290);
            this.listBox.TabIndex = 1;
            this.btOK.Location = new System.Drawing.Point(144, 310);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(80, 25);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "OK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            this.ClientSize = new System.Drawing.Size(368, 345);
            this.Controls.Add(this.listBox);
            this.Controls.Add(this.btOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Files copied";
            this.ResumeLayout(false);
        }
    }
}
