/*
 * Tests that Form1 keeps its state from one instance to the next through the config folder that
 * TestEnv.FreshConfig resets. Settings saved by "done" come back in a second Form1, and a theme
 * pick fills in the look controls. The album log is also merged with ftp_log.txt, and backgrounds
 * are matched by name or by an old number. Each test reaches private controls, fields and methods
 * by name through TestEnv, so renaming a member in Form1 breaks these tests only when they run.
 * Members such as target and thumbnail_scale_factor are read and set on the type, not on a form
 * instance.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace PageGen.Tests
{
    /// <summary>Issue [A] jobs 2, 5, 6, 7: settings and window place, theme change, album log, backgrounds.</summary>
    public class PersistTests
    {
        /// <summary>
        /// Shorthand for fetching a form's control or field by its member name through TestEnv.
        /// </summary>
        static T C<T>(Form1 f, string name) { return TestEnv.Get<T>(f, name); }

        [Fact]
        public void Settings_and_window_place_come_back_in_a_second_Form1()
        {
            TestEnv.FreshConfig();
            string album = TestEnv.TempDir();
            Form1 f = new Form1();
            TestEnv.Set(typeof(Form1), "target", album);
            // Index 6 is checked below through its shown text, "Rustic", so reordering the theme
            // list changes the index this needs.
            C<ComboBox>(f, "comboBoxTheme").SelectedIndex = 6;
            ComboBox bg = C<ComboBox>(f, "comboBoxBackground");
            // Looked up by its text so the test does not depend on where "Wood 2" sits in the
            // list.
            bg.SelectedIndex = bg.Items.IndexOf("Wood 2");
            C<CheckBox>(f, "checkBoxSlideshow").Checked = true;
            C<TextBox>(f, "textBoxTitle").Text = "Trip";
            C<ComboBox>(f, "comboBoxDescription").Text = "Day one\nDay two";   // as Mono's text box ends a line
            C<ComboBox>(f, "comboBoxVideos").Text = "abc12, 400 x 250";
            TestEnv.Set(typeof(Form1), "thumbnail_scale_factor", 0.7);
            f.Location = new Point(123, 45);
            // Opening the album log creates albumlogform, and its height is expected back as
            // history_form_height in the next form.
            TestEnv.Call(f, "buttonAlbumLog_Click", null, EventArgs.Empty);
            C<AlbumLog>(f, "albumlogform").Height = 500;   // the log is still open at Close
            // Calling done twice is part of the check: every assert below must still hold after
            // the second call.
            TestEnv.Call(f, "done");
            TestEnv.Call(f, "done");

            // The second form reads what done saved from the same config folder.
            Form1 g = new Form1();
            Assert.Equal(album, TestEnv.Get<string>(typeof(Form1), "target"));
            Assert.Equal("Rustic", C<ComboBox>(g, "comboBoxTheme").Text);
            Assert.Equal("Wood 2", C<ComboBox>(g, "comboBoxBackground").Text);
            Assert.True(C<CheckBox>(g, "checkBoxSlideshow").Checked);
            Assert.Equal(0.7, TestEnv.Get<double>(typeof(Form1), "thumbnail_scale_factor"), 3);
            Assert.Equal(new Point(123, 45), g.Location);
            Assert.Equal(500, TestEnv.Get<int>(g, "history_form_height"));
            // The title belongs to the album, not to the app settings, so it stays empty until the
            // album's own settings file is read.
            Assert.Equal("", C<TextBox>(g, "textBoxTitle").Text);   // the title is the album's
            // Reads PPG_settings.txt from the album folder; the title, description and videos
            // below come back only through this call.
            TestEnv.Call(g, "retrieve_settings", album + "\\PPG_settings.txt", false);
            Assert.Equal("Trip", C<TextBox>(g, "textBoxTitle").Text);
            // The "\n" typed in comes back as "\r\n", so saving and reading turn bare line feeds
            // into CR LF.
            Assert.Equal("Day one\r\nDay two", C<ComboBox>(g, "comboBoxDescription").Text);
            Assert.Equal("abc12, 400 x 250", C<ComboBox>(g, "comboBoxVideos").Text);
        }

        [Fact]
        public void Theme_Love_sets_its_look_with_no_album_open()
        {
            TestEnv.FreshConfig();
            Form1 f = new Form1();
            // Index 5 is the theme this test calls Love, and each assert below is one of its fixed
            // settings.
            C<ComboBox>(f, "comboBoxTheme").SelectedIndex = 5;
            // mask_events is cleared before the handler is called directly, since the asserts need
            // the handler to apply the theme.
            TestEnv.Set(typeof(Form1), "mask_events", false);
            TestEnv.Call(f, "comboBoxTheme_SelectedIndexChanged", null, EventArgs.Empty);
            Assert.Equal("Hearts - anim", C<ComboBox>(f, "comboBoxBackground").Text);
            Assert.Equal(1, C<ComboBox>(f, "comboBoxThemeColor").SelectedIndex);
            Assert.Equal(6, C<ComboBox>(f, "comboBoxBorder").SelectedIndex);
            Assert.True(C<CheckBox>(f, "checkBoxThumbtacks").Checked);
            Assert.Equal(1, C<ComboBox>(f, "comboBoxThumbtackSelect").SelectedIndex);
            Assert.True(C<CheckBox>(f, "checkBoxRazzleDazzle").Checked);
        }

        [Fact]
        public void Album_log_lists_albums_newest_first_with_recovered_address()
        {
            string config = TestEnv.FreshConfig();
            string a1 = TestEnv.TempDir(), a2 = TestEnv.TempDir();
            Directory.CreateDirectory(Path.Combine(config, "PhotoPageGen"));
            // Two ftp_log entries for a1 with different dates and addresses, and none for a2, so
            // the log must choose the newer a1 line.
            File.WriteAllText(Path.Combine(config, "PhotoPageGen", "ftp_log.txt"),
                "1/1/2023 1:00:00 PM, " + Path.GetFileName(a1) + ", http://old.example/a1\r\n" +
                "2/2/2024 2:00:00 PM, " + Path.GetFileName(a1) + ", http://example.org/a1\r\n");
            Form1 f = new Form1();
            // Both folders are added to the album log in this order, so a2 becomes the newest
            // entry.
            TestEnv.Call(f, "update_album_log", a1);
            TestEnv.Call(f, "update_album_log", a2);

            // Deleting a1's folder leaves a log row whose folder is gone, which the clicks below
            // rely on.
            Directory.Delete(a1);
            Form1 g = new Form1();
            TestEnv.Call(g, "buttonAlbumLog_Click", null, EventArgs.Empty);
            ListView lv = C<AlbumLog>(g, "albumlogform").listView1;
            Assert.False(TestEnv.Get<bool>(lv, "updating"));   // Mono's ListView paints its headers only out of BeginUpdate
            Assert.Equal(2, lv.Items.Count);
            // Newest first: a2, logged last, is row 0, and column 5 holds its folder path.
            Assert.Equal(a2, lv.Items[0].SubItems[5].Text);
            // Address and date come from the 2024 line, not the 2023 one, so the later ftp_log
            // entry wins.
            Assert.Equal("http://example.org/a1", lv.Items[1].SubItems[8].Text);
            Assert.Equal("2/2/2024 2:00:00 PM", lv.Items[1].SubItems[7].Text);
            Rectangle cell = lv.Items[0].SubItems[5].Bounds;
            // Hovering over the folder cell of an album whose folder exists turns the cursor into
            // a hand.
            TestEnv.Call(g, "listView1_MouseMove", lv, new MouseEventArgs(MouseButtons.None, 0, cell.X + 2, cell.Y + 2, 0));
            Assert.Equal(Cursors.Hand, lv.Cursor);

            // the deleted album's name: the same answer as its folder, and nothing opened
            string target = TestEnv.Get<string>(typeof(Form1), "target");
            cell = lv.Items[1].SubItems[1].Bounds;
            // Clicking the name cell of the deleted album must raise an error box, which
            // ClosingErrorBoxes dismisses and reports as true.
            Assert.True(TestEnv.ClosingErrorBoxes(() => TestEnv.Call(g, "listView1_MouseUp", lv, new MouseEventArgs(MouseButtons.Left, 1, cell.X + 2, cell.Y + 2, 0))));
            // target is unchanged, so the click did not open the missing album.
            Assert.Equal(target, TestEnv.Get<string>(typeof(Form1), "target"));
            C<AlbumLog>(g, "albumlogform").Close();
        }

        [Fact]
        public void Background_is_found_by_name_and_old_numbers_are_mapped()
        {
            string config = TestEnv.FreshConfig();
            Form1 f = new Form1();
            ComboBox bg = C<ComboBox>(f, "comboBoxBackground");
            // A known name gives its list index; an unknown name gives 0 when the second argument
            // is true and -1 when it is false.
            Assert.Equal(bg.Items.IndexOf("Wood 2"), TestEnv.Call(f, "find_index_of_background_combobox_item", "Wood 2", true));
            Assert.Equal(0, TestEnv.Call(f, "find_index_of_background_combobox_item", "nothing", true));
            Assert.Equal(-1, TestEnv.Call(f, "find_index_of_background_combobox_item", "nothing", false));
            TestEnv.Call(f, "done");

            // an older settings.txt kept the background as a number (16 = wood)
            string file = Path.Combine(config, "PhotoPageGen", "settings.txt");
            string[] lines = File.ReadAllLines(file);
            // Index 4 of settings.txt holds the background, and writing "16" there stands for the
            // older numeric form, which must map to "Wood 1".
            lines[4] = "16";
            File.WriteAllLines(file, lines);
            Form1 g = new Form1();
            Assert.Equal("Wood 1", C<ComboBox>(g, "comboBoxBackground").Text);
        }
    }
}
