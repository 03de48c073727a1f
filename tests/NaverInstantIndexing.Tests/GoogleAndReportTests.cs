using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace NaverInstantIndexing.Tests
{
    public class GoogleAndReportTests
    {
        /// <summary>
        /// With the harness address these are localhost:8443_google_sitemap.txt and
        /// localhost:8443_google_used_sitemap.txt in the working folder.
        /// </summary>
        const string Queue = FormHarness.Address + "_google_sitemap.txt";
        const string Used = FormHarness.Address + "_google_used_sitemap.txt";

        static string[] RunGoogle(FormHarness form)
        {
            form.Fill("", "", FormHarness.Address, "code", pass: true);
            using (new StandInServer(form.Folder))
                return form.Click("google_btn").ToArray();
        }

        // Under Mono the code's own wait for google_indexing.exe returns at once: the test waits for its result.
        static void WaitFor(Func<bool> done)
        {
            // Polls up to 100 times at 100 ms, about 10 seconds, then returns even if done is
            // still false, leaving the next assert to fail.
            for (int i = 0; i < 100 && !done(); i++) Thread.Sleep(100);
        }

        [Fact]
        public void FirstRun_QueuesOnlyThePosts_AndTheStartedProgramMovesThemToTheUsedFile()
        {
            using (var form = new FormHarness())
            {
                form.WriteBlogSitemap(1, 2);
                FormHarness.Copy(Path.Combine(FormHarness.Repo, "stubs", "google_indexing.exe"), Path.Combine(form.Folder, "google_indexing.exe"));
                Assert.Equal(new[] { "구글 색인 넣기를 처음부터 시작합니다." }, RunGoogle(form));
                // The ?. treats a missing used file as not done yet.
                WaitFor(() => form.Lines(Used)?.Length == 2);
                Assert.Equal(new[] { FormHarness.Post(1), FormHarness.Post(2) }, form.Lines(Used));
                Assert.Empty(form.Lines(Queue));
            }
        }

        [Fact]
        public void LaterRun_PutsOnTopOnlyPostsInNeitherTheQueueNorTheUsedFile()
        {
            using (var form = new FormHarness())
            {
                form.WriteBlogSitemap(1, 2, 3);
                form.Write(Queue, FormHarness.Post(2));
                form.Write(Used, FormHarness.Post(1));
                // no google_indexing.exe here: the program says it couldn't start it, and the queue stays as the job left it
                Assert.StartsWith("Error: ", Assert.Single(RunGoogle(form)));
                // Sitemap holds posts 1 to 3, post 1 is used and post 2 queued, so only post 3 is
                // new and goes above post 2.
                Assert.Equal(new[] { FormHarness.Post(3), FormHarness.Post(2) }, form.Lines(Queue));
                Assert.Equal(new[] { FormHarness.Post(1) }, form.Lines(Used));
            }
        }

        [Fact]
        public void ReportLink_StartsTheChromeFoundFirstOnPathAtTheSupportChat()
        {
            using (var form = new FormHarness())
            {
                string args = Path.Combine(form.Folder, "chrome-args.txt");
                form.Write("Chrome", "#!/bin/sh", "echo \"$@\" > \"" + args + "\"");
                // The script needs its run bit to be started through the PATH lookup.
                FormHarness.Run("chmod", "+x \"" + Path.Combine(form.Folder, "Chrome") + "\"");
                string path = Environment.GetEnvironmentVariable("PATH");
                // Unix PATH entries are separated by ':'; putting Folder first makes this script
                // the Chrome found.
                Environment.SetEnvironmentVariable("PATH", form.Folder + ":" + path);
                try
                {
                    // An empty list means the link shows no message box.
                    Assert.Empty(form.Call("linkLabel1_LinkClicked", new LinkLabelLinkClickedEventArgs(null)));
                    WaitFor(() => File.Exists(args));
                    Assert.Equal(new[] { "https://open-chat.example/o/support" }, form.Lines("chrome-args.txt"));
                }
                finally
                {
                    // PATH is shared by the whole test process, so it is put back even when an
                    // assert fails.
                    Environment.SetEnvironmentVariable("PATH", path);
                }
            }
        }
    }
}
