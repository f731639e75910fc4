using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace PageGen
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// A dropped folder, or a dropped picture's folder, becomes the open album; any other file
        /// (a .csv of video links) or dropped text (a YouTube or picture URL) goes to the video side.
        /// </summary>
        private void panel_Out_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string path = ((string[])e.Data.GetData(DataFormats.FileDrop))[0];
                if (Directory.Exists(path))
                    open_new_project(path);
                else if (filename_valid(path))
                    open_new_project(Path.GetDirectoryName(path));
                else
                    drop_video_or_url(null, path);
            }
            else
                drop_video_or_url((string)e.Data.GetData(DataFormats.Text), null);
        }

        /// <summary>
        /// Switches to the album in dir. A switch while a publish runs is remembered, so the
        /// publish's end is not recorded against the new album.
        /// </summary>
        private void open_new_project(string dir)
        {
            if (Publish.running)
                switched_albums_while_publishing = true;
            store_current_caption();
            default_switch_albums_settings();
            map_string = "";
            target = dir;
            textBox_selectedFolder.Text = dir;
            textBox_selectedFolder.Update();
            OpenAlbum(dir, true, false);
            labelName.Text = get_album_name(dir);
            labelName.Update();
            update_album_log(dir);
        }

        /// <summary>
        /// Opens dir from what is already on disk. Only when every picture has its copies and the
        /// page exists is the first picture shown (and the preview, when asked) and true returned;
        /// false tells the caller to regenerate. browser_only skips showing the picture.
        /// </summary>
        private bool try_quick_open(string dir, bool open_browser, bool browser_only)
        {
            Directory.SetCurrentDirectory(dir);
            fileSystemWatcher1.Path = dir;
            fileSystemWatcher1.EnableRaisingEvents = true;
            textBox_selectedFolder.Text = dir;

            if (File.Exists(dir + "\\" + "PPG_settings.txt"))
                retrieve_settings(dir + "\\" + "PPG_settings.txt", false);
            else
                set_audio_control_visibility();

            GroupStats.total_images = scan_images(new List<FileInfo>(new DirectoryInfo(dir).GetFiles()), true);
            update_video_count(false);
            // A folder with no pictures but a video list is a video-only album: no picture or
            // browsing control is shown.
            videos_only = GroupStats.total_images == 0 && videos_present();
            if (videos_only)
            {
                done_no_files(false);
                buttonForward.Visible = false;
            }
            initialize_panel(videos_only);
            if (GroupStats.total_images == 0 || !infrastructure_all_exists() || check_for_new_files(dir))
                return false;

            done_cleanup();
            current_picture = 0;
            if (!browser_only)
                display_image(0);
            if (open_browser)
                browser_open_refresh(true, true, false);
            return true;
        }

        /// <summary>
        /// Libgdiplus (Mono) hands EXIF values over in the file's own byte order, GDI+ in the
        /// machine's: "MM" after the Exif marker means big-endian values under Mono.
        /// </summary>
        private static bool exif_big_endian(string file)
        {
            if (Type.GetType("Mono.Runtime") == null)
                return false;
            byte[] head = new byte[65536];
            int n;
            using (FileStream fs = File.OpenRead(file))
                n = fs.Read(head, 0, head.Length);
            int k = Encoding.ASCII.GetString(head, 0, n).IndexOf("Exif\0\0");
            return k >= 0 && k + 6 < n && head[k + 6] == 'M';
        }

        private static uint exif_uint(byte[] value, int at, int size, bool big)
        {
            uint x = 0;
            for (int i = 0; i < size; i++)
                x |= (uint)value[at + i] << (8 * (big ? size - 1 - i : i));
            return x;
        }

        private static double exif_rational(byte[] value, int at, bool big)
        {
            return (double)exif_uint(value, at, 4, big) / exif_uint(value, at + 4, 4, big);
        }

        /// <summary>
        /// Degrees, minutes and seconds as three rationals; the S and W references give negative
        /// values.
        /// </summary>
        private static double exif_gps(byte[] value, string reference, bool big)
        {
            double d = exif_rational(value, 0, big) + exif_rational(value, 8, big) / 60 + exif_rational(value, 16, big) / 3600;
            return (reference == "S" || reference == "W") ? -d : d;
        }

        /// <summary>
        /// One PictureFileDescriptor per picture of files that GDI+ can read (Filename is the bare
        /// name: the album folder is the current directory), its EXIF read from the property items,
        /// its size as the upright picture has it. Sorted by name (FilenameSortOrder_save) or by
        /// date (checkBoxSort), saved exclusions applied, GroupStats filled; returns the count.
        /// </summary>
        private int scan_images(List<FileInfo> files, bool supress_status)
        {
            List<PictureFileDescriptor> list = new List<PictureFileDescriptor>();
            string exclusions = target + "\\" + "PPG_exclusions.txt";
            List<string> excluded = new List<string>(File.Exists(exclusions) ? File.ReadAllLines(exclusions) : new string[0]);

            for (int i = 0; i < files.Count; i++)
            {
                if (!filename_valid(files[i].Name))
                    continue;
                if (!supress_status)
                {
                    statusBar1.Text = "Scanning " + files[i].Name;
                    statusBar1.Update();
                }
                PictureFileDescriptor p = new PictureFileDescriptor();
                p.Filename = files[i].Name;
                string lat_ref = "", long_ref = "";
                byte[] lat = null, lng = null;
                bool big = false;
                try
                {
                    // Image.FromFile, not FromStream: under Mono only a file load brings the EXIF.
                    using (Image image = Image.FromFile(files[i].FullName))
                    {
                        big = exif_big_endian(files[i].FullName);
                        foreach (PropertyItem item in image.PropertyItems)
                        {
                            string text = (item.Type == 2) ? Encoding.ASCII.GetString(item.Value).Trim('\0', ' ') : "";
                            switch (item.Id)
                            {
                                case 0x9003: p.date_time = text; break;
                                case 0x010F: p.make = text; break;
                                case 0x0110: p.model = text; break;
                                case 0x013B: p.author = text; break;
                                case 0x8298: if (p.author == "") p.author = text; break;
                                case 0x8827: p.iso = (int)exif_uint(item.Value, 0, item.Type == 3 ? 2 : 4, big); break;
                                case 0x829D: p.Fnumber = exif_rational(item.Value, 0, big); break;
                                case 0x829A: p.exposure_time = exif_rational(item.Value, 0, big); break;
                                case 0x920A: p.focal_length = exif_rational(item.Value, 0, big); break;
                                case 0x0112: p.orientation = (int)exif_uint(item.Value, 0, 2, big); break;
                                case 0x0001: lat_ref = text; break;
                                case 0x0002: if (item.Type == 5) lat = item.Value; break;
                                case 0x0003: long_ref = text; break;
                                case 0x0004: if (item.Type == 5) lng = item.Value; break;
                            }
                        }
                        p.width = image.Width;
                        p.height = image.Height;
                    }
                }
                catch (Exception)
                {
                    continue;   // not a picture GDI+ can read
                }
                // Orientations 6 and 8 are turned a quarter by rotate_flip.
                if (p.orientation == 6 || p.orientation == 8)
                {
                    int w = p.width;
                    p.width = p.height;
                    p.height = w;
                }
                p.aspect_ratio = (double)p.width / p.height;
                if (lat != null && lng != null)
                {
                    p.gps_present = true;
                    p.gps_lat = exif_gps(lat, lat_ref, big);
                    p.gps_long = exif_gps(lng, long_ref, big);
                }
                p.excluded = excluded.Contains(p.Filename);
                list.Add(p);
            }

            if (checkBoxSort.Checked)
                list.Sort((a, b) => (a.date_time == b.date_time) ? string.CompareOrdinal(a.Filename, b.Filename) : string.CompareOrdinal(a.date_time, b.date_time));
            else
                list.Sort((a, b) => FilenameSortOrder_save * string.Compare(a.Filename, b.Filename, StringComparison.OrdinalIgnoreCase));

            // The same pictures as before, each with current copies, need no regeneration.
            bool all_match = ImageList != null && ImageList.Count == list.Count;
            for (int i = 0; all_match && i < list.Count; i++)
                all_match = ImageList.Exists(q => q.Filename == list[i].Filename) && file_current_and_already_processed(list[i].Filename);

            ImageList = list;
            GroupStats.all_match = all_match;
            GroupStats.exclusions = list.FindAll(q => q.excluded).Count;
            GroupStats.total_images_with_gps = list.FindAll(q => q.gps_present).Count;
            GroupStats.gps_present = GroupStats.total_images_with_gps > 0;
            GroupStats.title_page = false;
            foreach (DirectoryInfo d in new DirectoryInfo(target).GetDirectories())
                if (list.Exists(q => Path.GetFileNameWithoutExtension(q.Filename) == d.Name))
                    GroupStats.title_page = true;
            return list.Count;
        }

        /// <summary>
        /// Writes the excluded pictures' names, one a line, for scan_images to read back.
        /// </summary>
        private void save_exclusions()
        {
            List<string> names = new List<string>();
            for (int i = 0; i < ImageList.Count; i++)
                if (ImageList[i].excluded)
                    names.Add(ImageList[i].Filename);
            File.WriteAllLines(target + "\\" + "PPG_exclusions.txt", names.ToArray());
        }

        /// <summary>
        /// Shows picture i upright in pictureBox1, scaled to fit, from a copy so its file stays
        /// unlocked; its metadata, exclusion and caption go to their controls.
        /// </summary>
        private void display_image(int i)
        {
            Image image;
            using (FileStream fs = new FileStream(ImageList[i].Filename, FileMode.Open, FileAccess.Read))
            using (Image original = Image.FromStream(fs))
                image = new Bitmap(original);
            rotate_flip(i, image);
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox1.Image = image;
            pictureBox1.Update();

            labelExif.Text = get_metadata(i, false);
            labelExif.Update();
            checkBoxExclude.Checked = ImageList[i].excluded;
            labelExclusionCnt.Text = Convert.ToString(GroupStats.exclusions);
            get_image_description_update_textbox(i, false);
            image_displayed = true;
        }

        /// <summary>
        /// The counterpart of done_no_files once an album's pictures are ready: the browsing
        /// controls are shown and enabled, the counts and map controls set for them.
        /// </summary>
        private void done_cleanup()
        {
            panelControls.Visible = true;
            label7.Visible = false;
            labelSubtitle.Visible = false;
            buttonForward.Visible = true;
            buttonBack.Visible = true;
            buttonForward.Enabled = true;
            buttonBack.Enabled = true;
            checkBoxExclude.Visible = !vblog_mode;
            buttonClearAll.Visible = !vblog_mode;
            labelExclusionCnt.Visible = !vblog_mode;
            labelExclusionCnt.Text = Convert.ToString(GroupStats.exclusions);
            labelFileCnt.Text = get_images_count();
            WebLinkMain.Visible = true;
            set_map_controls_enablement(false);
        }

        /// <summary>
        /// Regenerate shows red while the thumbnail size differs from the one the small copies
        /// were made with.
        /// </summary>
        private void show_regen_button_if_needed()
        {
            if (Math.Abs(thumbnail_scale_factor - scale_factor_when_regenerate_was_performed) > 0.01)
                buttonBegin.ForeColor = Color.Red;
            else
                buttonBegin.ForeColor = SystemColors.ControlText;
        }

        /// <summary>
        /// True when both copies exist and, with UseDateTimeChecks, neither is older than the
        /// original.
        /// </summary>
        private bool file_current_and_already_processed(string file)
        {
            if (!File.Exists("medium" + @"/" + file) || !File.Exists("small" + @"/" + file))
                return false;
            if (Settings.UseDateTimeChecks)
                return File.GetLastWriteTime("medium" + @"/" + file) >= File.GetLastWriteTime(file) && File.GetLastWriteTime("small" + @"/" + file) >= File.GetLastWriteTime(file);
            return true;
        }

        /// <summary>
        /// EXIF "yyyy:MM:dd HH:mm:ss" as get_caption's formats: 0 "h:mm AM", 1 "MM/dd/yyyy",
        /// 2 date and time with midnight and noon left out, 3 "Sunday, June 6, 2021", 4 US
        /// standard date and time, 5 long date and time. "" for no date.
        /// </summary>
        private string format_datetime_string(string date_time, int format)
        {
            DateTime dt;
            if (!DateTime.TryParseExact(date_time, "yyyy:MM:dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
                return "";
            string[] formats = { "h:mm tt", "MM/dd/yyyy", "MM/dd/yyyy h:mm tt", "dddd, MMMM d, yyyy", "M/d/yyyy h:mm:ss tt", "dddd, MMMM d, yyyy h:mm tt" };
            if (format == 2 && dt.Minute == 0 && dt.Second == 0 && (dt.Hour == 0 || dt.Hour == 12))
                format = 1;
            return dt.ToString(formats[format], CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The captions file of the open album: one "filename|caption" a line.
        /// </summary>
        private string captions_file()
        {
            return target + "\\" + "PPG_captions.txt";
        }

        /// <summary>
        /// Reads on from sr's position to filename's line; "" when it has none.
        /// </summary>
        private string get_image_description(StreamReader sr, string filename)
        {
            while (!sr.EndOfStream)
            {
                string line = sr.ReadLine();
                if (line.StartsWith(filename + "|"))
                    return line.Substring(filename.Length + 1);
            }
            return "";
        }

        /// <summary>
        /// Picture index's caption; unless only_read, it also goes into the caption box
        /// ("enter caption" when empty) as the caption on show.
        /// </summary>
        private string get_image_description_update_textbox(int index, bool only_read)
        {
            string caption = "";
            if (File.Exists(captions_file()))
                using (StreamReader sr = new StreamReader(captions_file()))
                    caption = get_image_description(sr, ImageList[index].Filename);
            if (!only_read)
            {
                current_caption = caption;
                textBoxCaption.Text = (caption == "") ? "enter caption" : caption;
                textBoxCaption.Update();
            }
            return caption;
        }

        /// <summary>
        /// Writes an edited caption box into the captions file for the picture on show.
        /// </summary>
        private void store_current_caption()
        {
            string caption = (textBoxCaption.Text == "enter caption") ? "" : textBoxCaption.Text;
            if (image_displayed && current_picture < ImageList.Count && caption != current_caption)
            {
                string name = ImageList[current_picture].Filename;
                List<string> lines = new List<string>(File.Exists(captions_file()) ? File.ReadAllLines(captions_file()) : new string[0]);
                lines.RemoveAll(line => line.StartsWith(name + "|"));
                if (caption != "")
                    lines.Add(name + "|" + caption);
                File.WriteAllLines(captions_file(), lines.ToArray());
                current_caption = caption;
                caption_changed = true;
                needs_publishing(true, "Caption changed");
            }
        }

        private void textBoxCaption_GotFocus(object sender, EventArgs e)
        {
            if (textBoxCaption.Text == "enter caption")
                textBoxCaption.Text = "";
        }

        private void textBoxCaption_LostFocus(object sender, EventArgs e)
        {
            store_current_caption();
            if (textBoxCaption.Text == "")
                textBoxCaption.Text = "enter caption";
        }

        /// <summary>
        /// Writes index.html in target: the look's CSS, title, subtitle and description, then one
        /// cell per included picture in order, its small/ copy linking to its medium/ copy as
        /// Settings.LightBox says (0 plain, 1 lightbox, 2 PhotoSwipe), with the hooks of the rest
        /// of the page between. Returns the thumbnail height in pixels, 0 when nothing was written.
        /// </summary>
        private int create_main_page(bool supress_status, bool create_map)
        {
            if (comboBoxMode.SelectedIndex == 1)
                return create_vblog_page();
            if (target == null || target == "" || !Directory.Exists(target) || (GroupStats.total_images == 0 && !videos_present()))
                return 0;
            if (!supress_status)
            {
                statusBar1.Text = "Creating main page...";
                statusBar1.Update();
            }
            int thumbnail_height = (int)(Settings.DefaultThumbnailHeight * thumbnail_scale_factor);
            border_size = determine_border_size();
            border_size_pad = determine_mat_size(border_size);

            string size = "3", fonts = "";
            if (checkBoxCaptionEnable.Checked && comboBoxCaptionType.SelectedIndex > 0)
                fonts = get_font(comboBoxCaptionType.SelectedIndex, ref size);
            if (GroupStats.title_page)
                fonts += ((fonts != "") ? "|" : "") + get_font(17, ref size);

            StringBuilder page = new StringBuilder(page_php_prefix());
            page.Append("<!DOCTYPE html>\n<html>\n<head>\n<meta charset=\"utf-8\">\n<title>" + textBoxTitle.Text + "</title>\n");
            page.Append(page_head_extras());
            if (fonts != "")
                page.Append("<link href=\"https://fonts.googleapis.com/css?family=" + fonts.Replace(' ', '+') + "\" rel=\"stylesheet\">\n");
            page.Append(page_style());
            page.Append("</head>\n<body>\n<div class=\"page\">\n<h1 class=\"title\">" + textBoxTitle.Text + "</h1>\n<h2 class=\"subtitle\">" + textBoxSubTitle.Text
                + "</h2>\n<div class=\"description\">" + comboBoxDescription.Text.Replace("\r\n", "<br>").Replace("\n", "<br>") + "</div>\n");
            page.Append(page_body_top_extras(create_map));
            page.Append("<div class=\"gallery\">\n");

            // get_caption rewinds this pair for every picture.
            using (FileStream fs = new FileStream(captions_file(), FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader sr = new StreamReader(fs))
            {
                int div_width = Convert.ToInt32(numericUpDown_CellPadding.Value + (Decimal)border_size + (Decimal)border_size_pad) * 2 + 1;
                int l = 0;
                bool first = true;
                for (int j = 0; j < GroupStats.total_images; j++)
                {
                    PictureFileDescriptor p = ImageList[j];
                    if (p.excluded)
                        continue;
                    // Panoramas wider than the site get a lower thumbnail, as process_image makes them.
                    int h = ((int)(p.aspect_ratio * thumbnail_height) > site_width) ? (int)(site_width / p.aspect_ratio) : thumbnail_height;
                    int w = (int)(p.aspect_ratio * h);
                    // Rows wrap as ExpandVideoIDs wraps them, each new row tilting the other way.
                    l += w + div_width;
                    if (Settings.LightBox != 2 && l >= site_width + (int)((float)site_width * 0.20f))
                    {
                        l = w;
                        Module1.ay_toggle = !Module1.ay_toggle;
                        first = true;
                    }
                    string href = title_page_href(j);
                    string rotate = get_rotate_string(p.aspect_ratio, first, 500, Module1.ay_toggle, false, href != null);
                    first = false;

                    string caption = get_caption(fs, sr, j);
                    string text, name = Uri.EscapeDataString(p.Filename);
                    string title = (Settings.LightBoxDisplayCaptions) ? " data-title=\"" + caption.Replace("\"", "&quot;") + "\"" : "";
                    string link;
                    if (href != null)
                    {
                        string description = get_image_description_update_textbox(j, true);
                        save_pre_title_page_settings();
                        text = format_caption(Path.GetFileNameWithoutExtension(p.Filename) + ((description != "") ? "<br>" + description : ""), true);
                        restore_pre_title_page_settings();
                        link = "<a href=\"" + href + "\">";
                    }
                    else
                    {
                        text = (checkBoxCaptionEnable.Checked) ? format_caption(caption, false) : "";
                        if (Settings.LightBox == 1)
                            link = "<a href=\"medium/" + name + "\" data-lightbox=\"album\"" + title + ">";
                        else if (Settings.LightBox == 2)
                        {
                            // The medium copy's size, as process_image makes it.
                            double mh = (p.aspect_ratio > 2) ? 1000 : ((p.aspect_ratio < 1) ? Settings.MainImageWidth : Settings.MainImageWidth / p.aspect_ratio);
                            link = "<a href=\"medium/" + name + "\" data-size=\"" + (int)Math.Round(mh * p.aspect_ratio) + "x" + (int)Math.Round(mh) + "\"" + title + ">";
                        }
                        else
                            link = "<a href=\"medium/" + name + "\">";
                    }
                    // At the picture's foot: from the cell's top, the mat (polaroids only) and the picture,
                    // whatever the cell holds under it.
                    if (text != "")
                        text = "<div class=\"caption\"" + ((comboBoxCaptionOrientation.SelectedIndex == 2) ? " style=\"bottom:calc(100% - " + ((rotate.StartsWith("polaroid") ? border_size_pad : 0) + h - 5) + "px)\"" : "") + ">" + text + "</div>";
                    string image = link + "<img src=\"small/" + name + "\" height=\"" + h + "\" alt=\"" + p.Filename + "\"></a>";
                    page.Append("<div class=\"cell " + rotate + "\">" + ((comboBoxCaptionOrientation.SelectedIndex == 0 || href != null) ? text + image : image + text)
                        + picture_cell_extras(j) + "</div>\n");
                }
            }

            page.Append("</div>\n");
            page.Append(page_body_end_extras());
            page.Append("</div>\n</body>\n</html>\n");
            File.WriteAllText(target + "\\" + "index.html", page.ToString(), new UTF8Encoding(false));
            if (!supress_status)
            {
                statusBar1.Text = "Main page written";
                statusBar1.Update();
            }
            return thumbnail_height;
        }

        private static string css_rgba(Color c, double alpha)
        {
            return "rgba(" + c.R + "," + c.G + "," + c.B + "," + alpha.ToString(CultureInfo.InvariantCulture) + ")";
        }

        /// <summary>
        /// The page's CSS: site width, cell padding, the angles of get_rotate_string's classes,
        /// the polaroid mat (colour, size, and its opacity in tenths: the themes' 10 is a solid
        /// mat) and border, raised cells, the caption's place and the background.
        /// </summary>
        private string page_style()
        {
            CultureInfo inv = CultureInfo.InvariantCulture;
            int mat = border_size_pad;
            string[] border_styles = { "none", "solid", "dotted", "groove", "ridge", "double", "outset" };
            string css = "<style>\n.page { max-width:" + site_width + "px; margin:0 auto; text-align:center; }\n"
                + ".cell { display:inline-block; position:relative; vertical-align:middle; margin:" + numericUpDown_CellPadding.Value + "px; }\n"
                + ".word_wrap { overflow-wrap:anywhere; }\n"
                + ".thumbtack { position:absolute; left:0; right:0; top:-20px; z-index:2; }\n";
            double step = comboBoxRotation.SelectedIndex * 0.5;
            for (int k = 1; k <= divs; k++)
                css += ".rotate_right" + k + " { transform:rotate(" + (step * k).ToString(inv) + "deg); }\n.rotate_left" + k + " { transform:rotate(-" + (step * k).ToString(inv) + "deg); }\n";
            css += ".rotate_right_panorama { transform:rotate(" + (step / 4).ToString(inv) + "deg); }\n.rotate_left_panorama { transform:rotate(-" + (step / 4).ToString(inv) + "deg); }\n";
            css += ".polaroid, .polaroid_title { background:" + css_rgba(get_color(comboBoxPolaroidColor, comboBoxPolaroidColor.SelectedIndex), trackBarTransparency.Value / 10.0)
                + "; padding:" + mat + "px " + mat + "px " + (mat * 3) + "px; border:" + border_size + "px " + border_styles[comboBoxBorder.SelectedIndex] + " "
                + css_rgba(get_color(comboBoxBorderColor, comboBoxBorderColor.SelectedIndex), 1) + "; }\n";
            if (checkBoxRaised.Checked)
                css += ".cell { box-shadow:8px 8px 12px rgba(0,0,0,0.6); }\n";
            // Orientations 2 and 3 lay the caption over the picture, at its foot (each cell's own
            // measure, create_main_page) or its top.
            if (comboBoxCaptionOrientation.SelectedIndex >= 2)
                css += ".caption { position:absolute; left:0; right:0; z-index:1; " + ((comboBoxCaptionOrientation.SelectedIndex == 3) ? "top:" + (mat + border_size + 5) + "px; " : "") + "}\n";
            return css + background_css() + "</style>\n";
        }

        /// <summary>
        /// The page background: each comboBoxBackground name drawn plainly in CSS ({0} is its ink)
        /// over the chosen colour, lighter with the transparency, shaded with the gradient; the
        /// "- anim" ones drift.
        /// </summary>
        private string background_css()
        {
            string[] looks = {
                "Stripes", "repeating-linear-gradient(45deg, {0} 0 10px, transparent 10px 20px)",
                "Upholstery", "radial-gradient({0} 20%, transparent 22%) 0 0/12px 12px",
                "Carbon", "repeating-linear-gradient(45deg, {0} 0 3px, transparent 3px 6px), repeating-linear-gradient(-45deg, {0} 0 3px, transparent 3px 6px)",
                "Argyle", "repeating-linear-gradient(60deg, {0} 0 30px, transparent 30px 60px), repeating-linear-gradient(-60deg, {0} 0 30px, transparent 30px 60px)",
                "Cube", "linear-gradient(30deg, {0} 12%, transparent 12.5%, transparent 87%, {0} 87.5%) 0 0/40px 70px, linear-gradient(150deg, {0} 12%, transparent 12.5%, transparent 87%, {0} 87.5%) 0 0/40px 70px",
                "Blueprint", "linear-gradient(rgba(255,255,255,0.3) 1px, transparent 1px) 0 0/20px 20px, linear-gradient(90deg, rgba(255,255,255,0.3) 1px, transparent 1px) 0 0/20px 20px",
                "Rainbow", "radial-gradient(circle at 30% 30%, #fce 0, #cef 40%, #efc 80%)",
                "Wallpaper 2", "repeating-linear-gradient(0deg, {0} 0 2px, transparent 2px 24px)",
                "Wallpaper", "repeating-linear-gradient(90deg, {0} 0 2px, transparent 2px 24px)",
                "Crosshatch", "repeating-linear-gradient(45deg, {0} 0 1px, transparent 1px 8px), repeating-linear-gradient(-45deg, {0} 0 1px, transparent 1px 8px)",
                "Paper", "linear-gradient(#f4efe1, #e6dfcb)",
                "Wood", "repeating-linear-gradient(95deg, rgba(90,50,20,0.5) 0 4px, rgba(160,100,50,0.3) 4px 12px)",
                "Cardboard", "repeating-radial-gradient(circle at 0 0, {0} 0 2px, transparent 2px 6px)",
                "Floral", "radial-gradient(circle, {0} 0 6px, transparent 7px) 0 0/40px 40px, radial-gradient(circle, {0} 0 3px, transparent 4px) 20px 20px/40px 40px",
                "Christmas", "radial-gradient(circle, rgba(255,255,255,0.6) 0 2px, transparent 3px) 0 0/30px 30px, linear-gradient(rgba(140,20,20,0.6), rgba(140,20,20,0.6))",
                "Hi tech", "linear-gradient(90deg, {0} 2px, transparent 2px) 0 0/40px 40px, linear-gradient({0} 2px, transparent 2px) 0 0/40px 40px",
                "Circles", "radial-gradient(circle, transparent 0 20px, {0} 21px 23px, transparent 24px) 0 0/60px 60px",
                "Stars", "radial-gradient(circle, rgba(255,255,255,0.9) 0 1px, transparent 2px) 0 0/50px 50px, radial-gradient(circle, rgba(255,255,255,0.6) 0 1px, transparent 2px) 25px 25px/50px 50px",
                "Snow", "radial-gradient(circle, #fff 0 2px, transparent 3px) 0 0/40px 40px",
                "Clouds", "radial-gradient(ellipse, rgba(255,255,255,0.8) 0 20%, transparent 40%) 0 0/300px 150px",
                "Hearts", "radial-gradient(circle, rgba(220,40,90,0.6) 0 5px, transparent 6px) 0 0/50px 50px",
                "Water", "repeating-radial-gradient(circle at 50% 120%, {0} 0 4px, transparent 4px 16px)",
                "Leaves", "radial-gradient(ellipse, rgba(200,100,20,0.7) 0 6px, transparent 7px) 0 0/70px 60px",
                "Eyes", "radial-gradient(circle, #ee3 0 3px, transparent 4px) 0 0/60px 45px",
                "Debris", "linear-gradient(45deg, rgba(255,80,80,0.5) 0 8px, transparent 8px) 0 0/50px 50px, linear-gradient(-30deg, rgba(80,80,255,0.5) 0 6px, transparent 6px) 20px 10px/70px 70px",
                "CUSTOM", "url('graphics/background.jpg') center/cover"
            };
            string name = comboBoxBackground.Text;
            string layers = "";
            for (int i = 0; i < looks.Length; i += 2)
                if (name.Contains(looks[i]))
                {
                    layers = string.Format(looks[i + 1], css_rgba(Color.Black, 0.03 * (10 - trackBarTransparencyBackground.Value))) + ", ";
                    break;
                }
            double shade = 0.05 * trackBarBackgroundGradient.Value;
            string css = "body { background:linear-gradient(rgba(255,255,255," + shade.ToString(CultureInfo.InvariantCulture) + "), rgba(0,0,0," + shade.ToString(CultureInfo.InvariantCulture) + ")) fixed, "
                + layers + css_rgba(get_color(comboBoxBackgroundColor, comboBoxBackgroundColor.SelectedIndex), 1) + ";";
            if (name.Contains("anim"))
                return css + " animation:ppg_drift 60s linear infinite; }\n@keyframes ppg_drift { to { background-position:0 1000px; } }\n";
            return css + " }\n";
        }

        /// <summary>
        /// Shows index.html, or slideshow.html when render_slideshow, in the preview window,
        /// opened where and as large as it was last left; a refresh of the same album keeps the
        /// scroll position for webBrowser_DocumentCompleted.
        /// </summary>
        private void browser_open_refresh(bool target_changed, bool supress_status, bool render_slideshow)
        {
            string page = Path.Combine(target, (render_slideshow) ? "slideshow.html" : "index.html");
            if (!File.Exists(page))
                return;
            if (browseropen == 0)
            {
                browser = new WebBrowser();
                browser.webBrowser1.Navigating += new WebBrowserNavigatingEventHandler(webBrowser_Navigating);
                browser.webBrowser1.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowser_DocumentCompleted);
                browser.FormClosing += new FormClosingEventHandler(browser_FormClosing);
                if (browser_x >= 0 && browser_y >= 0)
                {
                    browser.StartPosition = FormStartPosition.Manual;
                    browser.Location = new Point(browser_x, browser_y);
                }
                browser.Size = new Size(browser_width, browser_height);
                browser.Show();
                browseropen = 1;
                browser_scroll = 0;
            }
            else if (!target_changed && browser.webBrowser1.Document != null && browser.webBrowser1.Document.Body != null)
                browser_scroll = browser.webBrowser1.Document.Body.ScrollTop;
            else
                browser_scroll = 0;
            browser.webBrowser1.Navigate(new Uri(page));
            if (!supress_status)
            {
                statusBar1.Text = "Preview: " + page;
                statusBar1.Update();
            }
        }

        /// <summary>
        /// Keeps the preview window's place and size for its next opening.
        /// </summary>
        private void browser_FormClosing(object sender, FormClosingEventArgs e)
        {
            browser_x = browser.Location.X;
            browser_y = browser.Location.Y;
            browser_width = browser.Width;
            browser_height = browser.Height;
            browseropen = 0;
        }

        private void buttonThumbnailPlus_Click(object sender, EventArgs e)
        {
            thumbnail_zoom(scale_change.up);
            show_regen_button_if_needed();
            look_control_changed(sender, e);
        }

        private void buttonThumbnailMinus_Click(object sender, EventArgs e)
        {
            thumbnail_zoom(scale_change.down);
            show_regen_button_if_needed();
            look_control_changed(sender, e);
        }

        /// <summary>
        /// set_font_size clamps the new offset and shows it in labelFontSize for the chosen font.
        /// </summary>
        private void buttonFontSizePlus_Click(object sender, EventArgs e)
        {
            string size = "3";
            font_size_offset = font_size_offset + 1;
            get_font(comboBoxCaptionType.SelectedIndex, ref size);
            set_font_size(size);
            look_control_changed(sender, e);
        }

        private void buttonFontSizeMinus_Click(object sender, EventArgs e)
        {
            string size = "3";
            font_size_offset = font_size_offset - 1;
            get_font(comboBoxCaptionType.SelectedIndex, ref size);
            set_font_size(size);
            look_control_changed(sender, e);
        }

        /// <summary>
        /// Checked sorts by date taken, where the name order's direction has no say; the order
        /// label's tooltip says so meanwhile and gets its own text back after.
        /// </summary>
        private void checkBoxSort_CheckedChanged(object sender, EventArgs e)
        {
            buttonSortOrder.Enabled = !checkBoxSort.Checked;
            if (checkBoxSort.Checked)
            {
                save_labelSortOrderTooltip = toolTip1.GetToolTip(labelSortOrder);
                toolTip1.SetToolTip(labelSortOrder, "Sorted by date taken");
            }
            else
                toolTip1.SetToolTip(labelSortOrder, save_labelSortOrderTooltip);
            look_control_changed(sender, e);
        }

        /// <summary>
        /// Flips the file name order between ascending (1) and descending (-1).
        /// </summary>
        private void buttonSortOrder_Click(object sender, EventArgs e)
        {
            FilenameSortOrder_save = -FilenameSortOrder_save;
            labelSortOrder.Text = (FilenameSortOrder_save == 1) ? "A-Z" : "Z-A";
            look_control_changed(sender, e);
        }

        /// <summary>
        /// The shared handler of the controls that shape the page's look: the controls that
        /// depend on them are shown as set_overall_theme shows them, and the theme is marked
        /// changed as the other look handlers mark it.
        /// </summary>
        private void look_control_changed(object sender, EventArgs e)
        {
            if (!mask_events)
            {
                needs_publishing(true, "Look changed");
                mask_events = true;
                initialize_control_visibility();
                mask_events = false;
                reload_index_file_with_new_settings(false, true, false, true, false, checkBoxSlideshow.Checked && browser_slideshow_displayed);
                if (!(comboBoxTheme.Text.Contains("*") || comboBoxTheme.Text.Contains("---")))
                    comboBoxTheme.Text += "*";      // uncorroborated change
            }
        }
    }
}
