/*
 * Backs the preview dialog with the list it previews: row i of Grid stands for Def.FlLst[i], so
 * rows must be added in list order and never re-sorted. Recounts run only after Started is set by
 * whoever fills the grid. OK removes unchecked files from Def.FlLst. The static Cancel carries the
 * outcome past the closed dialog.
 */
namespace Mokrea
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// The preview of a transfer: one row a file of Def.FlLst, in the same order. OK drops the
    /// unchecked files from Def.FlLst; Cancel, or closing the window, leaves Cancel set.
    /// </summary>
    internal class FrmFiles : Form
    {
        /// <summary>
        /// Reset to true by every constructor, so a new preview counts as cancelled unless its OK
        /// is pressed.
        /// </summary>
        public static bool Cancel = true;
        /// <summary>
        /// Nothing in this class sets this; until it is true, adding rows does not trigger
        /// recounts.
        /// </summary>
        public bool Started = false;
        public DataGridView Grid;
        public TextBox tbFileCount;
        public TextBox tbUnselected;
        public TextBox tbFileSizeTotal;
        private DataGridViewTextBoxColumn colNumber;
        private DataGridViewCheckBoxColumn colCopy;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colSize;
        private DataGridViewTextBoxColumn colStatus;
        private Label label1;
        private Label label2;
        private Label label3;
        private Button btOK;
        private Button btCancel;

        public FrmFiles()
        {
            InitializeComponent();

            Cancel = true;
        }

        /// <summary>
        /// Recounts the unchecked rows and the size of the checked files once the grid is filled.
        /// </summary>
        private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!Started)
                return;

            int unselected = 0;
            long size = 0;

            for (int i = 0; i < Grid.RowCount; i++)
            {
                // Cells[1] is the Copy column; every row must hold a bool there, as a null value
                // would fail this cast.
                if ((bool)Grid.Rows[i].Cells[1].Value)
                    size += Def.FlLst[i].Length;
                else
                    unselected++;
            }

            tbUnselected.Text = unselected.ToString();
            // Two checked 1 MB files give 2097152 / 1048576 = 2, shown as "2"; a 1572864-byte file
            // alone shows "1.5".
            tbFileSizeTotal.Text = Convert.ToString(Math.Round(size / Def.BytesInMega, 2));
        }

        private void Grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on a check box is committed at once, so the totals follow it.
            Grid.EndEdit();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // Walking backwards keeps the indexes of rows not yet visited valid after each
            // RemoveAt, e.g. dropping row 2 before row 0.
            for (int i = Grid.RowCount - 1; i >= 0; i--)
            {
                if (!(bool)Grid.Rows[i].Cells[1].Value)
                    Def.FlLst.RemoveAt(i);
            }

            // Set before closing so it is already false when the caller's ShowDialog returns.
            Cancel = false;
            this.Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            // Cancel keeps the true value from the constructor.
            this.Close();
        }

        private void InitializeComponent()
        {
            this.Grid = new System.Windows.Forms.DataGridView();
            this.colNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCopy = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.tbFileCount = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbUnselected = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbFileSizeTotal = new System.Windows.Forms.TextBox();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();
            this.SuspendLayout();
            this.Grid.AllowUserToAddRows = false;
            this.Grid.AllowUserToDeleteRows = false;
            this.Grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNumber,
            this.colCopy,
            this.colName,
            this.colSize,
            this.colStatus});
            this.Grid.Location = new System.Drawing.Point(12, 12);
            this.Grid.Name = "Grid";
            this.Grid.RowHeadersVisible = false;
            this.Grid.Size = new System.Drawing.Size(520, 300);
            this.Grid.TabIndex = 0;
            this.Grid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grid_CellValueChanged);
            this.Grid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grid_CellContentClick);
            this.colNumber.HeaderText = "#";
            this.colNumber.Name = "colNumber";
            this.colNumber.ReadOnly = true;
            this.colNumber.Width = 40;
            this.colCopy.HeaderText = "Copy";
            this.colCopy.Name = "colCopy";
            this.colCopy.Width = 40;
            this.colName.HeaderText = "File name";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            this.colName.Width = 240;
            this.colSize.HeaderText = "Size (MB)";
            this.colSize.Name = "colSize";
            this.colSize.ReadOnly = true;
            this.colSize.Width = 70;
            this.colStatus.HeaderText = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            this.colStatus.Width = 110;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 323);
            this.label1.Name = "label1";
            this.label1.Text = "Files";
            this.tbFileCount.Location = new System.Drawing.Point(50, 320);
            this.tbFileCount.Name = "tbFileCount";
            this.tbFileCount.ReadOnly = true;
            this.tbFileCount.Size = new System.Drawing.Size(50, 20);
            this.tbFileCount.TabIndex = 1;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(115, 323);
            this.label2.Name = "label2";
            this.label2.Text = "Unselected";
            this.tbUnselected.Location = new System.Drawing.Point(180, 320);
            this.tbUnselected.Name = "tbUnselected";
            this.tbUnselected.ReadOnly = true;
            this.tbUnselected.Size = new System.Drawing.Size(50, 20);
            this.tbUnselected.TabIndex = 2;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(245, 323);
            this.label3.Name = "label3";
            this.label3.Text = "Total size (MB)";
            this.tbFileSizeTotal.Location = new System.Drawing.Point(330, 320);
            this.tbFileSizeTotal.Name = "tbFileSizeTotal";
            this.tbFileSizeTotal.ReadOnly = true;
            this.tbFileSizeTotal.Size = new System.Drawing.Size(70, 20);
            this.tbFileSizeTotal.TabIndex = 3;
            this.btOK.Location = new System.Drawing.Point(366, 350);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(80, 25);
            this.btOK.TabIndex = 4;
            this.btOK.Text = "OK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            this.btCancel.Location = new System.Drawing.Point(452, 350);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(80, 25);
            this.btCancel.TabIndex = 5;
            this.btCancel.Text = "Cancel";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            this.ClientSize = new System.Drawing.Size(544, 386);
            this.Controls.Add(this.Grid);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbFileCount);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbUnselected);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbFileSizeTotal);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmFiles";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Preview";
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
