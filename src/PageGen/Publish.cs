/*
 * A window that publishes a built album, either by FTP or by taking a pasted link as the published
 * address. The caller sets the public fields (app_dir, target, remote_dirname, the flags) and may
 * call retrieve_settings and load_settings before showing it. On the FTP tab, buttonPublish_Click
 * saves the settings and builds ftp_root and login. It then starts a thread in which upload
 * creates the remote path and upload_dir walks the local folder recursively, sending each file
 * through request. The static running flag rejects clicks until that thread ends, and status
 * marshals progress text to the form's thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace PageGen
{
    /// <summary>
    /// The Publish window. Tab 0 uploads the album by FTP to the server in its settings.
    /// Tabs 1-4 (Google Drive, Netlify, Neocities, OneDrive) are a plain stand-in: those services
    /// and their sign-in are not built; the share link the user pasted is taken as the published
    /// address.
    /// </summary>
    public class Publish : Form
    {
        /// <summary>
        /// Static, so one upload at a time across every Publish window; set before the thread
        /// starts and cleared when upload finishes, whether it succeeded or failed.
        /// </summary>
        public static bool running = false;
        public static bool subscribe = false;

        /// <summary>
        /// Local folder holding ftp_settings.txt and ftp_log.txt.
        /// </summary>
        public string app_dir = "";
        public bool vblog = false;
        public int lightbox = 0;
        public bool rating_enabled = false;
        public bool comments_enabled = false;
        public bool titlepage_enabled = false;
        /// <summary>
        /// Last segment of the remote path, appended under the folder typed in
        /// comboBoxFTPDirectory.
        /// </summary>
        public string remote_dirname = "";
        public bool videos_only = false;
        /// <summary>
        /// Local folder whose contents upload_dir sends.
        /// </summary>
        public string target = "";
        /// <summary>
        /// Filled from the pasted link on tabs 1-4, or by upload only after every file was sent.
        /// </summary>
        public string published_website_url = "";

        /// <summary>
        /// Set on each FTP click before the thread starts; request prefixes every remote path with
        /// it.
        /// </summary>
        string ftp_root;
        NetworkCredential login;

        public Button buttonPublish;
        public ComboBox comboBoxFTPDirectory;
        public Label labelStatusPublish;
        public TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private TabPage tabPage5;
        public TextBox textBoxServer;
        public TextBox textBoxPort;
        public TextBox textBoxUser;
        public TextBox textBoxPassword;
        public TextBox textBoxWebAddress;
        public TextBox textBoxLinkToShare;
        public TextBox textBoxGDFilePath;
        public TextBox textBoxODAccount;
        public TextBox textBoxODPath;
        public TextBox textBoxLinkToShareBitBalloon;
        public TextBox textBoxLinkToShareNeoCities;
        public Label labelOriginalsBytes;
        public Label labelMediumBytes;
        public Label labelSmallBytes;
        public Label labelPublishTitle;
        public Label labelLastPublished;
        public Label labelSubTitle;
        public PictureBox pictureBox1;
        public PictureBox pictureBox2;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label14;
        private IContainer components = null;

        public Publish()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelPublishTitle = new System.Windows.Forms.Label();
            this.labelSubTitle = new System.Windows.Forms.Label();
            this.labelLastPublished = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.textBoxServer = new System.Windows.Forms.TextBox();
            this.textBoxPort = new System.Windows.Forms.TextBox();
            this.textBoxUser = new System.Windows.Forms.TextBox();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.textBoxWebAddress = new System.Windows.Forms.TextBox();
            this.comboBoxFTPDirectory = new System.Windows.Forms.ComboBox();
            this.textBoxLinkToShare = new System.Windows.Forms.TextBox();
            this.textBoxGDFilePath = new System.Windows.Forms.TextBox();
            this.textBoxLinkToShareBitBalloon = new System.Windows.Forms.TextBox();
            this.textBoxLinkToShareNeoCities = new System.Windows.Forms.TextBox();
            this.textBoxODAccount = new System.Windows.Forms.TextBox();
            this.textBoxODPath = new System.Windows.Forms.TextBox();
            this.labelOriginalsBytes = new System.Windows.Forms.Label();
            this.labelMediumBytes = new System.Windows.Forms.Label();
            this.labelSmallBytes = new System.Windows.Forms.Label();
            this.buttonPublish = new System.Windows.Forms.Button();
            this.labelStatusPublish = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelPublishTitle
            // 
            this.labelPublishTitle.AutoSize = true;
            this.labelPublishTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.labelPublishTitle.Location = new System.Drawing.Point(12, 10);
            this.labelPublishTitle.Name = "labelPublishTitle";
            this.labelPublishTitle.Size = new System.Drawing.Size(70, 20);
            this.labelPublishTitle.TabIndex = 0;
            this.labelPublishTitle.Text = "Publish";
            // 
            // labelSubTitle
            // 
            this.labelSubTitle.AutoSize = true;
            this.labelSubTitle.Location = new System.Drawing.Point(12, 38);
            this.labelSubTitle.Name = "labelSubTitle";
            this.labelSubTitle.Size = new System.Drawing.Size(50, 13);
            this.labelSubTitle.TabIndex = 1;
            this.labelSubTitle.Text = "To FTP";
            // 
            // labelLastPublished
            // 
            this.labelLastPublished.AutoSize = true;
            this.labelLastPublished.Location = new System.Drawing.Point(12, 60);
            this.labelLastPublished.Name = "labelLastPublished";
            this.labelLastPublished.Size = new System.Drawing.Size(0, 13);
            this.labelLastPublished.TabIndex = 2;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Green;
            this.pictureBox1.Location = new System.Drawing.Point(460, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(20, 20);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Red;
            this.pictureBox2.Location = new System.Drawing.Point(460, 12);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(20, 20);
            this.pictureBox2.TabIndex = 4;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Visible = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Location = new System.Drawing.Point(12, 90);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(473, 230);
            this.tabControl1.TabIndex = 5;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.textBoxServer);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.textBoxPort);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.textBoxUser);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.textBoxPassword);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.textBoxWebAddress);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.comboBoxFTPDirectory);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(465, 204);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "FTP";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.Text = "Server";
            // 
            // textBoxServer
            // 
            this.textBoxServer.Location = new System.Drawing.Point(110, 15);
            this.textBoxServer.Name = "textBoxServer";
            this.textBoxServer.Size = new System.Drawing.Size(340, 20);
            this.textBoxServer.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 13);
            this.label2.Text = "Port";
            // 
            // textBoxPort
            // 
            this.textBoxPort.Location = new System.Drawing.Point(110, 45);
            this.textBoxPort.Name = "textBoxPort";
            this.textBoxPort.Size = new System.Drawing.Size(60, 20);
            this.textBoxPort.TabIndex = 1;
            this.textBoxPort.Text = "21";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 78);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 13);
            this.label3.Text = "User";
            // 
            // textBoxUser
            // 
            this.textBoxUser.Location = new System.Drawing.Point(110, 75);
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.Size = new System.Drawing.Size(340, 20);
            this.textBoxUser.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 108);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 13);
            this.label4.Text = "Password";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(110, 105);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(340, 20);
            this.textBoxPassword.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 138);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(69, 13);
            this.label5.Text = "Web address";
            // 
            // textBoxWebAddress
            // 
            this.textBoxWebAddress.Location = new System.Drawing.Point(110, 135);
            this.textBoxWebAddress.Name = "textBoxWebAddress";
            this.textBoxWebAddress.Size = new System.Drawing.Size(340, 20);
            this.textBoxWebAddress.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 168);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(72, 13);
            this.label6.Text = "Remote folder";
            // 
            // comboBoxFTPDirectory
            // 
            this.comboBoxFTPDirectory.Location = new System.Drawing.Point(110, 165);
            this.comboBoxFTPDirectory.Name = "comboBoxFTPDirectory";
            this.comboBoxFTPDirectory.Size = new System.Drawing.Size(340, 21);
            this.comboBoxFTPDirectory.TabIndex = 5;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.textBoxLinkToShare);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Controls.Add(this.textBoxGDFilePath);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(465, 204);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Google Drive";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 18);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(68, 13);
            this.label7.Text = "Link to share";
            // 
            // textBoxLinkToShare
            // 
            this.textBoxLinkToShare.Location = new System.Drawing.Point(110, 15);
            this.textBoxLinkToShare.Name = "textBoxLinkToShare";
            this.textBoxLinkToShare.Size = new System.Drawing.Size(340, 20);
            this.textBoxLinkToShare.TabIndex = 0;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 48);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(47, 13);
            this.label8.Text = "File path";
            // 
            // textBoxGDFilePath
            // 
            this.textBoxGDFilePath.Location = new System.Drawing.Point(110, 45);
            this.textBoxGDFilePath.Name = "textBoxGDFilePath";
            this.textBoxGDFilePath.Size = new System.Drawing.Size(340, 20);
            this.textBoxGDFilePath.TabIndex = 1;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.label9);
            this.tabPage3.Controls.Add(this.textBoxLinkToShareBitBalloon);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(465, 204);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Netlify";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 18);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(68, 13);
            this.label9.Text = "Link to share";
            // 
            // textBoxLinkToShareBitBalloon
            // 
            this.textBoxLinkToShareBitBalloon.Location = new System.Drawing.Point(110, 15);
            this.textBoxLinkToShareBitBalloon.Name = "textBoxLinkToShareBitBalloon";
            this.textBoxLinkToShareBitBalloon.Size = new System.Drawing.Size(340, 20);
            this.textBoxLinkToShareBitBalloon.TabIndex = 0;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.label10);
            this.tabPage4.Controls.Add(this.textBoxLinkToShareNeoCities);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(465, 204);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Neocities";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(10, 18);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(68, 13);
            this.label10.Text = "Link to share";
            // 
            // textBoxLinkToShareNeoCities
            // 
            this.textBoxLinkToShareNeoCities.Location = new System.Drawing.Point(110, 15);
            this.textBoxLinkToShareNeoCities.Name = "textBoxLinkToShareNeoCities";
            this.textBoxLinkToShareNeoCities.Size = new System.Drawing.Size(340, 20);
            this.textBoxLinkToShareNeoCities.TabIndex = 0;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.label11);
            this.tabPage5.Controls.Add(this.textBoxODAccount);
            this.tabPage5.Controls.Add(this.label12);
            this.tabPage5.Controls.Add(this.textBoxODPath);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(465, 204);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "OneDrive";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 18);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(68, 13);
            this.label11.Text = "Link to share";
            // 
            // textBoxODAccount
            // 
            this.textBoxODAccount.Location = new System.Drawing.Point(110, 15);
            this.textBoxODAccount.Name = "textBoxODAccount";
            this.textBoxODAccount.Size = new System.Drawing.Size(340, 20);
            this.textBoxODAccount.TabIndex = 0;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 48);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(47, 13);
            this.label12.Text = "File path";
            // 
            // textBoxODPath
            // 
            this.textBoxODPath.Location = new System.Drawing.Point(110, 45);
            this.textBoxODPath.Name = "textBoxODPath";
            this.textBoxODPath.Size = new System.Drawing.Size(340, 20);
            this.textBoxODPath.TabIndex = 1;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(12, 335);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(90, 52);
            this.label13.Text = "Originals:\nMedium:\nSmall:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(12, 400);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(40, 13);
            this.label14.Text = "Status:";
            // 
            // labelOriginalsBytes
            // 
            this.labelOriginalsBytes.AutoSize = true;
            this.labelOriginalsBytes.Location = new System.Drawing.Point(110, 335);
            this.labelOriginalsBytes.Name = "labelOriginalsBytes";
            this.labelOriginalsBytes.Size = new System.Drawing.Size(0, 13);
            // 
            // labelMediumBytes
            // 
            this.labelMediumBytes.AutoSize = true;
            this.labelMediumBytes.Location = new System.Drawing.Point(110, 348);
            this.labelMediumBytes.Name = "labelMediumBytes";
            this.labelMediumBytes.Size = new System.Drawing.Size(0, 13);
            // 
            // labelSmallBytes
            // 
            this.labelSmallBytes.AutoSize = true;
            this.labelSmallBytes.Location = new System.Drawing.Point(110, 361);
            this.labelSmallBytes.Name = "labelSmallBytes";
            this.labelSmallBytes.Size = new System.Drawing.Size(0, 13);
            // 
            // labelStatusPublish
            // 
            this.labelStatusPublish.Location = new System.Drawing.Point(110, 400);
            this.labelStatusPublish.Name = "labelStatusPublish";
            this.labelStatusPublish.Size = new System.Drawing.Size(375, 80);
            // 
            // buttonPublish
            // 
            this.buttonPublish.Location = new System.Drawing.Point(12, 500);
            this.buttonPublish.Name = "buttonPublish";
            this.buttonPublish.Size = new System.Drawing.Size(120, 40);
            this.buttonPublish.TabIndex = 6;
            this.buttonPublish.Text = "Publish";
            this.buttonPublish.UseVisualStyleBackColor = true;
            this.buttonPublish.Click += new System.EventHandler(this.buttonPublish_Click);
            // 
            // Publish
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(497, 602);
            this.Controls.Add(this.labelPublishTitle);
            this.Controls.Add(this.labelSubTitle);
            this.Controls.Add(this.labelLastPublished);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.labelOriginalsBytes);
            this.Controls.Add(this.labelMediumBytes);
            this.Controls.Add(this.labelSmallBytes);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.labelStatusPublish);
            this.Controls.Add(this.buttonPublish);
            this.Name = "Publish";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Publish";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        // clears the status of the last run
        public void start_over()
        {
            labelStatusPublish.Text = "";
        }

        // the FTP server settings: server, port, user, password, web address of the FTP folder
        public void retrieve_settings()
        {
            string file = app_dir + "\\" + "ftp_settings.txt";
            if (File.Exists(file))
            {
                // Expects at least five lines, in the order buttonPublish_Click writes them; a
                // shorter file throws IndexOutOfRangeException.
                string[] s = File.ReadAllLines(file);
                textBoxServer.Text = s[0];
                textBoxPort.Text = s[1];
                textBoxUser.Text = s[2];
                textBoxPassword.Text = s[3];
                textBoxWebAddress.Text = s[4];
            }
        }

        public void load_settings(string ftp_dir, int tab, string google_link, string bitballoon_link, string neocities_link, string google_path, string onedrive_link, string onedrive_path)
        {
            comboBoxFTPDirectory.Text = ftp_dir;
            // Setting a different index raises SelectedIndexChanged, which updates the subtitle.
            tabControl1.SelectedIndex = tab;
            textBoxLinkToShare.Text = google_link;
            textBoxLinkToShareBitBalloon.Text = bitballoon_link;
            textBoxLinkToShareNeoCities.Text = neocities_link;
            textBoxGDFilePath.Text = google_path;
            textBoxODAccount.Text = onedrive_link;
            textBoxODPath.Text = onedrive_path;
        }

        // the "To ..." line names the selected tab, as Form1 sets it when the window opens
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            labelSubTitle.Text = "To " + tabControl1.SelectedTab.Text;
        }

        private void buttonPublish_Click(object sender, EventArgs e)
        {
            // Ignores clicks while an upload thread is still running.
            if (running) return;
            if (tabControl1.SelectedIndex > 0)
            {
                // stand-in for the hosted services: the pasted share link is the published address
                TextBox[] links = { null, textBoxLinkToShare, textBoxLinkToShareBitBalloon, textBoxLinkToShareNeoCities, textBoxODAccount };
                // Slot 0 is null because this branch never sees tab 0; on OneDrive the account box
                // is the one labelled "Link to share".
                published_website_url = links[tabControl1.SelectedIndex].Text;
                labelStatusPublish.Text = "Done!";
                return;
            }
            // The settings are written before connecting, so they are kept even if the upload
            // fails.
            File.WriteAllLines(app_dir + "\\" + "ftp_settings.txt", new string[] { textBoxServer.Text, textBoxPort.Text, textBoxUser.Text, textBoxPassword.Text, textBoxWebAddress.Text });
            ftp_root = "ftp://" + textBoxServer.Text + ":" + textBoxPort.Text + "/";
            login = new NetworkCredential(textBoxUser.Text, textBoxPassword.Text);
            // E.g. folder "www" and remote_dirname "trip" give "www/trip"; an empty folder gives
            // just "trip".
            string remote = (comboBoxFTPDirectory.Text == "") ? remote_dirname : comboBoxFTPDirectory.Text + "/" + remote_dirname;
            // E.g. web address "W/" with remote "www/trip" gives "W/www/trip/index.html"; trimming
            // avoids a doubled slash.
            string url = textBoxWebAddress.Text.TrimEnd('/') + "/" + remote + "/index.html";
            running = true;
            Thread t = new Thread(() => upload(remote, url));
            // A background thread does not keep the process alive once the windows close.
            t.IsBackground = true;
            t.Start();
        }

        // runs on its own thread; the status label is set on the form's thread
        private void upload(string remote, string url)
        {
            string s = "Done!";
            try
            {
                string path = "";
                // Creates each prefix in turn, e.g. "www" then "www/trip", because the server
                // makes only one level per request.
                foreach (string dir in remote.Split('/'))
                {
                    path += dir;
                    make_dir(path);
                    path += "/";
                }
                // The top folder is treated as an album, so its files and subfolders are filtered.
                upload_dir(target, remote, true);
                published_website_url = url;
                File.AppendAllText(app_dir + "\\" + "ftp_log.txt", DateTime.Now.ToString() + ", " + remote_dirname + ", " + url + Environment.NewLine);
            }
            catch (Exception e)
            {
                // The server's reply text is shown when there is one, otherwise the exception
                // message.
                FtpWebResponse r = (e is WebException) ? ((WebException)e).Response as FtpWebResponse : null;
                s = (r != null && !String.IsNullOrEmpty(r.StatusDescription)) ? r.StatusDescription : e.Message;
            }
            status(s);
            // status uses Invoke, which waits, so running is cleared only after the label shows
            // the result.
            running = false;
        }

        private void status(string s)
        {
            // The check skips the update once the window has been closed.
            if (!IsDisposed) Invoke((MethodInvoker)delegate { labelStatusPublish.Text = s; });
        }

        // An album folder sends its pages and, unless videos only, small/, medium/, the originals the
        // page links to (download) and (title page) its sub-albums; graphics/ always; other folders go whole.
        private void upload_dir(string dir, string path, bool album)
        {
            bool video = videos_only || vblog;
            // With no index.html the text is empty, so no linked originals match and only pages,
            // scripts and dot-files are sent.
            string page = File.Exists(dir + "\\" + "index.html") ? File.ReadAllText(dir + "\\" + "index.html") : "";
            foreach (FileInfo f in new DirectoryInfo(dir).GetFiles())
            {
                // Outside an album every file goes; e.g. "my photo.jpg" is sent when index.html
                // contains href="my%20photo.jpg", since EscapeDataString encodes the space.
                if (!album || f.Extension == ".html" || f.Extension == ".php" || f.Name.StartsWith(".") || (!video && page.Contains("href=\"" + Uri.EscapeDataString(f.Name) + "\"")))
                {
                    status("Uploading " + path + "/" + f.Name);
                    // A new request for each file, as an FtpWebRequest carries one command.
                    FtpWebRequest r = request(path + "/" + f.Name, WebRequestMethods.Ftp.UploadFile);
                    byte[] data = File.ReadAllBytes(f.FullName);
                    // The whole file is read into memory and written in one call.
                    using (Stream st = r.GetRequestStream()) st.Write(data, 0, data.Length);
                    // Getting the response completes the transfer; closing it releases the
                    // connection.
                    r.GetResponse().Close();
                }
            }
            foreach (DirectoryInfo d in new DirectoryInfo(dir).GetDirectories())
            {
                // Only counts as a sub-album when title pages are on and the folder has its own
                // index.html.
                bool sub_album = titlepage_enabled && File.Exists(d.FullName + "\\" + "index.html");
                if (!album || d.Name == "graphics" || (!video && (d.Name == "small" || d.Name == "medium" || sub_album)))
                {
                    // The folder is created before its contents are sent into it.
                    make_dir(path + "/" + d.Name);
                    // The album flag carries on only into sub-albums, so small, medium and
                    // graphics are sent whole.
                    upload_dir(d.FullName, path + "/" + d.Name, album && sub_album);
                }
            }
        }

        private void make_dir(string path)
        {
            try
            {
                request(path, WebRequestMethods.Ftp.MakeDirectory).GetResponse().Close();
            }
            catch (WebException e)
            {
                // 550: the folder is already there
                FtpWebResponse r = e.Response as FtpWebResponse;
                // Any other failure propagates to upload's catch, which ends the whole run with
                // that message.
                if (r == null || r.StatusCode != FtpStatusCode.ActionNotTakenFileUnavailable) throw;
            }
        }

        private FtpWebRequest request(string path, string method)
        {
            // The path is appended as given, so it must be relative to ftp_root.
            FtpWebRequest r = (FtpWebRequest)WebRequest.Create(ftp_root + path);
            r.Method = method;
            r.Credentials = login;
            return r;
        }
    }
}
