using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace PageGen.Tests
{
    public class PublishTests
    {
        // Debian's FTP server on a free port, user "u", password "p", serving dir
        static Process Ftp(string dir, out int port)
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            ProcessStartInfo si = new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p " + port + " -u u -P p -w -d " + dir);
            si.UseShellExecute = false;
            si.RedirectStandardError = true;
            si.RedirectStandardOutput = true;
            Process p = Process.Start(si);
            p.BeginErrorReadLine();
            p.BeginOutputReadLine();
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); break; } catch (SocketException) { System.Threading.Thread.Sleep(100); }
            }
            return p;
        }

        static string Album()
        {
            string album = Path.Combine(TestEnv.TempDir(), "Trip");
            foreach (string d in new[] { "small", "medium", "graphics/dist" }) Directory.CreateDirectory(Path.Combine(album, d));
            File.WriteAllText(Path.Combine(album, "index.html"), "<img src=\"small/a.jpg\"><a href=\"a.jpg\" download>");
            foreach (string f in new[] { "a.jpg", "b.jpg", "small/a.jpg", "medium/a.jpg", "graphics/ppg.js", "graphics/dist/p.css", "PPG_settings.txt" })
                File.WriteAllText(Path.Combine(album, f), f);
            return album;
        }

        static Publish Form(string album)
        {
            string app = Path.Combine(Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"), "PhotoPageGen");
            Directory.CreateDirectory(app);
            Publish publish = new Publish();
            publish.app_dir = app;
            publish.target = album;
            publish.remote_dirname = Path.GetFileName(album);
            publish.Show();
            return publish;
        }

        static void Run(Publish publish, int port, string password)
        {
            publish.textBoxServer.Text = "127.0.0.1";
            publish.textBoxPort.Text = port.ToString();
            publish.textBoxUser.Text = "u";
            publish.textBoxPassword.Text = password;
            publish.textBoxWebAddress.Text = "http://example.test/";
            publish.comboBoxFTPDirectory.Text = "albums";
            publish.buttonPublish.PerformClick();
            Stopwatch w = Stopwatch.StartNew();
            while (Publish.running && w.ElapsedMilliseconds < 30000) Application.DoEvents();
            Application.DoEvents();
        }

        [Fact]
        public void Ftp_publish_uploads_the_site_logs_it_and_keeps_the_server_settings()
        {
            string config = TestEnv.FreshConfig();
            string album = Album(), served = TestEnv.TempDir();
            int port;
            Process ftp = Ftp(served, out port);
            try
            {
                Publish publish = Form(album);
                Run(publish, port, "p");
                Assert.Equal("Done!", publish.labelStatusPublish.Text);
                string site = Path.Combine(served, "albums", "Trip");
                foreach (string f in new[] { "index.html", "a.jpg", "small/a.jpg", "medium/a.jpg", "graphics/ppg.js", "graphics/dist/p.css" })
                    Assert.True(File.Exists(Path.Combine(site, f)), f);
                Assert.False(File.Exists(Path.Combine(site, "b.jpg")));
                Assert.False(File.Exists(Path.Combine(site, "PPG_settings.txt")));
                Assert.Equal("http://example.test/albums/Trip/index.html", publish.published_website_url);
                Assert.EndsWith(", Trip, http://example.test/albums/Trip/index.html", File.ReadAllText(Path.Combine(publish.app_dir, "ftp_log.txt")).Trim());
                publish.Close();

                Publish again = Form(album);
                again.retrieve_settings();
                Assert.Equal(port.ToString(), again.textBoxPort.Text);
                Assert.Equal("http://example.test/", again.textBoxWebAddress.Text);
                again.Close();
            }
            finally { ftp.Kill(); }
        }

        [Fact]
        public void Wrong_password_shows_the_refusal_and_records_nothing()
        {
            TestEnv.FreshConfig();
            string served = TestEnv.TempDir();
            int port;
            Process ftp = Ftp(served, out port);
            try
            {
                Publish publish = Form(Album());
                Run(publish, port, "wrong");
                Assert.StartsWith("530", publish.labelStatusPublish.Text);
                Assert.Equal("", publish.published_website_url);
                Assert.False(File.Exists(Path.Combine(publish.app_dir, "ftp_log.txt")));
                publish.Close();
            }
            finally { ftp.Kill(); }
        }

        [Fact]
        public void Netlify_tab_takes_the_pasted_link_as_the_published_address()
        {
            TestEnv.FreshConfig();
            Publish publish = Form(Album());
            publish.load_settings("", 2, "", "https://trip.netlify.app", "", "", "", "");
            publish.buttonPublish.PerformClick();
            Assert.Equal("Done!", publish.labelStatusPublish.Text);
            Assert.Equal("https://trip.netlify.app", publish.published_website_url);
            publish.Close();
        }
    }
}
