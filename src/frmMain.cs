/*
 * Hosts the tool's task views. A tree on the left picks a task, and the right panel of a split
 * container shows one user control for that task, while the toolbar shows only the buttons that
 * act on that control. Each selection disposes the previous view, hides the context buttons,
 * checks the configured database file, then builds the view keyed by the node's Name and records
 * it in currentControl; the button handlers cast that field back to the view type. State is shared
 * through the saved settings and clsGlobals. A successful login reselects the current node so its
 * view is rebuilt, and closing sends a close message to the window handle given at construction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;

namespace licm
{
    /// <summary>
    /// Owns the task tree, the toolbar and the right-hand view panel, and wires every designer
    /// event to the handlers below.
    /// </summary>
    public class frmMain : Form
    {

        /// <summary>
        /// Identifier of the standard Windows close message, posted to hwndParent so that window
        /// closes together with this form.
        /// </summary>
        private const UInt32 WM_CLOSE = 0x0010;

        /// <summary>
        /// Win32 SendMessage import; the call is synchronous and returns only after the target
        /// window has processed the message.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr SendMessage(IntPtr hWnd, UInt32 Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Designer container that owns the ImageList; Dispose releases it with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonExit;
        private System.Windows.Forms.ToolStripButton tsbLIConImpStep1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loginToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView AppTree;
        private System.Windows.Forms.ToolStripButton tsbLIConImpStep2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsOpenSaveLIConToFilefrm;
        private System.Windows.Forms.ToolStripButton tsExportLog;
        private System.Windows.Forms.ToolStripButton tsOpenLIWebPageExpConns;
        private System.Windows.Forms.ToolStripButton tsLIConImpStep3ShowALL;
        private System.Windows.Forms.ToolStripButton tsLIConImpStep3ShowMissingEmails;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripButton tsClearLog;
        private System.Windows.Forms.ToolStripButton tsOpenRSSDefWebPage;
        private System.Windows.Forms.ToolStripButton tsLIUpdatesTimer;
        private System.Windows.Forms.ToolStripButton tsSendMessageByEmails;
        private System.Windows.Forms.ImageList SmallImages;
        private System.Windows.Forms.ToolStripButton tsSendMessageByLIMessaging;
        private System.Windows.Forms.ToolStripButton tsFilter;
        private System.Windows.Forms.ToolStripButton tsResetSelection;
        private System.Windows.Forms.ToolStripButton tsMergeCSV;

        /// <summary>
        /// Handle received by the constructor; both exit paths and FormClosed send it WM_CLOSE.
        /// </summary>
        IntPtr hwndParent;

        /// <summary>
        /// The view last placed in the right panel by AfterSelect. Toolbar handlers cast it to the
        /// view type whose buttons are visible, so a button must only be shown while its matching
        /// view is current.
        /// </summary>
        object currentControl;

        /// <summary>
        /// Releases the designer components only on an explicit dispose, then lets the base form
        /// release its own resources.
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
        /// Designer layout. The tree node Name strings set here are the keys AfterSelect switches
        /// on, so renaming a node's Name changes which view it opens. Nodes named Node0, Node1,
        /// LIConnections and viewandselect have no case of their own and open the welcome view.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Import & Save ", 2, 2);
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Manually Match Emails");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Connections", new System.Windows.Forms.TreeNode[] { treeNode1, treeNode2 });
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("LinkedIn Import Data", new System.Windows.Forms.TreeNode[] { treeNode3 });
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Connections");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Sub Connections (RSS)");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("View & Select", new System.Windows.Forms.TreeNode[] { treeNode5, treeNode6 });
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("LI RSS Network Updates feed");
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("Tools", new System.Windows.Forms.TreeNode[] { treeNode8 });
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("Select DB");
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("Email Settings");
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("LinkedIn Information");
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("Settings", new System.Windows.Forms.TreeNode[] { treeNode10, treeNode11, treeNode12 });
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("Log");
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonExit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbLIConImpStep1 = new System.Windows.Forms.ToolStripButton();
            this.tsbLIConImpStep2 = new System.Windows.Forms.ToolStripButton();
            this.tsOpenSaveLIConToFilefrm = new System.Windows.Forms.ToolStripButton();
            this.tsExportLog = new System.Windows.Forms.ToolStripButton();
            this.tsOpenLIWebPageExpConns = new System.Windows.Forms.ToolStripButton();
            this.tsLIConImpStep3ShowALL = new System.Windows.Forms.ToolStripButton();
            this.tsLIConImpStep3ShowMissingEmails = new System.Windows.Forms.ToolStripButton();
            this.tsClearLog = new System.Windows.Forms.ToolStripButton();
            this.tsOpenRSSDefWebPage = new System.Windows.Forms.ToolStripButton();
            this.tsLIUpdatesTimer = new System.Windows.Forms.ToolStripButton();
            this.tsSendMessageByEmails = new System.Windows.Forms.ToolStripButton();
            this.tsSendMessageByLIMessaging = new System.Windows.Forms.ToolStripButton();
            this.tsFilter = new System.Windows.Forms.ToolStripButton();
            this.tsResetSelection = new System.Windows.Forms.ToolStripButton();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loginToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.AppTree = new System.Windows.Forms.TreeView();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SmallImages = new System.Windows.Forms.ImageList(this.components);
            this.tsMergeCSV = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonExit,
            this.toolStripSeparator1,
            this.tsbLIConImpStep1,
            this.tsbLIConImpStep2,
            this.tsOpenSaveLIConToFilefrm,
            this.tsExportLog,
            this.tsOpenLIWebPageExpConns,
            this.tsLIConImpStep3ShowALL,
            this.tsLIConImpStep3ShowMissingEmails,
            this.tsClearLog,
            this.tsOpenRSSDefWebPage,
            this.tsLIUpdatesTimer,
            this.tsSendMessageByEmails,
            this.tsSendMessageByLIMessaging,
            this.tsFilter,
            this.tsResetSelection,
            this.tsMergeCSV});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(923, 54);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonExit
            // 
            this.toolStripButtonExit.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonExit.Image")));
            this.toolStripButtonExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonExit.Name = "toolStripButtonExit";
            this.toolStripButtonExit.Size = new System.Drawing.Size(36, 51);
            this.toolStripButtonExit.Text = "Exit";
            this.toolStripButtonExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonExit.ToolTipText = "Exit Application";
            this.toolStripButtonExit.Click += new System.EventHandler(this.toolStripButtonExit_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 54);
            // 
            // tsbLIConImpStep1
            // 
            this.tsbLIConImpStep1.Image = licm.Properties.Resources.meeting_attending;
            this.tsbLIConImpStep1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLIConImpStep1.Name = "tsbLIConImpStep1";
            this.tsbLIConImpStep1.Size = new System.Drawing.Size(117, 51);
            this.tsbLIConImpStep1.Text = "Import Connections";
            this.tsbLIConImpStep1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbLIConImpStep1.ToolTipText = "Import Connections using LI API";
            this.tsbLIConImpStep1.Click += new System.EventHandler(this.tsbLIConImpStep1_Click);
            // 
            // tsbLIConImpStep2
            // 
            this.tsbLIConImpStep2.Name = "tsbLIConImpStep2";
            this.tsbLIConImpStep2.Size = new System.Drawing.Size(23, 51);
            // 
            // tsOpenSaveLIConToFilefrm
            // 
            this.tsOpenSaveLIConToFilefrm.Image = licm.Properties.Resources.user_group_new_2;
            this.tsOpenSaveLIConToFilefrm.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsOpenSaveLIConToFilefrm.Name = "tsOpenSaveLIConToFilefrm";
            this.tsOpenSaveLIConToFilefrm.Size = new System.Drawing.Size(99, 51);
            this.tsOpenSaveLIConToFilefrm.Text = "Save Emails 2 DB";
            this.tsOpenSaveLIConToFilefrm.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsOpenSaveLIConToFilefrm.ToolTipText = "Open the Save To LICM DB Window";
            this.tsOpenSaveLIConToFilefrm.Click += new System.EventHandler(this.tsOpenSaveLIConToFilefrm_Click);
            // 
            // tsExportLog
            // 
            this.tsExportLog.Image = licm.Properties.Resources.mail_mark_task;
            this.tsExportLog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsExportLog.Name = "tsExportLog";
            this.tsExportLog.Size = new System.Drawing.Size(88, 51);
            this.tsExportLog.Text = "Save Log 2 File";
            this.tsExportLog.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsExportLog.ToolTipText = "Export the Log to a file";
            this.tsExportLog.Click += new System.EventHandler(this.tsExportLog_Click);
            // 
            // tsOpenLIWebPageExpConns
            // 
            this.tsOpenLIWebPageExpConns.Image = licm.Properties.Resources.webexport;
            this.tsOpenLIWebPageExpConns.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsOpenLIWebPageExpConns.Name = "tsOpenLIWebPageExpConns";
            this.tsOpenLIWebPageExpConns.Size = new System.Drawing.Size(81, 51);
            this.tsOpenLIWebPageExpConns.Text = "LI Create CSV";
            this.tsOpenLIWebPageExpConns.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsOpenLIWebPageExpConns.ToolTipText = "Open LinkedIn Web Page for Exporting Connections to CSV file";
            this.tsOpenLIWebPageExpConns.Click += new System.EventHandler(this.tsOpenLIWebPageExpConns_Click);
            // 
            // tsLIConImpStep3ShowALL
            // 
            this.tsLIConImpStep3ShowALL.Image = licm.Properties.Resources.view_sort_descending;
            this.tsLIConImpStep3ShowALL.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsLIConImpStep3ShowALL.Name = "tsLIConImpStep3ShowALL";
            this.tsLIConImpStep3ShowALL.Size = new System.Drawing.Size(57, 51);
            this.tsLIConImpStep3ShowALL.Text = "Show All";
            this.tsLIConImpStep3ShowALL.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsLIConImpStep3ShowALL.ToolTipText = "Show all conections";
            this.tsLIConImpStep3ShowALL.Click += new System.EventHandler(this.tsLIConImpStep3ShowALL_Click);
            // 
            // tsLIConImpStep3ShowMissingEmails
            // 
            this.tsLIConImpStep3ShowMissingEmails.Image = licm.Properties.Resources.mail_mark_important_2;
            this.tsLIConImpStep3ShowMissingEmails.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsLIConImpStep3ShowMissingEmails.Name = "tsLIConImpStep3ShowMissingEmails";
            this.tsLIConImpStep3ShowMissingEmails.Size = new System.Drawing.Size(115, 51);
            this.tsLIConImpStep3ShowMissingEmails.Text = "Missing Emails only";
            this.tsLIConImpStep3ShowMissingEmails.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsLIConImpStep3ShowMissingEmails.ToolTipText = "Show connections with missing Emails";
            this.tsLIConImpStep3ShowMissingEmails.Click += new System.EventHandler(this.tsLIConImpStep3ShowMissingEmails_Click);
            // 
            // tsClearLog
            // 
            this.tsClearLog.Image = ((System.Drawing.Image)(resources.GetObject("tsClearLog.Image")));
            this.tsClearLog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsClearLog.Name = "tsClearLog";
            this.tsClearLog.Size = new System.Drawing.Size(61, 51);
            this.tsClearLog.Text = "Clear Log";
            this.tsClearLog.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsClearLog.Click += new System.EventHandler(this.tsClearLog_Click);
            // 
            // tsOpenRSSDefWebPage
            // 
            this.tsOpenRSSDefWebPage.Image = ((System.Drawing.Image)(resources.GetObject("tsOpenRSSDefWebPage.Image")));
            this.tsOpenRSSDefWebPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsOpenRSSDefWebPage.Name = "tsOpenRSSDefWebPage";
            this.tsOpenRSSDefWebPage.Size = new System.Drawing.Size(56, 51);
            this.tsOpenRSSDefWebPage.Text = "RSS Defs";
            this.tsOpenRSSDefWebPage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsOpenRSSDefWebPage.ToolTipText = "Open your LinkedIn RSS Definitions web page";
            this.tsOpenRSSDefWebPage.Click += new System.EventHandler(this.tsOpenRSSDefWebPage_Click);
            // 
            // tsLIUpdatesTimer
            // 
            this.tsLIUpdatesTimer.Image = ((System.Drawing.Image)(resources.GetObject("tsLIUpdatesTimer.Image")));
            this.tsLIUpdatesTimer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsLIUpdatesTimer.Name = "tsLIUpdatesTimer";
            this.tsLIUpdatesTimer.Size = new System.Drawing.Size(79, 51);
            this.tsLIUpdatesTimer.Text = "LI Upd Timer";
            this.tsLIUpdatesTimer.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsLIUpdatesTimer.Click += new System.EventHandler(this.tsLIUpdatesTimer_Click);
            // 
            // tsSendMessageByEmails
            // 
            this.tsSendMessageByEmails.Image = ((System.Drawing.Image)(resources.GetObject("tsSendMessageByEmails.Image")));
            this.tsSendMessageByEmails.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSendMessageByEmails.Name = "tsSendMessageByEmails";
            this.tsSendMessageByEmails.Size = new System.Drawing.Size(139, 51);
            this.tsSendMessageByEmails.Text = "Send Message By Emails";
            this.tsSendMessageByEmails.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsSendMessageByEmails.Click += new System.EventHandler(this.tsSendMessageByEmails_Click);
            // 
            // tsSendMessageByLIMessaging
            // 
            this.tsSendMessageByLIMessaging.Image = ((System.Drawing.Image)(resources.GetObject("tsSendMessageByLIMessaging.Image")));
            this.tsSendMessageByLIMessaging.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSendMessageByLIMessaging.Name = "tsSendMessageByLIMessaging";
            this.tsSendMessageByLIMessaging.Size = new System.Drawing.Size(174, 51);
            this.tsSendMessageByLIMessaging.Text = "Send Message By LI Messaging";
            this.tsSendMessageByLIMessaging.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsSendMessageByLIMessaging.Click += new System.EventHandler(this.tsSendMessageByLIMessaging_Click);
            // 
            // tsFilter
            // 
            this.tsFilter.Image = ((System.Drawing.Image)(resources.GetObject("tsFilter.Image")));
            this.tsFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsFilter.Name = "tsFilter";
            this.tsFilter.Size = new System.Drawing.Size(69, 51);
            this.tsFilter.Text = "Open Filter";
            this.tsFilter.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsFilter.Click += new System.EventHandler(this.tsFilter_Click);
            // 
            // tsResetSelection
            // 
            this.tsResetSelection.Image = ((System.Drawing.Image)(resources.GetObject("tsResetSelection.Image")));
            this.tsResetSelection.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsResetSelection.Name = "tsResetSelection";
            this.tsResetSelection.Size = new System.Drawing.Size(90, 51);
            this.tsResetSelection.Text = "Reset Selection";
            this.tsResetSelection.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsResetSelection.Click += new System.EventHandler(this.tsResetSelection_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem,
            this.loginToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(923, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // loginToolStripMenuItem
            // 
            this.loginToolStripMenuItem.Name = "loginToolStripMenuItem";
            this.loginToolStripMenuItem.Size = new System.Drawing.Size(288, 20);
            this.loginToolStripMenuItem.Text = "Login (Please wait. This window takes time to load)";
            this.loginToolStripMenuItem.Click += new System.EventHandler(this.loginToolStripMenuItem_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 78);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.AppTree);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Resize += new System.EventHandler(this.splitContainer1_Panel2_Resize);
            this.splitContainer1.Size = new System.Drawing.Size(923, 387);
            this.splitContainer1.SplitterDistance = 251;
            this.splitContainer1.TabIndex = 2;
            // 
            // AppTree
            // 
            this.AppTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AppTree.Location = new System.Drawing.Point(3, 4);
            this.AppTree.Name = "AppTree";
            treeNode1.ImageIndex = 2;
            treeNode1.Name = "LIConStep1";
            treeNode1.SelectedImageIndex = 2;
            treeNode1.Text = "Import & Save ";
            treeNode2.ImageIndex = 6;
            treeNode2.Name = "LIConStep3";
            treeNode2.Text = "Manually Match Emails";
            treeNode3.ImageIndex = 9;
            treeNode3.Name = "LIConnections";
            treeNode3.Text = "Connections";
            treeNode4.ImageIndex = 22;
            treeNode4.Name = "Node0";
            treeNode4.Text = "LinkedIn Import Data";
            treeNode5.ImageIndex = 6;
            treeNode5.Name = "viewselectConnections";
            treeNode5.Text = "Connections";
            treeNode6.Name = "viewselectSubConnections";
            treeNode6.Text = "Sub Connections (RSS)";
            treeNode7.ImageIndex = 29;
            treeNode7.Name = "viewandselect";
            treeNode7.Text = "View & Select";
            treeNode8.Name = "liRSSFeed";
            treeNode8.Text = "LI RSS Network Updates feed";
            treeNode9.ImageIndex = 5;
            treeNode9.Name = "Node0";
            treeNode9.Text = "Tools";
            treeNode10.ImageIndex = 32;
            treeNode10.Name = "SelectDB";
            treeNode10.Text = "Select DB";
            treeNode11.Name = "EmailSettings";
            treeNode11.Text = "Email Settings";
            treeNode12.Name = "LinkedInInformation";
            treeNode12.Text = "LinkedIn Information";
            treeNode13.Name = "Node1";
            treeNode13.Text = "Settings";
            treeNode14.ImageIndex = 12;
            treeNode14.Name = "Log";
            treeNode14.Text = "Log";
            this.AppTree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode4,
            treeNode7,
            treeNode9,
            treeNode13,
            treeNode14});
            this.AppTree.Size = new System.Drawing.Size(245, 380);
            this.AppTree.TabIndex = 0;
            this.AppTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.AppTree_AfterSelect);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // SmallImages
            // 
            this.SmallImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.SmallImages.ImageSize = new System.Drawing.Size(16, 16);
            this.SmallImages.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tsMergeCSV
            // 
            this.tsMergeCSV.Image = ((System.Drawing.Image)(resources.GetObject("tsMergeCSV.Image")));
            this.tsMergeCSV.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsMergeCSV.Name = "tsMergeCSV";
            this.tsMergeCSV.Size = new System.Drawing.Size(69, 51);
            this.tsMergeCSV.Text = "Merge CSV";
            this.tsMergeCSV.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsMergeCSV.Click += new System.EventHandler(this.tsMergeCSV_Click);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(923, 465);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmMain";
            this.Text = "LICM ";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Resize += new System.EventHandler(this.frmMain_Resize);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }


        /// <summary>
        /// The parent handle is stored before the controls are built, so every close path has it.
        /// </summary>
        public frmMain(IntPtr hwnd)
        {
            hwndParent = hwnd;
            InitializeComponent();
        }

        /// <summary>
        /// Prepares the first screen and the database path. With no saved path, or a path whose
        /// file is missing, it falls back to LICMDB.mdb beside the executable and persists that
        /// choice.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            this.Text = "LICM" + Application.ProductVersion;
            AppTree.ExpandAll();
            hideTSbuttons();
            loadWelcome();

            // Empty and missing paths are treated alike, so a stale setting pointing at a deleted
            // file also triggers the fallback.
            if (licm.Properties.Settings.Default.DBLocation.Length == 0 || !File.Exists(licm.Properties.Settings.Default.DBLocation))
            {
                if (File.Exists(Application.StartupPath + "/LICMDB.mdb"))
                {
                    licm.Properties.Settings.Default.DBLocation = Application.StartupPath + "/LICMDB.mdb";
                    licm.Properties.Settings.Default.Save();
                    MessageBox.Show("Using the LICMDB.mdb at: " + Application.StartupPath + " as database. If you want to change the DB, use the Tools >> Select DB.");
                }
            }
            // Built from whatever the setting holds, even when no file was found; AfterSelect then
            // keeps every view except Select DB closed until a valid file is chosen.
            clsGlobals.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + licm.Properties.Settings.Default.DBLocation;
        }


        /// <summary>
        /// Ends the message loop, then closes the parent window through its handle.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
            SendMessage(hwndParent, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Makes sure stored credentials exist, logs in through clsAPIUtils, and on success
        /// rebuilds the current view.
        /// </summary>
        private void loginToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Either stored value being empty opens the login dialog modally; it is disposed
            // afterwards because a dialog shown with ShowDialog is not disposed when it closes.
            if (licm.Properties.Settings.Default.LIPassword.Length < 1 || licm.Properties.Settings.Default.LIUserId.Length < 1)
            {
                frmLogin frmLogin = new frmLogin();
                frmLogin.ShowDialog();
                frmLogin.Dispose();
            }
            // Checked again because the dialog can close without saving both values.
            if (licm.Properties.Settings.Default.LIPassword.Length < 1 || licm.Properties.Settings.Default.LIUserId.Length < 1)
            {
                MessageBox.Show("LinkedIn details are not complete. Please try to Login again and this time save the Id and Password.");
                return;
            }
            // On failure the menu item stays enabled and the error text from clsAPIUtils is shown,
            // so the user can retry.
            clsAPIUtils apiu = new clsAPIUtils();
            if (apiu.LoginToLinkedIn())
            {
                loginToolStripMenuItem.Text = "Logged in";
                loginToolStripMenuItem.Enabled = false;
                this.Text = "Hello " + apiu.MyFirstName + " welcome to LICM" + Application.ProductVersion;
                // Moving the selection to the first node and back raises AfterSelect for the
                // original node again, so a view that needed the login is rebuilt now that it has
                // succeeded.
                TreeNode tn = AppTree.SelectedNode;
                AppTree.SelectedNode = AppTree.Nodes[0];
                AppTree.SelectedNode = tn;
                
            }
            else
            {
                MessageBox.Show("Could not complete the Login. Reason: " + apiu.ErrorMsg + ".  Try again.");
            }
        }

        /// <summary>
        /// Swaps the right-hand view whenever the tree selection changes. Order matters: the old
        /// view and buttons go first, the database gate runs next, then one view is built, and
        /// finally currentControl and the size are set from whatever the panel then holds.
        /// </summary>
        private void AppTree_AfterSelect(object sender, TreeViewEventArgs e)
        {

            // Only the first child is disposed, since every path below adds at most one view to
            // the panel.
            if (splitContainer1.Panel2.Controls.Count > 0)
            {
                splitContainer1.Panel2.Controls[0].Dispose();
            }
            splitContainer1.Panel2.Controls.Clear();
            hideTSbuttons();

            // Select DB is the only node exempt from the database check, so the user can always
            // reach it to repair a missing or empty path. Any other node returns here with an
            // empty panel.
            if (!(e.Node.Name.Equals("SelectDB")))
            {
                if (licm.Properties.Settings.Default.DBLocation.Length == 0 || !File.Exists(licm.Properties.Settings.Default.DBLocation))
                {
                    MessageBox.Show("Please use the Select DB option to select a valid DB.");
                    return;
                }
            }

            // Cases that need a login call requiresLogin, which can re-enter this handler through
            // the login's reselection before the outer call continues.
            switch (e.Node.Name)
            {
                case "LIConStep1":
                    requiresLogin();
                    // A login started here reselects this node, and that inner AfterSelect has
                    // already added the view.
                    if (splitContainer1.Panel2.Controls.Count > 0)
                    {
                        break;
                    }
                    ucLIConImpFirstStep ucLIConImpFirstStep = new ucLIConImpFirstStep();
                    splitContainer1.Panel2.Controls.Add(ucLIConImpFirstStep);
                    tsbLIConImpStep1.Visible = true;
                    tsOpenLIWebPageExpConns.Visible = true;
                    break;

                // The third-step view gets the save, show-all, missing-emails, export-page and
                // merge buttons; their handlers all cast currentControl to ucLIConImpThirdStep.
                case "LIConStep3":
                    tsOpenSaveLIConToFilefrm.Visible = true;
                    tsLIConImpStep3ShowALL.Visible = true;
                    tsLIConImpStep3ShowMissingEmails.Visible = true;
                    tsOpenLIWebPageExpConns.Visible = true;
                    tsMergeCSV.Visible = true;
                    ucLIConImpThirdStep ucLIConImpThirdStep = new ucLIConImpThirdStep();
                    splitContainer1.Panel2.Controls.Add(ucLIConImpThirdStep);
                    break;
                    
                case "Log":
                    tsExportLog.Visible = true;
                    tsClearLog.Visible = true;
                    ucLILog liLog = new ucLILog();
                    splitContainer1.Panel2.Controls.Add(liLog);
                    break;

                case "viewselectConnections":
                    // The e-mail sending button appears only when an SMTP server is set, while
                    // LinkedIn messaging, filter and reset are always offered with this view.
                    if (licm.Properties.Settings.Default.SMTPServer.Length > 0)
                    {
                        tsSendMessageByEmails.Visible = true;
                    }
                    tsSendMessageByLIMessaging.Visible = true;
                    tsFilter.Visible = true;
                    tsResetSelection.Visible = true;
                    ucViewSelectConnections viewSelectConnectionsUC = new ucViewSelectConnections();
                    splitContainer1.Panel2.Controls.Add(viewSelectConnectionsUC);
                    break;
                    
                // This view shows no toolbar buttons of its own.
                case "viewselectSubConnections":
                    ucSubConnectionsView subConnectionsViewUC = new ucSubConnectionsView();
                    splitContainer1.Panel2.Controls.Add(subConnectionsViewUC);
                    break;

                // Opens the file picker and adds no view, so the panel stays empty and
                // currentControl is left as it was.
                case "SelectDB":
                    SelectLICMDB();
                    break;

                // Like the import step, this returns without a second view when the login's
                // reselection has already built the RSS view.
                case "liRSSFeed":
                    requiresLogin();
                    if (splitContainer1.Panel2.Controls.Count > 0)
                    {
                        break;
                    }
                    tsOpenRSSDefWebPage.Visible = true;
                    tsLIUpdatesTimer.Visible = true;
                    ucLIRSSFeedURL liRssfeedUC = new ucLIRSSFeedURL();
                    splitContainer1.Panel2.Controls.Add(liRssfeedUC);
                    break;
                    
                case "EmailSettings":
                    ucEmailSettings emailSettingsUC = new ucEmailSettings();
                    splitContainer1.Panel2.Controls.Add(emailSettingsUC);
                    break;

                case "LinkedInInformation":
                    ucLinkedInInformation linkedInInfoUC = new ucLinkedInInformation();
                    splitContainer1.Panel2.Controls.Add(linkedInInfoUC);
                    break;
                    
                // Group nodes and any unlisted Name fall through to the welcome text that fits the
                // current import progress.
                default:
                    loadWelcome();
                    break;
            }
            // currentControl changes only when a view was added, so an early return or Select DB
            // keeps the previous value.
            if (splitContainer1.Panel2.Controls.Count > 0)
            {
                currentControl = splitContainer1.Panel2.Controls[0];
                // Anchoring to Left and Top stops the panel from stretching the view by itself;
                // the two Resize handlers size it instead. With a 668 by 387 panel the view
                // becomes 658 by 377, leaving a 10-pixel margin.
                splitContainer1.Panel2.Controls[0].Anchor = AnchorStyles.Left | AnchorStyles.Top;
                splitContainer1.Panel2.Controls[0].Size = new Size(splitContainer1.Panel2.Width - 10, splitContainer1.Panel2.Height - 10);
            }
        }

        /// <summary>
        /// Applies the same panel-minus-10 sizing to the current view when the form resizes.
        /// </summary>
        private void frmMain_Resize(object sender, EventArgs e)
        {
            if (splitContainer1.Panel2.Controls.Count > 0)
            {
                splitContainer1.Panel2.Controls[0].Size = new Size(splitContainer1.Panel2.Width - 10, splitContainer1.Panel2.Height - 10);
            }
        }

        /// <summary>
        /// Same sizing when only the right panel changes, for example when the splitter is dragged.
        /// </summary>
        private void splitContainer1_Panel2_Resize(object sender, EventArgs e)
        {
            if (splitContainer1.Panel2.Controls.Count > 0)
            {
                splitContainer1.Panel2.Controls[0].Size = new Size(splitContainer1.Panel2.Width - 10, splitContainer1.Panel2.Height - 10);
            }
        }

        /// <summary>
        /// Visible only with the first-step view, so the cast matches the control AfterSelect
        /// stored.
        /// </summary>
        private void tsbLIConImpStep1_Click(object sender, EventArgs e)
        {
            ucLIConImpFirstStep thisUC = (ucLIConImpFirstStep)currentControl;
            thisUC.dlLIConImpFirstStep1Exec();
        }

        /// <summary>
        /// Closes the parent window whenever this form closes, whichever path closed it.
        /// </summary>
        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            SendMessage(hwndParent, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Same behaviour as the Exit menu item.
        /// </summary>
        private void toolStripButtonExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
            SendMessage(hwndParent, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Hides every context button (the Exit button stays), so that after a selection only the
        /// set chosen by the node's case is visible.
        /// </summary>
        private void hideTSbuttons()
        {
            tsbLIConImpStep1.Visible = false;
            tsbLIConImpStep2.Visible = false;
            tsExportLog.Visible = false;
            tsOpenLIWebPageExpConns.Visible = false;
            tsLIConImpStep3ShowALL.Visible = false;
            tsLIConImpStep3ShowMissingEmails.Visible = false;
            tsOpenSaveLIConToFilefrm.Visible = false;
            tsClearLog.Visible = false;
            tsOpenRSSDefWebPage.Visible = false;
            tsLIUpdatesTimer.Visible = false;
            tsSendMessageByEmails.Visible = false;
            tsSendMessageByLIMessaging.Visible = false;
            tsFilter.Visible = false;
            tsResetSelection.Visible = false;
            tsMergeCSV.Visible = false;
        }

        /// <summary>
        /// Chooses the welcome text from two flags: whether connections are loaded and whether the
        /// CSV table is set. It adds the view without clearing the panel, so callers must pass in
        /// an empty panel; Load and AfterSelect both do.
        /// </summary>
        private void loadWelcome()
        {
            string welMessage = "";
            // Three independent tests: no connections and no CSV gives the introduction,
            // connections without CSV gives the first-step text, and both give the second-step
            // text. No connections with the CSV flag set matches none, and the view gets an empty
            // message.
            if (clsGlobals.liConnections.Count == 0 && !clsGlobals.csvTableSet)
            {
                welMessage = "Welcome. The LICM Import allows you to import LI Connections using the LI API." + Environment.NewLine + Environment.NewLine +
                    "First - you have to Login and then you can start the process." + Environment.NewLine + Environment.NewLine +
                    "Because the LI API provide all the connections data BUT NOT the connection Email address, we have to get the Email from another LI facility - the LI Connections Export" + Environment.NewLine + Environment.NewLine +
                    "In the first step - we import the connections data using the API." + Environment.NewLine +
                    "In the second step - we import the LI exported connections CSV file." + Environment.NewLine + Environment.NewLine +
                    "Before importing the CSV in the second step you have to use the LI EXport Connections to export to CSV. You MUST select an export of type Microsoft Outlook." + Environment.NewLine + Environment.NewLine +
                    "In the third step tou can see the result of merging the 2 files." + Environment.NewLine +
                    "The merge may not work for members that have special or international characters in their name fields." + Environment.NewLine +
                    "In that case you will be notified how many connections could not be matched with an Email.You can still correct this by going through the CSV file and doing a match. Check our Match utility." + Environment.NewLine + Environment.NewLine +
                    "For support - visit the LICM yahoo forum.";    
            }
            if (clsGlobals.liConnections.Count > 0 && !clsGlobals.csvTableSet)
            {
                welMessage = "You have completed the first step." + Environment.NewLine + Environment.NewLine +
                    "Because the LI API provide all the connections data BUT NOT the connection Email address, we have to get the Email from another LI facility - the LI Connections Export." + Environment.NewLine + Environment.NewLine +
                    "In the first step - we import the connections data using the API." + Environment.NewLine +
                    "In the second step - we import the LI exported connections CSV file." + Environment.NewLine + Environment.NewLine +
                    "Before importing the CSV in the second step you have to use the LI EXport Connections to export to CSV. You MUST select an export of type Microsoft Outlook." + Environment.NewLine + Environment.NewLine +
                    "In the third step tou can see the result of merging the 2 files." + Environment.NewLine + Environment.NewLine +
                    "The merge may not work for members that have special or international characters in their name fields." + Environment.NewLine +
                    "In that case you will be notified how many connections could not be matched with an Email.You can still correct this by going through the CSV file and doing a match. Check our Match utility." + Environment.NewLine + Environment.NewLine +
                    "For support - visit the LICM yahoo forum.";
            }
            if (clsGlobals.liConnections.Count > 0 && clsGlobals.csvTableSet)
            {
                welMessage = "You have completed the second step." + Environment.NewLine + Environment.NewLine +
                    "Because the LI API provide all the connections data BUT NOT the connection Email address, we have to get the Email from another LI facility - the LI Connections Export." + Environment.NewLine + Environment.NewLine +
                    "In the first step - we import the connections data using the API." + Environment.NewLine +
                    "In the second step - we import the LI exported connections CSV file." + Environment.NewLine + Environment.NewLine +
                    "Before importing the CSV in the second step you have to use the LI EXport Connections to export to CSV. You MUST select an export of type Microsoft Outlook." + Environment.NewLine + Environment.NewLine +
                    "In the third step tou can see the result of merging the 2 files." + Environment.NewLine + Environment.NewLine +
                    "The merge may not work for members that have special or international characters in their name fields." + Environment.NewLine +
                    "In that case you will be notified how many connections could not be matched with an Email.You can still correct this by going through the CSV file and doing a match. Check our Match utility." + Environment.NewLine + Environment.NewLine +
                    "For support - visit the LICM yahoo forum."; 
            }
            
            // The message is passed through the constructor, so an open welcome view does not
            // change when the flags change later.
            ucLICMWelcome ucLICMWelcome = new ucLICMWelcome(welMessage);
            splitContainer1.Panel2.Controls.Add(ucLICMWelcome);
            splitContainer1.Panel2.Controls[0].Size = new Size(splitContainer1.Panel2.Width - 10, splitContainer1.Panel2.Height - 10);
        }

        /// <summary>
        /// Visible only with the third-step view; it asks that view to write the matched emails to
        /// the database.
        /// </summary>
        private void tsOpenSaveLIConToFilefrm_Click(object sender, EventArgs e)
        {
            ucLIConImpThirdStep thisUC = (ucLIConImpThirdStep)currentControl;
            thisUC.UpdateEmailsToDB();
        }

        /// <summary>
        /// The log export dialog is modal and disposed once it closes.
        /// </summary>
        private void tsExportLog_Click(object sender, EventArgs e)
        {
            frmExportLog frmExportLog = new frmExportLog();
            frmExportLog.ShowDialog();
            frmExportLog.Dispose();
        }

        /// <summary>
        /// Opens the connections export page; StartURL returns problem text, and any non-empty
        /// result is shown to the user.
        /// </summary>
        private void tsOpenLIWebPageExpConns_Click(object sender, EventArgs e)
        {
            string startRes = clsUtils.StartURL("http://www.linkedin.com/addressBookExport?outputType=microsoft_outlook");
            if (startRes.Length > 0)
            {
                MessageBox.Show("Had a problem opening: " + startRes);
            }
        }

        /// <summary>
        /// Asks the third-step view to list every connection.
        /// </summary>
        private void tsLIConImpStep3ShowALL_Click(object sender, EventArgs e)
        {
            ucLIConImpThirdStep thisUC = (ucLIConImpThirdStep)currentControl;
            thisUC.dlLIConImpThirdStepShowAll();
        }

        /// <summary>
        /// Asks the third-step view to list only connections that still lack an email.
        /// </summary>
        private void tsLIConImpStep3ShowMissingEmails_Click(object sender, EventArgs e)
        {
            ucLIConImpThirdStep thisUC = (ucLIConImpThirdStep)currentControl;
            thisUC.dlLIConImpThirdStepShowMissingEmails();
        }

        /// <summary>
        /// Lets the user pick an .mdb file and stores it as the database path.
        /// </summary>
        private void SelectLICMDB()
        {
            // The picker starts on the saved path, so cancelling or confirming leaves that path
            // unchanged.
            openFileDialog1.FileName = licm.Properties.Settings.Default.DBLocation;
            openFileDialog1.Title = "Please select the LICM DB";
            openFileDialog1.Filter = "*.mdb|*.mdb";
            // The designer leaves "openFileDialog1" as the initial file name, and a name still
            // holding it counts as no selection. Cancelling keeps the stored path as it is.
            if (openFileDialog1.ShowDialog() == DialogResult.OK && !openFileDialog1.FileName.Contains("openFileDialog1"))
            {
                // The path and the connection string are saved before the test, so a file that
                // fails the test is still kept, as the failure message tells the user.
                licm.Properties.Settings.Default.DBLocation = openFileDialog1.FileName;
                licm.Properties.Settings.Default.Save();
                clsGlobals.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + licm.Properties.Settings.Default.DBLocation;
                clsDATAUtils dau = new clsDATAUtils();
                // clsDATAUtils opens the new connection string; ErrorMsg carries the reason for a
                // failure.
                if (dau.TestDB())
                {
                    MessageBox.Show("Selected DB was tested successfuly and saved.");
                }
                else
                {
                    MessageBox.Show("Selected DB was saved - BUT it failed the DB test. Reason: " + dau.ErrorMsg + ". Please check that you have the authority to save to the MDB and/or that the file is not damaged");
                }
            }
        }

        /// <summary>
        /// Asks for confirmation, and cancelling leaves the log untouched.
        /// </summary>
        private void tsClearLog_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("You requested to clear the content of the Log. Press OK to continue", "Clear Log", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            // Clears the shared log list. Selecting the first node then replaces the log view with
            // the welcome view through AfterSelect.
            clsGlobals.liLog.Clear();
            AppTree.SelectedNode = AppTree.Nodes[0];
        }

        /// <summary>
        /// Opens the RSS definitions page and reports any problem text from StartURL.
        /// </summary>
        private void tsOpenRSSDefWebPage_Click(object sender, EventArgs e)
        {
            string startRes = clsUtils.StartURL("http://www.linkedin.com/rssAdmin?display=");
            if (startRes.Length > 0)
            {
                MessageBox.Show("Had a problem opening: " + startRes);
            }
        }

        /// <summary>
        /// Keeps a single timer window. An open one is brought forward and shown instead of
        /// creating a second.
        /// </summary>
        private void tsLIUpdatesTimer_Click(object sender, EventArgs e)
        {
            // Application.OpenForms is searched by type, so a hidden timer window is found too and
            // made visible again.
            foreach (Form f in Application.OpenForms)
            {
                if (f is frmLIUpdatesTimer)
                {
                    f.TopMost = true;
                    f.Visible = true;
                    return;
                }
            }
            // Shown modelessly, so it keeps running beside the main form.
            frmLIUpdatesTimer frmLIUpdatesTimer = new frmLIUpdatesTimer();
            frmLIUpdatesTimer.Show();
        }

        /// <summary>
        /// Visible only with the connections view when an SMTP server is set; the sender and event
        /// args are passed on to that view.
        /// </summary>
        private void tsSendMessageByEmails_Click(object sender, EventArgs e)
        {
            ucViewSelectConnections thisUC = (ucViewSelectConnections)currentControl;
            thisUC.OpenSendAMessageByEmail(sender, e);
        }

        /// <summary>
        /// A login is attempted first, since messaging goes through the LinkedIn API rather than
        /// SMTP.
        /// </summary>
        private void tsSendMessageByLIMessaging_Click(object sender, EventArgs e)
        {
            requiresLogin();
            ucViewSelectConnections thisUC = (ucViewSelectConnections)currentControl;
            thisUC.OpenSendLIMessage(sender, e);
        }

        /// <summary>
        /// Opens the connections view's filter.
        /// </summary>
        private void tsFilter_Click(object sender, EventArgs e)
        {
            ucViewSelectConnections thisUC = (ucViewSelectConnections)currentControl;
            thisUC.Locate();
        }

        /// <summary>
        /// Clears the selection in the connections view.
        /// </summary>
        private void tsResetSelection_Click(object sender, EventArgs e)
        {
            ucViewSelectConnections thisUC = (ucViewSelectConnections)currentControl;
            thisUC.ResetSelection();
        }

        /// <summary>
        /// Ensures an API login before a task that needs it. True means a token already existed or
        /// credentials were present and a login was attempted. False means the user left
        /// credentials incomplete.
        /// </summary>
        private bool requiresLogin()
        {
            // An existing access token skips both the dialog and the login.
            if (string.IsNullOrEmpty(clsLIToken.accessToken))
            {
                if (licm.Properties.Settings.Default.LIPassword.Length < 1 || licm.Properties.Settings.Default.LIUserId.Length < 1)
                {
                    frmLogin frmLogin = new frmLogin();
                    frmLogin.ShowDialog();
                    frmLogin.Dispose();
                }
                // The dialog can close without saving both values, so they are checked again
                // before any login.
                if (licm.Properties.Settings.Default.LIPassword.Length < 1 || licm.Properties.Settings.Default.LIUserId.Length < 1)
                {
                    MessageBox.Show("LinkedIn details are not complete. Please try to Login again and this time save the Id and Password.");
                    return false;
                }
                // Runs the menu login, which reports its own failure and, on success, reselects
                // the tree node, re-entering AfterSelect.
                loginToolStripMenuItem_Click(this, null);
            }
            // Reached even when that login failed; the return value does not show login success.
            return true;
        }

        /// <summary>
        /// Visible only with the third-step view; it asks that view to merge the CSV data.
        /// </summary>
        private void tsMergeCSV_Click(object sender, EventArgs e)
        {
            ucLIConImpThirdStep thisUC = (ucLIConImpThirdStep)currentControl;
            thisUC.MergeCSV();
        }

    }
}
