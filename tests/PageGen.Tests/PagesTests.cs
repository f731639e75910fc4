/*
 * Tests of the album page beyond the picture grid: map and per-picture links, video players,
 * sub-album links, slideshows, likes and comments, page options and look controls. Each test
 * writes JPEGs with TestEnv.Jpeg, some with coordinates, opens a window through album(), changes a
 * control and reads back index.html or slideshow.html. In most tests setting Checked or
 * SelectedIndex is enough to rewrite the page, with no Begin click. Text boxes are committed
 * through their key handlers. drop takes any data format, so text links go through the same
 * handler as folders.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace PageGen.Tests
{
    /// <summary>Issue [C]: the rest of the album page (one test per job).</summary>
    public class PagesTests
    {
        static void drop(Form1 f, string format, object data)
        {
            // Format and data are free: DataFormats.Text with a URL string, or FileDrop with an
            // array of paths.
            TestEnv.Call(f, "panel_Out_DragDrop", f, new DragEventArgs(new DataObject(format, data), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        /// <summary>A window with dir (holding the given pictures) dropped on it.</summary>
        static Form1 album(string cfg, string dir, params string[] pictures)
        {
            // The pictures exist before the window opens and the folder is dropped, so they are
            // part of the first pass.
            foreach (string p in pictures) TestEnv.Jpeg(Path.Combine(dir, p));
            Form1 f = TestEnv.OpenMainWindow(cfg);
            drop(f, DataFormats.FileDrop, new[] { dir });
            return f;
        }

        static T C<T>(Form1 f, string name) { return TestEnv.Get<T>(f, name); }

        /// <summary>
        /// Defaults to index.html. The slideshow tests pass "slideshow.html".
        /// </summary>
        static string page(string dir, string file = "index.html") { return File.ReadAllText(Path.Combine(dir, file)); }

        /// <summary>
        /// Counts occurrences that don't overlap: the length removed by deleting every match,
        /// divided by the match length. For example, removing "ab" from "abab" takes 4 characters,
        /// and 4 / 2 = 2.
        /// </summary>
        static int count(string text, string part) { return (text.Length - text.Replace(part, "").Length) / part.Length; }

        [Fact]
        public void Job1_two_gps_pictures_with_map_on_show_both_markers_and_centre_on_a_chosen_point()
        {
            string cfg = TestEnv.FreshConfig(), dir = TestEnv.TempDir();
            TestEnv.Jpeg(Path.Combine(dir, "a.jpg"), 10.5, 20.25);
            TestEnv.Jpeg(Path.Combine(dir, "b.jpg"), 11.75, 21.5);
            Form1 f = album(cfg, dir);
            try
            {
                C<CheckBox>(f, "checkBoxMap").Checked = true;
                string p = page(dir);
                Assert.Contains("staticmap?", p);
                // The markers are labelled A and B in picture order, each with its picture's
                // coordinates.
                Assert.Contains("&markers=|label:A|10.5,20.25", p);
                Assert.Contains("&markers=|label:B|11.75,21.5", p);
                ComboBox center = C<ComboBox>(f, "comboBoxMapCenter");
                // The first two entries of the centre box are not pictures. Point A is at index 2.
                Assert.Equal(new object[] { "Point A", "Point B" }, new object[] { center.Items[2], center.Items[3] });
                center.SelectedIndex = 3;
                // Index 3 is Point B, so the map is centred on b.jpg's coordinates.
                Assert.Contains("center=11.75,21.5&", page(dir));
                // another album's map is not carried back when this one is opened again and changed
                string other = TestEnv.TempDir();
                TestEnv.Jpeg(Path.Combine(other, "c.jpg"), 30.5, 40.5);
                drop(f, DataFormats.FileDrop, new[] { other });
                drop(f, DataFormats.FileDrop, new[] { dir });
                // Reopening the first album and changing an unrelated box rewrites its page. The
                // markers must be its own, with nothing from c.jpg.
                C<CheckBox>(f, "checkBoxDownload").Checked = true;
                Assert.Contains("&markers=|label:A|10.5,20.25", page(dir));
                Assert.DoesNotContain("30.5,40.5", page(dir));
            }
            finally { TestEnv.CloseMainWindow(f); }
        }

        [Fact]
        public void Job2_placemark_download_and_thumbtack_come_and_go_with_their_boxes()
        {
            string cfg = TestEnv.FreshConfig(), dir = TestEnv.TempDir();
            TestEnv.Jpeg(Path.Combine(dir, "a.jpg"), 10.5, 20.25);
            TestEnv.Jpeg(Path.Combine(dir, "b.jpg"), 11.75, 21.5);
            Form1 f = album(cfg, dir);
            try
            {
                string[] boxes = { "checkBoxPlacemark", "checkBoxDownload", "checkBoxThumbtacks" };
                foreach (string b in boxes) C<CheckBox>(f, b).Checked = true;
                string p = page(dir);
                // Each picture gets a map link with its own coordinates at zoom 15, opened in a
                // new tab.
                Assert.Contains("<a href=\"https://www.google.com/maps?q=10.5,20.25&z=15\" target=\"_blank\"><img src=\"graphics/map.png\"", p);
                // The download link points at the original file in the folder root, not at the
                // medium copy.
                Assert.Contains("<a href=\"b.jpg\" download><img src=\"graphics/download.png\"", p);
                // Two pictures give two of each part.
                Assert.Equal(new[] { 2, 2, 2 }, new[] { count(p, "graphics/map.png"), count(p, "graphics/download.png"), count(p, "class=\"thumbtack\"") });
                Assert.Contains(".thumbtack { position:absolute;", p);
                foreach (string b in boxes) C<CheckBox>(f, b).Checked = false;
                p = page(dir);
                // Unchecking the three boxes takes every one of these parts out again.
                Assert.Equal(new[] { 0, 0, 0 }, new[] { count(p, "graphics/map.png"), count(p, "graphics/download.png"), count(p, "class=\"thumbtack\"") });
            }
            finally { TestEnv.CloseMainWindow(f); }
        }

        [Fact]
        public void Job3_dropped_link_and_csv_give_three_players_and_the_video_editor_changes_them()
        {
            string cfg = TestEnv.FreshConfig(), dir = TestEnv.TempDir(), csv = Path.Combine(TestEnv.TempDir(), "videos.csv");
            // Lines are name,URL. The playlist URL has no video id and gives no player, so the
            // dropped link plus two lines make three.
            File.WriteAllText(csv, "Song,https://www.youtube.com/watch?v=BBB222\r\nList,https://www.youtube.com/playlist\r\nTalk,https://www.youtube.com/watch?v=CCC333&t=7\r\n");
            Form1 f = album(cfg, dir, "a.jpg");
            try
            {
                // A short link with a time: the id is taken before the '?', and the embed below
                // carries only ?rel=0.
                drop(f, DataFormats.Text, "https://youtu.be/AAA111?t=5");
                drop(f, DataFormats.FileDrop, new[] { csv });
                Assert.Equal("3 videos", C<Label>(f, "labelVideoCount").Text);
                string p = page(dir);
                foreach (string id in new[] { "AAA111", "BBB222", "CCC333" })
                    Assert.Contains("src=\"https://www.youtube.com/embed/" + id + "?rel=0\"", p);
                Assert.Equal(3, count(p, "<iframe"));

                TestEnv.Call(f, "comboBoxVideos_DropDown", f, EventArgs.Empty);
                // lines typed into the editor end in '\n' alone under Mono
                C<TextBox>(f, "textBoxVideos").Text = "DDD444, 560 x 315\nNote, a box";
                // Escape on key up commits the editor, and ClosingErrorBoxes must report false.
                Assert.False(TestEnv.ClosingErrorBoxes(() => TestEnv.Call(f, "textBoxVideos_KeyUp", f, new KeyEventArgs(Keys.Escape))));
                p = page(dir);
                Assert.Equal(1, count(p, "<iframe"));
                Assert.Contains("Note, a box\n<br>", p);
                Assert.Equal("1 videos", C<Label>(f, "labelVideoCount").Text);
                // The size is split at 'x' with its spaces kept: " 560 x 315" gives " 560 " and "
                // 315".
                Assert.Contains("<iframe width=\" 560 \" height=\" 315\" src=\"https://www.youtube.com/embed/DDD444?rel=0\"", p);
            }
            finally { TestEnv.CloseMainWindow(f); }
        }

        [Fact]
        public void Job4_empty_folder_then_video_links_is_a_video_only_page()
        {
            string cfg = TestEnv.FreshConfig(), dir = TestEnv.TempDir();
            // No pictures are passed, so the dropped folder is empty.
            Form1 f = album(cfg, dir);
            try
            {
                drop(f, DataFormats.Text, "https://www.youtube.com/watch?v=AAA111");
                // The extra &list=x does not change the id, which is still BBB222.
                drop(f, DataFormats.Text, "https://www.youtube.com/watch?v=BBB222&list=x");
                Assert.True(TestEnv.Get<bool>(typeof(Form1), "videos_only"));
                Assert.Equal("Drag more Youtube videos here...", C<Label>(f, "label7").Text);
                string p = page(dir);
                Assert.Equal(2, count(p, "<iframe"));
                Assert.DoesNotContain("small/", p);
                // The static flag is cleared by hand. Opening the folder again still gives the
                // video prompt, so the mode comes back from the folder.
                TestEnv.Set(typeof(Form1), "videos_only", false);
                drop(f, DataFormats.FileDrop, new[] { dir });   // opened again: still video-only
                Assert.Equal("Drag more Youtube videos here...", C<Label>(f, "label7").Text);
                TestEnv.CloseMainWindow(f);
                // A new window on the same config opens that folder at start, with its two videos
                // counted.
                f = TestEnv.OpenMainWindow(cfg);   // the next start opens it with its videos counted
                Assert.Equal("2 videos", C<Label>(f, "labelVideoCount").Text);
                string photos = TestEnv.TempDir();
                TestEnv.Jpeg(Path.Combine(photos, "a.jpg"));
                drop(f, DataFormats.FileDrop, new[] { photos });
                Assert.Equal("0 videos", C<Label>(f, "labelVideoCount").Text);
                // Going back from a photo album to the video-only folder clears the picture, the
                // EXIF label and the Forward button.
                drop(f, DataFormats.FileDrop, new[] { dir });   // the photo album's picture goes
                Assert.Null(C<PictureBox>(f, "pictureBox1").Image);
                Assert.Equal("", C<Label>(f, "labelExif").Text);
                Assert.False(C<Button>(f, "buttonForward").Visible);
            }
            finally { TestEnv.CloseMainWindow(f); }
        }

        [Fact]
        public void Job5_picture_named_like_a_sub_folder_links_to_its_page_with_the_title_caption()
        {
            string cfg = TestEnv.FreshConfig(), dir = TestEnv.TempDir();
            // A sub-folder named like a picture, without the extension.
            Directory.CreateDirectory(Path.Combine(dir, "Trip"));
            Form1 f = album(cfg, dir, "Trip.jpg", "other.jpg");
            try
            {
                string p = page(dir);
                Assert.Contains("<a href=\"Trip/index.html\">", p);
                // Trip.jpg links to the sub-folder's page exactly once. Its caption is the name
                // without the extension, in the title font.
                Assert.Equal(1, count(p, "Trip/index.html"));
                Assert.Contains("face=\"Fredericka the Great\"", p);
                Assert.Contains(">Trip</font>", p);
            }
            finally { TestEnv.CloseMainWindow(f); }
        }

        [Fact]
        public void Job6_slideshow_modes_write_their_header_delay_and_one_slide_per_included_picture()
        {
            string cfg = TestEnv.FreshConfig(), dir = TestEnv.TempDir();
            // The exclusions file is written before the drop, so c.jpg is excluded from the start
            // and two of the three pictures take part.
            File.WriteAllText(Path.Combine(dir, "PPG_exclusions.txt"), "c.jpg\n");
            Form1 f = album(cfg, dir, "a.jpg", "b.jpg", "c.jpg");
            try
            {
                // The seconds are set before the box is checked, so the first write uses them: 5
                // seconds gives data-delay 5000 ms.
                C<TextBox>(f, "textBoxSlideshowSeconds").Text = "5";
                C<CheckBox>(f, "checkBoxSlideshow").Checked = true;
                Assert.Contains("<a class=\"slideshow_link\" href=\"slideshow.html\">", page(dir));
                string s = page(dir, "slideshow.html");
                Assert.Contains("graphics/sss.min.js", s);
                Assert.Contains("<div class=\"sss\" data-delay=\"5000\">", s);
                // Two slides, and none for the excluded c.jpg.
                Assert.Equal(new[] { 2, 0 }, new[] { count(s, "<figure><img src=\"medium/"), count(s, "medium/c.jpg") });

                // Mode 1 changes the script, the settings and the slide markup, and still has one
                // slide per included picture.
                C<ComboBox>(f, "comboBoxSlideshowMode").SelectedIndex = 1;
                s = page(dir, "slideshow.html");
                Assert.Contains("graphics/jssor.slider-27.1.0.min.js", s);
                Assert.Contains("$AutoPlay: 1, $Idle: 4000", s);
                Assert.Contains("data-u=\"thumbnavigator\"", s);
                Assert.Equal(2, count(s, "<img data-u=\"image\" src=\"medium/"));

                // Mode 2 keeps the first mode's markup and delay, with full-window slides.
                C<ComboBox>(f, "comboBoxSlideshowMode").SelectedIndex = 2;
                s = page(dir, "slideshow.html");
                Assert.Contains("height: 100vh", s);
                Assert.Contains("<div class=\"sss\" data-delay=\"5000\">", s);
                Assert.Equal(2, count(s, "<figure><img src=\"medium/"));
            }
            finally { TestEnv.CloseMainWindow(f); }
        }

        [Fact]
        public void Job7_likes_and_comments_include_support_and_mark_every_picture()
        {
            string cfg = TestEnv.FreshConfig(), dir = TestEnv.TempDir();
            Form1 f = album(cfg, dir, "a.jpg", "b.jpg");
            try
            {
                C<CheckBox>(f, "checkBoxLikes").Checked = true;
                C<CheckBox>(f, "checkBoxComments").Checked = true;
                string p = page(dir);
                // The page's first line is a PHP include, ahead of the doctype.
                Assert.StartsWith("<?php include 'graphics/support.php'; ?>\n<!DOCTYPE html>", p);
                Assert.Contains("<script src=\"graphics/ppg.js\"></script>", p);
                // The comment colour is the combo box's text, written into the style rule.
                Assert.Contains(".ccolor { color: " + C<ComboBox>(f, "comboBoxCommentColor").Text + "; }", p);
                foreach (string id in new[] { "a.jpg", "b.jpg" })
                {
                    // The click, like and comment parts are keyed by the picture's file name.
                    Assert.Contains("<div class=\"click-trigger\" data-click-id=\"" + id + "\">", p);
                    Assert.Contains("<?php echo get_like_count('" + id + "'); ?>", p);
                    Assert.Contains("<form action=\"graphics/comment.php\" method=\"POST\" name=\"" + id + "\"", p);
                    Assert.Contains("display_commentfile('graphics/comments/" + id + ".txt',true,'')", p);
                }
                Assert.Contains(".tooltip:hover .tooltiptext { visibility:visible; }", p);
                // type 1: the pictures show no comments, as the videos (ExpandVideoIDs)
                C<ComboBox>(f, "comboBoxCommentType").SelectedIndex = 1;
                Assert.DoesNotContain("display_commentfile", page(dir));
            }
            finally { TestEnv.CloseMainWindow(f); }
        }

        [Fact]
        public void Job8_private_translate_back_audio_and_subscribe_show_when_on()
        {
            string cfg = TestEnv.FreshConfig(), dir = TestEnv.TempDir();
            Form1 f = album(cfg, dir, "a.jpg");
            try
            {
                // Only the file's presence in graphics matters here. The drop has already made
                // that folder.
                File.WriteAllBytes(Path.Combine(dir, "graphics", "background.mp3"), new byte[16]);
                string p = page(dir);
                foreach (string part in new[] { "robots", "google_translate_element", "../index.html", "<audio", "graphics/notifier.php" })
                    Assert.DoesNotContain(part, p);
                C<CheckBox>(f, "checkBoxPrivate").Checked = true;
                // The private box needs its Click handler as well as Checked, while the others
                // rewrite the page on Checked alone.
                TestEnv.Call(f, "checkBoxPrivate_Click", f, EventArgs.Empty);
                C<CheckBox>(f, "checkBoxTranslate").Checked = true;
                C<CheckBox>(f, "checkBoxBackButton").Checked = true;
                C<CheckBox>(f, "checkBoxAudio").Checked = true;
                C<CheckBox>(f, "checkBoxSubscribed").Checked = true;
                p = page(dir);
                Assert.Contains("<meta name=\"robots\" content=\"noindex, nofollow\">", p);
                Assert.Contains("new google.translate.TranslateElement(", p);
                Assert.Contains("<a class=\"back_button\" href=\"../index.html\">", p);
                Assert.Contains("<audio autoplay loop><source src=\"graphics/background.mp3\"", p);
                Assert.Contains("<form class=\"subscribe\" action=\"graphics/notifier.php\" method=\"POST\"><input type=\"email\" name=\"email\"", p);
                // an album without its own settings or music: no Audio box
                string other = TestEnv.TempDir();
                TestEnv.Jpeg(Path.Combine(other, "b.jpg"));
                // The other album has no settings or music of its own, so the Audio box is neither
                // shown nor left checked.
                drop(f, DataFormats.FileDrop, new[] { other });
                Assert.False(C<CheckBox>(f, "checkBoxAudio").Visible || C<CheckBox>(f, "checkBoxAudio").Checked);
            }
            finally { TestEnv.CloseMainWindow(f); }
        }

        [Fact]
        public void Look_controls_show_what_depends_on_them_mark_the_theme_and_write_border_and_caption_place()
        {
            string cfg = TestEnv.FreshConfig(), dir = TestEnv.TempDir();
            Form1 f = album(cfg, dir, "a.jpg");
            try
            {
                // Opens the theme controls before the look combo boxes are changed.
                TestEnv.Call(f, "buttonThemeConfig_Click", f, EventArgs.Empty);
                ComboBox background = C<ComboBox>(f, "comboBoxBackground"), border = C<ComboBox>(f, "comboBoxBorder");
                background.SelectedIndex = background.Items.IndexOf("Paper");
                // With "Paper" the colour choice is disabled. An animated background enables it
                // and shows the gradient slider.
                Assert.False(C<ComboBox>(f, "comboBoxBackgroundColor").Enabled);
                background.SelectedIndex = background.Items.IndexOf("Water - anim");
                Assert.True(C<ComboBox>(f, "comboBoxBackgroundColor").Enabled);
                Assert.True(C<TrackBar>(f, "trackBarBackgroundGradient").Visible);
                // The "*" after the theme name shows the theme was changed from its stored form.
                Assert.Equal("Default*", C<ComboBox>(f, "comboBoxTheme").Text);

                C<CheckBox>(f, "checkBoxRazzleDazzle").Checked = true;
                C<ComboBox>(f, "comboBoxCaptionType2").SelectedIndex = 1;   // the file name
                C<CheckBox>(f, "checkBoxCaptionEnable").Checked = true;
                foreach (string box in new[] { "checkBoxLikes", "checkBoxDownload", "checkBoxComments" })
                    C<CheckBox>(f, box).Checked = true;
                C<ComboBox>(f, "comboBoxCaptionOrientation").SelectedIndex = 2;
                border.SelectedIndex = border.Items.IndexOf("Dotted");
                // Each border choice is written as the matching CSS border style.
                Assert.Contains("px dotted ", page(dir));
                border.SelectedIndex = border.Items.IndexOf("Double");
                Assert.Contains("px double ", page(dir));
                // over the picture at its foot (100 high, under the polaroid's top mat), whatever the cell holds under it
                int mat = TestEnv.Get<int>(typeof(Form1), "border_size_pad");
                // The caption sits at mat + 100 - 5 px from the cell's top. If border_size_pad
                // were 10, that would read calc(100% - 105px).
                Assert.Contains("<div class=\"caption\" style=\"bottom:calc(100% - " + (mat + 100 - 5) + "px)\">", page(dir));
            }
            finally { TestEnv.CloseMainWindow(f); }
        }

        [Fact]
        public void Job9_bad_slideshow_seconds_reset_to_2_and_link_without_album_changes_nothing()
        {
            string cfg = TestEnv.FreshConfig(), dir = TestEnv.TempDir();
            Form1 f = album(cfg, dir, "a.jpg");
            try
            {
                C<CheckBox>(f, "checkBoxSlideshow").Checked = true;
                // Deleted so the assertion below can only pass if the KeyUp rewrote the slideshow.
                File.Delete(Path.Combine(dir, "slideshow.html"));
                C<TextBox>(f, "textBoxSlideshowSeconds").Text = "abc";
                TestEnv.Call(f, "textBoxSlideshowSeconds_KeyUp", f, new KeyEventArgs(Keys.Return));
                // "abc" is not a number, so on Return the box is reset to 2 and the delay becomes
                // 2000 ms.
                Assert.Equal("2", C<TextBox>(f, "textBoxSlideshowSeconds").Text);
                Assert.Contains("<div class=\"sss\" data-delay=\"2000\">", page(dir, "slideshow.html"));
            }
            finally { TestEnv.CloseMainWindow(f); }

            // A fresh config and no album dropped: the link must change no state at all.
            Form1 g = TestEnv.OpenMainWindow(TestEnv.FreshConfig());
            try
            {
                string before = C<Label>(g, "labelVideoCount").Text;
                drop(g, DataFormats.Text, "https://www.youtube.com/watch?v=AAA111");
                Assert.Equal("", C<ComboBox>(g, "comboBoxVideos").Text);
                Assert.Equal(before, C<Label>(g, "labelVideoCount").Text);
                // The status bar asks for a folder instead.
                Assert.Equal("Drag a folder here first...", C<StatusBar>(g, "statusBar1").Text);
            }
            finally { TestEnv.CloseMainWindow(g); }
        }

        [Fact]
        public void Dropped_image_url_is_downloaded_into_the_album_folder()
        {
            string cfg = TestEnv.FreshConfig(), dir = TestEnv.TempDir(), src = Path.Combine(TestEnv.TempDir(), "new pic.jpg");
            TestEnv.Jpeg(src);
            Form1 f = album(cfg, dir, "a.jpg");
            try
            {
                // A file URI stands in for an image URL. AbsoluteUri encodes the space as %20, and
                // the copy is saved under the decoded name "new pic.jpg".
                drop(f, DataFormats.Text, new Uri(src).AbsoluteUri);
                Assert.Equal(File.ReadAllBytes(src), File.ReadAllBytes(Path.Combine(dir, "new pic.jpg")));
                // An image link is not taken as a video, so the video box stays empty.
                Assert.Equal("", C<ComboBox>(f, "comboBoxVideos").Text);
            }
            finally { TestEnv.CloseMainWindow(f); }
        }
    }
}
