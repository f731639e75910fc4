/*
 * Tests the Publish window end to end against a local pyftpdlib FTP server, plus the Netlify,
 * Google Drive and OneDrive tabs that only take a pasted link. Open drops a one-picture album on
 * the main window. Window presses Publish and polls until the window, running on its own thread,
 * has a handle. Press fills the fields and clicks Publish through Invoke, then waits while
 * Publish.running is set, and Shut closes the window and waits for publishopen to drop to 0.
 * Results are checked in the served folder, ftp_log.txt, Form1's AlbumList and
 * published_website_url, and the status labels. Every wait has a time limit, so a hang ends in
 * failed asserts rather than a stuck test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PageGen.Tests
{
    public class PublishTests
    {
        // Debian's FTP server on a free port, user "u", password "p", serving dir
        static Process Ftp(string dir, out int port)
        {
            // Binds to loopback on the port StartServer fills in for {0}, allows writes with -w,
            // and serves dir as the root the upload checks read back.
            return TestEnv.StartServer("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p {0} -u u -P p -w -d " + dir, dir, out port);
        }

        /// <summary>The main window with the album folder "Trip" (one picture) dropped on it.</summary>
        static Form1 Open(string config, out string album)
        {
            album = Path.Combine(TestEnv.TempDir(), "Trip");
            Directory.CreateDirectory(album);
            // A single 48 x 32 PNG, so each size folder checked below should hold one a.png.
            using (Bitmap b = new Bitmap(48, 32)) b.Save(Path.Combine(album, "a.png"), ImageFormat.Png);
            Form1 f = TestEnv.OpenMainWindow(config);
            DataObject data = new DataObject(DataFormats.FileDrop, new[] { album });
            // Calls the drop handler directly with a FileDrop of the album folder, the same data a
            // dragged folder carries.
            TestEnv.Call(f, "panel_Out_DragDrop", f, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
            return f;
        }

        /// <summary>Publish button of the main window: the Publish window opens on its own thread;
        /// waits until its window is made (the button only waits for the flag set before it).</summary>
        static Publish Window(Form1 f)
        {
            // The button returns before the window is made, so the publish field is polled
            // afterwards.
            TestEnv.Call(f, "buttonPublish_Click", f, EventArgs.Empty);
            Publish p = null;
            Stopwatch w = Stopwatch.StartNew();
            while (((p = TestEnv.Get<Publish>(f, "publish")) == null || !p.IsHandleCreated) && w.ElapsedMilliseconds < 10000) Thread.Sleep(20);
            return p;
        }

        /// <summary>Closes the Publish window on its own thread and waits until its thread has let it go.</summary>
        static void Shut(Publish p)
        {
            // BeginInvoke posts Close to the window's own thread, where the window must be closed.
            if (p != null && p.IsHandleCreated) p.BeginInvoke((MethodInvoker)p.Close);
            // publishopen drops to 0 once the window's thread has let the window go, which is
            // checked for up to 10 s.
            Stopwatch w = Stopwatch.StartNew();
            while (TestEnv.Get<int>(typeof(Form1), "publishopen") != 0 && w.ElapsedMilliseconds < 10000) Thread.Sleep(20);
        }

        /// <summary>Fills tab 0 (or the given tab's link) on the window's thread, presses Publish, waits.</summary>
        static void Press(Publish p, int port, string password, int tab = 0, string link = "")
        {
            // Invoke runs this on the window's thread and returns once the click handler does; the
            // publishing goes on after that, hence the wait on running.
            p.Invoke((MethodInvoker)delegate
            {
                p.textBoxServer.Text = "127.0.0.1";
                p.textBoxPort.Text = port.ToString();
                p.textBoxUser.Text = "u";
                p.textBoxPassword.Text = password;
                p.textBoxWebAddress.Text = "http://example.test/";
                p.comboBoxFTPDirectory.Text = "albums";
                (tab == 1 ? p.textBoxLinkToShare : tab == 4 ? p.textBoxODAccount : p.textBoxLinkToShareBitBalloon).Text = link;
                p.tabControl1.SelectedIndex = tab;
                p.buttonPublish.PerformClick();
            });
            // Publishing gets up to 30 s.
            Stopwatch w = Stopwatch.StartNew();
            // a window on its own thread: no painting here meanwhile (two threads drawing at once corrupt libgdiplus' GLib lists)
            while (Publish.running && w.ElapsedMilliseconds < 30000)
                if (p.InvokeRequired) Thread.Sleep(20); else Application.DoEvents();
            // One more pass so that messages posted as publishing ended are handled before the
            // asserts.
            Application.DoEvents();
        }

        static void Close(Form1 f, Publish p)
        {
            Shut(p);
            TestEnv.CloseMainWindow(f);
        }

        static string Url(Form1 f) { return f.published_website_url; }

        [Fact]
        public void Job1_ftp_publish_uploads_the_site_shows_the_link_logs_it_and_keeps_the_server_settings()
        {
            string config = TestEnv.FreshConfig(), album, served = TestEnv.TempDir();
            int port;
            Process ftp = Ftp(served, out port);
            Form1 f = Open(config, out album);
            Publish p = Window(f);
            try
            {
                // Password "p" matches the server's user, so the upload should succeed.
                Press(p, port, "p");
                Assert.Equal("Done!", p.labelStatusPublish.Text);
                string site = Path.Combine(served, "albums", "Trip");
                foreach (string file in new[] { "index.html", "small/a.png", "medium/a.png", "graphics" })
                    Assert.True(File.Exists(Path.Combine(site, file)) || Directory.Exists(Path.Combine(site, file)), file);
                // The original picture and the album's settings file are not sent by default; the
                // next test sees a.png uploaded only after the download option is turned on.
                Assert.False(File.Exists(Path.Combine(site, "a.png")));
                Assert.False(File.Exists(Path.Combine(site, "PPG_settings.txt")));
                // Built from the web address, the FTP folder "albums", the album folder name and
                // index.html.
                string url = "http://example.test/albums/Trip/index.html";
                Assert.Equal(url, Url(f));
                LinkLabel link = TestEnv.Get<LinkLabel>(f, "linkLabelPublishedWebpage");
                Assert.True(link.Visible);
                Assert.Equal("Published webpage", link.Text);
                string log = File.ReadAllText(Path.Combine(config, "PhotoPageGen", "ftp_log.txt")).Trim();
                Assert.EndsWith(", Trip, " + url, log);
                // The date is the text before the first ", " in the log line, compared through
                // DateTime.Parse so that only the moment has to match, not the format.
                string date = log.Substring(0, log.IndexOf(", "));
                AlbumLogDescriptor entry = TestEnv.Get<List<AlbumLogDescriptor>>(f, "AlbumList").Find(a => a.AlbumDirectory == album);
                Assert.Equal(url, entry.PublishedURL);
                Assert.Equal(DateTime.Parse(date), DateTime.Parse(entry.LastPublished));

                Shut(p);
                p = Window(f);
                // Port, web address and FTP folder were kept from the first window and shown again
                // in the new one.
                Assert.Equal(port.ToString(), p.textBoxPort.Text);
                Assert.Equal("http://example.test/", p.textBoxWebAddress.Text);
                Assert.Equal("albums", p.comboBoxFTPDirectory.Text);

                // a restart: the log keeps the album's date, count and link, and the link shows;
                // then its folder moved away (and no ftp_log.txt to recover from): the log still
                // keeps date and link
                for (int run = 0; run < 2; run++)
                {
                    Close(f, p);
                    p = null;
                    if (run == 1)
                    {
                        // Moving the folder and deleting ftp_log.txt leaves the saved album log as
                        // the only source for the date and link.
                        Directory.Move(album, album + "-away");
                        File.Delete(Path.Combine(config, "PhotoPageGen", "ftp_log.txt"));
                    }
                    // Re-runs Form1's static constructor so its static fields start afresh, making
                    // the next main window behave like one opened after a restart.
                    typeof(Form1).TypeInitializer.Invoke(null, null);
                    f = TestEnv.OpenMainWindow(config);
                    entry = TestEnv.Get<List<AlbumLogDescriptor>>(f, "AlbumList").Find(a => a.AlbumDirectory == album);
                    // The first run still counts one image; after the folder has moved the count
                    // is 0, while the link stays the same in both runs.
                    Assert.Equal((url, 1 - run), (entry.PublishedURL, entry.images));
                    Assert.Equal(DateTime.Parse(date), DateTime.Parse(entry.LastPublished));
                    // The published link shows only while the album folder is still in place.
                    Assert.Equal(run == 0, TestEnv.Get<LinkLabel>(f, "linkLabelPublishedWebpage").Visible);
                }
            }
            finally { Close(f, p); ftp.Kill(); }
        }

        [Fact]
        public void Job2_a_change_after_publishing_shows_the_reminder_until_published_again()
        {
            string config = TestEnv.FreshConfig(), album, served = TestEnv.TempDir();
            int port;
            Process ftp = Ftp(served, out port);
            Form1 f = Open(config, out album);
            Publish p = Window(f);
            try
            {
                Press(p, port, "p");
                Button button = TestEnv.Get<Button>(f, "buttonPublish");
                // Kept to show that the button's image changes once the album differs from what
                // was published.
                Image published = button.BackgroundImage;
                Label what = TestEnv.Get<Label>(f, "labelWhatChanged");
                // Changing an option after publishing must name the change, swap the button image
                // and show pictureBox2 in the open Publish window.
                TestEnv.Get<CheckBox>(f, "checkBoxDownload").Checked = true;
                Assert.Equal("Download overlay changed", what.Text);
                Assert.True(published != button.BackgroundImage, "image");
                Assert.True(p.pictureBox2.Visible, "pb2");

                // Publishing again clears the change note and swaps the pictures back; with the
                // download option on, the original a.png is now sent too.
                Press(p, port, "p");
                Assert.Equal("Done!", p.labelStatusPublish.Text);
                Assert.Equal("", what.Text);
                Assert.True(p.pictureBox1.Visible && !p.pictureBox2.Visible);
                Assert.True(File.Exists(Path.Combine(served, "albums", "Trip", "a.png")), "original for download");
            }
            finally { Close(f, p); ftp.Kill(); }
        }

        [Fact]
        public void Job3_netlify_and_google_drive_tabs_take_the_pasted_link_as_the_published_address()
        {
            string config = TestEnv.FreshConfig(), album;
            Form1 f = Open(config, out album);
            Publish p = Window(f);
            try
            {
                // No server runs for the link tabs, so port 1 and the empty password are only
                // filler; tab 2 is shown as "To Netlify".
                Press(p, 1, "", 2, "https://trip.netlify.app");
                Assert.Equal("Done!", p.labelStatusPublish.Text);
                Assert.Equal("To Netlify", p.labelSubTitle.Text);
                Assert.Equal("https://trip.netlify.app", Url(f));
                // a second publish in the same window, on the Google Drive tab: kept as the window closes
                Press(p, 1, "", 1, "https://drive.example/gd/trip");
                // The Google Drive link becomes the published address only as the window closes,
                // so Url is checked after Shut.
                Shut(p);
                Assert.Equal("https://drive.example/gd/trip", Url(f));
                // the OneDrive tab, in the window opened again
                p = Window(f);
                Press(p, 1, "", 4, "https://onedrive.example/od/trip");
                Shut(p);
                Assert.Equal("https://onedrive.example/od/trip", Url(f));
            }
            finally { Close(f, p); }
        }

        [Fact]
        public void Job4_wrong_password_shows_the_refusal_and_records_nothing()
        {
            string config = TestEnv.FreshConfig(), album, served = TestEnv.TempDir();
            int port;
            Process ftp = Ftp(served, out port);
            Form1 f = Open(config, out album);
            Publish p = Window(f);
            try
            {
                Press(p, port, "wrong");
                // The server refuses the login, and the status starts with its 530 reply; no
                // address, log line or link is recorded.
                Assert.StartsWith("530", p.labelStatusPublish.Text);
                Assert.Equal("", Url(f));
                Assert.False(File.Exists(Path.Combine(config, "PhotoPageGen", "ftp_log.txt")));
                Assert.False(TestEnv.Get<LinkLabel>(f, "linkLabelPublishedWebpage").Visible);
            }
            finally { Close(f, p); ftp.Kill(); }
        }

        [Fact]
        public void Title_page_sends_its_sub_albums_and_videos_only_sends_the_page_and_graphics()
        {
            string config = TestEnv.FreshConfig(), served = TestEnv.TempDir(), album = Path.Combine(TestEnv.TempDir(), "Trip");
            // Builds an album tree of empty files: a title page, a sub-album Day1, and Other,
            // which belongs to no page.
            foreach (string file in new[] { "index.html", "small/a.png", "graphics/ppg.js", "Day1/index.html", "Day1/medium/b.png", "Other/x.txt" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(album, file)));
                File.WriteAllText(Path.Combine(album, file), "");
            }
            Directory.CreateDirectory(Path.Combine(config, "PhotoPageGen"));
            int port;
            Process ftp = Ftp(served, out port);
            // Publish is built without a main window, and the fields the main window would pass
            // are set by hand, with app_dir inside the fresh config folder.
            Publish p = new Publish();
            p.app_dir = Path.Combine(config, "PhotoPageGen");
            p.target = album;
            p.remote_dirname = "Trip";
            p.titlepage_enabled = true;
            // Shown on the test thread, so InvokeRequired is false in Press, and Press pumps
            // messages with DoEvents while it waits.
            p.Show();
            try
            {
                Press(p, port, "p");
                string site = Path.Combine(served, "albums", "Trip");
                Assert.True(File.Exists(Path.Combine(site, "Day1", "medium", "b.png")));
                // With the title page on, sub-album Day1 is sent with its files, but the unrelated
                // Other folder is not.
                Assert.False(Directory.Exists(Path.Combine(site, "Other")));

                p.remote_dirname = "Vids";
                // videos_only sends just index.html and graphics to the new folder, Vids, with no
                // picture folders and no sub-albums.
                p.videos_only = true;
                Press(p, port, "p");
                site = Path.Combine(served, "albums", "Vids");
                Assert.True(File.Exists(Path.Combine(site, "index.html")) && File.Exists(Path.Combine(site, "graphics", "ppg.js")));
                Assert.False(Directory.Exists(Path.Combine(site, "small")) || Directory.Exists(Path.Combine(site, "Day1")));
            }
            finally { p.Close(); ftp.Kill(); }
        }
    }
}
