/*
 * Holds the form's shared static state and handles the theme drop-down and three checkboxes. The
 * theme combo box is owner-drawn: each item's text is painted, mapped to a short description by
 * substring match, and that description is shown as a tooltip beside the selected item. Each
 * checkbox handler does nothing while mask_events is set. Otherwise it records a change that needs
 * publishing, with a reason string, and then reloads the index file, passing flags that pick which
 * part is reloaded.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Windows.Forms.VisualStyles;
using System.Net.NetworkInformation;

namespace PageGen
{
    #region Main Class

    public partial class Form1 : Form
    {
        private static string target = null;
        private static double thumbnail_scale_factor = 1.0;
        private static double scale_factor_when_regenerate_was_performed = 1.0;
        private static int seed_random = 12345;
        private static bool browser_slideshow_displayed = false;
        private static Color backcolor_save;
        private static Color mode_backcolor_save;

        private static bool videos_only = false;

        private static int begun = 0;
        private static bool setting_changed = false;
        /// <summary>
        /// While true, all three checkbox handlers in this file return at once, so code can set
        /// those controls without marking a change or reloading the index.
        /// </summary>
        private static bool mask_events = false;
        private static String current_caption = "";

        private static int current_picture = 0;

        private static int font_size_offset = 0;


        private static int divs = 3;

        private static int publishopen = 0;
        private static int browseropen = 0;
        private static int browser_width = 1200;
        private static int browser_height = 800;
        private static int browser_x = -1;
        private static int browser_y = -1;
        private static bool overlayopen = false;
        private static bool caption_changed = false;
        private static bool targetdir_changed = false;
        private static bool image_displayed = false;
        private static int browser_scroll = 0;
        private static int images_with_gps_that_are_displayed = 0;

        private static int kind_expandedTextboxButtons = 0;
        private static bool toggle_expandedTextbox = false;
        private static bool expandedTextbox_changed = false;
        private static bool running = false;
        private static bool previewPressed = false;

        private static int border_size = 0;
        private static int border_size_pad = 0;

        private static int site_width = 1200; // Default Page width


        private static String map_string = "";
        private static String p_color = "#909090";
        private static int url_cnt = 1;
        private static bool gps_warning_displayed = false;
        private static bool switched_albums_while_publishing = false;
        private static bool unpublished_changes = false;
        private static int theme_form_size_change = 0;

        public static string ftp_album_dir = "";

        public static int publish_which_tab = 0;

        public static string google_link = "";
        public static string google_path = "";

        public static string onedrive_link = "";
        public static string onedrive_path = "";

        public static string bitballoon_link = "";

        public static string neocities_link = "";

        private static bool mode_dropdown = false;
        private static bool slideshow_dropdown = false;
        private static string save_labelSortOrderTooltip = "";

        #region    PageGen.form1 controls
        /// <summary>
        /// Owner-draw handler for the theme list: paints the item text, picks a description from
        /// the item's name and, for the selected item, shows that description as a tooltip.
        /// WinForms raises DrawItem only when the combo box's DrawMode is an owner-draw value.
        /// </summary>
        private void comboBoxTheme_DrawItem(object sender, DrawItemEventArgs e)
        {
            // DrawItem can arrive with Index -1 when there is no item to paint; indexing Items
            // with it would throw, so nothing is drawn then.
            if (e.Index >= 0)
            {
                string c;
                string text = comboBoxTheme.Items[e.Index].ToString();
                // Stays empty if no keyword below matches, so an unrecognised theme name gets no
                // description text.
                c = "";

                // The background is painted first so the selection highlight lies underneath the
                // text drawn next.
                e.DrawBackground();
                Rectangle r;
                // e.ForeColor already reflects the item's state, giving highlight-coloured text on
                // the highlighted background.
                var c2 = e.ForeColor;
                r = e.Bounds;
                TextRenderer.DrawText(e.Graphics, text, e.Font, r, c2, TextFormatFlags.Default);

                // The first match wins and matching is by substring, so order matters. "Tech 2" is
                // tested before "Tech" because an item named "Tech 2" also contains "Tech" and
                // would otherwise get "Pattern background". Matching is case-sensitive, so "PROOF"
                // must appear in that exact case.
                if (text.Contains("Default"))
                {
                    c = "Paper background";
                }
                else if (text.Contains("Basic"))
                {
                    c = "Simple background, no thumbnail border";
                }
                else if (text.Contains("Dense"))
                {
                    c = "Small packed thumbnails, no thumbnail rotation, simple background, no thumbnail border";
                }
                else if (text.Contains("Casual"))
                {
                    c = "Cardboard background, polaroid look, tape, handwritten captions";
                }
                else if (text.Contains("Formal"))
                {
                    c = "Floral wallpaper background, picture frame thumbnail border, fancy captions";
                }
                else if (text.Contains("Love"))
                {
                    c = "Animated hearts background, nails, picture frame thumbnail border,  fancy captions";
                }
                else if (text.Contains("Rustic"))
                {
                    c = "Wood background, nails,  handwritten captions";
                }
                else if (text.Contains("Creepy"))
                {
                    c = "Gray blinking eyes background";
                }
                else if (text.Contains("Summer"))
                {
                    c = "Blue animated clouds background";
                }
                else if (text.Contains("Autumn"))
                {
                    c = "Animated falling leaves background";
                }
                else if (text.Contains("Winter"))
                {
                    c = "Animated snow background";
                }
                else if (text.Contains("Christmas"))
                {
                    c = "Red Christmas background";
                }
                else if (text.Contains("Night"))
                {
                    c = "Twinkling stars dark background";
                }
                else if (text.Contains("Tech 2"))
                {
                    c = "Blue animated networks background";
                }
                else if (text.Contains("Tech"))
                {
                    c = "Pattern background";
                }
                else if (text.Contains("Circles"))
                {
                    c = "Overlapping transparent circles background";
                }
                else if (text.Contains("Superstar"))
                {
                    c = "Overlapping transparent stars background";
                }
                else if (text.Contains("Wild"))
                {
                    c = "3D animated colorful debris background";
                }
                else if (text.Contains("PROOF"))
                {
                    c = "Proofsheet, showing EXIF data / camera-parameters";
                }
                else if (text.Contains("Minimal"))
                {
                    c = "Minimum features, header, and footer";
                }

                // The tooltip follows the highlighted entry as the user moves through the open
                // list. It is placed at the item's right and bottom edges, which are passed as
                // coordinates relative to comboBoxTheme.
                if ((e.State & DrawItemState.Selected) != 0)
                { // Here we're showing a tooltip if item has been selected only
                    Rectangle r2 = e.Bounds;
                    Rectangle r3 = e.Bounds;
                    toolTip1.Show(c, comboBoxTheme, r2.Right, r3.Bottom);
                }

                // The focus cue is drawn last so it sits on top of the text.
                e.DrawFocusRectangle();
            }
        }

        /// <summary>
        /// Only unchecking calls set_audio_control_visibility, and it does so before the reload;
        /// checking goes straight to the reload. This reload passes true only in the second flag
        /// position.
        /// </summary>
        private void checkBoxAudio_CheckedChanged(object sender, EventArgs e)
        {
            if (mask_events == false)
            {
                needs_publishing(true, "Background audio setting");
                if (checkBoxAudio.Checked == false)
                {
                    set_audio_control_visibility();
                }
                reload_index_file_with_new_settings(false, true, false, false, false, false);
            }
        }

        /// <summary>
        /// The translate and back-button handlers make the same reload call, with only the fourth
        /// flag true; they differ only in the reason text passed to needs_publishing.
        /// </summary>
        private void checkBoxTranslate_CheckedChanged(object sender, EventArgs e)
        {

            if (mask_events == false)
            {
                needs_publishing(true, "Translation mechanism changed");
                reload_index_file_with_new_settings(false, false, false, true, false, false);
            }
        }

        private void checkBoxBackButton_CheckedChanged(object sender, EventArgs e)
        {
            if (mask_events == false)
            {
                needs_publishing(true, "Back button setting changed");
                reload_index_file_with_new_settings(false, false, false, true, false, false);
            }
        }
        #endregion
    }
    #endregion // Main Class
}
