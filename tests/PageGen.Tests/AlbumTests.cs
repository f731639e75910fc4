/*
 * Tests that drive the main window through its event handlers instead of real mouse and keyboard
 * input. Each test gets its own config from TestEnv, builds a folder with album() or by hand,
 * opens Form1 on that config and drops the folder on it. It then checks the files written into the
 * folder, the window's controls and the descriptors in Form1.ImageList. drop, click and key pass
 * handler names and event arguments to TestEnv.Call, and C, current and page read the results
 * back. Every test closes its window in a finally block, so a failed assertion does not leave a
 * window open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PageGen.Tests
{
    /// <summary>Issue [B]: open an album, make its pictures and page, browse it (one test per job).</summary>
    public class AlbumTests
    {
        // 48x32 JPEG made with exiftool, EXIF in Motorola order: 2021:06:15 14:30:00, Canon EOS 80D,
        // artist Ann, ISO 200, F5.6, 1/250 s, 35 mm, GPS 48.8584 N 2.2945 W.
        const string ExifJpeg = "/9j/4AAQSkZJRgABAQAAAQABAAD/4QG2RXhpZgAATU0AKgAAAAgACQEPAAIAAAAGAAAAegEQAAIAAAAOAAAAgAEaAAUAAAABAAAA"
            + "jgEbAAUAAAABAAAAlgEoAAMAAAABAAEAAAE7AAIAAAAEQW5uAAITAAMAAAABAAEAAIdpAAQAAAABAAAAnoglAAQAAAABAAABPAAA"
            + "AABDYW5vbgBDYW5vbiBFT1MgODBEAAAAAAEAAAABAAAAAQAAAAEACYKaAAUAAAABAAABEIKdAAUAAAABAAABGIgnAAMAAAABAMgA"
            + "AJAAAAcAAAAEMDIzMpADAAIAAAAUAAABIJEBAAcAAAAEAQIDAJIKAAUAAAABAAABNKAAAAcAAAAEMDEwMKABAAMAAAAB//8AAAAA"
            + "AAAAAAABAAAA+gAAABwAAAAFMjAyMTowNjoxNSAxNDozMDowMAAAAAAjAAAAAQAFAAAAAQAAAAQCAwAAAAEAAgAAAAJOAAAAAAIA"
            + "BQAAAAMAAAF+AAMAAgAAAAJXAAAAAAQABQAAAAMAAAGWAAAAAAAAADAAAAABAAAAMwAAAAEAAAL0AAAAGQAAAAIAAAABAAAAEQAA"
            + "AAEAAADJAAAABf/bAEMAFA4PEg8NFBIQEhcVFBgeMiEeHBwePSwuJDJJQExLR0BGRVBac2JQVW1WRUZkiGVtd3uBgoFOYI2XjH2W"
            + "c36BfP/bAEMBFRcXHhoeOyEhO3xTRlN8fHx8fHx8fHx8fHx8fHx8fHx8fHx8fHx8fHx8fHx8fHx8fHx8fHx8fHx8fHx8fHx8fP/A"
            + "ABEIACAAMAMBIgACEQEDEQH/xAAfAAABBQEBAQEBAQAAAAAAAAAAAQIDBAUGBwgJCgv/xAC1EAACAQMDAgQDBQUEBAAAAX0BAgMA"
            + "BBEFEiExQQYTUWEHInEUMoGRoQgjQrHBFVLR8CQzYnKCCQoWFxgZGiUmJygpKjQ1Njc4OTpDREVGR0hJSlNUVVZXWFlaY2RlZmdo"
            + "aWpzdHV2d3h5eoOEhYaHiImKkpOUlZaXmJmaoqOkpaanqKmqsrO0tba3uLm6wsPExcbHyMnK0tPU1dbX2Nna4eLj5OXm5+jp6vHy"
            + "8/T19vf4+fr/xAAfAQADAQEBAQEBAQEBAAAAAAAAAQIDBAUGBwgJCgv/xAC1EQACAQIEBAMEBwUEBAABAncAAQIDEQQFITEGEkFR"
            + "B2FxEyIygQgUQpGhscEJIzNS8BVictEKFiQ04SXxFxgZGiYnKCkqNTY3ODk6Q0RFRkdISUpTVFVWV1hZWmNkZWZnaGlqc3R1dnd4"
            + "eXqCg4SFhoeIiYqSk5SVlpeYmZqio6Slpqeoqaqys7S1tre4ubrCw8TFxsfIycrS09TV1tfY2dri4+Tl5ufo6ery8/T19vf4+fr/"
            + "2gAMAwEAAhEDEQA/ANKiiivmj1jJooor7I+cCiiigDWooor40+jMmiiivsj5wKKKKAP/2Q==";
        // 48x32 JPEG made with exiftool, EXIF in Intel order: orientation 6 (turn 90 CW), ISO 400,
        // 2020:01:01 10:00:00.
        const string TurnedJpeg = "/9j/4AAQSkZJRgABAQAAAQABAAD/4QDQRXhpZgAASUkqAAgAAAAGABIBAwABAAAABgAAABoBBQABAAAAVgAAABsBBQABAAAAXgAA"
            + "ACgBAwABAAAAAQAAABMCAwABAAAAAQAAAGmHBAABAAAAZgAAAAAAAAABAAAAAQAAAAEAAAABAAAABgAniAMAAQAAAJABAAAAkAcA"
            + "BAAAADAyMzIDkAIAFAAAALQAAAABkQcABAAAAAECAwAAoAcABAAAADAxMDABoAMAAQAAAP//AAAAAAAAMjAyMDowMTowMSAxMDow"
            + "MDowMAD/2wBDABQODxIPDRQSEBIXFRQYHjIhHhwcHj0sLiQySUBMS0dARkVQWnNiUFVtVkVGZIhlbXd7gYKBTmCNl4x9lnN+gXz/"
            + "2wBDARUXFx4aHjshITt8U0ZTfHx8fHx8fHx8fHx8fHx8fHx8fHx8fHx8fHx8fHx8fHx8fHx8fHx8fHx8fHx8fHx8fHz/wAARCAAg"
            + "ADADASIAAhEBAxEB/8QAHwAAAQUBAQEBAQEAAAAAAAAAAAECAwQFBgcICQoL/8QAtRAAAgEDAwIEAwUFBAQAAAF9AQIDAAQRBRIh"
            + "MUEGE1FhByJxFDKBkaEII0KxwRVS0fAkM2JyggkKFhcYGRolJicoKSo0NTY3ODk6Q0RFRkdISUpTVFVWV1hZWmNkZWZnaGlqc3R1"
            + "dnd4eXqDhIWGh4iJipKTlJWWl5iZmqKjpKWmp6ipqrKztLW2t7i5usLDxMXGx8jJytLT1NXW19jZ2uHi4+Tl5ufo6erx8vP09fb3"
            + "+Pn6/8QAHwEAAwEBAQEBAQEBAQAAAAAAAAECAwQFBgcICQoL/8QAtREAAgECBAQDBAcFBAQAAQJ3AAECAxEEBSExBhJBUQdhcRMi"
            + "MoEIFEKRobHBCSMzUvAVYnLRChYkNOEl8RcYGRomJygpKjU2Nzg5OkNERUZHSElKU1RVVldYWVpjZGVmZ2hpanN0dXZ3eHl6goOE"
            + "hYaHiImKkpOUlZaXmJmaoqOkpaanqKmqsrO0tba3uLm6wsPExcbHyMnK0tPU1dbX2Nna4uPk5ebn6Onq8vP09fb3+Pn6/9oADAMB"
            + "AAIRAxEAPwDSooor5o9YyaKKK+yPnAooooA1qKKK+NPozJooor7I+cCiiigD/9k=";

        /// <summary>An album: a_exif.jpg, b.png, c.gif (white) and d_turned.jpg.</summary>
        static string album()
        {
            // The folder holds four pictures in three formats. Only the two JPEGs carry EXIF,
            // because the PNG and GIF are drawn by picture(). The tests rely on the name order a_,
            // b, c, d_: ImageList[0] must be a_exif.jpg and ImageList[3] must be d_turned.jpg.
            string dir = TestEnv.TempDir();
            File.WriteAllBytes(Path.Combine(dir, "a_exif.jpg"), Convert.FromBase64String(ExifJpeg));
            picture(Path.Combine(dir, "b.png"), ImageFormat.Png);
            picture(Path.Combine(dir, "c.gif"), ImageFormat.Gif);
            File.WriteAllBytes(Path.Combine(dir, "d_turned.jpg"), Convert.FromBase64String(TurnedJpeg));
            return dir;
        }

        static void picture(string path, ImageFormat format)
        {
            // An all-white 48x32 bitmap, so non_white in Job7 has a plain baseline to compare the
            // overlaid copy against.
            using (Bitmap b = new Bitmap(48, 32))
            {
                using (Graphics g = Graphics.FromImage(b))
                    g.Clear(Color.White);
                // Bitmap.Save with an ImageFormat writes the file encoded in that format, whatever
                // the extension says.
                b.Save(path, format);
            }
        }

        static void drop(Form1 f, string path)
        {
            // The same shape as a real file drag: a FileDrop DataObject holding an array of paths,
            // here just one. Position and key state are zero.
            DataObject data = new DataObject(DataFormats.FileDrop, new[] { path });
            // The form is passed as the sender, as it is for every handler the tests call.
            TestEnv.Call(f, "panel_Out_DragDrop", f, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        /// <summary>
        /// For handlers that read no event data: the form is the sender and the args are
        /// EventArgs.Empty.
        /// </summary>
        static void click(Form1 f, string handler) { TestEnv.Call(f, handler, f, EventArgs.Empty); }

        static void key(Form1 f, Keys k, int times)
        {
            // Each pass is a separate KeyDown, so key(f, Keys.Left, 2) steps back two pictures,
            // not one.
            for (int i = 0; i < times; i++)
                TestEnv.Call(f, "pictureBox1_KeyDown", f, new KeyEventArgs(k));
        }

        /// <summary>
        /// Reads a named member of the form, such as a control, through TestEnv.Get.
        /// </summary>
        static T C<T>(Form1 f, string name) { return TestEnv.Get<T>(f, name); }

        /// <summary>
        /// current_picture is read from the Form1 type rather than from the instance, and it is
        /// 0-based, unlike the "Showing 2/4" status text.
        /// </summary>
        static int current() { return TestEnv.Get<int>(typeof(Form1), "current_picture"); }

        /// <summary>
        /// Read again on every call, so an assertion made after a control change sees the rewritten
        /// page and not an earlier copy.
        /// </summary>
        static string page(string dir) { return File.ReadAllText(Path.Combine(dir, "index.html")); }

        [Fact]
        public void Job1_dropped_folder_gets_its_copies_and_page_and_shows_the_last_picture()
        {
            // Job3 shows that a window opened later on the same config sees what an earlier window
            // stored there.
            string cfg = TestEnv.FreshConfig();
            string dir = album();
            Form1 f = TestEnv.OpenMainWindow(cfg);
            List<string> status = new List<string>();
            // The status text changes several times while the folder is processed. Collecting
            // every value lets the test find "image 4 of 4" even after later messages have
            // replaced it.
            C<StatusBar>(f, "statusBar1").TextChanged += (s, e) => status.Add(((Control)s).Text);
            try
            {
                drop(f, dir);
                Assert.Contains("image 4 of 4", status);
                // Three sub-folders are made inside the dropped folder, next to the pictures.
                foreach (string d in new[] { "medium", "small", "graphics" })
                    Assert.True(Directory.Exists(Path.Combine(dir, d)), d);
                // The medium copies of the three unturned pictures are 300 wide. d_turned.jpg is
                // left out of this check.
                foreach (string name in new[] { "a_exif.jpg", "b.png", "c.gif" })
                    using (Image m = Image.FromFile(Path.Combine(dir, "medium", name)))
                        Assert.Equal(300, m.Width);
                // Every picture, including the turned one, gets a link to its medium copy around a
                // 100-high thumbnail from small/.
                foreach (string name in new[] { "a_exif.jpg", "b.png", "c.gif", "d_turned.jpg" })
                    Assert.Contains("<a href=\"medium/" + name + "\"><img src=\"small/" + name + "\" height=\"100\"", page(dir));
                // After the first open the last picture is shown, which is d_turned.jpg, and the
                // EXIF label reports that its orientation was applied.
                Assert.Contains("applied 90 CW rotation", C<Label>(f, "labelExif").Text);

                PictureFileDescriptor a = f.ImageList[0], d_turned = f.ImageList[3];
                // The EXIF exposure of 1/250 s arrives as 0.004. The tuple compare checks every
                // field at once.
                Assert.Equal(("2021:06:15 14:30:00", "Canon", "Canon EOS 80D", "Ann", 200, 5.6, 0.004, 35.0),
                    (a.date_time, a.make, a.model, a.author, a.iso, a.Fnumber, a.exposure_time, a.focal_length));
                Assert.Equal(48.8584, a.gps_lat, 4);
                // The GPS reference W turns the longitude negative: 2.2945 W is read as -2.2945.
                // Both coordinates are compared to 4 decimals.
                Assert.Equal(-2.2945, a.gps_long, 4);
                // The file is 48x32, but with orientation 6 the descriptor reports width 32 and
                // height 48.
                Assert.Equal((6, 32, 48, 400), (d_turned.orientation, d_turned.width, d_turned.height, d_turned.iso));
            }
            finally { TestEnv.CloseMainWindow(f); }
        }

        [Fact]
        public void Job2_buttons_wheel_and_keys_step_through_and_stop_at_the_ends()
        {
            string cfg = TestEnv.FreshConfig();
            string dir = album();
            Form1 f = TestEnv.OpenMainWindow(cfg);
            try
            {
                drop(f, dir);
                click(f, "buttonForward_Click");
                // After the drop the last picture (index 3) is shown, so Forward stays at 3
                // instead of wrapping round.
                Assert.Equal(3, current());
                key(f, Keys.Left, 2);
                // Two Left presses from 3 give 1.
                Assert.Equal(1, current());
                for (int i = 0; i < 3; i++)
                    TestEnv.Call(f, "pictureBox1_MouseWheel", f, new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120));
                Assert.Equal(0, current());
                // Back at index 0 stays at 0, so the Right press that follows gives 1, which is
                // b.png.
                click(f, "buttonBack_Click");
                key(f, Keys.Right, 1);
                // The status shows 1-based numbers ("2/4") while current() reads 1.
                Assert.Equal("Showing 2/4 : b.png", C<StatusBar>(f, "statusBar1").Text);
                Assert.StartsWith("b.png", C<Label>(f, "labelExif").Text);
            }
            finally { TestEnv.CloseMainWindow(f); }
        }

        [Fact]
        public void Job3_caption_entered_shows_on_the_page_and_stays_after_a_restart()
        {
            string cfg = TestEnv.FreshConfig();
            string dir = album();
            Form1 f = TestEnv.OpenMainWindow(cfg);
            try
            {
                drop(f, dir);
                // The caption type is chosen before the caption is enabled, and the box then edits
                // the caption of the picture being shown.
                C<ComboBox>(f, "comboBoxCaptionType2").SelectedIndex = 0;
                C<CheckBox>(f, "checkBoxCaptionEnable").Checked = true;
                // Three Left presses from index 3 reach 0, so the caption belongs to a_exif.jpg.
                key(f, Keys.Left, 3);
                TextBox box = C<TextBox>(f, "textBoxCaption");
                // The test follows the order of a real edit: focus first, then the text, then
                // Return to commit it.
                TestEnv.Call(f, "textBoxCaption_GotFocus", box, EventArgs.Empty);
                box.Text = "Eiffel tower";
                TestEnv.Call(f, "textBoxCaption_KeyDown", box, new KeyEventArgs(Keys.Return));
                Assert.Contains("Eiffel tower", page(dir));
            }
            finally { TestEnv.CloseMainWindow(f); }

            // A second window on the same config, opened after the first has closed, must show the
            // caption again, so the caption outlives the window.
            Form1 g = TestEnv.OpenMainWindow(cfg);
            try { Assert.Equal("Eiffel tower", C<TextBox>(g, "textBoxCaption").Text); }
            finally { TestEnv.CloseMainWindow(g); }
        }

        [Fact]
        public void Job4_excluded_picture_is_counted_and_left_off_the_page_until_included_again()
        {
            string cfg = TestEnv.FreshConfig();
            string dir = album();
            Form1 f = TestEnv.OpenMainWindow(cfg);
            try
            {
                drop(f, dir);
                List<string> count = new List<string>();
                // Records the exclusion count each time the status bar changes, so the test can
                // later check every value shown during re-inclusion, not only the last one.
                C<StatusBar>(f, "statusBar1").TextChanged += (s, e) => count.Add(C<Label>(f, "labelExclusionCnt").Text);
                // From index 3, two Left presses land on b.png.
                key(f, Keys.Left, 2);
                CheckBox exclude = C<CheckBox>(f, "checkBoxExclude");
                exclude.Checked = true;
                // Setting Checked in code does not raise Click, so the Click handler is called by
                // hand after it.
                click(f, "checkBoxExclude_Click");
                Assert.Equal("1", C<Label>(f, "labelExclusionCnt").Text);
                // The excluded picture's thumbnail is gone from the rewritten page.
                Assert.DoesNotContain("small/b.png", page(dir));

                key(f, Keys.Left, 1);
                Assert.True(exclude.Checked);
                exclude.Checked = false;
                // Cleared so only the counts shown while re-including are checked below.
                count.Clear();
                click(f, "checkBoxExclude_Click");
                Assert.Contains("small/b.png", page(dir));
                // GroupStats must be back to zero as well as the label.
                Assert.Equal(0, f.GroupStats.exclusions);
                Assert.All(count, c => Assert.Equal("0", c));
            }
            finally { TestEnv.CloseMainWindow(f); }
        }

        [Fact]
        public void Job5_same_folder_again_opens_quickly_without_reprocessing()
        {
            string cfg = TestEnv.FreshConfig();
            string dir = album();
            Form1 f = TestEnv.OpenMainWindow(cfg);
            try
            {
                drop(f, dir);
                // The medium copy's write time is the proof: if the second drop made the copy
                // again, this time would move.
                DateTime written = File.GetLastWriteTime(Path.Combine(dir, "medium", "b.png"));
                // Waits more than a second, so a rewrite would show a later time even where file
                // times only count whole seconds.
                Thread.Sleep(1100);
                drop(f, dir);
                Assert.Equal(written, File.GetLastWriteTime(Path.Combine(dir, "medium", "b.png")));
                // A folder opened again starts at its first picture, while the first open in Job1
                // showed the last.
                Assert.Equal(0, current());
                Assert.StartsWith("a_exif.jpg", C<Label>(f, "labelExif").Text);
            }
            finally { TestEnv.CloseMainWindow(f); }
        }

        [Fact]
        public void Job6_picture_copied_into_the_open_folder_joins_the_album()
        {
            string cfg = TestEnv.FreshConfig();
            string dir = album();
            Form1 f = TestEnv.OpenMainWindow(cfg);
            try
            {
                drop(f, dir);
                // The new picture is copied in while the folder is open, with no drop or button
                // involved.
                File.Copy(Path.Combine(dir, "a_exif.jpg"), Path.Combine(dir, "e_new.jpg"));
                // Polls for up to 20 seconds. Application.DoEvents lets the window handle queued
                // messages between checks, since the test itself holds the UI thread.
                DateTime end = DateTime.Now.AddSeconds(20);
                while (!page(dir).Contains("small/e_new.jpg") && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                // Checked once more after the loop, so a timeout fails here with the expected text
                // named.
                Assert.Contains("small/e_new.jpg", page(dir));
                Assert.True(File.Exists(Path.Combine(dir, "medium", "e_new.jpg")));
            }
            finally { TestEnv.CloseMainWindow(f); }
        }

        static int non_white(string file)
        {
            // Counts the pixels whose ARGB differs from opaque white. A 300-wide copy of a 48x32
            // picture has 300x200 = 60000 pixels to test.
            int n = 0;
            using (Bitmap b = new Bitmap(file))
                for (int x = 0; x < b.Width; x++)
                    for (int y = 0; y < b.Height; y++)
                        if (b.GetPixel(x, y).ToArgb() != Color.White.ToArgb())
                            n++;
            return n;
        }

        [Fact]
        public void Job7_overlay_author_and_watermark_land_on_the_medium_copies()
        {
            string cfg = TestEnv.FreshConfig();
            string dir = album();
            Form1 f = TestEnv.OpenMainWindow(cfg);
            try
            {
                drop(f, dir);
                string medium = Path.Combine(dir, "medium", "b.png");
                int plain = non_white(medium);
                // The Overlay button creates the form that the next line reads back from
                // overlay_form.
                click(f, "buttonOverlay_Click");
                Watermark w = C<Watermark>(f, "overlay_form");
                w.textBoxAuthor.Text = "Ann Author";
                // Each box is checked in code and its Click handler is then called, since setting
                // Checked does not raise Click.
                w.checkBoxAuthor.Checked = true;
                TestEnv.Call(w, "checkBoxAuthor_Click", w, EventArgs.Empty);
                w.textBoxWatermark.Text = "SAMPLE";
                w.checkBoxWatermark.Checked = true;
                TestEnv.Call(w, "checkBoxWatermark_Click", w, EventArgs.Empty);
                // Copies the form's controls into the descriptors before Begin regenerates, so the
                // copies are made with the new settings.
                w.update_control_settings_into_descriptors();
                click(f, "buttonBegin_Click");
                // Author text and watermark together must add more than 1000 non-white pixels to
                // the medium copy of b.png.
                Assert.True(non_white(medium) > plain + 1000);
                w.Close();
                // another album and no overlay file anywhere: the form shows the text set before
                File.Delete(Path.Combine(cfg, "PhotoPageGen", "watermark_settings.txt"));
                // A second, new album, so nothing is read from the first album's folder.
                drop(f, album());
                click(f, "buttonOverlay_Click");
                w = C<Watermark>(f, "overlay_form");
                Assert.Equal("SAMPLE", w.textBoxWatermark.Text);
                w.Close();
            }
            finally { TestEnv.CloseMainWindow(f); }
        }

        [Fact]
        public void Job8_thumbnail_and_font_size_buttons_and_date_order_change_the_page()
        {
            string cfg = TestEnv.FreshConfig();
            string dir = album();
            Form1 f = TestEnv.OpenMainWindow(cfg);
            try
            {
                drop(f, dir);
                click(f, "buttonThumbnailPlus_Click");
                // One press of Thumbnail plus gives a factor of 1.2, and the 100-high thumbnails
                // become 100 x 1.2 = 120.
                Assert.Equal("1.2x (normal)", C<Label>(f, "labelThumbnailSize").Text);
                Assert.Contains("height=\"120\"", page(dir));

                C<ComboBox>(f, "comboBoxCaptionType2").SelectedIndex = 1;
                C<CheckBox>(f, "checkBoxCaptionEnable").Checked = true;
                Label size = C<Label>(f, "labelFontSize");
                string before = size.Text;
                click(f, "buttonFontSizeMinus_Click");
                Assert.NotEqual(before, size.Text);
                // The page's font size attribute is the first character of the size label's text.
                Assert.Contains("size=\"" + size.Text[0] + "\"", page(dir));

                // In name order a_exif.jpg comes before d_turned.jpg. With sorting by date on,
                // d_turned.jpg (2020:01:01) moves ahead of a_exif.jpg (2021:06:15).
                Assert.True(page(dir).IndexOf("small/a_exif.jpg") < page(dir).IndexOf("small/d_turned.jpg"));
                // Changing the box alone rewrites the page. No Begin click follows.
                C<CheckBox>(f, "checkBoxSort").Checked = true;
                Assert.True(page(dir).IndexOf("small/d_turned.jpg") < page(dir).IndexOf("small/a_exif.jpg"));
            }
            finally { TestEnv.CloseMainWindow(f); }
        }

        [Fact]
        public void PhotoSwipe_links_carry_the_size_of_the_medium_copies()
        {
            string cfg = TestEnv.FreshConfig();
            string dir = album();
            // This window is opened with the extra argument 2, unlike the other tests.
            Form1 f = TestEnv.OpenMainWindow(cfg, 2);
            try
            {
                drop(f, dir);
                foreach (string name in new[] { "a_exif.jpg", "c.gif", "d_turned.jpg" })
                    using (Image m = Image.FromFile(Path.Combine(dir, "medium", name)))
                        Assert.Contains("<a href=\"medium/" + name + "\" data-size=\"" + m.Width + "x" + m.Height + "\"", page(dir));
            }
            finally { TestEnv.CloseMainWindow(f); }
        }

        [Fact]
        public void Job9_folder_without_pictures_breaks_nothing()
        {
            string cfg = TestEnv.FreshConfig();
            // The folder holds only a text file and no picture.
            string dir = TestEnv.TempDir();
            File.WriteAllText(Path.Combine(dir, "notes.txt"), "no pictures here");
            Form1 f = TestEnv.OpenMainWindow(cfg);
            List<string> prompt = new List<string>();
            try
            {
                // label7 may change again later, so every value it takes is collected to find the
                // prompt.
                C<Label>(f, "label7").TextChanged += (s, e) => prompt.Add(((Control)s).Text);
                drop(f, dir);
                Assert.Contains("No images Found", prompt);
                Assert.False(File.Exists(Path.Combine(dir, "index.html")));
                // With no pictures the page is not written and the control panel stays hidden.
                Assert.False(C<Panel>(f, "panelControls").Visible);
                // an album already made, opened next: its arrow buttons browse
                string made = album();
                // The order made, empty, made checks that opening the empty folder does not leave
                // the arrow buttons broken for the next album.
                drop(f, made);
                drop(f, dir);
                drop(f, made);
                // PerformClick goes through the real button rather than calling the handler. The
                // album was opened again, so it starts at 0 and steps to 1.
                C<Button>(f, "buttonForward").PerformClick();
                Assert.Equal(1, current());
                // its folder taken away: Regenerate leaves it be
                Directory.Move(made, made + "_gone");
                click(f, "buttonBegin_Click");
                // Begin finds no folder and leaves its caption as "Regenerate".
                Assert.Equal("Regenerate", C<Button>(f, "buttonBegin").Text);
                Directory.Move(made + "_gone", made);
            }
            finally { TestEnv.CloseMainWindow(f); }
        }
    }
}
