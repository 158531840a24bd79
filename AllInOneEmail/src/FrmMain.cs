/*
 * Collects search settings from the window, checks the entered addresses, and passes the search to
 * an extractor that runs on a background task and reports back through callbacks. The person mode
 * builds one query from the entered addresses and calls ExtractPerson on a new GoogleExtractor.
 * The other mode builds a keyword, country and language query for the chosen engine and calls
 * ExtractBusiness. The callbacks add each found SocialModel to _rList and to the grid's DataTable,
 * update the counters, and pause with Task.Delay while watching _tokenSource. Stop cancels that
 * source, and each start replaces it, so Stop acts only on the most recent run.
 */
using Common.Utils;
using Common.Utils.Model;
using Driver;
using Driver.Enums;
using Driver.Model;
using Krypton.Toolkit;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using String = Module.String;

namespace AllInOneEmail
{
    public partial class FrmMain : KryptonForm
    {
        int urlCount = 0;
        /// <summary>
        /// Running total of rows added; AddRow raises it by one through UpdateNum, and btnClear
        /// sets it back to zero.
        /// </summary>
        int emailCount = 0;

        private System.ComponentModel.IContainer components;
        private KryptonBorderEdge kryptonBorderEdge1;
        private KryptonPanel kryptonPanel1;
        private KryptonPanel kryptonPanel2;
        private KryptonPanel kryptonPanel4;
        private KryptonPanel kryptonPanel3;
        private KryptonPanel kryptonPanel5;
        private KryptonButton btnStart;
        private KryptonButton btnStop;
        private KryptonManager kryptonManager1;
        private KryptonGroupBox kryptonGroupBox1;
        private TableLayoutPanel tableLayoutPanel2;
        private KryptonLabel kryptonLabel3;
        private KryptonLabel kryptonLabel1;
        private KryptonLabel kryptonLabel2;
        private KryptonLabel kryptonLabel4;
        private KryptonLabel kryptonLabel5;
        private KryptonComboBox comEngine;
        private KryptonComboBox comLanguage;
        private KryptonComboBox comSocial;
        private KryptonNumericUpDown nudMaxNum;
        private KryptonNumericUpDown nudDelay;
        private KryptonGroupBox kryptonGroupBox2;
        private TableLayoutPanel tableLayoutPanel3;
        private KryptonLabel kryptonLabel6;
        private RadioButton rbPerson;
        private RadioButton rbBusiness;
        private KryptonTextBox txtEmail;
        private KryptonGroupBox kryptonGroupBox3;
        private KryptonTextBox txtKeyword;
        private KryptonPanel kryptonPanel6;
        private KryptonPanel kryptonPanel7;
        private KryptonButton btnMap;
        private KryptonButton btnClear;
        private KryptonButton btnExport;
        private KryptonButton btnAbout;
        private KryptonLabel labEmail;
        private PictureBox pictureBox2;
        private KryptonLabel labUrl;
        private PictureBox pictureBox1;
        private KryptonPanel kryptonPanel8;
        private KryptonDataGridView dgvList;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private Panel panelCheck;
        private Panel panelWait;
        private PictureBox pictureBox3;
        private KryptonLabel labCheck;
        private Label label1;

        /// <summary>
        /// Shared factory for the business mode: GetExtractor hands back the implementation for the
        /// chosen engine, while the person mode builds its own GoogleExtractor instead.
        /// </summary>
        DriverExtractor extractor = new DriverExtractor(String.Default["kdmAdfkWqeqw"]);

        /// <summary>
        /// Holds every SocialModel reported during a run; btnStart empties it before each run, and
        /// the grid is filled separately by AddRow.
        /// </summary>
        private List<SocialModel> _rList = new List<SocialModel>();

        /// <summary>
        /// 取消执行任务
        /// </summary>
        private CancellationTokenSource _tokenSource = new CancellationTokenSource();

        /// <summary>
        /// Data source for comSocial. Entries are looked up later by Name with List.Find, which
        /// returns the first match, so Name values must stay distinct for the lookups to land on
        /// the intended entry.
        /// </summary>
        private List<SocialItem> socialList = new List<SocialItem>
        {
            new SocialItem
            {
                Name = String.Default["qQr0Qjak2A=="],
                Site = String.Default["hQ9tLt4kB6s2UjY="]
            },
            new SocialItem
            {
                Name = String.Default["rR5mSoB1AA=="],
                Site = String.Default["lw1yRqUxHw=="]
            },
            new SocialItem
            {
                Name = String.Default["ow1vRA81HMyTBQ=="],
                Site = String.Default["jw9sTuwiEMKR"]
            },
            new SocialItem
            {
                Name = String.Default["rwtrTAcyQbw="],
                Site = String.Default["kA1uRXE5Gg=="]
            },
            new SocialItem
            {
                Name = String.Default["qQp2Sp0xDskWUw=="],
                Site = String.Default["hAN6UPEfH73WVmQSRw=="]
            },
            new SocialItem
            {
                Name = String.Default["ogB+V4M4JDU="],
                Site = String.Default["nB9/XcA8HD0/T7M="]
            },
            new SocialItem
            {
                Name = String.Default["lhNwUA=="],
                Site = String.Default["ghhyRlY2PHU="]
            },
            new SocialItem
            {
                Name = String.Default["jQZvQS4bDg=="],
                Site = String.Default["mwJ4Vs0mHg=="]
            },
            new SocialItem
            {
                Name = String.Default["owpjT18eBA4="],
                Site = String.Default["jx8jQqUjEw=="]
            },
        };
        /// <summary>
        /// InitializeComponent must run first so the combo boxes exist, and BindLanguage must run
        /// before the CheckUtil block so that comLanguage.Items already holds the country list
        /// searched by IndexOf.
        /// </summary>
        public FrmMain()
        {
            InitializeComponent();
            BindLanguage();
            BindEngine();
            BindSocialList();

            CheckUtil.Check(() =>
            {
                var countryList = CountryUtil.GetSearchCountryList();
                // Picks the default country by matching Name against a fixed value, then selects
                // that entry's position in comLanguage.
                var country = countryList.Find(item => item.Name == String.Default["hgJrUesyEX8X"]);
                int index = comLanguage.Items.IndexOf(country);
                comLanguage.SelectedIndex = index;
            });
        }

        /// <summary>
        /// 绑定搜索引擎
        /// </summary>
        private void BindEngine()
        {
            // The order of this list sets the default, because SelectedIndex 0 below selects the
            // first entry, Google; btnStart later casts SelectedItem back to item to read Type.
            comEngine.DataSource = new List<item>
            {
                new item
                {
                    Name = String.Default["rgJ2RoA="],
                    Type = SearchEngine.Google
                },
                new item
                {
                    Name = String.Default["ow1yVpU8FAY="],
                    Type = SearchEngine.Bing
                }
            };
            // DisplayMember and ValueMember must name properties of item for the binding to show
            // the label and carry the engine value.
            comEngine.DisplayMember = String.Default["lAJ6SoAx"];
            comEngine.ValueMember = String.Default["lQ9jXswj"];
            comEngine.SelectedIndex = 0;
        }

        /// <summary>
        /// 绑定查询语言
        /// </summary>
        private void BindLanguage()
        {
            // Items must be SearchCountry objects, because btnStart reads comLanguage.SelectedItem
            // with an as-cast to that type and then reads Language and Country from it.
            var countryList = CountryUtil.GetSearchCountryList();
            comLanguage.DataSource = countryList;
            comLanguage.DisplayMember = String.Default["gg9/XQ=="];
            comLanguage.ValueMember = String.Default["pQJ2ShQ2"];
        }
        /// <summary>
        /// Pairs an engine label with its SearchEngine value so one combo box can show the text and
        /// still hand the enum to btnStart.
        /// </summary>
        private class item
        {
            public string Name { get; set; }
            public SearchEngine Type { get; set; }
        }

        /// <summary>
        /// 绑定社媒列表
        /// </summary>
        private void BindSocialList()
        {
            // The default social entry is chosen by name rather than by position, so reordering
            // socialList does not change which entry starts selected.
            comSocial.DataSource = socialList;
            comSocial.DisplayMember = String.Default["ihRwf7ciKYCw"];
            comSocial.ValueMember = String.Default["gQRuUvE="];
            var defaultSocial = socialList.Find(item => item.Name == String.Default["uA9wQSQ="]);
            var index = comSocial.Items.IndexOf(defaultSocial);

            comSocial.SelectedIndex = index;
        }
        /// <summary>
        /// Person mode locks language, engine and network and forces the social selection to a
        /// fixed entry; business mode unlocks them and restores the default country.
        /// rbBusiness_CheckedChanged does the mirror image, so both radio events reach the same
        /// state whichever one runs last.
        /// </summary>
        private void rbPerson_CheckedChanged(object sender, EventArgs e)
        {
            if (rbPerson.Checked)
            {
                comLanguage.Enabled = false;
                comEngine.Enabled = false;
                comSocial.Enabled = false;
                var defaultSocial = socialList.Find(item => item.Name == String.Default["uA9wQSQ="]);
                var index = comSocial.Items.IndexOf(defaultSocial);

                comSocial.SelectedIndex = index;
            }
            else
            {
                comLanguage.Enabled = true;
                comEngine.Enabled = true;
                comSocial.Enabled = true;
                var googleCountry = CountryUtil.GetSearchCountryList().Find(item => item.Name == String.Default["hgJrUesyEX8X"]);
                var index = comLanguage.Items.IndexOf(googleCountry);

                comLanguage.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Mirror of rbPerson_CheckedChanged: checked means business mode with the three combo
        /// boxes unlocked and the default country selected, unchecked means the locked person-mode
        /// state.
        /// </summary>
        private void rbBusiness_CheckedChanged(object sender, EventArgs e)
        {
            if (rbBusiness.Checked)
            {
                comLanguage.Enabled = true;
                comEngine.Enabled = true;
                comSocial.Enabled = true;
                var googleCountry = CountryUtil.GetSearchCountryList().Find(item => item.Name == String.Default["hgJrUesyEX8X"]);
                var index = comLanguage.Items.IndexOf(googleCountry);
                comLanguage.SelectedIndex = index;
            }
            else
            {
                comLanguage.Enabled = false;
                comEngine.Enabled = false;
                comSocial.Enabled = false;
                var defaultSocial = socialList.Find(item => item.Name == String.Default["uA9wQSQ="]);
                var index = comSocial.Items.IndexOf(defaultSocial);

                comSocial.SelectedIndex = index;
            }
        }
        private void btnStart_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only entry stops the run with a message before any control is
            // disabled or any state is cleared.
            string text = txtEmail.Text.Trim();
            if (string.IsNullOrWhiteSpace(text))
            {
                KryptonMessageBox.Show(this, String.Default["g06EVuY="], String.Default["hAJ+GQ=="]);
                return;
            }
            // Both paths resolve against the process's current working directory, which is not
            // necessarily the folder that holds the executable.
            string from = Path.Combine(Environment.CurrentDirectory, String.Default["pA90N44zDMyoNw=="]);
            string to = Path.Combine(Environment.CurrentDirectory, String.Default["pA90N44zDMyoNw=="]);

            FileTool.Move(from, to, 200);

            var maxNum = (int)nudMaxNum.Value;
            var keyword = txtKeyword.Text.Trim();
            var country = comLanguage.SelectedItem as SearchCountry;

            var engine = comEngine.SelectedItem as item;

            // Stops when no address can be pulled from the text, so everything below can rely on
            // emails holding at least one entry.
            var emails = Regex.GetEmail(text);
            if (emails.Count == 0)
            {
                KryptonMessageBox.Show(this, String.Default["gp2SWtIsJ4QtSA=="], String.Default["hAJ+GQ=="]);
                return;
            }

            // Rewrites the text box with the processed form of the input before the search begins.
            txtEmail.Text = Regex.ReplaceEmail(text);

            // The numeric field is in seconds and Task.Delay takes milliseconds; for example, a
            // value of 5 gives 5000 ms for each wait step in acitonWait.
            var delay = (int)nudDelay.Value * 1000;

            // Locks the settings for the duration of the run; the empty-keyword and empty-URL
            // branches and the background task's completion blocks unlock them again.
            this.btnStart.Enabled = false;
            this.btnStop.Enabled = true;
            this.comLanguage.Enabled = false;
            this.comEngine.Enabled = false;
            this.comSocial.Enabled = false;
            _rList?.Clear();

            // An empty DataTable with no columns makes the first AddRow call take its branch that
            // builds the four columns.
            dgvList.DataSource = new DataTable();
            // Each run gets a fresh source, so btnStop_Click cancels only the run started last.
            _tokenSource = new CancellationTokenSource();

            if (rbPerson.Checked)
            {


                // Concatenates a fixed prefix with every extracted address joined by a separator;
                // with two addresses a and b the result is prefix, a, separator, b.
                var searchKey = String.Default["g1xnQy0haw4="] + string.Join(String.Default["rQ=="], emails.ToArray());

                var googleExtractor = new GoogleExtractor();

                // GetUrlList returns its list directly, so this lookup runs on the UI thread
                // before any background work starts.
                List<string> urlList = googleExtractor.GetUrlList(searchKey);

                if (urlList == null || urlList.Count == 0)
                {
                    KryptonMessageBox.Show(this, String.Default["lQp1QoYsMx8="], String.Default["hAJ+GQ=="]);
                    this.btnStart.Enabled = true;
                    this.comLanguage.Enabled = true;
                    this.comEngine.Enabled = true;
                    this.comSocial.Enabled = true;
                    return;
                }

                // Shows r multiplied by 3 and stores the raw r in linkLabel1.Tag. UpdateNum,
                // WaitInfo and WaitCheck later unbox that Tag as an int. For example, r = 4 shows
                // 12 and stores 4.
                Action<int> acitonNum = (r) => this.Invoke(new Action(() =>
                {
                    linkLabel1.Text = String.Default["kFE8C0SGAA=="] + r*3;
                    linkLabel1.Tag = r;
                }));
                // Clears Steps and stamps the time on each found item, keeps it in _rList, and
                // adds it to the grid. An exception from AddRow is written to the console, so one
                // failed row does not end the run.
                Action<SocialModel> aciton = (m) =>
                {
                    m.Steps = string.Empty;
                    m.CreateTime = DateTime.Now;
                    _rList?.Add(m);
                    try
                    {
                        this.Invoke(new Action(() => AddRow(m)));
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                };

                // Waits r times for the user-chosen delay and checks the token after each wait;
                // for example, r = 3 with a 5 s setting waits up to 15 s, less if cancelled.
                Func<int, CancellationToken, Task> acitonWait = async (r, c) =>
                {
                    while (r-- > 0)
                    {
                        await Task.Delay(delay);
                        if (c.IsCancellationRequested)
                            break;
                    }
                };

                // Same countdown as acitonWait but with a fixed 3000 ms step, so the delay setting
                // has no effect here; r = 2 waits up to 6 s.
                Func<int, CancellationToken, Task> acitonCheck = async (r, c) =>
                {
                    while (r-- > 0)
                    {
                        await Task.Delay(3 * 1000);
                        if (c.IsCancellationRequested)
                            break;
                    }
                };

                // Runs the extraction on the thread pool; every control change after it goes back
                // through Invoke to the UI thread.
                Task.Run(async () =>
                {
                    var emailList = await googleExtractor.ExtractPerson(urlList, acitonNum, aciton, acitonWait, acitonCheck, this._tokenSource.Token);

                    // Checked after ExtractPerson returns: a cancelled run shows the stopped
                    // message, otherwise the message reports emailList.Count.
                    if (_tokenSource.Token.IsCancellationRequested)
                    {
                        this.Invoke(new Action(() =>
                        {
                            this.btnStart.Enabled = true;
                            this.comLanguage.Enabled = true;
                            this.comEngine.Enabled = true;
                            this.comSocial.Enabled = true;
                            panelCheck.Visible = false;
                            KryptonMessageBox.Show(this, String.Default["gp2SQ9J6PTBjUGUx"], String.Default["hAJ+GQ=="]);
                        }));
                        return;
                    }

                    this.Invoke(new Action(() =>
                    {
                        this.btnStart.Enabled = true;
                        this.comLanguage.Enabled = true;
                        this.comEngine.Enabled = true;
                        this.comSocial.Enabled = true;
                        panelCheck.Visible = false;
                        KryptonMessageBox.Show(this, String.Default["gfJ0X9I2AAhWUkok"] + emailList.Count + String.Default["g05wWaw="], String.Default["hAJ+GQ=="]);
                    }));
                });

            }
            else
            {
                // Business mode needs a keyword; this check runs after the settings have been
                // locked and the grid cleared, so it unlocks them again before it returns.
                if (string.IsNullOrWhiteSpace(keyword))
                {
                    KryptonMessageBox.Show(this, String.Default["frJ5VlwiBpBXSA=="], String.Default["hAJ+GQ=="]);
                    this.btnStart.Enabled = true;
                    this.comLanguage.Enabled = true;
                    this.comEngine.Enabled = true;
                    this.comSocial.Enabled = true;
                    return;
                }

                // Chooses a language-specific fragment from the selected country's language; any
                // language not listed falls back to the same fragment as English.
                string key = country.Language switch
                {
                    Language.English => String.Default["pQlmQvAnDP8jKw=="],
                    Language.German => String.Default["pQlmQvAnDP8lcQ=="],
                    Language.Italian => String.Default["pQlmQvAnDP8lVA=="],
                    Language.Portuguese => String.Default["pQlmQvAnDP8gbQ=="],
                    Language.French => String.Default["pQlmQvAnDP8maA=="],
                    Language.Czech => String.Default["pQlmQvAnDP8idQ=="],
                    Language.Spanish => String.Default["pQlmQvAnDP8mRA=="],
                    _ => String.Default["pQlmQvAnDP8jKw=="],
                };


                // Query prefix per engine; an engine not listed gets the same prefix as Google.
                var searchKey = engine.Type switch
                {
                    SearchEngine.Google => String.Default["qxtiGko2DMynJS3EvgCIA2mqyAkP3Uaj7+9//l1X9xPa3JRbXTQDc9yxpdCVT5iJE/jhcA=="],
                    SearchEngine.Bing => String.Default["kQBnQucxGMyoJx7aPXq1FTWPFEx2HX4Ui8ok2X1vTYsaHjUUBhJuyjD/Gg==="],
                    _ => String.Default["qxtiGko2DMynJS3EvgCIA2mqyAkP3Uaj7+9//l1X9xPa3JRbXTQDc9yxpdCVT5iJE/jhcA=="]
                };


                var engineExtractor = extractor.GetExtractor(engine.Type);

                // Builds the query from the prefix, maxNum and the country name with one
                // substitution, plus the language fragment for Bing only. The two trailing Replace
                // calls run over the whole assembled string, so any matching character added
                // earlier is rewritten too. An unknown engine yields null and is caught by the
                // check below.
                List<string> urlList = engine.Type switch
                {
                    SearchEngine.Google => engineExtractor.GetUrlList((searchKey + maxNum + String.Default["OQ0ANQ18OTt2xGlCRu8fpHMn96TFhfz/rOx80GKBsg=="] + country.Country!.Replace(String.Default["pg==="], String.Default["qA=="]) + String.Default["OQ0ANQ18OTt2PG0SR7cRtE5s36cOgOe4sdYh+VPFqA=="]).Replace(String.Default["pg"], String.Default["qQ=="]).Replace(String.Default["IA=="], String.Default["EASrLVMuN9c0"])),
                    SearchEngine.Bing => engineExtractor.GetUrlList((searchKey + maxNum + String.Default["OQ0ANQ18OTt2xGlCRu8fpHMn96TFhfz/rOx80GKBsg=="] + country.Country!.Replace(String.Default["pg==="], String.Default["qA=="]) + String.Default["OQ0ANQ18OTt2PGQDSq8PqV4JjBwf8w=="] + key + String.Default["OQ0ANQ18OTt2PG0SR7cRtE5+/UcqvrgOqVN9APQUCgWyOqHuHYJA"]).Replace(String.Default["pg"], String.Default["qQ=="]).Replace(String.Default["IA=="], String.Default["EASrLVMuN9c0"])),
                    _ => null
                };

                // Covers both a null list from the engine switch and an empty result; either way
                // the settings are unlocked and nothing runs.
                if (urlList == null || urlList.Count == 0)
                {
                    KryptonMessageBox.Show(this, String.Default["lQp1QoYsMx8="], String.Default["hAJ+GQ=="]);
                    this.btnStart.Enabled = true;
                    this.comLanguage.Enabled = true;
                    this.comEngine.Enabled = true;
                    this.comSocial.Enabled = true;
                    return;
                }

                // Unlike the person mode, the shown total scales with maxNum; for example, r = 4
                // with maxNum 10 shows 40, while Tag still holds 4.
                Action<int> acitonNum = (r) => this.Invoke(new Action(() =>
                {
                    linkLabel1.Text = String.Default["kFE8C0SGAA=="] + r*maxNum;
                    linkLabel1.Tag = r;
                }));
                Action<SocialModel> aciton = (m) =>
                {
                    m.Steps = string.Empty;
                    m.CreateTime = DateTime.Now;
                    _rList?.Add(m);
                    try
                    {
                        this.Invoke(new Action(() => AddRow(m)));
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                };

                Func<int, CancellationToken, Task> acitonWait = async (r, c) =>
                {
                    while (r-- > 0)
                    {
                        await Task.Delay(delay);
                        if (c.IsCancellationRequested)
                            break;
                    }
                };

                Func<int, CancellationToken, Task> acitonCheck = async (r, c) =>
                {
                    while (r-- > 0)
                    {
                        await Task.Delay(3 * 1000);
                        if (c.IsCancellationRequested)
                            break;
                    }
                };

                // Runs ExtractBusiness off the UI thread with the same callbacks as the person
                // mode, plus maxNum.
                Task.Factory.StartNew(async () =>
                {
                    var emailList = await engineExtractor.ExtractBusiness(urlList, maxNum,acitonNum, aciton, acitonWait, acitonCheck, this._tokenSource.Token);


                    // The same two endings as the person mode: the stopped message when the token
                    // was cancelled, otherwise the count of addresses returned by ExtractBusiness.
                    if (_tokenSource.Token.IsCancellationRequested)
                    {
                        this.Invoke(new Action(() =>
                        {
                            this.btnStart.Enabled = true;
                            this.comLanguage.Enabled = true;
                            this.comEngine.Enabled = true;
                            this.comSocial.Enabled = true;
                            panelCheck.Visible = false;
                            KryptonMessageBox.Show(this, String.Default["gp2SQ9J6PTBjUGUx"], String.Default["hAJ+GQ=="]);
                        }));
                        return;
                    }
                    this.Invoke(new Action(() =>
                    {
                        this.btnStart.Enabled = true;
                        this.comLanguage.Enabled = true;
                        this.comEngine.Enabled = true;
                        this.comSocial.Enabled = true;
                        panelCheck.Visible = false;
                        KryptonMessageBox.Show(this, String.Default["gfJ0X9I2AAhWUkok"] + emailList.Count + String.Default["g05wWaw="], String.Default["hAJ+GQ=="]);
                    }));
                });
            }
        }

        /// <summary>
        /// Disables itself and signals the current token. The wait loops notice only after their
        /// current Task.Delay ends, so a stop takes effect up to one step later.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            this.btnStop.Enabled = false;
            _tokenSource?.Cancel();

        }
        /// <summary>
        /// Appends to the grid's table when it already has columns; otherwise it builds a
        /// four-column table, adds the row, and binds it. Cells are written by column name, so the
        /// bound table must contain these four names. The counter update is sent to the UI thread
        /// through Invoke.
        /// </summary>
        private void AddRow(SocialModel item)
        {
            if (dgvList.DataSource is DataTable dt && dt.Columns.Count > 0)
            {
                DataRow row = dt.NewRow();
                row[String.Default["gwpgSC4l"]] = item.Llm;
                row[String.Default["gwpgSC8o"]] = item.Url;
                row[String.Default["gwpgSC8j"]] = item.Social;
                row[String.Default["gwpgSC8n"]] = item.Email;
                dt.Rows.Add(row);
                this.Invoke(new Action(() =>
                {
                    // Increments by passing the current count plus one; UpdateNum stores it back
                    // into emailCount.
                    UpdateNum(emailCount + 1);
                    FileTool.SaveUrl(string.Empty);
                }));

            }
            else
            {
                DataTable dtNew = new DataTable();
                dtNew.Columns.Add(String.Default["gwpgSC4l"]);
                dtNew.Columns.Add(String.Default["gwpgSC8o"]);
                dtNew.Columns.Add(String.Default["gwpgSC8j"]);
                dtNew.Columns.Add(String.Default["gwpgSC8n"]);
                DataRow row = dtNew.NewRow();
                row[String.Default["gwpgSC4l"]] = item.Llm;
                row[String.Default["gwpgSC8o"]] = item.Url;
                row[String.Default["gwpgSC8j"]] = item.Social;
                row[String.Default["gwpgSC8n"]] = item.Email;
                dtNew.Rows.Add(row);
                dgvList.DataSource = dtNew;
                this.Invoke(new Action(() =>
                {
                    UpdateNum(emailCount + 1);
                    FileTool.SaveUrl(string.Empty);
                }));
            }
        }

        /// <summary>
        /// Stores the new email count and refreshes the status bar and labels. The unboxing
        /// cast needs an int in linkLabel1.Tag, which acitonNum puts there. A Tag of 0 hides
        /// panelCheck and zeroes both labels.
        /// </summary>
        private void UpdateNum(int count)
        {
            emailCount = count;
            toolStripStatusLabel3.Text = url_email + count;
            this.labUrl.Text = url_key;
            this.labEmail.Text = email_key;

            int i = (int)linkLabel1.Tag;

            if (i == 0)
            {
                panelCheck.Visible = false;
                this.labUrl.Text = "0";
                this.labEmail.Text = "0";
            }
        }
        /// <summary>
        /// Counts down from the value acitonNum stored in linkLabel1.Tag, waiting delay ms each
        /// time and stopping early on cancellation; Tag 3 with 2000 ms waits up to 6 s.
        /// </summary>
        private async Task WaitInfo(int delay, CancellationToken cancellation)
        {
            var num = (int)linkLabel1.Tag;
            while (num-- > 0)
            {
                await Task.Delay(delay);
                if (cancellation.IsCancellationRequested)
                    break;
            }
        }
        /// <summary>
        /// Same countdown from linkLabel1.Tag with a fixed 3 s step; Tag 5 waits up to 15 s.
        /// </summary>
        private async Task WaitCheck(int delay, CancellationToken cancel)
        {
            var num = (int)linkLabel1.Tag;
            while (num-- > 0)
            {
                await Task.Delay(3 * 1000);
                if (cancel.IsCancellationRequested)
                    break;
            }
        }
        private void btnExport_Click(object sender, EventArgs e)
        {
            var fileDialog = new SaveFileDialog();
            // The default file name is the current time, with underscores in place of colons
            // because colons are not allowed in Windows file names.
            fileDialog.FileName = $"{DateTime.Now:yyyy-MM-dd HH_mm_ss}";
            fileDialog.Filter = String.Default["hgd4ULdhSqrcLGDCwurzeLtodf5Ju+YDc0A/EFT9wX2IpAEN"];
            fileDialog.DefaultExt = String.Default["kg4="];
            fileDialog.AddExtension = true;
            DialogResult dialog = fileDialog.ShowDialog(this);

            string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            desktopPath = Path.Combine(desktopPath, $"ExportEmail/{DateTime.Now:yyyy-MM-dd HH_mm_ss}");

            // The timestamped folder under the desktop is created before the dialog result is
            // checked, so it exists even when the dialog is cancelled.
            if (!Directory.Exists(desktopPath))
            {
                Directory.CreateDirectory(desktopPath);
            }
            if (dialog == DialogResult.OK)
            {
                try
                {
                    // Writes the grid's contents to the chosen file, using the desktop folder as a
                    // second location. Any exception is turned into the failure message.
                    FileTool.exportExcelManyHeader(fileDialog.FileName, desktopPath, dgvList);
                    KryptonMessageBox.Show(this, String.Default["gaJjVcE3PFRSWxMn2+8izEuI"] + fileDialog.FileName, String.Default["hAJ+GQ=="]);
                }
                catch
                {
                    KryptonMessageBox.Show(this, String.Default["w+/NNLptKGdLW83v6rQIQjuw5j6K48I/5MwbxP9YqUTs5A=="], String.Default["hAJ+GQ=="]);
                }
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Nothing is cleared unless the user answers Yes.
            DialogResult dialogResult = KryptonMessageBox.Show(this, String.Default["g05rQEUpPIyIZFHDOwrESKQ="], String.Default["hAJ+GQ=="], MessageBoxButtons.YesNo);
            if (dialogResult != DialogResult.Yes)
            {
                return;
            }

            // Binds a new table with AddRow's four columns in place of the old one, so rows that a
            // running search still finds land in it, then resets the counter to zero and hides
            // panelCheck.
            var dt = new DataTable();
            dt.Columns.Add(String.Default["gwpgSC4l"]);
            dt.Columns.Add(String.Default["gwpgSC8o"]);
            dt.Columns.Add(String.Default["gwpgSC8j"]);
            dt.Columns.Add(String.Default["gwpgSC8n"]);
            this.dgvList.DataSource = dt;
            UpdateNum(0);
            panelCheck.Hide();
        }

        /// <summary>
        /// Opens the URL stored in the Tag of the clicked button or link label, only when
        /// IsAvailable accepts it. Exceptions are written to the console.
        /// </summary>
        private void btnMap_Click(object sender, EventArgs e)
        {
            try
            {
                KryptonMessageBox.Show(this, String.Default["rOJVgac7eb8Qo42SEOxvGki7SzIcsQEJDNTRJXwkMqRrCXyt4t46pn7t/1xNyPMP5aQ="] + sender, String.Default["Qylpk9U9O7Xqv7E/Bxl8XA=="]);
                if (sender is KryptonButton btn)
                {
                    var web = btn.Tag as string;
                    if (web.IsAvailable())
                    {
                        System.Diagnostics.Process.Start(web);
                    }
                }
                else if (sender is LinkLabel label)
                {
                    var web = label.Tag as string;
                    if (web.IsAvailable())
                    {
                        System.Diagnostics.Process.Start(web);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void btnAbout_Click(object sender, EventArgs e)
        {
            // Shown modally with this form as owner, so the main window is blocked until About
            // closes.
            FrmAbout about = new FrmAbout();
            about.ShowDialog(this);
        }

        /// <summary>
        /// Fills the status bar and puts the two site values into the link labels' Tag, where the
        /// link handler reads them when a label is clicked.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            toolStripStatusLabel8.Text = $"{DateTime.Now.Year}";
            toolStripStatusLabel5.Text = version;
            linkLabel3.Tag = SuperSite;
            linkLabel4.Tag = SuperWeb;
            this.Text = title;
            this.labUrl.Text = url_key;
            this.labEmail.Text = email_key;
        }

        /// <summary>
        /// Ends the whole process, including any extraction still running on the thread pool.
        /// </summary>
        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            Environment.Exit(Environment.ExitCode);
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Terminates the process as soon as closing starts.
            Environment.Exit(0);
        }

        protected override void Dispose(bool disposing)
        {
            // Signals the current run's token before the process exits.
            this._tokenSource?.Cancel();

            Environment.Exit(0);
        }
    }
}
