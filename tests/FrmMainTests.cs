/*
 * Turns off parallel runs because the tests share static state such as Def.config, Def.CpFlLst,
 * the FrmFiles and FrmLicense flags and Environment.CurrentDirectory. Each test presses the main
 * window's buttons itself. Run answers every modal dialog that opens in turn from a timer. Open
 * and Ready set up a fresh temp folder as the program's folder and pick the source and output
 * folders through private fields read by reflection. Transfer expects the result dialog last and
 * returns the file names it lists, sorted. The tests also pin down behaviour: which files are
 * picked, limits, patterns, preview, emptying and failures.
 */
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Mokrea.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using Xunit;

    /// <summary>
    /// Drives the main window as a user does: its buttons are pressed, and the dialogs that
    /// come are answered in turn from a timer that ticks inside their modal loop.
    /// </summary>
    public class FrmMainTests
    {
        /// <summary>
        /// Same value as Def.BytesInMega, as an int, so sizes such as MB * 4 / 5 are whole byte
        /// counts.
        /// </summary>
        private const int MB = 1048576;

        // Runs the action; the n-th modal form that opens meanwhile gets the n-th answer.
        // Returns the captions of the forms that opened.
        private static List<string> Run(Action action, params Action<Form>[] answers)
        {
            // Forms already answered, in the order they appeared; a form's position here picks its
            // answer.
            List<Form> seen = new List<Form>();
            // Only the first failure is kept. It is stored rather than thrown so the form can be
            // closed and the action can return, then it is rethrown.
            Exception failure = null;
            // A Windows Forms timer ticks on the UI thread through the message loop. It keeps
            // ticking inside a dialog's nested modal loop and can touch that dialog's controls.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                // Copied with ToList because answering a form closes it, which changes
                // Application.OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // The main window is shown with Show, so it is not modal and never taken as a
                    // dialog; Contains keeps a form that is still open from being answered twice.
                    if (!f.Modal || !f.Visible || seen.Contains(f))
                        continue;

                    seen.Add(f);

                    try
                    {
                        // More dialogs than answers raise an IndexOutOfRangeException here. It is
                        // caught, recorded and the form closed, so an unexpected dialog fails the
                        // test instead of hanging it.
                        answers[seen.Count - 1](f);
                    }
                    catch (Exception ex)
                    {
                        failure = failure ?? ex;
                        f.Close();
                    }
                }
            };
            timer.Start();
            // Returns only once every dialog the action opened has been closed, since each waits
            // in its own modal loop.
            action();
            timer.Stop();

            if (failure != null)
                throw failure;

            // Captions in order of appearance, e.g. "Warning!", "Files copied".
            return seen.Select(f => f.Text).ToList();
        }

        private static Action<Form> Click(string text)
        {
            // First throws when no button has that text; Run records this as the failure.
            return f => Buttons(f).First(b => b.Text == text).PerformClick();
        }

        /// <summary>
        /// Recursive, so buttons inside panels or group boxes are found too.
        /// </summary>
        private static IEnumerable<Button> Buttons(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is Button)
                    yield return (Button)c;

                foreach (Button b in Buttons(c))
                    yield return b;
            }
        }

        // Reads the names that the result dialog lists, then presses its OK.
        private static Action<Form> Listed(List<string> names)
        {
            return f =>
            {
                // Items are assumed to be strings.
                names.AddRange(((FrmInfo)f).listBox.Items.Cast<string>());
                Click("OK")(f);
            };
        }

        private static T Get<T>(FrmMain form, string name)
        {
            // Reads a private instance field by name; a misspelt name makes GetField return null
            // and the call fail.
            return (T)typeof(FrmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void Check(FrmMain form, params string[] boxes)
        {
            // Only ever checks boxes, so boxes checked earlier in a test stay checked for its
            // later transfers.
            foreach (string box in boxes)
                Get<CheckBox>(form, box).Checked = true;
        }

        private static string NewDir()
        {
            // A new GUID gives each test its own folder, so no settings file carries over from
            // another test.
            string dir = Path.Combine(Path.GetTempPath(), "mokrea-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static void Write(string path, long bytes)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Zero-filled: only the length matters to the size filters.
            File.WriteAllBytes(path, new byte[bytes]);
        }

        private static string[] Names(string dir)
        {
            // Top-level files only, sorted, so copy order and subfolders don't affect the
            // comparison.
            return Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n).ToArray();
        }

        // Starts the program in dir; licence is the answer to the licence dialog, null when none
        // must come.
        private static FrmMain Open(string dir, string licence)
        {
            FrmMain form = null;
            // The program reads and writes its settings file in this folder, as the first test
            // checks.
            Environment.CurrentDirectory = dir;
            // The constructor may show the licence dialog modally, so it runs inside Run; with
            // null no answer is given and any dialog fails the test.
            Run(() => form = new FrmMain(), licence == null ? new Action<Form>[0] : new[] { Click(licence) });
            // Shown non-modally so Run never mistakes it for a dialog.
            form.Show();
            return form;
        }

        // A started program with a source and an output folder chosen.
        private static FrmMain Ready(out string src, out string output)
        {
            string dir = NewDir();
            FrmMain form = Open(dir, "Agree");
            src = Path.Combine(dir, "src");
            output = Path.Combine(dir, "out");
            Directory.CreateDirectory(src);
            Directory.CreateDirectory(output);
            // The tests use the folder dialogs' SelectedPath as the chosen folders, so no browsing
            // is needed.
            Get<FolderBrowserDialog>(form, "fbdSourceDir").SelectedPath = src;
            Get<FolderBrowserDialog>(form, "fbdOutputDir").SelectedPath = output;
            return form;
        }

        private static List<string> Start(FrmMain form, params Action<Form>[] answers)
        {
            // PerformClick runs the Start handler synchronously on this thread; Run answers its
            // dialogs.
            return Run(() => Get<Button>(form, "btStart").PerformClick(), answers);
        }

        private static List<string> Transfer(FrmMain form, params Action<Form>[] answers)
        {
            List<string> listed = new List<string>();
            // The result dialog is expected after all given answers; its names are sorted since
            // random order may change the copy order.
            Start(form, answers.Concat(new[] { Listed(listed) }).ToArray());
            listed.Sort();
            return listed;
        }

        [Fact]
        public void FirstRunAsksForTheLicenceAndSavesOnlyOnceAgreed()
        {
            string dir = NewDir();
            string cfg = Path.Combine(dir, "MokreaCfg.xml");

            // Declining writes no settings file and agreeing does; the third start gives no
            // answers, so any licence dialog would fail it.
            Open(dir, "Decline").Close();
            Assert.False(File.Exists(cfg));

            Open(dir, "Agree").Close();
            Assert.True(File.Exists(cfg));

            Open(dir, null).Close();
        }

        [Fact]
        public void SettingsAreSavedOnCloseAndRestoredAtTheNextStart()
        {
            string dir = NewDir();
            string[] boxes = { "cbRandom", "cbPreview", "cbEmptyOutputDir", "cbIncludeSubdirs", "cbMP3", "cbWMA", "cbAll", "cbConcatenateDirFilename" };
            FrmMain form = Open(dir, "Agree");
            Get<FolderBrowserDialog>(form, "fbdSourceDir").SelectedPath = "/music";
            Get<FolderBrowserDialog>(form, "fbdOutputDir").SelectedPath = "/player";
            Get<MaskedTextBox>(form, "mtbTransferenceLimit").Text = "700";
            Get<MaskedTextBox>(form, "mtbMinimumFileSize").Text = "1";
            Get<MaskedTextBox>(form, "mtbMaximumFileSize").Text = "9";
            Check(form, boxes);
            form.Close();

            // A fresh static config makes the restored values come from the file, not from memory.
            Def.config = new Config();
            form = Open(dir, null);

            Assert.Equal("/music", Get<FolderBrowserDialog>(form, "fbdSourceDir").SelectedPath);
            Assert.Equal("/player", Get<FolderBrowserDialog>(form, "fbdOutputDir").SelectedPath);
            Assert.Equal("700", Get<MaskedTextBox>(form, "mtbTransferenceLimit").Text);
            Assert.Equal("1", Get<MaskedTextBox>(form, "mtbMinimumFileSize").Text);
            Assert.Equal("9", Get<MaskedTextBox>(form, "mtbMaximumFileSize").Text);
            Assert.All(boxes, box => Assert.True(Get<CheckBox>(form, box).Checked, box));
            form.Close();
        }

        [Fact]
        public void StartCopiesTheCheckedTypesAndListsThem()
        {
            string src, output;
            FrmMain form = Ready(out src, out output);
            Write(Path.Combine(src, "a.mp3"), 10);
            Write(Path.Combine(src, "b.wma"), 10);
            Write(Path.Combine(src, "c.txt"), 10);
            Write(Path.Combine(src, "sub", "d.mp3"), 10);

            Check(form, "cbMP3");
            // MP3 alone takes only top-level a.mp3; sub/d.mp3 needs cbIncludeSubdirs and then
            // lands at the top of the output folder.
            Assert.Equal(new[] { "a.mp3" }, Transfer(form));
            Assert.Equal(new[] { "a.mp3" }, Names(output));

            Check(form, "cbWMA", "cbIncludeSubdirs");
            Assert.Equal(new[] { "a.mp3", "b.wma", "d.mp3" }, Transfer(form));
            Assert.Equal(new[] { "a.mp3", "b.wma", "d.mp3" }, Names(output));

            Check(form, "cbAll");
            // cbAll adds c.txt, whose type no other box selects.
            Assert.Equal(new[] { "a.mp3", "b.wma", "c.txt", "d.mp3" }, Transfer(form));
            form.Close();
        }

        [Fact]
        public void StartWithoutFoldersSaysSoAndCopiesNothing()
        {
            FrmMain form = Open(NewDir(), "Agree");
            Check(form, "cbAll");

            // With no folders chosen, exactly one "Sorry :(" message opens and nothing is listed
            // as copied.
            Assert.Equal(new[] { "Sorry :(" }, Start(form, Click("OK")));
            Assert.Empty(Def.CpFlLst);
            form.Close();
        }

        [Fact]
        public void MinimumAndMaximumSizeLeaveOutTheOtherFiles()
        {
            string src, output;
            FrmMain form = Ready(out src, out output);
            Write(Path.Combine(src, "small.mp3"), MB / 2);
            Write(Path.Combine(src, "big.mp3"), MB * 3 / 2);
            Check(form, "cbMP3");

            // Sizes are whole MB: a minimum of 1 leaves out the 0.5 MB file, and a maximum of 1
            // leaves out the 1.5 MB file.
            Get<MaskedTextBox>(form, "mtbMinimumFileSize").Text = "1";
            Assert.Equal(new[] { "big.mp3" }, Transfer(form));

            Get<MaskedTextBox>(form, "mtbMinimumFileSize").Text = "0";
            Get<MaskedTextBox>(form, "mtbMaximumFileSize").Text = "1";
            Assert.Equal(new[] { "small.mp3" }, Transfer(form));
            form.Close();
        }

        [Fact]
        public void PatternsSelectTheFilesAndIgnoreCaseWhenAsked()
        {
            string src, output;
            FrmMain form = Ready(out src, out output);
            Write(Path.Combine(src, "01 intro.mp3"), 10);
            Write(Path.Combine(src, "song.mp3"), 10);
            Check(form, "cbMP3");
            TextBox match = Get<TextBox>(form, "tbMatch");
            TextBox dontMatch = Get<TextBox>(form, "tbDontMatch");

            // ^\d matches "01 intro.mp3" only; as the exclusion it leaves song.mp3.
            match.Text = @"^\d";
            Assert.Equal(new[] { "01 intro.mp3" }, Transfer(form));

            match.Text = "";
            dontMatch.Text = @"^\d";
            Assert.Equal(new[] { "song.mp3" }, Transfer(form));

            dontMatch.Text = "";
            // "SoNg" matches song.mp3 only while cbMatchInsensitive is checked, which this test
            // never had to set; unchecked, nothing matches.
            match.Text = "SoNg";
            Assert.Equal(new[] { "song.mp3" }, Transfer(form));

            Get<CheckBox>(form, "cbMatchInsensitive").Checked = false;
            Assert.Empty(Transfer(form));

            match.Text = "";
            dontMatch.Text = "SoNg";
            Get<CheckBox>(form, "cbDontMatchInsensitive").Checked = false;
            // A case-sensitive "SoNg" excludes nothing, so both files are copied.
            Assert.Equal(new[] { "01 intro.mp3", "song.mp3" }, Transfer(form));
            form.Close();
        }

        [Fact]
        public void AnInvalidPatternIsReportedAndCleared()
        {
            string src, output;
            FrmMain form = Ready(out src, out output);
            Write(Path.Combine(src, "a.mp3"), 10);
            Write(Path.Combine(src, "b.mp3"), 10);
            Write(Path.Combine(src, "c.mp3"), 10);
            Check(form, "cbMP3");
            // "[" and "(" are not valid .NET regexes: each gives one "Warning!", both boxes are
            // emptied, and the transfer still ends with its result dialog.
            Get<TextBox>(form, "tbMatch").Text = "[";
            Get<TextBox>(form, "tbDontMatch").Text = "(";

            List<string> seen = Start(form, Click("OK"), Click("OK"), Listed(new List<string>()));

            Assert.Equal(new[] { "Warning!", "Warning!", "Files copied" }, seen);
            Assert.Equal("", Get<TextBox>(form, "tbMatch").Text);
            Assert.Equal("", Get<TextBox>(form, "tbDontMatch").Text);
            form.Close();
        }

        [Fact]
        public void TheTransferLimitStopsBeforeTheFileThatWouldPassIt()
        {
            string src, output;
            FrmMain form = Ready(out src, out output);
            // Three files of 838860 bytes (0.8 MB each) under a 2 MB limit: 0.8 + 0.8 = 1.6 fits,
            // a third would make 2.4, so two are copied.
            Write(Path.Combine(src, "a.mp3"), MB * 4 / 5);
            Write(Path.Combine(src, "b.mp3"), MB * 4 / 5);
            Write(Path.Combine(src, "c.mp3"), MB * 4 / 5);
            Check(form, "cbMP3");
            Get<MaskedTextBox>(form, "mtbTransferenceLimit").Text = "2";

            Assert.Equal(2, Transfer(form).Count);
            Assert.Equal(2, Names(output).Length);

            // Emptied boxes count as 0, no limit.
            foreach (string box in new[] { "mtbTransferenceLimit", "mtbMinimumFileSize", "mtbMaximumFileSize" })
                Get<MaskedTextBox>(form, box).Text = "";

            Assert.Equal(3, Transfer(form).Count);
            form.Close();
        }

        [Fact]
        public void RandomOrderCopiesEachFileOnceUnderItsFolderName()
        {
            string src, output;
            FrmMain form = Ready(out src, out output);
            string[] names = { "01.mp3", "02.mp3", "03.mp3", "04.mp3", "05.mp3" };

            foreach (string name in names)
                Write(Path.Combine(src, "Album", name), 10);

            Check(form, "cbMP3", "cbIncludeSubdirs", "cbRandom", "cbConcatenateDirFilename");

            // Compared after sorting: each file is copied exactly once, whatever the random order.
            Assert.Equal(names, Transfer(form));
            // cbConcatenateDirFilename names each copy after its folder, as
            // Def.LastDirectoryConcatFilename builds it: "Album - 01.mp3".
            Assert.Equal(names.Select(n => "Album - " + n), Names(output));
            form.Close();
        }

        [Fact]
        public void EmptyingTheOutputFolderAsksFirst()
        {
            string src, output;
            FrmMain form = Ready(out src, out output);
            Write(Path.Combine(src, "a.mp3"), MB);
            Write(Path.Combine(output, "old.mp3"), 10);
            Write(Path.Combine(output, "sub", "old2.mp3"), MB * 3);
            Check(form, "cbMP3", "cbEmptyOutputDir");

            // Answering No stops the transfer with no result dialog and deletes nothing; Names
            // shows only top-level files, so old.mp3 stands for what is kept.
            Assert.Equal(new[] { "Delete files confirmation:" }, Start(form, Click("No")));
            Assert.Equal(new[] { "old.mp3" }, Names(output));

            Check(form, "cbPreview");
            string total = null;
            // Answering Yes empties the output folder, including sub, though the sub folder itself
            // stays. The preview then totals the single 1 MB source file as "1".
            Assert.Equal(new[] { "a.mp3" }, Transfer(form, Click("Yes"), f => { total = ((FrmFiles)f).tbFileSizeTotal.Text; Click("OK")(f); }));
            Assert.Equal(new[] { "a.mp3" }, Names(output));
            Assert.Empty(Names(Path.Combine(output, "sub")));
            Assert.Equal("1", total);
            form.Close();
        }

        [Fact]
        public void PreviewCancelsOrLeavesOutTheUncheckedRows()
        {
            string src, output;
            FrmMain form = Ready(out src, out output);
            Write(Path.Combine(src, "a.mp3"), MB);
            Write(Path.Combine(src, "b.mp3"), MB);
            Check(form, "cbMP3", "cbPreview");

            // Cancel in the preview ends the transfer: only the preview opens and nothing is
            // copied.
            Assert.Equal(new[] { "Preview" }, Start(form, Click("Cancel")));
            Assert.Empty(Names(output));

            Action<Form> uncheckB = f =>
            {
                FrmFiles files = (FrmFiles)f;
                Assert.Equal("2", files.tbFileSizeTotal.Text);
                // Setting the cell value in code raises CellValueChanged directly, so the totals
                // update without EndEdit; the row is found by its name in Cells[2] rather than by
                // position.
                files.Grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[2].Value == "b.mp3").Cells[1].Value = false;
                Assert.Equal("1", files.tbUnselected.Text);
                Assert.Equal("1", files.tbFileSizeTotal.Text);
                Click("OK")(f);
            };

            Assert.Equal(new[] { "a.mp3" }, Transfer(form, uncheckB));
            Assert.Equal(new[] { "a.mp3" }, Names(output));
            form.Close();
        }

        [Fact]
        public void AFailedCopyOrScanIsReportedAndStopsTheTransfer()
        {
            string src, output;
            FrmMain form = Ready(out src, out output);
            Write(Path.Combine(src, "a.mp3"), 10);
            Write(Path.Combine(src, "b.mp3"), 10);
            // A missing output folder makes the copy fail: one "Warning!", then a result dialog
            // listing nothing.
            Directory.Delete(output);
            Check(form, "cbMP3");

            List<string> listed = new List<string>();
            Assert.Equal(new[] { "Warning!", "Files copied" }, Start(form, Click("OK"), Listed(listed)));
            Assert.Empty(listed);

            Directory.Delete(src, true);
            // A missing source folder makes the scan fail: only a warning, no result dialog, and
            // the main window is enabled again.
            Assert.Equal(new[] { "Warning!" }, Start(form, Click("OK")));
            Assert.True(form.Enabled);
            form.Close();
        }
    }
}
