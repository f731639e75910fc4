namespace PageGen
{
    partial class Form1
    {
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.imageListTackIcons = new System.Windows.Forms.ImageList(this.components);
            this.timer_filesystemwatcher = new System.Windows.Forms.Timer(this.components);
            this.fileSystemWatcher1 = new System.IO.FileSystemWatcher();
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.labelTitle = new System.Windows.Forms.Label();
            this.textBoxTitle = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxSubTitle = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBoxDescription = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.comboBoxVideos = new System.Windows.Forms.ComboBox();
            this.labelVideoCount = new System.Windows.Forms.Label();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.textBoxVideos = new System.Windows.Forms.TextBox();
            this.buttonDescriptionDone = new System.Windows.Forms.Button();
            this.buttonDescriptionPreview = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.textBox_selectedFolder = new System.Windows.Forms.TextBox();
            this.labelFileCnt = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxMode = new System.Windows.Forms.ComboBox();
            this.buttonNewAlbum = new System.Windows.Forms.Button();
            this.buttonAlbumLog = new System.Windows.Forms.Button();
            this.buttonSettings = new System.Windows.Forms.Button();
            this.buttonAbout = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.panelControls = new System.Windows.Forms.Panel();
            this.panelTheme = new System.Windows.Forms.Panel();
            this.label16 = new System.Windows.Forms.Label();
            this.comboBoxTheme = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.comboBoxThemeColor = new System.Windows.Forms.ComboBox();
            this.buttonThemeConfig = new System.Windows.Forms.Button();
            this.checkBoxThemeSocial = new System.Windows.Forms.CheckBox();
            this.linkLabelHelpTheme = new System.Windows.Forms.LinkLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonThumbnailMinus = new System.Windows.Forms.Button();
            this.buttonThumbnailPlus = new System.Windows.Forms.Button();
            this.labelThumbnailSize = new System.Windows.Forms.Label();
            this.checkBoxSort = new System.Windows.Forms.CheckBox();
            this.buttonSortOrder = new System.Windows.Forms.Button();
            this.labelSortOrder = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.numericUpDown_CellPadding = new System.Windows.Forms.NumericUpDown();
            this.label19 = new System.Windows.Forms.Label();
            this.textBoxSiteWidth = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.checkBoxPrivate = new System.Windows.Forms.CheckBox();
            this.checkBoxVideoFormatting = new System.Windows.Forms.CheckBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.checkBoxCaptionEnable = new System.Windows.Forms.CheckBox();
            this.comboBoxCaptionType2 = new System.Windows.Forms.ComboBox();
            this.comboBoxCaptionOrientation = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.comboBoxCaptionType = new System.Windows.Forms.ComboBox();
            this.comboBoxCaptionColor = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.buttonFontSizeMinus = new System.Windows.Forms.Button();
            this.buttonFontSizePlus = new System.Windows.Forms.Button();
            this.labelFontSize = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.checkBoxMap = new System.Windows.Forms.CheckBox();
            this.labelMap = new System.Windows.Forms.Label();
            this.checkBoxPlacemark = new System.Windows.Forms.CheckBox();
            this.pictureBoxPlacemark2 = new System.Windows.Forms.PictureBox();
            this.label13 = new System.Windows.Forms.Label();
            this.comboBoxMapType = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.numericUpDownMapZoom = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.comboBoxMapCenter = new System.Windows.Forms.ComboBox();
            this.pictureBoxPlacemark = new System.Windows.Forms.PictureBox();
            this.comboBoxPlacemarkDistance = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.checkBoxLikes = new System.Windows.Forms.CheckBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.linkLabelLikesHelp = new System.Windows.Forms.LinkLabel();
            this.checkBoxComments = new System.Windows.Forms.CheckBox();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.linkLabelCommentHelp = new System.Windows.Forms.LinkLabel();
            this.checkBoxSubscribed = new System.Windows.Forms.CheckBox();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.label23 = new System.Windows.Forms.Label();
            this.comboBoxCommentType = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxCommentColor = new System.Windows.Forms.ComboBox();
            this.checkBoxDisableCommentPosting = new System.Windows.Forms.CheckBox();
            this.label29 = new System.Windows.Forms.Label();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.checkBoxDownload = new System.Windows.Forms.CheckBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.checkBoxThumbtacks = new System.Windows.Forms.CheckBox();
            this.comboBoxThumbtackSelect = new System.Windows.Forms.ComboBox();
            this.checkBoxSlideshow = new System.Windows.Forms.CheckBox();
            this.labelSlideshowSeconds = new System.Windows.Forms.Label();
            this.textBoxSlideshowSeconds = new System.Windows.Forms.TextBox();
            this.labelSlideshowMode = new System.Windows.Forms.Label();
            this.comboBoxSlideshowMode = new System.Windows.Forms.ComboBox();
            this.checkBoxTranslate = new System.Windows.Forms.CheckBox();
            this.checkBoxBackButton = new System.Windows.Forms.CheckBox();
            this.checkBoxAudio = new System.Windows.Forms.CheckBox();
            this.labelAudio = new System.Windows.Forms.Label();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.buttonOverlay = new System.Windows.Forms.Button();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.panel_Out = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.labelSubtitle = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxBackground = new System.Windows.Forms.ComboBox();
            this.comboBoxBackgroundColor = new System.Windows.Forms.ComboBox();
            this.trackBarTransparencyBackground = new System.Windows.Forms.TrackBar();
            this.trackBarBackgroundGradient = new System.Windows.Forms.TrackBar();
            this.checkBoxRaised = new System.Windows.Forms.CheckBox();
            this.checkBoxRazzleDazzle = new System.Windows.Forms.CheckBox();
            this.labelBorder = new System.Windows.Forms.Label();
            this.comboBoxBorder = new System.Windows.Forms.ComboBox();
            this.comboBoxBorderType = new System.Windows.Forms.ComboBox();
            this.comboBoxBorderColor = new System.Windows.Forms.ComboBox();
            this.labelMat = new System.Windows.Forms.Label();
            this.comboBoxMatSize = new System.Windows.Forms.ComboBox();
            this.comboBoxPolaroidColor = new System.Windows.Forms.ComboBox();
            this.trackBarTransparency = new System.Windows.Forms.TrackBar();
            this.label24 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.panelRotation = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxRotation = new System.Windows.Forms.ComboBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.textBoxCaption = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label25 = new System.Windows.Forms.Label();
            this.labelExif = new System.Windows.Forms.Label();
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonForward = new System.Windows.Forms.Button();
            this.checkBoxExclude = new System.Windows.Forms.CheckBox();
            this.labelExclusionCnt = new System.Windows.Forms.Label();
            this.buttonClearAll = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.buttonBegin = new System.Windows.Forms.Button();
            this.buttonPreview = new System.Windows.Forms.Button();
            this.buttonPublish = new System.Windows.Forms.Button();
            this.linkLabelPublishedWebpage = new System.Windows.Forms.LinkLabel();
            this.WebLinkMain = new System.Windows.Forms.LinkLabel();
            this.labelWhatChanged = new System.Windows.Forms.Label();
            this.labelDebug = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panelControls.SuspendLayout();
            this.panelTheme.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CellPadding)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPlacemark2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMapZoom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPlacemark)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            this.panel_Out.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTransparencyBackground)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBackgroundGradient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTransparency)).BeginInit();
            this.panelRotation.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // imageListTackIcons
            // 
            this.imageListTackIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListTackIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListTackIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // fileSystemWatcher1
            // 
            this.fileSystemWatcher1.EnableRaisingEvents = false;
            this.fileSystemWatcher1.SynchronizingObject = this;
            this.fileSystemWatcher1.Changed += new System.IO.FileSystemEventHandler(this.fileSystemWatcher1_Changed);
            this.fileSystemWatcher1.Created += new System.IO.FileSystemEventHandler(this.fileSystemWatcher1_Changed);
            this.fileSystemWatcher1.Deleted += new System.IO.FileSystemEventHandler(this.fileSystemWatcher1_Changed);
            this.fileSystemWatcher1.Renamed += new System.IO.RenamedEventHandler(this.fileSystemWatcher1_Renamed);
            // 
            // statusBar1
            // 
            this.statusBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusBar1.Location = new System.Drawing.Point(0, 800);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Size = new System.Drawing.Size(1264, 22);
            this.statusBar1.TabIndex = 0;
            this.statusBar1.Text = "Ready";
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Location = new System.Drawing.Point(8, 10);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(27, 13);
            this.labelTitle.TabIndex = 1;
            this.labelTitle.Text = "Title";
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.Location = new System.Drawing.Point(80, 7);
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.Size = new System.Drawing.Size(560, 20);
            this.textBoxTitle.TabIndex = 2;
            this.toolTip1.SetToolTip(this.textBoxTitle, "Title of the album page (Enter to update the preview)");
            this.textBoxTitle.DoubleClick += new System.EventHandler(this.textBoxTitle_DoubleClick);
            this.textBoxTitle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxTitle_KeyDown);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 36);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(46, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Subtitle";
            // 
            // textBoxSubTitle
            // 
            this.textBoxSubTitle.Location = new System.Drawing.Point(80, 33);
            this.textBoxSubTitle.Name = "textBoxSubTitle";
            this.textBoxSubTitle.Size = new System.Drawing.Size(560, 20);
            this.textBoxSubTitle.TabIndex = 4;
            this.textBoxSubTitle.DoubleClick += new System.EventHandler(this.textBoxSubTitle_DoubleClick);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 62);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(60, 13);
            this.label10.TabIndex = 5;
            this.label10.Text = "Description";
            // 
            // comboBoxDescription
            // 
            this.comboBoxDescription.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBoxDescription.FormattingEnabled = true;
            this.comboBoxDescription.Location = new System.Drawing.Point(80, 59);
            this.comboBoxDescription.Name = "comboBoxDescription";
            this.comboBoxDescription.Size = new System.Drawing.Size(560, 21);
            this.comboBoxDescription.TabIndex = 6;
            this.toolTip1.SetToolTip(this.comboBoxDescription, "Description under the title (open the list for a larger editor)");
            this.comboBoxDescription.DropDown += new System.EventHandler(this.comboBoxDescription_DropDown);
            this.comboBoxDescription.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.comboBoxDescription_MouseDoubleClick);
            this.comboBoxDescription.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboBoxDescription_KeyUp);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(8, 88);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(39, 13);
            this.label18.TabIndex = 7;
            this.label18.Text = "Videos";
            // 
            // comboBoxVideos
            // 
            this.comboBoxVideos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBoxVideos.FormattingEnabled = true;
            this.comboBoxVideos.Location = new System.Drawing.Point(80, 85);
            this.comboBoxVideos.Name = "comboBoxVideos";
            this.comboBoxVideos.Size = new System.Drawing.Size(480, 21);
            this.comboBoxVideos.TabIndex = 8;
            this.toolTip1.SetToolTip(this.comboBoxVideos, "Youtube links, one per line (open the list for a larger editor)");
            this.comboBoxVideos.DropDown += new System.EventHandler(this.comboBoxVideos_DropDown);
            this.comboBoxVideos.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.comboBoxVideos_MouseDoubleClick);
            this.comboBoxVideos.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboBoxVideos_KeyUp);
            // 
            // labelVideoCount
            // 
            this.labelVideoCount.AutoSize = true;
            this.labelVideoCount.Location = new System.Drawing.Point(566, 88);
            this.labelVideoCount.Name = "labelVideoCount";
            this.labelVideoCount.Size = new System.Drawing.Size(50, 13);
            this.labelVideoCount.TabIndex = 9;
            this.labelVideoCount.Text = "0 videos";
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Location = new System.Drawing.Point(0, 80);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxDescription.Size = new System.Drawing.Size(640, 240);
            this.textBoxDescription.TabIndex = 10;
            this.textBoxDescription.Visible = false;
            this.textBoxDescription.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxDescription_KeyUp);
            // 
            // textBoxVideos
            // 
            this.textBoxVideos.Location = new System.Drawing.Point(0, 106);
            this.textBoxVideos.Multiline = true;
            this.textBoxVideos.Name = "textBoxVideos";
            this.textBoxVideos.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxVideos.Size = new System.Drawing.Size(640, 240);
            this.textBoxVideos.TabIndex = 11;
            this.textBoxVideos.Visible = false;
            this.textBoxVideos.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxVideos_KeyUp);
            // 
            // buttonDescriptionDone
            // 
            this.buttonDescriptionDone.Location = new System.Drawing.Point(565, 320);
            this.buttonDescriptionDone.Name = "buttonDescriptionDone";
            this.buttonDescriptionDone.Size = new System.Drawing.Size(75, 23);
            this.buttonDescriptionDone.TabIndex = 12;
            this.buttonDescriptionDone.Text = "Done";
            this.buttonDescriptionDone.UseVisualStyleBackColor = true;
            this.buttonDescriptionDone.Visible = false;
            this.buttonDescriptionDone.Click += new System.EventHandler(this.buttonDescriptionDone_Click);
            // 
            // buttonDescriptionPreview
            // 
            this.buttonDescriptionPreview.Location = new System.Drawing.Point(489, 320);
            this.buttonDescriptionPreview.Name = "buttonDescriptionPreview";
            this.buttonDescriptionPreview.Size = new System.Drawing.Size(75, 23);
            this.buttonDescriptionPreview.TabIndex = 13;
            this.buttonDescriptionPreview.Text = "Preview";
            this.buttonDescriptionPreview.UseVisualStyleBackColor = true;
            this.buttonDescriptionPreview.Visible = false;
            this.buttonDescriptionPreview.Click += new System.EventHandler(this.buttonDescriptionPreview_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.labelName);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.textBox_selectedFolder);
            this.panel1.Controls.Add(this.labelFileCnt);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.comboBoxMode);
            this.panel1.Controls.Add(this.buttonNewAlbum);
            this.panel1.Controls.Add(this.buttonAlbumLog);
            this.panel1.Controls.Add(this.buttonSettings);
            this.panel1.Controls.Add(this.buttonAbout);
            this.panel1.Controls.Add(this.buttonHelp);
            this.panel1.Location = new System.Drawing.Point(652, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(606, 104);
            this.panel1.TabIndex = 14;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 9);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(36, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Album";
            // 
            // labelName
            // 
            this.labelName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelName.Location = new System.Drawing.Point(60, 4);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(400, 22);
            this.labelName.TabIndex = 1;
            this.labelName.Text = "";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 36);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(36, 13);
            this.label11.TabIndex = 2;
            this.label11.Text = "Folder";
            // 
            // textBox_selectedFolder
            // 
            this.textBox_selectedFolder.Location = new System.Drawing.Point(60, 33);
            this.textBox_selectedFolder.Name = "textBox_selectedFolder";
            this.textBox_selectedFolder.ReadOnly = true;
            this.textBox_selectedFolder.Size = new System.Drawing.Size(400, 20);
            this.textBox_selectedFolder.TabIndex = 3;
            this.textBox_selectedFolder.DoubleClick += new System.EventHandler(this.textBox_selectedFolder_DoubleClick);
            this.textBox_selectedFolder.TextChanged += new System.EventHandler(this.textBox_selectedFolder_TextChanged);
            // 
            // labelFileCnt
            // 
            this.labelFileCnt.Location = new System.Drawing.Point(60, 58);
            this.labelFileCnt.Name = "labelFileCnt";
            this.labelFileCnt.Size = new System.Drawing.Size(300, 13);
            this.labelFileCnt.TabIndex = 4;
            this.labelFileCnt.Text = "";
            this.labelFileCnt.Click += new System.EventHandler(this.labelFileCnt_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(466, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Mode";
            // 
            // comboBoxMode
            // 
            this.comboBoxMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMode.FormattingEnabled = true;
            this.comboBoxMode.Items.AddRange(new object[] {
            "Photo album",
            "Video blog"});
            this.comboBoxMode.Location = new System.Drawing.Point(503, 5);
            this.comboBoxMode.Name = "comboBoxMode";
            this.comboBoxMode.Size = new System.Drawing.Size(96, 21);
            this.comboBoxMode.TabIndex = 6;
            this.comboBoxMode.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxMode_DrawItem);
            this.comboBoxMode.DropDown += new System.EventHandler(this.comboBoxMode_DropDown);
            this.comboBoxMode.DropDownClosed += new System.EventHandler(this.comboBoxMode_DropDownClosed);
            this.comboBoxMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxMode_SelectedIndexChanged);
            // 
            // buttonNewAlbum
            // 
            this.buttonNewAlbum.Location = new System.Drawing.Point(60, 76);
            this.buttonNewAlbum.Name = "buttonNewAlbum";
            this.buttonNewAlbum.Size = new System.Drawing.Size(90, 23);
            this.buttonNewAlbum.TabIndex = 7;
            this.buttonNewAlbum.Text = "New album";
            this.buttonNewAlbum.UseVisualStyleBackColor = true;
            this.buttonNewAlbum.Click += new System.EventHandler(this.buttonNewAlbum_Click);
            // 
            // buttonAlbumLog
            // 
            this.buttonAlbumLog.Location = new System.Drawing.Point(155, 76);
            this.buttonAlbumLog.Name = "buttonAlbumLog";
            this.buttonAlbumLog.Size = new System.Drawing.Size(90, 23);
            this.buttonAlbumLog.TabIndex = 8;
            this.buttonAlbumLog.Text = "Album log";
            this.buttonAlbumLog.UseVisualStyleBackColor = true;
            this.buttonAlbumLog.Click += new System.EventHandler(this.buttonAlbumLog_Click);
            // 
            // buttonSettings
            // 
            this.buttonSettings.Location = new System.Drawing.Point(250, 76);
            this.buttonSettings.Name = "buttonSettings";
            this.buttonSettings.Size = new System.Drawing.Size(90, 23);
            this.buttonSettings.TabIndex = 9;
            this.buttonSettings.Text = "Settings";
            this.buttonSettings.UseVisualStyleBackColor = true;
            this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
            // 
            // buttonAbout
            // 
            this.buttonAbout.Location = new System.Drawing.Point(345, 76);
            this.buttonAbout.Name = "buttonAbout";
            this.buttonAbout.Size = new System.Drawing.Size(90, 23);
            this.buttonAbout.TabIndex = 10;
            this.buttonAbout.Text = "About";
            this.buttonAbout.UseVisualStyleBackColor = true;
            this.buttonAbout.Click += new System.EventHandler(this.buttonAbout_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(440, 76);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(90, 23);
            this.buttonHelp.TabIndex = 11;
            this.buttonHelp.Text = "Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // panelControls
            // 
            this.panelControls.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelControls.AutoScroll = true;
            this.panelControls.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelControls.Controls.Add(this.panelTheme);
            this.panelControls.Controls.Add(this.panel2);
            this.panelControls.Controls.Add(this.panel5);
            this.panelControls.Controls.Add(this.panel6);
            this.panelControls.Controls.Add(this.label28);
            this.panelControls.Controls.Add(this.pictureBox4);
            this.panelControls.Controls.Add(this.checkBoxLikes);
            this.panelControls.Controls.Add(this.pictureBox3);
            this.panelControls.Controls.Add(this.linkLabelLikesHelp);
            this.panelControls.Controls.Add(this.checkBoxComments);
            this.panelControls.Controls.Add(this.pictureBox9);
            this.panelControls.Controls.Add(this.linkLabelCommentHelp);
            this.panelControls.Controls.Add(this.checkBoxSubscribed);
            this.panelControls.Controls.Add(this.pictureBox10);
            this.panelControls.Controls.Add(this.label23);
            this.panelControls.Controls.Add(this.comboBoxCommentType);
            this.panelControls.Controls.Add(this.label8);
            this.panelControls.Controls.Add(this.comboBoxCommentColor);
            this.panelControls.Controls.Add(this.checkBoxDisableCommentPosting);
            this.panelControls.Controls.Add(this.label29);
            this.panelControls.Controls.Add(this.pictureBox5);
            this.panelControls.Controls.Add(this.checkBoxDownload);
            this.panelControls.Controls.Add(this.pictureBox6);
            this.panelControls.Controls.Add(this.checkBoxThumbtacks);
            this.panelControls.Controls.Add(this.comboBoxThumbtackSelect);
            this.panelControls.Controls.Add(this.checkBoxSlideshow);
            this.panelControls.Controls.Add(this.labelSlideshowSeconds);
            this.panelControls.Controls.Add(this.textBoxSlideshowSeconds);
            this.panelControls.Controls.Add(this.labelSlideshowMode);
            this.panelControls.Controls.Add(this.comboBoxSlideshowMode);
            this.panelControls.Controls.Add(this.checkBoxTranslate);
            this.panelControls.Controls.Add(this.checkBoxBackButton);
            this.panelControls.Controls.Add(this.checkBoxAudio);
            this.panelControls.Controls.Add(this.labelAudio);
            this.panelControls.Controls.Add(this.pictureBox7);
            this.panelControls.Controls.Add(this.buttonOverlay);
            this.panelControls.Controls.Add(this.pictureBox8);
            this.panelControls.Location = new System.Drawing.Point(4, 114);
            this.panelControls.Name = "panelControls";
            this.panelControls.Size = new System.Drawing.Size(440, 640);
            this.panelControls.TabIndex = 15;
            this.panelControls.Visible = false;
            // 
            // panelTheme
            // 
            this.panelTheme.Controls.Add(this.label16);
            this.panelTheme.Controls.Add(this.comboBoxTheme);
            this.panelTheme.Controls.Add(this.label17);
            this.panelTheme.Controls.Add(this.comboBoxThemeColor);
            this.panelTheme.Controls.Add(this.buttonThemeConfig);
            this.panelTheme.Controls.Add(this.checkBoxThemeSocial);
            this.panelTheme.Controls.Add(this.linkLabelHelpTheme);
            this.panelTheme.Location = new System.Drawing.Point(0, 0);
            this.panelTheme.Name = "panelTheme";
            this.panelTheme.Size = new System.Drawing.Size(436, 58);
            this.panelTheme.TabIndex = 0;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 9);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(40, 13);
            this.label16.TabIndex = 0;
            this.label16.Text = "Theme";
            // 
            // comboBoxTheme
            // 
            this.comboBoxTheme.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxTheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBoxTheme.FormattingEnabled = true;
            this.comboBoxTheme.Items.AddRange(new object[] {
            "Default",
            "Basic",
            "Dense",
            "Casual",
            "Formal",
            "Love",
            "Rustic",
            "Creepy",
            "Summer",
            "Autumn",
            "Winter",
            "Christmas",
            "Night",
            "Tech",
            "Tech 2",
            "Circles",
            "Superstar",
            "Wild",
            "PROOF",
            "Minimalist"});
            this.comboBoxTheme.Location = new System.Drawing.Point(56, 5);
            this.comboBoxTheme.MaxDropDownItems = 20;
            this.comboBoxTheme.Name = "comboBoxTheme";
            this.comboBoxTheme.Size = new System.Drawing.Size(150, 21);
            this.comboBoxTheme.TabIndex = 1;
            this.comboBoxTheme.Text = "Default";
            this.comboBoxTheme.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxTheme_DrawItem);
            this.comboBoxTheme.DropDownClosed += new System.EventHandler(this.comboBoxTheme_DropDownClosed);
            this.comboBoxTheme.SelectedIndexChanged += new System.EventHandler(this.comboBoxTheme_SelectedIndexChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(214, 9);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(31, 13);
            this.label17.TabIndex = 2;
            this.label17.Text = "Color";
            // 
            // comboBoxThemeColor
            // 
            this.comboBoxThemeColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxThemeColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxThemeColor.FormattingEnabled = true;
            this.comboBoxThemeColor.Items.AddRange(new object[] {
            "White",
            "Black",
            "Blue",
            "Red",
            "Brown",
            "DarkGray",
            "Blackish"});
            this.comboBoxThemeColor.Location = new System.Drawing.Point(252, 5);
            this.comboBoxThemeColor.Name = "comboBoxThemeColor";
            this.comboBoxThemeColor.Size = new System.Drawing.Size(70, 21);
            this.comboBoxThemeColor.TabIndex = 3;
            this.comboBoxThemeColor.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxColor_DrawItem);
            this.comboBoxThemeColor.SelectedIndexChanged += new System.EventHandler(this.comboBoxThemeColor_SelectedIndexChanged);
            // 
            // buttonThemeConfig
            // 
            this.buttonThemeConfig.Location = new System.Drawing.Point(330, 4);
            this.buttonThemeConfig.Name = "buttonThemeConfig";
            this.buttonThemeConfig.Size = new System.Drawing.Size(100, 23);
            this.buttonThemeConfig.TabIndex = 4;
            this.buttonThemeConfig.Text = "Configure look";
            this.toolTip1.SetToolTip(this.buttonThemeConfig, "Show or hide the detailed look of the theme");
            this.buttonThemeConfig.UseVisualStyleBackColor = true;
            this.buttonThemeConfig.Click += new System.EventHandler(this.buttonThemeConfig_Click);
            // 
            // checkBoxThemeSocial
            // 
            this.checkBoxThemeSocial.AutoSize = true;
            this.checkBoxThemeSocial.Location = new System.Drawing.Point(56, 33);
            this.checkBoxThemeSocial.Name = "checkBoxThemeSocial";
            this.checkBoxThemeSocial.Size = new System.Drawing.Size(196, 17);
            this.checkBoxThemeSocial.TabIndex = 5;
            this.checkBoxThemeSocial.Text = "Social (comments, likes, download)";
            this.checkBoxThemeSocial.UseVisualStyleBackColor = true;
            this.checkBoxThemeSocial.CheckedChanged += new System.EventHandler(this.checkBoxThemeSocial_CheckedChanged);
            // 
            // linkLabelHelpTheme
            // 
            this.linkLabelHelpTheme.AutoSize = true;
            this.linkLabelHelpTheme.Location = new System.Drawing.Point(330, 35);
            this.linkLabelHelpTheme.Name = "linkLabelHelpTheme";
            this.linkLabelHelpTheme.Size = new System.Drawing.Size(75, 13);
            this.linkLabelHelpTheme.TabIndex = 6;
            this.linkLabelHelpTheme.TabStop = true;
            this.linkLabelHelpTheme.Text = "Preview quirks";
            this.linkLabelHelpTheme.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelHelpTheme_LinkClicked);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.buttonThumbnailMinus);
            this.panel2.Controls.Add(this.buttonThumbnailPlus);
            this.panel2.Controls.Add(this.labelThumbnailSize);
            this.panel2.Controls.Add(this.checkBoxSort);
            this.panel2.Controls.Add(this.buttonSortOrder);
            this.panel2.Controls.Add(this.labelSortOrder);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.numericUpDown_CellPadding);
            this.panel2.Controls.Add(this.label19);
            this.panel2.Controls.Add(this.textBoxSiteWidth);
            this.panel2.Controls.Add(this.label20);
            this.panel2.Controls.Add(this.checkBoxPrivate);
            this.panel2.Controls.Add(this.checkBoxVideoFormatting);
            this.panel2.Location = new System.Drawing.Point(0, 60);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(436, 84);
            this.panel2.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(4, 7);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(61, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Thumbnails";
            // 
            // buttonThumbnailMinus
            // 
            this.buttonThumbnailMinus.Location = new System.Drawing.Point(90, 2);
            this.buttonThumbnailMinus.Name = "buttonThumbnailMinus";
            this.buttonThumbnailMinus.Size = new System.Drawing.Size(24, 23);
            this.buttonThumbnailMinus.TabIndex = 1;
            this.buttonThumbnailMinus.Text = "-";
            this.toolTip1.SetToolTip(this.buttonThumbnailMinus, "Smaller thumbnails");
            this.buttonThumbnailMinus.UseVisualStyleBackColor = true;
            this.buttonThumbnailMinus.Click += new System.EventHandler(this.buttonThumbnailMinus_Click);
            // 
            // buttonThumbnailPlus
            // 
            this.buttonThumbnailPlus.Location = new System.Drawing.Point(116, 2);
            this.buttonThumbnailPlus.Name = "buttonThumbnailPlus";
            this.buttonThumbnailPlus.Size = new System.Drawing.Size(24, 23);
            this.buttonThumbnailPlus.TabIndex = 2;
            this.buttonThumbnailPlus.Text = "+";
            this.toolTip1.SetToolTip(this.buttonThumbnailPlus, "Larger thumbnails");
            this.buttonThumbnailPlus.UseVisualStyleBackColor = true;
            this.buttonThumbnailPlus.Click += new System.EventHandler(this.buttonThumbnailPlus_Click);
            // 
            // labelThumbnailSize
            // 
            this.labelThumbnailSize.Location = new System.Drawing.Point(146, 7);
            this.labelThumbnailSize.Name = "labelThumbnailSize";
            this.labelThumbnailSize.Size = new System.Drawing.Size(110, 17);
            this.labelThumbnailSize.TabIndex = 3;
            this.labelThumbnailSize.Text = "1.0x (normal)";
            // 
            // checkBoxSort
            // 
            this.checkBoxSort.AutoSize = true;
            this.checkBoxSort.Location = new System.Drawing.Point(266, 5);
            this.checkBoxSort.Name = "checkBoxSort";
            this.checkBoxSort.Size = new System.Drawing.Size(45, 17);
            this.checkBoxSort.TabIndex = 4;
            this.checkBoxSort.Text = "Sort";
            this.checkBoxSort.UseVisualStyleBackColor = true;
            this.checkBoxSort.CheckedChanged += new System.EventHandler(this.checkBoxSort_CheckedChanged);
            // 
            // buttonSortOrder
            // 
            this.buttonSortOrder.Location = new System.Drawing.Point(318, 2);
            this.buttonSortOrder.Name = "buttonSortOrder";
            this.buttonSortOrder.Size = new System.Drawing.Size(50, 23);
            this.buttonSortOrder.TabIndex = 5;
            this.buttonSortOrder.Text = "Order";
            this.buttonSortOrder.UseVisualStyleBackColor = true;
            this.buttonSortOrder.Click += new System.EventHandler(this.buttonSortOrder_Click);
            // 
            // labelSortOrder
            // 
            this.labelSortOrder.Location = new System.Drawing.Point(372, 7);
            this.labelSortOrder.Name = "labelSortOrder";
            this.labelSortOrder.Size = new System.Drawing.Size(58, 17);
            this.labelSortOrder.TabIndex = 6;
            this.labelSortOrder.Text = "A-Z";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(4, 34);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 13);
            this.label9.TabIndex = 7;
            this.label9.Text = "Cell padding";
            // 
            // numericUpDown_CellPadding
            // 
            this.numericUpDown_CellPadding.Location = new System.Drawing.Point(90, 31);
            this.numericUpDown_CellPadding.Name = "numericUpDown_CellPadding";
            this.numericUpDown_CellPadding.Size = new System.Drawing.Size(50, 20);
            this.numericUpDown_CellPadding.TabIndex = 8;
            this.numericUpDown_CellPadding.ValueChanged += new System.EventHandler(this.look_control_changed);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(160, 34);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(53, 13);
            this.label19.TabIndex = 9;
            this.label19.Text = "Site width";
            // 
            // textBoxSiteWidth
            // 
            this.textBoxSiteWidth.Location = new System.Drawing.Point(222, 31);
            this.textBoxSiteWidth.Name = "textBoxSiteWidth";
            this.textBoxSiteWidth.Size = new System.Drawing.Size(50, 20);
            this.textBoxSiteWidth.TabIndex = 10;
            this.textBoxSiteWidth.Text = "1200";
            this.textBoxSiteWidth.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxSiteWidth_KeyUp);
            this.textBoxSiteWidth.TextChanged += new System.EventHandler(this.textBoxSiteWidth_TextChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(276, 34);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(33, 13);
            this.label20.TabIndex = 11;
            this.label20.Text = "pixels";
            // 
            // checkBoxPrivate
            // 
            this.checkBoxPrivate.AutoSize = true;
            this.checkBoxPrivate.Location = new System.Drawing.Point(4, 58);
            this.checkBoxPrivate.Name = "checkBoxPrivate";
            this.checkBoxPrivate.Size = new System.Drawing.Size(155, 17);
            this.checkBoxPrivate.TabIndex = 12;
            this.checkBoxPrivate.Text = "Private (no search engines)";
            this.checkBoxPrivate.UseVisualStyleBackColor = true;
            this.checkBoxPrivate.Click += new System.EventHandler(this.checkBoxPrivate_Click);
            // 
            // checkBoxVideoFormatting
            // 
            this.checkBoxVideoFormatting.AutoSize = true;
            this.checkBoxVideoFormatting.Location = new System.Drawing.Point(220, 58);
            this.checkBoxVideoFormatting.Name = "checkBoxVideoFormatting";
            this.checkBoxVideoFormatting.Size = new System.Drawing.Size(127, 17);
            this.checkBoxVideoFormatting.TabIndex = 13;
            this.checkBoxVideoFormatting.Text = "Always format videos";
            this.checkBoxVideoFormatting.UseVisualStyleBackColor = true;
            this.checkBoxVideoFormatting.CheckedChanged += new System.EventHandler(this.look_control_changed);
            // 
            // panel5
            // 
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.checkBoxCaptionEnable);
            this.panel5.Controls.Add(this.comboBoxCaptionType2);
            this.panel5.Controls.Add(this.comboBoxCaptionOrientation);
            this.panel5.Controls.Add(this.label21);
            this.panel5.Controls.Add(this.comboBoxCaptionType);
            this.panel5.Controls.Add(this.comboBoxCaptionColor);
            this.panel5.Controls.Add(this.label5);
            this.panel5.Controls.Add(this.buttonFontSizeMinus);
            this.panel5.Controls.Add(this.buttonFontSizePlus);
            this.panel5.Controls.Add(this.labelFontSize);
            this.panel5.Location = new System.Drawing.Point(0, 146);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(436, 86);
            this.panel5.TabIndex = 2;
            // 
            // checkBoxCaptionEnable
            // 
            this.checkBoxCaptionEnable.AutoSize = true;
            this.checkBoxCaptionEnable.Location = new System.Drawing.Point(4, 6);
            this.checkBoxCaptionEnable.Name = "checkBoxCaptionEnable";
            this.checkBoxCaptionEnable.Size = new System.Drawing.Size(65, 17);
            this.checkBoxCaptionEnable.TabIndex = 0;
            this.checkBoxCaptionEnable.Text = "Captions";
            this.checkBoxCaptionEnable.UseVisualStyleBackColor = true;
            this.checkBoxCaptionEnable.CheckedChanged += new System.EventHandler(this.checkBoxCaptionEnable_CheckedChanged);
            // 
            // comboBoxCaptionType2
            // 
            this.comboBoxCaptionType2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCaptionType2.FormattingEnabled = true;
            this.comboBoxCaptionType2.Items.AddRange(new object[] {
            "Description",
            "Filename",
            "Date (mm/dd/yyyy)",
            "Date (Day, Month dd, yyyy)",
            "Time (hh:mm am/pm)",
            "Date/time (no midnight/noon)",
            "Date/time (US time zone)",
            "Description + Day, Month dd, yyyy",
            "Description + hh:mm am/pm",
            "Description + mm/dd/yyyy",
            "Day, Month dd, yyyy + Description",
            "hh:mm am/pm + Description",
            "mm/dd/yyyy + Description",
            "Filename + Description",
            "Description + Filename",
            "Image number",
            "Metadata (camera settings)",
            "GPS + date/time"});
            this.comboBoxCaptionType2.Location = new System.Drawing.Point(90, 4);
            this.comboBoxCaptionType2.MaxDropDownItems = 18;
            this.comboBoxCaptionType2.Name = "comboBoxCaptionType2";
            this.comboBoxCaptionType2.Size = new System.Drawing.Size(200, 21);
            this.comboBoxCaptionType2.TabIndex = 1;
            this.comboBoxCaptionType2.SelectedIndexChanged += new System.EventHandler(this.comboBoxCaptionType2_SelectedIndexChanged);
            // 
            // comboBoxCaptionOrientation
            // 
            this.comboBoxCaptionOrientation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBoxCaptionOrientation.FormattingEnabled = true;
            this.comboBoxCaptionOrientation.Items.AddRange(new object[] {
            "Above",
            "Below",
            "Over the picture (bottom)",
            "Over the picture (top)"});
            this.comboBoxCaptionOrientation.Location = new System.Drawing.Point(296, 4);
            this.comboBoxCaptionOrientation.Name = "comboBoxCaptionOrientation";
            this.comboBoxCaptionOrientation.Size = new System.Drawing.Size(134, 21);
            this.comboBoxCaptionOrientation.TabIndex = 2;
            this.comboBoxCaptionOrientation.SelectedIndexChanged += new System.EventHandler(this.comboBoxCaption_SelectedIndexChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(4, 35);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(28, 13);
            this.label21.TabIndex = 3;
            this.label21.Text = "Font";
            // 
            // comboBoxCaptionType
            // 
            this.comboBoxCaptionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCaptionType.FormattingEnabled = true;
            this.comboBoxCaptionType.Items.AddRange(new object[] {
            "Plain",
            "Sacramento",
            "Homemade Apple",
            "Rouge Script",
            "Miss Fajardose",
            "Monsieur La Doulaise",
            "Italianno",
            "Indie Flower",
            "Gloria Hallelujah",
            "Reenie Beanie",
            "Frijole",
            "Hanalei",
            "Butcherman",
            "Lalezar",
            "Shrikhand",
            "Old English Text MT",
            "Libre Barcode 128 Text",
            "Fredericka the Great"});
            this.comboBoxCaptionType.Location = new System.Drawing.Point(90, 32);
            this.comboBoxCaptionType.MaxDropDownItems = 18;
            this.comboBoxCaptionType.Name = "comboBoxCaptionType";
            this.comboBoxCaptionType.Size = new System.Drawing.Size(150, 21);
            this.comboBoxCaptionType.TabIndex = 4;
            this.comboBoxCaptionType.SelectedIndexChanged += new System.EventHandler(this.comboBoxCaption_SelectedIndexChanged);
            // 
            // comboBoxCaptionColor
            // 
            this.comboBoxCaptionColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCaptionColor.FormattingEnabled = true;
            this.comboBoxCaptionColor.Items.AddRange(new object[] {
            "DarkSlateGray",
            "Black",
            "LightGray",
            "Blue",
            "DarkGray",
            "Gray",
            "Brown",
            "DarkRed",
            "White",
            "Yellow",
            "Red",
            "Green",
            "Lime"});
            this.comboBoxCaptionColor.Location = new System.Drawing.Point(246, 32);
            this.comboBoxCaptionColor.MaxDropDownItems = 13;
            this.comboBoxCaptionColor.Name = "comboBoxCaptionColor";
            this.comboBoxCaptionColor.Size = new System.Drawing.Size(110, 21);
            this.comboBoxCaptionColor.TabIndex = 5;
            this.comboBoxCaptionColor.SelectedIndexChanged += new System.EventHandler(this.comboBoxCaption_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(4, 62);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(49, 13);
            this.label5.TabIndex = 6;
            this.label5.Text = "Font size";
            // 
            // buttonFontSizeMinus
            // 
            this.buttonFontSizeMinus.Location = new System.Drawing.Point(90, 58);
            this.buttonFontSizeMinus.Name = "buttonFontSizeMinus";
            this.buttonFontSizeMinus.Size = new System.Drawing.Size(24, 23);
            this.buttonFontSizeMinus.TabIndex = 7;
            this.buttonFontSizeMinus.Text = "-";
            this.buttonFontSizeMinus.UseVisualStyleBackColor = true;
            this.buttonFontSizeMinus.Click += new System.EventHandler(this.buttonFontSizeMinus_Click);
            // 
            // buttonFontSizePlus
            // 
            this.buttonFontSizePlus.Location = new System.Drawing.Point(116, 58);
            this.buttonFontSizePlus.Name = "buttonFontSizePlus";
            this.buttonFontSizePlus.Size = new System.Drawing.Size(24, 23);
            this.buttonFontSizePlus.TabIndex = 8;
            this.buttonFontSizePlus.Text = "+";
            this.buttonFontSizePlus.UseVisualStyleBackColor = true;
            this.buttonFontSizePlus.Click += new System.EventHandler(this.buttonFontSizePlus_Click);
            // 
            // labelFontSize
            // 
            this.labelFontSize.Location = new System.Drawing.Point(146, 62);
            this.labelFontSize.Name = "labelFontSize";
            this.labelFontSize.Size = new System.Drawing.Size(120, 17);
            this.labelFontSize.TabIndex = 9;
            this.labelFontSize.Text = "0";
            // 
            // panel6
            // 
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel6.Controls.Add(this.checkBoxMap);
            this.panel6.Controls.Add(this.labelMap);
            this.panel6.Controls.Add(this.checkBoxPlacemark);
            this.panel6.Controls.Add(this.pictureBoxPlacemark2);
            this.panel6.Controls.Add(this.label13);
            this.panel6.Controls.Add(this.comboBoxMapType);
            this.panel6.Controls.Add(this.label15);
            this.panel6.Controls.Add(this.numericUpDownMapZoom);
            this.panel6.Controls.Add(this.label14);
            this.panel6.Controls.Add(this.comboBoxMapCenter);
            this.panel6.Controls.Add(this.pictureBoxPlacemark);
            this.panel6.Controls.Add(this.comboBoxPlacemarkDistance);
            this.panel6.Location = new System.Drawing.Point(0, 234);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(436, 86);
            this.panel6.TabIndex = 3;
            // 
            // checkBoxMap
            // 
            this.checkBoxMap.AutoSize = true;
            this.checkBoxMap.Location = new System.Drawing.Point(4, 6);
            this.checkBoxMap.Name = "checkBoxMap";
            this.checkBoxMap.Size = new System.Drawing.Size(47, 17);
            this.checkBoxMap.TabIndex = 0;
            this.checkBoxMap.Text = "Map";
            this.checkBoxMap.UseVisualStyleBackColor = true;
            this.checkBoxMap.CheckedChanged += new System.EventHandler(this.checkBoxMap_CheckedChanged);
            // 
            // labelMap
            // 
            this.labelMap.Location = new System.Drawing.Point(70, 8);
            this.labelMap.Name = "labelMap";
            this.labelMap.Size = new System.Drawing.Size(120, 17);
            this.labelMap.TabIndex = 1;
            this.labelMap.Text = "no GPS present";
            // 
            // checkBoxPlacemark
            // 
            this.checkBoxPlacemark.AutoSize = true;
            this.checkBoxPlacemark.Location = new System.Drawing.Point(200, 6);
            this.checkBoxPlacemark.Name = "checkBoxPlacemark";
            this.checkBoxPlacemark.Size = new System.Drawing.Size(78, 17);
            this.checkBoxPlacemark.TabIndex = 2;
            this.checkBoxPlacemark.Text = "Placemarks";
            this.checkBoxPlacemark.UseVisualStyleBackColor = true;
            this.checkBoxPlacemark.CheckedChanged += new System.EventHandler(this.checkBoxPlacemark_CheckedChanged);
            // 
            // pictureBoxPlacemark2
            // 
            this.pictureBoxPlacemark2.Location = new System.Drawing.Point(290, 4);
            this.pictureBoxPlacemark2.Name = "pictureBoxPlacemark2";
            this.pictureBoxPlacemark2.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxPlacemark2.TabIndex = 3;
            this.pictureBoxPlacemark2.TabStop = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(4, 35);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(31, 13);
            this.label13.TabIndex = 4;
            this.label13.Text = "Type";
            // 
            // comboBoxMapType
            // 
            this.comboBoxMapType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMapType.FormattingEnabled = true;
            this.comboBoxMapType.Items.AddRange(new object[] {
            "roadmap",
            "satellite",
            "terrain",
            "hybrid"});
            this.comboBoxMapType.Location = new System.Drawing.Point(70, 32);
            this.comboBoxMapType.Name = "comboBoxMapType";
            this.comboBoxMapType.Size = new System.Drawing.Size(90, 21);
            this.comboBoxMapType.TabIndex = 5;
            this.comboBoxMapType.SelectedIndexChanged += new System.EventHandler(this.comboBoxMapType_SelectedIndexChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(170, 35);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(34, 13);
            this.label15.TabIndex = 6;
            this.label15.Text = "Zoom";
            // 
            // numericUpDownMapZoom
            // 
            this.numericUpDownMapZoom.Location = new System.Drawing.Point(210, 32);
            this.numericUpDownMapZoom.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.numericUpDownMapZoom.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMapZoom.Name = "numericUpDownMapZoom";
            this.numericUpDownMapZoom.Size = new System.Drawing.Size(45, 20);
            this.numericUpDownMapZoom.TabIndex = 7;
            this.numericUpDownMapZoom.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numericUpDownMapZoom.ValueChanged += new System.EventHandler(this.numericUpDownMapZoom_ValueChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(4, 62);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(38, 13);
            this.label14.TabIndex = 8;
            this.label14.Text = "Center";
            // 
            // comboBoxMapCenter
            // 
            this.comboBoxMapCenter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMapCenter.FormattingEnabled = true;
            this.comboBoxMapCenter.Items.AddRange(new object[] {
            "Center of the points",
            "Point nearest the center"});
            this.comboBoxMapCenter.Location = new System.Drawing.Point(70, 58);
            this.comboBoxMapCenter.Name = "comboBoxMapCenter";
            this.comboBoxMapCenter.Size = new System.Drawing.Size(160, 21);
            this.comboBoxMapCenter.TabIndex = 9;
            this.comboBoxMapCenter.SelectedIndexChanged += new System.EventHandler(this.comboBoxMapCenter_SelectedIndexChanged);
            // 
            // pictureBoxPlacemark
            // 
            this.pictureBoxPlacemark.Location = new System.Drawing.Point(240, 58);
            this.pictureBoxPlacemark.Name = "pictureBoxPlacemark";
            this.pictureBoxPlacemark.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxPlacemark.TabIndex = 10;
            this.pictureBoxPlacemark.TabStop = false;
            // 
            // comboBoxPlacemarkDistance
            // 
            this.comboBoxPlacemarkDistance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPlacemarkDistance.FormattingEnabled = true;
            this.comboBoxPlacemarkDistance.Items.AddRange(new object[] {
            "10 ft",
            "20 ft",
            "30 ft",
            "40 ft",
            "50 ft",
            "100 ft",
            "200 ft",
            "500 ft",
            "1000 ft",
            "2000 ft",
            "1 mile",
            "2 miles",
            "5 miles",
            "10 miles",
            "20 miles",
            "50 miles",
            "100 miles"});
            this.comboBoxPlacemarkDistance.Location = new System.Drawing.Point(266, 58);
            this.comboBoxPlacemarkDistance.MaxDropDownItems = 17;
            this.comboBoxPlacemarkDistance.Name = "comboBoxPlacemarkDistance";
            this.comboBoxPlacemarkDistance.Size = new System.Drawing.Size(90, 21);
            this.comboBoxPlacemarkDistance.TabIndex = 11;
            this.toolTip1.SetToolTip(this.comboBoxPlacemarkDistance, "Least distance between two placemarks");
            this.comboBoxPlacemarkDistance.SelectedIndexChanged += new System.EventHandler(this.comboBoxPlacemarkDistance_SelectedIndexChanged);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label28.Location = new System.Drawing.Point(4, 326);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(36, 13);
            this.label28.TabIndex = 4;
            this.label28.Text = "Social";
            // 
            // pictureBox4
            // 
            this.pictureBox4.Location = new System.Drawing.Point(410, 324);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(20, 20);
            this.pictureBox4.TabIndex = 5;
            this.pictureBox4.TabStop = false;
            // 
            // checkBoxLikes
            // 
            this.checkBoxLikes.AutoSize = true;
            this.checkBoxLikes.Location = new System.Drawing.Point(4, 346);
            this.checkBoxLikes.Name = "checkBoxLikes";
            this.checkBoxLikes.Size = new System.Drawing.Size(51, 17);
            this.checkBoxLikes.TabIndex = 6;
            this.checkBoxLikes.Text = "Likes";
            this.checkBoxLikes.UseVisualStyleBackColor = true;
            this.checkBoxLikes.CheckedChanged += new System.EventHandler(this.checkBoxLikes_CheckedChanged);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Location = new System.Drawing.Point(62, 344);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(20, 20);
            this.pictureBox3.TabIndex = 7;
            this.pictureBox3.TabStop = false;
            // 
            // linkLabelLikesHelp
            // 
            this.linkLabelLikesHelp.AutoSize = true;
            this.linkLabelLikesHelp.Location = new System.Drawing.Point(86, 348);
            this.linkLabelLikesHelp.Name = "linkLabelLikesHelp";
            this.linkLabelLikesHelp.Size = new System.Drawing.Size(13, 13);
            this.linkLabelLikesHelp.TabIndex = 8;
            this.linkLabelLikesHelp.TabStop = true;
            this.linkLabelLikesHelp.Text = "?";
            this.linkLabelLikesHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelLikesHelp_LinkClicked);
            // 
            // checkBoxComments
            // 
            this.checkBoxComments.AutoSize = true;
            this.checkBoxComments.Location = new System.Drawing.Point(140, 346);
            this.checkBoxComments.Name = "checkBoxComments";
            this.checkBoxComments.Size = new System.Drawing.Size(74, 17);
            this.checkBoxComments.TabIndex = 9;
            this.checkBoxComments.Text = "Comments";
            this.checkBoxComments.UseVisualStyleBackColor = true;
            this.checkBoxComments.CheckedChanged += new System.EventHandler(this.checkBoxComments_CheckedChanged);
            // 
            // pictureBox9
            // 
            this.pictureBox9.Location = new System.Drawing.Point(226, 344);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(20, 20);
            this.pictureBox9.TabIndex = 10;
            this.pictureBox9.TabStop = false;
            // 
            // linkLabelCommentHelp
            // 
            this.linkLabelCommentHelp.AutoSize = true;
            this.linkLabelCommentHelp.Location = new System.Drawing.Point(250, 348);
            this.linkLabelCommentHelp.Name = "linkLabelCommentHelp";
            this.linkLabelCommentHelp.Size = new System.Drawing.Size(13, 13);
            this.linkLabelCommentHelp.TabIndex = 11;
            this.linkLabelCommentHelp.TabStop = true;
            this.linkLabelCommentHelp.Text = "?";
            this.linkLabelCommentHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCommentHelp_LinkClicked);
            // 
            // checkBoxSubscribed
            // 
            this.checkBoxSubscribed.AutoSize = true;
            this.checkBoxSubscribed.Location = new System.Drawing.Point(290, 346);
            this.checkBoxSubscribed.Name = "checkBoxSubscribed";
            this.checkBoxSubscribed.Size = new System.Drawing.Size(71, 17);
            this.checkBoxSubscribed.TabIndex = 12;
            this.checkBoxSubscribed.Text = "Subscribe";
            this.checkBoxSubscribed.UseVisualStyleBackColor = true;
            this.checkBoxSubscribed.CheckedChanged += new System.EventHandler(this.checkBoxSubscribed_CheckedChanged);
            // 
            // pictureBox10
            // 
            this.pictureBox10.Location = new System.Drawing.Point(380, 344);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new System.Drawing.Size(20, 20);
            this.pictureBox10.TabIndex = 13;
            this.pictureBox10.TabStop = false;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(4, 375);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(56, 13);
            this.label23.TabIndex = 14;
            this.label23.Text = "Comments";
            // 
            // comboBoxCommentType
            // 
            this.comboBoxCommentType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCommentType.FormattingEnabled = true;
            this.comboBoxCommentType.Items.AddRange(new object[] {
            "Inline",
            "Link",
            "Inline (video blog)"});
            this.comboBoxCommentType.Location = new System.Drawing.Point(76, 372);
            this.comboBoxCommentType.Name = "comboBoxCommentType";
            this.comboBoxCommentType.Size = new System.Drawing.Size(110, 21);
            this.comboBoxCommentType.TabIndex = 15;
            this.comboBoxCommentType.SelectedIndexChanged += new System.EventHandler(this.comboBoxCommentType_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(194, 375);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(31, 13);
            this.label8.TabIndex = 16;
            this.label8.Text = "Color";
            // 
            // comboBoxCommentColor
            // 
            this.comboBoxCommentColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCommentColor.FormattingEnabled = true;
            this.comboBoxCommentColor.Items.AddRange(new object[] {
            "DarkSlateGray",
            "Black",
            "LightGray",
            "Blue",
            "DarkGray",
            "Gray",
            "Brown",
            "DarkRed",
            "White",
            "Yellow",
            "Red",
            "Green",
            "Lime"});
            this.comboBoxCommentColor.Location = new System.Drawing.Point(236, 372);
            this.comboBoxCommentColor.MaxDropDownItems = 13;
            this.comboBoxCommentColor.Name = "comboBoxCommentColor";
            this.comboBoxCommentColor.Size = new System.Drawing.Size(100, 21);
            this.comboBoxCommentColor.TabIndex = 17;
            this.comboBoxCommentColor.SelectedIndexChanged += new System.EventHandler(this.comboBoxCommentColor_SelectedIndexChanged);
            // 
            // checkBoxDisableCommentPosting
            // 
            this.checkBoxDisableCommentPosting.AutoSize = true;
            this.checkBoxDisableCommentPosting.Location = new System.Drawing.Point(342, 374);
            this.checkBoxDisableCommentPosting.Name = "checkBoxDisableCommentPosting";
            this.checkBoxDisableCommentPosting.Size = new System.Drawing.Size(77, 17);
            this.checkBoxDisableCommentPosting.TabIndex = 18;
            this.checkBoxDisableCommentPosting.Text = "No posting";
            this.checkBoxDisableCommentPosting.UseVisualStyleBackColor = true;
            this.checkBoxDisableCommentPosting.CheckedChanged += new System.EventHandler(this.checkBoxDisableCommentPosting_CheckedChanged_1);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label29.Location = new System.Drawing.Point(4, 404);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(38, 13);
            this.label29.TabIndex = 19;
            this.label29.Text = "Extras";
            // 
            // pictureBox5
            // 
            this.pictureBox5.Location = new System.Drawing.Point(410, 402);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(20, 20);
            this.pictureBox5.TabIndex = 20;
            this.pictureBox5.TabStop = false;
            // 
            // checkBoxDownload
            // 
            this.checkBoxDownload.AutoSize = true;
            this.checkBoxDownload.Location = new System.Drawing.Point(4, 424);
            this.checkBoxDownload.Name = "checkBoxDownload";
            this.checkBoxDownload.Size = new System.Drawing.Size(72, 17);
            this.checkBoxDownload.TabIndex = 21;
            this.checkBoxDownload.Text = "Download";
            this.checkBoxDownload.UseVisualStyleBackColor = true;
            this.checkBoxDownload.CheckedChanged += new System.EventHandler(this.checkBoxDownload_CheckedChanged);
            // 
            // pictureBox6
            // 
            this.pictureBox6.Location = new System.Drawing.Point(88, 422);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(20, 20);
            this.pictureBox6.TabIndex = 22;
            this.pictureBox6.TabStop = false;
            // 
            // checkBoxThumbtacks
            // 
            this.checkBoxThumbtacks.AutoSize = true;
            this.checkBoxThumbtacks.Location = new System.Drawing.Point(116, 424);
            this.checkBoxThumbtacks.Name = "checkBoxThumbtacks";
            this.checkBoxThumbtacks.Size = new System.Drawing.Size(81, 17);
            this.checkBoxThumbtacks.TabIndex = 23;
            this.checkBoxThumbtacks.Text = "Thumbtacks";
            this.checkBoxThumbtacks.UseVisualStyleBackColor = true;
            this.checkBoxThumbtacks.CheckedChanged += new System.EventHandler(this.checkBoxThumbtacks_CheckedChanged);
            // 
            // comboBoxThumbtackSelect
            // 
            this.comboBoxThumbtackSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxThumbtackSelect.FormattingEnabled = true;
            this.comboBoxThumbtackSelect.Items.AddRange(new object[] {
            "thumbtacks",
            "nails",
            "darts",
            "tape"});
            this.comboBoxThumbtackSelect.Location = new System.Drawing.Point(220, 422);
            this.comboBoxThumbtackSelect.Name = "comboBoxThumbtackSelect";
            this.comboBoxThumbtackSelect.Size = new System.Drawing.Size(100, 21);
            this.comboBoxThumbtackSelect.TabIndex = 24;
            this.comboBoxThumbtackSelect.SelectedIndexChanged += new System.EventHandler(this.comboBoxThumbtackSelect_SelectedIndexChanged);
            // 
            // checkBoxSlideshow
            // 
            this.checkBoxSlideshow.AutoSize = true;
            this.checkBoxSlideshow.Location = new System.Drawing.Point(4, 452);
            this.checkBoxSlideshow.Name = "checkBoxSlideshow";
            this.checkBoxSlideshow.Size = new System.Drawing.Size(71, 17);
            this.checkBoxSlideshow.TabIndex = 25;
            this.checkBoxSlideshow.Text = "Slideshow";
            this.checkBoxSlideshow.UseVisualStyleBackColor = true;
            this.checkBoxSlideshow.CheckedChanged += new System.EventHandler(this.checkBoxSlideshow_CheckedChanged);
            // 
            // labelSlideshowSeconds
            // 
            this.labelSlideshowSeconds.AutoSize = true;
            this.labelSlideshowSeconds.Location = new System.Drawing.Point(100, 454);
            this.labelSlideshowSeconds.Name = "labelSlideshowSeconds";
            this.labelSlideshowSeconds.Size = new System.Drawing.Size(47, 13);
            this.labelSlideshowSeconds.TabIndex = 26;
            this.labelSlideshowSeconds.Text = "Seconds";
            // 
            // textBoxSlideshowSeconds
            // 
            this.textBoxSlideshowSeconds.Location = new System.Drawing.Point(160, 450);
            this.textBoxSlideshowSeconds.Name = "textBoxSlideshowSeconds";
            this.textBoxSlideshowSeconds.Size = new System.Drawing.Size(30, 20);
            this.textBoxSlideshowSeconds.TabIndex = 27;
            this.textBoxSlideshowSeconds.Text = "2";
            this.textBoxSlideshowSeconds.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxSlideshowSeconds_KeyUp);
            // 
            // labelSlideshowMode
            // 
            this.labelSlideshowMode.AutoSize = true;
            this.labelSlideshowMode.Location = new System.Drawing.Point(198, 454);
            this.labelSlideshowMode.Name = "labelSlideshowMode";
            this.labelSlideshowMode.Size = new System.Drawing.Size(34, 13);
            this.labelSlideshowMode.TabIndex = 28;
            this.labelSlideshowMode.Text = "Mode";
            // 
            // comboBoxSlideshowMode
            // 
            this.comboBoxSlideshowMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxSlideshowMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSlideshowMode.FormattingEnabled = true;
            this.comboBoxSlideshowMode.Items.AddRange(new object[] {
            "1 - Standard",
            "2 - Large with index",
            "3 - Full screen"});
            this.comboBoxSlideshowMode.Location = new System.Drawing.Point(240, 450);
            this.comboBoxSlideshowMode.Name = "comboBoxSlideshowMode";
            this.comboBoxSlideshowMode.Size = new System.Drawing.Size(140, 21);
            this.comboBoxSlideshowMode.TabIndex = 29;
            this.comboBoxSlideshowMode.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxSlideshowMode_DrawItem);
            this.comboBoxSlideshowMode.DropDown += new System.EventHandler(this.comboBoxSlideshowMode_DropDown);
            this.comboBoxSlideshowMode.DropDownClosed += new System.EventHandler(this.comboBoxSlideshowMode_DropDownClosed);
            this.comboBoxSlideshowMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxSlideShowMode_SelectedIndexChanged);
            // 
            // checkBoxTranslate
            // 
            this.checkBoxTranslate.AutoSize = true;
            this.checkBoxTranslate.Location = new System.Drawing.Point(4, 480);
            this.checkBoxTranslate.Name = "checkBoxTranslate";
            this.checkBoxTranslate.Size = new System.Drawing.Size(69, 17);
            this.checkBoxTranslate.TabIndex = 30;
            this.checkBoxTranslate.Text = "Translate";
            this.checkBoxTranslate.UseVisualStyleBackColor = true;
            this.checkBoxTranslate.CheckedChanged += new System.EventHandler(this.checkBoxTranslate_CheckedChanged);
            // 
            // checkBoxBackButton
            // 
            this.checkBoxBackButton.AutoSize = true;
            this.checkBoxBackButton.Location = new System.Drawing.Point(100, 480);
            this.checkBoxBackButton.Name = "checkBoxBackButton";
            this.checkBoxBackButton.Size = new System.Drawing.Size(81, 17);
            this.checkBoxBackButton.TabIndex = 31;
            this.checkBoxBackButton.Text = "Back button";
            this.checkBoxBackButton.UseVisualStyleBackColor = true;
            this.checkBoxBackButton.CheckedChanged += new System.EventHandler(this.checkBoxBackButton_CheckedChanged);
            // 
            // checkBoxAudio
            // 
            this.checkBoxAudio.AutoSize = true;
            this.checkBoxAudio.Location = new System.Drawing.Point(210, 480);
            this.checkBoxAudio.Name = "checkBoxAudio";
            this.checkBoxAudio.Size = new System.Drawing.Size(53, 17);
            this.checkBoxAudio.TabIndex = 32;
            this.checkBoxAudio.Text = "Audio";
            this.checkBoxAudio.UseVisualStyleBackColor = true;
            this.checkBoxAudio.CheckedChanged += new System.EventHandler(this.checkBoxAudio_CheckedChanged);
            // 
            // labelAudio
            // 
            this.labelAudio.AutoSize = true;
            this.labelAudio.Location = new System.Drawing.Point(270, 482);
            this.labelAudio.Name = "labelAudio";
            this.labelAudio.Size = new System.Drawing.Size(92, 13);
            this.labelAudio.TabIndex = 33;
            this.labelAudio.Text = "(background.mp3)";
            // 
            // pictureBox7
            // 
            this.pictureBox7.Location = new System.Drawing.Point(410, 480);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(20, 20);
            this.pictureBox7.TabIndex = 34;
            this.pictureBox7.TabStop = false;
            // 
            // buttonOverlay
            // 
            this.buttonOverlay.Location = new System.Drawing.Point(4, 508);
            this.buttonOverlay.Name = "buttonOverlay";
            this.buttonOverlay.Size = new System.Drawing.Size(120, 23);
            this.buttonOverlay.TabIndex = 35;
            this.buttonOverlay.Text = "Overlay...";
            this.toolTip1.SetToolTip(this.buttonOverlay, "Overlay text, date or a graphic onto the images");
            this.buttonOverlay.UseVisualStyleBackColor = true;
            this.buttonOverlay.Click += new System.EventHandler(this.buttonOverlay_Click);
            // 
            // pictureBox8
            // 
            this.pictureBox8.Location = new System.Drawing.Point(130, 510);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(20, 20);
            this.pictureBox8.TabIndex = 36;
            this.pictureBox8.TabStop = false;
            // 
            // panel_Out
            // 
            this.panel_Out.AllowDrop = true;
            this.panel_Out.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_Out.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_Out.Controls.Add(this.label7);
            this.panel_Out.Controls.Add(this.labelSubtitle);
            this.panel_Out.Controls.Add(this.panel3);
            this.panel_Out.Controls.Add(this.panel4);
            this.panel_Out.Location = new System.Drawing.Point(450, 114);
            this.panel_Out.Name = "panel_Out";
            this.panel_Out.Size = new System.Drawing.Size(810, 640);
            this.panel_Out.TabIndex = 16;
            this.panel_Out.DragDrop += new System.Windows.Forms.DragEventHandler(this.panel_Out_DragDrop);
            this.panel_Out.DragEnter += new System.Windows.Forms.DragEventHandler(this.panel_Out_DragEnter);
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(0, 6);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(806, 30);
            this.label7.TabIndex = 0;
            this.label7.Text = "Drag a directory of image files here";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelSubtitle
            // 
            this.labelSubtitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSubtitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSubtitle.Location = new System.Drawing.Point(0, 38);
            this.labelSubtitle.Name = "labelSubtitle";
            this.labelSubtitle.Size = new System.Drawing.Size(806, 34);
            this.labelSubtitle.TabIndex = 1;
            this.labelSubtitle.Text = "Or Youtube URL (or image URL)";
            this.labelSubtitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.comboBoxBackground);
            this.panel3.Controls.Add(this.comboBoxBackgroundColor);
            this.panel3.Controls.Add(this.trackBarTransparencyBackground);
            this.panel3.Controls.Add(this.trackBarBackgroundGradient);
            this.panel3.Controls.Add(this.checkBoxRaised);
            this.panel3.Controls.Add(this.checkBoxRazzleDazzle);
            this.panel3.Controls.Add(this.labelBorder);
            this.panel3.Controls.Add(this.comboBoxBorder);
            this.panel3.Controls.Add(this.comboBoxBorderType);
            this.panel3.Controls.Add(this.comboBoxBorderColor);
            this.panel3.Controls.Add(this.labelMat);
            this.panel3.Controls.Add(this.comboBoxMatSize);
            this.panel3.Controls.Add(this.comboBoxPolaroidColor);
            this.panel3.Controls.Add(this.trackBarTransparency);
            this.panel3.Controls.Add(this.label24);
            this.panel3.Controls.Add(this.label26);
            this.panel3.Controls.Add(this.panelRotation);
            this.panel3.Location = new System.Drawing.Point(0, 76);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(806, 126);
            this.panel3.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Background";
            // 
            // comboBoxBackground
            // 
            this.comboBoxBackground.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBackground.FormattingEnabled = true;
            this.comboBoxBackground.Items.AddRange(new object[] {
            "Photography Slate",
            "Cicada Stripes",
            "Upholstery",
            "Carbon Fiber",
            "Argyle",
            "Cube",
            "Blueprint",
            "Rainbow Bubble",
            "Wallpaper",
            "Crosshatch",
            "Wallpaper 2",
            "Paper",
            "Wood 1",
            "Wood 2",
            "Cardboard 2",
            "Floral 1",
            "Christmas 2",
            "Hi tech",
            "Circles",
            "Stars",
            "CUSTOM IMAGE",
            "Water - anim",
            "Snow - anim",
            "Clouds - anim",
            "Hearts - anim",
            "Stars - anim",
            "Leaves - anim",
            "Hedge Eyes - anim",
            "Debris - anim"});
            this.comboBoxBackground.Location = new System.Drawing.Point(80, 5);
            this.comboBoxBackground.MaxDropDownItems = 30;
            this.comboBoxBackground.Name = "comboBoxBackground";
            this.comboBoxBackground.Size = new System.Drawing.Size(160, 21);
            this.comboBoxBackground.TabIndex = 1;
            this.comboBoxBackground.SelectedIndexChanged += new System.EventHandler(this.look_control_changed);
            // 
            // comboBoxBackgroundColor
            // 
            this.comboBoxBackgroundColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxBackgroundColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBackgroundColor.FormattingEnabled = true;
            this.comboBoxBackgroundColor.Items.AddRange(new object[] {
            "White",
            "Black",
            "Blue",
            "Red",
            "Brown",
            "DarkGray",
            "Blackish"});
            this.comboBoxBackgroundColor.Location = new System.Drawing.Point(246, 5);
            this.comboBoxBackgroundColor.Name = "comboBoxBackgroundColor";
            this.comboBoxBackgroundColor.Size = new System.Drawing.Size(70, 21);
            this.comboBoxBackgroundColor.TabIndex = 2;
            this.comboBoxBackgroundColor.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxColor_DrawItem);
            this.comboBoxBackgroundColor.SelectedIndexChanged += new System.EventHandler(this.look_control_changed);
            // 
            // trackBarTransparencyBackground
            // 
            this.trackBarTransparencyBackground.AutoSize = false;
            this.trackBarTransparencyBackground.Location = new System.Drawing.Point(322, 4);
            this.trackBarTransparencyBackground.Maximum = 10;
            this.trackBarTransparencyBackground.Name = "trackBarTransparencyBackground";
            this.trackBarTransparencyBackground.Size = new System.Drawing.Size(100, 24);
            this.trackBarTransparencyBackground.TabIndex = 3;
            this.trackBarTransparencyBackground.TickStyle = System.Windows.Forms.TickStyle.None;
            this.toolTip1.SetToolTip(this.trackBarTransparencyBackground, "Background transparency");
            this.trackBarTransparencyBackground.ValueChanged += new System.EventHandler(this.look_control_changed);
            // 
            // trackBarBackgroundGradient
            // 
            this.trackBarBackgroundGradient.AutoSize = false;
            this.trackBarBackgroundGradient.Location = new System.Drawing.Point(428, 4);
            this.trackBarBackgroundGradient.Maximum = 10;
            this.trackBarBackgroundGradient.Name = "trackBarBackgroundGradient";
            this.trackBarBackgroundGradient.Size = new System.Drawing.Size(100, 24);
            this.trackBarBackgroundGradient.TabIndex = 4;
            this.trackBarBackgroundGradient.TickStyle = System.Windows.Forms.TickStyle.None;
            this.toolTip1.SetToolTip(this.trackBarBackgroundGradient, "Background gradient");
            this.trackBarBackgroundGradient.ValueChanged += new System.EventHandler(this.look_control_changed);
            // 
            // checkBoxRaised
            // 
            this.checkBoxRaised.AutoSize = true;
            this.checkBoxRaised.Location = new System.Drawing.Point(540, 7);
            this.checkBoxRaised.Name = "checkBoxRaised";
            this.checkBoxRaised.Size = new System.Drawing.Size(57, 17);
            this.checkBoxRaised.TabIndex = 5;
            this.checkBoxRaised.Text = "Raised";
            this.checkBoxRaised.UseVisualStyleBackColor = true;
            this.checkBoxRaised.CheckedChanged += new System.EventHandler(this.look_control_changed);
            // 
            // checkBoxRazzleDazzle
            // 
            this.checkBoxRazzleDazzle.AutoSize = true;
            this.checkBoxRazzleDazzle.Location = new System.Drawing.Point(6, 38);
            this.checkBoxRazzleDazzle.Name = "checkBoxRazzleDazzle";
            this.checkBoxRazzleDazzle.Size = new System.Drawing.Size(87, 17);
            this.checkBoxRazzleDazzle.TabIndex = 6;
            this.checkBoxRazzleDazzle.Text = "Polaroid look";
            this.checkBoxRazzleDazzle.UseVisualStyleBackColor = true;
            this.checkBoxRazzleDazzle.CheckedChanged += new System.EventHandler(this.look_control_changed);
            // 
            // labelBorder
            // 
            this.labelBorder.AutoSize = true;
            this.labelBorder.Location = new System.Drawing.Point(120, 40);
            this.labelBorder.Name = "labelBorder";
            this.labelBorder.Size = new System.Drawing.Size(38, 13);
            this.labelBorder.TabIndex = 7;
            this.labelBorder.Text = "Border";
            // 
            // comboBoxBorder
            // 
            this.comboBoxBorder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBorder.FormattingEnabled = true;
            this.comboBoxBorder.Items.AddRange(new object[] {
            "NONE",
            "Solid",
            "Dotted",
            "Groove",
            "Ridge",
            "Double",
            "Frame"});
            this.comboBoxBorder.Location = new System.Drawing.Point(170, 36);
            this.comboBoxBorder.Name = "comboBoxBorder";
            this.comboBoxBorder.Size = new System.Drawing.Size(90, 21);
            this.comboBoxBorder.TabIndex = 8;
            this.comboBoxBorder.SelectedIndexChanged += new System.EventHandler(this.look_control_changed);
            // 
            // comboBoxBorderType
            // 
            this.comboBoxBorderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBorderType.FormattingEnabled = true;
            this.comboBoxBorderType.Items.AddRange(new object[] {
            "1 px",
            "5 px",
            "10 px",
            "20 px",
            "50 px"});
            this.comboBoxBorderType.Location = new System.Drawing.Point(266, 36);
            this.comboBoxBorderType.Name = "comboBoxBorderType";
            this.comboBoxBorderType.Size = new System.Drawing.Size(70, 21);
            this.comboBoxBorderType.TabIndex = 9;
            this.comboBoxBorderType.SelectedIndexChanged += new System.EventHandler(this.look_control_changed);
            // 
            // comboBoxBorderColor
            // 
            this.comboBoxBorderColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxBorderColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBorderColor.FormattingEnabled = true;
            this.comboBoxBorderColor.Items.AddRange(new object[] {
            "White",
            "Black",
            "Blue",
            "Red",
            "Brown",
            "DarkGray",
            "Blackish",
            "Gray"});
            this.comboBoxBorderColor.Location = new System.Drawing.Point(342, 36);
            this.comboBoxBorderColor.Name = "comboBoxBorderColor";
            this.comboBoxBorderColor.Size = new System.Drawing.Size(70, 21);
            this.comboBoxBorderColor.TabIndex = 10;
            this.comboBoxBorderColor.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxColor_DrawItem);
            this.comboBoxBorderColor.SelectedIndexChanged += new System.EventHandler(this.look_control_changed);
            // 
            // labelMat
            // 
            this.labelMat.AutoSize = true;
            this.labelMat.Location = new System.Drawing.Point(120, 70);
            this.labelMat.Name = "labelMat";
            this.labelMat.Size = new System.Drawing.Size(23, 13);
            this.labelMat.TabIndex = 11;
            this.labelMat.Text = "Mat";
            // 
            // comboBoxMatSize
            // 
            this.comboBoxMatSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMatSize.FormattingEnabled = true;
            this.comboBoxMatSize.Items.AddRange(new object[] {
            "Thin",
            "Normal",
            "Wide",
            "Wider",
            "Widest"});
            this.comboBoxMatSize.Location = new System.Drawing.Point(170, 66);
            this.comboBoxMatSize.Name = "comboBoxMatSize";
            this.comboBoxMatSize.Size = new System.Drawing.Size(90, 21);
            this.comboBoxMatSize.TabIndex = 12;
            this.comboBoxMatSize.SelectedIndexChanged += new System.EventHandler(this.look_control_changed);
            // 
            // comboBoxPolaroidColor
            // 
            this.comboBoxPolaroidColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxPolaroidColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPolaroidColor.FormattingEnabled = true;
            this.comboBoxPolaroidColor.Items.AddRange(new object[] {
            "White",
            "Black",
            "Blue",
            "Red",
            "Brown",
            "DarkGray",
            "Blackish",
            "Gray"});
            this.comboBoxPolaroidColor.Location = new System.Drawing.Point(266, 66);
            this.comboBoxPolaroidColor.Name = "comboBoxPolaroidColor";
            this.comboBoxPolaroidColor.Size = new System.Drawing.Size(70, 21);
            this.comboBoxPolaroidColor.TabIndex = 13;
            this.comboBoxPolaroidColor.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxColor_DrawItem);
            this.comboBoxPolaroidColor.SelectedIndexChanged += new System.EventHandler(this.look_control_changed);
            // 
            // trackBarTransparency
            // 
            this.trackBarTransparency.AutoSize = false;
            this.trackBarTransparency.Location = new System.Drawing.Point(342, 65);
            this.trackBarTransparency.Maximum = 10;
            this.trackBarTransparency.Name = "trackBarTransparency";
            this.trackBarTransparency.Size = new System.Drawing.Size(100, 24);
            this.trackBarTransparency.TabIndex = 14;
            this.trackBarTransparency.TickStyle = System.Windows.Forms.TickStyle.None;
            this.toolTip1.SetToolTip(this.trackBarTransparency, "Mat transparency");
            this.trackBarTransparency.Value = 10;
            this.trackBarTransparency.MouseLeave += new System.EventHandler(this.trackBarTransparency_MouseLeave);
            this.trackBarTransparency.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarTransparency_MouseUp);
            this.trackBarTransparency.Scroll += new System.EventHandler(this.trackBarTransparency_Scroll);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(270, 101);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(210, 13);
            this.label24.TabIndex = 15;
            this.label24.Text = "Changes made here mark the theme with *";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.Location = new System.Drawing.Point(650, 9);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(90, 13);
            this.label26.TabIndex = 16;
            this.label26.Text = "Look of the page";
            // 
            // panelRotation
            // 
            this.panelRotation.Controls.Add(this.label3);
            this.panelRotation.Controls.Add(this.comboBoxRotation);
            this.panelRotation.Location = new System.Drawing.Point(0, 94);
            this.panelRotation.Name = "panelRotation";
            this.panelRotation.Size = new System.Drawing.Size(260, 28);
            this.panelRotation.TabIndex = 17;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Rotation";
            // 
            // comboBoxRotation
            // 
            this.comboBoxRotation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRotation.FormattingEnabled = true;
            this.comboBoxRotation.Items.AddRange(new object[] {
            "None",
            "Slight",
            "Normal",
            "More",
            "Wild"});
            this.comboBoxRotation.Location = new System.Drawing.Point(80, 3);
            this.comboBoxRotation.Name = "comboBoxRotation";
            this.comboBoxRotation.Size = new System.Drawing.Size(90, 21);
            this.comboBoxRotation.TabIndex = 1;
            this.comboBoxRotation.SelectedIndexChanged += new System.EventHandler(this.look_control_changed);
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.Controls.Add(this.textBoxCaption);
            this.panel4.Controls.Add(this.pictureBox1);
            this.panel4.Controls.Add(this.label25);
            this.panel4.Controls.Add(this.labelExif);
            this.panel4.Controls.Add(this.buttonBack);
            this.panel4.Controls.Add(this.buttonForward);
            this.panel4.Controls.Add(this.checkBoxExclude);
            this.panel4.Controls.Add(this.labelExclusionCnt);
            this.panel4.Controls.Add(this.buttonClearAll);
            this.panel4.Controls.Add(this.progressBar1);
            this.panel4.Controls.Add(this.pictureBox2);
            this.panel4.Location = new System.Drawing.Point(0, 204);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(806, 432);
            this.panel4.TabIndex = 3;
            // 
            // textBoxCaption
            // 
            this.textBoxCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxCaption.Location = new System.Drawing.Point(0, 4);
            this.textBoxCaption.Name = "textBoxCaption";
            this.textBoxCaption.Size = new System.Drawing.Size(611, 20);
            this.textBoxCaption.TabIndex = 0;
            this.toolTip1.SetToolTip(this.textBoxCaption, "Caption of this picture (Enter for the next one)");
            this.textBoxCaption.Visible = false;
            this.textBoxCaption.DoubleClick += new System.EventHandler(this.textBoxCaption_DoubleClick);
            this.textBoxCaption.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxCaption_KeyDown);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Location = new System.Drawing.Point(0, 30);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(611, 374);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.DoubleClick += new System.EventHandler(this.pictureBox1_DoubleClick);
            this.pictureBox1.MouseEnter += new System.EventHandler(this.pictureBox1_MouseEnter);
            this.pictureBox1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.pictureBox1_PreviewKeyDown);
            // 
            // label25
            // 
            this.label25.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.Location = new System.Drawing.Point(616, 4);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(42, 13);
            this.label25.TabIndex = 2;
            this.label25.Text = "Picture";
            // 
            // labelExif
            // 
            this.labelExif.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelExif.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelExif.Location = new System.Drawing.Point(616, 22);
            this.labelExif.Name = "labelExif";
            this.labelExif.Size = new System.Drawing.Size(190, 232);
            this.labelExif.TabIndex = 3;
            this.labelExif.Text = "";
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBack.Location = new System.Drawing.Point(616, 262);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(45, 30);
            this.buttonBack.TabIndex = 4;
            this.buttonBack.Text = "<";
            this.buttonBack.UseVisualStyleBackColor = true;
            this.buttonBack.Visible = false;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            this.buttonBack.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonBack_MouseDown);
            this.buttonBack.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonBack_MouseUp);
            // 
            // buttonForward
            // 
            this.buttonForward.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonForward.Location = new System.Drawing.Point(664, 262);
            this.buttonForward.Name = "buttonForward";
            this.buttonForward.Size = new System.Drawing.Size(45, 30);
            this.buttonForward.TabIndex = 5;
            this.buttonForward.Text = ">";
            this.buttonForward.UseVisualStyleBackColor = true;
            this.buttonForward.Visible = false;
            this.buttonForward.Click += new System.EventHandler(this.buttonForward_Click);
            this.buttonForward.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonForward_MouseDown);
            this.buttonForward.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonForward_MouseUp);
            // 
            // checkBoxExclude
            // 
            this.checkBoxExclude.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxExclude.AutoSize = true;
            this.checkBoxExclude.Location = new System.Drawing.Point(616, 300);
            this.checkBoxExclude.Name = "checkBoxExclude";
            this.checkBoxExclude.Size = new System.Drawing.Size(64, 17);
            this.checkBoxExclude.TabIndex = 6;
            this.checkBoxExclude.Text = "Exclude";
            this.toolTip1.SetToolTip(this.checkBoxExclude, "Leave this picture out of the album");
            this.checkBoxExclude.UseVisualStyleBackColor = true;
            this.checkBoxExclude.Visible = false;
            this.checkBoxExclude.Click += new System.EventHandler(this.checkBoxExclude_Click);
            // 
            // labelExclusionCnt
            // 
            this.labelExclusionCnt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelExclusionCnt.AutoSize = true;
            this.labelExclusionCnt.Location = new System.Drawing.Point(690, 301);
            this.labelExclusionCnt.Name = "labelExclusionCnt";
            this.labelExclusionCnt.Size = new System.Drawing.Size(13, 13);
            this.labelExclusionCnt.TabIndex = 7;
            this.labelExclusionCnt.Text = "0";
            this.labelExclusionCnt.Visible = false;
            // 
            // buttonClearAll
            // 
            this.buttonClearAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClearAll.Location = new System.Drawing.Point(616, 324);
            this.buttonClearAll.Name = "buttonClearAll";
            this.buttonClearAll.Size = new System.Drawing.Size(100, 23);
            this.buttonClearAll.TabIndex = 8;
            this.buttonClearAll.Text = "Clear exclusions";
            this.buttonClearAll.UseVisualStyleBackColor = true;
            this.buttonClearAll.Visible = false;
            this.buttonClearAll.Click += new System.EventHandler(this.buttonClearAll_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(0, 410);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(806, 16);
            this.progressBar1.TabIndex = 9;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox2.Location = new System.Drawing.Point(786, 262);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(20, 20);
            this.pictureBox2.TabIndex = 10;
            this.pictureBox2.TabStop = false;
            // 
            // buttonBegin
            // 
            this.buttonBegin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonBegin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonBegin.BackgroundImage")));
            this.buttonBegin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonBegin.Location = new System.Drawing.Point(4, 760);
            this.buttonBegin.Name = "buttonBegin";
            this.buttonBegin.Size = new System.Drawing.Size(110, 36);
            this.buttonBegin.TabIndex = 17;
            this.buttonBegin.Text = "Regenerate";
            this.buttonBegin.UseVisualStyleBackColor = true;
            this.buttonBegin.Click += new System.EventHandler(this.buttonBegin_Click);
            // 
            // buttonPreview
            // 
            this.buttonPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonPreview.Location = new System.Drawing.Point(120, 760);
            this.buttonPreview.Name = "buttonPreview";
            this.buttonPreview.Size = new System.Drawing.Size(90, 36);
            this.buttonPreview.TabIndex = 18;
            this.buttonPreview.Text = "Preview";
            this.buttonPreview.UseVisualStyleBackColor = true;
            this.buttonPreview.Click += new System.EventHandler(this.buttonPreview_Click);
            // 
            // buttonPublish
            // 
            this.buttonPublish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonPublish.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonPublish.BackgroundImage")));
            this.buttonPublish.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonPublish.Location = new System.Drawing.Point(216, 760);
            this.buttonPublish.Name = "buttonPublish";
            this.buttonPublish.Size = new System.Drawing.Size(110, 36);
            this.buttonPublish.TabIndex = 19;
            this.buttonPublish.Text = "Publish";
            this.buttonPublish.UseVisualStyleBackColor = true;
            this.buttonPublish.Click += new System.EventHandler(this.buttonPublish_Click);
            // 
            // linkLabelPublishedWebpage
            // 
            this.linkLabelPublishedWebpage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabelPublishedWebpage.AutoSize = true;
            this.linkLabelPublishedWebpage.Location = new System.Drawing.Point(334, 763);
            this.linkLabelPublishedWebpage.Name = "linkLabelPublishedWebpage";
            this.linkLabelPublishedWebpage.Size = new System.Drawing.Size(96, 13);
            this.linkLabelPublishedWebpage.TabIndex = 20;
            this.linkLabelPublishedWebpage.TabStop = true;
            this.linkLabelPublishedWebpage.Text = "Published webpage";
            this.linkLabelPublishedWebpage.Visible = false;
            this.linkLabelPublishedWebpage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelPublishedWebpage_LinkClicked);
            // 
            // WebLinkMain
            // 
            this.WebLinkMain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.WebLinkMain.AutoSize = true;
            this.WebLinkMain.Location = new System.Drawing.Point(334, 781);
            this.WebLinkMain.Name = "WebLinkMain";
            this.WebLinkMain.Size = new System.Drawing.Size(51, 13);
            this.WebLinkMain.TabIndex = 21;
            this.WebLinkMain.TabStop = true;
            this.WebLinkMain.Text = "Webpage";
            this.WebLinkMain.Visible = false;
            this.WebLinkMain.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.WebLinkMain_LinkClicked);
            // 
            // labelWhatChanged
            // 
            this.labelWhatChanged.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelWhatChanged.Location = new System.Drawing.Point(450, 771);
            this.labelWhatChanged.Name = "labelWhatChanged";
            this.labelWhatChanged.Size = new System.Drawing.Size(400, 17);
            this.labelWhatChanged.TabIndex = 22;
            this.labelWhatChanged.Text = "";
            // 
            // labelDebug
            // 
            this.labelDebug.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelDebug.Location = new System.Drawing.Point(860, 771);
            this.labelDebug.Name = "labelDebug";
            this.labelDebug.Size = new System.Drawing.Size(200, 17);
            this.labelDebug.TabIndex = 23;
            this.labelDebug.Text = "";
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Location = new System.Drawing.Point(1168, 760);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(90, 36);
            this.buttonClose.TabIndex = 24;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.doneButton_Click);
            // 
            // Form1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1264, 822);
            this.Controls.Add(this.statusBar1);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.textBoxTitle);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.textBoxSubTitle);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.comboBoxDescription);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.comboBoxVideos);
            this.Controls.Add(this.labelVideoCount);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.textBoxVideos);
            this.Controls.Add(this.buttonDescriptionDone);
            this.Controls.Add(this.buttonDescriptionPreview);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelControls);
            this.Controls.Add(this.panel_Out);
            this.Controls.Add(this.buttonBegin);
            this.Controls.Add(this.buttonPreview);
            this.Controls.Add(this.buttonPublish);
            this.Controls.Add(this.linkLabelPublishedWebpage);
            this.Controls.Add(this.WebLinkMain);
            this.Controls.Add(this.labelWhatChanged);
            this.Controls.Add(this.labelDebug);
            this.Controls.Add(this.buttonClose);
            this.MinimumSize = new System.Drawing.Size(900, 600);
            this.Name = "Form1";
            this.Text = "PageGen";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.LocationChanged += new System.EventHandler(this.Form1_LocationChanged);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelControls.ResumeLayout(false);
            this.panelControls.PerformLayout();
            this.panelTheme.ResumeLayout(false);
            this.panelTheme.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CellPadding)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPlacemark2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMapZoom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPlacemark)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            this.panel_Out.ResumeLayout(false);
            this.panel_Out.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTransparencyBackground)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBackgroundGradient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTransparency)).EndInit();
            this.panelRotation.ResumeLayout(false);
            this.panelRotation.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
