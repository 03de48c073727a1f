using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NaverInstantIndexing.Tests
{
    // The green button's job against stubs/server.py, through Chromium, ChromeDriver and stubs/chromium beside the exe.
    public class NaverIndexingTests
    {
        const string Queue = FormHarness.Address + "_sitemap.txt";
        const string Used = FormHarness.Address + "_used_sitemap.txt";
        const string Start = "색인 넣기를 처음부터 시작합니다.";
        const string End = FormHarness.Address + "0 색인이 완료 되어 프로그램을 종료합니다.";
        /// <summary>
        /// Local date in yyyy-MM-dd, matched against the first tab-separated field of each record;
        /// it is taken once, when the class is loaded.
        /// </summary>
        static readonly string Today = DateTime.Now.ToString("yyyy-MM-dd");

        static NaverIndexingTests()
        {
            // Copy keeps the run bit of both files, which must stay runnable where they are
            // placed.
            FormHarness.Copy("/usr/lib/chromium/chromedriver", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "chromedriver"));
            FormHarness.Copy(Path.Combine(FormHarness.Repo, "stubs", "chromium"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "chromium"));
        }

        // the stand-in's record: the URLs sent for the site today, in order
        static string[] Sent(FormHarness form) =>
            (form.Lines("crawl_requests.txt") ?? new string[0]).Select(l => l.Split('\t')).Where(p => p[0] == Today && p[1] == FormHarness.Site).Select(p => p[2]).ToArray();

        /// <summary>
        /// Console.Out is put back and `console` is assigned in finally, so the output is kept
        /// whether the click returns or throws.
        /// </summary>
        static string[] RunNaver(FormHarness form, out string console)
        {
            form.Fill("id", "pw", FormHarness.Address, "code", pass: true);
            var before = Console.Out;
            var output = new StringWriter();
            // The job's console lines, such as the alert text one test looks for, are collected
            // here.
            Console.SetOut(output);
            try
            {
                using (new StandInServer(form.Folder))
                    return form.Click("btn").ToArray();
            }
            finally
            {
                Console.SetOut(before);
                console = output.ToString();
            }
        }

        [Fact]
        public void FirstRun_QueuesOnlyThePosts_RequestsEachAndMovesItToTheUsedFile()
        {
            using (var form = new FormHarness())
            {
                form.WriteBlogSitemap(1, 2);
                Assert.Equal(new[] { Start, End }, RunNaver(form, out _));
                Assert.Equal(new[] { FormHarness.Post(1), FormHarness.Post(2) }, Sent(form));
                Assert.Equal(new[] { FormHarness.Post(1), FormHarness.Post(2) }, form.Lines(Used));
                Assert.Empty(form.Lines(Queue));
                Assert.NotEqual("pw", Clipboard.GetText()); // the pasted password doesn't stay on the clipboard
            }
        }

        [Fact]
        public void AlreadyRequestedUrl_IsAcceptedAndStillMovesToTheUsedFile()
        {
            using (var form = new FormHarness())
            {
                form.WriteSitemap(FormHarness.Post(1));
                form.Write("crawl_requests.txt", Today + "\t" + FormHarness.Site + "\t" + FormHarness.Post(1));
                Assert.Equal(new[] { Start, End }, RunNaver(form, out string console));
                Assert.Contains("kkkAlert 메시지: 이미 요청된 URL입니다.", console);
                // Only the seeded line is there, so no second request was recorded, yet the post
                // still moves to the used file.
                Assert.Single(Sent(form));
                Assert.Equal(new[] { FormHarness.Post(1) }, form.Lines(Used));
                Assert.Empty(form.Lines(Queue));
            }
        }

        [Fact]
        public void LaterRun_PutsNewPostsOnTopOfTheQueue_AndPastTheDailyLimitKeepsThemQueued()
        {
            using (var form = new FormHarness())
            {
                form.WriteBlogSitemap(1, 2, 3);
                form.Write(Queue, FormHarness.Post(2));
                form.Write(Used, FormHarness.Post(1));
                // Range(100, 50) seeds posts 100 to 149, which is 50 requests for today, matching
                // the quota in the expected message.
                form.Write("crawl_requests.txt", Enumerable.Range(100, 50).Select(n => Today + "\t" + FormHarness.Site + "\t" + FormHarness.Post(n)).ToArray());
                Assert.Equal(new[] { "일간 색인 할당량 50회를 모두 소진하여 프로그램을 종료합니다.", End }, RunNaver(form, out _));
                // Still 50 entries: no new request got through.
                Assert.Equal(50, Sent(form).Length);
                // Post 3 still goes above post 2 in the queue, and the used file is unchanged.
                Assert.Equal(new[] { FormHarness.Post(3), FormHarness.Post(2) }, form.Lines(Queue));
                Assert.Equal(new[] { FormHarness.Post(1) }, form.Lines(Used));
            }
        }
    }
}
