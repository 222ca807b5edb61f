/*
 * Windows Forms dialog that copies a filtered, optionally shuffled and size-capped selection of
 * files from a source folder into an output folder. The constructor restores settings from the
 * shared Def.config, and FormClosing writes them back unless the license was declined on first
 * run. Start resets the shared lists and sums in Def, optionally empties the output folder, and
 * then gathers candidates into Def.FlLst through the fill methods. Those methods pass each file
 * through addFile's size and regex filters. The list may then be shuffled and previewed, and files
 * are taken from its front and copied until it runs out, the limit would be passed or a copy
 * fails; copied files go to Def.CpFlLst and are listed in FrmInfo.
 */
namespace Mokrea
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    /// <summary>
    /// Main window. Its working state lives in the static Def members (FlLst, CpFlLst, the size
    /// sums and config), so the form itself holds only control state and MustSave.
    /// </summary>
    internal class FrmMain : Form
    {
        private FolderBrowserDialog fbdSourceDir;
        private Button btSourceDir;
        private FolderBrowserDialog fbdOutputDir;
        private Button btOutputDir;
        private GroupBox gbFileExtensions;
        private CheckBox cbMP3;
        private CheckBox cbWMA;
        private GroupBox gbOptions;
        private CheckBox cbRandom;
        private CheckBox cbAll;
        private CheckBox cbIncludeSubdirs;
        private MaskedTextBox mtbTransferenceLimit;
        private Label label1;
        private Label label2;
        private Label label3;
        private MaskedTextBox mtbMinimumFileSize;
        private Label label4;
        private MaskedTextBox mtbMaximumFileSize;
        private Label label5;
        private Label label6;
        private Button btStart;
        private CheckBox cbEmptyOutputDir;
        private Button btExit;
        /// <summary>
        /// Stays true unless the first-run license dialog was shown and not agreed to; when false,
        /// FrmMain_FormClosing returns before copying control values into Def.config or saving it.
        /// </summary>
        private bool MustSave = true;
        private CheckBox cbPreview;
        private Label lbMatch;
        private TextBox tbMatch;
        private CheckBox cbMatchInsensitive;
        private Label label7;
        private CheckBox cbDontMatchInsensitive;
        private CheckBox cbConcatenateDirFilename;
        private IContainer components = null;
        private GroupBox gbRegularExpressions;
        private GroupBox gbLimits;
        private TextBox tbDontMatch;

        public FrmMain()
        {
            InitializeComponent();
            
            // The license prompt appears only when MokreaCfg.xml is absent from the current
            // working directory.
            if (!File.Exists(Environment.CurrentDirectory + "\\MokreaCfg.xml"))
            {
                FrmLicense formLicense = new FrmLicense();
                formLicense.ShowDialog();
                formLicense.Dispose();

                if (!FrmLicense.Agree)
                    MustSave = false;
            }

            // ApplicationDir is set before Config.Load, which takes Def.config by ref; controls
            // are filled only when Load returns true, otherwise the designer defaults remain.
            Def.config.ApplicationDir = Environment.CurrentDirectory;

            if (Config.Load(ref Def.config))
            {
                fbdSourceDir.SelectedPath = Def.config.SourceDirectory;
                fbdOutputDir.SelectedPath = Def.config.OutputDirectory;
                mtbMaximumFileSize.Text = Def.config.FileSizeMax;
                mtbMinimumFileSize.Text = Def.config.FileSizeMin;
                mtbTransferenceLimit.Text = Def.config.TransferenceLimit;
                cbRandom.Checked = Def.config.Random;
                cbPreview.Checked = Def.config.PreviewTransference;
                cbEmptyOutputDir.Checked = Def.config.EmptyOutputDir;
                cbIncludeSubdirs.Checked = Def.config.IncludeSubDirs;
                cbMP3.Checked = Def.config.FileTypeMP3;
                cbWMA.Checked = Def.config.FileTypeWMA;
                cbAll.Checked = Def.config.FileTypeAll;
                cbConcatenateDirFilename.Checked = Def.config.ConcatenateDirWithFilename;
            }
        }

        private void btSelDir_Click(object sender, EventArgs e)
        {
            fbdSourceDir.ShowDialog();
        }

        private void btOutputDir_Click(object sender, EventArgs e)
        {
            fbdOutputDir.ShowDialog();
        }

        /// <summary>
        /// Clears the candidate list and the copied-size sum, then fills from the selected source
        /// folder, visiting subfolders only when Include subdirectories is checked.
        /// FileAddedSizeSum is not reset here; btStart_Click resets it before calling this.
        /// </summary>
        private void fillFlLst()
        {
            Def.FlLst.Clear();
                
            Def.FileCopiedSizeSum = 0;

            if (cbIncludeSubdirs.Checked)
                recursiveFillFnLst(fbdSourceDir.SelectedPath);
            else
                standardFillFnLst(fbdSourceDir.SelectedPath);
        }

        /// <summary>
        /// Shows the candidates in FrmFiles with one row per file: 1-based number, a selected flag
        /// set to true, name, size in megabytes rounded to two decimals, and a status text. The
        /// total comes from FileAddedSizeSum, built up by addFile. After the dialog closes, the
        /// caller reads the static FrmFiles.Cancel to decide whether to go on.
        /// </summary>
        private void preview()
        {
            FrmFiles formFiles = new FrmFiles();
            
            formFiles.Grid.RowCount = Def.FlLst.Count;

            for (int i = 0; i < Def.FlLst.Count; i++)
            {
                FileInfo fi = Def.FlLst[i];
                
                formFiles.Grid.Rows[i].Cells[0].Value = Convert.ToString(i+1);
                formFiles.Grid.Rows[i].Cells[1].Value = true;
                formFiles.Grid.Rows[i].Cells[2].Value = fi.Name;

                string FileSizeMB = Convert.ToString(Math.Round(fi.Length/Def.BytesInMega,2));

                formFiles.Grid.Rows[i].Cells[3].Value = FileSizeMB;
                formFiles.Grid.Rows[i].Cells[4].Value = "To be copied";
            }

            formFiles.tbFileCount.Text = Def.FlLst.Count.ToString();
            formFiles.tbUnselected.Text = "0";
            formFiles.tbFileSizeTotal.Text = Convert.ToString(Math.Round(Def.FileAddedSizeSum / Def.BytesInMega, 2));

            formFiles.Started = true;
            formFiles.ShowDialog();
            formFiles.Dispose();
        }

        /// <summary>
        /// Disables the whole form and shows a wait cursor while folders are scanned and files
        /// copied; every exit path of btStart_Click must call allowUserInteraction to undo this.
        /// </summary>
        private void blockUserInteraction()
        {
            this.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            btStart.Text = "Please Wait";
            btStart.Enabled = false;
        }

        private void allowUserInteraction()
        {
            this.Enabled = true;
            this.Cursor = Cursors.Default;
            btStart.Enabled = true;
            btStart.Text = "Start";
        }

        /// <summary>
        /// Runs one transfer, and the order of steps matters: shared lists and sums are reset, both
        /// paths are checked, empty limit boxes become 0, the output folder is optionally emptied,
        /// candidates are gathered, then shuffled, previewed and finally copied.
        /// </summary>
        private void btStart_Click(object sender, EventArgs e)
        {
            FileInfo temp;
            int posTemp;
            Def.FlLst.Clear();
            Def.CpFlLst.Clear();
            Def.FileCopiedSizeSum = 0;
            Def.FileAddedSizeSum = 0;

            if (fbdSourceDir.SelectedPath == "" || fbdOutputDir.SelectedPath == "")
            {
                MessageBox.Show("You must select the source and output directory first", "Sorry :(");
            }
            else
            {
                // An empty limit or size box counts as 0, which means no limit.
                foreach (MaskedTextBox box in new MaskedTextBox[] { mtbTransferenceLimit, mtbMinimumFileSize, mtbMaximumFileSize })
                    if (box.Text.Trim() == "")
                        box.Text = "0";

                blockUserInteraction();

                try
                {
                    if (cbEmptyOutputDir.Checked)
                    {
                        // Declining the confirmation aborts the whole transfer, not just the
                        // emptying.
                        if (MessageBox.Show("Are you sure you want to delete all the file in the directory " + fbdOutputDir.SelectedPath + " ?", "Delete files confirmation:", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // Lets the closed message box repaint away before the delete, which
                            // may take a while.
                            Application.DoEvents();
                            emptyOutputDir(fbdOutputDir.SelectedPath);
                        }
                        else
                        {
                            allowUserInteraction();
                            return; //abort!!
                        }
                    }

                    fillFlLst();
                }
                catch (Exception ex)
                {
                    // A folder that can't be read or a file that can't be deleted stops the
                    // transfer before anything is copied.
                    MessageBox.Show(ex.Message, "Warning!");
                    allowUserInteraction();
                    return;
                }

                // Each position i is swapped with a position drawn from RNG.GetUniform over
                // 0..Count-1 and cast to int.
                if (cbRandom.Checked)
                {
                    for (int i=0;i<Def.FlLst.Count;i++)
                    {
                        temp = Def.FlLst[i];
                        posTemp = (int) RNG.GetUniform(0,Def.FlLst.Count - 1);
                        Def.FlLst[i] = Def.FlLst[posTemp];
                        Def.FlLst[posTemp] = temp;
                    }
                }

                // The preview comes after shuffling, so it shows the order in which the files will
                // be copied.
                if (cbPreview.Checked)
                {
                    this.preview();

                    if (FrmFiles.Cancel)
                    {
                        allowUserInteraction();
                        return;
                    }
                }

                // Files are taken from the front and removed before the checks, so the list
                // shrinks by one each pass; DoEvents keeps the disabled window repainting during
                // long copies.
                while (Def.FlLst.Count > 0)
                {
                    Application.DoEvents();

                    temp = Def.FlLst[0];

                    Def.FlLst.RemoveAt(0);

                    // The limit is in megabytes and 0 means no limit. The loop stops at the first
                    // file that does not fit, even if later, smaller files would fit. Example:
                    // with a limit of 100, 95 MB already copied and a next file of 8 MB, 103 MB >
                    // 100 MB, so copying ends there.
                    if (Convert.ToDouble(mtbTransferenceLimit.Text) != 0)
                    {
                        if (temp.Length + Def.FileCopiedSizeSum > (Convert.ToDouble(mtbTransferenceLimit.Text) * Def.BytesInMega))
                            break;
                    }

                    // The size is added before the copy; a failed copy ends the loop, so the sum
                    // then includes that file.
                    Def.FileCopiedSizeSum += temp.Length;

                    // The destination is the output folder joined with either the bare file name
                    // or the name built by Def.LastDirectoryConcatFilename from the full path.
                    // Copies overwrite, so two sources with the same resulting name leave only the
                    // later one.
                    if (!cbConcatenateDirFilename.Checked)
                    {
                        if (!fileCopy(temp.FullName, fbdOutputDir.SelectedPath + "\\" + temp.Name))
                            break;
                        else
                            Def.CpFlLst.Add(temp);
                    }
                    else
                    {
                        if (!fileCopy(temp.FullName, fbdOutputDir.SelectedPath + "\\" + Def.LastDirectoryConcatFilename(temp.FullName)))
                            break;
                        else
                            Def.CpFlLst.Add(temp);
                    }
                }

                // Lists only files whose copy succeeded, in copy order.
                FrmInfo formInfo = new FrmInfo();   
                
                foreach (FileInfo fi in Def.CpFlLst)
                {                                         
                    formInfo.listBox.Items.Add(fi.Name);
                }

                // Interaction is restored before the modal result dialog opens.
                allowUserInteraction();

                formInfo.ShowDialog();
                formInfo.Dispose();
            }
        }

        /// <summary>
        /// Copies with overwrite on; any exception is shown in a message box and turned into false
        /// so the caller can stop the copy loop.
        /// </summary>
        bool fileCopy(string source, string destination)
        {
            bool Result = true;
            
            try
            {
                File.Copy(source, destination, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,"Warning!");
                Result = false;
            }

            return Result;
        }

        /// <summary>
        /// Applies the filters to one file and, when it passes, appends it to Def.FlLst and adds
        /// its size to FileAddedSizeSum. Each path returns true; a rejected file is simply not
        /// added.
        /// </summary>
        bool addFile(FileInfo fi)
        {
            //---------------------------
            //Quantitative restrositions
            //---------------------------

            if ((fi.Length / Def.BytesInMega > Convert.ToDouble(mtbMaximumFileSize.Text)) && (Convert.ToDouble(mtbMaximumFileSize.Text) != 0))
            {
                return true;
            }

            // Both bounds are compared in megabytes, and 0 disables a bound, as in the maximum
            // test above. Example with min 2 and max 10: a 12.5 MB file is dropped above, a 1.5 MB
            // file is dropped here, and a 5 MB file goes on to the regex checks.
            if ((fi.Length / Def.BytesInMega < Convert.ToDouble(mtbMinimumFileSize.Text)) && (Convert.ToDouble(mtbMinimumFileSize.Text) != 0))
            {
                return true;
            }

            //----------------------
            //Regular expressions
            //----------------------

            Regex regex;

            // The pattern is compiled again for each file. If the match pattern is invalid, it is
            // reported, its box is cleared and the current file is skipped; with the box now
            // empty, later files pass this test unfiltered.
            try
            {
                #region MATCH
                if (tbMatch.Text.Length > 0)
                {
                    // Case is ignored by compiling the pattern as typed with IgnoreCase and
                    // matching it against the file name as it is.
                    if (cbMatchInsensitive.Checked)
                    {
                        regex = new Regex(tbMatch.Text, RegexOptions.IgnoreCase);

                        if (!regex.IsMatch(fi.Name))
                        {
                            return true;
                        }
                    }
                    else
                    {
                        regex = new Regex(tbMatch.Text);

                        if (!regex.IsMatch(fi.Name))
                        {
                            return true;
                        }
                    }

                } 
                #endregion
            }
            catch
            {
                MessageBox.Show("Invalid regular expression '" + tbMatch.Text + "' in the file name matches field", "Warning!");
                
                tbMatch.Text = "";

                return true;
            }
            // A name matching the exclude pattern is dropped; an invalid pattern is handled the
            // same way as the match pattern above.
            try
            {
                #region DONT MATCH
                if (tbDontMatch.Text.Length > 0)
                {
                    if (cbDontMatchInsensitive.Checked)
                    {
                        regex = new Regex(tbDontMatch.Text, RegexOptions.IgnoreCase);

                        if (regex.IsMatch(fi.Name))
                        {
                            return true;
                        }
                    }
                    else
                    {
                        regex = new Regex(tbDontMatch.Text);

                        if (regex.IsMatch(fi.Name))
                        {
                            return true;
                        }
                    }
                } 
                #endregion
            }
            catch
            {
                MessageBox.Show("Invalid regular expression '" + tbDontMatch.Text + "' for file name does not matches field", "Warning!");

                tbDontMatch.Text = "";

                return true;
            }

            Def.FlLst.Add(fi);
            
            Def.FileAddedSizeSum += fi.Length;
            
            return true;
        }

        /// <summary>
        /// Adds the current folder's files, then descends into each subfolder depth-first, so a
        /// folder's files come before those of its subfolders. With (ALL) checked the extension
        /// boxes are ignored; otherwise MP3 matches are added before WMA matches, so with both
        /// checked each folder's .mp3 files precede its .wma files.
        /// </summary>
        void recursiveFillFnLst(string dir)
        {
            DirectoryInfo di = new DirectoryInfo(dir);
            FileInfo[] fi = null;

            if (cbAll.Checked)
            {
                fi = di.GetFiles();

                foreach (FileInfo i in fi)
                {
                    if (!addFile(i))
                        return;
                }
            }
            else
            {
                if (cbMP3.Checked)
                {
                    fi = di.GetFiles("*.mp3");

                    foreach (FileInfo i in fi)
                    {
                        if (!addFile(i))
                            break;
                    }
                }

                if (cbWMA.Checked)
                {
                    fi = di.GetFiles("*.wma");

                    foreach (FileInfo i in fi)
                    {
                        if (!addFile(i))
                            break;
                     }
                }
             }

            // fi stays null only when no file-type box is checked, and then no subfolder is
            // visited.
            if (fi == null)
                return;

            DirectoryInfo[] dii = di.GetDirectories();

            foreach (DirectoryInfo i in dii)
            {
                recursiveFillFnLst(i.FullName);                
            }
        }

        /// <summary>
        /// Same selection as recursiveFillFnLst, applied to the given folder only, without visiting
        /// subfolders.
        /// </summary>
        void standardFillFnLst(string dir)
        {
            DirectoryInfo di = new DirectoryInfo(dir);
            FileInfo[] fi = null;

            if (cbAll.Checked)
            {
                fi = di.GetFiles();

                foreach (FileInfo i in fi)
                {
                    if (!addFile(i))
                        return;
                }
            }
            else
            {
                if (cbMP3.Checked)
                {
                    fi = di.GetFiles("*.mp3");

                    foreach (FileInfo i in fi)
                    {
                        if (!addFile(i))
                            break;
                    }
                }

                if (cbWMA.Checked)
                {
                    fi = di.GetFiles("*.wma");

                    foreach (FileInfo i in fi)
                    {
                        if (!addFile(i))
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the files in dir and in all its subdirectories. The directories themselves stay.
        /// </summary>
        void emptyOutputDir(string dir)
        {
            DirectoryInfo di = new DirectoryInfo(dir);
            
            FileInfo[] fi = di.GetFiles();

            foreach (FileInfo i in fi)
            {
                // Attributes are reset to Normal so read-only files can be deleted. Any exception
                // escapes to btStart_Click, which stops before copying, and files already deleted
                // stay deleted.
                i.Attributes = FileAttributes.Normal;

                File.Delete(i.FullName);
            }       
     
            DirectoryInfo[] dii = di.GetDirectories();

            foreach (DirectoryInfo i in dii)
            {
                emptyOutputDir(i.FullName);
            }
        }

        /// <summary>
        /// Copies control values into Def.config and saves it. The regular-expression texts and
        /// their case boxes are neither saved here nor restored in the constructor.
        /// </summary>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!MustSave)
                return;

            Def.config.SourceDirectory = fbdSourceDir.SelectedPath;
            Def.config.OutputDirectory = fbdOutputDir.SelectedPath;
            Def.config.FileSizeMax = mtbMaximumFileSize.Text;
            Def.config.FileSizeMin = mtbMinimumFileSize.Text;
            Def.config.TransferenceLimit = mtbTransferenceLimit.Text;
            Def.config.Random = cbRandom.Checked;
            Def.config.EmptyOutputDir = cbEmptyOutputDir.Checked;
            Def.config.IncludeSubDirs = cbIncludeSubdirs.Checked;
            Def.config.PreviewTransference = cbPreview.Checked;
            Def.config.FileTypeMP3 = cbMP3.Checked;
            Def.config.FileTypeWMA = cbWMA.Checked;
            Def.config.FileTypeAll = cbAll.Checked;
            Def.config.ConcatenateDirWithFilename = cbConcatenateDirFilename.Checked;

            Def.config.Save();
        }

        private void btExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Disposes the designer component container only on an explicit Dispose, not when called
        /// from finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls. The three size boxes use the mask "99999" (up to five
        /// optional digits) and start at "0", both case-insensitive boxes start checked, and the
        /// button Click handlers and FormClosing are wired up here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Mokrea.FrmMain));
            this.fbdSourceDir = new System.Windows.Forms.FolderBrowserDialog();
            this.btSourceDir = new System.Windows.Forms.Button();
            this.fbdOutputDir = new System.Windows.Forms.FolderBrowserDialog();
            this.btOutputDir = new System.Windows.Forms.Button();
            this.gbFileExtensions = new System.Windows.Forms.GroupBox();
            this.cbAll = new System.Windows.Forms.CheckBox();
            this.cbWMA = new System.Windows.Forms.CheckBox();
            this.cbMP3 = new System.Windows.Forms.CheckBox();
            this.gbOptions = new System.Windows.Forms.GroupBox();
            this.gbLimits = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.mtbMinimumFileSize = new System.Windows.Forms.MaskedTextBox();
            this.mtbMaximumFileSize = new System.Windows.Forms.MaskedTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.mtbTransferenceLimit = new System.Windows.Forms.MaskedTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gbRegularExpressions = new System.Windows.Forms.GroupBox();
            this.tbDontMatch = new System.Windows.Forms.TextBox();
            this.lbMatch = new System.Windows.Forms.Label();
            this.cbDontMatchInsensitive = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cbMatchInsensitive = new System.Windows.Forms.CheckBox();
            this.tbMatch = new System.Windows.Forms.TextBox();
            this.cbConcatenateDirFilename = new System.Windows.Forms.CheckBox();
            this.cbPreview = new System.Windows.Forms.CheckBox();
            this.cbEmptyOutputDir = new System.Windows.Forms.CheckBox();
            this.cbIncludeSubdirs = new System.Windows.Forms.CheckBox();
            this.cbRandom = new System.Windows.Forms.CheckBox();
            this.btStart = new System.Windows.Forms.Button();
            this.btExit = new System.Windows.Forms.Button();
            this.gbFileExtensions.SuspendLayout();
            this.gbOptions.SuspendLayout();
            this.gbLimits.SuspendLayout();
            this.gbRegularExpressions.SuspendLayout();
            this.SuspendLayout();
            this.fbdSourceDir.RootFolder = System.Environment.SpecialFolder.MyComputer;
            this.btSourceDir.Location = new System.Drawing.Point(52, 406);
            this.btSourceDir.Name = "btSourceDir";
            this.btSourceDir.Size = new System.Drawing.Size(113, 20);
            this.btSourceDir.TabIndex = 1;
            this.btSourceDir.Text = "Source Directory";
            this.btSourceDir.Click += new System.EventHandler(this.btSelDir_Click);
            this.fbdOutputDir.RootFolder = System.Environment.SpecialFolder.MyComputer;
            this.btOutputDir.Location = new System.Drawing.Point(165, 406);
            this.btOutputDir.Name = "btOutputDir";
            this.btOutputDir.Size = new System.Drawing.Size(113, 21);
            this.btOutputDir.TabIndex = 2;
            this.btOutputDir.Text = "Output Directory";
            this.btOutputDir.Click += new System.EventHandler(this.btOutputDir_Click);
            this.gbFileExtensions.Controls.Add(this.cbAll);
            this.gbFileExtensions.Controls.Add(this.cbWMA);
            this.gbFileExtensions.Controls.Add(this.cbMP3);
            this.gbFileExtensions.Location = new System.Drawing.Point(52, 351);
            this.gbFileExtensions.Name = "gbFileExtensions";
            this.gbFileExtensions.Size = new System.Drawing.Size(223, 48);
            this.gbFileExtensions.TabIndex = 1;
            this.gbFileExtensions.TabStop = false;
            this.gbFileExtensions.Text = "File Extensions";
            this.cbAll.AutoSize = true;
            this.cbAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbAll.Location = new System.Drawing.Point(164, 20);
            this.cbAll.Name = "cbAll";
            this.cbAll.Size = new System.Drawing.Size(52, 17);
            this.cbAll.TabIndex = 2;
            this.cbAll.Text = "(ALL)";
            this.cbWMA.AutoSize = true;
            this.cbWMA.Location = new System.Drawing.Point(88, 20);
            this.cbWMA.Name = "cbWMA";
            this.cbWMA.Size = new System.Drawing.Size(49, 17);
            this.cbWMA.TabIndex = 1;
            this.cbWMA.Text = "WMA";
            this.cbMP3.AutoSize = true;
            this.cbMP3.Location = new System.Drawing.Point(11, 20);
            this.cbMP3.Name = "cbMP3";
            this.cbMP3.Size = new System.Drawing.Size(44, 17);
            this.cbMP3.TabIndex = 0;
            this.cbMP3.Text = "MP3";
            this.gbOptions.Controls.Add(this.gbLimits);
            this.gbOptions.Controls.Add(this.gbRegularExpressions);
            this.gbOptions.Controls.Add(this.cbConcatenateDirFilename);
            this.gbOptions.Controls.Add(this.cbPreview);
            this.gbOptions.Controls.Add(this.cbEmptyOutputDir);
            this.gbOptions.Controls.Add(this.btOutputDir);
            this.gbOptions.Controls.Add(this.btSourceDir);
            this.gbOptions.Controls.Add(this.cbIncludeSubdirs);
            this.gbOptions.Controls.Add(this.cbRandom);
            this.gbOptions.Controls.Add(this.gbFileExtensions);
            this.gbOptions.Location = new System.Drawing.Point(16, 10);
            this.gbOptions.Name = "gbOptions";
            this.gbOptions.Size = new System.Drawing.Size(334, 438);
            this.gbOptions.TabIndex = 3;
            this.gbOptions.TabStop = false;
            this.gbOptions.Text = "Options";
            this.gbLimits.Controls.Add(this.label2);
            this.gbLimits.Controls.Add(this.label5);
            this.gbLimits.Controls.Add(this.label6);
            this.gbLimits.Controls.Add(this.mtbMinimumFileSize);
            this.gbLimits.Controls.Add(this.mtbMaximumFileSize);
            this.gbLimits.Controls.Add(this.label4);
            this.gbLimits.Controls.Add(this.label3);
            this.gbLimits.Controls.Add(this.mtbTransferenceLimit);
            this.gbLimits.Controls.Add(this.label1);
            this.gbLimits.Location = new System.Drawing.Point(10, 260);
            this.gbLimits.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.gbLimits.Name = "gbLimits";
            this.gbLimits.Size = new System.Drawing.Size(312, 86);
            this.gbLimits.TabIndex = 24;
            this.gbLimits.TabStop = false;
            this.gbLimits.Text = "Quantitative Limitations";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(203, 21);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 3, 2, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 14);
            this.label2.TabIndex = 7;
            this.label2.Text = "megabytes";
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(203, 61);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 14);
            this.label5.TabIndex = 13;
            this.label5.Text = "megabytes";
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(39, 61);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(94, 14);
            this.label6.TabIndex = 11;
            this.label6.Text = "Maximum file size";
            this.mtbMinimumFileSize.AutoSize = false;
            this.mtbMinimumFileSize.Location = new System.Drawing.Point(158, 39);
            this.mtbMinimumFileSize.Mask = "99999";
            this.mtbMinimumFileSize.Text = "0";
            this.mtbMinimumFileSize.Name = "mtbMinimumFileSize";
            this.mtbMinimumFileSize.Size = new System.Drawing.Size(40, 16);
            this.mtbMinimumFileSize.TabIndex = 6;
            this.mtbMaximumFileSize.AutoSize = false;
            this.mtbMaximumFileSize.Location = new System.Drawing.Point(158, 59);
            this.mtbMaximumFileSize.Mask = "99999";
            this.mtbMaximumFileSize.Text = "0";
            this.mtbMaximumFileSize.Name = "mtbMaximumFileSize";
            this.mtbMaximumFileSize.Size = new System.Drawing.Size(40, 16);
            this.mtbMaximumFileSize.TabIndex = 7;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(203, 41);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 14);
            this.label4.TabIndex = 10;
            this.label4.Text = "megabytes";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(39, 41);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(87, 14);
            this.label3.TabIndex = 8;
            this.label3.Text = "Minimux file size";
            this.mtbTransferenceLimit.AutoSize = false;
            this.mtbTransferenceLimit.Location = new System.Drawing.Point(158, 19);
            this.mtbTransferenceLimit.Mask = "99999";
            this.mtbTransferenceLimit.Text = "0";
            this.mtbTransferenceLimit.Name = "mtbTransferenceLimit";
            this.mtbTransferenceLimit.Size = new System.Drawing.Size(40, 16);
            this.mtbTransferenceLimit.TabIndex = 5;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(39, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 14);
            this.label1.TabIndex = 6;
            this.label1.Text = "Limit transference to";
            this.gbRegularExpressions.Controls.Add(this.tbDontMatch);
            this.gbRegularExpressions.Controls.Add(this.lbMatch);
            this.gbRegularExpressions.Controls.Add(this.cbDontMatchInsensitive);
            this.gbRegularExpressions.Controls.Add(this.label7);
            this.gbRegularExpressions.Controls.Add(this.cbMatchInsensitive);
            this.gbRegularExpressions.Controls.Add(this.tbMatch);
            this.gbRegularExpressions.Location = new System.Drawing.Point(10, 90);
            this.gbRegularExpressions.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.gbRegularExpressions.Name = "gbRegularExpressions";
            this.gbRegularExpressions.Size = new System.Drawing.Size(312, 167);
            this.gbRegularExpressions.TabIndex = 23;
            this.gbRegularExpressions.TabStop = false;
            this.gbRegularExpressions.Text = "Regular Expressions";
            this.tbDontMatch.AutoSize = false;
            this.tbDontMatch.Location = new System.Drawing.Point(14, 116);
            this.tbDontMatch.Margin = new System.Windows.Forms.Padding(3, 2, 3, 1);
            this.tbDontMatch.Multiline = true;
            this.tbDontMatch.Name = "tbDontMatch";
            this.tbDontMatch.Size = new System.Drawing.Size(285, 20);
            this.tbDontMatch.TabIndex = 22;
            this.lbMatch.AutoSize = true;
            this.lbMatch.Location = new System.Drawing.Point(36, 33);
            this.lbMatch.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.lbMatch.Name = "lbMatch";
            this.lbMatch.Size = new System.Drawing.Size(245, 14);
            this.lbMatch.TabIndex = 17;
            this.lbMatch.Text = "File names MUST match this regular expression";
            this.cbDontMatchInsensitive.AutoSize = true;
            this.cbDontMatchInsensitive.Checked = true;
            this.cbDontMatchInsensitive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbDontMatchInsensitive.Location = new System.Drawing.Point(199, 139);
            this.cbDontMatchInsensitive.Margin = new System.Windows.Forms.Padding(1, 1, 3, 3);
            this.cbDontMatchInsensitive.Name = "cbDontMatchInsensitive";
            this.cbDontMatchInsensitive.Size = new System.Drawing.Size(98, 17);
            this.cbDontMatchInsensitive.TabIndex = 21;
            this.cbDontMatchInsensitive.Text = "Case insensitive";
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(23, 99);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(274, 14);
            this.label7.TabIndex = 19;
            this.label7.Text = "File names should NOT match this regular expression";
            this.cbMatchInsensitive.AutoSize = true;
            this.cbMatchInsensitive.Checked = true;
            this.cbMatchInsensitive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbMatchInsensitive.Location = new System.Drawing.Point(200, 72);
            this.cbMatchInsensitive.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.cbMatchInsensitive.Name = "cbMatchInsensitive";
            this.cbMatchInsensitive.Size = new System.Drawing.Size(98, 17);
            this.cbMatchInsensitive.TabIndex = 18;
            this.cbMatchInsensitive.Text = "Case insensitive";
            this.tbMatch.AutoSize = false;
            this.tbMatch.Location = new System.Drawing.Point(12, 50);
            this.tbMatch.Margin = new System.Windows.Forms.Padding(3, 2, 3, 1);
            this.tbMatch.Multiline = true;
            this.tbMatch.Name = "tbMatch";
            this.tbMatch.Size = new System.Drawing.Size(285, 20);
            this.tbMatch.TabIndex = 16;
            this.cbConcatenateDirFilename.AutoSize = true;
            this.cbConcatenateDirFilename.Location = new System.Drawing.Point(12, 68);
            this.cbConcatenateDirFilename.Name = "cbConcatenateDirFilename";
            this.cbConcatenateDirFilename.Size = new System.Drawing.Size(219, 17);
            this.cbConcatenateDirFilename.TabIndex = 22;
            this.cbConcatenateDirFilename.Text = "Concatenate directory name with filename";
            this.cbPreview.AutoSize = true;
            this.cbPreview.Location = new System.Drawing.Point(12, 20);
            this.cbPreview.Name = "cbPreview";
            this.cbPreview.Size = new System.Drawing.Size(138, 17);
            this.cbPreview.TabIndex = 15;
            this.cbPreview.Text = "Preview file transference";
            this.cbEmptyOutputDir.AutoSize = true;
            this.cbEmptyOutputDir.Location = new System.Drawing.Point(173, 44);
            this.cbEmptyOutputDir.Name = "cbEmptyOutputDir";
            this.cbEmptyOutputDir.Size = new System.Drawing.Size(146, 17);
            this.cbEmptyOutputDir.TabIndex = 14;
            this.cbEmptyOutputDir.Text = "Empty output directory first";
            this.cbIncludeSubdirs.AutoSize = true;
            this.cbIncludeSubdirs.Location = new System.Drawing.Point(12, 44);
            this.cbIncludeSubdirs.Name = "cbIncludeSubdirs";
            this.cbIncludeSubdirs.Size = new System.Drawing.Size(125, 17);
            this.cbIncludeSubdirs.TabIndex = 4;
            this.cbIncludeSubdirs.Text = "Include subdirectories";
            this.cbRandom.AutoSize = true;
            this.cbRandom.Location = new System.Drawing.Point(173, 20);
            this.cbRandom.Name = "cbRandom";
            this.cbRandom.Size = new System.Drawing.Size(107, 17);
            this.cbRandom.TabIndex = 3;
            this.cbRandom.Text = "Random selection";
            this.btStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btStart.Location = new System.Drawing.Point(68, 455);
            this.btStart.Margin = new System.Windows.Forms.Padding(3, 3, 2, 2);
            this.btStart.Name = "btStart";
            this.btStart.Size = new System.Drawing.Size(226, 27);
            this.btStart.TabIndex = 0;
            this.btStart.Text = "START";
            this.btStart.Click += new System.EventHandler(this.btStart_Click);
            this.btExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btExit.Location = new System.Drawing.Point(299, 455);
            this.btExit.Margin = new System.Windows.Forms.Padding(1, 1, 3, 3);
            this.btExit.Name = "btExit";
            this.btExit.Size = new System.Drawing.Size(48, 27);
            this.btExit.TabIndex = 4;
            this.btExit.Text = "Exit";
            this.btExit.Click += new System.EventHandler(this.btExit_Click);
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(368, 486);
            this.Controls.Add(this.btExit);
            this.Controls.Add(this.btStart);
            this.Controls.Add(this.gbOptions);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmMain";
            this.Text = " [Mokrea] the Open/Free file synchronizer by contact@author.example";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.gbFileExtensions.ResumeLayout(false);
            this.gbFileExtensions.PerformLayout();
            this.gbOptions.ResumeLayout(false);
            this.gbOptions.PerformLayout();
            this.gbLimits.ResumeLayout(false);
            this.gbLimits.PerformLayout();
            this.gbRegularExpressions.ResumeLayout(false);
            this.gbRegularExpressions.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
