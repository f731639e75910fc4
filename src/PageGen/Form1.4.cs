/*
 * Builds HTML fragments for the pins that decorate photos and for image metadata, produces a
 * scaled medium copy and a thumbnail of each source image with text, logo and watermark overlays,
 * and handles a set of UI events. process_image is the core path. It loads the file, applies the
 * stored orientation, scales the image to the site width and calls add_overlay, which calls
 * add_element for each enabled element and draws the watermark last. It then copies tags through
 * write_exif and saves into the medium and small folders relative to the current directory. Many
 * handlers check the shared mask_events flag and call needs_publishing, which records unpublished
 * changes and swaps the publish button image only when its state flips.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Globalization;
using System.Drawing.Printing;
using System.Net;

namespace PageGen
{
    public partial class Form1 : Form
    {
        
        /// <summary>
        /// Returns an HTML div holding a randomly chosen pin image for a photo. Select 0 picks one
        /// of seven thumbtack colours, 1 one of seven nails, 2 one of six darts and 3 one of nine
        /// tape strips. rnd.Next(n) yields 0 to n-1, so each branch always sets str. When
        /// Settings.LightBox is 2 the image is sized in viewport units, otherwise by a fixed 60
        /// attribute. Any other select returns the still-empty str2.
        /// </summary>
        private string determine_thumbtack_str(int select, System.Random rnd)
        {
            string str = "";
            string str2 = "";

            if (select == 0)
            {
                // Next(7) gives 0 to 6, one value per colour below.
                int num = rnd.Next(7);
                if (num == 0)
                {
                    str = @"http://www.gallery-assets.example/Graphics/thumbtacks/thumbtack_blue.png";
                }
                else if (num == 1)
                {
                    str = @"http://www.gallery-assets.example/Graphics/thumbtacks/thumbtack_red.png";
                }
                else if (num == 2)
                {
                    str = @"http://www.gallery-assets.example/Graphics/thumbtacks/thumbtack_green.png";
                }
                else if (num == 3)
                {
                    str = @"http://www.gallery-assets.example/Graphics/thumbtacks/thumbtack_pink.png";
                }
                else if (num == 4)
                {
                    str = @"http://www.gallery-assets.example/Graphics/thumbtacks/thumbtack_gray.png";
                }
                else if (num == 5)
                {
                    str = @"http://www.gallery-assets.example/Graphics/thumbtacks/thumbtack_white.png";
                }
                else if (num == 6)
                {
                    str = @"http://www.gallery-assets.example/Graphics/thumbtacks/thumbtack_yellow.png";
                }
                // Lightbox mode 2 uses a viewport-relative width so the pin scales with the
                // window; every other mode gets the fixed attribute.
                if (Settings.LightBox == 2)
                {
                    str2 = "style=\"width:2.5vw";
                }
                else
                {
                    str2 = "width=60";
                }
                return ("\n<div class=\"thumbtack\" " + "><image src=\"" + str + "\" " + str2 + "\"></div>");
            }

            if (select == 1)
            {
                int num = rnd.Next(7);
                if (num == 0)
                {
                    str = @"http://www.gallery-assets.example/Graphics/thumbtacks/nail0.png";
                }
                else if (num == 1)
                {
                    str = @"http://www.gallery-assets.example/Graphics/thumbtacks/nail1.png";
                }
                else if (num == 2)
                {
                    str = @"http://www.gallery-assets.example/Graphics/thumbtacks/nail2.png";
                }
                else if (num == 3)
                {
                    str = @"http://www.gallery-assets.example/Graphics/thumbtacks/nail3.png";
                }
                else if (num == 4)
                {
                    str = @"http://www.gallery-assets.example/Graphics/thumbtacks/nail4.png";
                }
                else if (num == 5)
                {
                    str = @"http://www.gallery-assets.example/Graphics/thumbtacks/nail5.png";
                }
                else if (num == 6)
                {
                    str = @"http://www.gallery-assets.example/Graphics/thumbtacks/nail6.png";
                }
                if (Settings.LightBox == 2)
                {
                    str2 = "style=\"width:2.5vw";
                }
                else
                {
                    str2 = "width=60";
                }
                return ("\n<div class=\"thumbtack\" " + "><image src=\"" + str + "\" " + str2 + "\"></div>");
            }

            // Darts use six images, a wider 10vw width in lightbox mode 2, and an extra left:-2vw
            // offset on the div.
            if (select == 2)
            {
                int num = rnd.Next(6);
                if (num == 0)
                {
                    str = @"http://www.gallery-assets.example/Graphics/thumbtacks/dart1.png";
                }
                else if (num == 1)
                {
                    str = @"http://www.gallery-assets.example/Graphics/thumbtacks/dart2.png";
                }
                else if (num == 2)
                {
                    str = @"http://www.gallery-assets.example/Graphics/thumbtacks/dart3.png";
                }
                else if (num == 3)
                {
                    str = @"http://www.gallery-assets.example/Graphics/thumbtacks/dart4.png";
                }
                else if (num == 4)
                {
                    str = @"http://www.gallery-assets.example/Graphics/thumbtacks/dart5.png";
                }
                else if (num == 5)
                {
                    str = @"http://www.gallery-assets.example/Graphics/thumbtacks/dart6.png";
                }
                if (Settings.LightBox == 2)
                {
                    str2 = "style=\"width:10vw";
                }
                else
                {
                    str2 = "width=60";
                }
                return ("\n<div class=\"thumbtack\" style=\"left:-2vw\""+ "><image src=\"" + str + "\" " + str2 + "\"></div>");
            }

            // Tape is sized by height rather than width and carries the extra ttack class; there
            // are nine images, hence Next(9).
            if (select == 3)
            {                
                int num = rnd.Next(9);
                if (num == 0)
                {
                    str = @"http://www.gallery-assets.example/Graphics/thumbtacks/tape1.png";
                }
                else if (num == 1)
                {
                    str = @"http://www.gallery-assets.example/Graphics/thumbtacks/tape2.png";
                }
                else if (num == 2)
                {
                    str = @"http://www.gallery-assets.example/Graphics/thumbtacks/tape3.png";
                }
                else if (num == 3)
                {
                    str = @"http://www.gallery-assets.example/Graphics/thumbtacks/tape4.png";
                }
                else if (num == 4)
                {
                    str = @"http://www.gallery-assets.example/Graphics/thumbtacks/tape5.png";
                }
                else if (num == 5)
                {
                    str = @"http://www.gallery-assets.example/Graphics/thumbtacks/tape6.png";
                }
                else if (num == 6)
                {
                    str = @"http://www.gallery-assets.example/Graphics/thumbtacks/tape7.png";
                }
                else if (num == 7)
                {
                    str = @"http://www.gallery-assets.example/Graphics/thumbtacks/tape8.png";
                }
                else if (num == 8)
                {
                    str = @"http://www.gallery-assets.example/Graphics/thumbtacks/tape9.png";
                }
                if (Settings.LightBox == 2)
                {
                    str2 = "style=\"height:2.5vw";
                }
                else
                {
                    str2 = "height=60";
                }
                return ("\n<div class=\"thumbtack\" " + "><image src=\"" + str + "\" " + "class=\"ttack\" "+str2 + "\"></div>");
                
            }
            // Reached only when select is not 0 to 3; str2 has not been assigned here, so the
            // caller gets an empty string.
            return str2;
        }

        /// <summary>
        /// Copies the current caption, polaroid, padding, sort and font-offset settings into the
        /// save_ fields so restore_pre_title_page_settings can put them back later. It must run
        /// first, or restore writes whatever the save_ fields already hold.
        /// </summary>
        private void save_pre_title_page_settings()
        {            
            save_checkBoxRazzleDazzle = checkBoxRazzleDazzle.Checked;
            save_numericUpDown_CellPadding = (int)numericUpDown_CellPadding.Value;
            save_comboBoxPolaroidColor = comboBoxPolaroidColor.SelectedIndex;
            save_comboBoxCaptionType2 = comboBoxCaptionType2.SelectedIndex;
            save_checkBoxCaptionEnable = checkBoxCaptionEnable.Checked;
            save_comboBoxCaptionType = comboBoxCaptionType.SelectedIndex;
            save_comboBoxCaptionOrientation = comboBoxCaptionOrientation.SelectedIndex;
            save_comboBoxCaptionColor = comboBoxCaptionColor.SelectedIndex;
            save_font_size_offset = font_size_offset;
            save_checkBoxSort = checkBoxSort.Checked;
            save_FilenameSortOrder_save = FilenameSortOrder_save;
        }

        /// <summary>
        /// Writes the save_ fields back into the controls and fields. mask_events is forced true
        /// meanwhile, so change handlers that check it do not mark the site as changed or reload.
        /// The previous value is restored rather than cleared, so a caller that had already masked
        /// events stays masked.
        /// </summary>
        private void restore_pre_title_page_settings()
        {
            bool previous_mask = mask_events; mask_events = true;
            checkBoxRazzleDazzle.Checked = save_checkBoxRazzleDazzle; numericUpDown_CellPadding.Value = (decimal)save_numericUpDown_CellPadding;
            comboBoxPolaroidColor.SelectedIndex = save_comboBoxPolaroidColor; comboBoxCaptionType2.SelectedIndex = save_comboBoxCaptionType2;
            checkBoxCaptionEnable.Checked = save_checkBoxCaptionEnable; comboBoxCaptionType.SelectedIndex = save_comboBoxCaptionType;
            comboBoxCaptionOrientation.SelectedIndex = save_comboBoxCaptionOrientation; comboBoxCaptionColor.SelectedIndex = save_comboBoxCaptionColor;
            font_size_offset = save_font_size_offset;
            checkBoxSort.Checked = save_checkBoxSort;
            FilenameSortOrder_save = save_FilenameSortOrder_save;
            mask_events = previous_mask;            
        }

        /// <summary>
        /// Returns the position in title_dirs of the first entry equal to the image file name
        /// without its extension, e.g. "beach.jpg" matches "beach". The comparison is ordinal and
        /// case-sensitive. Returns -1 when nothing matches, or when title_page is false, in which
        /// case title_dirs is never read.
        /// </summary>
        private int found_title(bool title_page, string[] title_dirs, int image_index)
        {
            if (title_page == true)
            {
                for (int i = 0; i < title_dirs.Length; i++)
                {
                    if (Path.GetFileNameWithoutExtension(ImageList[image_index].Filename) == title_dirs[i])
                    {
                        return i;
                    }
                }
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Builds a description of ImageList[index] from its stored metadata, either as HTML
        /// fragments (html true) or as plain text with newlines. Empty strings and -1 values mark
        /// fields that were not found, and those are skipped. In HTML mode, free text such as the
        /// file name, date, camera and author goes through html_text so characters like &lt; and
        /// &amp; cannot break the markup.
        /// </summary>
        private string get_metadata(int index, bool html)
        {
            string text;               
            
            if (html == true)
            {
                //if file excluded the show red text to indicate that file is excluded
                if (ImageList[index].excluded == true)
                {
                    text = "<font color = 'green'>" + html_text(ImageList[index].Filename) + "</font>" + "<br><font color = 'red'> (excluded)</font><br>";
                }
                else
                {
                    text = "<font color = 'green'>" + html_text(ImageList[index].Filename) + "</font>" + "<br>";
                }
            }
            else
            {
                // Plain text puts a blank line after the file name; the HTML branch uses a single
                // <br>.
                text = ImageList[index].Filename + "\n\n";
            }

            if (ImageList[index].date_time != "")
            {
                if (html == true)
                    text += html_text(ImageList[index].date_time) + "<br>";
                else
                    text += ImageList[index].date_time + "\n";
            }

            if (ImageList[index].make != "")
            {
                // Any occurrence of the make inside the model string is removed, so the brand is
                // not printed twice when the model already contains it.
                if (html == true)
                    text += html_text(ImageList[index].make + " " + ImageList[index].model.Replace(ImageList[index].make,"")) + "<br>";
                else
                    text += ImageList[index].make + " " + ImageList[index].model.Replace(ImageList[index].make, "") + "\n";
            }


            // The map URL formats the coordinates with InvariantCulture so they always use a dot
            // as decimal separator; a locale with a decimal comma would otherwise make the comma
            // between latitude and longitude ambiguous. The zoom level is fixed at 15.
            if (ImageList[index].gps_present == true)
            {
                //save it to a string                
                string gmap_url = @"https://www.google.com/maps?q=" + Convert.ToString(ImageList[index].gps_lat, CultureInfo.InvariantCulture) + "," + Convert.ToString(ImageList[index].gps_long, CultureInfo.InvariantCulture) + "&z=" + "15";

                if (html == true)
                {
                    // In lightbox mode 2 the link is a div whose click handler stops the event
                    // from bubbling to enclosing elements and cancels the default action before
                    // opening the map in a new window. Other modes use an ordinary anchor with
                    // target _blank.
                    if (Settings.LightBox == 2)
                    {
                        text += "<div onclick=\"event.stopPropagation(); event.preventDefault(); window.open('" + gmap_url + @"')" + "\"><font color=blue><u>map</u></font></div>";
                    }
                    else
                    {
                        text += "<a href='" + gmap_url + "' target='_blank'>map</a>" + "<br>";                        
                    }
                }
                else
                {
                    // The plain-text coordinates use the current culture, unlike the URL.
                    text += "LAT: " + Convert.ToString(ImageList[index].gps_lat) + "\n" +
                            "LONG: " + Convert.ToString(ImageList[index].gps_long) + "\n";
                }                

            }

            if (ImageList[index].author != "")
            {
                if (html == true)
                    text += "Copyright: " + html_text(ImageList[index].author) + "<br>";
                else
                    text += "Copyright: " + ImageList[index].author + "\n";
            }


            // Adds dimensions and aspect ratio, e.g. width 4000, height 3000 and ratio 1.3333 give
            // "4000x3000 (x1.33)"; N2 rounds to two decimals in the current culture.
            text += (html == true ? "<br>" : "\n") + string.Format("{0}x{1} (x{2,1:N2})", ImageList[index].width, ImageList[index].height, ImageList[index].aspect_ratio) + (html == true ? "<br>" : "\n");
            
            // The exposure fields below share one coloured font span, which closes after the focal
            // length.
            if (html == true)
                text += "<font color = 'cornflowerblue'> ";

            if (ImageList[index].iso != -1)
            {
                if (html == true)
                    text += "ISO " + Convert.ToString(ImageList[index].iso) + "<br>";
                else
                    text += "ISO " + Convert.ToString(ImageList[index].iso) + "\n";
            }
                
            if (ImageList[index].Fnumber != -1)
            {
                if (html == true)
                    text += "F " + Convert.ToString(ImageList[index].Fnumber) + "<br>";
                else
                    text += "F " + Convert.ToString(ImageList[index].Fnumber) + "\n";
            }

            if (ImageList[index].exposure_time != -1)
            {
                int speed;

                // Exposure times under a second are shown as a reciprocal: 0.004 s gives speed
                // (int)(1/0.004) = 250 and the text "1/250 sec". Two seconds is shown as "2 sec".
                // A zero time sets speed to -1 instead of dividing.
                if (ImageList[index].exposure_time != 0)
                    speed = (int)((double)1 / ImageList[index].exposure_time);
                else
                    speed = -1;

                string tmp;
                if (ImageList[index].exposure_time < 1)
                {
                    tmp = "1/" + Convert.ToString(speed);
                }
                else
                {
                    tmp = Convert.ToString(ImageList[index].exposure_time);
                }

                if (html == true)
                    text += tmp + " sec" + "<br>";
                else
                    text += tmp + " sec" + "\n";
            }

            if (ImageList[index].focal_length != -1)
            {
                if (html == true)
                    text += Convert.ToString(ImageList[index].focal_length) + "mm" + "<br>";
                else
                    text += Convert.ToString(ImageList[index].focal_length) + "mm" + "\n";
            }
            
            if (html == true)
                text += "</font> ";

            // Codes 3, 6 and 8 are the ones rotate_flip acts on. The note is appended straight
            // after the closing font tag with no separator, and any other code except -1 reports
            // no rotation.
            if (ImageList[index].orientation != -1)
            {
                switch (ImageList[index].orientation)
                {
                    case 3:
                        text = text + "applied vertical flip";
                        break;
                    case 6:
                        text = text + "applied 90 CW rotation";
                        break;
                    case 8:
                        text = text + "applied 90 CCW rotation";
                        break;
                    default:
                        text = text + "no rotation applied";
                        break;
                }
            }            

            

            return text;
        }

        /// <summary>
        /// HTML-encodes text for the generated pages with WebUtility.HtmlEncode.
        /// </summary>
        private static string html_text(string value)
        {
            return WebUtility.HtmlEncode(value);
        }

        /// <summary>
        /// Turns the decoded image in place according to its stored orientation code: 3 rotates 180
        /// degrees, 6 rotates 90 degrees clockwise and 8 rotates 270 degrees clockwise. Any other
        /// value leaves it untouched. process_image calls this before scaling, so the width and
        /// height used afterwards are those of the turned image.
        /// </summary>
        private void rotate_flip(int index, System.Drawing.Image bitmap)
        {
            if (ImageList[index].orientation == 3)
            {
                bitmap.RotateFlip(RotateFlipType.Rotate180FlipNone);
            }

            if (ImageList[index].orientation == 6)
            {
                bitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
            }

            if (ImageList[index].orientation == 8)
            {
                bitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
            }
        }
        
        /// <summary>
        /// Maps a colour index from the overlay settings to a colour. Indexes 0 to 7 select black,
        /// white, gray, dark gray, yellow, red, green and blue, and any other value falls back to
        /// black.
        /// </summary>
        private System.Drawing.Color parse_wm_color(int index)
        {
            if (index == 0)
                return Color.Black;
            if (index == 1)
                return Color.White;
            if (index == 2)
                return Color.Gray;
            if (index == 3)
                return Color.DarkGray;
            if (index == 4)
                return Color.Yellow;
            if (index == 5)
                return Color.Red;
            if (index == 6)
                return Color.Green;
            if (index == 7)
                return Color.Blue;

            return Color.Black;
        }

        /// <summary>
        /// Computes the left edge of an overlay element of measured size on an image width pixels
        /// wide. A centred element sits in the middle: width 1000 and element 200 give 500 - 100 =
        /// 400. Otherwise a right_side_rel below 0.4 anchors the element that fraction from the
        /// right edge: 1000 - 100 - 200 = 700 for 0.1. Any other value uses location_rel_x as a
        /// fraction from the left, so 0.2 gives 200. The Graphics argument is not read.
        /// </summary>
        private float add_correction(System.Drawing.Graphics image, System.Drawing.SizeF size, float location_rel_x, double right_side_rel, int width, bool is_centered)
        {
            bool is_right;
            if (right_side_rel < 0.4)
                is_right = true;
            else
                is_right = false;
        
            if (is_centered)
            {
                return (int)((float)(width * 0.5) - size.Width * 0.5);
            }
            else if (is_right == true)
            { 
                return (int)((double)(width - width * right_side_rel - size.Width));
            }
            else
            {
                return (float)((double)((float)width * location_rel_x));
            }
        }

        /// <summary>
        /// Vertical counterpart of add_correction, without centring. A bottom_rel below 0.4 anchors
        /// the element that fraction above the bottom edge: height 800, bottom_rel 0.05 and element
        /// height 40 give 800 - 40 - 40 = 720. Otherwise location_rel_y is a fraction from the top.
        /// </summary>
        private float add_correction_y(System.Drawing.Graphics image, System.Drawing.SizeF size, float location_rel_y, double bottom_rel, int height)
        {
            bool is_bottom;
            if (bottom_rel < 0.4)
                is_bottom = true;
            else
                is_bottom = false;    

            if (is_bottom == true)
            { 
                return (int)((double)(height - height * bottom_rel - size.Height));
            }
            else
            {
                return (float)((double)((float)height * location_rel_y));
            }
        }

        /// <summary>
        /// Draws one overlay element onto the image. element_type 0 draws text in the element's
        /// font, size and colour; any other value draws the logo file named in Overlay.graphic,
        /// whichever element is passed. The size is measured first because add_correction and
        /// add_correction_y need it to keep right- and bottom-anchored elements inside the image.
        /// </summary>
        private void add_element(OverlayElement element, Graphics image, string text, int width, int height, int element_type)
        {
            Bitmap logo = null;
            Font font1 = null;
            SizeF sizef1;
            sizef1 = new SizeF();

            PointF text_point = new PointF();

            if (element_type == 0)
            {
                font1 = new Font(get_font(element.font), element.fontsize);
                sizef1 = image.MeasureString(text, font1);
            }
            else
            {
                logo = new Bitmap(Overlay.graphic.filename);
                // The logo scale grows linearly from 0.25 at scale 0: scale 50 gives 50 * 1.5 /
                // 100 + 0.25 = 1.0, the logo's own size, and scale 100 gives 1.75. The same factor
                // sizes the destination rectangle below.
                sizef1 = new SizeF((float)((double)logo.Width * ((double)element.scale * 1.5 / 100 + 0.25)),
                                (float)((double)logo.Height * ((double)element.scale * 1.5 / 100 + 0.25)));
            }
            
            float x = add_correction(image, sizef1, element.location_rel.X, element.right_side_rel, width, element.is_centered);
            float y = add_correction_y(image, sizef1, element.location_rel.Y, element.bottom_rel, height);

            text_point = new PointF(x, y);            

            if (element_type == 0)
            {
                // <br> marks line breaks in text overlays. It is replaced by | and the text is
                // split on |, so a literal | in the text also starts a new line. Each line moves
                // down by the height measured for the whole string.
                if (text.Contains("<br>") == true)
                {
                    text = (text.Replace("<br>", "|"));

                    string[] text_chunk = text.Split('|');
                    
                    for (int k = 0; k < text_chunk.Length; k++)
                    {
                        Color color1 = parse_wm_color(element.color);
                        image.DrawString(text_chunk[k], font1, new SolidBrush(color1), text_point);
                        text_point.Y += sizef1.Height;
                    }
                }
                else
                {
                    Color color = parse_wm_color(element.color);
                    image.DrawString(text, font1, new SolidBrush(color), text_point);
                }
                // The font is created on every call, so it is disposed here.
                font1.Dispose();
            }
            else
            {
                Rectangle rect1 = new Rectangle((int)(text_point.X), (int)(text_point.Y), (int)((double)logo.Width * ((double)element.scale * 1.5 / 100 + 0.25)),
                    (int)((double)logo.Height * ((double)element.scale * 1.5 / 100 + 0.25)));                
                image.DrawImage(logo, rect1);
                // The logo file is loaded on every call and released after drawing.
                logo.Dispose();
            }
        }

        /// <summary>
        /// Draws all enabled overlays onto a freshly scaled image in this order: author text,
        /// caption, file name, date, the logo if its file exists, and finally the watermark. The
        /// watermark must stay last because it leaves a rotation and translation on the Graphics,
        /// which would move anything drawn after it.
        /// </summary>
        private void add_overlay(Graphics image, int index, int width, int height)
        {
            PointF text_point = new PointF((float)((double)Overlay.watermark.location_rel.X * (double)width),
                (float)((double)Overlay.watermark.location_rel.Y * (double)height));

            PointF image_point = new PointF((float)((double)Overlay.graphic.location_rel.X * (double)width),
                (float)((double)Overlay.graphic.location_rel.Y * (double)height));

            //User text
            OverlayElement element = Overlay.author;
            if (element.enable)
            {
                add_element(element, image, element.text, width, height, 0);
            }
            //Caption text
            if (Overlay.caption.enable)
            {
                add_element(Overlay.caption, image, get_image_description_update_textbox(index, true), width, height, 0);
            }
            //Filename text
            if (Overlay.filename.enable)
            {
                add_element(Overlay.filename, image, ImageList[index].Filename, width, height, 0);
            }
            //Date
            element = Overlay.datetime;
            if (element.enable)
            {
                // The raw date string is reformatted by format_datetime_string using the element's
                // format setting.
                add_element(Overlay.datetime, image, format_datetime_string(ImageList[index].date_time, element.format), width, height, 0);
            }
            //Image (logo)
            element = Overlay.graphic;
            // A missing logo file is skipped rather than letting new Bitmap throw.
            if (element.enable && File.Exists(element.filename))
            {
                add_element(Overlay.graphic, image, "", width, height, 1);
            }

            if (Overlay.watermark.enable)
            {
                double y = height;
                double x = width;

                // The watermark runs along the image diagonal. theta is the diagonal's angle in
                // degrees, e.g. 1000x750 gives atan(0.75) ≈ 36.87, and rotating by -theta tilts
                // the text upward from left to right.
                float theta = (float)(Math.Atan(y / x) * 180.0 / Math.PI);
                Color color1 = parse_wm_color(Overlay.watermark.color);
                SizeF str_size = image.MeasureString(Overlay.watermark.text, new Font("Arial", 72, FontStyle.Bold));
                image.RotateTransform(-theta);
                // The first translation moves the text's centre to the origin. With
                // MatrixOrder.Append the second one applies after the rotation and puts that
                // centre in the middle of the image, so drawing at (0,0) centres the rotated text.
                image.TranslateTransform(str_size.Width * -0.5F, str_size.Height * -0.5F);
                image.TranslateTransform((float)(x * 0.5), (float)(y * 0.5), System.Drawing.Drawing2D.MatrixOrder.Append);
                Point pt = new Point(0, 0);
                PointF null_point = (PointF)pt;
                // The watermark's alpha setting replaces the colour's opacity so the image shows
                // through the text.
                Color color2 = Color.FromArgb(Overlay.watermark.alpha, (int)color1.R, (int)color1.G, (int)color1.B);
                image.DrawString(Overlay.watermark.text, new Font("Arial", 72, FontStyle.Bold), new SolidBrush(color2), null_point);
            }
        }

        private void write_exif(System.Drawing.Image image, Image bmp)
        {
            set_exif_property(image, bmp, this.Settings.Copyright, 0x13b);
            set_exif_property(image, bmp, this.Settings.Copyright, 0x8298);
            set_exif_property(image, bmp, "PhotoPageGen v" + "7.3", 0x131);


            DateTime localDate = DateTime.Now;
            // The date is written in the standard EXIF date layout.
            set_exif_property(image, bmp, localDate.ToString("yyyy:MM:dd HH:mm:ss"), 0x132);

        }

        /// <summary>
        /// GDI+ cannot create a PropertyItem directly, so one is borrowed from the source image and
        /// overwritten. A source with no property items (plain JPEGs, many PNG and GIF files), or a
        /// GDI+ that refuses the tag on a new bitmap (Mono's), leaves the copy without it.
        /// </summary>
        private void set_exif_property(System.Drawing.Image image, Image bmp,string @string, int id)
        {
            if (bmp.PropertyItems.Length == 0)
                return;
            System.Drawing.Imaging.PropertyItem property = bmp.PropertyItems[0];
            property.Id = id;
            // Type 2 is ASCII text in GDI+, so Len counts the trailing NUL that the value carries.
            property.Type = 2;
            property.Len = @string.Length + 1;
            property.Value = System.Text.Encoding.ASCII.GetBytes(@string + "\0");
            try { image.SetPropertyItem(property); } catch (NotSupportedException) { }
        }

        /// <summary>
        /// Writes the medium-size copy and the thumbnail of ImageList[index] into the medium and
        /// small folders under the current directory, keeping the source file name. Returns true
        /// only when only_what_is_needed is set and file_current_and_already_processed reports the
        /// copies as current; nothing is written then. After writing, it returns false.
        /// </summary>
        private bool process_image(int index, int thumbnail_height_exact, bool thumbnails_exact_size, bool only_what_is_needed)
        {
            System.Drawing.Image bitmap;
            System.Drawing.Graphics graph;
            System.Drawing.Graphics thumbnail_graph;
            string file = ImageList[index].Filename;

            System.Drawing.Imaging.ImageFormat format;

            if (is_jpg(file) != 0)
            {
                format = System.Drawing.Imaging.ImageFormat.Jpeg;
            }
            else
            {
                // Anything that is neither JPEG nor PNG is saved as GIF.
                format = is_png(file) == 0 ? System.Drawing.Imaging.ImageFormat.Gif : System.Drawing.Imaging.ImageFormat.Png;
            }

            if (only_what_is_needed == true && file_current_and_already_processed(file))
            {
                return true;
            }

            double site_width_exact = Settings.MainImageWidth;
            // The nominal thumbnail width is 1.5 times its height, e.g. 200 gives 300.
            double thumbnail_width_exact = (int)(thumbnail_height_exact * 1.5);

            // The stream stays open until the end because GDI+ needs the source stream of an image
            // loaded with FromStream for as long as the image lives; it is disposed only after
            // bitmap.
            FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read);
            bitmap = System.Drawing.Image.FromStream(stream, false, false);

            rotate_flip(index, bitmap);

            double width1, width2, height1;
            double scale_factor, scale_factor1, scale_factor2;

            // Scale factors are percentages. Panoramas wider than 2:1 get a medium height of 1000
            // pixels (6000x2000 gives 50, so 3000x1000) and a thumbnail scale based on six nominal
            // widths. Portraits get a medium height equal to MainImageWidth: ratio 0.75, width
            // 1000 and a 3000x4000 source give 75000 / 3000 = 25, so 750x1000. Other images get a
            // medium width of MainImageWidth: 4000x3000 with 1000 gives 25, so 1000x750.
            if (ImageList[index].aspect_ratio > 2)
            {
                scale_factor = (double)(100000.0 / bitmap.Height);
                scale_factor2 = (double)(thumbnail_width_exact * 100 * 6 / bitmap.Width);

            }
            else if (ImageList[index].aspect_ratio < 1)
            {
                width2 = ImageList[index].aspect_ratio * (site_width_exact * 100);
                scale_factor = (double)(width2 / (float)bitmap.Width);
                scale_factor2 = (double)(thumbnail_width_exact * 100 / (float)bitmap.Width);

            }
            else
            {
                scale_factor = (double)(site_width_exact * 100.0 / (float)bitmap.Width);
                scale_factor2 = (double)(thumbnail_width_exact * 100 * 2 / (float)bitmap.Width);
            }

            int thumbnail_height;
            // The exact-size thumbnail keeps thumbnail_height_exact unless the resulting width
            // would exceed site_width. In that case the height shrinks to fit: ratio 10, height
            // 200 and site width 1200 give 2000 > 1200, so the height becomes 1200 / 10 = 120. The
            // width then follows the source's proportions.
            if ((int)(ImageList[index].aspect_ratio * thumbnail_height_exact) > site_width)
            {
                double auxXX2 = (double)site_width / ImageList[index].aspect_ratio;
                thumbnail_height = (int)(auxXX2);
            }
            else
            {
                thumbnail_height = thumbnail_height_exact;
            }
            int thumbnail_width = (int)(bitmap.Width * ((double)thumbnail_height / (double)bitmap.Height));

            

            width1 = (double)bitmap.Width;
            height1 = (double)bitmap.Height;
            scale_factor1 = scale_factor / 100.0F;

            // Both sides are scaled by the same factor and rounded to whole pixels. The new bitmap
            // is exactly that size, so the source is drawn to fill it completely.
            var numw = (double)width1 * scale_factor1;
            width1 = (int)Math.Round(numw);
            int width3 = (int)width1;

            var numh = height1 * scale_factor1;
            height1=(int)Math.Round(numh);
            int height3 = (int)height1;

            Image image1 = new Bitmap(width3, height3);
            graph = System.Drawing.Graphics.FromImage(image1);

            Rectangle dest_rect = new Rectangle(0, 0, (int)width1, (int)height1);
            Rectangle src_rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);            

            graph.DrawImage(bitmap, dest_rect, src_rect, GraphicsUnit.Pixel);
            // Overlays are drawn onto the scaled copy, so their sizes are in output pixels. The
            // thumbnail below is made from this copy and therefore shows the overlays too, shrunk.
            add_overlay(graph, index, width3, height3);
            // Tags are borrowed from the original bitmap because a new Bitmap has no property
            // items to copy.
            write_exif(image1, bitmap);

            // For an animated GIF the decoded source is saved rather than the scaled copy, so that
            // output has neither the new size nor the overlays.
            if (format == System.Drawing.Imaging.ImageFormat.Gif && System.Drawing.ImageAnimator.CanAnimate(bitmap) == true)
                bitmap.Save("medium" + @"/" + file, format);
            else
            {
                image1.Save("medium" + @"/" + file, format);
            }

            int actual_tnail_width, actual_tnail_height;
            // With thumbnails_exact_size the thumbnail uses the sizes computed above. Otherwise it
            // uses the percentage scale_factor2: a 300 nominal width and a 4000x3000 landscape
            // give 300 * 100 * 2 / 4000 = 15, so 600x450.
            if (thumbnails_exact_size == true)
            {
                actual_tnail_width = thumbnail_width;
                actual_tnail_height = thumbnail_height;
            }
            else
            {
                scale_factor2 = scale_factor2 / 100.0F;
                actual_tnail_width = (int)System.Math.Round((double)(scale_factor2 * bitmap.Width));
                actual_tnail_height = (int)System.Math.Round((double)(scale_factor2 * bitmap.Height));
            }
            Image image2 = new Bitmap(actual_tnail_width, actual_tnail_height);
            thumbnail_graph = System.Drawing.Graphics.FromImage(image2);

            // The source rectangle covers the whole scaled copy, so the thumbnail is the entire
            // medium image resized into rect.
            Rectangle thumbnail_rect = new Rectangle(0, 0, (int)width1, (int)height1);
            Rectangle rect = new Rectangle(0, 0, (int)actual_tnail_width, (int)actual_tnail_height);

            thumbnail_graph.DrawImage(image1, rect, thumbnail_rect, GraphicsUnit.Pixel);
            write_exif(image2, bitmap);

            if (format == System.Drawing.Imaging.ImageFormat.Gif && System.Drawing.ImageAnimator.CanAnimate(bitmap) == true)
                bitmap.Save("small" + @"/" + file, format);
            else
            {
                image2.Save("small" + @"/" + file, format);
            }


            image2.Dispose();
            thumbnail_graph.Dispose();
            image1.Dispose();
            graph.Dispose();

            bitmap.Dispose();
            stream.Dispose();
            stream.Close();          

            return false;
        }

        /// <summary>
        /// Acts only on user changes. The subscribe flag is updated only while the publish window
        /// is open, and it is set false whenever vblog mode is on. The change is then marked for
        /// publishing and the index page reloaded.
        /// </summary>
        private void checkBoxSubscribed_CheckedChanged(object sender, EventArgs e)
        {
            if (mask_events == false)
            {
                if (publishopen != 0)
                {
                    if (publish != null)
                    {
                        Publish.subscribe = (checkBoxSubscribed.Checked == true && vblog_mode == false);
                    }
                }

                this.needs_publishing(true, "Subscribe feature changed");
                reload_index_file_with_new_settings(false, false, false, true, false, false);                
            }
        }

        /// <summary>
        /// Marks a privacy change for publishing and reloads the index with the same flags the
        /// subscribe handler uses.
        /// </summary>
        private void checkBoxPrivate_Click(object sender, EventArgs e)
        {
            if (mask_events == false)
            {
                this.needs_publishing(true, "Privacy changed");
                reload_index_file_with_new_settings(false, false, false, true, false, false);
            }
        }

        /// <summary>
        /// Parses the text into site_width, with parse_text_into_number falling back to the default
        /// from Settings; a result of zero or less becomes 1200. The normalised value is written
        /// back to the text box, which fires its TextChanged handler when the text differs.
        /// </summary>
        private void update_site_width(String line)
        {
            site_width = (int)parse_text_into_number(line, this.Settings.DefaultSiteWidth);

            if (site_width <= 0)
            {
                site_width = 1200;
            }
            textBoxSiteWidth.Text = Convert.ToString(site_width);
            textBoxSiteWidth.Update();
        }

        /// <summary>
        /// Every key release re-parses the width and marks it for publishing, but only Return
        /// applies it. On Return, values outside 100 to 20000 are reset to 1200 (typing 50 then
        /// Return gives 1200) and the index is reloaded. SuppressKeyPress keeps the Return key from
        /// reaching the text box.
        /// </summary>
        private void textBoxSiteWidth_KeyUp(object sender, KeyEventArgs e)
        {
            if (mask_events == false)
            {
                this.needs_publishing(true, "Site width changed");
                update_site_width(textBoxSiteWidth.Text);
                if (e.KeyCode == Keys.Return)
                {
                    e.SuppressKeyPress = true;
                    e.Handled = true;

                    if (site_width < 100 || site_width > 20000)
                    {
                        site_width = 1200;
                        textBoxSiteWidth.Text = Convert.ToString(site_width);
                        textBoxSiteWidth.Update();
                    }                    

                    reload_index_file_with_new_settings(false, true, false, true, true, false);
                }
            }
        }

        /// <summary>
        /// Opens the help page with the shell's default handler.
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(@"http://www.gallery-assets.example/help/"); 
        }

        /// <summary>
        /// Opens index.html from the current directory with its default handler.
        /// </summary>
        private void WebLinkMain_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) 
        {
            System.Diagnostics.Process.Start("index.html");
        }
        
        /// <summary>
        /// After the preview browser finishes loading, scrolls back to browser_scroll so a reload
        /// keeps the reader's position. Nothing happens when the browser window is not open.
        /// </summary>
        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (browseropen != 0)
            {
                browser.webBrowser1.Document.Window.ScrollTo(0, browser_scroll);
            }
        }

        /// <summary>
        /// Stores whether there are unpublished changes in both setting_changed and
        /// unpublished_changes. The publish button and the label change only once a site has a
        /// published URL. Module1.ayg tracks which button image is showing, so the resource lookup
        /// and swap happen only when the state flips. The first change after publishing shows the
        /// changed image and the label; a later call with false restores the normal image and
        /// clears the label. Repeated true calls only update the label.
        /// </summary>
        private void needs_publishing(bool yes, string what_changed)
        {
            setting_changed = yes;
            unpublished_changes = yes;
            if (published_website_url != "")
            {
                if (yes)
                {
                    this.labelWhatChanged.Text = what_changed;
                    this.labelWhatChanged.Update();

                    if (Module1.ayg == false)
                    {                        
                        ComponentResourceManager resources1=new ComponentResourceManager(typeof(Form1));
                            // The changed-state image is the resource stored under the buttonBegin
                            // name.
                            buttonPublish.BackgroundImage = ((System.Drawing.Image)(resources1.GetObject("buttonBegin.BackgroundImage")));

                        if (publishopen != 0)
                        {
                            if (publish != null)
                            {
                                // An open publish window switches to the picture box for the
                                // changed state.
                                publish.pictureBox1.Visible = false;
                                publish.pictureBox2.Visible = true;
                            }
                        }
                        Module1.ayg = true;                        
                    }
                }
                else if (Module1.ayg == true)
                {
                    ComponentResourceManager resources1 = new ComponentResourceManager(typeof(Form1));
                    buttonPublish.BackgroundImage = ((System.Drawing.Image)(resources1.GetObject("buttonPublish.BackgroundImage")));                        

                    if (publishopen != 0)
                    {
                        if (publish != null)
                        {
                            publish.pictureBox1.Visible = true;
                            publish.pictureBox2.Visible = false;
                        }
                    }

                    this.labelWhatChanged.Text = "";
                    this.labelWhatChanged.Update();

                    Module1.ayg = false;                    
                }
            }
        }

        /// <summary>
        /// Double-clicking selects the whole title so it can be replaced in one go.
        /// </summary>
        private void textBoxTitle_DoubleClick(object sender, EventArgs e)
        {
            textBoxTitle.SelectAll();
        }

        /// <summary>
        /// Double-clicking selects the whole subtitle so it can be replaced in one go.
        /// </summary>
        private void textBoxSubTitle_DoubleClick(object sender, EventArgs e)
        {
            textBoxSubTitle.SelectAll();
        }

        /// <summary>
        /// Any key marks the title as changed. Return reloads the index and suppresses the key
        /// press; the slideshow flag is passed only when the slideshow option is checked and the
        /// slideshow is being shown.
        /// </summary>
        private void textBoxTitle_KeyDown(object sender, KeyEventArgs e)
        {
            if (mask_events == false)
            {
                this.needs_publishing(true, "Title changed");
                if (e.KeyCode == Keys.Return)
                {
                    reload_index_file_with_new_settings(false, true, false, true, false, 
                        (checkBoxSlideshow.Checked && browser_slideshow_displayed) ? true : false);
                    e.SuppressKeyPress = true;
                }
            }
        }

        /// <summary>
        /// Opens the target folder in Explorer. The path is quoted so a folder name with spaces
        /// arrives as one argument. Any failure is shown in a message box instead of propagating.
        /// </summary>
        private void textBox_selectedFolder_DoubleClick(object sender, EventArgs e)
        {
            Exception exception1 = null;            
            try
            {
                System.Diagnostics.Process.Start("explorer.exe", "\"" + target + "\"");
            }
            catch (Exception ex2)
            {
                exception1 = ex2;                
                MessageBox.Show("Could not open explorer to show the directory " + target + " " + "Error: " + exception1.Message); 
            }
        }
        /// <summary>
        /// Unlike the KeyUp handler this does not check mask_events, so programmatic Text
        /// assignments, such as the one in update_site_width, also mark the site width as changed.
        /// </summary>
        private void textBoxSiteWidth_TextChanged(object sender, EventArgs e)
        {            
            needs_publishing(true, "Site width changed");
        }

        /// <summary>
        /// Opens the current picture with its default application, but only while no run is in
        /// progress, events are unmasked and an image is displayed.
        /// </summary>
        private void pictureBox1_DoubleClick(object sender, EventArgs e)
        {
            if ((running == false) && (mask_events == false) && image_displayed == true)
            {
                System.Diagnostics.Process.Start(ImageList[current_picture].Filename);
            }
        }

        /// <summary>
        /// Returns true only when the current directory, small and medium each hold at least one
        /// image file and index.html exists. The counts are only tested for being above zero, not
        /// compared with each other. All paths are relative to the current working directory.
        /// </summary>
        private bool infrastructure_all_exists()
        {
            int images_in_current_folder = 0;
            int images_in_small = 0;
            int images_in_medium = 0;
            bool index_exists = false;
            bool medium_exists;
            bool small_exists = Directory.Exists("small");
            medium_exists = Directory.Exists("medium");
            index_exists = File.Exists("index.html");
            if (small_exists == true)
            {
                images_in_small = count_imagefiles("small");
            }
            if (medium_exists == true)
            {
                images_in_medium = count_imagefiles("medium");
            }
            images_in_current_folder = count_imagefiles(".");
            return ((images_in_current_folder > 0) && (images_in_small > 0) && (images_in_medium > 0) && (index_exists == true));
        }

        private void textBox_selectedFolder_TextChanged(object sender, EventArgs e)
        {

        }


    }
}
