/*
 * Holds the form's settings-dialog handling, the comment and social controls, the theme presets
 * and the switch into and out of video-blog mode. The settings dialog is rebuilt on each opening,
 * filled from a line-based file in the user's application-data folder, and its Apply and OK
 * buttons both run apply_settings, which picks either a full Regenerate or a lighter index reload.
 * Theme choices flow from set_overall_theme into set, which in turn calls set_color_only and
 * set_social_only. Throughout, mask_events is raised while code sets controls, so their change
 * handlers skip publishing marks and reloads; the caller then does one reload itself.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Cryptography;

namespace PageGen
{
    public partial class Form1 : Form
        {
            /// <summary>
            /// Puts every main-form control into its first-run state. The Default theme preset
            /// applied near the end sets many of these same controls again, such as background,
            /// border, mat size, rotation, thumbtacks and captions, so both places need to agree.
            /// </summary>
            private void default_startup_control_settings()
            {
                comboBoxBackground.SelectedIndex = 0;
                comboBoxBackgroundColor.SelectedIndex = 0;
                comboBoxRotation.SelectedIndex = 2;
                // Matches the DefaultSiteWidth that set_defaults_if_no_settings writes when no
                // settings file exists.
                textBoxSiteWidth.Text = Convert.ToString(1200);
                comboBoxMapType.SelectedIndex = 2;
                comboBoxMapCenter.SelectedIndex = 1;
                comboBoxBorder.SelectedIndex = 4;
                comboBoxBorderType.SelectedIndex = 1;
                comboBoxMatSize.SelectedIndex = 1;
                border_size = 0;
                border_size_pad = 0;
                comboBoxPlacemarkDistance.SelectedIndex = 1;
                checkBoxSubscribed.Checked = false;
                checkBoxRaised.Checked = false;
                videos_only = false;
                unpublished_changes = false;
                // Passes the flag that was just cleared, with an empty reason, so the form starts
                // with no pending changes to publish.
                needs_publishing(unpublished_changes, "");
                checkBoxPlacemark.Checked = false;
                checkBoxSlideshow.Checked = false;
                textBoxSlideshowSeconds.Text = "2";
                comboBoxSlideshowMode.SelectedIndex = 0;
                checkBoxVideoFormatting.Checked = false;
                // The text is set before the index because set_overall_theme decides its preset
                // through match(), which reads comboBoxTheme.Text.
                comboBoxTheme.Text = "Default";
                comboBoxTheme.SelectedIndex = 0;
                comboBoxThemeColor.SelectedIndex = 0;
                checkBoxThemeSocial.Checked = false;

                
                checkBoxAudio.Checked = false;
                checkBoxTranslate.Checked = false;
                comboBoxMode.SelectedIndex = 0;
                checkBoxBackButton.Checked = false;
                thumbnail_zoom(scale_change.normal);
                initialize_control_visibility();
                // Runs last so the Default preset can override the control values set above; it
                // also leaves mask_events false.
                set_overall_theme("Default", 0,  false, false, 0);
                // The comment and social handlers refresh the publish form only while target is
                // non-empty, so an empty target keeps those refreshes off.
                target = "";
            }


        
            /// <summary>
            /// Clears the description and video text boxes and combos when moving to another album.
            /// </summary>
            private void default_switch_albums_settings()
            {
                comboBoxDescription.Text = "";
                textBoxDescription.Text = "";
                comboBoxVideos.Text = "";
                textBoxVideos.Text = "";
            }
        


            /// <summary>
            /// Shows the built-in defaults in the open dialog; Settings keeps its values, so nothing
            /// is applied until Apply or OK is clicked.
            /// </summary>
            private void buttonSettingsDefaults_Click(object sender, EventArgs e)
            {
            // set_defaults_if_no_settings writes into whatever the Settings field points to. The
            // field is pointed at a fresh descriptor first so the defaults land there. Restoring
            // it afterwards keeps the loaded values for apply_settings, which passes Settings to
            // get_settings.
            SettingsDescriptor current = Settings;
            Settings = new SettingsDescriptor();
            set_defaults_if_no_settings();
            settings_form.load_settings(Settings);
            Settings = current;
            }

            /// <summary>
            /// Handles both Apply and OK, because buttonSettings_Click attaches this handler to
            /// both buttons.
            /// </summary>
            private void buttonSettingsApply_Click(object sender, EventArgs e)
            {
                apply_settings();    
            }       


            /// <summary>
            /// A new dialog is created on each click, so the three handlers below are attached to a
            /// fresh instance and do not pile up across openings. The dialog is placed near the
            /// middle of the main form. Example with a 1000x800 form at (X,Y) and a 400x300 dialog:
            /// halfsy=150, halfy=400-150-60=190, halfx=500 and settingsdxx=500-200=300. The dialog
            /// therefore opens at (X+375, Y+190): centred horizontally and then moved 75 pixels
            /// right, and centred vertically and then raised 60 pixels.
            /// </summary>
            private void buttonSettings_Click(object sender, EventArgs e)
            {
                settings_form = new Settings();
                Point settingsort;
                SettingsDescriptor settingsd;
                string dirsep;
                int settingsdxx, settingsdyy, halfy, halfx, halfsy;
                Size size1;
                Size size2;
                Point loc1;
                Size size3;
                Size size4;
                Point loc = this.Location;
                size1 = this.Size;
                size2 = settings_form.Size;
                loc1 = this.Location;
                size3 = this.Size;
                size4 = settings_form.Size;
                halfsy = size2.Height / 2;
                halfy = size1.Height / 2 - halfsy - 60;
                halfx = size3.Width / 2;
                settingsdxx = halfx - size4.Width / 2;
                settingsort = new Point(settingsdxx + loc1.X + 75, loc.Y + halfy);
                settings_form.Location = settingsort;
                settings_form.buttonDefaults.Click += new EventHandler(this.buttonSettingsDefaults_Click);
                settings_form.buttonApply.Click += new EventHandler(this.buttonSettingsApply_Click);
                settings_form.buttonOK.Click += new EventHandler(this.buttonSettingsApply_Click);
            // The lightbox-captions option is shown only in videos-only mode.
            if (!videos_only)
                {
                    settings_form.checkBoxDisplayCaptionsOnLightbox.Visible = false;
                }
                dirsep = "\\";
                // Reads AppData\PhotoPageGen\settings2.txt. The separator is a literal backslash,
                // so the path is written in Windows form.
                settingsd = retrieve_overall_settings(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + dirsep + "PhotoPageGen" + dirsep + "settings2.txt");
                // retrieve_overall_settings fills and returns the Settings field itself, so this
                // assignment keeps the same object.
                Settings = settingsd;
                settings_form.load_settings(settingsd);
                // Blocks until the dialog closes. Any Apply or OK click during that time runs
                // apply_settings against this open instance.
                settings_form.ShowDialog();
                settings_form.Dispose();
            }
            /// <summary>
            /// apply new settingds
            /// </summary>
            private void apply_settings()
            {
            bool ok;
            // The three values that decide between a full regenerate and a reload are copied into
            // a separate descriptor before get_settings runs. The comparison below therefore uses
            // the values held before the dialog, whatever get_settings does with the object it
            // receives.
            SettingsDescriptor settings = new SettingsDescriptor();
                settings.MainImageWidth = Settings.MainImageWidth;
                settings.DefaultThumbnailHeight = Settings.DefaultThumbnailHeight;
                settings.Copyright = Settings.Copyright;

                SettingsDescriptor newsettings = settings_form.get_settings(Settings);
                Settings = newsettings;
                // Keeps the overlay's image width in step with the newly chosen main image width.
                Overlay.main_image_width = newsettings.MainImageWidth;
                // Visibility changes can fire control handlers that would mark publishing or
                // reload. Masking suppresses them so that only the single refresh chosen below
                // runs.
                mask_events = true;
                initialize_control_visibility();
                mask_events = false;
                ok = false;
                if (settings.MainImageWidth == newsettings.MainImageWidth && settings.Copyright == newsettings.Copyright)
                {
                    newsettings = Settings;
                    if (!(newsettings.LightBox == 2) && settings.DefaultThumbnailHeight != newsettings.DefaultThumbnailHeight)
                    {
                      ok= true;
                    }
                    else
                    {
                      ok =  false;
                    }
                }
                else
                {
                    ok =  true;
                }
                if (ok==true)
                {
                    Regenerate(false, true, true);
                }
                else
                {
                    reload_index_file_with_new_settings(false, true, false, false, false, false);
                }
        }
        /// <summary>
        /// Returns the parsed value only when it is a positive integer. For example, "1500" gives
        /// 1500, while "0", "-5", "abc" and null (TryParse fails on null) all give default_value.
        /// This lets missing or damaged lines in the settings file fall back to the built-in
        /// defaults.
        /// </summary>
        internal static int parse_text_into_number(string line, int default_value)
        {
            int value;
            if (int.TryParse(line, out value) && value > 0)
            {
                return value;
            }
            return default_value;
        }
        /// <summary>
        /// Writes eight fields into the object the Settings field currently references rather than
        /// creating a new one, so Settings must already be set. Other fields of that object are
        /// left untouched.
        /// </summary>
        private void set_defaults_if_no_settings()
        {           
                Settings.DefaultSiteWidth = 1200;
                Settings.MainImageWidth = 2000;
                Settings.DefaultThumbnailHeight = 350;
                Settings.LightBox = 2;
                Settings.LightBoxDisplayCaptions = true;
                Settings.UseDateTimeChecks = true;
                Settings.Copyright = "";
                Settings.AdminName = "";
        }
        public SettingsDescriptor retrieve_overall_settings(string filename)
        {           
            string line;
            StreamReader myfile = null;
            try
            {
                if (File.Exists(filename))
                {
                    myfile = new StreamReader(new FileStream(filename, FileMode.Open));
                    // ReadLine returns null past the end of the file, and parse_text_into_number
                    // turns null into the default, so a short file still gives the first three
                    // values.
                    line = myfile.ReadLine();
                    Settings.DefaultSiteWidth = parse_text_into_number(line, 1200);
                    line = myfile.ReadLine();
                    Settings.MainImageWidth = parse_text_into_number(line, 2000);
                    line = myfile.ReadLine();
                    Settings.DefaultThumbnailHeight = parse_text_into_number(line, 350);
                    line = myfile.ReadLine();//previously: mastern library
                    line = myfile.ReadLine();//previously: mastern relative
                    line = myfile.ReadLine();//previously: lightbox enabled
                    // An integer line is stored as it is, for example "2" gives 2. The text "true"
                    // or "True" gives 1 and any other text gives 0. An empty or missing line also
                    // gives 0.
                    if (line != null && line != "")
                    {
                        int flag;
                        if (int.TryParse(line, out flag))
                        {
                            Settings.LightBox = flag;

                        }
                        else
                        {
                            //still support old setting as true/false
                            if (line == "true" || line == "True")
                            {
                                Settings.LightBox = 1;//def lightbox
                            }
                            else
                            {
                                Settings.LightBox = 0;
                            }
                        }
                    }
                    else
                    {
                        Settings.LightBox = 0;// simple thumbnails
                    }
                    line = myfile.ReadLine();
                    // Convert.ToBoolean returns false for a null line. Text other than true/false
                    // throws FormatException, which lands in the catch and resets all eight fields
                    // to their defaults.
                    Settings.LightBoxDisplayCaptions = Convert.ToBoolean(line);
                    line = myfile.ReadLine();
                    if (line != null)
                    {
                        Settings.Copyright = line;
                    }
                    line = myfile.ReadLine();
                    if (line != null)
                    {
                        // Same parsing rule as the captions flag: a missing line keeps the
                        // existing value, and invalid text throws into the catch.
                        Settings.UseDateTimeChecks = Convert.ToBoolean(line);
                    }
                    line = myfile.ReadLine();
                    if (line != null)
                    {
                        Settings.AdminName = line;
                    }
                    myfile.Close();
                }
                else
                {
                    set_defaults_if_no_settings();
                }
            }
            catch (Exception ex)
            {
                if (myfile != null)
                {
                    myfile.Close();
                }
                set_defaults_if_no_settings();
                MessageBox.Show(ex.ToString(), "ERROR loading main settings");
            }
            return Settings;
        }

          
        private void linkLabelCommentHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
           MessageBox.Show(this, "Although a comment area is displayed in the preview, Comments will NOT work until the album is publised to a real web server that supports PHP. " +
               "\n\nAlso, do NOT click the Post button in the Preview... it will ask you to download a file... ignore." +
               "\n\nAlso, comments will work only on a standard server. They will NOT work\non 3rd party services that don't support PHP (like Google Drive, OneDrive, Netlify, etc.).", "COMMENTS...");
        }

        /// <summary>
        /// Only user-driven changes are handled. When comments are switched on, the cell padding is
        /// raised and the caption orientation may be adjusted under a mask. The change is then
        /// marked for publishing, the publish form is refreshed if it is open with a target, and
        /// the index is reloaded once.
        /// </summary>
        private void checkBoxComments_CheckedChanged(object sender, EventArgs e)
        {
            const int PAD_FOR_THUMBTACKS = 30;

            if(mask_events==false)
            {
                set_comment_control_visibility();

                //this is probably not necessary but harmless and probably helps prevent layout issues due to AdjustCircleImagePanningForBottomComments
                if (checkBoxComments.Checked == true)
                {
                    mask_events = true;
                    // Raises the padding to 30 each time comments are switched on, whatever value
                    // it held before.
                    numericUpDown_CellPadding.Value = PAD_FOR_THUMBTACKS;

                    //make sure orientation is 0 or 1 so that the AdjustCircleImagePanningForBottomComments in generate will kick in
                    //NOTE: we are only raising the lightbox if captions are off becuse if they are on
                    //      then (bfore and after this changge) this is also handled by a call
                    //      to AdjustCaptionPaddingForLightboxCropping() in generate
                    if (this.Settings.LightBox == 2)//lightboxtypes enum
                    {
                        // With LightBox 2 and comment type 0 or 2, an orientation of 2 is moved to
                        // 1. Other orientations are left as they are.
                        if (this.comboBoxCommentType.SelectedIndex == 0 || this.comboBoxCommentType.SelectedIndex==2)
                        {
                            if (comboBoxCaptionOrientation.SelectedIndex == 2)
                            {                                
                                comboBoxCaptionOrientation.SelectedIndex=1;
                            }
                        }
                    }
                    // Unmasked only after both programmatic changes, so neither the padding nor
                    // the orientation handler triggers its own reload.
                    mask_events = false;

                    needs_publishing(true, "Comments enabled");
                }
                else
                {
                    //but if changed to off, do we really need to regenerate the site? this is also checked in ReloadIndexFile() and Generate() so can skip it here if generate is not required
                    needs_publishing(true, "Comments disabled");
                    
                }
                // The publish form is refreshed only when it is marked open, the object exists and
                // a non-empty target is set.
                if (publishopen != 0 && publish != null && target != null && (target != "" ))
                {
                    update_publish_form();
                }
                reload_index_file_with_new_settings(false, true, false, true, false, false);
            }

        }

        /// <summary>
        /// The color change is always marked for publishing. The preview is reloaded only when
        /// comments are enabled.
        /// </summary>
        private void comboBoxCommentColor_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mask_events==false)
            {
                needs_publishing(true, "Comment color changed");
                if (checkBoxComments.Checked == true)
                {
                    reload_index_file_with_new_settings(false, true, false, true, false, false);
                }
            }
        }

        /// <summary>
        /// Same pattern as the color handler: always mark for publishing, and reload only while
        /// comments are enabled.
        /// </summary>
        private void comboBoxCommentType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mask_events==false)
            {
                needs_publishing(true, "Comment type changed");
                if (checkBoxComments.Checked == true)
                {
                    reload_index_file_with_new_settings(false, true, false, true, false, false);
                }
            }
        }

        /// <summary>
        /// Records which way posting was switched as the publishing reason. The preview is reloaded
        /// only while comments are enabled.
        /// </summary>
        private void checkBoxDisableCommentPosting_CheckedChanged_1(object sender, EventArgs e)
        {
            if (mask_events==false)
            {
                if (checkBoxDisableCommentPosting.Checked == true)
                {
                    needs_publishing(true, "Comment posting disabled");
                }
                else
                {
                    needs_publishing(true, "Comment posting allowed");
                }

                if (checkBoxComments.Checked == true)
                {
                    reload_index_file_with_new_settings(false, true, false, true, false, false);
                }
            }
        }

        private void set_comment_control_visibility()
        {

        }

        private void linkLabelHelpTheme_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
            {
                MessageBox.Show(this, "Some of the animated themes may not render smoothly in the Preview (e.g. Summer, Winter, Love, Tech 2, Wild, etc.) " +
                       " or not render graphics at all (e.g. Autumn) but will render fine in your browser (click the 'Webpage' link to the right of the Publish button) or on your website." +
                       "\n\nThis is due to the Preview mechanism being an old version of Internet Explorer. Don't worry about this. All of the themes look nice in modern browsers\n\n", "PREVIEW QUIRKS...");
            }

            /// <summary>
            /// Applies the whole preset for the selected theme, keeping the user's current color,
            /// social, caption-enable and caption-type choices, and then reloads.
            /// </summary>
            private void comboBoxTheme_SelectedIndexChanged(object sender, EventArgs e)
            {
                if (mask_events == false)
                {

                    set_overall_theme(this.comboBoxTheme.Text, comboBoxThemeColor.SelectedIndex, checkBoxThemeSocial.Checked, checkBoxCaptionEnable.Checked, comboBoxCaptionType2.SelectedIndex);
                    reload_index_file_with_new_settings(false, true, false, true, false, false);

                    //special handling for video blog
                    if (comboBoxMode.SelectedIndex == 1)
                    {
                        disable_controls_for_vblog();
                    }
                }
            }

        private void comboBoxThemeColor_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mask_events == false)
            {
                // The border and mat colors use the entry after the background color. For example,
                // index 2 sets background 2, border 3 and mat 3.
                set_color_only(comboBoxThemeColor.SelectedIndex, comboBoxThemeColor.SelectedIndex + 1, comboBoxThemeColor.SelectedIndex + 1);
                needs_publishing(true, "Theme color changed");
                divs = 3;
                // The final argument is true only when a slideshow is enabled and currently shown
                // in the browser.
                reload_index_file_with_new_settings(false, true, false, true, false, (checkBoxSlideshow.Checked && browser_slideshow_displayed)? true:false);

                //layout changed
                ComboBox c = (sender as ComboBox);
                string themename = c.Items[comboBoxThemeColor.SelectedIndex].ToString();
                // Tints the color combo with the chosen color so the selection is visible on the
                // control itself.
                Color chosencolor = get_color(comboBoxThemeColor,comboBoxThemeColor.SelectedIndex);
                comboBoxThemeColor.BackColor = chosencolor;
            }
        }



        private void checkBoxThemeSocial_CheckedChanged(object sender, EventArgs e)
            {
               if (mask_events == false)
               {
                    // The download option follows the social option, because the same checkbox
                    // value is passed for both.
                    set_social_only(checkBoxThemeSocial.Checked, checkBoxThemeSocial.Checked);               
                   
                    needs_publishing(true, "Theme social changed");
                    if (publishopen != 0 && publish != null && target != null && (target != ""))
                    {
                        update_publish_form();
                    }
                    reload_index_file_with_new_settings(false, true, false, true, false,
                        (checkBoxSlideshow.Checked && browser_slideshow_displayed) ? true : false);
                }
            }

            /// <summary>
            /// Toggles the theme panel (panel3) and resizes the form to fit. Example with
            /// theme_form_size_change 100, panel3 at Y=200 and panel_Out.Height read as 700.
            /// Showing the panel grows the form by 100, moves panel4 to Y=300 and sets its height
            /// to 700-200-100=400. Hiding it moves panel4 back to Y=200 with height 500 and shrinks
            /// the form by 100.
            /// </summary>
            private void buttonThemeConfig_Click(object sender, EventArgs e)
            {
            Point themepsn;
            int newheighttthemes;
            Point newlocationthemes;
            // Flips the current visibility: a visible panel gives 0 and is hidden, a hidden panel
            // gives 1 and is shown.
            int isthemevis = panel3.Visible ? 0 : 1;
            panel3.Visible = isthemevis==0? false:true;
            Point curpsn, oldloc;
            if (panel3.Visible) 
                {
                    Height = Height + theme_form_size_change;
                    Point loc1 = panel3.Location;
                    Point loc2 = panel4.Location;
                    newlocationthemes = new Point(loc2.X, loc1.Y + theme_form_size_change);
                    panel4.Location = newlocationthemes;
                    Point loc3 = panel3.Location;
                    newheighttthemes = panel_Out.Height - loc3.Y;
                    panel4.Height = newheighttthemes - theme_form_size_change;
                }
                else
                {
                    oldloc = panel3.Location;
                    curpsn = panel4.Location;
                    themepsn = new  Point(curpsn.X, oldloc.Y);
                    panel4.Location = themepsn;
                    Point loc = panel3.Location;
                    panel4.Height = panel_Out.Height - loc.Y;
                    Height = Height - theme_form_size_change;
                }
                // Relayouts the form after the height and panel changes.
                Form1_Resize(null, null);

                if (comboBoxMode.SelectedIndex == 1)
                {
                // In video-blog mode the orientation selection is cleared and the combo shows the
                // text "Bottom".
                comboBoxCaptionOrientation.SelectedIndex = -1;
                comboBoxCaptionOrientation.Text = "Bottom";
                }
            }        
         /// <summary>
         /// Switches the form into video-blog mode. The form background and mode combo are
         /// recoloured as a visual cue, the album editing and layout controls are disabled, and the
         /// values that mode needs are forced under a mask. The caller's mask state is restored at
         /// the end rather than forced to false.
         /// </summary>
         void disable_controls_for_vblog()
        {
        const int PAD_FOR_THUMBTACKS = 30;
        Color bgc = Color.FromArgb(80, 60, 60);

        BackColor = bgc;
            Color modc = Color.Red;

            comboBoxMode.BackColor = modc;
            Color modforecolor = Color.White;
            comboBoxMode.ForeColor = modforecolor;

            // Saved so the method can run inside a caller that is already masking without
            // unmasking it.
            bool  evt = mask_events;

            textBoxTitle.Enabled= false;  
            textBoxSubTitle.Enabled = false;               
            comboBoxDescription.Enabled = false;
            comboBoxVideos.Enabled= false; 
            checkBoxMap.Enabled = false;
            comboBoxMapType.Enabled = false;
            numericUpDownMapZoom.Enabled = false;
            comboBoxMapCenter.Enabled = false;
            comboBoxPlacemarkDistance.Enabled= false;
            checkBoxSort.Enabled= false;
            buttonSortOrder.Enabled = false;
            buttonThumbnailMinus.Enabled= false;
            buttonThumbnailPlus.Enabled = false;
            checkBoxCaptionEnable.Enabled = false;
            comboBoxCaptionType2.Enabled = false;
            comboBoxRotation.Enabled = false;
            comboBoxCaptionOrientation.Enabled= false;
            checkBoxPlacemark.Enabled = false;
            checkBoxDownload.Enabled = false;
            checkBoxThumbtacks.Enabled = false;
            comboBoxCaptionType.Enabled = false;
            comboBoxCaptionColor.Enabled = false;
            buttonFontSizeMinus.Enabled= false;
            buttonFontSizePlus.Enabled = false;
            checkBoxSlideshow.Enabled = false;          
            buttonOverlay.Enabled = false;          
            
            // Disabling controls raises no change events, but the value changes below do. Masking
            // here keeps each of them from marking publishing and reloading on its own.
            mask_events = true;
            checkBoxThemeSocial.Checked= true;
            checkBoxThemeSocial.Enabled = false;


            checkBoxComments.Checked = true;
            checkBoxComments.Enabled = false;
            // Comment type 2 matches what set_social_only chooses whenever the mode index is 1.
            comboBoxCommentType.SelectedIndex = 2;
            comboBoxCommentType.Enabled = false;


            comboBoxCaptionType2.SelectedIndex = 1;
            checkBoxDisableCommentPosting.Checked = false;
            checkBoxDisableCommentPosting.Enabled = false;//don'tshow posting box on vlog
            checkBoxLikes.Checked = true;
            checkBoxLikes.Enabled = false;
            checkBoxMap.Checked = false;
            checkBoxCaptionEnable.Checked = true;
            checkBoxPlacemark.Checked = false;
            checkBoxDownload.Checked = false;
            checkBoxThumbtacks.Checked = false;
            comboBoxThumbtackSelect.Visible = false;
            comboBoxCaptionOrientation.SelectedIndex = 1;
            numericUpDown_CellPadding.Enabled = false;
            // Uses the same 30-pixel padding that enabling comments applies.
            numericUpDown_CellPadding.Value = PAD_FOR_THUMBTACKS;

            checkBoxSlideshow.Checked = false;
            textBoxTitle.Text = "";
            textBoxSubTitle.Text = "";
            comboBoxDescription.Text = "";
            comboBoxVideos.Text = "";

            checkBoxExclude.Visible=false;
            buttonClearAll.Visible=false;
            labelExclusionCnt.Visible = false;
            buttonOverlay.Visible = false;

            // The map and caption handlers were masked, so their visibility is recomputed here
            // from the new checkbox values.
            set_map_control_visibility();
            set_caption_box_visibility();

            mask_events = evt;

        }

        /// <summary>
        /// Leaves video-blog mode. It restores the colors held in backcolor_save and
        /// mode_backcolor_save, re-enables the same controls plus the social, comment and like
        /// controls, and shows the overlay button and thumbtack selector again. Values that
        /// video-blog mode forced on, such as comments and likes, keep their current state.
        /// </summary>
        void reenable_controls_after_vblog()
        {
        const int PAD_FOR_THUMBTACKS = 30;
        Color txc;
        bool evt = mask_events;

        BackColor = backcolor_save;

        comboBoxMode.BackColor = mode_backcolor_save;

        txc = Color.Black;
        comboBoxMode.ForeColor = txc;
        textBoxTitle.Enabled = true;
        textBoxSubTitle.Enabled = true;
        comboBoxDescription.Enabled = true;
        comboBoxVideos.Enabled = true;
        checkBoxMap.Enabled = true;
        comboBoxMapType.Enabled = true;
        numericUpDownMapZoom.Enabled = true;
        comboBoxMapCenter.Enabled = true;
        comboBoxPlacemarkDistance.Enabled = true;
        checkBoxSort.Enabled = true;
        buttonSortOrder.Enabled = true;
        buttonThumbnailMinus.Enabled = true;
        buttonThumbnailPlus.Enabled = true;
        checkBoxCaptionEnable.Enabled = true;
        comboBoxCaptionType2.Enabled = true;
        comboBoxRotation.Enabled = true;
        comboBoxCaptionOrientation.Enabled = true;
        checkBoxPlacemark.Enabled = true;
        checkBoxDownload.Enabled = true;
        checkBoxThumbtacks.Enabled = true;
        comboBoxCaptionType.Enabled = true;
        comboBoxCaptionColor.Enabled = true;
        buttonFontSizeMinus.Enabled = true;
        buttonFontSizePlus.Enabled = true;
        checkBoxSlideshow.Enabled = true;
        buttonOverlay.Enabled = true;
        
        checkBoxThemeSocial.Enabled = true;

        checkBoxComments.Enabled = true;
        comboBoxCommentType.Enabled = true;
        checkBoxDisableCommentPosting.Enabled = true;
        checkBoxLikes.Enabled = true;


        buttonOverlay.Visible = true;
        // Masked before the value changes below so their handlers do not trigger reloads; the
        // visibility and enable changes above raise no such events.
        mask_events = true;
        comboBoxThumbtackSelect.Visible = true;
        comboBoxCaptionOrientation.SelectedIndex = 1;
        numericUpDown_CellPadding.Enabled = true;
        numericUpDown_CellPadding.Value = PAD_FOR_THUMBTACKS;

        textBoxTitle.Text = "";
        textBoxSubTitle.Text = "";
        comboBoxDescription.Text = "";
        comboBoxVideos.Text = "";

        set_map_control_visibility();
        set_caption_box_visibility();
 
        mask_events = evt;

        }

        /// <summary>
        /// Which preset applies is decided by match(), which tests comboBoxTheme.Text, so that text
        /// must already hold the theme name. The matches use substrings and are not exclusive, so a
        /// name containing two keys runs both blocks. For example, "Tech 2" forces color 2 and then
        /// gets the "Tech" preset. Each preset passes c, c+1 and c+1 as the background, border and
        /// mat colors, so "Christmas" ends with colors 1, 2 and 2.
        /// </summary>
        private void set_overall_theme(string theme, int c, bool senb, bool cenb, int ctype)
        {
            //patch up missing fields to minimize switch() statements below
            mask_events = true;
            if (match("Summer") || match("Tech 2") || match("Night"))
            {
                c = 2;
            }
            if (match("Autumn") || match("Rustic"))
            {
                c = 4;
            }
            if (match("Christmas") || match("Love"))
            {
                c = 1;
            }
            if (match("Creepy")) { c = 0; };
            if (match("Minimalist")) { c = 0; };

            // Set while masked, so the theme-color handler does not also apply colors and reload.
            comboBoxThemeColor.SelectedIndex = c;

            if (match("Default"))
            {
                set("Paper", 0, 5, false, 4, 1, 10, 1, c, c + 1, c + 1, cenb, ctype, 7, 0, true, 0, senb, false, true, 2, 1);
            }
            if(match("Basic"))
            {
                set("Photography Slate", 0, 5, false, 0, 0, 10, 0, c, c + 1, c + 1, cenb, ctype, 7, 0, false, 0, senb, false, true, 2, 1);
            }
            if (match("Dense"))
            {
                set("Photography Slate", 0, 5, false, 0, 0, 10, 0, c, c + 1, c + 1, cenb, ctype, 0, 0, false, 0, senb, false, false, 0, .6);
            }
            if (match("Casual"))
            {
                set("Cardboard 2", 0, 5, false, 1, 0, 10, 1, c, c + 1, c + 1, cenb, ctype, 8, 0, true, 3, senb, true, true, 2, 1);
            }
            if (match("Formal"))
            {
                set("Floral 1", 5, 0, true, 6, 1, 10, 1, c, c + 1, c + 1, cenb, ctype, 2, 0, false, 0, senb, true, true, 2, .8);
            }
            if (match("Love"))
            {
                set("Hearts - anim", 0, 0, true, 6, 0, 7, 0, c, c + 1, c + 1, cenb, ctype, 2, 0, true, 1, senb, true, true, 2, .9);
            }
            if (match("Rustic"))
            {
                set("Wood 1", 3, 8, false, 1, 1, 10, 1, c, c + 1, c + 1, cenb, ctype, 9, 0, true, 1, senb, true, true, 2, .9);
            }
            if (match("Creepy"))
            {
                set("Hedge Eyes - anim", 0, 9, false, 1, 2, 9, 4, c, c + 1, c + 1, cenb, ctype, 6, 0, false, 0, senb, true, true, 2, .9);
            }
            if (match("Summer"))
            {
                set("Clouds - anim", 0, 8, false, 4, 2, 10, 1, c, c + 1, c + 1, cenb, ctype, 7, 0, true, 0, senb, true, true, 2, 1);
            }
            if (match("Autumn"))
            {
                set("Leaves - anim", 0, 5, true, 4, 2, 10, 1, c, c + 1, c + 1, cenb, ctype, 7, 0, true, 0, senb, true, true, 2, 1);
            }
            if (match("Winter"))
            {
                set("Snow - anim", 0, 0, false, 4, 2, 10, 1, c, c + 1, c + 1, cenb, ctype, 7, 0, true, 0, senb, true, true, 2, 1);
            }
            if (match("Christmas"))
            {
                set("Christmas 2", 2, 9, false, 4, 2, 10, 1, c, c + 1, c + 1, cenb, ctype, 7, 0, true, 0, senb, true, true, 2, 1);
            }
            if (match("Night"))
            {
                set("Stars - anim", 0, 0, false, 4, 2, 10, 1, c, c + 1, c + 1, cenb, ctype, 7, 0, true, 0, senb, true, true, 2, 1);
            }
            if (match("Tech"))
            {
                set("Hi tech", 2, 9, false, 4, 2, 10, 1, c, c + 1, c + 1, cenb, ctype, 7, 0, true, 0, senb, true, true, 2, 1);
            }
            if (match("Circles"))
            {
                set("Circles", 5, 9, false, 4, 2, 10, 1, c, c + 1, c + 1, cenb, ctype, 7, 0, true, 0, senb, true, true, 2, 1);
            }
            if (match("Wild"))
            {
                set("Debris - anim", 0, 9, true, 1, 2, 6, 2, c, c + 1, c + 1, cenb, ctype, 6, 0, false, 0, senb, true, true, 4, .9);
            }
            if (match("Superstar"))
            {
                set("Stars", 0, 5, true, 4, 2, 10, 1, c, c + 1, c + 1, cenb, ctype, 7, 0, true, 0, senb, true, true, 2, 1);
            }
            // PROOF uses fixed colors 0, 1 and 1, caption type 16 and no social features, ignoring
            // the color and social arguments.
            if (match("PROOF"))
            {
                set("Photography Slate", 0, 0, false, 0, 0, 10, 0, 0, 1, 1, cenb, 16, 0, 1, false, 0, false, true, true, 0, 1);
            }
            if (match("Minimalist"))
            {
                // Minimalist also ignores the caller's caption settings, passing captions off with
                // type 0 and no thumbtacks.
                int col = c + 1;
                set("Photography Slate", 0, 0, false, 0, 0, 10, 0, c , col, col, false, 0, 0, 0, false, 0, senb, false, false, 0, 1);
            }
            // Visibility is refreshed while still masked. The mask is then cleared outright rather
            // than restored to its earlier state.
            initialize_control_visibility();
            mask_events = false;
        }

        /// <summary>
        /// Sets the background, border and mat color combos. The caption color normally follows the
        /// background color through parse_theme_comment_color. When thumbnails are scaled below
        /// 0.75 or the theme name contains "Minimal", the caption color is fixed at 9 instead. For
        /// example, background 4 at normal scale gives caption and comment color 8; at scale 0.6
        /// the caption becomes 9 and the comment stays 8.
        /// </summary>
        private void set_color_only(int bg_color, int border_color, int mat_color)
        {
            int c;
            bool me = mask_events;
            mask_events = true;
            int en;
            if (thumbnail_scale_factor < .75 || match("Minimal"))
            {
                en = 1;
            }
            else
            {
                en = 0;
            }

            comboBoxBackgroundColor.SelectedIndex = bg_color;
            comboBoxBorderColor.SelectedIndex = border_color;
            comboBoxPolaroidColor.SelectedIndex = mat_color;

            if (en == 0)
            {
                c = parse_theme_comment_color(bg_color);
            }
            else
            {
                c = 9;
            }
            
            comboBoxCaptionColor.SelectedIndex = c;
            comboBoxCommentColor.SelectedIndex = parse_theme_comment_color(bg_color);
            mask_events = me;
        }

        /// <summary>
        /// Applies the social option and the layout it implies: comments and likes follow social.
        /// The comment type is 2 in video-blog mode, otherwise 1 for small or Minimal layouts and 0
        /// for the rest. Padding, caption orientation and download are then derived from these
        /// choices. The caller's mask state is restored at the end.
        /// </summary>
        private void set_social_only(bool social, bool download)
        {
            const int PAD_FOR_THUMBTACKS = 30;
            const int THEME_CHANGE_BOTTOM_TO_RIGHT_COMMENT_PADDING = 20;
            bool lh;
            bool me = mask_events;
            int comc;
            mask_events = true;
            int en;
            if (thumbnail_scale_factor < .75 || match("Minimal"))
            {
                en = 1;
            }
            else
            {
                en = 0;
            }

            lh = (en == 1);

        
            checkBoxComments.Checked = social;
            if (comboBoxMode.SelectedIndex==1)
            {
                comc = 2;
            }
            else
            {
                comc = (lh == false) ? 0 : 1;

            }
            comboBoxCommentType.SelectedIndex = comc;
            checkBoxLikes.Checked = social;
            int compad;
            // Padding is 25, or 30 with thumbtacks, only for social on a normal-size, non-Minimal
            // layout. Every other case gives 0.
            if (social == true && lh == false && !match("Minimal"))
            {
                compad = checkBoxThumbtacks.Checked == false ? 25 : PAD_FOR_THUMBTACKS;
            }
            else
            {
                compad = 0;
            }
            numericUpDown_CellPadding.Value = (decimal)compad;
            if (lh)
            {
                comboBoxCaptionOrientation.SelectedIndex = 2;
            }
            else if (!social && !(checkBoxThumbtacks.Checked == true && numericUpDown_CellPadding.Value < THEME_CHANGE_BOTTOM_TO_RIGHT_COMMENT_PADDING))
            {
                comboBoxCaptionOrientation.SelectedIndex = 1;
            }
            else
            {
                comboBoxCaptionOrientation.SelectedIndex = 0;
            }

            byte n;
            // Download is checked when either social or download is requested.
            if (social == false && download == false)
            {
                n = 0;
            }
            else
            {
                n = 1;
            }
            checkBoxDownload.Checked = n != 0;

            mask_events = me;

        }

        /// <summary>
        /// Applies one theme preset from its positional arguments. Order matters: the thumbtack
        /// checkbox and thumbnail_scale_factor are set before set_color_only and set_social_only,
        /// because both read them to choose caption color, comment type, padding and orientation.
        /// The background-specific and PROOF padding rules run last so they override the padding
        /// from set_social_only.
        /// </summary>
        private void set(string bg, int bg_trans, int bg_grad, bool raised, int border, int border_size,
                    int mat_trans, int mat_size, int bg_color, int border_color, int mat_color,
                    bool caption, int caption_type, int caption_font, int caption_fontsize_offset, bool tack_enb, int tack_style,
                    bool social, bool download, bool polaroid, int rotation, double thumbnail_size)
        {
            
            const int defcmntpad = 20;

            decimal compad;

            
            comboBoxBackground.SelectedIndex = find_index_of_background_combobox_item(bg, true);

            // TrackBar.Value throws ArgumentOutOfRangeException for values outside the bar's
            // range, so preset values must fit the trackbar limits.
            trackBarTransparencyBackground.Value = bg_trans;
            trackBarBackgroundGradient.Value = bg_grad;
            trackBarTransparency.Value = mat_trans;
            //lightbox does not support raised yet
            if (this.Settings.LightBox != 2)
            {
                checkBoxRaised.Checked = raised;
            }
            

            comboBoxBorder.SelectedIndex = border;
            comboBoxBorderType.SelectedIndex = border_size;
            comboBoxMatSize.SelectedIndex = mat_size;

            //handle captioning for the proof theme
            if (match("PROOF"))
            {
                Module1.aye = true;
                Module1.ayd = comboBoxCaptionType2.SelectedIndex;
                Module1.ayc = checkBoxCaptionEnable.Checked;
                comboBoxCaptionType2.SelectedIndex = caption_type;
                checkBoxCaptionEnable.Checked = true;
            }
            else
            {
                if (Module1.aye == true)
                {
                    comboBoxCaptionType2.SelectedIndex = Module1.ayd;
                    checkBoxCaptionEnable.Checked = Module1.ayc;
                    Module1.aye = false;
                }
                else
                {
                    comboBoxCaptionType2.SelectedIndex = caption_type;
                    checkBoxCaptionEnable.Checked = caption;
                }
            }

            comboBoxCaptionType.SelectedIndex = caption_font;
            font_size_offset = caption_fontsize_offset;

            comboBoxThumbtackSelect.SelectedIndex = tack_style;
            checkBoxThumbtacks.Checked = tack_enb;
            // The thumbtack style selector is shown only while thumbtacks are on.
            comboBoxThumbtackSelect.Visible = checkBoxThumbtacks.Checked;

            checkBoxRazzleDazzle.Checked = polaroid;
            comboBoxRotation.SelectedIndex = rotation;
            thumbnail_scale_factor = thumbnail_size;
            // Applies the new scale factor to the thumbnails straight away.
            thumbnail_zoom(scale_change.normal);
            show_polaroid_controls(polaroid);

            set_color_only(bg_color, border_color, mat_color);
            set_social_only(social, download);
            // Backgrounds named Leaves, Clouds or Snow get at least 20 pixels of padding. For
            // example, social off leaves 0, which becomes 20, while a thumbtack padding of 30
            // stays 30.
            if (bg.Contains("Leaves") || bg.Contains("Clouds") || bg.Contains("Snow"))
            {
                if ((decimal)defcmntpad >= numericUpDown_CellPadding.Value)
                {
                    compad = (decimal)defcmntpad;
                }
                else
                {
                    compad = numericUpDown_CellPadding.Value;
                }

                numericUpDown_CellPadding.Value = compad;
            }

            if (match("PROOF"))
            {
                // PROOF always ends with padding 5, whatever the steps above chose.
                numericUpDown_CellPadding.Value = 5;
            }


        }

        private int parse_theme_comment_color(int color)
        {
            //manage squelching the picking of comment color from the theme
            // which is necessary for themes that are dark (default to black)
            // or if you like black best (default to dkgray)
            // or if you like white best (default to dkgray but could be white if overlay color is solid... and not caption orientation=2 which would look bad)
            if (color == 0) { return 1; }//paper:black
            if (color == 1) { return 2; }//pitch:lightgray
            if (color == 2) { return 4; }//slate:dkgray
            if (color == 3) { return 3; }//twilight:blue
            if (color == 4) { return 8; }//woodgrain: white
            if (color == 5) { return 1; }//charcoal: black
            if (color == 6) { return 0; }//nightsky: dark
            // Any index outside 0 to 6 falls back to 1.
            return 1;
        }

            /// <summary>
            /// A case-sensitive substring test on the theme combo's text, so "Minimal" also matches
            /// "Minimalist" and "Tech" also matches "Tech 2".
            /// </summary>
            private bool match(string theme)
            {
                return comboBoxTheme.Text.Contains(theme);
            }

            private void comboBoxTheme_DropDownClosed(object sender, EventArgs e)
            {
            // Hides the theme combo's tooltip once its list closes.
            toolTip1.Hide(comboBoxTheme);
            }
        }



}
