using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZigBeeOp.Properties;
using ZigBeeOp.ZigBee;

namespace ZigBeeOp
{
    /// <summary>
    /// Searches the ZigBee network through the main window's link, in API or AT mode, for ZB or
    /// 802.15.4 firmware, and shows the nodes found as a list, a tree and a diagram.
    /// </summary>
    public class frmZigBeeSearch : Form
    {
        CommOpCore mCore;
        RadioButton rdoAPI = new RadioButton();
        RadioButton rdoAT = new RadioButton();
        RadioButton rdoZB = new RadioButton();
        RadioButton rdo802 = new RadioButton();
        Button btnSearch = new Button();
        internal ListView lvNodes = new ListView();
        internal TreeView tvNodes = new TreeView();
        internal zigbeeDiagram diagram = new zigbeeDiagram();

        List<ZigBeeInfo> mFound = new List<ZigBeeInfo>();
        SearchZigBeeAPI mSearchAPI;
        SearchZigBeeAT mSearchAT;

        /// <summary>
        /// Raised on the UI thread when a search has ended and the views show its result.
        /// </summary>
        internal event EventHandler SearchEnded;

        public frmZigBeeSearch(CommOpCore core)
        {
            mCore = core;
            Text = "Search ZigBee Network";
            ClientSize = new Size(640, 480);
            StartPosition = FormStartPosition.CenterParent;

            Panel top = new Panel();
            top.Dock = DockStyle.Top;
            top.Height = 60;
            GroupBox grpMode = new GroupBox();
            grpMode.Text = "Mode";
            grpMode.SetBounds(8, 2, 160, 52);
            rdoAPI.Text = "API";
            rdoAPI.SetBounds(10, 20, 60, 24);
            rdoAPI.Checked = true;
            rdoAT.Text = "AT";
            rdoAT.SetBounds(80, 20, 60, 24);
            grpMode.Controls.AddRange(new Control[] { rdoAPI, rdoAT });
            GroupBox grpFirmware = new GroupBox();
            grpFirmware.Text = "Firmware";
            grpFirmware.SetBounds(176, 2, 200, 52);
            rdoZB.Text = "ZB";
            rdoZB.SetBounds(10, 20, 60, 24);
            rdoZB.Checked = true;
            rdo802.Text = "802.15.4";
            rdo802.SetBounds(80, 20, 100, 24);
            grpFirmware.Controls.AddRange(new Control[] { rdoZB, rdo802 });
            btnSearch.Text = "Search";
            btnSearch.Image = Resources.ico_zb_search_search;
            btnSearch.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnSearch.SetBounds(390, 18, 100, 30);
            btnSearch.Click += delegate { StartSearch(); };
            top.Controls.AddRange(new Control[] { grpMode, grpFirmware, btnSearch });

            ImageList images = new ImageList();
            images.Images.Add(Resources.ico_zb_search_list);
            images.Images.Add(Resources.ico_zb_search_tree);
            images.Images.Add(Resources.ico_zb_search_diagram);
            TabControl tabs = new TabControl();
            tabs.Dock = DockStyle.Fill;
            tabs.ImageList = images;

            lvNodes.Dock = DockStyle.Fill;
            lvNodes.View = View.Details;
            lvNodes.FullRowSelect = true;
            foreach (string header in new string[] { "Type", "NI", "MY", "SH", "SL", "Parent" })
            {
                lvNodes.Columns.Add(header, 90);
            }
            tvNodes.Dock = DockStyle.Fill;
            Panel pnlDiagram = new Panel();
            pnlDiagram.Dock = DockStyle.Fill;
            pnlDiagram.AutoScroll = true;
            diagram.SetBounds(0, 0, 600, 380);
            pnlDiagram.Controls.Add(diagram);

            tabs.TabPages.Add(CreatePage("List", 0, lvNodes));
            tabs.TabPages.Add(CreatePage("Tree", 1, tvNodes));
            tabs.TabPages.Add(CreatePage("Diagram", 2, pnlDiagram));

            Controls.Add(tabs);
            Controls.Add(top);
            mCore.DataReceived += new DataReceivedEventHandler(OnCommDataReceived);
            FormClosed += delegate
            {
                mCore.DataReceived -= new DataReceivedEventHandler(OnCommDataReceived);
                Stop();
            };
        }

        static TabPage CreatePage(string text, int image, Control content)
        {
            TabPage page = new TabPage(text);
            page.ImageIndex = image;
            page.Controls.Add(content);
            return page;
        }

        internal void SetMode(bool api, bool zb)
        {
            rdoAPI.Checked = api;
            rdoAT.Checked = !api;
            rdoZB.Checked = zb;
            rdo802.Checked = !zb;
        }

        internal void StartSearch()
        {
            if (mCore.IsClosed)
            {
                MessageBox.Show(this, "Please open a link first.", Text);
                return;
            }
            Stop();
            mFound.Clear();
            lvNodes.Items.Clear();
            tvNodes.Nodes.Clear();
            diagram.Clear();
            diagram.Invalidate();
            btnSearch.Enabled = false;

            if (rdoAPI.Checked)
            {
                mSearchAPI = rdoZB.Checked ? new SearchZigBeeAPI(mCore) : new SearchZigBeeAPI_S1(mCore);
                mSearchAPI.OnStatusChange += new EventHandler<XBeeSearchArgs>(OnNodeFound);
                mSearchAPI.OnSearchEnded += new EventHandler(OnSearchEnded);
                mSearchAPI.Start();
            }
            else
            {
                mSearchAT = rdoZB.Checked ? new SearchZigBeeAT(mCore) : new SearchZigBeeAT_S1(mCore);
                mSearchAT.OnStatusChange += new EventHandler<XBeeSearchArgs>(OnNodeFound);
                mSearchAT.OnSearchEnded += new EventHandler(OnSearchEnded);
                mSearchAT.Start();
            }
        }

        void Stop()
        {
            if (mSearchAPI != null)
            {
                mSearchAPI.Stop();
                mSearchAPI = null;
            }
            if (mSearchAT != null)
            {
                mSearchAT.Stop();
                mSearchAT = null;
            }
        }

        void OnCommDataReceived(object sender, DataReceivedEventArgs e)
        {
            SearchZigBeeAPI api = mSearchAPI;
            SearchZigBeeAT at = mSearchAT;
            if (api != null)
            {
                api.OnDataReceived(e.Data);
            }
            if (at != null)
            {
                at.OnDataReceived(e.Data);
            }
        }

        void OnNodeFound(object sender, XBeeSearchArgs e)
        {
            BeginInvoke(new MethodInvoker(delegate
            {
                mFound.Add(e.Info);
                lvNodes.Items.Add(new ListViewItem(new string[] { e.Info.DeviceType, e.Info.NI, e.Info.MY, e.Info.SH, e.Info.SL, e.Info.ParentNetworkAddress }));
            }));
        }

        void OnSearchEnded(object sender, EventArgs e)
        {
            BeginInvoke(new MethodInvoker(delegate
            {
                btnSearch.Enabled = true;
                ZigBeeNode root = ZigBeeNode.CreateNodeTree(mFound.ToArray());
                if (root != null)
                {
                    int column = 0;
                    tvNodes.Nodes.Add(CreateTreeNode(root));
                    AddToDiagram(root, 0, ref column);
                    // Nodes that name no parent in the tree (802.15.4 reports none) stand beside it.
                    foreach (ZigBeeInfo info in mFound)
                    {
                        if (!IsInTree(root, info))
                        {
                            ZigBeeNode node = new ZigBeeNode(info);
                            tvNodes.Nodes.Add(CreateTreeNode(node));
                            AddToDiagram(node, 0, ref column);
                        }
                    }
                    tvNodes.ExpandAll();
                    diagram.Invalidate();
                }
                if (SearchEnded != null)
                {
                    SearchEnded(this, EventArgs.Empty);
                }
            }));
        }

        static bool IsInTree(ZigBeeNode node, ZigBeeInfo info)
        {
            return node.Information == info || (node.Child != null && node.Child.Any(child => IsInTree(child, info)));
        }

        static TreeNode CreateTreeNode(ZigBeeNode node)
        {
            TreeNode treeNode = new TreeNode(node.Type + " " + node.Information.ToString());
            treeNode.Tag = node;
            if (node.Child != null)
            {
                foreach (ZigBeeNode child in node.Child)
                {
                    treeNode.Nodes.Add(CreateTreeNode(child));
                }
            }
            return treeNode;
        }

        /// <summary>
        /// Draws the node at its depth's row, its children in the rows below, each leaf in a column
        /// of its own, and links the node to each child.
        /// </summary>
        ZBNode AddToDiagram(ZigBeeNode node, int depth, ref int column)
        {
            ZBNode entity;
            switch (node.Type)
            {
                case ZigBeeNode.enumNodeType.Coordinator:
                    entity = new ZBCoordinator();
                    break;
                case ZigBeeNode.enumNodeType.Router:
                    entity = new ZBRouter();
                    break;
                default:
                    entity = new ZBEndDevice();
                    break;
            }
            entity.ZigBeeInfo = node.Information;
            int first = column;
            List<ZBNode> children = new List<ZBNode>();
            if (node.Child != null)
            {
                foreach (ZigBeeNode child in node.Child)
                {
                    children.Add(AddToDiagram(child, depth + 1, ref column));
                }
            }
            else
            {
                column++;
            }
            entity.LinkPoint = new Point(70 + (first + column - 1) * 60, 70 + depth * 130);
            diagram.AddZigBeeNode(entity);
            foreach (ZBNode child in children)
            {
                diagram.AddLinks(new Link(entity, child));
            }
            return entity;
        }
    }
}
