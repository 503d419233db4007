/*
 * Builds the main window. It has menus and a status bar, and a horizontal split with the profile's
 * log window (and optional quick-send panel) on top and tabs for send lists and auto-send rules
 * below. CommOpCore events feed the current log window, while status changes and exceptions are
 * queued onto the UI thread through BeginInvokeIfCreated. The Configuration object is the state
 * every panel and dialog shares: it is loaded first in the constructor and saved from the menu,
 * from the send list's Save on the first tab, and when the form closes. A 500 ms timer also polls
 * the link status.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Alderel.Controls;
using privaVan;
using ZigBeeOp.Controls;
using ZigBeeOp.Controls.ZigBee.ZB_802_15_4;
using ZigBeeOp.Controls.ZigBee.ZBMesh;
using ZigBeeOp.Data;
using ZigBeeOp.PlugIns;
using ZigBeeOp.Properties;

namespace ZigBeeOp
{
    /// <summary>
    /// The main window: it creates the configuration, the link core, the log window, the panels and
    /// the dialogs, and joins them.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// The menu items kept as fields are the ones later code changes: their check marks (view,
        /// profile, web interface) or their children (recent links).
        /// </summary>
        MenuStrip menuMain = new MenuStrip();
        StatusStrip statusMain = new StatusStrip();
        ToolStripStatusLabel lblStatus = new ToolStripStatusLabel();
        ToolStripMenuItem menuRecentLinks = new ToolStripMenuItem("&Recent Links");
        ToolStripMenuItem menuProfile = new ToolStripMenuItem("&Profile");
        ToolStripMenuItem menuViewFormat = new ToolStripMenuItem("&Format");
        ToolStripMenuItem menuShowSent = new ToolStripMenuItem("Show &Sent Data");
        ToolStripMenuItem menuShowTime = new ToolStripMenuItem("Show &Time");
        ToolStripMenuItem menuWebInterface = new ToolStripMenuItem("&Web Interface");
        Panel pnlLog = new Panel();
        Timer timerStatus = new Timer();

        /// <summary>
        /// All persisted state lives here: options, view status, rules, the main send list and the
        /// file-backed lists.
        /// </summary>
        internal Configuration mConfig = new Configuration();
        internal CommOpCore mCore = new CommOpCore();
        /// <summary>
        /// Replaced on every SetProfile call; the core event handlers read this field when they
        /// fire, so they always reach the window installed last.
        /// </summary>
        internal ctlLogWindow mLogWindow;
        /// <summary>
        /// Null for profiles without a quick-send panel, so every use checks for null first.
        /// </summary>
        internal ctlQuickSend mQuickSend;

        internal ctlAlderelTabs mSendTabs = new ctlAlderelTabs();
        internal ListView mSendListView = new ListView();
        /// <summary>
        /// Rebuilt by ShowSendTab whenever the selected tab changes; it pairs the selected tab's
        /// list with the single shared mSendListView.
        /// </summary>
        internal DataListView mSendList;

        internal ListView mRuleListView = new ListView();
        internal RuleListView mRules;
        /// <summary>
        /// Assigned in CreateRulePage; UpdateAutoSendButtons dereferences them, so it must not run
        /// before the rule page is built.
        /// </summary>
        ctlSkinButton btnStart;
        ctlSkinButton btnPause;
        ctlSkinButton btnStop;

        /// <summary>
        /// Null while the web interface is off; the menu check mark follows this field.
        /// </summary>
        internal ALDEREL.SimpleWebServer.WebServer mWebServer;

        public MainForm()
        {
            Text = ProductInfo.ApplicationName;
            ClientSize = new Size(900, 680);
            // Loaded before the pages are built, because CreateSendListPage and CreateRulePage
            // read the send and rule lists from it.
            mConfig.Load();

            CreateMenus();
            lblStatus.Spring = true;
            lblStatus.TextAlign = ContentAlignment.MiddleLeft;
            statusMain.Items.Add(lblStatus);

            SplitContainer split = new SplitContainer();
            split.Dock = DockStyle.Fill;
            split.Orientation = Orientation.Horizontal;
            split.Panel1.Controls.Add(pnlLog);
            pnlLog.Dock = DockStyle.Fill;
            TabControl tabLists = new TabControl();
            tabLists.Dock = DockStyle.Fill;
            // Building both pages here assigns mSendList and the auto-send buttons. SetProfile,
            // UpdateStatus and the timer below rely on them, so this order has to stay.
            tabLists.TabPages.Add(CreateSendListPage());
            tabLists.TabPages.Add(CreateRulePage());
            split.Panel2.Controls.Add(tabLists);
            Controls.Add(split);
            Controls.Add(statusMain);
            Controls.Add(menuMain);
            MainMenuStrip = menuMain;
            // Restores the lower panel's saved height by placing the splitter that far above the
            // bottom; 0 or a negative value falls back to 240. Example: split height 600 and
            // splitter width 4 with nothing saved gives a distance of 600 − 4 − 240 = 356. This
            // runs from base.OnLoad, after OnLoad has applied the saved bounds.
            Load += delegate { split.SplitterDistance = split.Height - split.SplitterWidth - (mConfig.ViewStatus.SendDataListPanelHeight > 0 ? mConfig.ViewStatus.SendDataListPanelHeight : 240); };
            // Raised from base.OnFormClosing in the override, so the height is stored before
            // mConfig.Save runs there.
            FormClosing += delegate { mConfig.ViewStatus.SendDataListPanelHeight = split.Panel2.Height; };

            mCore.DataReceived += delegate(object sender, DataReceivedEventArgs e) { mLogWindow.OnDataReceived(e.Data); };
            mCore.DataSent += delegate(object sender, DataSentEventArgs e) { mLogWindow.OnDataSent(e.Data); };
            mCore.LineStatusChanged += delegate(object sender, LineStatusChangeEventArgs e) { mLogWindow.OnLineStatusChanged(sender, e); };
            // Status refreshes and exception messages go through BeginInvokeIfCreated so they run
            // on the UI thread, and are dropped while the window has no handle yet.
            mCore.LinkStatusChanged += delegate { BeginInvokeIfCreated(new MethodInvoker(UpdateStatus)); };
            mCore.ExceptionRaised += delegate(object sender, ExceptionEventArgs e)
            {
                BeginInvokeIfCreated(new MethodInvoker(delegate { MessageBox.Show(this, e.Ex.Message, Text); }));
            };
            // The core and the rule page's RuleListView both take their rules from
            // mConfig.RuleDataList.
            mCore.RuleDataList = mConfig.RuleDataList;
            mCore.SetCommunicationOptions(mConfig.Options);

            // Installs the saved profile's log window; it also calls UpdateStatus, which needs the
            // buttons created above.
            SetProfile(mConfig.Options.CurrentProfile);
            ShowViewStatus();
            UpdateRecentLinks();
            UpdateAutoSendButtons();
            // Polling keeps the status label, quick-send enable state and auto-send buttons
            // current even between LinkStatusChanged events.
            timerStatus.Interval = 500;
            timerStatus.Tick += delegate { UpdateStatus(); };
            timerStatus.Start();
        }

        /// <summary>
        /// Control.BeginInvoke throws when no handle exists, so calls made before the handle is
        /// created (or after it is gone) are skipped instead.
        /// </summary>
        void BeginInvokeIfCreated(MethodInvoker method)
        {
            if (IsHandleCreated)
            {
                BeginInvoke(method);
            }
        }

        void CreateMenus()
        {
            ToolStripMenuItem menuFile = new ToolStripMenuItem("&File");
            menuFile.DropDownItems.Add("&Save Settings", Resources.save, delegate { mConfig.Save(); });
            menuFile.DropDownItems.Add("E&xit", null, delegate { Close(); });

            ToolStripMenuItem menuLink = new ToolStripMenuItem("&Link");
            menuLink.DropDownItems.Add("&Open Link...", Resources.connect, delegate { OpenLinkDialog(); });
            // The status is refreshed right away rather than on the next timer tick.
            menuLink.DropDownItems.Add("&Close Link", Resources.disconnect, delegate { mCore.Close(); UpdateStatus(); });
            menuLink.DropDownItems.Add(menuRecentLinks);

            ToolStripMenuItem menuView = new ToolStripMenuItem("&View");
            // Each format item carries its enum value in Tag. The shared click handler reads the
            // value back from the sender, and ShowViewStatus uses the same Tag to set the check
            // marks.
            foreach (emViewFormat format in new emViewFormat[] { emViewFormat.Text, emViewFormat.Hex, emViewFormat.Dec })
            {
                ToolStripMenuItem item = new ToolStripMenuItem(format.ToString());
                item.Tag = format;
                item.Click += delegate(object sender, EventArgs e)
                {
                    mConfig.ViewStatus.ViewFormat = (emViewFormat)((ToolStripMenuItem)sender).Tag;
                    ShowViewStatus();
                };
                menuViewFormat.DropDownItems.Add(item);
            }
            menuShowSent.Click += delegate { mConfig.ViewStatus.IsShowSendData = !mConfig.ViewStatus.IsShowSendData; ShowViewStatus(); };
            menuShowTime.Click += delegate { mConfig.ViewStatus.IsShowTime = !mConfig.ViewStatus.IsShowTime; ShowViewStatus(); };
            menuView.DropDownItems.AddRange(new ToolStripItem[] { menuViewFormat, menuShowSent, menuShowTime });
            menuView.DropDownItems.Add("&Clear Log", Resources.ClearScreen, delegate { mLogWindow.Clear(); });

            // Names are matched to profiles by position through the enum's integer value; an enum
            // value of 5 or more would throw IndexOutOfRangeException while the menu is built.
            string[] profileNames = { "Standard", "NCD", "XBee 802.15.4", "XBee ZB", "Terminal" };
            foreach (emProfile profile in Enum.GetValues(typeof(emProfile)))
            {
                ToolStripMenuItem item = new ToolStripMenuItem(profileNames[(int)profile]);
                item.Tag = profile;
                item.Click += delegate(object sender, EventArgs e) { SetProfile((emProfile)((ToolStripMenuItem)sender).Tag); };
                menuProfile.DropDownItems.Add(item);
            }

            ToolStripMenuItem menuZigBee = new ToolStripMenuItem("&ZigBee");
            menuZigBee.DropDownItems.Add("Device &Properties...", Resources.property, delegate
            {
                new frmXBeeDeviceProperty(mCore, mConfig).ShowDialog(this);
            });
            menuZigBee.DropDownItems.Add("&Search Network...", Resources.searchZigBee, delegate
            {
                new frmZigBeeSearch(mCore).ShowDialog(this);
            });

            ToolStripMenuItem menuTools = new ToolStripMenuItem("&Tools");
            menuTools.DropDownItems.Add("&Calculator...", Resources.calculator.ToBitmap(), delegate { ShowCalculator(); });
            // Toggles the server: when none is running this asks for it on, otherwise off.
            menuWebInterface.Click += delegate { SetWebInterface(mWebServer == null); };
            menuTools.DropDownItems.Add(menuWebInterface);

            menuMain.Items.AddRange(new ToolStripItem[] { menuFile, menuLink, menuView, menuProfile, menuZigBee, menuTools });
        }

        #region Link

        void OpenLinkDialog()
        {
            // The dialog starts from the link used last.
            frmLinkData dlg = new frmLinkData(mConfig.QuickLink);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                OpenLink(dlg.LinkData);
            }
        }

        /// <summary>
        /// Opens the link, applies the communication options and keeps it first in the recent links.
        /// </summary>
        internal void OpenLink(LinkData data)
        {
            // Options are applied after Open; if Open throws, none of the steps below run, so the
            // link is neither remembered nor made current.
            mCore.Open(data);
            mCore.SetCommunicationOptions(mConfig.Options);
            mConfig.QuickLinkListData.AddData(data);
            mConfig.QuickLink = data;
            UpdateRecentLinks();
            UpdateStatus();
        }

        /// <summary>
        /// Rebuilds the submenu from scratch, so it always mirrors QuickLinkListData.
        /// </summary>
        void UpdateRecentLinks()
        {
            menuRecentLinks.DropDownItems.Clear();
            QuickLinkList list = new QuickLinkList();
            list.LinkList = mConfig.QuickLinkListData;
            string[] names = list.GetLinkList();
            // Display names from QuickLinkList are paired by index with LinkListData entries, so
            // both must be in the same order.
            for (int i = 0; i < names.Length; i++)
            {
                LinkData data = (LinkData)mConfig.QuickLinkListData.LinkListData[i];
                // data is declared inside the loop body, so each item's closure captures its own
                // LinkData; a single variable declared outside would make every item open the last
                // link.
                menuRecentLinks.DropDownItems.Add(data.Type + ": " + names[i], Resources.quick_connect, delegate { OpenLink(data); });
            }
        }

        void UpdateStatus()
        {
            string status = mCore.GetStatusString();
            // An empty status string is shown as Disconnected.
            lblStatus.Text = status == string.Empty ? LinkStatus.Disconnected.ToString() : status;
            if (mQuickSend != null)
            {
                // Quick-send is enabled only while the core reports a connection.
                mQuickSend.IsSendEnable = mCore.IsConnected;
            }
            UpdateAutoSendButtons();
        }

        #endregion

        #region Log window, profile and view

        /// <summary>
        /// Shows the log window of the profile and, for NCD and XBee 802.15.4, its quick-send panel.
        /// </summary>
        internal void SetProfile(emProfile profile)
        {
            // Stored in the options so the profile is saved with the configuration and restored at
            // the next start.
            mConfig.Options.CurrentProfile = profile;
            foreach (ToolStripMenuItem item in menuProfile.DropDownItems)
            {
                item.Checked = (emProfile)item.Tag == profile;
            }

            // The old panels are removed and disposed before new ones are made. mQuickSend is
            // reset to null so profiles without a quick-send panel leave it null.
            pnlLog.Controls.Clear();
            if (mLogWindow != null)
            {
                mLogWindow.Dispose();
            }
            if (mQuickSend != null)
            {
                mQuickSend.Dispose();
                mQuickSend = null;
            }

            // Standard, Terminal and any other value fall to the default standard log window.
            switch (profile)
            {
                case emProfile.XBee_802_15_4:
                    mLogWindow = new ctlZigBeeLogWindow();
                    mQuickSend = new ctlZigbeeApiQuickSend();
                    break;
                case emProfile.XBee_ZB:
                    mLogWindow = new ctlZBMeshLogWindow();
                    break;
                case emProfile.NCD:
                    mLogWindow = new ctlStandardLogWindow();
                    mQuickSend = new ctlNcdQuickSend();
                    break;
                default:
                    mLogWindow = new ctlStandardLogWindow();
                    break;
            }
            // The configuration is set before the control is added.
            mLogWindow.Config = mConfig;
            mLogWindow.Dock = DockStyle.Fill;
            pnlLog.Controls.Add(mLogWindow);
            if (mQuickSend != null)
            {
                mQuickSend.Config = mConfig;
                // Init runs after Config is set.
                mQuickSend.Init();
                mQuickSend.Dock = DockStyle.Bottom;
                // The new panel gets its own subscription; the old panel and its subscription were
                // disposed above.
                mQuickSend.OnSend += new SendClickHandler(QuickSend_OnSend);
                pnlLog.Controls.Add(mQuickSend);
            }
            // Brings the new quick-send panel's enable state in line with the current connection.
            UpdateStatus();
        }

        void ShowViewStatus()
        {
            foreach (ToolStripMenuItem item in menuViewFormat.DropDownItems)
            {
                item.Checked = (emViewFormat)item.Tag == mConfig.ViewStatus.ViewFormat;
            }
            menuShowSent.Checked = mConfig.ViewStatus.IsShowSendData;
            menuShowTime.Checked = mConfig.ViewStatus.IsShowTime;
        }

        /// <summary>
        /// The text of the log window; safe to call from any thread.
        /// </summary>
        public string GetLogWindowContent()
        {
            // From another thread, Invoke blocks until the UI thread runs this same method, which
            // then takes the direct branch and returns the text.
            if (InvokeRequired)
            {
                return (string)Invoke(new Func<string>(GetLogWindowContent));
            }
            return mLogWindow.GetText();
        }

        #endregion

        #region Sending

        /// <summary>
        /// Sends through the link core; without an open link the user is asked for one.
        /// </summary>
        internal void SendData(CommonData data)
        {
            // Without an open link the user gets a message and nothing is sent; errors thrown
            // while sending are shown in a message box instead of propagating.
            if (mCore.IsClosed)
            {
                MessageBox.Show(this, "Please open a link first.", Text);
                return;
            }
            try
            {
                mCore.SendData(data);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text);
            }
        }

        void QuickSend_OnSend(object sender, SendDataEventArgs e)
        {
            SendData(e.Data);
            // Appended only when the panel's AddToSendDataList option is set, and into whichever
            // send tab is shown.
            if (mQuickSend.AddToSendDataList)
            {
                mSendList.AppendItem(e.Data.Copy());
            }
        }

        /// <summary>
        /// Sends the selected item of the shown send list and, with goNext, selects the next one.
        /// </summary>
        internal void SendSelectedItem(bool goNext)
        {
            // A negative index means there is no single selection, and nothing is sent.
            int index = mSendList.GetSingleSelectedItemIndex();
            if (index < 0)
            {
                return;
            }
            SendData((CommonData)mSendList.DataList.GetItem(index));
            // The selection moves only if a next row exists. Example: with 5 rows and index 4, 4 +
            // 1 < 5 fails, so the last row stays selected even though it was sent.
            if (goNext && index + 1 < mSendListView.Items.Count)
            {
                mSendList.DeselectItems();
                mSendListView.Items[index + 1].Selected = true;
                mSendListView.EnsureVisible(index + 1);
            }
        }

        #endregion

        #region Send list

        /// <summary>
        /// The button starts showing the normal image. Its width is the caption's measured width
        /// plus 14 px and its height is 24 px; a caption measuring 50 px gives a 64×24 button.
        /// </summary>
        static ctlSkinButton CreateSkinButton(string caption, Image normal, Image hover, Image pressed, Image disable, EventHandler click)
        {
            ctlSkinButton button = new ctlSkinButton();
            button.Normal = normal;
            button.Hover = hover;
            button.Pressed = pressed;
            button.Disable = disable;
            button.Image = normal;
            button.Caption = caption;
            button.TextFont = SystemFonts.DefaultFont;
            button.TextColor = SystemColors.ControlText;
            button.BorderStyle = BorderStyle.FixedSingle;
            button.Size = new Size(TextRenderer.MeasureText(caption, SystemFonts.DefaultFont).Width + 14, 24);
            button.Click += click;
            return button;
        }

        static FlowLayoutPanel CreateButtonBar(params Control[] buttons)
        {
            FlowLayoutPanel bar = new FlowLayoutPanel();
            bar.Dock = DockStyle.Top;
            bar.AutoSize = true;
            bar.Controls.AddRange(buttons);
            return bar;
        }

        /// <summary>
        /// Headers and widths are paired by index, so widths needs at least as many entries as
        /// headers. The same view is returned.
        /// </summary>
        static ListView CreateListView(ListView view, string[] headers, int[] widths)
        {
            view.Dock = DockStyle.Fill;
            view.View = View.Details;
            view.FullRowSelect = true;
            view.HideSelection = false;
            for (int i = 0; i < headers.Length; i++)
            {
                view.Columns.Add(headers[i], widths[i]);
            }
            return view;
        }

        TabPage CreateSendListPage()
        {
            TabPage page = new TabPage("Send List");
            CreateListView(mSendListView, CommonData.GetHeaderStrings(), CommonData.GetDefaultColumnWidths());
            // A double click sends without moving the selection.
            mSendListView.DoubleClick += delegate { SendSelectedItem(false); };

            mSendTabs.Dock = DockStyle.Top;
            mSendTabs.Height = 22;
            mSendTabs.CloseButtonNormal = Resources.tab_close_normal;
            mSendTabs.CloseButtonHover = Resources.tab_close_hover;
            mSendTabs.CloseButtonPressed = Resources.tab_close_press;
            mSendTabs.PrevButtonNormal = Resources.tab_prev_normal;
            mSendTabs.PrevButtonHover = Resources.tab_prev_hover;
            mSendTabs.PrevButtonPressed = Resources.tab_prev_press;
            mSendTabs.PrevButtonDisable = Resources.tab_prev_disable;
            mSendTabs.NextButtonNormal = Resources.tab_next_normal;
            mSendTabs.NextButtonHover = Resources.tab_next_hover;
            mSendTabs.NextButtonPressed = Resources.tab_next_press;
            mSendTabs.NextButtonDisable = Resources.tab_next_disable;
            // Tab 0 always holds the configuration's SendDataList. Tab i + 1 holds TabDataList[i],
            // loaded from FileTagList[i]. CloseSendTab, SaveSendList and SaveSendListAs rely on
            // this offset of one.
            mSendTabs.Add("Send List").Data = mConfig.SendDataList;
            for (int i = 0; i < mConfig.FileTagList.Count; i++)
            {
                mSendTabs.Add(Path.GetFileName(mConfig.FileTagList[i].ToString())).Data = mConfig.TabDataList[i];
            }
            // Selected before the handler is subscribed, so the handler does not fire here;
            // ShowSendTab is called explicitly at the end instead.
            mSendTabs.SelectedIndex = 0;
            mSendTabs.OnSelectionChanged += delegate { ShowSendTab(); };
            mSendTabs.OnCloseClicked += delegate(object sender, ctlAlderelTabs.PrivaVanCloseEventArgs e) { CloseSendTab(e.ID); };

            FlowLayoutPanel bar = CreateButtonBar(
                CreateSkinButton("Send Item", Resources.send_item_normal, Resources.send_item_hover, Resources.send_item_press, Resources.send_item_dis, delegate { SendSelectedItem(false); }),
                CreateSkinButton("Send and Go Next", Resources.send_and_go_next_normal, Resources.send_and_go_next_hover, Resources.send_and_go_next_press, Resources.send_and_go_next_dis, delegate { SendSelectedItem(true); }),
                CreateSkinButton("Load", Resources.load_normal, Resources.load_hover, Resources.load_press, Resources.load_dis, delegate { LoadListFileDialog(); }),
                CreateSkinButton("Save", Resources.save_normal, Resources.save_hover, Resources.save_press, Resources.save_dis, delegate { SaveSendList(); }),
                CreateSkinButton("Save As", Resources.save_as_normal, Resources.save_as_hover, Resources.save_as_press, Resources.save_as_dis, delegate { SaveSendListAs(); }),
                CreateSkinButton("Up", Resources.up_normal, Resources.up_hover, Resources.up_press, Resources.up_dis, delegate { mSendList.MoveUp(); }),
                CreateSkinButton("Down", Resources.down_normal, Resources.down_hover, Resources.down_press, Resources.down_dis, delegate { mSendList.MoveDown(); }),
                CreateSkinButton("Copy", Resources.copy_normal, Resources.copy_hover, Resources.copy_press, Resources.copy_dis, delegate { mSendList.Copy(typeof(CommonData)); }),
                CreateSkinButton("Cut", Resources.cut_normal, Resources.cut_hover, Resources.cut_press, Resources.cut_dis, delegate { mSendList.Copy(typeof(CommonData)); mSendList.DeleteItems(); }),
                CreateSkinButton("Paste", Resources.paste_normal, Resources.paste_hover, Resources.paste_press, Resources.paste_dis, delegate { mSendList.Paste(typeof(CommonData)); }),
                CreateSkinButton("Delete", Resources.delete_normal, Resources.delete_hover, Resources.delete_press, Resources.delete_dis, delegate { mSendList.DeleteItem(); }),
                CreateSkinButton("Delete All", Resources.delete_all_normal, Resources.delete_all_hover, Resources.delete_all_press, Resources.delete_all_dis, delegate { mSendList.DeleteAllItems(); }));

            // WinForms docks the last-added control first, so the bar sits at the very top, the
            // tabs under it, and the Fill list view takes the remaining space.
            page.Controls.Add(mSendListView);
            page.Controls.Add(mSendTabs);
            page.Controls.Add(bar);
            ShowSendTab();
            return page;
        }

        void ShowSendTab()
        {
            // A new wrapper is made for each tab switch, and FillList repopulates the shared
            // ListView from the selected tab's list.
            mSendList = new DataListView((BaseList)mSendTabs.SelectedTab.Data, mSendListView);
            mSendList.FillList();
        }

        void LoadListFileDialog()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "List files (*.xml;*.txt;*.hex;*.dec)|*.xml;*.txt;*.hex;*.dec|All files (*.*)|*.*";
            if (dlg.ShowDialog(this) == DialogResult.OK && !LoadListFile(dlg.FileName))
            {
                MessageBox.Show(this, "Can not load " + dlg.FileName, Text);
            }
        }

        /// <summary>
        /// Loads a list file into a tab of its own: .txt, .hex and .dec one item a line, anything
        /// else as XML.
        /// </summary>
        internal bool LoadListFile(string fileName)
        {
            BaseList list = new BaseList();
            // On failure nothing is added, so the configuration lists and the tabs stay in step.
            if (!list.LoadFromFile(fileName))
            {
                return false;
            }
            // The file name and the list are appended together, so index i stays paired with tab i
            // + 1.
            mConfig.FileTagList.Add(fileName);
            mConfig.TabDataList.Add(list);
            mSendTabs.Add(Path.GetFileName(fileName)).Data = list;
            ShowSendTab();
            return true;
        }

        internal void CloseSendTab(int id)
        {
            // Tab id maps to configuration index id − 1. Example: closing the third tab (id 2)
            // removes FileTagList[1] and TabDataList[1].
            mSendTabs.TabPages.Remove(id);
            mConfig.FileTagList.RemoveAt(id - 1);
            mConfig.TabDataList.RemoveAt(id - 1);
            ShowSendTab();
        }

        /// <summary>
        /// The first tab is saved with the settings, a .txt list as text lines, any other list as
        /// XML; a .hex or .dec list asks for an XML file to save to.
        /// </summary>
        internal void SaveSendList()
        {
            // The first tab's list belongs to the configuration, so it is saved by saving the
            // whole configuration.
            int id = mSendTabs.SelectedIndex;
            if (id == 0)
            {
                mConfig.Save();
                return;
            }
            string fileName = mConfig.FileTagList[id - 1].ToString();
            // The extension is lowercased, so ".TXT" also counts as a text list.
            string ext = Path.GetExtension(fileName).ToLower();
            if (ext == ".txt")
            {
                mSendList.DataList.SaveSendDataToTxtFile(fileName);
            }
            else if (ext == ".hex" || ext == ".dec")
            {
                // A .hex or .dec list is not written back in its own format; Save As writes XML
                // and points the tab at the new file.
                SaveSendListAs();
            }
            else
            {
                mSendList.SaveToFile(fileName);
            }
        }

        void SaveSendListAs()
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "XML list (*.xml)|*.xml";
            // Cancelling, or a save that returns false, leaves the tab's caption and stored path
            // unchanged.
            if (dlg.ShowDialog(this) != DialogResult.OK || !mSendList.SaveToFile(dlg.FileName))
            {
                return;
            }
            int id = mSendTabs.SelectedIndex;
            // For the first tab the file is written, but the tab stays tied to the configuration
            // and keeps its caption.
            if (id > 0)
            {
                mConfig.FileTagList[id - 1] = dlg.FileName;
                mSendTabs.SelectedTab.Text = Path.GetFileName(dlg.FileName);
                // Repaints the tab strip so the new caption shows.
                mSendTabs.Invalidate();
            }
        }

        #endregion

        #region Auto-send rules

        TabPage CreateRulePage()
        {
            TabPage page = new TabPage("Auto-Send Rules");
            CreateListView(mRuleListView, BaseRule.GetHeaderStrings(), BaseRule.GetDefaultColumnWidths());
            mRuleListView.CheckBoxes = true;
            mRules = new RuleListView(mConfig.RuleDataList, mRuleListView);
            mRules.FillList();
            // Check-box changes are pushed into the rule list as they happen.
            mRuleListView.ItemChecked += delegate { mRules.UpdateList(); };

            // The auto-send buttons use the same image for all four states.
            btnStart = CreateSkinButton("Start", Resources.play, Resources.play, Resources.play, Resources.play, delegate { StartAutoSend(); });
            btnPause = CreateSkinButton("Pause", Resources.pause, Resources.pause, Resources.pause, Resources.pause, delegate { mCore.PauseAutoSend(); UpdateAutoSendButtons(); });
            btnStop = CreateSkinButton("Stop", Resources.stop, Resources.stop, Resources.stop, Resources.stop, delegate { StopAutoSend(); });
            FlowLayoutPanel bar = CreateButtonBar(
                CreateSkinButton("Load Rules", Resources.load_normal, Resources.load_hover, Resources.load_press, Resources.load_dis, delegate { LoadRulesDialog(); }),
                CreateSkinButton("Save Rules", Resources.save_normal, Resources.save_hover, Resources.save_press, Resources.save_dis, delegate { SaveRulesDialog(); }),
                btnStart, btnPause, btnStop);

            page.Controls.Add(mRuleListView);
            page.Controls.Add(bar);
            return page;
        }

        void LoadRulesDialog()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Rules (*.xml)|*.xml|All files (*.*)|*.*";
            if (dlg.ShowDialog(this) == DialogResult.OK && !LoadRules(dlg.FileName))
            {
                MessageBox.Show(this, "Can not load " + dlg.FileName, Text);
            }
        }

        internal bool LoadRules(string fileName)
        {
            // The view is refilled even when loading fails, so it shows whatever the rule list
            // holds afterwards.
            bool loaded = mRules.LoadFromFile(fileName);
            mRules.FillList();
            return loaded;
        }

        void SaveRulesDialog()
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Rules (*.xml)|*.xml";
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                mRules.SaveToFile(dlg.FileName);
            }
        }

        internal void StartAutoSend()
        {
            // Pushes the view's current state into the rule list before the core starts using it.
            mRules.UpdateList();
            mCore.StartAutoSend();
            UpdateAutoSendButtons();
        }

        internal void StopAutoSend()
        {
            // The core is asked to stop only when it is not already stopped; the buttons are
            // refreshed either way.
            if (mCore.AutoSendStatus != emPlayStatus.stop)
            {
                mCore.StopAutoSend();
            }
            UpdateAutoSendButtons();
        }

        void UpdateAutoSendButtons()
        {
            // Running enables Pause and Stop; stop enables only Start; any other status enables
            // Start and Stop.
            btnStart.Enabled = mCore.AutoSendStatus != emPlayStatus.running;
            btnPause.Enabled = mCore.AutoSendStatus == emPlayStatus.running;
            btnStop.Enabled = mCore.AutoSendStatus != emPlayStatus.stop;
        }

        #endregion

        #region Tools

        internal void ShowCalculator()
        {
            frmCalculator dlg = new frmCalculator(mConfig);
            // The calculator starts from the selected send item when exactly one is selected.
            int index = mSendList.GetSingleSelectedItemIndex();
            if (index >= 0)
            {
                dlg.Data = (CommonData)mSendList.DataList.GetItem(index);
            }
            dlg.ShowDialog(this);
        }

        /// <summary>
        /// Serves the log window to a browser on WebInterfaceOption.Port while on.
        /// </summary>
        internal void SetWebInterface(bool on)
        {
            // Any running server is stopped first, so calling this with true restarts it on the
            // currently configured port.
            if (mWebServer != null)
            {
                mWebServer.Stop();
                mWebServer = null;
            }
            if (on)
            {
                try
                {
                    // If creating or starting the server throws, the field is reset to null so the
                    // menu shows the interface as off.
                    mWebServer = new ALDEREL.SimpleWebServer.WebServer(new ALDEREL.SimpleWebServer.HtmlRequestHandler(this));
                    mWebServer.Start(mConfig.WebInterfaceOption.Port);
                }
                catch (Exception ex)
                {
                    mWebServer = null;
                    MessageBox.Show(this, ex.Message, Text);
                }
            }
            menuWebInterface.Checked = mWebServer != null;
        }

        #endregion

        /// <summary>
        /// Applies the saved bounds before the Load handler restores the splitter from the height
        /// they give.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            ViewStatus view = mConfig.ViewStatus;
            // An empty saved size means no bounds were stored yet, and the default start position
            // and size are kept.
            if (!view.FormSize.IsEmpty)
            {
                StartPosition = FormStartPosition.Manual;
                Bounds = new Rectangle(view.FormPosition, view.FormSize);
                // Only Maximized is restored; a saved Minimized or Normal state opens as Normal.
                WindowState = view.WindowState == FormWindowState.Maximized ? FormWindowState.Maximized : FormWindowState.Normal;
            }
            base.OnLoad(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The base call raises FormClosing first, which stores the splitter height before the
            // save at the end.
            base.OnFormClosing(e);
            ViewStatus view = mConfig.ViewStatus;
            view.WindowState = WindowState;
            // RestoreBounds is used when maximized or minimized, so the saved size and position
            // are those of the normal window.
            Rectangle bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
            view.FormSize = bounds.Size;
            view.FormPosition = bounds.Location;
            // Auto-send, the web server and the link are shut down before the configuration is
            // written.
            StopAutoSend();
            SetWebInterface(false);
            mCore.Close();
            // Column widths are read back from the view into the list so they are part of the
            // save.
            mSendList.UpdateColumnWidth();
            mConfig.Save();
        }
    }
}
