/*
 * Builds an album through Form1 with likes, comments, subscribe and slideshow switched on and
 * PhotoSwipe as the viewer, then checks the generated files and page. Two of the tests also serve
 * the folder with PHP's built-in server and drive likes.php, comment.php and notifier.php over
 * HTTP. Regenerated sets the form's private state through TestEnv, Serve starts php on a free
 * port, and Request sends one GET or form POST with the ppg_user cookie. Each test starts with
 * FreshConfig and a new temp folder, and the served tests kill the PHP process in finally.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace PageGen.Tests
{
	public class SiteTests
	{
		// PHP's own server on a free loopback port, serving dir through graphics/router.php.
		static Process Serve(string dir, out string url)
		{
			int port;
			Process p = TestEnv.StartServer("php", "-S 127.0.0.1:{0} graphics/router.php", dir, out port);
			url = "http://127.0.0.1:" + port + "/";
			return p;
		}

		/// <summary>
		/// Without form values this is a GET. Otherwise form is read as name, value pairs and
		/// posted as a urlencoded form, so an odd count throws IndexOutOfRangeException at form[i +
		/// 1]. The reply is decoded as UTF-8.
		/// </summary>
		static string Request(string url, string user, params string[] form)
		{
			using (WebClient c = new WebClient { Proxy = null })
			{
				// A null user sends no ppg_user cookie at all.
				if (user != null) c.Headers[HttpRequestHeader.Cookie] = "ppg_user=" + user;
				if (form.Length == 0) return c.DownloadString(url);
				NameValueCollection f = new NameValueCollection();
				for (int i = 0; i < form.Length; i += 2) f.Add(form[i], form[i + 1]);
				return Encoding.UTF8.GetString(c.UploadValues(url, f));
			}
		}

		// An album of two pictures regenerated with PhotoSwipe (LightBox 2), likes, comments,
		// subscribe and the slideshow in the given mode (0-based).
		static Form1 Regenerated(string dir, int slideshow_mode)
		{
			// Makes p0.jpg and p1.jpg, the pictures the served tests like and comment on by name.
			for (int i = 0; i < 2; i++)
				TestEnv.Jpeg(Path.Combine(dir, "p" + i + ".jpg"));
			Form1 f = new Form1();
			f.Settings.LightBox = 2;
			TestEnv.Set(f, "target", dir);
			TestEnv.Set(f, "mask_events", true);
			foreach (string c in new[] { "checkBoxLikes", "checkBoxComments", "checkBoxSubscribed", "checkBoxSlideshow" })
				TestEnv.Get<CheckBox>(f, c).Checked = true;
			TestEnv.Get<ComboBox>(f, "comboBoxSlideshowMode").SelectedIndex = slideshow_mode;
			TestEnv.Set(f, "mask_events", false);
			TestEnv.Call(f, "Regenerate", false, true, true);
			return f;
		}

		[Fact]
		public void Job1_regenerate_copies_every_file_the_options_use()
		{
			TestEnv.FreshConfig();
			string dir = TestEnv.TempDir();
			TestEnv.CloseMainWindow(Regenerated(dir, 1));
			// The paths are relative to the graphics folder, so ../.htaccess is checked in the
			// album folder itself.
			foreach (string name in ("map.png map2.png lightbox-plus-jquery.min.js notifier.php notifier_check_if_subscribed.php subscribed.png ppg.js support.php "
				+ "likes.php heart.png heart_red.png heart_green.png star.png funny.png champion.png wtf.png sad.png close.png lightbox.css loading.gif next.png prev.png "
				+ "slideshow.css sss.min.js jssor.slider-27.1.0.min.js spin.svg comment.php signinicon.png comment_small.png login.php getAdmin.php router.php ../.htaccess "
				+ "dist/photoswipe.css dist/photoswipe.js dist/photoswipe.min.js dist/photoswipe-ui-default.min.js dist/photoswipe_initialize.js "
				+ "dist/default-skin/default-skin.css dist/default-skin/default-skin.png dist/default-skin/default-skin.svg dist/default-skin/preloader.gif").Split(' '))
				Assert.True(File.Exists(Path.Combine(dir, "graphics", name)), name);
		}

		[Fact]
		public void Job3_thumbnails_open_in_photoswipe()
		{
			TestEnv.FreshConfig();
			string dir = TestEnv.TempDir();
			TestEnv.CloseMainWindow(Regenerated(dir, 0));
			string page = File.ReadAllText(Path.Combine(dir, "index.html"));
			Assert.Contains("class=\"pswp", page);
			Assert.Contains("graphics/dist/photoswipe_initialize.js", page);
		}

		[Fact]
		public void Job2_served_by_php_likes_comments_and_subscribe_work()
		{
			TestEnv.FreshConfig();
			string dir = TestEnv.TempDir(), url;
			// An apostrophe in the file name checks that the generated page and comment.php cope
			// with quoting; the form post below names this picture.
			TestEnv.Jpeg(Path.Combine(dir, "bob's day.jpg"));
			TestEnv.CloseMainWindow(Regenerated(dir, 0));
			Process php = Serve(dir, out url);
			try
			{
				// Fetched with no cookie, the page must come back as rendered HTML with no PHP
				// source or PHP error text left in it.
				string page = Request(url, null);
				Assert.DoesNotContain("<?php", page);
				Assert.DoesNotMatch("(Warning|Fatal error|Parse error|Notice)", page);
				Assert.Contains("graphics/heart.png", page);
				// Ann's like gives count 1 and Bob's makes 2. Bob liking again with another kind
				// leaves the count at 2, so each user counts once per picture.
				Assert.Contains("\"count\":1", Request(url + "graphics/likes.php", "Ann", "id", "p0.jpg", "kind", "0"));
				Assert.Contains("\"count\":2", Request(url + "graphics/likes.php", "Bob", "id", "p0.jpg", "kind", "2"));
				Assert.Contains("\"count\":2", Request(url + "graphics/likes.php", "Bob", "id", "p0.jpg", "kind", "0"));
				Assert.Contains("<b>Ann</b>: Nice view", Request(url + "graphics/comment.php", "Ann", "id", "p0.jpg", "commentContent", "Nice view"));
				// the form's own post (no script) names the picture by its submit button
				Request(url + "graphics/comment.php", "Ann", "commentContent", "Sunny", "bob's day.jpg", "post");
				Request(url + "graphics/notifier.php", "Ann", "email", "ann@example.org");
				page = Request(url, "Ann");
				Assert.Contains("<b>Ann</b>: Nice view", page);
				Assert.Contains("<b>Ann</b>: Sunny", page);
				Assert.Contains("graphics/heart_red.png", page);
				Assert.Contains("id = \"p0.jpgc\" class=\"click-count\">2", page);
				Assert.Contains("graphics/funny.png", page);
				Assert.StartsWith("ann@example.org", File.ReadAllText(Path.Combine(dir, "graphics", "subscribers.txt")));
			}
			finally { php.Kill(); php.WaitForExit(5000); }
		}

		[Fact]
		public void Job4_empty_comment_and_requests_without_id_store_nothing()
		{
			TestEnv.FreshConfig();
			string dir = TestEnv.TempDir(), url;
			TestEnv.CloseMainWindow(Regenerated(dir, 0));
			Process php = Serve(dir, out url);
			try
			{
				// A whitespace-only comment, a comment without id and a like without id must leave
				// neither graphics/comments nor graphics/likes created.
				Request(url + "graphics/comment.php", "Ann", "id", "p0.jpg", "commentContent", "  ");
				Request(url + "graphics/comment.php", "Ann", "commentContent", "No id");
				Request(url + "graphics/likes.php", "Ann", "kind", "1");
				Assert.False(Directory.Exists(Path.Combine(dir, "graphics", "comments")) || Directory.Exists(Path.Combine(dir, "graphics", "likes")));
			}
			finally { php.Kill(); php.WaitForExit(5000); }
		}
	}
}
