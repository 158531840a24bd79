using AllInOneEmail;
using Krypton.Toolkit;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Start and Stop through the window's own handlers, against the stand-in search web that
    /// ./build.sh starts and points GOOGLE_URL and BING_URL at.
    /// </summary>
    public class SearchTests
    {
        /// <summary>
        /// Closing is the start of the text expected when a run finishes, and Stopped is the whole
        /// text expected after Stop.
        /// </summary>
        private const string Closing = "gfJ0X9I2AAhWUkok";
        private const string Stopped = "gp2SQ9J6PTBjUGUx";

        private static FrmMain Open(string emails, bool business = false)
        {
            var form = new FrmMain();
            GC.SuppressFinalize(form);
            form.Show();
            Ui.Get<KryptonTextBox>(form, "txtEmail").Text = emails;
            Ui.Get<RadioButton>(form, business ? "rbBusiness" : "rbPerson").Checked = true;
            return form;
        }

        /// <summary>
        /// The grid is expected to be bound to a DataTable, and each row's address is read from the
        /// column with that stored name.
        /// </summary>
        private static string[] Emails(FrmMain form) =>
            ((DataTable)Ui.Get<KryptonDataGridView>(form, "dgvList").DataSource).Rows.Cast<DataRow>().Select(r => (string)r["gwpgSC8n"]).ToArray();

        [Fact]
        public void PersonSearchFindsTheAddresses()
        {
            var form = Open("anna.becker@example.org; bruno.rossi@example.net");
            var answers = Ui.Answer(DialogResult.OK);
            // The run's callbacks change the counter and the grid on the window's thread only.
            var threads = new System.Collections.Generic.HashSet<int>();
            // Each change to the counter link or the grid records the id of the thread it happens
            // on.
            Ui.Get<LinkLabel>(form, "linkLabel1").TextChanged += (s, e) => threads.Add(Environment.CurrentManagedThreadId);
            Ui.Get<KryptonDataGridView>(form, "dgvList").RowsAdded += (s, e) => threads.Add(Environment.CurrentManagedThreadId);
            Ui.Click(form, "btnStart");
            Ui.PumpUntil(() => answers.Any(a => a.StartsWith(Closing)));
            Assert.Equal(new[] { Closing + "2g05wWaw=" }, answers);
            // Rows are sorted before comparing, so the order in which results arrive does not
            // matter.
            Assert.Equal(new[] { "anna.becker@example.org", "bruno.rossi@example.net" }, Emails(form).OrderBy(e => e));
            Assert.Equal("Emails: 2", Ui.Get<ToolStripStatusLabel>(form, "toolStripStatusLabel3").Text);
            // The only thread id expected is the test's own, which created and shows the window.
            Assert.Equal(new[] { Environment.CurrentManagedThreadId }, threads);
            form.Hide();
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        public void BusinessSearchFillsRowsForTheCountry(int engine)
        {
            var form = Open("someone@example.com", business: true);
            Ui.Get<KryptonTextBox>(form, "txtKeyword").Text = "dentist";
            // The Theory runs once with each of the first two engines in the list.
            Ui.Get<KryptonComboBox>(form, "comEngine").SelectedIndex = engine;
            var country = Ui.Get<KryptonComboBox>(form, "comLanguage");
            var answers = Ui.Answer(DialogResult.OK);
            // A search that finds no pages first: its browser must not hold the shared profile.
            country.SelectedIndex = country.Items.IndexOf(Common.Utils.CountryUtil.GetSearchCountryList().First(c => c.Name == "Brazil"));
            Ui.Click(form, "btnStart");
            Assert.Equal(new[] { "lQp1QoYsMx8=" }, answers);
            country.SelectedIndex = country.Items.IndexOf(Common.Utils.CountryUtil.GetSearchCountryList().First(c => c.Name == "Germany"));
            Ui.Click(form, "btnStart");
            Ui.PumpUntil(() => answers.Any(a => a.StartsWith(Closing)));
            Assert.Equal(new[] { "anna.becker@example.org", "dieter.lang@example.org" }, Emails(form).OrderBy(e => e));
            form.Hide();
        }

        [Fact]
        public void StopEndsEachRunWithItsMessage()
        {
            var form = Open("anna.becker@example.org claire.martin@example.com");
            Ui.Get<KryptonNumericUpDown>(form, "nudDelay").Value = 1;
            var answers = Ui.Answer(DialogResult.OK);
            // Stopped once the first page's row is in: the delay holds the run before the second page.
            Ui.Click(form, "btnStart");
            Ui.PumpUntil(() => Emails(form).Length == 1);
            Ui.Click(form, "btnStop");
            Ui.PumpUntil(() => answers.Count == 1);
            Assert.Equal(new[] { Stopped }, answers);
            Assert.Single(Emails(form));
            // Stopped at once: the Stop button is enabled again at each Start.
            Ui.Click(form, "btnStart");
            // Stop is checked straight after Start, before any result has come in.
            Assert.True(Ui.Get<KryptonButton>(form, "btnStop").Enabled);
            Ui.Click(form, "btnStop");
            Ui.PumpUntil(() => answers.Count == 2);
            Assert.Equal(Stopped, answers.Last());
            form.Hide();
        }

        [Fact]
        public void StartWithoutWhatItNeedsSaysSo()
        {
            var form = Open("");
            var answers = Ui.Answer(DialogResult.OK);
            Ui.Click(form, "btnStart");
            Ui.Get<KryptonTextBox>(form, "txtEmail").Text = "no address here";
            Ui.Click(form, "btnStart");
            Ui.Get<KryptonTextBox>(form, "txtEmail").Text = "anna.becker@example.org";
            Ui.Get<RadioButton>(form, "rbBusiness").Checked = true;
            Ui.Click(form, "btnStart");
            // Each of the three refused Starts (empty box, no address, business without a keyword)
            // is expected to give one message, in that order.
            Assert.Equal(new[] { "g06EVuY=", "gp2SWtIsJ4QtSA==", "frJ5VlwiBpBXSA==" }, answers);
            // A refused Start is expected to leave the Start button enabled.
            Assert.True(Ui.Get<KryptonButton>(form, "btnStart").Enabled);
            form.Hide();
        }
    }
}
