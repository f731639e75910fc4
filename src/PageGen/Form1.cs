/*
 * Sets up and lays out the main window, which takes a dragged image folder or a video URL as
 * input. The constructor builds the overlay and settings objects and loads two settings files from
 * the user's application data folder. It also restores the window parameters, and it does all this
 * with mask_events set so that guarded handlers do nothing. Form1_Shown then lays out the theme
 * panels and quick-opens the remembered folder if it still exists. It then clears mask_events, and
 * initialize_mode sets the drag prompts for the selected mode. Resize refits the main picture box,
 * and LocationChanged keeps any open overlay or album log window beside the left edge.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Drawing.Imaging;


namespace PageGen
{
    public partial class Form1 : Form
    {
        #region "Global Variables"

        private Assembly _assembly;
        private Stream _textStream;
        bool ffrw_pressed = false;
        public WebBrowser browser;
        public AlbumLog albumlogform;
        /// <summary>
        /// Read by Form1_LocationChanged to decide whether albumlogform must be moved along with
        /// this window.
        /// </summary>
        private bool albumlogopen = false;
        /// <summary>
        /// Form1_Resize reads Count only after GroupStats.total_images is positive, so that check
        /// has to be met before this list is touched there.
        /// </summary>
        public List<PictureFileDescriptor> ImageList;
        public List<AlbumLogDescriptor> AlbumList;
        /// <summary>
        /// Allocated in the constructor before anything reads it, so Form1_Resize can test
        /// total_images even when no album is loaded.
        /// </summary>
        public GroupStatsDescriptor GroupStats;
        public OverlayDescriptor Overlay;
        public SettingsDescriptor Settings;
        bool exclusions_reset = false;
        static string ChangeType = "";
        private bool vblog_mode = false;
        About about;
        Watermark overlay_form;
        int history_form_width = 405;
        int history_form_height = 806;
        bool trackwheel_semaphore = false;
        Publish publish;
        int publish_form_width = 513;
        int publish_form_height = 641;
        /// <summary>
        /// Form1_Shown shows linkLabelPublishedWebpage only when this is neither null nor empty.
        /// </summary>
        public string published_website_url = "";
        public DateTime published_website_datetime;
        Settings settings_form;


        Font font1;
        /// <summary>
        /// Static, so the count is shared by every Form1 instance rather than held per window.
        /// </summary>
        static int processed_image_cnt = 0;
        bool save_checkBoxRazzleDazzle;
        int save_numericUpDown_CellPadding;
        int save_comboBoxPolaroidColor;
        int save_comboBoxCaptionType2;
        bool save_checkBoxCaptionEnable;
        int save_comboBoxCaptionType;
        int save_comboBoxCaptionOrientation;
        int save_comboBoxCaptionColor;
        int save_font_size_offset;
        bool save_checkBoxSort;
        int save_FilenameSortOrder_save;
        DateTime datetime_when_index_file_written;
        DateTime stored_datetime_when_index_file_written;
        /// <summary>
        /// Created empty in the constructor, so other code can add to it without a null check.
        /// </summary>
        List<int> index_of_gps_images_displayed;
        int FilenameSortOrder_save = 1;
        string video_list_file = "";
        bool rating_counter_file_exists = false;
        #endregion

        #region "Controls"

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel_Out;
        private System.Windows.Forms.StatusBar statusBar1;
        private System.Windows.Forms.TextBox textBox_selectedFolder;
        private System.Windows.Forms.TextBox textBoxTitle;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button buttonBegin;
        private System.Windows.Forms.Label labelFileCnt;
        private System.Windows.Forms.Label labelExif;
        private System.Windows.Forms.CheckBox checkBoxRazzleDazzle;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.LinkLabel WebLinkMain;
        private System.Windows.Forms.ComboBox comboBoxBackgroundColor;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxBackground;
        private System.Windows.Forms.ComboBox comboBoxRotation;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonThumbnailMinus;
        private System.Windows.Forms.Button buttonThumbnailPlus;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button buttonPublish;
        private System.Windows.Forms.Label labelThumbnailSize;
        private System.Windows.Forms.TextBox textBoxSubTitle;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label labelDebug;
        private System.Windows.Forms.Button buttonPreview;
        private System.Windows.Forms.Panel panelControls;
        private System.Windows.Forms.TextBox textBoxCaption;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.Button buttonForward;
        private System.Windows.Forms.CheckBox checkBoxCaptionEnable;
        private System.Windows.Forms.ComboBox comboBoxCaptionOrientation;
        private System.Windows.Forms.ComboBox comboBoxCaptionType;
        private System.Windows.Forms.ComboBox comboBoxCaptionColor;
        private System.Windows.Forms.Button buttonAbout;
        private System.Windows.Forms.CheckBox checkBoxSort;
        private System.Windows.Forms.ComboBox comboBoxCaptionType2;
        private System.Windows.Forms.NumericUpDown numericUpDown_CellPadding;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox comboBoxDescription;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.NumericUpDown numericUpDownMapZoom;
        private System.Windows.Forms.CheckBox checkBoxMap;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox comboBoxMapType;
        private System.Windows.Forms.Label labelMap;
        private System.Windows.Forms.Button buttonOverlay;
        private System.Windows.Forms.Button buttonDescriptionDone;
        private System.Windows.Forms.Button buttonDescriptionPreview;
        private System.Windows.Forms.Button buttonSettings;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox comboBoxMapCenter;
        private System.Windows.Forms.Button buttonFontSizeMinus;
        private System.Windows.Forms.Button buttonFontSizePlus;
        private System.Windows.Forms.Button buttonSortOrder;
        private System.Windows.Forms.ComboBox comboBoxBorder;
        private System.Windows.Forms.ComboBox comboBoxBorderType;
        private System.Windows.Forms.Label labelBorder;
        private System.Windows.Forms.ComboBox comboBoxPolaroidColor;
        private System.Windows.Forms.ComboBox comboBoxBorderColor;
        private System.Windows.Forms.Panel panelRotation;
        private System.Windows.Forms.Label labelMat;
        private System.Windows.Forms.Label labelSortOrder;
        private System.Windows.Forms.TextBox textBoxVideos;
        private System.Windows.Forms.ComboBox comboBoxVideos;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label labelSubtitle;
        private System.Windows.Forms.TextBox textBoxSiteWidth;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.CheckBox checkBoxPrivate;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.CheckBox checkBoxExclude;
        private System.Windows.Forms.Button buttonClearAll;
        private System.Windows.Forms.Button buttonNewAlbum;
        private System.Windows.Forms.Label labelVideoCount;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label labelFontSize;
        private System.Windows.Forms.Label labelExclusionCnt;
        private System.Windows.Forms.ComboBox comboBoxPlacemarkDistance;
        private System.Windows.Forms.PictureBox pictureBoxPlacemark;
        private System.Windows.Forms.TrackBar trackBarTransparency;
        private System.Windows.Forms.TrackBar trackBarTransparencyBackground;
        private System.Windows.Forms.LinkLabel linkLabelPublishedWebpage;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.CheckBox checkBoxLikes;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TrackBar trackBarBackgroundGradient;
        private System.Windows.Forms.Button buttonAlbumLog;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.CheckBox checkBoxPlacemark;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.PictureBox pictureBoxPlacemark2;
        private System.Windows.Forms.Label labelWhatChanged;
        private System.Windows.Forms.Label labelSlideshowSeconds;
        private System.Windows.Forms.CheckBox checkBoxSlideshow;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxSlideshowMode;
        private System.Windows.Forms.Label labelSlideshowMode;
        private System.Windows.Forms.TextBox textBoxSlideshowSeconds;
        private System.Windows.Forms.ComboBox comboBoxMatSize;
        private System.Windows.Forms.ImageList imageListTackIcons;
        private System.Windows.Forms.ComboBox comboBoxThumbtackSelect;
        private System.Windows.Forms.CheckBox checkBoxComments;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comboBoxCommentType;
        private System.Windows.Forms.ComboBox comboBoxCommentColor;
        private System.Windows.Forms.CheckBox checkBoxDisableCommentPosting;
        private System.Windows.Forms.PictureBox pictureBox9;
        private System.Windows.Forms.LinkLabel linkLabelCommentHelp;
        private System.Windows.Forms.LinkLabel linkLabelLikesHelp;
        private System.IO.FileSystemWatcher fileSystemWatcher1;
        private System.Windows.Forms.CheckBox checkBoxVideoFormatting;
        private System.Windows.Forms.CheckBox checkBoxThumbtacks;
        private System.Windows.Forms.Timer timer_filesystemwatcher;
        private System.Windows.Forms.CheckBox checkBoxDownload;
        private System.Windows.Forms.PictureBox pictureBox10;
        private System.Windows.Forms.CheckBox checkBoxSubscribed;
        private System.Windows.Forms.ComboBox comboBoxTheme;
        private System.Windows.Forms.ComboBox comboBoxThemeColor;
        private System.Windows.Forms.Panel panelTheme;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.CheckBox checkBoxThemeSocial;
        private System.Windows.Forms.Button buttonThemeConfig;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.LinkLabel linkLabelHelpTheme;
        private System.Windows.Forms.CheckBox checkBoxRaised;
        private System.Windows.Forms.ComboBox comboBoxMode;
        private System.Windows.Forms.CheckBox checkBoxAudio;
        private System.Windows.Forms.Label labelAudio;
        private System.Windows.Forms.CheckBox checkBoxTranslate;
        private System.Windows.Forms.CheckBox checkBoxBackButton;

        #endregion

        //--------------------------------------------------------------------------
        #region "Form setup and initialization"

        public Form1()
        {
            // The designer-built controls must exist before any of the event wiring or control
            // access below.
            InitializeComponent();

            //-------------------------------------
            pictureBox1.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseWheel);
            // MouseWheel handlers for the picture box and transparency track bar are attached in
            // code, next to the key and focus handlers of the caption box.
            trackBarTransparency.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.trackBarTransparency_MouseWheel);
            pictureBox1.KeyDown += new KeyEventHandler(pictureBox1_KeyDown);
            textBoxCaption.GotFocus += new EventHandler(textBoxCaption_GotFocus);
            textBoxCaption.LostFocus += new EventHandler(textBoxCaption_LostFocus);
 
            // The status bar text set here stays in place until other code replaces it.
            statusBar1.Text = "Welcome!";
            // These are captured before any settings are loaded, so they hold the designer colours
            // of the form and the mode combo box.
            backcolor_save = this.BackColor;
            mode_backcolor_save = comboBoxMode.BackColor;
            GroupStats = new GroupStatsDescriptor();
            index_of_gps_images_displayed = new List<int>();

            //-------------------------------------

            Settings = new SettingsDescriptor();
            // Every overlay element is created before the settings load, so code that fills them
            // in later never finds a null element.
            Overlay = new OverlayDescriptor();
            Overlay.author = new OverlayElement();
            Overlay.caption = new OverlayElement();
            Overlay.datetime = new OverlayElement();
            Overlay.filename = new OverlayElement();
            Overlay.graphic = new OverlayElement();
            Overlay.watermark = new OverlayElement();

            // Raised here and lowered only at the end of Form1_Shown, so handlers that test it,
            // such as Form1_Resize, ignore control changes made while loading settings and
            // restoring the window.
            mask_events = true;

            string s = @"\";
            // Builds the path to settings2.txt inside a PhotoPageGen folder under the roaming
            // application data folder, joined with backslashes.
            string filepath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + s + "PhotoPageGen" + s + "settings2.txt";
            SettingsDescriptor temp = retrieve_overall_settings(filepath);
            // The descriptor made a few lines above is replaced by the one just read, and the
            // overlay takes its main image width from that same result.
            Settings = temp;
            Overlay.main_image_width = temp.MainImageWidth;

            string s2 = @"\";
            // settings.txt sits in the same folder as settings2.txt and is read second, with the
            // flag set to true.
            retrieve_settings(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + s2 + "PhotoPageGen" + s2 + "settings.txt", true);
            retrieve_window_params();
            // The album list is allocated only after settings and window parameters are restored,
            // and just before the remembered folder is logged.
            AlbumList = new List<AlbumLogDescriptor>();

            // open saved folder if any
            if ((target != null) && (target != ""))
                update_album_log(target);

            // Brings the description and video text boxes to the top of the z-order so that no
            // overlapping control covers them.
            textBoxDescription.BringToFront();
            textBoxVideos.BringToFront();

            // The timer is left disabled with a one-second interval, so
            // filesystemwatcher_TimerExpired only fires after other code enables it.
            timer_filesystemwatcher.Tick += new EventHandler(filesystemwatcher_TimerExpired);
            timer_filesystemwatcher.Interval = 1000;
            timer_filesystemwatcher.Enabled = false;
        }

        /// <summary>
        /// Picks the drag prompt texts: index 1 of comboBoxMode is the mode that initialize_mode
        /// announces as Video-Blog Mode and asks for an empty directory. Any other index asks for
        /// more videos when only_videos is true, and for a directory or URL when it is false.
        /// </summary>
        public void initialize_panel(bool only_videos)
        {
            if (comboBoxMode.SelectedIndex == 1)
            {
                // The controls panel is shown in this branch only; the other branches leave its
                // visibility as it is.
                panelControls.Visible = true;
                label7.Text = "Drag an empty directory here";
                labelSubtitle.Text = "Then publish to server" + "\n" + "Interact directly with website to add content, edit headers, etc.";
            }
            else
            {
                if (only_videos)
                {
                    label7.Text = "Drag more Youtube videos here...";
                    labelSubtitle.Text = "Then click Preview";
                }
                else
                {
                    label7.Text = "Drag a directory of image files here";
                    labelSubtitle.Text = "Or Youtube URL (or image URL)";
                }
            }
            // Update repaints both labels at once instead of waiting for the next paint cycle.
            label7.Update();
            labelSubtitle.Update();
        }

        /// <summary>
        /// Runs after the constructor and Form1_Load, once the window is first shown, so the layout
        /// code here sees the real sizes of the panels.
        /// </summary>
        private void Form1_Shown(object sender, EventArgs e)
        {
            // Handles pending window messages first, so the form has painted and settled its
            // layout before panel positions are read.
            Application.DoEvents();

            panelTheme.Visible = true;
            // Stores how far panel4 moves up. For example, panel3 at Y 100 and panel4 at Y 250
            // give 150, after which panel4 starts at Y 100 and panel3 is hidden.
            theme_form_size_change = panel4.Location.Y - panel3.Location.Y;
            Point p = new Point();
            p.X = panel4.Location.X;
            p.Y = panel3.Location.Y;
            panel4.Location = p;
            panel4.Width = panel_Out.Width;
            // panel4 spans the width of panel_Out and runs from panel3's old top to its bottom.
            // For example, a panel_Out 800 high with panel3 at Y 100 gives a height of 700.
            panel4.Height = panel_Out.Height - panel3.Location.Y;
            panel3.Visible = false;

            // The quick open runs only when the remembered folder is set and still exists on disk;
            // otherwise the window opens without an album.
            if (target != null && target != "" && Directory.Exists(target))
            {
                image_displayed = try_quick_open(target, false, false);    // false, false
                // the constructor logged the album before any of it was read
                update_album_log(target);
                set_caption_box_visibility();
                // Border index 0 disables the border colour and type boxes, and any other index
                // enables them, so they only apply when a border is chosen.
                if (comboBoxBorder.SelectedIndex == 0)
                {
                    comboBoxBorderColor.Enabled = false;
                    comboBoxBorderType.Enabled = false;
                }
                else
                {
                    comboBoxBorderColor.Enabled = true;
                    comboBoxBorderType.Enabled = true;
                }
                linkLabelPublishedWebpage.Visible = (published_website_url != null && published_website_url != "");
            }
            // Event handling is turned back on only after the album is loaded and its dependent
            // controls are set, so their change events did not fire during setup.
            mask_events = false;
            // The name label is set even when no folder was opened, using whatever target holds.
            labelName.Text = get_album_name(target);
            labelName.Update();
            initialize_mode();
        }

        /// <summary>
        /// Called after mask_events is cleared, so the modal message box below appears with event
        /// handling already active.
        /// </summary>
        private void initialize_mode()
        {
            initialize_panel(videos_only);
            // Index 1 is the mode announced below. The message box blocks until dismissed, and
            // then focus goes to the title box.
            if (comboBoxMode.SelectedIndex == 1)
            {
                MessageBox.Show(
                    "You are now in Video-Blog Mode. " + "\n\n" +
                    "An interactive website can be generated which hosts an infinite " +
                    "number of admin-selected videos with no ads or gimmicks " +
                    "that is totally controllable from the website once created." + "\n" +
                    "\nThe admin can directly edit the web page as follows:" + "\n" +
                    "- change the title and subtitle" + "\n" +
                    "- edit/change captions" + "\n" +
                    "- add/delete videos" + "\n" +
                    "\nThis means that many of the PhotoPageGen controls are disabled " +
                    "since the webpage is autogenerated and configured when loaded online.\n" +
                    "\nThis also means that the Preview will show very little (since not online), " +
                    "and that you must publish it to a standard server to actually use it." + "\n" +
                    "\nThe admin login name is set in the Settings."
                    , "Video Blog Mode...");
                textBoxTitle.Focus();
            }
        }

        #endregion

        //--------------------------------------------------------------------------
        #region "ImageList control implementation, etc"

        private void Form1_Load(object sender, EventArgs e)
        {
            // Load runs before Form1_Shown, so the title box has focus when the window first
            // appears.
            textBoxTitle.Focus();
        }

        #endregion

        #region "Form events, etc"

        private void doneButton_Click(object sender, EventArgs e)
        {
            // The Done button and closing the window both go through done().
            done();
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            done();
        }

        private void Form1_Resize(object sender, EventArgs e)
        {
            // The mask blocks reentry while the resize is handled, and it also skips resizes
            // during construction and loading.
            if (mask_events == false)
            {
                mask_events = true;
                // The old image is cleared before the box changes size, and the current image is
                // then drawn again at the new size.
                pictureBox1.Image = null;
                // Width leaves 5 pixels and the EXIF label's width out of panel4. For example,
                // panel4 at 900 with the label at 200 gives 695.
                pictureBox1.Width = (panel4.Width - 5) - labelExif.Width;
                // Height fills the gap between the caption box and the progress bar, less 6
                // pixels. For example, caption Y 80 and height 20 with the progress bar at Y 700
                // give 700 - 106 = 594.
                pictureBox1.Height = (progressBar1.Location.Y) - (textBoxCaption.Location.Y + textBoxCaption.Height + 6);
                // The current image is redrawn only when an album is loaded and current_picture is
                // a valid index below total_images; otherwise the box stays empty.
                if (GroupStats.total_images > 0 && ImageList.Count > 0 && current_picture >= 0)
                {
                    GroupStatsDescriptor stats = GroupStats;
                    if (current_picture < stats.total_images)
                        display_image(current_picture);
                }
                mask_events = false;
            }
        }

        private void Form1_LocationChanged(object sender, EventArgs e)
        {
            // The overlay window is kept beside the left edge of this form, 10 pixels away and at
            // the same top. For example, this form at X 500 and an overlay 300 wide give X 190.
            if( overlayopen == true )
            {
                Point p = this.Location;
                Point p2 = this.Location;
                Size s = overlay_form.Size;
                p2 = new Point(p2.X - 10 - s.Width, p.Y);
                overlay_form.Location = p2;
            }
            if (albumlogopen == true)
            {
                // The album log is placed flush against the left edge with no gap, also sharing
                // the top.
                Point p = this.Location;
                Point p2 = this.Location;
                Size s = albumlogform.Size;
                p2 = new Point(p2.X - s.Width, p.Y);
                albumlogform.Location = p2;
            }
        }

        #endregion


    }
}
