/*
 * Saves and restores the program's state as plain text files with one value per line: the control
 * settings (a global file and one per album), the window places and the album log, with the video
 * list kept in the album folder. It also holds the close sequence and small helpers for the album
 * log window. Each writer is paired with its reader by line position, so a value added to one must
 * be added at the same place in the other. The readers apply lines in order and stop at the first
 * one that fails to parse, so later values keep what they had. The writers report failures on the
 * status bar rather than throwing.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace PageGen
{
    public partial class Form1 : Form
        {
            /// <summary>
            /// The PhotoPageGen folder under ApplicationData, where the global files live.
            /// </summary>
            private string settings_folder()
            {
                // The path is built by plain concatenation with a backslash, so it is a Windows
                // path; window_params.txt, album_log.txt and ftp_log.txt are all looked up under
                // it.
                return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\" + "PhotoPageGen";
            }

            /// <summary>
            /// Writes one value per line, in the order retrieve_settings reads them. The global file
            /// (main) starts with the last album folder and ends with that album's publish data; the
            /// album's file ends with its own texts and publish data. The video list goes to video_list_file beside it.
            /// </summary>
            private void save_settings(string file, bool main)
            {
                // The writer is declared outside the try so the catch can close one that was
                // opened before the failure and release the file handle.
                StreamWriter writer = null;
                try
                {
                    // The folder is created first because opening a StreamWriter on a file in a
                    // folder that does not exist throws.
                    if (!Directory.Exists(settings_folder()))
                        Directory.CreateDirectory(settings_folder());
                    // false means overwrite, so each save rewrites the file from scratch and no
                    // trailing lines from an earlier, longer file remain.
                    writer = new StreamWriter(file, false);

                    // Only the global file starts with the album folder. retrieve_settings reads
                    // that line under the same main flag, so the two must agree or every later
                    // value shifts by one line.
                    if (main)
                        writer.WriteLine(target);
                    // From here on, the order of the lines is the file format: each WriteLine
                    // pairs with one ReadLine at the same position in retrieve_settings. A
                    // SelectedIndex of -1 (nothing selected) is written as -1 and restores as no
                    // selection.
                    writer.WriteLine(comboBoxTheme.SelectedIndex);
                    writer.WriteLine(comboBoxThemeColor.SelectedIndex);
                    writer.WriteLine(checkBoxThemeSocial.Checked);
                    // The background is kept by name, so a reordered list still finds it.
                    writer.WriteLine(comboBoxBackground.Text);
                    writer.WriteLine(comboBoxBackgroundColor.SelectedIndex);
                    writer.WriteLine(trackBarTransparency.Value);
                    writer.WriteLine(trackBarTransparencyBackground.Value);
                    writer.WriteLine(trackBarBackgroundGradient.Value);
                    writer.WriteLine(comboBoxRotation.SelectedIndex);
                    writer.WriteLine(checkBoxRazzleDazzle.Checked);
                    writer.WriteLine(comboBoxBorder.SelectedIndex);
                    writer.WriteLine(comboBoxBorderType.SelectedIndex);
                    writer.WriteLine(comboBoxBorderColor.SelectedIndex);
                    writer.WriteLine(comboBoxMatSize.SelectedIndex);
                    writer.WriteLine(comboBoxPolaroidColor.SelectedIndex);
                    writer.WriteLine(checkBoxRaised.Checked);
                    writer.WriteLine(numericUpDown_CellPadding.Value);
                    writer.WriteLine(checkBoxCaptionEnable.Checked);
                    writer.WriteLine(comboBoxCaptionType.SelectedIndex);
                    writer.WriteLine(comboBoxCaptionType2.SelectedIndex);
                    writer.WriteLine(comboBoxCaptionOrientation.SelectedIndex);
                    writer.WriteLine(comboBoxCaptionColor.SelectedIndex);
                    writer.WriteLine(textBoxSiteWidth.Text);
                    writer.WriteLine(checkBoxMap.Checked);
                    writer.WriteLine(comboBoxMapType.SelectedIndex);
                    writer.WriteLine(numericUpDownMapZoom.Value);
                    writer.WriteLine(comboBoxPlacemarkDistance.SelectedIndex);
                    writer.WriteLine(comboBoxMapCenter.SelectedIndex);
                    writer.WriteLine(checkBoxPlacemark.Checked);
                    writer.WriteLine(checkBoxDownload.Checked);
                    writer.WriteLine(checkBoxThumbtacks.Checked);
                    writer.WriteLine(comboBoxThumbtackSelect.SelectedIndex);
                    writer.WriteLine(checkBoxLikes.Checked);
                    writer.WriteLine(checkBoxComments.Checked);
                    writer.WriteLine(comboBoxCommentType.SelectedIndex);
                    writer.WriteLine(comboBoxCommentColor.SelectedIndex);
                    writer.WriteLine(checkBoxDisableCommentPosting.Checked);
                    writer.WriteLine(checkBoxSubscribed.Checked);
                    writer.WriteLine(checkBoxPrivate.Checked);
                    writer.WriteLine(checkBoxTranslate.Checked);
                    writer.WriteLine(checkBoxBackButton.Checked);
                    writer.WriteLine(checkBoxAudio.Checked);
                    writer.WriteLine(checkBoxSlideshow.Checked);
                    writer.WriteLine(comboBoxSlideshowMode.SelectedIndex);
                    writer.WriteLine(textBoxSlideshowSeconds.Text);
                    writer.WriteLine(checkBoxVideoFormatting.Checked);
                    writer.WriteLine(comboBoxMode.SelectedIndex);
                    writer.WriteLine(checkBoxSort.Checked);
                    writer.WriteLine(FilenameSortOrder_save);
                    writer.WriteLine(thumbnail_scale_factor);
                    writer.WriteLine(font_size_offset);

                    // After font_size_offset the two files have different tails. The album file
                    // gets the album's own texts and publish record, while the global file gets
                    // only the address and date below.
                    if (!main)
                    {
                        writer.WriteLine(textBoxTitle.Text);
                        writer.WriteLine(textBoxSubTitle.Text);
                        // The description may span lines; it is kept on one.
                        writer.WriteLine(comboBoxDescription.Text.Replace("\r\n", "<br>").Replace("\n", "<br>"));
                        // Publish data is kept per album, so switching albums brings back where
                        // and when that album was published. retrieve_settings reads the following
                        // date line with DateTime.Parse.
                        writer.WriteLine(published_website_url);
                        writer.WriteLine(published_website_datetime);
                        writer.WriteLine(ftp_album_dir);
                        writer.WriteLine(publish_which_tab);
                        writer.WriteLine(google_link);
                        writer.WriteLine(google_path);
                        writer.WriteLine(onedrive_link);
                        writer.WriteLine(onedrive_path);
                        writer.WriteLine(bitballoon_link);
                        writer.WriteLine(neocities_link);

                        // The video list lives in the album folder, not the settings folder. Its
                        // path is recomputed from target on each save, so it follows the current
                        // album.
                        video_list_file = target + @"\" + "PPG_videos.txt";
                        // An empty list deletes any old file instead of writing an empty one. On
                        // the next load the file-exists test is then false and the video boxes are
                        // not overwritten from a file.
                        if (comboBoxVideos.Text != "")
                            File.WriteAllText(video_list_file, comboBoxVideos.Text);
                        else if (File.Exists(video_list_file))
                            File.Delete(video_list_file);
                    }
                    else
                    {
                        // The last album's publish data, for its log row when its folder is gone
                        // at start-up.
                        writer.WriteLine(published_website_url);
                        // This date line is parsed before the address is stored when the file is
                        // read back, so the two stay together.
                        writer.WriteLine(published_website_datetime);
                    }
                    // Close is inside the try so that buffered lines are flushed; an exception
                    // from Close itself also goes to the catch.
                    writer.Close();
                }
                catch (Exception ex1)
                {
                    // The writer is non-null only if the file was opened. Closing it releases the
                    // handle so a later save can reopen the file, which then holds whatever was
                    // written before the failure.
                    if (writer != null)
                        writer.Close();
                    // The error is reported on the status bar and not rethrown, so the caller
                    // carries on after a failed save.
                    statusBar1.Text = "Settings not saved: " + ex1.Message;
                }
            }

            /// <summary>
            /// Reads what save_settings wrote, events masked. The global file starts from the
            /// first-run defaults, an album's from cleared album texts; a missing file or missing
            /// trailing lines (older files) leave those values. An old numeric background is mapped
            /// by find_index_of_old_background.
            /// </summary>
            private void retrieve_settings(string file, bool main)
            {
                // The caller's masking state is kept and restored at the end, so a call made
                // inside an already masked section does not unmask events early.
                bool me = mask_events;
                // Defaults are applied before anything is read, so a value the file never reaches
                // keeps its default. They run before mask_events is set, under the caller's
                // masking state.
                if (main)
                    default_startup_control_settings();
                else
                    default_switch_albums_settings();
                // With events masked, each assignment below only changes the control; handlers
                // that test mask_events skip their work for each of the many values.
                mask_events = true;

                if (File.Exists(file))
                {
                    StreamReader reader = new StreamReader(file);
                    try
                    {
                        // target comes from the global file's first line. The album branch below
                        // derives video_list_file from it.
                        if (main)
                            target = reader.ReadLine();
                        // Combos are restored by index, so a reordered item list changes what
                        // these select.
                        comboBoxTheme.SelectedIndex = int.Parse(reader.ReadLine());
                        comboBoxThemeColor.SelectedIndex = int.Parse(reader.ReadLine());
                        checkBoxThemeSocial.Checked = bool.Parse(reader.ReadLine());
                        // The background line is read as text because it may hold a name or, in
                        // older files, a number. An integer goes through
                        // find_index_of_old_background; anything else is looked up by name, and a
                        // name no longer in the list selects item 0.
                        string bg = reader.ReadLine();
                        int old_bg;
                        if (int.TryParse(bg, out old_bg))
                            comboBoxBackground.SelectedIndex = find_index_of_old_background(old_bg);
                        else
                            comboBoxBackground.SelectedIndex = find_index_of_background_combobox_item(bg, true);
                        comboBoxBackgroundColor.SelectedIndex = int.Parse(reader.ReadLine());
                        // A value outside the track bar's range throws, which ends the read here
                        // as a short file would.
                        trackBarTransparency.Value = int.Parse(reader.ReadLine());
                        trackBarTransparencyBackground.Value = int.Parse(reader.ReadLine());
                        trackBarBackgroundGradient.Value = int.Parse(reader.ReadLine());
                        comboBoxRotation.SelectedIndex = int.Parse(reader.ReadLine());
                        checkBoxRazzleDazzle.Checked = bool.Parse(reader.ReadLine());
                        comboBoxBorder.SelectedIndex = int.Parse(reader.ReadLine());
                        comboBoxBorderType.SelectedIndex = int.Parse(reader.ReadLine());
                        comboBoxBorderColor.SelectedIndex = int.Parse(reader.ReadLine());
                        comboBoxMatSize.SelectedIndex = int.Parse(reader.ReadLine());
                        comboBoxPolaroidColor.SelectedIndex = int.Parse(reader.ReadLine());
                        checkBoxRaised.Checked = bool.Parse(reader.ReadLine());
                        numericUpDown_CellPadding.Value = decimal.Parse(reader.ReadLine());
                        checkBoxCaptionEnable.Checked = bool.Parse(reader.ReadLine());
                        comboBoxCaptionType.SelectedIndex = int.Parse(reader.ReadLine());
                        comboBoxCaptionType2.SelectedIndex = int.Parse(reader.ReadLine());
                        comboBoxCaptionOrientation.SelectedIndex = int.Parse(reader.ReadLine());
                        comboBoxCaptionColor.SelectedIndex = int.Parse(reader.ReadLine());
                        textBoxSiteWidth.Text = reader.ReadLine();
                        checkBoxMap.Checked = bool.Parse(reader.ReadLine());
                        comboBoxMapType.SelectedIndex = int.Parse(reader.ReadLine());
                        numericUpDownMapZoom.Value = decimal.Parse(reader.ReadLine());
                        comboBoxPlacemarkDistance.SelectedIndex = int.Parse(reader.ReadLine());
                        // The "Point X" items are rebuilt with the map; until then only the 2 fixed
                        // ones exist.
                        int center = int.Parse(reader.ReadLine());
                        // Example: a saved center of 5 with only the 2 fixed items gives Count 2,
                        // so item 1 is selected.
                        comboBoxMapCenter.SelectedIndex = (center < comboBoxMapCenter.Items.Count) ? center : 1;
                        checkBoxPlacemark.Checked = bool.Parse(reader.ReadLine());
                        checkBoxDownload.Checked = bool.Parse(reader.ReadLine());
                        checkBoxThumbtacks.Checked = bool.Parse(reader.ReadLine());
                        comboBoxThumbtackSelect.SelectedIndex = int.Parse(reader.ReadLine());
                        checkBoxLikes.Checked = bool.Parse(reader.ReadLine());
                        checkBoxComments.Checked = bool.Parse(reader.ReadLine());
                        comboBoxCommentType.SelectedIndex = int.Parse(reader.ReadLine());
                        comboBoxCommentColor.SelectedIndex = int.Parse(reader.ReadLine());
                        checkBoxDisableCommentPosting.Checked = bool.Parse(reader.ReadLine());
                        checkBoxSubscribed.Checked = bool.Parse(reader.ReadLine());
                        checkBoxPrivate.Checked = bool.Parse(reader.ReadLine());
                        checkBoxTranslate.Checked = bool.Parse(reader.ReadLine());
                        checkBoxBackButton.Checked = bool.Parse(reader.ReadLine());
                        checkBoxAudio.Checked = bool.Parse(reader.ReadLine());
                        checkBoxSlideshow.Checked = bool.Parse(reader.ReadLine());
                        comboBoxSlideshowMode.SelectedIndex = int.Parse(reader.ReadLine());
                        textBoxSlideshowSeconds.Text = reader.ReadLine();
                        checkBoxVideoFormatting.Checked = bool.Parse(reader.ReadLine());
                        comboBoxMode.SelectedIndex = int.Parse(reader.ReadLine());
                        checkBoxSort.Checked = bool.Parse(reader.ReadLine());
                        FilenameSortOrder_save = int.Parse(reader.ReadLine());
                        // Only 1 shows A-Z; any other saved value shows Z-A.
                        labelSortOrder.Text = (FilenameSortOrder_save == 1) ? "A-Z" : "Z-A";
                        // The scale is only stored here; thumbnail_zoom applies it after the whole
                        // read.
                        thumbnail_scale_factor = double.Parse(reader.ReadLine());
                        font_size_offset = int.Parse(reader.ReadLine());

                        if (!main)
                        {
                            // At the end of the file ReadLine returns null, and setting the title
                            // to null leaves it empty without an error.
                            textBoxTitle.Text = reader.ReadLine();
                            textBoxSubTitle.Text = reader.ReadLine();
                            // This undoes save_settings' joining of lines, so each <br> becomes a
                            // Windows line break, including any <br> text the description itself
                            // held. A null line at the end of the file makes Replace throw, which
                            // ends the read.
                            comboBoxDescription.Text = reader.ReadLine().Replace("<br>", "\r\n");
                            // textBoxDescription is set to match the combo box, so both show the
                            // restored description.
                            textBoxDescription.Text = comboBoxDescription.Text;
                            published_website_url = reader.ReadLine();
                            // DateTime.Parse throws on a missing or malformed line, which ends the
                            // read and leaves the remaining publish fields as they were before the
                            // call.
                            published_website_datetime = DateTime.Parse(reader.ReadLine());
                            ftp_album_dir = reader.ReadLine();
                            publish_which_tab = int.Parse(reader.ReadLine());
                            google_link = reader.ReadLine();
                            google_path = reader.ReadLine();
                            onedrive_link = reader.ReadLine();
                            onedrive_path = reader.ReadLine();
                            bitballoon_link = reader.ReadLine();
                            neocities_link = reader.ReadLine();
                        }
                        else
                        {
                            // The address is held in a local and stored only after the date
                            // parses. A file without a valid date line therefore leaves both
                            // published_website_url and the date unchanged.
                            string url = reader.ReadLine();
                            published_website_datetime = DateTime.Parse(reader.ReadLine());
                            published_website_url = url;
                        }
                    }
                    catch (Exception)
                    {
                        // a short (older) file ends here: what follows keeps its value
                    }
                    // This line is reached after a full read or after any exception in the try, so
                    // the file is released in both cases.
                    reader.Close();
                }

                if (!main)
                {
                    // The path is computed even when no settings file exists, so a new album still
                    // picks up a video list found in its folder.
                    video_list_file = target + @"\" + "PPG_videos.txt";
                    if (File.Exists(video_list_file))
                    {
                        // The whole file text is used, line breaks included, and both video
                        // controls get the same text.
                        comboBoxVideos.Text = File.ReadAllText(video_list_file);
                        textBoxVideos.Text = comboBoxVideos.Text;
                    }
                }
                // The zoom runs after every value is set, while events are still masked, so the
                // restored thumbnail_scale_factor is applied once.
                thumbnail_zoom(scale_change.normal);
                // Visibility depends on many of the checkboxes and combos set above, so it is
                // worked out once they all hold their restored values.
                initialize_control_visibility();
                mask_events = me;
            }

            /// <summary>
            /// Places the main window and sizes the album log, publish and preview windows as they
            /// were last closed (window_params.txt, written by save_window_params).
            /// </summary>
            private void retrieve_window_params()
            {
                string file = settings_folder() + @"\" + "window_params.txt";
                if (File.Exists(file))
                {
                    try
                    {
                        // ReadAllLines loads every line at once. A shorter array throws at the
                        // first missing index, and everything assigned before that stays applied.
                        // Example: a 4-line file moves and sizes the main window, while the album
                        // log, publish and preview sizes keep their current values.
                        string[] l = File.ReadAllLines(file);
                        // Without Manual, Windows Forms places the window itself when it is shown
                        // and ignores the Location set next.
                        StartPosition = FormStartPosition.Manual;
                        Location = new Point(int.Parse(l[0]), int.Parse(l[1]));
                        Size = new Size(int.Parse(l[2]), int.Parse(l[3]));
                        history_form_width = int.Parse(l[4]);
                        history_form_height = int.Parse(l[5]);
                        publish_form_width = int.Parse(l[6]);
                        publish_form_height = int.Parse(l[7]);
                        browser_x = int.Parse(l[8]);
                        browser_y = int.Parse(l[9]);
                        browser_width = int.Parse(l[10]);
                        browser_height = int.Parse(l[11]);
                    }
                    catch (Exception)
                    {
                        // a short file leaves the rest as they are
                    }
                }
            }

            /// <summary>
            /// Writes what retrieve_window_params reads. A minimized or maximized window keeps its
            /// last normal place; the height is taken with the theme panel closed, as at start.
            /// </summary>
            private void save_window_params()
            {
                // The preview window's place is taken from the live window only while browseropen
                // is nonzero. Otherwise the last stored values are written again.
                if (browseropen != 0)
                {
                    browser_x = browser.Location.X;
                    browser_y = browser.Location.Y;
                    browser_width = browser.Width;
                    browser_height = browser.Height;
                }
                // While the window is minimized or maximized, Bounds is not its normal place;
                // RestoreBounds gives the rectangle the window returns to.
                Rectangle r = (WindowState == FormWindowState.Normal) ? Bounds : RestoreBounds;
                // Example: with panel3 open and theme_form_size_change at 200, a 900-pixel-tall
                // window is saved as 700.
                int h = panel3.Visible ? r.Height - theme_form_size_change : r.Height;
                try
                {
                    // The twelve lines are written in the index order l[0] to l[11] that
                    // retrieve_window_params reads.
                    File.WriteAllLines(settings_folder() + @"\" + "window_params.txt", new string[] {
                        r.X.ToString(), r.Y.ToString(), r.Width.ToString(), h.ToString(),
                        history_form_width.ToString(), history_form_height.ToString(),
                        publish_form_width.ToString(), publish_form_height.ToString(),
                        browser_x.ToString(), browser_y.ToString(), browser_width.ToString(), browser_height.ToString() });
                }
                catch (Exception ex1)
                {
                    statusBar1.Text = "Window places not saved: " + ex1.Message;
                }
            }

            /// <summary>
            /// This flag belongs to the form instance and is never reset, so once done has run,
            /// later calls are ignored for the life of this form.
            /// </summary>
            bool done_called = false;

            /// <summary>
            /// The close path (close button and FormClosed): saves the settings, closes the
            /// preview, overlay and album log windows, saves the window places (as those windows
            /// left them), then closes the main window. A second call does nothing.
            /// </summary>
            private void done()
            {
                if (done_called)
                    return;
                // The flag is set before any work so that the Close at the end, whose FormClosed
                // path calls done again, returns at once instead of saving and closing a second
                // time.
                done_called = true;
                // Settings are saved first, while the controls still hold the current album's
                // values.
                SaveSettings();
                browser_close();
                if (overlayopen)
                    overlay_form.Close();
                if (albumlogopen)
                    albumlogform.Close();
                // This runs after the child windows have closed, so any sizes their closing stored
                // are included.
                save_window_params();
                Close();
            }

            /// <summary>
            /// The last folder name of a path ("" for none).
            /// </summary>
            private string get_album_name(string path)
            {
                // null and empty both give "", so callers need no separate check.
                if (path == null || path == "")
                    return "";
                // Trailing separators are removed first, so C:\Photos\Trip\ gives Trip instead of
                // an empty string.
                string p = path.TrimEnd('\\', '/');
                // LastIndexOfAny returns -1 when no separator remains, and +1 turns that into 0,
                // so the whole string is returned. Example: Trip gives Trip, and C:\ trims to C:
                // and gives C:.
                return p.Substring(p.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
            }

            /// <summary>
            /// Reads album_log.txt into AlbumList, oldest first (as update_album_log appends);
            /// whether each folder still exists is checked now.
            /// </summary>
            private void retrieve_album_list()
            {
                // A fresh list replaces the old one even when the file is missing, so AlbumList is
                // empty, not null, on a first run.
                AlbumList = new List<AlbumLogDescriptor>();
                string file = settings_folder() + @"\" + "album_log.txt";
                if (!File.Exists(file))
                    return;
                StreamReader reader = new StreamReader(file);
                try
                {
                    string line;
                    // Each record is nine lines and starts with the last-modified line. The loop
                    // ends cleanly only when the file ends on a record boundary.
                    while ((line = reader.ReadLine()) != null)
                    {
                        AlbumLogDescriptor a = new AlbumLogDescriptor();
                        a.LastModified = line;
                        a.AlbumName = reader.ReadLine();
                        a.AlbumDirectory = reader.ReadLine();
                        a.LastPublished = reader.ReadLine();
                        a.PublishedURL = reader.ReadLine();
                        // The string fields above take a null line without error, so this is the
                        // first line that throws when a record is cut off. The catch then stops
                        // reading, and only the records added before it remain.
                        a.images = int.Parse(reader.ReadLine());
                        a.videos = int.Parse(reader.ReadLine());
                        a.title_page = bool.Parse(reader.ReadLine());
                        a.needs_publishing = bool.Parse(reader.ReadLine());
                        // StillExists reflects the disk at load time and is not written to the
                        // file.
                        a.StillExists = Directory.Exists(a.AlbumDirectory);
                        AlbumList.Add(a);
                    }
                }
                catch (Exception)
                {
                    // a cut-off last entry is dropped
                }
                // This line is reached after the loop or after the catch, so the file is closed in
                // either case.
                reader.Close();
            }

            /// <summary>
            /// Writes AlbumList to album_log.txt, nine lines per album, in retrieve_album_list's order.
            /// </summary>
            private void save_album_list()
            {
                try
                {
                    if (!Directory.Exists(settings_folder()))
                        Directory.CreateDirectory(settings_folder());
                    // The whole log is overwritten, and the order of AlbumList becomes the order
                    // in the file.
                    StreamWriter writer = new StreamWriter(settings_folder() + @"\" + "album_log.txt", false);
                    // There are nine WriteLine calls per album, with the same fields in the same
                    // order that retrieve_album_list reads. Numbers and bools are written in their
                    // ToString forms, which int.Parse and bool.Parse read back.
                    foreach (AlbumLogDescriptor a in AlbumList)
                    {
                        writer.WriteLine(a.LastModified);
                        writer.WriteLine(a.AlbumName);
                        writer.WriteLine(a.AlbumDirectory);
                        writer.WriteLine(a.LastPublished);
                        writer.WriteLine(a.PublishedURL);
                        writer.WriteLine(a.images);
                        writer.WriteLine(a.videos);
                        writer.WriteLine(a.title_page);
                        writer.WriteLine(a.needs_publishing);
                    }
                    writer.Close();
                }
                catch (Exception ex1)
                {
                    statusBar1.Text = "Album log not saved: " + ex1.Message;
                }
            }

            /// <summary>
            /// Looks in ftp_log.txt ("date, album name, address" per publish) for the newest line of
            /// this album: returns its address and sets last_published to its date; "" when none.
            /// </summary>
            private string try_to_recover_publish_data(string album_name, ref string last_published)
            {
                // url stays "" when no line matches, and last_published is then left as the caller
                // passed it.
                string url = "";
                // ftp_log.txt must exist: ReadAllLines throws otherwise, and this method does not
                // catch it.
                foreach (string line in File.ReadAllLines(settings_folder() + @"\" + "ftp_log.txt"))
                {
                    int a = line.IndexOf(", ");
                    int b = line.LastIndexOf(", ");
                    // The album name is the text between the first and the last ", ", so a name
                    // that itself contains ", " still matches. A line with only one ", " fails b >
                    // a and is skipped. Example: "d1, Trip, addr" gives the name Trip, the date d1
                    // and the address addr.
                    if (a >= 0 && b > a && line.Substring(a + 2, b - a - 2) == album_name)
                    {
                        // Each matching line overwrites the previous match, so the last match in
                        // file order wins.
                        last_published = line.Substring(0, a);
                        url = line.Substring(b + 2);
                    }
                }
                return url;
            }

            /// <summary>
            /// Album log window: a hand cursor over the cells a click acts on (album columns 1-5 and
            /// a known website, see listView1_MouseUp).
            /// </summary>
            private void listView1_MouseMove(object sender, MouseEventArgs e)
            {
                // HitTest returns no subitem when the mouse is over empty space.
                ListViewHitTestInfo s = albumlogform.listView1.HitTest(e.Location);
                // A null SubItem gives index -1 and so the default cursor. When SubItem is set,
                // Item is set as well.
                int i = (s.SubItem != null) ? s.Item.SubItems.IndexOf(s.SubItem) : -1;
                // The && short-circuits, so s.SubItem.Text is read only when i is in range, which
                // means SubItem is not null there. A cell showing "?" has nothing to follow.
                bool link = ((i >= 1 && i <= 5) || i == 8) && s.SubItem.Text != "?";
                albumlogform.listView1.Cursor = link ? Cursors.Hand : Cursors.Default;
            }

            /// <summary>
            /// Index of the comboBoxBackground item with that name. When absent: 0 (a valid
            /// selection) if selectable is true, else -1.
            /// </summary>
            private int find_index_of_background_combobox_item(string name, bool selectable)
            {
                // IndexOf compares items with Equals, so for string items the name must match
                // exactly, case included.
                int i = comboBoxBackground.Items.IndexOf(name);
                // With selectable false, -1 lets callers tell a missing name from item 0.
                // retrieve_settings passes true, so an unknown saved name selects the first
                // background.
                if (i < 0 && selectable)
                    i = 0;
                return i;
            }

            /// <summary>
            /// Shows or hides the polaroid (mat) controls.
            /// </summary>
            private void show_polaroid_controls(bool b)
            {
                // trackBarTransparency is grouped with the mat controls, so it is shown and hidden
                // along with them.
                comboBoxPolaroidColor.Visible = b;
                comboBoxMatSize.Visible = b;
                labelMat.Visible = b;
                trackBarTransparency.Visible = b;
            }
        }
}
