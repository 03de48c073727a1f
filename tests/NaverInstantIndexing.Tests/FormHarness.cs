/*
 * Test helpers that show Form1 in a fresh temporary working folder, drive its controls and private
 * handlers by reflection, and record the message boxes they raise. Each FormHarness creates its
 * folder, makes it the process's current directory, can write info.txt there, then shows the form.
 * Dispose undoes these steps. Tests must not run at once, and the assembly attribute turns off
 * parallel runs. Click and Call both go through Messages, which closes each box on a timer so a
 * modal dialog doesn't stall the test. StandInServer starts stubs/server.py on the same folder and
 * waits for its first output line.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NaverInstantIndexing.Tests
{
    // Shows Form1 as the program does, in a fresh working folder, and reaches its private fields and handlers.
    sealed class FormHarness : IDisposable
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        public const string Address = "localhost:8443";
        public const string Site = "https://" + Address;
        public static readonly string Repo = FindRepo();

        /// <summary>
        /// The GUID in N format has 32 hex digits and no dashes, so each harness gets its own empty
        /// folder.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "nii-" + Guid.NewGuid().ToString("N"));
        public readonly Form1 Form;

        public FormHarness(string infoTxt = null)
        {
            Directory.CreateDirectory(Folder);
            // info.txt and the job's files are resolved against the current directory, so it must
            // point here before the form is built.
            Environment.CurrentDirectory = Folder;
            if (infoTxt != null) File.WriteAllText("info.txt", infoTxt);
            Form = new Form1();
            Form.Show();
            // Show and DoEvents let the form's load and first layout run before a test reads
            // fields or focus.
            Application.DoEvents();
        }

        public static string Post(int n) => Site + "/entry/" + n;

        public T Get<T>(string field) => (T)typeof(Form1).GetField(field, Private).GetValue(Form);

        // Fills the four fields; a test that runs a job behind the passcode check sets `pass` itself.
        public void Fill(string id, string pw, string address, string code, bool pass = false)
        {
            Get<TextBox>("nid").Text = id;
            Get<TextBox>("npw").Text = pw;
            Get<TextBox>("blogAdr").Text = address;
            Get<TextBox>("code").Text = code;
            typeof(Form1).GetField("pass", Private).SetValue(Form, pass);
        }

        public List<string> Click(string button) => Messages(() => Get<Button>(button).PerformClick());

        /// <summary>
        /// The handler gets a null sender and the given args; an exception thrown inside it arrives
        /// wrapped in TargetInvocationException.
        /// </summary>
        public List<string> Call(string handler, EventArgs args) =>
            Messages(() => typeof(Form1).GetMethod(handler, Private).Invoke(Form, new object[] { null, args }));

        // Runs the action, recording and closing each message box it shows.
        static List<string> Messages(Action action)
        {
            var seen = new List<string>();
            // A Windows Forms timer ticks on the UI thread, and a message box's modal loop keeps
            // pumping messages, so Tick runs while action is blocked inside the box, about every
            // 200 ms.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // ToList copies the matches first, because closing a box changes
                // Application.OpenForms during the loop.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    seen.Add((string)box.GetType().GetField("msgbox_text", Private).GetValue(box));
                    box.Close();
                }
            };
            timer.Start();
            // The timer is disposed once action returns or throws, so a box shown after that is
            // not recorded.
            try { action(); }
            finally { timer.Dispose(); }
            return seen;
        }

        /// <summary>
        /// Returns null for a missing file, so tests can tell an absent file from an empty one.
        /// </summary>
        public string[] Lines(string file) => File.Exists(Path.Combine(Folder, file)) ? File.ReadAllLines(Path.Combine(Folder, file)) : null;

        public void Write(string file, params string[] lines) => File.WriteAllLines(Path.Combine(Folder, file), lines);

        public void WriteSitemap(params string[] urls) =>
            File.WriteAllText(Path.Combine(Folder, "sitemap.xml"),
                "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<urlset xmlns=\"http://www.sitemaps.org/schemas/sitemap/0.9\">\n" +
                string.Concat(urls.Select(u => "<url><loc>" + u + "</loc></url>\n")) + "</urlset>\n");

        // The blog's home, a category, a tag and the guestbook (pages the job skips), then the given posts.
        public void WriteBlogSitemap(params int[] posts) =>
            WriteSitemap(new[] { Site, Site + "/category/daily", Site + "/tag/news", Site + "/guestbook" }.Concat(posts.Select(Post)).ToArray());

        // Copies a file keeping its run bit.
        public static void Copy(string from, string to) => Run("cp", "\"" + from + "\" \"" + to + "\"");

        /// <summary>
        /// No shell is used and stdout is redirected so StandInServer can read it; with wait false
        /// the caller owns the process and must end it.
        /// </summary>
        public static Process Run(string file, string args, bool wait = true)
        {
            var process = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true });
            if (wait) process.WaitForExit();
            return process;
        }

        static string FindRepo()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "stubs", "server.py"))) dir = dir.Parent;
            return dir.FullName;
        }

        public void Dispose()
        {
            Form.Dispose();
            // The current directory is moved off Folder before the delete; an IOException is
            // ignored, so a file still held open leaves the folder behind instead of failing the
            // test.
            Environment.CurrentDirectory = Path.GetTempPath();
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }

    // stubs/server.py serving the test's working folder: its sitemap.xml, Naver sign-in and Search Advisor.
    sealed class StandInServer : IDisposable
    {
        readonly Process server;

        public StandInServer(string folder)
        {
            server = FormHarness.Run("python3", "\"" + Path.Combine(FormHarness.Repo, "stubs", "server.py") + "\" \"" + folder + "\"", false);
            // Reads the server's first stdout line, which must begin with serving, before the test
            // goes on.
            Assert.StartsWith("serving", server.StandardOutput.ReadLine());
        }

        public void Dispose()
        {
            server.Kill();
            server.WaitForExit();
        }
    }
}
