/*
 * Tests for the settings dialog, for what its Defaults and Apply buttons do to an open album, and
 * for the about box. Some buttons open a dialog and do not return until it closes. For those, an
 * Application.Idle handler finds the visible dialog, presses its buttons and closes it, and the
 * handler is removed in finally so it cannot act in a later test.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Xunit;

namespace PageGen.Tests
{
    public class FormsTests
    {
        [Fact]
        public void Settings_dialog_writes_what_retrieve_overall_settings_reads()
        {
            string cfg = TestEnv.FreshConfig();
            Settings dialog = new Settings();
            // Loads a default descriptor so every control has a value before the fields below are
            // overwritten.
            dialog.load_settings(new SettingsDescriptor());
            // "wide" is not a number, and the width read back is 1200, so a bad width falls back
            // to 1200.
            TestEnv.Get<TextBox>(dialog, "textBoxSiteWidth").Text = "wide";
            TestEnv.Get<TextBox>(dialog, "textBoxMainImageWidth").Text = "1500";
            TestEnv.Get<TextBox>(dialog, "textBoxThumbnailHeight").Text = "200";
            TestEnv.Get<ComboBox>(dialog, "comboBoxLightBox").SelectedIndex = 1;
            dialog.checkBoxDisplayCaptionsOnLightbox.Checked = true;
            TestEnv.Get<TextBox>(dialog, "textBoxCopyright").Text = "(c) Me";
            TestEnv.Get<CheckBox>(dialog, "checkBoxUseDateTimeChecks").Checked = true;
            TestEnv.Get<TextBox>(dialog, "textBoxAdminName").Text = "boss";
            // get_settings writes the dialog's values to settings2.txt under the config, where
            // retrieve_overall_settings reads them.
            dialog.get_settings(new SettingsDescriptor());

            // GetUninitializedObject makes a Form1 without running its constructor, so no window
            // or controls exist. Only Settings is set before the read.
            Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
            form.Settings = new SettingsDescriptor();
            SettingsDescriptor s = form.retrieve_overall_settings(Path.Combine(cfg, "PhotoPageGen", "settings2.txt"));
            Assert.Equal(new object[] { 1200, 1500, 200, 1, true, "(c) Me", true, "boss" },
                new object[] { s.DefaultSiteWidth, s.MainImageWidth, s.DefaultThumbnailHeight, s.LightBox,
                    s.LightBoxDisplayCaptions, s.Copyright, s.UseDateTimeChecks, s.AdminName });
            // The admin name is also written on its own to Admin.txt.
            Assert.Equal("boss", File.ReadAllText(Path.Combine(cfg, "PhotoPageGen", "Admin.txt")));
        }

        [Fact]
        public void Settings_defaults_take_effect_only_on_Apply()
        {
            string cfg = TestEnv.FreshConfig(), dir = TestEnv.TempDir(), medium = Path.Combine(dir, "medium", "a.jpg");
            TestEnv.Jpeg(Path.Combine(dir, "a.jpg"));
            Form1 f = TestEnv.OpenMainWindow(cfg);
            Settings handled = null;
            bool apply = false;
            EventHandler idle = (sender, e) =>
            {
                Settings dialog = TestEnv.Get<Settings>(f, "settings_form");
                // handled makes sure each dialog is worked once, since Idle can fire many times
                // before Close takes effect.
                if (dialog != null && dialog != handled && dialog.Visible)
                {
                    handled = dialog;
                    dialog.buttonDefaults.PerformClick();
                    if (apply) dialog.buttonApply.PerformClick();
                    dialog.Close();
                }
            };
            Application.Idle += idle;
            try
            {
                TestEnv.Call(f, "panel_Out_DragDrop", f, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { dir }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                // Defaults, then closed: Regenerate still makes 300 wide copies
                TestEnv.Call(f, "buttonSettings_Click", f, EventArgs.Empty);
                TestEnv.Call(f, "buttonBegin_Click", f, EventArgs.Empty);
                using (Image m = Image.FromFile(medium)) Assert.Equal(300, m.Width);
                // Defaults, then Apply: the copies are made again at the default 2000
                apply = true;
                TestEnv.Call(f, "buttonSettings_Click", f, EventArgs.Empty);
                // With Apply the copies are made again at the default width of 2000, with no Begin
                // click.
                using (Image m = Image.FromFile(medium)) Assert.Equal(2000, m.Width);
            }
            finally { Application.Idle -= idle; TestEnv.CloseMainWindow(f); }
        }

        [Fact]
        public void About_box_opens_and_shows_version_and_build_date()
        {
            TestEnv.FreshConfig();
            // the link is given a program to open (no browser here): it leaves opened.txt
            string bin = TestEnv.TempDir(), link = Path.Combine(bin, "link"), opened = Path.Combine(bin, "opened.txt");
            // A shell script stands in for the program that opens links: running it writes
            // opened.txt.
            File.WriteAllText(link, "#!/bin/sh\necho link > " + opened + "\n");
            // The script needs its execute bit before it can run.
            Process.Start("chmod", "+x " + link).WaitForExit();
            Form1 form = new Form1();
            string version = null, date = null;
            EventHandler idle = (sender, e) =>
            {
                About about = TestEnv.Get<About>(form, "about");
                if (about != null && about.Visible)
                {
                    version = about.labelVersion.Text;
                    date = about.labelBuildDate.Text;
                    about.linkLabel1.Text = link;
                    // OnLinkClicked on the label raises its LinkClicked event, as a click on the
                    // first link would.
                    TestEnv.Call(about.linkLabel1, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(about.linkLabel1.Links[0]));
                    about.Close();
                }
            };
            Application.Idle += idle;
            try { TestEnv.Call(form, "buttonAbout_Click", form, EventArgs.Empty); }
            finally { Application.Idle -= idle; form.Dispose(); }
            Assert.Equal("7.3", version);
            // The build date is the assembly file's last write time, in DateTime.ToString's
            // default format.
            Assert.Equal(File.GetLastWriteTime(typeof(Form1).Assembly.Location).ToString(), date);
            // The link's program starts on its own, so the test waits up to 100 x 50 ms = 5
            // seconds for its file.
            for (int i = 0; i < 100 && !File.Exists(opened); i++) System.Threading.Thread.Sleep(50);
            Assert.True(File.Exists(opened));
        }
    }
}
