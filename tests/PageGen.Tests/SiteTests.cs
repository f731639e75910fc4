using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace PageGen.Tests
{
	public class SiteTests
	{
		// The album as the program leaves it for video "vid1" with likes and comments on: the site's
		// files in graphics/ and the markup ExpandVideoIDs writes, under the PHP include of support.php.
		static string Album()
		{
			string dir = TestEnv.TempDir(), install = Path.GetDirectoryName(new Uri(typeof(Form1).Assembly.CodeBase).LocalPath);
			Directory.CreateDirectory(Path.Combine(dir, "graphics"));
			foreach (string f in new[] { "support.php", "likes.php", "comment.php", "login.php", "notifier.php", "router.php" })
				File.Copy(Path.Combine(install, f), Path.Combine(dir, "graphics", f));
			File.WriteAllText(Path.Combine(dir, "index.html"), "<?php include 'graphics/support.php'; ?><html><body>"
				+ "<div id=\"gemfieldvid1\"><?php echo get_like_gems('vid1'); ?> </div>"
				+ "<div class=\"click-trigger\" data-click-id=\"vid1\"><img id=\"vid1i\" src=\"<?php echo get_like_color('vid1', $user_ip, $user_name); ?>\"></div>"
				+ "<div id=\"vid1c\" class=\"click-count\"><?php echo get_like_count('vid1'); ?> </div>"
				+ "<div class=\"ccolor\" id=\"vid1\"><?php if (file_exists('graphics/comments/vid1.txt')) display_commentfile(\"graphics/comments/vid1.txt\",true,''); ?></div>"
				+ "</body></html>");
			return dir;
		}

		// PHP's own server on a free loopback port, serving dir through graphics/router.php.
		static Process Serve(string dir, out string url)
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start(); int port = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop();
			Process p = Process.Start(new ProcessStartInfo("php", "-S 127.0.0.1:" + port + " graphics/router.php") { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
			p.BeginErrorReadLine(); p.BeginOutputReadLine();
			url = "http://127.0.0.1:" + port + "/";
			for (int i = 0; i < 100; i++)
				try { new TcpClient("127.0.0.1", port).Close(); break; } catch (SocketException) { Thread.Sleep(100); }
			return p;
		}

		static string Request(string url, string user, params string[] form)
		{
			using (WebClient c = new WebClient { Proxy = null })
			{
				if (user != null) c.Headers[HttpRequestHeader.Cookie] = "ppg_user=" + user;
				if (form.Length == 0) return c.DownloadString(url);
				NameValueCollection f = new NameValueCollection();
				for (int i = 0; i < form.Length; i += 2) f.Add(form[i], form[i + 1]);
				return Encoding.UTF8.GetString(c.UploadValues(url, f));
			}
		}

		[Fact]
		public void Job2_served_by_php_likes_comments_and_subscribe_work()
		{
			TestEnv.FreshConfig();
			string dir = Album(), url;
			Process php = Serve(dir, out url);
			try
			{
				string page = Request(url, null);
				Assert.DoesNotContain("<?php", page);
				Assert.DoesNotMatch("(Warning|Fatal error|Parse error|Notice)", page);
				Assert.Contains("graphics/heart.png", page);
				Assert.Contains("\"count\":1", Request(url + "graphics/likes.php", "Ann", "id", "vid1", "kind", "0"));
				Assert.Contains("\"count\":2", Request(url + "graphics/likes.php", "Bob", "id", "vid1", "kind", "2"));
				Assert.Contains("\"count\":2", Request(url + "graphics/likes.php", "Bob", "id", "vid1", "kind", "0"));
				Assert.Contains("<b>Ann</b>: Nice view", Request(url + "graphics/comment.php", "Ann", "id", "vid1", "commentContent", "Nice view"));
				Request(url + "graphics/notifier.php", "Ann", "email", "ann@example.org");
				page = Request(url, "Ann");
				Assert.Contains("<b>Ann</b>: Nice view", page);
				Assert.Contains("graphics/heart_red.png", page);
				Assert.Contains("graphics/funny.png", page);
				Assert.StartsWith("ann@example.org", File.ReadAllText(Path.Combine(dir, "graphics", "subscribers.txt")));
			}
			finally { php.Kill(); php.WaitForExit(5000); }
		}

		[Fact]
		public void Job4_empty_comment_and_requests_without_id_store_nothing()
		{
			TestEnv.FreshConfig();
			string dir = Album(), url;
			Process php = Serve(dir, out url);
			try
			{
				Request(url + "graphics/comment.php", "Ann", "id", "vid1", "commentContent", "  ");
				Request(url + "graphics/comment.php", "Ann", "commentContent", "No id");
				Request(url + "graphics/likes.php", "Ann", "kind", "1");
				Assert.False(File.Exists(Path.Combine(dir, "graphics", "comments", "vid1.txt")));
				Assert.Empty(Directory.GetFiles(Path.Combine(dir, "graphics"), "*.txt", SearchOption.AllDirectories));
			}
			finally { php.Kill(); php.WaitForExit(5000); }
		}
	}
}
