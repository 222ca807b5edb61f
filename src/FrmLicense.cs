/*
 * Agree is static, so its value outlives the closed dialog. Each button sets it before closing;
 * closing from the frame keeps the earlier value.
 */
namespace Mokrea
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// The licence notice shown on a first run. Only the Agree button sets Agree.
    /// </summary>
    internal class FrmLicense : Form
    {
        /// <summary>
        /// Starts false, so a first dialog closed without a button counts as declined.
        /// </summary>
        public static bool Agree = false;
        private TextBox tbLicense;
        private Button btAgree;
        private Button btDecline;

        public FrmLicense()
        {
            InitializeComponent();
        }

        private void btAgree_Click(object sender, EventArgs e)
        {
            Agree = true;
            this.Close();
        }

        private void btDecline_Click(object sender, EventArgs e)
        {
            Agree = false;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.tbLicense = new System.Windows.Forms.TextBox();
            this.btAgree = new System.Windows.Forms.Button();
            this.btDecline = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.tbLicense.Location = new System.Drawing.Point(12, 12);
            this.tbLicense.Multiline = true;
            this.tbLicense.Name = "tbLicense";
            this.tbLicense.ReadOnly = true;
            this.tbLicense.Size = new System.Drawing.Size(344, 130);
            this.tbLicense.TabIndex = 2;
            this.tbLicense.Text = "Mokrea is free software: you may use, copy, change and share it freely.\r\n\r\n" +
                "It comes WITHOUT ANY WARRANTY. It copies files and, when asked to, deletes the files of the " +
                "output directory: you use it at your own risk.\r\n\r\n" +
                "Do you agree to these terms?";
            this.btAgree.Location = new System.Drawing.Point(100, 150);
            this.btAgree.Name = "btAgree";
            this.btAgree.Size = new System.Drawing.Size(80, 25);
            this.btAgree.TabIndex = 0;
            this.btAgree.Text = "Agree";
            this.btAgree.Click += new System.EventHandler(this.btAgree_Click);
            this.btDecline.Location = new System.Drawing.Point(190, 150);
            this.btDecline.Name = "btDecline";
            this.btDecline.Size = new System.Drawing.Size(80, 25);
            this.btDecline.TabIndex = 1;
            this.btDecline.Text = "Decline";
            this.btDecline.Click += new System.EventHandler(this.btDecline_Click);
            this.ClientSize = new System.Drawing.Size(368, 186);
            this.Controls.Add(this.tbLicense);
            this.Controls.Add(this.btAgree);
            this.Controls.Add(this.btDecline);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmLicense";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Mokrea - License";
            this.ResumeLayout(false);
        }
    }
}
