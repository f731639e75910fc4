/*
 * Builds a Video blog site from an empty folder with admin ann, then checks the generated files
 * and drives the page's PHP scripts through PHP's built-in server. build_site sets the admin in
 * the Settings dialog, switches Form1 to Video blog mode through its private members and drops the
 * folder on it as a drag and drop would. Server runs php on a free port, and Req returns the
 * status code and body of each request. The served tests add, edit and delete videos as ann and
 * check what the visitor bob sees and what the non-admin calls get.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace PageGen.Tests
{
    public class VblogTests
    {
        // Admin "ann" (Admin.txt in the settings folder), mode Video blog, an empty folder dropped.
        static string build_site()
        {
            TestEnv.FreshConfig();
            // The dialog is never shown: its text box is filled and get_settings is called, and
            // the using block then disposes it.
            using (Settings s = new Settings())
            {
                TestEnv.Get<TextBox>(s, "textBoxAdminName").Text = "ann";
                s.get_settings(new SettingsDescriptor());
            }
            string dir = TestEnv.TempDir();
            using (Form1 f = new Form1())
            {
                f.Settings.LightBox = 2;   // PhotoSwipe, which a page without pictures leaves out
                // the mode switch without initialize_mode's MessageBox
                TestEnv.Set(f, "mask_events", true);
                TestEnv.Get<ComboBox>(f, "comboBoxMode").SelectedIndex = 1;
                TestEnv.Set(f, "vblog_mode", true);
                TestEnv.Call(f, "disable_controls_for_vblog");
                TestEnv.Set(f, "mask_events", false);
                // The drop is the folder itself as a FileDrop list, passed straight to the panel's
                // DragDrop handler with the form as sender.
                DataObject data = new DataObject(DataFormats.FileDrop, new string[] { dir });
                TestEnv.Call(f, "panel_Out_DragDrop", f, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                TestEnv.Call(f, "browser_close");   // the preview: browseropen is static
            }
            return dir;
        }

        [Fact]
        public void Empty_folder_dropped_in_video_blog_mode_becomes_the_php_page_with_its_files()
        {
            string dir = build_site();
            string page = File.ReadAllText(Path.Combine(dir, "index.html"));
            Assert.Contains("graphics/support.php", page);
            Assert.Contains("graphics/dnd_openpage.php", page);
            Assert.DoesNotContain("photoswipe", page);
            foreach (string s in new[] { "dnd.css", "dnd.js", "dnd.php", "dnd_openpage.php", "settings_write.php", "Admin.txt",
                "support.php", "likes.php", "comment.php", "login.php", "getAdmin.php", "ppg.js" })
                Assert.True(File.Exists(Path.Combine(dir, "graphics", s)), s);
        }

        // php -S on the site folder, with the site's router
        sealed class Server : IDisposable
        {
            Process php;
            public int port;
            public Server(string dir)
            {
                php = TestEnv.StartServer("php", "-S 127.0.0.1:{0} graphics/router.php", dir, out port);
            }
            // status and body; form != null posts it
            public string Req(string path, string user, string form = null)
            {
                // Every request carries the ppg_user cookie, so an empty user sends the cookie
                // with no name rather than no cookie.
                HttpWebRequest r = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + port + path);
                r.Headers.Add("Cookie", "ppg_user=" + user);
                if (form != null)
                {
                    r.Method = "POST";
                    r.ContentType = "application/x-www-form-urlencoded";
                    byte[] b = Encoding.UTF8.GetBytes(form);
                    using (Stream s = r.GetRequestStream()) s.Write(b, 0, b.Length);
                }
                // GetResponse throws WebException for 4xx and 5xx answers. The filter takes its
                // Response, so the error status and body are returned like a success, and only
                // failures with no response propagate.
                HttpWebResponse resp;
                try { resp = (HttpWebResponse)r.GetResponse(); }
                catch (WebException e) when (e.Response != null) { resp = (HttpWebResponse)e.Response; }
                using (resp)
                using (StreamReader sr = new StreamReader(resp.GetResponseStream()))
                    return (int)resp.StatusCode + " " + sr.ReadToEnd();
            }
            public void Dispose() { php.Kill(); php.WaitForExit(); }
        }

        /// <summary>
        /// Video ids put into the YouTube links; the page is searched for them in embed URLs.
        /// </summary>
        const string A = "AAAAAAAAAA1", B = "BBBBBBBBBB2";

        [Fact]
        public void Admin_adds_edits_and_deletes_videos_on_the_served_page()
        {
            using (Server s = new Server(build_site()))
            {
                // the empty blog signs its admin in from the page; the like help shows on hover
                string empty = s.Req("/", "");
                Assert.Contains("src=\"graphics/signinicon.png\" width=\"20\" title=\"sign in\" onclick=\"isuserloggedin('check').then(function () { location.reload(); })\"", empty);
                Assert.Contains(".tooltip:hover .tooltiptext { visibility:visible; }", empty);
                Assert.DoesNotContain("dnd.js", empty);
                // Both the watch?v= form with an extra t parameter and the short youtu.be form
                // must answer 200 and end up as youtube.com/embed/ links for their ids. The link
                // is URL-escaped because the watch URL holds & and =.
                Assert.StartsWith("200", s.Req("/graphics/dnd.php", "ann", "link=" + Uri.EscapeDataString("https://www.youtube.com/watch?v=" + A + "&t=5")));
                Assert.StartsWith("200", s.Req("/graphics/dnd.php", "ann", "link=" + Uri.EscapeDataString("https://youtu.be/" + B)));
                string page = s.Req("/", "ann");
                Assert.Contains("youtube.com/embed/" + A, page);
                Assert.Contains("youtube.com/embed/" + B, page);
                Assert.Contains("graphics/dnd.js", page);
                // The %27 in the title posts an apostrophe, which the page must show HTML-encoded
                // as &#039;.
                s.Req("/graphics/settings_write.php", "ann", "title=Ann%27s+trips");
                s.Req("/graphics/settings_write.php", "ann", "id=" + A + "&caption=At+the+lake");
                page = s.Req("/", "ann");
                Assert.Contains("Ann&#039;s trips</h1>", page);
                Assert.Contains("At the lake</div>", page);
                // Deleting by id removes only that video: A's embed goes and B's stays.
                s.Req("/graphics/dnd.php", "ann", "delete=" + A);
                page = s.Req("/", "ann");
                Assert.DoesNotContain("embed/" + A, page);
                Assert.Contains("embed/" + B, page);
            }
        }

        [Fact]
        public void Visitor_sees_the_videos_without_admin_controls()
        {
            using (Server s = new Server(build_site()))
            {
                // The link is sent unescaped here; it holds no & or = that could split the form.
                s.Req("/graphics/dnd.php", "ann", "link=https://youtu.be/" + A);
                string page = s.Req("/", "bob");
                Assert.Contains("embed/" + A, page);
                Assert.DoesNotContain("dnd.js", page);
                Assert.DoesNotContain("dnd.css", page);
            }
        }

        [Fact]
        public void Non_youtube_links_and_non_admins_change_nothing()
        {
            using (Server s = new Server(build_site()))
            {
                // ann is refused with 400 for a link that is not YouTube, and bob is refused with
                // 403 on both scripts. Afterwards the page has no embed and no posted title.
                Assert.StartsWith("400", s.Req("/graphics/dnd.php", "ann", "link=https://vimeo.com/123456789"));
                Assert.StartsWith("403", s.Req("/graphics/dnd.php", "bob", "link=https://youtu.be/" + A));
                Assert.StartsWith("403", s.Req("/graphics/settings_write.php", "bob", "title=Hacked"));
                string page = s.Req("/", "ann");
                Assert.DoesNotContain("embed/", page);
                Assert.DoesNotContain("Hacked", page);
            }
        }
    }
}
