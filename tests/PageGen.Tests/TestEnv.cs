using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace PageGen.Tests
{
    /// <summary>Fresh settings folder per test, the main window, servers and pictures the tests share,
    /// and reflection access to Form1's private members.</summary>
    public static class TestEnv
    {
        public static string FreshConfig()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pgtest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
            Environment.SetEnvironmentVariable("MONO_IOMAP", "all");
            // as at a fresh start: the statics the last test left (picture shown, album, publish flags) back to their first values
            typeof(Form1).TypeInitializer.Invoke(null, null);
            typeof(Module1).TypeInitializer.Invoke(null, null);
            return dir;
        }

        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pgalbum_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>The main window, shown, with small overall settings (settings2.txt): medium
        /// copies 300 wide, thumbnails 100 high, plain links unless lightbox says. The picture shown
        /// is Form1's static state, left over from a window opened before in the same test.</summary>
        public static Form1 OpenMainWindow(string config, int lightbox = 0)
        {
            Set(typeof(Form1), "image_displayed", false);
            Directory.CreateDirectory(Path.Combine(config, "PhotoPageGen"));
            File.WriteAllText(Path.Combine(config, "PhotoPageGen", "settings2.txt"), "1200\n300\n100\n\n\n" + lightbox + "\nfalse\n\nfalse\n\n");
            Form1 f = new Form1();
            f.Show();
            Application.DoEvents();
            return f;
        }

        public static void CloseMainWindow(Form1 f)
        {
            Call(f, "browser_close");   // the preview: browseropen is static
            f.Close();
            f.Dispose();
        }

        /// <summary>Starts program on a free loopback port (put in arguments at {0}), in working_directory,
        /// and waits until it accepts connections.</summary>
        public static Process StartServer(string program, string arguments, string working_directory, out int port)
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            ProcessStartInfo si = new ProcessStartInfo(program, string.Format(arguments, port));
            si.UseShellExecute = false;
            si.WorkingDirectory = working_directory;
            si.RedirectStandardError = true;
            si.RedirectStandardOutput = true;
            Process p = Process.Start(si);
            p.BeginErrorReadLine();
            p.BeginOutputReadLine();
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); break; } catch (SocketException) { Thread.Sleep(100); }
            }
            return p;
        }

        /// <summary>A 60x40 JPEG; with lat/lng, an EXIF GPS block (Intel order, N/E).</summary>
        public static void Jpeg(string path, double lat = -1, double lng = -1)
        {
            MemoryStream ms = new MemoryStream();
            using (Bitmap b = new Bitmap(60, 40)) b.Save(ms, ImageFormat.Jpeg);
            byte[] jpg = ms.ToArray();
            if (lat < 0) { File.WriteAllBytes(path, jpg); return; }
            MemoryStream t = new MemoryStream();
            BinaryWriter w = new BinaryWriter(t);
            // TIFF header; IFD0 holding only the GPS pointer; GPS IFD (refs inline, values at 80 and 104).
            w.Write(new byte[] { 0x49, 0x49, 42, 0 }); w.Write(8);
            w.Write((ushort)1); w.Write((ushort)0x8825); w.Write((ushort)4); w.Write(1); w.Write(26); w.Write(0);
            w.Write((ushort)4);
            w.Write((ushort)1); w.Write((ushort)2); w.Write(2); w.Write((int)'N');
            w.Write((ushort)2); w.Write((ushort)5); w.Write(3); w.Write(80);
            w.Write((ushort)3); w.Write((ushort)2); w.Write(2); w.Write((int)'E');
            w.Write((ushort)4); w.Write((ushort)5); w.Write(3); w.Write(104);
            w.Write(0);
            foreach (double v in new[] { lat, lng }) { w.Write((int)(v * 1000)); w.Write(1000); w.Write(0); w.Write(1); w.Write(0); w.Write(1); }
            byte[] tiff = t.ToArray();
            int len = tiff.Length + 8;
            using (FileStream f = File.Create(path))
            {
                f.Write(jpg, 0, 2);
                f.Write(new byte[] { 0xFF, 0xE1, (byte)(len >> 8), (byte)len, (byte)'E', (byte)'x', (byte)'i', (byte)'f', 0, 0 }, 0, 10);
                f.Write(tiff, 0, tiff.Length);
                f.Write(jpg, 2, jpg.Length - 2);
            }
        }

        /// <summary>Runs act; an "ERROR..." box that it opens is closed. Says whether one was.</summary>
        public static bool ClosingErrorBoxes(Action act)
        {
            bool said = false;
            EventHandler idle = (s, e) =>
            {
                foreach (Form box in new List<Form>(Application.OpenForms.Cast<Form>()))
                    if (box.Text == "ERROR...") { said = true; box.Close(); }
            };
            Application.Idle += idle;
            try { act(); }
            finally { Application.Idle -= idle; }
            return said;
        }

        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object o, string name)
        {
            Type t = o as Type ?? o.GetType();
            object target = o is Type ? null : o;
            FieldInfo f = t.GetField(name, All);
            if (f != null) return (T)f.GetValue(target);
            return (T)t.GetProperty(name, All).GetValue(target);
        }

        public static void Set(object o, string name, object value)
        {
            Type t = o as Type ?? o.GetType();
            object target = o is Type ? null : o;
            FieldInfo f = t.GetField(name, All);
            if (f != null) f.SetValue(target, value); else t.GetProperty(name, All).SetValue(target, value);
        }

        public static object Call(object o, string name, params object[] args)
        {
            Type t = o as Type ?? o.GetType();
            object target = o is Type ? null : o;
            foreach (MethodInfo m in t.GetMethods(All))
                if (m.Name == name && m.GetParameters().Length == args.Length)
                {
                    try { return m.Invoke(target, args); }
                    catch (TargetInvocationException e) { throw e.InnerException; }
                }
            throw new MissingMethodException(t.Name, name);
        }
    }
}
