/*
 * Builds a settings form where the user picks text overlays (author text, caption, date/time,
 * filename), a rotated text watermark and an image overlay, and positions them on a scaled
 * preview. Almost every control event, unless mask_events is set, ends in draw_overlays. That
 * method copies control values into the shared OverlayDescriptor, moves the four text labels and
 * paints the image and watermark into a fresh preview bitmap. Dragging changes descriptor pixel
 * locations, and compute_relative_positions converts them into fractions of the preview size.
 * save_settings writes everything as a fixed sequence of lines, and retrieve_settings must read
 * them back in exactly that order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.IO;
using System.Drawing.Drawing2D;

namespace PageGen
{
    /// <summary>
    /// One OverlayDescriptor instance holds each overlay's settings and positions. The preview
    /// box's size is the reference for every relative coordinate this form computes.
    /// </summary>
    public class Watermark : Form
    {
        /// <summary>
        /// True while a mouse button is held on the preview or on a label. Move handlers only drag
        /// while it is set, and draw_overlays skips saving while it is set.
        /// </summary>
        public bool mousedown = false;
        /// <summary>
        /// Scale last used to draw the image overlay. The mouse-down hit test reuses it so the
        /// clickable area matches what is on screen; until the first draw it holds this starting
        /// value.
        /// </summary>
        public double scale_factor = 0.20;
        /// <summary>
        /// Directory that receives an extra hidden copy of the settings. Nothing is written there
        /// unless the directory exists.
        /// </summary>
        public string target = "";

        /// <summary>
        /// Shared per-element state: enable flags, font, colour and size indexes, pixel and
        /// relative positions, and drag offsets.
        /// </summary>
        public OverlayDescriptor Overlay;
        public ComboBox comboBoxWatermarkColor;
        /// <summary>
        /// Bitmap for the image overlay. This form replaces it and disposes the old one whenever a
        /// new file is loaded.
        /// </summary>
        public Bitmap graphic;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        public Label labelAuthor;
        private Panel panel1;
        public Label labelCaption;
        public Label labelFilename;
        public Label labelDatetime;
        private Label label7;
        private Label label8;
        private Label label9;
        public TrackBar trackBarScale;
        private Label label10;
        public ComboBox comboBoxDateformat;
        private Label label11;
        public Button buttonBegin;
        private ToolTip toolTip1;
        private TrackBar trackBarBackgroundColor;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label15;
        private Label label16;
        private Label label17;
        private Label label18;
        private Label label19;
        /// <summary>
        /// Set while retrieve_settings fills the controls, so the handlers that check it neither
        /// redraw nor re-seed positions partway through loading.
        /// </summary>
        public bool mask_events = false;
        public CheckBox checkBoxAuthor;
        public TextBox textBoxAuthor;
        public ComboBox comboBoxAuthorColor;
        public ComboBox comboBoxAuthorFont;
        public CheckBox checkBoxCaption;
        public CheckBox checkBoxDatetime;
        public CheckBox checkBoxFilename;
        public CheckBox checkBoxWatermark;
        public TextBox textBoxWatermark;
        public TrackBar trackBarAlpha;
        public CheckBox checkBoxGraphic;
        public TextBox textBoxGraphicsFilename;
        public Button buttonChooseFile;
        public PictureBox pictureBox1;
        public Button buttonClose;
        public ComboBox comboBoxAuthorFontsize;
        private Label label1;
        public ComboBox comboBoxCaptionColor;
        public ComboBox comboBoxCaptionFontsize;
        public ComboBox comboBoxCaptionFont;
        public ComboBox comboBoxDatetimeColor;
        public ComboBox comboBoxDatetimeFontsize;
        public ComboBox comboBoxFilenameColor;
        public ComboBox comboBoxFilenameFontsize;
        private IContainer components;
        
        public Watermark()
        {
            // The designer code must run first, because the lines below use the labels and the
            // preview box it creates.
            InitializeComponent();
            // Every element is created before any handler can run, since the click, drag and draw
            // code dereferences all six without null checks.
            Overlay = new OverlayDescriptor();
            Overlay.author = new OverlayElement();
            Overlay.caption = new OverlayElement();
            Overlay.datetime = new OverlayElement();
            Overlay.filename = new OverlayElement();
            Overlay.graphic = new OverlayElement();
            Overlay.watermark = new OverlayElement();
            // The labels are reparented from the panel to the preview box. Their transparent
            // background then shows the preview bitmap, and their Location becomes preview
            // coordinates, the same space as the overlay positions.
            labelDatetime.Parent = pictureBox1;  
            labelCaption.Parent = pictureBox1;  
            labelAuthor.Parent = pictureBox1;  
            labelFilename.Parent = pictureBox1; 
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. It wires every colour, font and size combo to one shared
        /// redraw handler, both track bars for alpha and scale to another, and each of the four
        /// labels to the same three drag handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Watermark));
            this.checkBoxAuthor = new System.Windows.Forms.CheckBox();
            this.textBoxAuthor = new System.Windows.Forms.TextBox();
            this.comboBoxAuthorColor = new System.Windows.Forms.ComboBox();
            this.comboBoxAuthorFont = new System.Windows.Forms.ComboBox();
            this.checkBoxCaption = new System.Windows.Forms.CheckBox();
            this.checkBoxDatetime = new System.Windows.Forms.CheckBox();
            this.checkBoxFilename = new System.Windows.Forms.CheckBox();
            this.checkBoxWatermark = new System.Windows.Forms.CheckBox();
            this.textBoxWatermark = new System.Windows.Forms.TextBox();
            this.trackBarAlpha = new System.Windows.Forms.TrackBar();
            this.checkBoxGraphic = new System.Windows.Forms.CheckBox();
            this.textBoxGraphicsFilename = new System.Windows.Forms.TextBox();
            this.buttonChooseFile = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.comboBoxAuthorFontsize = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxCaptionColor = new System.Windows.Forms.ComboBox();
            this.comboBoxCaptionFontsize = new System.Windows.Forms.ComboBox();
            this.comboBoxCaptionFont = new System.Windows.Forms.ComboBox();
            this.comboBoxDatetimeColor = new System.Windows.Forms.ComboBox();
            this.comboBoxDatetimeFontsize = new System.Windows.Forms.ComboBox();
            this.comboBoxFilenameColor = new System.Windows.Forms.ComboBox();
            this.comboBoxFilenameFontsize = new System.Windows.Forms.ComboBox();
            this.comboBoxWatermarkColor = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.labelAuthor = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelCaption = new System.Windows.Forms.Label();
            this.labelFilename = new System.Windows.Forms.Label();
            this.labelDatetime = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.trackBarScale = new System.Windows.Forms.TrackBar();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBoxDateformat = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.buttonBegin = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.trackBarBackgroundColor = new System.Windows.Forms.TrackBar();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAlpha)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBackgroundColor)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxAuthor
            // 
            this.checkBoxAuthor.AutoSize = true;
            this.checkBoxAuthor.ForeColor = System.Drawing.Color.DarkKhaki;
            this.checkBoxAuthor.Location = new System.Drawing.Point(14, 65);
            this.checkBoxAuthor.Name = "checkBoxAuthor";
            this.checkBoxAuthor.Size = new System.Drawing.Size(85, 17);
            this.checkBoxAuthor.TabIndex = 0;
            this.checkBoxAuthor.Text = "Author / text";
            this.toolTip1.SetToolTip(this.checkBoxAuthor, "Add an author or any text to the images");
            this.checkBoxAuthor.UseVisualStyleBackColor = true;
            this.checkBoxAuthor.Click += new System.EventHandler(this.checkBoxAuthor_Click);
            // 
            // textBoxAuthor
            // 
            this.textBoxAuthor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.textBoxAuthor.Location = new System.Drawing.Point(354, 62);
            this.textBoxAuthor.Name = "textBoxAuthor";
            this.textBoxAuthor.Size = new System.Drawing.Size(185, 20);
            this.textBoxAuthor.TabIndex = 1;
            this.toolTip1.SetToolTip(this.textBoxAuthor, "The author\'s name or other text to be overlaid");
            this.textBoxAuthor.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyUp);
            // 
            // comboBoxAuthorColor
            // 
            this.comboBoxAuthorColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.comboBoxAuthorColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAuthorColor.FormattingEnabled = true;
            this.comboBoxAuthorColor.Items.AddRange(new object[] {
            "Black",
            "White",
            "Gray",
            "DarkGray",
            "Yellow",
            "Red",
            "Green",
            "Blue"});
            this.comboBoxAuthorColor.Location = new System.Drawing.Point(155, 61);
            this.comboBoxAuthorColor.Name = "comboBoxAuthorColor";
            this.comboBoxAuthorColor.Size = new System.Drawing.Size(91, 21);
            this.comboBoxAuthorColor.TabIndex = 2;
            this.toolTip1.SetToolTip(this.comboBoxAuthorColor, "color of the author/text overlay");
            this.comboBoxAuthorColor.SelectedValueChanged += new System.EventHandler(this.comboBoxCaptionFont_SelectedValueChanged);
            // 
            // comboBoxAuthorFont
            // 
            this.comboBoxAuthorFont.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.comboBoxAuthorFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAuthorFont.FormattingEnabled = true;
            this.comboBoxAuthorFont.Items.AddRange(new object[] {
            "Plain",
            "Cursive1",
            "Cursive2",
            "Cursive3",
            "Cursive-fancy1",
            "Cursive-fancy2",
            "Cursive-fancy3",
            "Handprint1",
            "Handprint2",
            "Handprint3",
            "Cartoon1",
            "Cartoon2",
            "Cartoon3",
            "Impact1"});
            this.comboBoxAuthorFont.Location = new System.Drawing.Point(252, 61);
            this.comboBoxAuthorFont.MaxDropDownItems = 15;
            this.comboBoxAuthorFont.Name = "comboBoxAuthorFont";
            this.comboBoxAuthorFont.Size = new System.Drawing.Size(96, 21);
            this.comboBoxAuthorFont.TabIndex = 2;
            this.toolTip1.SetToolTip(this.comboBoxAuthorFont, "Font style of the author/text overlay");
            this.comboBoxAuthorFont.SelectedValueChanged += new System.EventHandler(this.comboBoxCaptionFont_SelectedValueChanged);
            // 
            // checkBoxCaption
            // 
            this.checkBoxCaption.AutoSize = true;
            this.checkBoxCaption.ForeColor = System.Drawing.Color.DarkKhaki;
            this.checkBoxCaption.Location = new System.Drawing.Point(14, 92);
            this.checkBoxCaption.Name = "checkBoxCaption";
            this.checkBoxCaption.Size = new System.Drawing.Size(62, 17);
            this.checkBoxCaption.TabIndex = 0;
            this.checkBoxCaption.Text = "Caption";
            this.toolTip1.SetToolTip(this.checkBoxCaption, "Add the image\'s caption directly on the images");
            this.checkBoxCaption.UseVisualStyleBackColor = true;
            this.checkBoxCaption.Click += new System.EventHandler(this.checkBoxCaption_Click);
            // 
            // checkBoxDatetime
            // 
            this.checkBoxDatetime.AutoSize = true;
            this.checkBoxDatetime.ForeColor = System.Drawing.Color.DarkKhaki;
            this.checkBoxDatetime.Location = new System.Drawing.Point(14, 118);
            this.checkBoxDatetime.Name = "checkBoxDatetime";
            this.checkBoxDatetime.Size = new System.Drawing.Size(77, 17);
            this.checkBoxDatetime.TabIndex = 0;
            this.checkBoxDatetime.Text = "Date/Time";
            this.toolTip1.SetToolTip(this.checkBoxDatetime, "Add the image\'s capture date/time directly on the images");
            this.checkBoxDatetime.UseVisualStyleBackColor = true;
            this.checkBoxDatetime.Click += new System.EventHandler(this.checkBoxDatetime_Click);
            // 
            // checkBoxFilename
            // 
            this.checkBoxFilename.AutoSize = true;
            this.checkBoxFilename.ForeColor = System.Drawing.Color.DarkKhaki;
            this.checkBoxFilename.Location = new System.Drawing.Point(14, 144);
            this.checkBoxFilename.Name = "checkBoxFilename";
            this.checkBoxFilename.Size = new System.Drawing.Size(68, 17);
            this.checkBoxFilename.TabIndex = 0;
            this.checkBoxFilename.Text = "Filename";
            this.toolTip1.SetToolTip(this.checkBoxFilename, "Add the image\'s filename directly on the images");
            this.checkBoxFilename.UseVisualStyleBackColor = true;
            this.checkBoxFilename.Click += new System.EventHandler(this.checkBoxFilename_Click);
            // 
            // checkBoxWatermark
            // 
            this.checkBoxWatermark.AutoSize = true;
            this.checkBoxWatermark.ForeColor = System.Drawing.Color.DarkKhaki;
            this.checkBoxWatermark.Location = new System.Drawing.Point(14, 199);
            this.checkBoxWatermark.Name = "checkBoxWatermark";
            this.checkBoxWatermark.Size = new System.Drawing.Size(78, 17);
            this.checkBoxWatermark.TabIndex = 0;
            this.checkBoxWatermark.Text = "Watermark";
            this.toolTip1.SetToolTip(this.checkBoxWatermark, "Add a settable watermark directly on the images");
            this.checkBoxWatermark.UseVisualStyleBackColor = true;
            this.checkBoxWatermark.Click += new System.EventHandler(this.checkBoxWatermark_Click);
            // 
            // textBoxWatermark
            // 
            this.textBoxWatermark.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.textBoxWatermark.ForeColor = System.Drawing.Color.Black;
            this.textBoxWatermark.Location = new System.Drawing.Point(104, 197);
            this.textBoxWatermark.Name = "textBoxWatermark";
            this.textBoxWatermark.Size = new System.Drawing.Size(234, 20);
            this.textBoxWatermark.TabIndex = 1;
            this.toolTip1.SetToolTip(this.textBoxWatermark, "Text for the watermark to be applied to the images");
            this.textBoxWatermark.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyUp);
            // 
            // trackBarAlpha
            // 
            this.trackBarAlpha.AutoSize = false;
            this.trackBarAlpha.Location = new System.Drawing.Point(441, 198);
            this.trackBarAlpha.Maximum = 255;
            this.trackBarAlpha.Minimum = 1;
            this.trackBarAlpha.Name = "trackBarAlpha";
            this.trackBarAlpha.Size = new System.Drawing.Size(77, 34);
            this.trackBarAlpha.TabIndex = 3;
            this.trackBarAlpha.TickFrequency = 32;
            this.toolTip1.SetToolTip(this.trackBarAlpha, "Fade for the watermark. Left is more fade, right is less fade.");
            this.trackBarAlpha.Value = 50;
            this.trackBarAlpha.ValueChanged += new System.EventHandler(this.trackBarAlpha_ValueChanged);
            // 
            // checkBoxGraphic
            // 
            this.checkBoxGraphic.ForeColor = System.Drawing.Color.DarkKhaki;
            this.checkBoxGraphic.Location = new System.Drawing.Point(14, 222);
            this.checkBoxGraphic.Name = "checkBoxGraphic";
            this.checkBoxGraphic.Size = new System.Drawing.Size(96, 39);
            this.checkBoxGraphic.TabIndex = 0;
            this.checkBoxGraphic.Text = "Signature or other graphic";
            this.toolTip1.SetToolTip(this.checkBoxGraphic, "Add a graphic (jpg, png, etc.) directly on the images");
            this.checkBoxGraphic.UseVisualStyleBackColor = true;
            this.checkBoxGraphic.Click += new System.EventHandler(this.checkBoxGraphic_Click);
            // 
            // textBoxGraphicsFilename
            // 
            this.textBoxGraphicsFilename.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.textBoxGraphicsFilename.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxGraphicsFilename.ForeColor = System.Drawing.Color.Gray;
            this.textBoxGraphicsFilename.Location = new System.Drawing.Point(104, 232);
            this.textBoxGraphicsFilename.Name = "textBoxGraphicsFilename";
            this.textBoxGraphicsFilename.ReadOnly = true;
            this.textBoxGraphicsFilename.Size = new System.Drawing.Size(234, 18);
            this.textBoxGraphicsFilename.TabIndex = 1;
            this.textBoxGraphicsFilename.Text = "Filename";
            this.toolTip1.SetToolTip(this.textBoxGraphicsFilename, "Filename of the graphic chosen");
            // 
            // buttonChooseFile
            // 
            this.buttonChooseFile.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.buttonChooseFile.Location = new System.Drawing.Point(344, 231);
            this.buttonChooseFile.Name = "buttonChooseFile";
            this.buttonChooseFile.Size = new System.Drawing.Size(91, 23);
            this.buttonChooseFile.TabIndex = 4;
            this.buttonChooseFile.Text = "Choose file";
            this.toolTip1.SetToolTip(this.buttonChooseFile, "Open Windows Explorer to choose a file for the graphic overlay");
            this.buttonChooseFile.UseVisualStyleBackColor = false;
            this.buttonChooseFile.Click += new System.EventHandler(this.buttonChooseFile_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(327, 250);
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.Location = new System.Drawing.Point(459, 555);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(73, 29);
            this.buttonClose.TabIndex = 4;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // comboBoxAuthorFontsize
            // 
            this.comboBoxAuthorFontsize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.comboBoxAuthorFontsize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAuthorFontsize.FormattingEnabled = true;
            this.comboBoxAuthorFontsize.Items.AddRange(new object[] {
            "6",
            "8",
            "9",
            "10",
            "12",
            "14",
            "16",
            "20",
            "24",
            "30",
            "36",
            "48",
            "72",
            "100",
            "150",
            "200"});
            this.comboBoxAuthorFontsize.Location = new System.Drawing.Point(105, 61);
            this.comboBoxAuthorFontsize.MaxDropDownItems = 20;
            this.comboBoxAuthorFontsize.Name = "comboBoxAuthorFontsize";
            this.comboBoxAuthorFontsize.Size = new System.Drawing.Size(44, 21);
            this.comboBoxAuthorFontsize.TabIndex = 2;
            this.toolTip1.SetToolTip(this.comboBoxAuthorFontsize, "font size of the author/text overlay");
            this.comboBoxAuthorFontsize.SelectedValueChanged += new System.EventHandler(this.comboBoxCaptionFont_SelectedValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Yellow;
            this.label1.Location = new System.Drawing.Point(75, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(360, 24);
            this.label1.TabIndex = 6;
            this.label1.Text = "Overlay the following onto the images";
            // 
            // comboBoxCaptionColor
            // 
            this.comboBoxCaptionColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.comboBoxCaptionColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCaptionColor.FormattingEnabled = true;
            this.comboBoxCaptionColor.Items.AddRange(new object[] {
            "Black",
            "White",
            "Gray",
            "DarkGray",
            "Yellow",
            "Red",
            "Green",
            "Blue"});
            this.comboBoxCaptionColor.Location = new System.Drawing.Point(155, 88);
            this.comboBoxCaptionColor.Name = "comboBoxCaptionColor";
            this.comboBoxCaptionColor.Size = new System.Drawing.Size(91, 21);
            this.comboBoxCaptionColor.TabIndex = 2;
            this.toolTip1.SetToolTip(this.comboBoxCaptionColor, "color of the caption overlay");
            this.comboBoxCaptionColor.SelectedValueChanged += new System.EventHandler(this.comboBoxCaptionFont_SelectedValueChanged);
            // 
            // comboBoxCaptionFontsize
            // 
            this.comboBoxCaptionFontsize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.comboBoxCaptionFontsize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCaptionFontsize.FormattingEnabled = true;
            this.comboBoxCaptionFontsize.Items.AddRange(new object[] {
            "6",
            "8",
            "9",
            "10",
            "12",
            "14",
            "16",
            "20",
            "24",
            "30",
            "36",
            "48",
            "72",
            "100",
            "150",
            "200"});
            this.comboBoxCaptionFontsize.Location = new System.Drawing.Point(105, 88);
            this.comboBoxCaptionFontsize.MaxDropDownItems = 20;
            this.comboBoxCaptionFontsize.Name = "comboBoxCaptionFontsize";
            this.comboBoxCaptionFontsize.Size = new System.Drawing.Size(44, 21);
            this.comboBoxCaptionFontsize.TabIndex = 2;
            this.toolTip1.SetToolTip(this.comboBoxCaptionFontsize, "font size of the caption overlay");
            this.comboBoxCaptionFontsize.SelectedValueChanged += new System.EventHandler(this.comboBoxCaptionFont_SelectedValueChanged);
            // 
            // comboBoxCaptionFont
            // 
            this.comboBoxCaptionFont.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.comboBoxCaptionFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCaptionFont.FormattingEnabled = true;
            this.comboBoxCaptionFont.Items.AddRange(new object[] {
            "Plain",
            "Cursive1",
            "Cursive2",
            "Cursive3",
            "Cursive-fancy1",
            "Cursive-fancy2",
            "Cursive-fancy3",
            "Handprint1",
            "Handprint2",
            "Handprint3",
            "Cartoon1",
            "Cartoon2",
            "Cartoon3",
            "Impact1"});
            this.comboBoxCaptionFont.Location = new System.Drawing.Point(252, 88);
            this.comboBoxCaptionFont.MaxDropDownItems = 15;
            this.comboBoxCaptionFont.Name = "comboBoxCaptionFont";
            this.comboBoxCaptionFont.Size = new System.Drawing.Size(96, 21);
            this.comboBoxCaptionFont.TabIndex = 2;
            this.toolTip1.SetToolTip(this.comboBoxCaptionFont, "Font style of the caption overlay");
            this.comboBoxCaptionFont.SelectedValueChanged += new System.EventHandler(this.comboBoxCaptionFont_SelectedValueChanged);
            // 
            // comboBoxDatetimeColor
            // 
            this.comboBoxDatetimeColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.comboBoxDatetimeColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDatetimeColor.FormattingEnabled = true;
            this.comboBoxDatetimeColor.Items.AddRange(new object[] {
            "Black",
            "White",
            "Gray",
            "DarkGray",
            "Yellow",
            "Red",
            "Green",
            "Blue"});
            this.comboBoxDatetimeColor.Location = new System.Drawing.Point(155, 114);
            this.comboBoxDatetimeColor.Name = "comboBoxDatetimeColor";
            this.comboBoxDatetimeColor.Size = new System.Drawing.Size(91, 21);
            this.comboBoxDatetimeColor.TabIndex = 2;
            this.toolTip1.SetToolTip(this.comboBoxDatetimeColor, "color of the date/time overlay");
            this.comboBoxDatetimeColor.SelectedValueChanged += new System.EventHandler(this.comboBoxCaptionFont_SelectedValueChanged);
            // 
            // comboBoxDatetimeFontsize
            // 
            this.comboBoxDatetimeFontsize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.comboBoxDatetimeFontsize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDatetimeFontsize.FormattingEnabled = true;
            this.comboBoxDatetimeFontsize.Items.AddRange(new object[] {
            "6",
            "8",
            "9",
            "10",
            "12",
            "14",
            "16",
            "20",
            "24",
            "30",
            "36",
            "48",
            "72",
            "100",
            "150",
            "200"});
            this.comboBoxDatetimeFontsize.Location = new System.Drawing.Point(105, 114);
            this.comboBoxDatetimeFontsize.MaxDropDownItems = 20;
            this.comboBoxDatetimeFontsize.Name = "comboBoxDatetimeFontsize";
            this.comboBoxDatetimeFontsize.Size = new System.Drawing.Size(44, 21);
            this.comboBoxDatetimeFontsize.TabIndex = 2;
            this.toolTip1.SetToolTip(this.comboBoxDatetimeFontsize, "font size of the date/time overlay");
            this.comboBoxDatetimeFontsize.SelectedValueChanged += new System.EventHandler(this.comboBoxCaptionFont_SelectedValueChanged);
            // 
            // comboBoxFilenameColor
            // 
            this.comboBoxFilenameColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.comboBoxFilenameColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFilenameColor.FormattingEnabled = true;
            this.comboBoxFilenameColor.Items.AddRange(new object[] {
            "Black",
            "White",
            "Gray",
            "DarkGray",
            "Yellow",
            "Red",
            "Green",
            "Blue"});
            this.comboBoxFilenameColor.Location = new System.Drawing.Point(155, 140);
            this.comboBoxFilenameColor.Name = "comboBoxFilenameColor";
            this.comboBoxFilenameColor.Size = new System.Drawing.Size(91, 21);
            this.comboBoxFilenameColor.TabIndex = 2;
            this.toolTip1.SetToolTip(this.comboBoxFilenameColor, "color of the filename overlay");
            this.comboBoxFilenameColor.SelectedValueChanged += new System.EventHandler(this.comboBoxCaptionFont_SelectedValueChanged);
            // 
            // comboBoxFilenameFontsize
            // 
            this.comboBoxFilenameFontsize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.comboBoxFilenameFontsize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFilenameFontsize.FormattingEnabled = true;
            this.comboBoxFilenameFontsize.Items.AddRange(new object[] {
            "6",
            "8",
            "9",
            "10",
            "12",
            "14",
            "16",
            "20",
            "24",
            "30",
            "36",
            "48",
            "72",
            "100",
            "150",
            "200"});
            this.comboBoxFilenameFontsize.Location = new System.Drawing.Point(105, 140);
            this.comboBoxFilenameFontsize.MaxDropDownItems = 20;
            this.comboBoxFilenameFontsize.Name = "comboBoxFilenameFontsize";
            this.comboBoxFilenameFontsize.Size = new System.Drawing.Size(44, 21);
            this.comboBoxFilenameFontsize.TabIndex = 2;
            this.toolTip1.SetToolTip(this.comboBoxFilenameFontsize, "font size of the filename overlay");
            this.comboBoxFilenameFontsize.SelectedValueChanged += new System.EventHandler(this.comboBoxCaptionFont_SelectedValueChanged);
            // 
            // comboBoxWatermarkColor
            // 
            this.comboBoxWatermarkColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.comboBoxWatermarkColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWatermarkColor.FormattingEnabled = true;
            this.comboBoxWatermarkColor.Items.AddRange(new object[] {
            "Black",
            "White",
            "Gray",
            "DarkGray",
            "Yellow",
            "Red",
            "Green",
            "Blue"});
            this.comboBoxWatermarkColor.Location = new System.Drawing.Point(344, 197);
            this.comboBoxWatermarkColor.MaxDropDownItems = 15;
            this.comboBoxWatermarkColor.Name = "comboBoxWatermarkColor";
            this.comboBoxWatermarkColor.Size = new System.Drawing.Size(91, 21);
            this.comboBoxWatermarkColor.TabIndex = 2;
            this.toolTip1.SetToolTip(this.comboBoxWatermarkColor, "color of the watermark overlay");
            this.comboBoxWatermarkColor.SelectedValueChanged += new System.EventHandler(this.comboBoxCaptionFont_SelectedValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.DarkKhaki;
            this.label2.Location = new System.Drawing.Point(183, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "color";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.DarkKhaki;
            this.label3.Location = new System.Drawing.Point(109, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(25, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "size";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.DarkKhaki;
            this.label4.Location = new System.Drawing.Point(281, 45);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(36, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "format";
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Yellow;
            this.label5.Location = new System.Drawing.Point(346, 353);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(195, 51);
            this.label5.TabIndex = 8;
            this.label5.Text = "You must \"Regenerate\" \r\nafter changing these settings \r\nto etch overlays onto images";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.LightSteelBlue;
            this.label6.Location = new System.Drawing.Point(363, 404);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(143, 15);
            this.label6.TabIndex = 8;
            this.label6.Text = "(originals are unaffected)";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelAuthor
            // 
            this.labelAuthor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAuthor.AutoSize = true;
            this.labelAuthor.BackColor = System.Drawing.Color.Transparent;
            this.labelAuthor.Font = new System.Drawing.Font("Arial Narrow", 6.86F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAuthor.Location = new System.Drawing.Point(311, 237);
            this.labelAuthor.Name = "labelAuthor";
            this.labelAuthor.Size = new System.Drawing.Size(32, 14);
            this.labelAuthor.TabIndex = 9;
            this.labelAuthor.Text = "Author";
            this.labelAuthor.Visible = false;
            this.labelAuthor.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelElement_MouseDown);
            this.labelAuthor.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelElement_MouseMove);
            this.labelAuthor.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelElement_MouseUp);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.labelCaption);
            this.panel1.Controls.Add(this.labelFilename);
            this.panel1.Controls.Add(this.labelDatetime);
            this.panel1.Controls.Add(this.labelAuthor);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Location = new System.Drawing.Point(13, 330);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(327, 250);
            this.panel1.TabIndex = 10;
            // 
            // labelCaption
            // 
            this.labelCaption.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCaption.AutoSize = true;
            this.labelCaption.BackColor = System.Drawing.Color.Transparent;
            this.labelCaption.Font = new System.Drawing.Font("Arial Narrow", 6.86F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCaption.Location = new System.Drawing.Point(144, 237);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new System.Drawing.Size(37, 14);
            this.labelCaption.TabIndex = 9;
            this.labelCaption.Text = "Caption";
            this.labelCaption.Visible = false;
            this.labelCaption.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelElement_MouseDown);
            this.labelCaption.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelElement_MouseMove);
            this.labelCaption.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelElement_MouseUp);
            // 
            // labelFilename
            // 
            this.labelFilename.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelFilename.AutoSize = true;
            this.labelFilename.BackColor = System.Drawing.Color.Transparent;
            this.labelFilename.Font = new System.Drawing.Font("Arial Narrow", 6.86F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFilename.Location = new System.Drawing.Point(3, -1);
            this.labelFilename.Name = "labelFilename";
            this.labelFilename.Size = new System.Drawing.Size(42, 14);
            this.labelFilename.TabIndex = 9;
            this.labelFilename.Text = "Filename";
            this.labelFilename.Visible = false;
            this.labelFilename.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelElement_MouseDown);
            this.labelFilename.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelElement_MouseMove);
            this.labelFilename.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelElement_MouseUp);
            // 
            // labelDatetime
            // 
            this.labelDatetime.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDatetime.AutoSize = true;
            this.labelDatetime.BackColor = System.Drawing.Color.Transparent;
            this.labelDatetime.Font = new System.Drawing.Font("Arial Narrow", 6.86F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDatetime.Location = new System.Drawing.Point(300, -1);
            this.labelDatetime.Name = "labelDatetime";
            this.labelDatetime.Size = new System.Drawing.Size(25, 14);
            this.labelDatetime.TabIndex = 9;
            this.labelDatetime.Text = "Date";
            this.labelDatetime.Visible = false;
            this.labelDatetime.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelElement_MouseDown);
            this.labelDatetime.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelElement_MouseMove);
            this.labelDatetime.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelElement_MouseUp);
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.DarkKhaki;
            this.label7.Location = new System.Drawing.Point(91, 290);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(156, 20);
            this.label7.TabIndex = 8;
            this.label7.Text = "Overlay placement";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.DarkKhaki;
            this.label8.Location = new System.Drawing.Point(76, 309);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(182, 15);
            this.label8.TabIndex = 8;
            this.label8.Text = "drag them around to move them";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.DarkKhaki;
            this.label9.Location = new System.Drawing.Point(508, 199);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(28, 13);
            this.label9.TabIndex = 7;
            this.label9.Text = "fade";
            // 
            // trackBarScale
            // 
            this.trackBarScale.AutoSize = false;
            this.trackBarScale.Location = new System.Drawing.Point(441, 235);
            this.trackBarScale.Maximum = 100;
            this.trackBarScale.Minimum = 1;
            this.trackBarScale.Name = "trackBarScale";
            this.trackBarScale.Size = new System.Drawing.Size(77, 35);
            this.trackBarScale.TabIndex = 3;
            this.trackBarScale.TickFrequency = 10;
            this.toolTip1.SetToolTip(this.trackBarScale, "Scale the graphic overlay smaller (left) or larger (right)");
            this.trackBarScale.Value = 50;
            this.trackBarScale.ValueChanged += new System.EventHandler(this.trackBarAlpha_ValueChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.DarkKhaki;
            this.label10.Location = new System.Drawing.Point(508, 235);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(31, 13);
            this.label10.TabIndex = 7;
            this.label10.Text = "scale";
            // 
            // comboBoxDateformat
            // 
            this.comboBoxDateformat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.comboBoxDateformat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDateformat.FormattingEnabled = true;
            this.comboBoxDateformat.Items.AddRange(new object[] {
            "Date only",
            "Date/time",
            "EXIF date/time"});
            this.comboBoxDateformat.Location = new System.Drawing.Point(252, 115);
            this.comboBoxDateformat.Name = "comboBoxDateformat";
            this.comboBoxDateformat.Size = new System.Drawing.Size(96, 21);
            this.comboBoxDateformat.TabIndex = 2;
            this.toolTip1.SetToolTip(this.comboBoxDateformat, "format of the date/time element");
            this.comboBoxDateformat.SelectedValueChanged += new System.EventHandler(this.comboBoxDateformat_SelectedValueChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.DarkKhaki;
            this.label11.Location = new System.Drawing.Point(110, 32);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(25, 13);
            this.label11.TabIndex = 7;
            this.label11.Text = "font";
            // 
            // buttonBegin
            // 
            this.buttonBegin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBegin.BackColor = System.Drawing.Color.Transparent;
            this.buttonBegin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonBegin.BackgroundImage")));
            this.buttonBegin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonBegin.FlatAppearance.BorderSize = 0;
            this.buttonBegin.FlatAppearance.MouseDownBackColor = System.Drawing.Color.AliceBlue;
            this.buttonBegin.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightBlue;
            this.buttonBegin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonBegin.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonBegin.Location = new System.Drawing.Point(375, 432);
            this.buttonBegin.Name = "buttonBegin";
            this.buttonBegin.Size = new System.Drawing.Size(110, 45);
            this.buttonBegin.TabIndex = 11;
            this.buttonBegin.Text = "Regenerate";
            this.toolTip1.SetToolTip(this.buttonBegin, "You must \"Regenerate\" \r\nafter changing overlay settings \r\nto etch overlays onto images");
            this.buttonBegin.UseVisualStyleBackColor = false;
            this.buttonBegin.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonBegin_MouseClick);
            // 
            // trackBarBackgroundColor
            // 
            this.trackBarBackgroundColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBarBackgroundColor.AutoSize = false;
            this.trackBarBackgroundColor.LargeChange = 30;
            this.trackBarBackgroundColor.Location = new System.Drawing.Point(294, 580);
            this.trackBarBackgroundColor.Maximum = 255;
            this.trackBarBackgroundColor.Name = "trackBarBackgroundColor";
            this.trackBarBackgroundColor.Size = new System.Drawing.Size(46, 20);
            this.trackBarBackgroundColor.TabIndex = 12;
            this.trackBarBackgroundColor.TickFrequency = 32;
            this.trackBarBackgroundColor.TickStyle = System.Windows.Forms.TickStyle.None;
            this.toolTip1.SetToolTip(this.trackBarBackgroundColor, resources.GetString("trackBarBackgroundColor.ToolTip"));
            this.trackBarBackgroundColor.Value = 220;
            this.trackBarBackgroundColor.ValueChanged += new System.EventHandler(this.trackBarBackgroundColor_ValueChanged);
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.DarkKhaki;
            this.label12.Location = new System.Drawing.Point(235, 584);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(63, 9);
            this.label12.TabIndex = 7;
            this.label12.Text = "background color";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label13.Location = new System.Drawing.Point(439, 265);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(19, 9);
            this.label13.TabIndex = 7;
            this.label13.Text = "0.25";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label14.Location = new System.Drawing.Point(472, 265);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(15, 9);
            this.label14.TabIndex = 7;
            this.label14.Text = "1.0";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label15.Location = new System.Drawing.Point(501, 265);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(19, 9);
            this.label15.TabIndex = 7;
            this.label15.Text = "1.75";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = System.Drawing.Color.DarkKhaki;
            this.label16.Location = new System.Drawing.Point(412, 46);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(24, 13);
            this.label16.TabIndex = 7;
            this.label16.Text = "text";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.Color.DarkKhaki;
            this.label17.Location = new System.Drawing.Point(354, 93);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(100, 13);
            this.label17.TabIndex = 13;
            this.label17.Text = "caption from picture";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.ForeColor = System.Drawing.Color.DarkKhaki;
            this.label18.Location = new System.Drawing.Point(354, 118);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(129, 13);
            this.label18.TabIndex = 13;
            this.label18.Text = "date/time of picture taken";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.ForeColor = System.Drawing.Color.DarkKhaki;
            this.label19.Location = new System.Drawing.Point(354, 143);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(93, 13);
            this.label19.TabIndex = 13;
            this.label19.Text = "filename of picture";
            // 
            // Watermark
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(548, 602);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.trackBarBackgroundColor);
            this.Controls.Add(this.buttonBegin);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonChooseFile);
            this.Controls.Add(this.trackBarScale);
            this.Controls.Add(this.trackBarAlpha);
            this.Controls.Add(this.comboBoxDateformat);
            this.Controls.Add(this.comboBoxCaptionFont);
            this.Controls.Add(this.comboBoxAuthorFont);
            this.Controls.Add(this.textBoxGraphicsFilename);
            this.Controls.Add(this.textBoxWatermark);
            this.Controls.Add(this.checkBoxGraphic);
            this.Controls.Add(this.comboBoxFilenameFontsize);
            this.Controls.Add(this.comboBoxDatetimeFontsize);
            this.Controls.Add(this.comboBoxCaptionFontsize);
            this.Controls.Add(this.comboBoxAuthorFontsize);
            this.Controls.Add(this.comboBoxFilenameColor);
            this.Controls.Add(this.comboBoxDatetimeColor);
            this.Controls.Add(this.comboBoxCaptionColor);
            this.Controls.Add(this.comboBoxWatermarkColor);
            this.Controls.Add(this.comboBoxAuthorColor);
            this.Controls.Add(this.checkBoxWatermark);
            this.Controls.Add(this.checkBoxFilename);
            this.Controls.Add(this.checkBoxDatetime);
            this.Controls.Add(this.textBoxAuthor);
            this.Controls.Add(this.checkBoxCaption);
            this.Controls.Add(this.checkBoxAuthor);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(564, 641);
            this.Name = "Watermark";
            this.Text = "Overlay";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Watermark_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Watermark_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAlpha)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBackgroundColor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Maps a font-combo index to a face name for the preview labels. Only indexes 0 through 7
        /// are named; any other index, including -1 for no selection, leaves the result empty.
        /// </summary>
        private string get_font(int index)
        {
            string retValue = "";
            if (index == 0) retValue = "Arial";
            else if (index == 1) retValue = "Lucida Handwriting";
            else if (index == 2) retValue = "Segoe Script";
            else if (index == 3) retValue = "Mistral";
            else if (index == 4) retValue = "Vladimir Script";
            else if (index == 5) retValue = "Edwardian Script ITC";
            else if (index == 6) retValue = "Kristen ITC";
            else if (index == 7) retValue = "Matura MT Script Capitals";
            return retValue;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Saves positions and settings before closing. Close also raises FormClosing, which
            // calls done as well.
            done();
            this.Close();
        }

        private void buttonChooseFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            // The first filter entry lists the common image extensions; the second allows any
            // file.
            dlg.Filter = "jpg, bmp, gif, tif, png |*.BMP;*.JPG;*.JPEG;*.GIF;*.TIF;*.PNG|All files (*.*)|*.*";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                textBoxGraphicsFilename.Text = dlg.FileName;
                // Moving the caret to the end keeps the end of a long path in view in the narrow
                // read-only box.
                textBoxGraphicsFilename.SelectionStart = textBoxGraphicsFilename.Text.Length - 1;
                Bitmap previous = graphic;
                // The old bitmap is released only after the new one has loaded, so a file that
                // fails to load leaves the previous graphic in place.
                graphic = new Bitmap(dlg.FileName);
                if (previous != null) previous.Dispose();
                // Setting Checked in code does not raise Click, so the handler is called directly
                // to seed the position and redraw.
                checkBoxGraphic.Checked = true;
                checkBoxGraphic_Click(null, null);
            }
            dlg.Dispose();
        }

        private void checkBoxAuthor_Click(object sender, EventArgs e)
        {
            if (!mask_events)
            {
                // A location of (0,0) means the element has never been placed. The first time the
                // box is checked, the label's designer position becomes the starting point. An
                // element really dragged to the origin is re-seeded the same way. The caption,
                // filename and date/time handlers below follow the same rule.
                if (checkBoxAuthor.Checked && Overlay.author.location.X == 0 && Overlay.author.location.Y == 0)
                {
                    Overlay.author.location = labelAuthor.Location;
                    compute_relative_positions();
                }
                draw_overlays(false);
            }
        }

        private void checkBoxCaption_Click(object sender, EventArgs e)
        {
            if (!mask_events)
            {
                if (checkBoxCaption.Checked && Overlay.caption.location.X == 0 && Overlay.caption.location.Y == 0)
                {                    
                    Overlay.caption.location = labelCaption.Location;
                    compute_relative_positions();
                }
                draw_overlays(false);
            }
        }

        private void checkBoxFilename_Click(object sender, EventArgs e)
        {
            if (!mask_events)
            {
                if (checkBoxFilename.Checked && Overlay.filename.location.X == 0 && Overlay.filename.location.Y == 0)
                {
                    Overlay.filename.location = labelFilename.Location;
                    compute_relative_positions();
                }
                draw_overlays(false);
            }
        }

        private void checkBoxDatetime_Click(object sender, EventArgs e)
        {
            if (!mask_events)
            {
                if (checkBoxDatetime.Checked && Overlay.datetime.location.X == 0 && Overlay.datetime.location.Y == 0)
                {
                    Overlay.datetime.location = labelDatetime.Location;
                    compute_relative_positions();
                }
                draw_overlays(false);
            }
        }

        private void checkBoxWatermark_Click(object sender, EventArgs e)
        {
            if (!mask_events)
            {
                // The watermark follows the same never-placed test, but it stays at the origin and
                // only its relative position is recomputed.
                if (Overlay.watermark.location.X == 0 && Overlay.watermark.location.Y == 0)
                {
                    Overlay.watermark.location.X = 0;
                    Overlay.watermark.location.Y = 0;
                    compute_relative_positions();
                }
                draw_overlays(false);
            }
        }

        private void checkBoxGraphic_Click(object sender, EventArgs e)
        {
            if (!mask_events)
            {
                // The graphic is not drawn unless the chosen file still exists; its first
                // placement is (10,10) inside the preview.
                if (System.IO.File.Exists(textBoxGraphicsFilename.Text))
                {
                    if (Overlay.graphic.location.X == 0 && Overlay.graphic.location.Y == 0)
                    {
                        Overlay.graphic.location.X = 10;
                        Overlay.graphic.location.Y = 10;
                        compute_relative_positions();
                    }
                    draw_overlays(false);
                }
            }
        }

        /// <summary>
        /// Shared by every colour, font and size combo. Any change just repaints the preview from
        /// the current control values.
        /// </summary>
        private void comboBoxCaptionFont_SelectedValueChanged(object sender, EventArgs e)
        {
            if (!mask_events)
                draw_overlays(false);
        }

        /// <summary>
        /// Also wired to the scale track bar, so fade and scale changes both repaint.
        /// </summary>
        private void trackBarAlpha_ValueChanged(object sender, EventArgs e)
        {
            if (!mask_events)
                draw_overlays(false);
        }

        private void textBox_KeyUp(object sender, KeyEventArgs e)
        {
            // This handler passes true so draw_overlays can pull the author text left if it now
            // runs past the right edge. It does not consult mask_events.
            if (checkBoxWatermark.Checked || checkBoxAuthor.Checked)
                draw_overlays(true);
        }

        private void buttonBegin_MouseClick(object sender, MouseEventArgs e)
        {
            // Here, clicking the button only moves keyboard focus to the preview box.
            pictureBox1.Focus();
        }

        /// <summary>
        /// Changes the date label's placeholder text to match the chosen format. A label whose
        /// right edge sits past 1/1.2 of the preview width is re-anchored on that right edge. With
        /// a 327 px box the limit is 272.5. A label at X 300 and 25 px wide ends at 325. If the new
        /// text widens it to 70 px, it moves to X 255 and still ends at 325.
        /// </summary>
        public void Update_DateTimeLabel()
        {
            // The right edge is taken before the text changes, because the AutoSize label changes
            // Width as soon as Text is set.
            int right_side = labelDatetime.Location.X + labelDatetime.Width;
            Point temppoint = labelDatetime.Location; 
            int currentX = temppoint.X;
            bool do_x_shift = right_side > pictureBox1.Width / 1.2; //is it too far right?

            if (comboBoxDateformat.SelectedIndex == 0) labelDatetime.Text = "Date";
            if (comboBoxDateformat.SelectedIndex == 1) labelDatetime.Text = "Date/Time";
            if (comboBoxDateformat.SelectedIndex == 2) labelDatetime.Text = "EXIF date/time";

            if (do_x_shift)
            {
                Point newtemppoint = labelDatetime.Location;
                labelDatetime.Location = new Point(right_side - labelDatetime.Width, newtemppoint.Y);
                Point reposn = labelDatetime.Location;
                Overlay.datetime.location = reposn;
                compute_relative_positions();
            }
        }

        private void comboBoxDateformat_SelectedValueChanged(object sender, EventArgs e)
        {           
            if (!mask_events)
            {
                // The label is updated before the redraw so the new placeholder and position
                // appear in the same repaint.
                Update_DateTimeLabel();               
                draw_overlays(false);
            }
        }
       
        private void Watermark_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void Watermark_FormClosing(object sender, FormClosingEventArgs e)
        {
            done();
        }

        private void done()
        {
            // Relative positions are refreshed first so the saved file matches the final layout.
            compute_relative_positions();
            string slash = @"\";
            // The main copy always goes to a program folder under the user's application-data
            // directory; save_settings creates that folder when it is missing.
            save_settings(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + slash + "PhotoPageGen" + slash + "watermark_settings.txt", true);
            
            // The second copy is written only when target names a directory that exists.
            if (target != "" && target!=null && Directory.Exists(target))
                save_settings(target + @"\" + "PPG_watermark_settings.txt",false);
        }

        /// <summary>
        /// Converts an element's pixel position into fractions of the preview size, plus its spare
        /// space to the right and below. For a 327x250 box and a 37x14 rectangle at (144,237): X
        /// 144/327 ≈ 0.440, Y (237+2)/250 = 0.956. The right side is 181, leaving 146 px, ≈ 0.446.
        /// The bottom of 234+14 = 248 leaves 2 px, = 0.008. The centre test also passes, so
        /// is_centered is true.
        /// </summary>
        private void update_relative_position(OverlayElement element, Rectangle rect)
        {
            element.location_rel.X = (float)element.location.X / pictureBox1.Width;
            element.location_rel.Y = ((float)(element.location.Y+2) / pictureBox1.Height);
            int right_side = rect.X + rect.Width;
            int space_to_right = pictureBox1.Width - right_side;
            element.right_side_rel = (double)space_to_right / (double)pictureBox1.Width;
            // The bottom edge is measured from three pixels above the rectangle's top, so the
            // space below comes out three pixels larger than the rectangle alone gives.
            int y = rect.Y - 3;
            int height = rect.Height + y;
            int space_to_bottom = pictureBox1.Height - height;
            element.bottom_rel = (double)space_to_bottom / (double)pictureBox1.Height;
            element.is_centered = is_centered(element.location.X, rect.Width, pictureBox1.Width);
        }

        /// <summary>
        /// Only checked elements are updated, so a hidden element keeps its last relative values.
        /// The text elements use their label's on-screen position and size; the graphic uses its
        /// descriptor location and scaled size.
        /// </summary>
        public void compute_relative_positions()
        {
            if (checkBoxAuthor.Checked)
            {
                Rectangle rect = new Rectangle(labelAuthor.Location.X, labelAuthor.Location.Y, labelAuthor.Width, labelAuthor.Height);
                update_relative_position(Overlay.author, rect);
            }

            if (checkBoxCaption.Checked)
            {
                Rectangle rect = new Rectangle(labelCaption.Location.X, labelCaption.Location.Y, labelCaption.Width, labelCaption.Height);
                update_relative_position(Overlay.caption, rect);
            }

            if (checkBoxFilename.Checked)
            {
                Rectangle rect = new Rectangle(labelFilename.Location.X, labelFilename.Location.Y, labelFilename.Width, labelFilename.Height);
                update_relative_position(Overlay.filename, rect);
            }

            if (checkBoxDatetime.Checked)
            {
                Rectangle rect = new Rectangle(labelDatetime.Location.X, labelDatetime.Location.Y, labelDatetime.Width, labelDatetime.Height);
                update_relative_position(Overlay.datetime, rect);
            }

            if (checkBoxGraphic.Checked && File.Exists(textBoxGraphicsFilename.Text))
            {
                // The graphic is previewed at the same fraction of its size that the preview is of
                // the main image. A 327 px preview of a 3270 px image gives 0.1.
                float ratio_image2screenwidth = (float)pictureBox1.Width / (float)Overlay.main_image_width;
                // The scale bar runs from 1 to 100 and maps to value*1.5/100 + 0.25: 1 gives
                // 0.265, 50 gives 1.0 and 100 gives 1.75. At 50 with the ratio above, a 400x200
                // graphic occupies 40x20.
                float relative_scale = (float)(trackBarScale.Value*1.5 / 100 + 0.25) * ratio_image2screenwidth;
                Rectangle rect = new Rectangle(Overlay.graphic.location.X, Overlay.graphic.location.Y, (int)((float)graphic.Width * relative_scale), (int)((float)graphic.Height * relative_scale));
                update_relative_position(Overlay.graphic, rect);
            }

            if (checkBoxWatermark.Checked)
            {
                // The watermark stores only its location as fractions; it gets no right, bottom or
                // centred values.
                float dubleez = (float)Overlay.watermark.location.X;
                Overlay.watermark.location_rel.X = dubleez / pictureBox1.Width;
                float dubleex = (float)Overlay.watermark.location.Y;
                Overlay.watermark.location_rel.Y = dubleex / pictureBox1.Height;                
            }
        }

        public void update_textcontrols(OverlayElement element, bool enable, string text, int font, int color, int fontsize_index, float fontsize)
        {
            element.enable = enable;
            element.font = font;
            element.color = color;
            element.fontsize_index = fontsize_index;
            element.fontsize = fontsize;
            element.text = text;
        }

        public bool is_centered(int x, int width_label, int width_box)
        {
            int temp = (width_label / 2) + x;
            int HalfPictureWidth = width_box / 2;
            int threshold = 20;
            if (temp > (HalfPictureWidth - threshold) && temp < (HalfPictureWidth + threshold))
                return true;
            else return false;
        }

        /// <summary>
        /// Copies every control value into the descriptors. All four font-size combos must have a
        /// selection, because their text is parsed as a number here and an empty text fails to
        /// convert.
        /// </summary>
        public void update_control_settings_into_descriptors()
        {
            // common to all -  author,caption,filename,datetime:
            update_textcontrols(Overlay.author, checkBoxAuthor.Checked, textBoxAuthor.Text, comboBoxAuthorFont.SelectedIndex, comboBoxAuthorColor.SelectedIndex, comboBoxAuthorFontsize.SelectedIndex, (float)Convert.ToDouble(comboBoxAuthorFontsize.Text));
            update_textcontrols(Overlay.caption, checkBoxCaption.Checked, "", comboBoxCaptionFont.SelectedIndex, comboBoxCaptionColor.SelectedIndex, comboBoxCaptionFontsize.SelectedIndex, (float)Convert.ToDouble(comboBoxCaptionFontsize.Text));             
            // Filename and date/time always record font index 0 because they have no font combo,
            // and the three non-author elements record empty text.
            update_textcontrols(Overlay.filename, checkBoxFilename.Checked, "", 0, comboBoxFilenameColor.SelectedIndex, comboBoxFilenameFontsize.SelectedIndex, (float)Convert.ToDouble(comboBoxFilenameFontsize.Text));                
            update_textcontrols(Overlay.datetime, checkBoxDatetime.Checked, "", 0, comboBoxDatetimeColor.SelectedIndex, comboBoxDatetimeFontsize.SelectedIndex, (float)Convert.ToDouble(comboBoxDatetimeFontsize.Text));

            Overlay.datetime.format = comboBoxDateformat.SelectedIndex;

            Overlay.watermark.enable = checkBoxWatermark.Checked;
            // Alpha comes from the fade bar, which runs from 1 to 255, so the watermark is never
            // fully transparent.
            Overlay.watermark.alpha = trackBarAlpha.Value;
            Overlay.watermark.text = textBoxWatermark.Text;
            Overlay.watermark.color = comboBoxWatermarkColor.SelectedIndex; 

            Overlay.graphic.enable = checkBoxGraphic.Checked;
            Overlay.graphic.filename = textBoxGraphicsFilename.Text;
            Overlay.graphic.scale = trackBarScale.Value;
        }
           
        /// <summary>
        /// Pulls the author text left so it ends five pixels inside the right edge. In a 327 px box
        /// with X at 300 and text measuring 60 px, the overhang is 60 - 327 + 300 + 5 = 38, so X
        /// becomes 262. The text passed in is measured, but only the author location is moved.
        /// </summary>
        public void right_justify_if_needed(Graphics graphics, Font font, string text)
        {
            SizeF proposedstringsize = new SizeF();
            proposedstringsize = graphics.MeasureString(text, font);
            int width_if_placed_here = (int)proposedstringsize.Width;
            int overhang = (width_if_placed_here - pictureBox1.Width + Overlay.author.location.X) + 5; 
            if (overhang > 0) 
                Overlay.author.location.X = Overlay.author.location.X - overhang;  
        }

        /// <summary>
        /// The centre cross-hair is drawn 50 levels away from the background grey so it stays
        /// visible. A background of 220 gives lines at 170, and 100 gives lines at 150.
        /// </summary>
        public void draw_graphics(Graphics graphics)
        {
            int lightness;
            if (trackBarBackgroundColor.Value > 128) lightness = trackBarBackgroundColor.Value - 50; 
            else lightness = trackBarBackgroundColor.Value + 50;
            Pen pen = new Pen(Color.FromArgb(lightness, lightness, lightness), 1); //used for center lines
            graphics.DrawLine(pen, new Point(pictureBox1.Width / 2, 0), new Point(pictureBox1.Width / 2, pictureBox1.Height));
            graphics.DrawLine(pen, new Point(0, pictureBox1.Height / 2), new Point(pictureBox1.Width, pictureBox1.Height / 2));
            pen.Dispose();
        }

        /// <summary>
        /// Rebuilds the whole preview: the background, centre lines, positioned labels, scaled
        /// graphic and watermark are all painted into a new bitmap that replaces the box's image.
        /// </summary>
        public void draw_overlays(bool because_of_typing)
        {
            // because_of_typing means that a key press in a textbox is the call

            Bitmap bmp = new Bitmap(pictureBox1.ClientSize.Width, pictureBox1.ClientSize.Height); //to draw on
            Rectangle rect = new Rectangle(); //for graphic bitmap
            
            // Saves the hidden target copy on every redraw except during a drag, where a write per
            // mouse move is avoided; labelElement_MouseUp saves once the drag ends.
            if (!mousedown&&target!="" && target != null && Directory.Exists(target)) save_settings(target + @"\" + "PPG_watermark_settings.txt",false);
            
            set_elements_visibility();
            // This call must come before the drawing, because the watermark alpha below is read
            // from the descriptor it fills.
            update_control_settings_into_descriptors();
            Graphics graphics = Graphics.FromImage(bmp);
            Color bg = pictureBox1.BackColor;
            graphics.Clear(bg);
            draw_graphics(graphics);

            if (checkBoxAuthor.Checked)
            {
                // Preview fonts are the chosen point size divided by 3.5, so 14 pt shows as 4 pt
                // and 200 pt as about 57 pt.
                labelAuthor.Font = new Font(get_font(comboBoxAuthorFont.SelectedIndex), (float)(Convert.ToDouble(comboBoxAuthorFontsize.Text) / 3.5));
                labelAuthor.Text = textBoxAuthor.Text;
                if (because_of_typing) right_justify_if_needed(graphics, labelAuthor.Font, labelAuthor.Text);
                Color color = Color.FromName(comboBoxAuthorColor.Text);
                labelAuthor.ForeColor = color;
                // The label is moved to the descriptor location, and that is how a drag or a
                // right-justify shift becomes visible.
                labelAuthor.Location = Overlay.author.location;
            }

            if (checkBoxCaption.Checked)
            {
                labelCaption.Font = new Font(get_font(comboBoxCaptionFont.SelectedIndex), (float)(Convert.ToDouble(comboBoxCaptionFontsize.Text) / 3.5));
                Color color = Color.FromName(comboBoxCaptionColor.Text);
                labelCaption.ForeColor = color;
                labelCaption.Location = Overlay.caption.location;
            }

            if (checkBoxDatetime.Checked)
            {
                labelDatetime.Font = new Font("Arial", (float)(Convert.ToDouble(comboBoxDatetimeFontsize.Text) / 3.5));
                Color color = Color.FromName(comboBoxDatetimeColor.Text);
                labelDatetime.ForeColor = color;
                labelDatetime.Location = Overlay.datetime.location;
            }

            if (checkBoxFilename.Checked)
            {
                labelFilename.Font = new Font("Arial", (float)(Convert.ToDouble(comboBoxFilenameFontsize.Text) / 3.5));
                Color color = Color.FromName(comboBoxFilenameColor.Text);
                labelFilename.ForeColor = color;
                labelFilename.Location = Overlay.filename.location;
            }
  
            if (checkBoxGraphic.Checked&&graphic!=null)
            {
                float ratio_image2screenwidth = (float)pictureBox1.Width / (float)Overlay.main_image_width;               
                // Same formula as in compute_relative_positions. The result is kept in the field
                // so a later mouse-down tests clicks against this drawn size.
                scale_factor = (double)(float)(trackBarScale.Value*1.5/100+0.25) * ratio_image2screenwidth;
                rect = new Rectangle(Overlay.graphic.location.X, Overlay.graphic.location.Y, (int)(graphic.Width * scale_factor), (int)(graphic.Height * scale_factor));
                graphics.DrawImage(graphic, rect);           
            }

            if (checkBoxWatermark.Checked)
            {
                Color color = Color.FromName(comboBoxWatermarkColor.Text);            
                double opposite_side = pictureBox1.Height;
                // The angle of the preview's diagonal in degrees. For 327x250 it is atan(250/327)
                // ≈ 37.4°, so the text runs from lower left toward upper right.
                float theta = (float)(Math.Atan(opposite_side / pictureBox1.Width) * 180.0 / 3.14159265359);
                Font font = new Font("Arial", 15, FontStyle.Bold);
                SizeF textSize = graphics.MeasureString(textBoxWatermark.Text, font);                
                // These transforms rotate the text, shift it by half its measured size so its
                // middle sits on the origin, and then, appended last, move that origin to the
                // preview centre. The text is therefore drawn at (0,0) and its place comes only
                // from the transforms.
                graphics.RotateTransform(-theta);
                graphics.TranslateTransform(textSize.Width * -.5f, textSize.Height * -.5f);
                graphics.TranslateTransform(pictureBox1.Width * .5f, pictureBox1.Height * .5f, MatrixOrder.Append);
                Point point = new Point(0, 0);
                PointF rectF1 = (PointF)point;
                // The chosen colour is combined with the fade value, for example alpha 50 out of
                // 255.
                Color uneffective_trans_color = Color.FromArgb(Overlay.watermark.alpha, color);
                SolidBrush brush = new SolidBrush(uneffective_trans_color);
                graphics.DrawString(textBoxWatermark.Text, font, brush, rectF1);
                brush.Dispose();
                font.Dispose();
            }

            // The new bitmap replaces the previous image on every redraw; the previous one is freed.
            Image previous = pictureBox1.Image;
            pictureBox1.Image = bmp;
            if (previous != null) previous.Dispose();
            pictureBox1.Update();                       
            graphics.Dispose();   
        }

        /// <summary>
        /// Maps a colour-combo index to a colour in the same order as the combo items. Any other
        /// index, including -1, gives black.
        /// </summary>
        public Color parse_wm_color(int index)
        {
            if (index == 0) return Color.Black;
            if (index == 1) return Color.White;
            if (index == 2) return Color.Gray;
            if (index == 3) return Color.DarkGray;
            if (index == 4) return Color.Yellow;
            if (index == 5) return Color.Red;
            if (index == 6) return Color.Green;
            if (index == 7) return Color.Blue;    
            return Color.Black;
        }

        /// <summary>
        /// Only the four text elements are labels; the graphic and watermark are painted into the
        /// bitmap, so they have no visibility flag here.
        /// </summary>
        public void set_elements_visibility()
        {
            labelAuthor.Visible = checkBoxAuthor.Checked;
            labelCaption.Visible = checkBoxCaption.Checked;    
            labelFilename.Visible = checkBoxFilename.Checked;
            labelDatetime.Visible = checkBoxDatetime.Checked;
        }

        /// <summary>
        /// Moves whichever bitmap element the mouse-down grabbed. The grab offset is subtracted so
        /// the element keeps the same point under the cursor instead of jumping its corner to it.
        /// </summary>
        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (mousedown)
            {
                OverlayElement graphic = Overlay.graphic;
                if (graphic.acquired==true)
                {
                    Overlay.graphic.location.X = e.X - graphic.offsetx;
                    Overlay.graphic.location.Y = e.Y - graphic.offsety;
                    draw_overlays(false);  
                }

                OverlayElement watermark = Overlay.watermark;
                if (watermark.acquired == true)
                {
                    Overlay.watermark.location.X = e.X - watermark.offsetx;
                    Overlay.watermark.location.Y = e.Y - watermark.offsety;
                    draw_overlays(false);
                }                
            }
        }

        /// <summary>
        /// Picks which painted element the click lands on and remembers the grab offset inside it.
        /// A click inside both the graphic and the watermark area grabs both.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            mousedown = true;
            Point p = new Point(e.X, e.Y);
            Rectangle rect1=default(Rectangle);

            if (graphic != null)
            {
                Rectangle exists = new Rectangle(Overlay.graphic.location.X, Overlay.graphic.location.Y, (int)(graphic.Width * scale_factor), (int)(graphic.Height * scale_factor));
                rect1 = exists;
            }
            else
            {
                // With no graphic loaded, a 1x1 area at the origin stands in for the hit box.
                Rectangle null_scenario = new Rectangle(0, 0, 1, 1);
                rect1 = null_scenario;
            }

            // The watermark's hit area is a 10x10 square at its stored location, not the rotated
            // text's outline.
            Rectangle rect2 = new Rectangle(Overlay.watermark.location.X, Overlay.watermark.location.Y, 10, 10);                

            if (rect1.Contains(p)) 
            {
                Overlay.graphic.acquired = true;
                Overlay.graphic.offsetx = e.X - Overlay.graphic.location.X;
                Overlay.graphic.offsety = e.Y - Overlay.graphic.location.Y;
            }

            if (rect2.Contains(p))  
            {
                Overlay.watermark.acquired = true;
                Overlay.watermark.offsetx = e.X - Overlay.watermark.location.X;
                Overlay.watermark.offsety = e.Y - Overlay.watermark.location.Y;
            }
        }
      
        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends any drag and converts the final pixel positions into relative ones.
            mousedown = false;
            Overlay.watermark.acquired = false;
            Overlay.graphic.acquired = false;
            compute_relative_positions();
        }

       
        /// <summary>
        /// Mouse coordinates here are relative to the label, so the stored offsets are the grab
        /// point inside the label.
        /// </summary>
        private void labelElement_MouseDown(object sender, MouseEventArgs e)
        {
             mousedown = true;

             // Labels are told apart by their Name strings set in the designer code, so renaming a
             // label control stops it from dragging.
             if ((sender as Label).Name == "labelAuthor")
             {
                 Overlay.author.acquired = true;
                 Overlay.author.offsetx = e.X;
                 Overlay.author.offsety = e.Y;
             }
             if ((sender as Label).Name == "labelCaption")
             {
                 Overlay.caption.acquired = true;
                 Overlay.caption.offsetx = e.X;
                 Overlay.caption.offsety = e.Y;
             }
             if ((sender as Label).Name == "labelFilename")
             {
                 Overlay.filename.acquired = true;
                 Overlay.filename.offsetx = e.X;
                 Overlay.filename.offsety = e.Y;
             }
             if ((sender as Label).Name == "labelDatetime")
             {
                 Overlay.datetime.acquired = true;
                 Overlay.datetime.offsetx = e.X;
                 Overlay.datetime.offsety = e.Y;
             }
        }

       
        /// <summary>
        /// Shifts the element by how far the cursor has moved from the grab point, in label
        /// coordinates. Grabbed at (5,3) and now at (12,3), the location moves 7 px right; the
        /// redraw then moves the label to match.
        /// </summary>
        private void update_location(int X, int Y, OverlayElement element, Point Location)
        {
            element.location.X = Location.X + (X - element.offsetx);
            element.location.Y = Location.Y + (Y - element.offsety);
            draw_overlays(false);
        }
        
        /// <summary>
        /// Both the acquired flag and the sender's name must match, so only the grabbed label
        /// moves.
        /// </summary>
        private void labelElement_MouseMove(object sender, MouseEventArgs e)
        {
            if (mousedown)
            {
                if (Overlay.author.acquired == true && (sender as Label).Name == "labelAuthor")
                {
                    Point start = labelAuthor.Location;
                    update_location(e.X, e.Y, Overlay.author, start);
                }
                if (Overlay.caption.acquired == true && (sender as Label).Name == "labelCaption")
                {
                    Point start = labelCaption.Location;
                    update_location(e.X, e.Y, Overlay.caption, start);
                }
                if (Overlay.filename.acquired == true && (sender as Label).Name == "labelFilename")
                {
                    Point start = labelFilename.Location;
                    update_location(e.X, e.Y, Overlay.filename, start);
                }
                if (Overlay.datetime.acquired == true && (sender as Label).Name == "labelDatetime")
                {
                    Point start = labelDatetime.Location;
                    update_location(e.X, e.Y, Overlay.datetime, start);
                }
            }
        }

        private void labelElement_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing any label ends every text drag, converts positions to relative form and
            // saves the target copy once.
            mousedown = false;
            Overlay.author.acquired = false;
            Overlay.caption.acquired = false;
            Overlay.filename.acquired = false;
            Overlay.datetime.acquired = false;
            compute_relative_positions();
            if (target != "" && target != null && Directory.Exists(target)) save_settings(target + @"\" + "PPG_watermark_settings.txt", false);
        }

        /// <summary>
        /// Writes 29 lines in a fixed order: six author lines, five each for caption and date/time,
        /// four each for filename, watermark and graphic, and the background grey.
        /// retrieve_settings reads them positionally, so any change must be made in both places.
        /// Text positions come from the labels, the graphic position from its descriptor.
        /// </summary>
        private void save_settings(string filename, bool main)
        {
            StreamWriter writer = null;
            try
            {
                // The program folder is created whichever file is being written, because the main
                // copy lives there.
                if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\" + "PhotoPageGen"))
                    Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\" + "PhotoPageGen");

                FileStream stream;
                // An existing file is truncated rather than appended to, so no stale lines remain
                // after the new ones.
                if (File.Exists(filename))
                    stream = new FileStream(filename, FileMode.Truncate);
                else stream = new FileStream(filename, FileMode.OpenOrCreate);
                writer = new StreamWriter(stream);

                writer.WriteLine(checkBoxAuthor.Checked);
                writer.WriteLine(textBoxAuthor.Text);
                writer.WriteLine(comboBoxAuthorFontsize.SelectedIndex);
                writer.WriteLine(comboBoxAuthorColor.SelectedIndex);
                writer.WriteLine(comboBoxAuthorFont.SelectedIndex);
                writer.WriteLine(labelAuthor.Location.X.ToString() + "," + labelAuthor.Location.Y.ToString());

                writer.WriteLine(checkBoxCaption.Checked);
                writer.WriteLine(comboBoxCaptionFontsize.SelectedIndex);
                writer.WriteLine(comboBoxCaptionColor.SelectedIndex);
                writer.WriteLine(comboBoxCaptionFont.SelectedIndex);
                writer.WriteLine(labelCaption.Location.X.ToString() + "," + labelCaption.Location.Y.ToString());

                writer.WriteLine(checkBoxDatetime.Checked);
                writer.WriteLine(comboBoxDatetimeFontsize.SelectedIndex);
                writer.WriteLine(comboBoxDatetimeColor.SelectedIndex);
                writer.WriteLine(comboBoxDateformat.SelectedIndex);
                writer.WriteLine(labelDatetime.Location.X.ToString() + "," + labelDatetime.Location.Y.ToString());

                writer.WriteLine(checkBoxFilename.Checked);
                writer.WriteLine(comboBoxFilenameFontsize.SelectedIndex);
                writer.WriteLine(comboBoxFilenameColor.SelectedIndex);
                writer.WriteLine(labelFilename.Location.X.ToString() + "," + labelFilename.Location.Y.ToString());

                writer.WriteLine(checkBoxWatermark.Checked);
                writer.WriteLine(textBoxWatermark.Text);
                writer.WriteLine(comboBoxWatermarkColor.SelectedIndex);
                writer.WriteLine(trackBarAlpha.Value);

                writer.WriteLine(checkBoxGraphic.Checked);
                string filenametowrite;
                // The designer placeholder text is saved as an empty line so it is never taken for
                // a real path.
                if (textBoxGraphicsFilename.Text != "Filename") filenametowrite = textBoxGraphicsFilename.Text;
                else filenametowrite = "";
                writer.WriteLine(filenametowrite);               
                writer.WriteLine(trackBarScale.Value); 
                writer.WriteLine(Overlay.graphic.location.X.ToString() + "," + Overlay.graphic.location.Y.ToString());

                writer.WriteLine(trackBarBackgroundColor.Value);

                writer.Flush();
                writer.Close();

                // Copies written beside the target images, rather than the main copy, are marked
                // hidden.
                if (!main)
                {
                    if ((File.GetAttributes(filename) & FileAttributes.Hidden) == 0)
                    {
                        File.SetAttributes(filename, File.GetAttributes(filename) | FileAttributes.Hidden);
                    }
                }
            }
            catch (Exception ex1)
            {
                // Any I/O failure is reported in a message box rather than thrown, and the writer
                // is closed if it was opened.
                MessageBox.Show(ex1.ToString(), "ERROR...");
                if (writer != null)
                {
                    writer.Flush();
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// Turns a saved combo index back into a number. -1, stored when nothing was selected,
        /// becomes 0 so the combo gets its first item; text that is not a number throws.
        /// </summary>
        private int parse_text_into_number(string line)
        {            
            int buffer = Convert.ToInt32(line);
            if (buffer == -1) 
                buffer = 0; 
            return buffer;
        }

        /// <summary>
        /// Reads "x,y" into a point; tokens beyond the second are ignored. A line without a comma
        /// gives (10,10). A missing line arrives as null and throws, which retrieve_settings
        /// catches.
        /// </summary>
        private Point parse_location(string line)
        {
            if (line.Contains(","))
            {                
                char[] c = { ',' };
                string[] tokens = line.Split(c);
                Point bufferpoint = new Point(Convert.ToInt32(tokens[0]), Convert.ToInt32(tokens[1]));
                return bufferpoint;
            }
            Point defaultpoint = new Point(10, 10);
            return defaultpoint;
        }

        /// <summary>
        /// This clamps a point into the preview, keeping at least 10 px at the right and bottom
        /// edges. Example: with a 327x250 box, (400,-5) becomes (317,0). Each check keeps the
        /// corrections made before it.
        /// </summary>
        private Point normalize_position(Point input)
        {
            Point output = input;

            if (input.X > pictureBox1.Width - 10)
                output = new Point(pictureBox1.Width - 10, input.Y);
            if (input.Y > pictureBox1.Height - 10)
                output = new Point(output.X, pictureBox1.Height - 10);
            if (input.X < 0)
                output = new Point(0, output.Y);
            if (input.Y < 0)
                output = new Point(output.X, 0);

            return output;
        }

        /// <summary>
        /// Loads the 29-line file in the same order save_settings wrote it. It returns true on
        /// success, false when the file is absent or reading fails, and clears mask_events on every
        /// path.
        /// </summary>
        public bool retrieve_settings(string filename)
        {
            StreamReader reader = null;
            string line;
            try
            {
                if (File.Exists(filename))
                {
                    // mask_events is raised before any control changes, so the handlers that check
                    // it do not redraw or re-seed from half-loaded values.
                    mask_events = true;
                    reader = new StreamReader(new FileStream(filename, FileMode.Open));

                    line = reader.ReadLine();
                    checkBoxAuthor.Checked = Convert.ToBoolean(line);
                    line = reader.ReadLine();
                    textBoxAuthor.Text = line;
                    line = reader.ReadLine();
                    comboBoxAuthorFontsize.SelectedIndex = parse_text_into_number(line);
                    line = reader.ReadLine();
                    comboBoxAuthorColor.SelectedIndex = parse_text_into_number(line);
                    line = reader.ReadLine();
                    comboBoxAuthorFont.SelectedIndex = parse_text_into_number(line);
                    line = reader.ReadLine();
                    Point point_author = parse_location(line);
                    // The label gets the raw saved position, but the descriptor gets it clamped
                    // inside the preview; the next redraw moves the label to the clamped value.
                    labelAuthor.Location = point_author;
                    Point p = normalize_position(labelAuthor.Location);
                    Overlay.author.location = p;
                    line = reader.ReadLine();

                    checkBoxCaption.Checked = Convert.ToBoolean(line);
                    line = reader.ReadLine();                   
                    comboBoxCaptionFontsize.SelectedIndex = parse_text_into_number(line);
                    line = reader.ReadLine();
                    comboBoxCaptionColor.SelectedIndex = parse_text_into_number(line);
                    line = reader.ReadLine();
                    comboBoxCaptionFont.SelectedIndex = parse_text_into_number(line);
                    line = reader.ReadLine();
                    Point point_caption = parse_location(line);
                    labelCaption.Location = point_caption;
                    Point p2 = normalize_position(labelCaption.Location);
                    Overlay.caption.location = p2;
                    line = reader.ReadLine();

                    checkBoxDatetime.Checked = Convert.ToBoolean(line);
                    line = reader.ReadLine();                   
                    comboBoxDatetimeFontsize.SelectedIndex = parse_text_into_number(line);
                    line = reader.ReadLine();
                    comboBoxDatetimeColor.SelectedIndex = parse_text_into_number(line);
                    line = reader.ReadLine();
                    comboBoxDateformat.SelectedIndex = parse_text_into_number(line);
                    line = reader.ReadLine();
                    Point point_datetime = parse_location(line);
                    labelDatetime.Location = point_datetime;
                    Point p3 = normalize_position(labelDatetime.Location);
                    Overlay.datetime.location = p3;
                    line = reader.ReadLine();

                    checkBoxFilename.Checked = Convert.ToBoolean(line);
                    line = reader.ReadLine();                   
                    comboBoxFilenameFontsize.SelectedIndex = parse_text_into_number(line); 
                    line = reader.ReadLine();
                    comboBoxFilenameColor.SelectedIndex = parse_text_into_number(line);
                    line = reader.ReadLine();
                    Point point_filename = parse_location(line);
                    labelFilename.Location = point_filename;
                    Point p4 = normalize_position(labelFilename.Location);
                    Overlay.filename.location = p4;
                    line = reader.ReadLine();
                    
                    checkBoxWatermark.Checked = Convert.ToBoolean(line);
                    line = reader.ReadLine();
                    textBoxWatermark.Text = line;
                    line = reader.ReadLine();
                    comboBoxWatermarkColor.SelectedIndex = parse_text_into_number(line);
                    line = reader.ReadLine();
                    // The value must lie in the bar's range of 1 to 255, or setting it throws and
                    // the load ends in the catch block.
                    trackBarAlpha.Value = Convert.ToInt32(line);
                                      
                    line = reader.ReadLine();
                    checkBoxGraphic.Checked = Convert.ToBoolean(line);                
                    line = reader.ReadLine();
                    string filenametoread;
                    if (line =="Filename" )filenametoread = "";
                    else filenametoread = line;
                    textBoxGraphicsFilename.Text = filenametoread;
                    line = reader.ReadLine();
                    trackBarScale.Value = Convert.ToInt32(line);
                    line = reader.ReadLine();
                    Point point_graphic = parse_location(line);
                    // The graphic position is used as saved, without clamping.
                    Overlay.graphic.location = point_graphic;
                    
                    // since it is alwyas written, we must read in the background color for the page graphics
                    if (textBoxGraphicsFilename.Text != null && textBoxGraphicsFilename.Text != "" && File.Exists(textBoxGraphicsFilename.Text))
                    {
                        Bitmap previous = graphic;
                        graphic = new Bitmap(textBoxGraphicsFilename.Text);
                        if (previous != null) previous.Dispose();
                    }
                    line = reader.ReadLine();
                    // This handler does not check mask_events, so setting the bar here repaints
                    // the preview during the load.
                    trackBarBackgroundColor.Value = Convert.ToInt32(line);

                    reader.Close();

                    // Relative positions are rebuilt from the label sizes and positions just
                    // loaded, so they agree with the file rather than with the previous layout.
                    compute_relative_positions(); //critical to do this   
                    mask_events = false;

                    return true;
                }
                else
                {
                    mask_events = false;
                    return false; //file not existing.
                }

            }
            catch (Exception ex1)
            {
                // Controls already set before the failure keep their loaded values; only the
                // reader is closed and the error shown.
                if (reader != null)
                    reader.Close();
                MessageBox.Show(ex1.ToString(),"ERROR...");
                mask_events = false;
                return false;
            }
        }

        private void trackBarBackgroundColor_ValueChanged(object sender, EventArgs e)
        {
            // The one bar value becomes a neutral grey used for R, G and B: 0 is black, 255 is
            // white, and the starting 220 is light grey.
            Color color = Color.FromArgb(trackBarBackgroundColor.Value, trackBarBackgroundColor.Value, trackBarBackgroundColor.Value);
            pictureBox1.BackColor = color;
            mousedown = true;//keeps draw_overlays from saving the settings file
            draw_overlays(false);
            mousedown = false;
        }

    }
}
