/*
 * Exercises the main window end to end: each test opens a fresh FrmMain, reaches its private
 * controls and handlers through Ui, and checks what the window shows or writes. Ui.Answer must be
 * set up before any click that raises a message box, because the click only returns once the
 * answering timer has closed the box. The answering timer is shared and replaced at each Answer
 * call. Tests run one at a time under the assembly's collection setting, so that timer and
 * Console.Out are never contended.
 */
using AllInOneEmail;
using Common.Utils;
using Driver.Model;
using Krypton.Toolkit;
using MiniExcelLibs;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main window's own jobs, under Xvfb. The window is never closed or disposed: both end
    /// the process.
    /// </summary>
    public class WindowTests
    {
        /// <summary>
        /// Show followed by one DoEvents lets the load handlers fill the lists and labels before a
        /// test reads them; suppressing the finalizer stops the garbage collector from finalizing a
        /// form the tests never dispose.
        /// </summary>
        private static FrmMain Open()
        {
            var form = new FrmMain();
            GC.SuppressFinalize(form);
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void StartBindsListsAndStatusBar()
        {
            var form = Open();
            Assert.Equal(2, Ui.Get<KryptonComboBox>(form, "comEngine").Items.Count);
            Assert.Equal(CountryUtil.GetSearchCountryList().Count, Ui.Get<KryptonComboBox>(form, "comLanguage").Items.Count);
            Assert.Equal(9, Ui.Get<KryptonComboBox>(form, "comSocial").Items.Count);
            Assert.Equal(DateTime.Now.Year.ToString(), Ui.Get<ToolStripStatusLabel>(form, "toolStripStatusLabel8").Text);
            Assert.Equal(typeof(FrmMain).Assembly.GetName().Version.ToString(), Ui.Get<ToolStripStatusLabel>(form, "toolStripStatusLabel5").Text);
            Assert.Equal("http://127.0.0.1:8765/", Ui.Get<LinkLabel>(form, "linkLabel3").Tag);
            Assert.Equal("http://127.0.0.1:8765/", Ui.Get<LinkLabel>(form, "linkLabel4").Tag);
            form.Hide();
        }

        [Fact]
        public void ClearAsksThenEmptiesGridAndCounter()
        {
            var form = Open();
            Ui.Call(form, "AddRow", new SocialModel { Url = "http://a.example/", Email = "a@example.com" });
            var grid = Ui.Get<KryptonDataGridView>(form, "dgvList");
            // Answering No leaves the grid alone; Assert.Single then proves that exactly one
            // confirmation box was shown.
            var answers = Ui.Answer(DialogResult.No);
            Ui.Click(form, "btnClear");
            Assert.Single(answers);
            Assert.Single(((DataTable)grid.DataSource).Rows);

            // After a Yes the grid's table is replaced with an empty one of four columns, and the
            // counter label resets.
            answers = Ui.Answer(DialogResult.Yes);
            Ui.Click(form, "btnClear");
            var table = (DataTable)grid.DataSource;
            Assert.Equal(4, table.Columns.Count);
            Assert.Empty(table.Rows);
            Assert.Equal("Emails: 0", Ui.Get<ToolStripStatusLabel>(form, "toolStripStatusLabel3").Text);
            // A row that a running search finds after Clear lands in the cleared table.
            Ui.Call(form, "AddRow", new SocialModel { Url = "http://b.example/", Email = "b@example.com" });
            Assert.Equal("b@example.com", ((DataTable)grid.DataSource).Rows[0]["gwpgSC8n"]);
            form.Hide();
        }

        [Fact]
        public void ExportWritesTheGridAndItsCopy()
        {
            var form = Open();
            Ui.Call(form, "AddRow", new SocialModel { Llm = "Anna", Url = "http://a.example/", Social = "a.example", Email = "anna@example.com" });
            Ui.Call(form, "AddRow", new SocialModel { Llm = "Bruno", Url = "http://b.example/", Social = "b.example", Email = "bruno@example.com" });
            // A GUID-named directory keeps each run's files apart from earlier runs.
            var dir = Path.Combine(Path.GetTempPath(), "export-" + Guid.NewGuid().ToString("N"));
            var file = Path.Combine(dir, "out.xlsx");
            Directory.CreateDirectory(dir);

            // The copy is expected under dir/copy with the same file name, as the later
            // File.Exists check shows.
            FileTool.exportExcelManyHeader(file, Path.Combine(dir, "copy"), Ui.Get<KryptonDataGridView>(form, "dgvList"));

            // With useHeaderRow the first sheet row becomes the keys, so rows[0] is Anna's row and
            // its keys give the header order.
            var rows = MiniExcel.Query(file, useHeaderRow: true).Cast<IDictionary<string, object>>().ToList();
            Assert.Equal(new[] { "Name", "Url", "Social", "Email" }, rows[0].Keys);
            Assert.Equal(new[] { "anna@example.com", "bruno@example.com" }, rows.Select(r => r["Email"]));
            Assert.True(File.Exists(Path.Combine(dir, "copy", "out.xlsx")));
            form.Hide();
        }

        [Fact]
        public void LinksOpenOnlyAnAvailableAddress()
        {
            var form = Open();
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                // An invalid tag must raise exactly one box and write nothing to the console, so
                // no start was tried.
                var answers = Ui.Answer(DialogResult.OK);
                var link = Ui.Get<LinkLabel>(form, "linkLabel4");
                link.Tag = "not an address";
                Ui.Call(form, "btnMap_Click", link, EventArgs.Empty);
                Assert.Equal("", output.ToString());
                Assert.Single(answers);

                // Mono cannot hand an address to a browser, and says so: the start was tried.
                Ui.Click(form, "btnMap");
                Ui.Call(form, "btnMap_Click", Ui.Get<LinkLabel>(form, "linkLabel3"), EventArgs.Empty);
                // The count going from one to three means the two valid calls showed one box each,
                // and each also wrote one console line.
                Assert.Equal(3, answers.Count);
                Assert.Equal(2, output.ToString().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Length);
            }
            finally
            {
                // Restoring Console.Out in finally keeps a failed assertion from leaving later
                // tests writing into the StringWriter.
                Console.SetOut(console);
            }
            form.Hide();
        }

        [Fact]
        public void AboutOpensModallyOverTheWindow()
        {
            var form = Open();
            Form owner = null;
            // Ui.Answer matches only forms of exact type Form, so FrmAbout needs its own timer;
            // for the same reason, a timer left running by an earlier test does not touch it.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var about = Application.OpenForms.OfType<FrmAbout>().FirstOrDefault();
                // Checking Modal confirms it was opened with ShowDialog; setting DialogResult
                // closes it, which lets the Click call on the button return.
                if (about != null && about.Modal)
                {
                    owner = about.Owner;
                    about.DialogResult = DialogResult.OK;
                    timer.Stop();
                }
            };
            timer.Start();
            Ui.Click(form, "btnAbout");
            Assert.Same(form, owner);
            form.Hide();
        }
    }
}
