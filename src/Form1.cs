/*
 * Fills the form from a local settings file, checks the entered passcode against a remote list of
 * code and expiry-date pairs, and records the result in the shared `pass` flag that both index
 * buttons require. Form1_Load must finish that check first; a button clicked with `pass` still
 * false only shows a warning. Both buttons download the blog's sitemap.xml, drop category, tag,
 * guestbook and bare-root URLs, and keep a per-blog queue file of pending URLs next to a file of
 * URLs already handled. The Naver path drives Chrome through Selenium: it logs in and submits the
 * head of the queue to the Search Advisor crawl-request page up to 50 times, moving each submitted
 * link to the used file. The Google path builds its own pair of queue files, launches an external
 * executable and blocks until that process exits.
 */
using System;
using System.IO;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Xml;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using HtmlAgilityPack;
using OpenQA.Selenium.Interactions;
using OpenQA.Selenium.Support.UI;

namespace NaverInstantIndexing
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Licence gate shared by both button handlers. Only Form1_Load sets it; it starts false,
        /// so a missing passcode, a failed lookup or a code absent from the remote list leaves both
        /// buttons refusing to run.
        /// </summary>
        bool pass = false;

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once when the form opens. It first restores the four text boxes from info.txt, then
        /// runs the licence check only if a passcode was restored, so a code typed in after startup
        /// is never checked.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        
        {

            // A relative path resolves against the process working directory, which is not
            // necessarily the folder the executable lives in; the queue files used by the buttons
            // resolve the same way.
            string filePath = "info.txt";

            // 파일이 존재하는지 확인
            if (File.Exists(filePath))
            {
                // 파일의 모든 줄을 읽어옴
                string[] lines = File.ReadAllLines(filePath);

                int index = 0;
                Dictionary<string, string> parsedData = new Dictionary<string, string>();

                foreach (string line in lines)
                {
                    // ":" 기준으로 왼쪽과 오른쪽 부분을 분리
                    string[] parts = line.Split(':');
                    // Only lines that split into exactly two parts are used. A value that itself
                    // contains a colon, such as "pw: a:b", splits into three parts, so that box
                    // stays empty.
                    if (parts.Length == 2)
                    {
                        if (index == 0)
                        {
                            nid.Text = parts[1].Trim();
                        }
                        else if (index == 1)
                        {
                            npw.Text = parts[1].Trim();
                        }
                        else if (index == 2)
                        {
                            blogAdr.Text = parts[1].Trim();
                        }
                        else if (index == 3)
                        {
                            code.Text = parts[1].Trim();
                        }
                    }

                    index++; // 다음 줄로 이동
                }
            }
            else
            {
                // In a Windows Forms process this output is visible only when a console or
                // debugger is attached; the user sees nothing when the file is missing.
                Console.WriteLine("파일이 존재하지 않습니다.");
            }



            // With no saved passcode the remote check is skipped entirely and pass stays false.
            if (code.Text != "")
            {


                // The current date comes from a public time service rather than the local clock,
                // so the licence date cannot be moved by changing the system time.
                string url = "https://worldtimeapi.org/api/timezone/Asia/Seoul";

                // Any failure inside this block is only logged, which includes no network, a
                // response without "datetime" and malformed HTML. The .Result calls block the UI
                // thread until each request completes.
                try
                {
                    using (HttpClient client = new HttpClient())
                    {
                        // API에 GET 요청 보내기
                        string response = client.GetStringAsync(url).Result;

                        // JSON 파싱
                        JObject json = JObject.Parse(response);

                        // 'datetime' 키의 값을 가져오기
                        string datetime = json["datetime"].ToString();

                        // 날짜와 시간 파싱
                        DateTime parsedDateTime = DateTime.Parse(datetime);

                        // 원하는 형식으로 날짜와 시간 추출
                        string formattedDate = parsedDateTime.ToString("yyyy-MM-dd");

                        // DateTime.Parse converts the offset-bearing timestamp to the machine's
                        // local time zone before formatting, so formattedDate is the date as seen
                        // in local time.
                        Console.WriteLine("Formatted Date: " + formattedDate);


                        // HTML 문서 가져오기
                        string html = GetHtml("https://license-host.example/n");

                        // HTML을 파싱하기 위해 HtmlAgilityPack 라이브러리 사용
                        HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
                        // GetHtml returns null without throwing when its URL is not an absolute
                        // https address.
                        doc.LoadHtml(html);

                        // XPath를 사용하여 class="entry-content clr"을 가진 div 요소를 찾음
                        HtmlNode divNode = doc.DocumentNode.SelectSingleNode("//div[@class='entry-content clr']");

                        // When the page has no such div, no entries are read and pass stays false.
                        if (divNode != null)
                        {
                            // The div's text is flattened into one line: it is split on newlines
                            // and tabs, each piece is trimmed, empty pieces are dropped and the
                            // rest are joined with spaces. Every period then becomes a line break,
                            // so periods are the actual entry separators. Example: "k1,d1.\n
                            // k2,d2." becomes "k1,d1 k2,d2.", which becomes lines "k1,d1", "
                            // k2,d2" and "". A period inside a key also splits that key.
                            string divText = divNode.InnerText;

                            // 빈 문자열 제거 및 개행 문자 변환
                            divText = string.Join(" ", divText.Split(new[] { '\n', '\r', '\t' }).Select(s => s.Trim()).Where(s => !string.IsNullOrEmpty(s)));

                            // 필요에 따라 개행 문자 변환 수행
                            divText = divText.Replace(".", "\n");

                            // The loop below keeps a line only when it has exactly one comma,
                            // storing the trimmed left side as the code and the right side as its
                            // yyyy-MM-dd expiry date.
                            Console.WriteLine("divText: " + divText);
                            // 개행 문자를 기준으로 줄 단위로 분리
                            string[] lines = divText.Split('\n');

                            // kyu 맵 생성
                            List<KeyValuePair<string, string>> kyu = new List<KeyValuePair<string, string>>();

       
                            foreach (string line in lines)
                            {
                                Console.WriteLine("line: " + line);

                                // 쉼표를 기준으로 좌우 값을 분리
                                string[] parts = line.Split(',');
                                // Empty lines and lines with zero or several commas are skipped
                                // silently.
                                if (parts.Length == 2)
                                {
                                    string key = parts[0].Trim();
                                    string value = parts[1].Trim();

                                    // kyu에 key와 value 추가
                                    kyu.Add(new KeyValuePair<string, string>(key, value));
                                }

                            }

                           

                            // kyu 출력 (테스트용)
                            foreach (var kvp in kyu)
                            {
                                // The loop judges only the first entry whose key contains the
                                // typed passcode; every branch below ends with break. If no key
                                // contains it, pass stays false and no message appears until a
                                // button is clicked.
                                Console.WriteLine("kyu: " + kvp.Key + ": " + kvp.Value);
                                // The match is by substring, but every date branch below also
                                // requires an exact key match. An entry whose key only contains
                                // the code therefore falls to the final else and resets pass to
                                // false.
                                if (kvp.Key.Contains(code.Text))
                                {
                                    // pass is set before the date checks; only the final else
                                    // clears it again.
                                    pass = true;

                                    // kvp.Value는 yyyy-MM-dd 형식의 문자열
                                    DateTime kvpValueDate = DateTime.ParseExact(kvp.Value, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);

                                    // formattedDate는 yyyy-MM-dd 형식의 문자열
                                    DateTime formattedDateValue = DateTime.ParseExact(formattedDate, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);

                                    // Worked example with expiry date E and today T: T = E−5 shows
                                    // the five-day warning, T = E−3 shows the three-day warning
                                    // and T = E shows the last-day warning, and all three keep
                                    // pass true. Any other T before E passes silently, and T after
                                    // E fails.
                                    DateTime minusThreeDays = kvpValueDate.AddDays(-3);
                                    DateTime minusFiveDays = kvpValueDate.AddDays(-5);

                                    // Each warning fires only on its exact day, so a user who
                                    // first opens the program on E−4 sees no warning.
                                    if(minusThreeDays == formattedDateValue && kvp.Key == code.Text)
                                    {
                                        MessageBox.Show("프로그램 종료 3일 전 입니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        break;
                                    }

                                    if (minusFiveDays == formattedDateValue && kvp.Key == code.Text)
                                    {
                                        MessageBox.Show("프로그램 종료 5일 전 입니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        break;
                                    }

                                    if (kvpValueDate == formattedDateValue && kvp.Key == code.Text)
                                    {
                                        MessageBox.Show("금일 이후 프로그램 사용이 정지됩니다. 개발자에게 문의하세요.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        break;
                                    }

                                    // Reached only when none of the three warning days matched. An
                                    // expiry date on or after today keeps pass true.
                                    if (kvpValueDate >= formattedDateValue && kvp.Key == code.Text)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        // Covers both an expired date and a key that contains the
                                        // code without equalling it.
                                        pass = false;
                                        MessageBox.Show("암호가 틀렸거나 사용 기한을 초과하였습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            Console.WriteLine("No <div class=\"entry-content clr\"> element found in the HTML content.");
                        }

                        



                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error: " + ex.Message);
                }
            }
            
        }


        /// <summary>
        /// Returns the trimmed first line of the queue file. An empty file makes ReadLine return
        /// null and raises InvalidOperationException, which the per-link catch in btn_Click logs
        /// before moving on. A blank first line returns "" instead of throwing.
        /// </summary>
        private static string ReadFirstLink(string filePath)
        {
            // 파일에서 첫 번째 링크 읽기
            using (StreamReader sr = new StreamReader(filePath))
            {
                string firstLink = sr.ReadLine()?.Trim(); // 파일의 첫 번째 줄을 읽어온 후 공백 제거

                // 첫 번째 줄이 null일 경우 예외 처리
                if (firstLink == null)
                {
                    throw new InvalidOperationException("sitemap.txt에서 읽어온 첫 번째 링크가 없습니다.");
                }

                return firstLink;
            }
        }

        /// <summary>
        /// Returns 0 both for a missing file and for an empty one. btn_Click and google_btn_Click
        /// treat 0 as the signal to rebuild the queue from scratch. Blank lines are counted.
        /// </summary>
        static int CountLines(string filePath)
        {
            // 파일에 있는 줄의 수 세기
            int count = 0;
            if (File.Exists(filePath))
            {
                count = File.ReadLines(filePath).Count();
            }
            return count;
        }


        // 파일에 적힌 모든 텍스트 삭제 메서드
        static void ClearFileContent(string filePath)
        {
            // 파일을 빈 문자열로 덮어씌워서 삭제
            File.WriteAllText(filePath, string.Empty);
        }

        // 링크를 used_sitemap.txt에 추가하는 메서드
        static void AppendLinkToUsedSitemap(string link, string filePath)
        {
            // The true argument opens the file in append mode and creates it if it does not exist,
            // so the used list grows in submission order.
            using (StreamWriter sw = new StreamWriter(filePath, true))
            {
                sw.WriteLine(link);
            }
        }

        // 첫 번째 링크를 sitemap.txt에서 삭제하는 메서드
        static void RemoveUsedLinkFromSitemap(string usedLink, string filePath)
        {
            // 파일에서 모든 줄 읽어오기
            List<string> lines = File.ReadAllLines(filePath).ToList();

            // 사용된 링크를 리스트에서 제거
            lines.Remove(usedLink);

            // 파일에 다시 쓰기
            File.WriteAllLines(filePath, lines);
        }

        // 파일에서 기존 URL을 읽어와 리스트로 반환하는 메서드
        static List<string> ReadExistingUrls(string filePath)
        {
            // A missing file yields an empty list, so a first run deduplicates against nothing.
            List<string> existingUrls = new List<string>();
            if (File.Exists(filePath))
            {
                existingUrls.AddRange(File.ReadAllLines(filePath));
            }
            return existingUrls;
        }

        // 파일에서 줄을 읽어와서 리스트로 반환하는 메서드
        static List<string> ReadLinesFromFile(string filePath)
        {
            // AddRange drains the lazy ReadLines enumerator at once, so the file is closed again
            // before the list is returned.
            List<string> lines = new List<string>();
            if (File.Exists(filePath))
            {
                lines.AddRange(File.ReadLines(filePath));
            }
            return lines;
        }

        /// <summary>
        /// Accepts only absolute https URLs. Anything else shows a warning and returns null.
        /// Network errors from .Result surface as AggregateException, which Form1_Load's catch
        /// logs.
        /// </summary>
        static string GetHtml(string url)
        {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || uri.Scheme != Uri.UriSchemeHttps)
            {
                MessageBox.Show("올바른 HTTPS 형식의 URL을 입력하세요.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }

            using (HttpClient client = new HttpClient())
            {
                return client.GetStringAsync(url).Result;
            }
        }

        /// <summary>
        /// UseShellExecute lets the shell resolve and start the file. Disposing the Process object
        /// at the end of the using block releases only the handle and does not stop the started
        /// program, so it keeps running after this method returns. Launch errors are logged and
        /// also shown to the user.
        /// </summary>
        static void ExecuteExternalProgram(string filePath)
        {
            // 실행할 실행 파일(.exe)의 경로 지정
            try
            {
                // 실행 파일을 실행하는 프로세스 생성
                using (Process process = new Process())
                {
                    process.StartInfo.FileName = filePath;
                    process.StartInfo.UseShellExecute = true;
                    process.Start();
                    
                }
                
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
                MessageBox.Show("Error: " + ex.Message, "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Finds processes by the file name without its extension, so "google_indexing.exe" matches
        /// any running process named google_indexing. It waits only on the first one found and
        /// returns at once when none is running. The wait blocks the UI thread, and errors are only
        /// logged.
        /// </summary>
        static void WaitForProcessExit(string processPath)
        {
            try
            {
                // 특정 경로의 프로세스 찾기
                Process[] processes = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(processPath));

                // 첫 번째 프로세스가 종료될 때까지 대기
                if (processes.Length > 0)
                {
                    processes[0].WaitForExit();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error waiting for process exit: " + ex.Message);
            }
        }

        /// <summary>
        /// Naver indexing flow: validate all four fields, check pass, refresh the queue file from
        /// the sitemap, then log in through Chrome and submit queued URLs one at a time.
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            // 필요에 따라 텍스트 박스에 포커스를 설정하고 메시지를 표시합니다.
            if (string.IsNullOrEmpty(nid.Text) || string.IsNullOrEmpty(npw.Text) || string.IsNullOrEmpty(blogAdr.Text) || string.IsNullOrEmpty(code.Text))
            {
                // 메시지 상자 표시
                MessageBox.Show("빈칸을 모두 채워주세요.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // 조건에 따라 텍스트 박스에 포커스를 설정합니다.
                if (string.IsNullOrEmpty(nid.Text))
                {
                    nid.Focus();
                }
                else if (string.IsNullOrEmpty(npw.Text))
                {
                    npw.Focus();
                }
                else if (string.IsNullOrEmpty(blogAdr.Text))
                {
                    blogAdr.Focus();
                }
                else if (string.IsNullOrEmpty(code.Text))
                {
                    code.Focus();
                }
            }
            else
            {

                // The fields are filled at this point, so a false pass means the startup licence
                // check did not succeed.
                if (pass == false)
                {
                    MessageBox.Show("암호가 틀렸거나 사용 기한을 초과하였습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    string blogAdrText = blogAdr.Text;


                    try
                    {
                        // Fetches the live sitemap over HTTPS from the address typed without a
                        // scheme. If this or any step through the file updates throws, the catch
                        // below only logs it and the Selenium part still runs against whatever
                        // queue file already exists.
                        XmlDocument sitemap = new XmlDocument();
                        sitemap.Load("https://" + blogAdrText + "/sitemap.xml");

                        XmlNamespaceManager nsmgr = new XmlNamespaceManager(sitemap.NameTable);
                        // The loc nodes are found only if the sitemap uses the standard
                        // sitemaps.org 0.9 namespace; a document in another namespace yields zero
                        // nodes and no new URLs.
                        nsmgr.AddNamespace("ns", "http://www.sitemaps.org/schemas/sitemap/0.9"); // 네임스페이스 등록

                        XmlNodeList urlNodes = sitemap.SelectNodes("//ns:url/ns:loc", nsmgr); // 네임스페이스 사용하여 노드 선택


                        // 파일에 있는 줄의 수 세기
                        int urlCount = CountLines(blogAdrText + "_sitemap.txt");

                        // A missing or empty queue means a fresh start. Both the queue and the
                        // used file are emptied, so URLs submitted in earlier runs become eligible
                        // again, and every filtered sitemap URL is written in sitemap order.
                        if (urlCount == 0)
                        {
                            MessageBox.Show("색인 넣기를 처음부터 시작합니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            // Creates the files if absent, so later reads and appends have a file
                            // to work on.
                            ClearFileContent(blogAdrText + "_sitemap.txt");

                            ClearFileContent(blogAdrText + "_used_sitemap.txt");


                            // 추출된 URL 리스트 생성
                            List<string> newUrls = new List<string>();

                            foreach (XmlNode urlNode in urlNodes)
                            {
                                string url = urlNode.InnerText.Trim();

                                // "/category"로 시작하는 URL 건너뛰기
                                // "/tag", "/guestbook"로 시작하는 URL 건너뛰기
                                if (url.StartsWith("https://" + blogAdrText + "/category", StringComparison.OrdinalIgnoreCase) ||
                                    url.StartsWith("https://" + blogAdrText + "/tag", StringComparison.OrdinalIgnoreCase) ||
                                    url.StartsWith("https://" + blogAdrText + "/guestbook", StringComparison.OrdinalIgnoreCase))
                                    continue;

                                // "https://" + blogAdrText와 동일한 경우 추가하지 않음
                                if (url != "https://" + blogAdrText)
                                {
                                    // No deduplication happens on this path, so a URL listed twice
                                    // in the sitemap is queued twice.
                                    newUrls.Add(url);
                                }

                            }

                            // 파일에 새로운 URL 추가
                            File.AppendAllLines(blogAdrText + "_sitemap.txt", newUrls);
                        }
                        else
                        {

                            // 추출된 URL 리스트 생성
                            List<string> newUrls = new List<string>();

                            // 파일에서 기존 URL 읽어오기 (sitemap.txt와 used_sitemap.txt 모두)
                            List<string> existingUrls = ReadExistingUrls(blogAdrText + "_sitemap.txt");
                            // URLs already pending or already submitted are excluded, so each URL
                            // enters the queue at most once across runs unless the sitemap itself
                            // repeats it. List.Contains scans linearly, so the cost grows with
                            // sitemap size times file size.
                            List<string> usedUrls = ReadExistingUrls(blogAdrText + "_used_sitemap.txt");

                            // 중복되지 않은 새로운 URL만 추출
                            foreach (XmlNode urlNode in urlNodes)
                            {
                                string url = urlNode.InnerText.Trim();

                                // "/category", "/tag", "/guestbook"로 시작하는 URL과 "https://" + blogAdrText는 건너뛰기
                                if (url.StartsWith("https://" + blogAdrText + "/category", StringComparison.OrdinalIgnoreCase) ||
                                    url.StartsWith("https://" + blogAdrText + "/tag", StringComparison.OrdinalIgnoreCase) ||
                                    url.StartsWith("https://" + blogAdrText + "/guestbook", StringComparison.OrdinalIgnoreCase) ||
                                    url == "https://" + blogAdrText)
                                    continue;

                                // 이미 존재하는 URL이 아닌 경우에만 추가
                                if (!existingUrls.Contains(url) && !usedUrls.Contains(url))
                                {
                                    // Only URLs absent from both files reach this point.
                                    newUrls.Add(url);
                                }
                            }

                            // sitemap.txt 파일 읽어오기
                            List<string> existingSiteMapLines = new List<string>();
                            // The queue is reread after the dedup lists were built; nothing writes
                            // it in between, so both reads see the same contents.
                            if (File.Exists(blogAdrText + "_sitemap.txt"))
                            {
                                existingSiteMapLines = new List<string>(File.ReadAllLines(blogAdrText + "_sitemap.txt"));
                            }

                            // 맨 위에 추가할 URL 삽입
                            existingSiteMapLines.InsertRange(0, newUrls);

                            // 파일에 새로운 URL 추가 및 업데이트
                            File.WriteAllLines(blogAdrText + "_sitemap.txt", existingSiteMapLines);


                            // Worked example: queue [A, B] and sitemap yielding new URLs C and D
                            // give [C, D, A, B], so newly found pages are submitted before the
                            // older backlog.
                            Console.WriteLine("추출이 완료되었습니다.");
                        }


                    }
                    catch (Exception ex)
                    {
                        // Only logged, so a missing sitemap or a file error does not stop the
                        // browser session below.
                        Console.WriteLine("오류 발생: " + ex.Message);
                    }





                    // ChromeDriver 실행 파일의 경로
                    string currentDirectory = AppDomain.CurrentDomain.BaseDirectory;
                    // The application base directory is passed as the folder in which ChromeDriver
                    // looks for its driver executable.
                    Console.WriteLine("kkkk: " + currentDirectory);




                    // ChromeDriver 생성
                    IWebDriver driver = new ChromeDriver(currentDirectory);


                    // Any failure during login or outside the per-link try ends the whole loop
                    // here, and the finally still runs.
                    try
                    {
                        // 네이버 로그인 페이지 열기
                        string url = "https://nid.naver.com/nidlogin.login?mode=form&url=https%3A%2F%2Fwww.naver.com";
                        // The login form's url parameter names where the browser goes after login;
                        // the loop below navigates explicitly anyway.
                        driver.Navigate().GoToUrl(url);

                        // 로그인 정보 입력
                        string id = nid.Text;
                        // Clipboard.SetText throws on an empty string; the empty-field check above
                        // guarantees both values are non-empty.
                        string pw = npw.Text;

                        // 아이디 입력 필드에 포커스 설정
                        IWebElement idField = driver.FindElement(By.Id("id"));
                        // Each value goes onto the system clipboard and is pasted with Ctrl+V into
                        // the clicked field instead of being typed key by key. Clipboard access
                        // needs the STA UI thread this handler runs on.
                        Clipboard.SetText(id); // 클립보드에 아이디 설정
                        idField.Click();
                        idField.SendKeys(OpenQA.Selenium.Keys.Control + "v"); // Ctrl + V 입력

                        // 잠시 대기
                        Thread.Sleep(1000);

                        // 비밀번호 입력 필드에 포커스 설정
                        IWebElement pwField = driver.FindElement(By.Id("pw"));
                        Clipboard.SetText(pw); // 클립보드에 비밀번호 설정
                        pwField.Click();
                        pwField.SendKeys(OpenQA.Selenium.Keys.Control + "v"); // Ctrl + V 입력

                        // 잠시 대기
                        Thread.Sleep(1000);
                        // Cleared only after both pastes. Until then the password sits on the
                        // system clipboard, where other programs can read it.
                        Clipboard.Clear(); // 클립보드에서 비밀번호 지우기


                        // 2초 대기
                        Thread.Sleep(2000);

                        // 로그인 버튼 클릭
                        driver.FindElement(By.ClassName("btn_login")).Click();
                        // 잠시 대기
                        Thread.Sleep(1000);


                        // Uses the same queue file that the sitemap step above just rewrote.
                        string filenaver = blogAdrText + "_sitemap.txt";

                        // The list is read once and fixes the number of iterations. fileLines[i]
                        // is only logged: each pass submits whatever ReadFirstLink finds at the
                        // head of the file, which shrinks as links are moved, so the logged line
                        // can differ from the URL actually sent.
                        List<string> fileLines = ReadLinesFromFile(filenaver);




                        // 파일의 최대 50줄까지만 읽기
                        int maxLinesToProcess = Math.Min(50, fileLines.Count);
                        // At most 50 submissions per click, matching the daily per-site limit the
                        // quota alert below reports. Example: 12 queued lines give 12 iterations,
                        // 80 give 50.
                        for (int i = 0; i < maxLinesToProcess; i++)
                        {
                            // Once links are removed from the file, later entries of this list no
                            // longer match the file's head.
                            string line = fileLines[i];

                            Console.WriteLine("현재 라인: " + line);

                            // 새로고침 후 URL리퀘스트로 들어간다
                            url = "https://searchadvisor.naver.com/console/site/request/crawl?site=https://" + blogAdrText;
                            // The crawl-request page is reloaded each iteration so the form starts
                            // empty; the fixed two-second sleep stands in for a load check.
                            driver.Navigate().GoToUrl(url);
                            // 로딩 대기
                            Thread.Sleep(2000);

                            // 대기 객체 생성
                            WebDriverWait wait = new WebDriverWait(driver, TimeSpan.FromSeconds(10));


                            // input 요소에 포커스를 설정합니다.
                            IWebElement inputElement = driver.FindElement(By.XPath("//input[@maxlength='2048']"));
                            // Clicking focuses the URL input; Actions.SendKeys below types into
                            // whichever element has focus.
                            inputElement.Click();

                            // Errors for a single link, such as an empty queue or a missing
                            // element, are logged by the matching catch, and the loop moves on to
                            // the next iteration.
                            try
                            {

                                

                                var sitemapFile = blogAdrText + "_sitemap.txt";
                                var usedSitemapFile = blogAdrText + "_used_sitemap.txt";


                                // 첫 번째 링크 읽어오기
                                string firstLink = ReadFirstLink(sitemapFile);

                                Console.WriteLine("kkk: T 눌렀음");


                                // Actions 클래스의 인스턴스를 생성합니다.
                                Actions actions = new Actions(driver);

                                // 첫 번째 링크를 입력합니다.
                                actions.SendKeys(firstLink).Build().Perform();

                                // The confirm button is found as the element two levels above the
                                // span whose text contains "확인", then clicked; the ten-second
                                // sleep gives the page time to answer.
                                inputElement = driver.FindElement(By.XPath("//span[contains(text(),'확인')]/../.."));
                                inputElement.Click();

                                // 페이지 로딩 대기
                                Thread.Sleep(10000);

                                // SwitchTo().Alert() throws when no alert is open, and the catch
                                // below treats that as a successful submission. When an alert is
                                // open, its text decides whether to stop or to mark the link as
                                // handled.
                                try
                                {

                                    // 경고창이 떴는지 확인
                                    IAlert alert = driver.SwitchTo().Alert();

                                    // 경고창의 메시지 읽기
                                    string alertMessage = alert.Text;
                                    Console.WriteLine("kkkAlert 메시지: " + alertMessage);

                                    // 특정 메시지가 포함되어 있는지 확인
                                    if (alertMessage.Contains("사이트별 일간 최대 요청 수를 초과하였습니다."))
                                    {
                                        MessageBox.Show("일간 색인 할당량 50회를 모두 소진하여 프로그램을 종료합니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                                        driver.Quit();
                                        // The quota alert quits the browser and leaves the loop;
                                        // the link stays at the head of the queue for the next
                                        // run, and the finally below still runs.
                                        break;
                                    }
                                    else if (alertMessage.Contains("이미 요청된 URL입니다."))
                                    {
                                        // 경고창의 "확인" 버튼 클릭
                                        alert.Accept();

                                        // 사용된 링크를 used_sitemap.txt로 이동
                                        AppendLinkToUsedSitemap(firstLink, usedSitemapFile);

                                        // sitemap.txt에서 해당 링크 삭제
                                        RemoveUsedLinkFromSitemap(firstLink, sitemapFile);

                                        // Alerts with any other text are neither accepted nor
                                        // handled, so the same head link is submitted again on the
                                        // next iteration.
                                        Console.WriteLine("첫 번째 링크를 used_sitemap.txt에 추가하고 sitemap.txt에서 삭제했습니다.");
                                    }
                                }
                                catch (Exception)
                                {
                                    // 사용된 링크를 used_sitemap.txt로 이동
                                    AppendLinkToUsedSitemap(firstLink, usedSitemapFile);

                                    // sitemap.txt에서 해당 링크 삭제
                                    RemoveUsedLinkFromSitemap(firstLink, sitemapFile);

                                    // No alert counts as success: the link moves from the queue
                                    // file to the used file, so the next iteration reads the
                                    // following link.
                                    Console.WriteLine("첫 번째 링크를 used_sitemap.txt에 추가하고 sitemap.txt에서 삭제했습니다.");
                                }

                            }
                            catch (Exception ex)
                            {
                                // Logged only; the loop continues with the next iteration.
                                Console.WriteLine("오류 발생: " + ex.Message);
                            }


                        }
                    }
                    catch (Exception ex)
                    {
                        // Logged only, and the finally then reports completion regardless of how
                        // many links were actually sent.
                        Console.WriteLine("오류 발생: " + ex.Message);
                    }


                    finally
                    {
                        // Runs after a normal finish, an error and the quota break alike, so the
                        // completion message and driver.Quit always close the session.
                        MessageBox.Show(blogAdrText + "0 색인이 완료 되어 프로그램을 종료합니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        driver.Quit();
                    }
                }
                    
               
            }





        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Starts Chrome by name through the shell with the support link; if "Chrome" cannot be
            // resolved, Process.Start throws from this handler.
            System.Diagnostics.Process.Start("Chrome", "https://open-chat.example/o/support");
        }

        /// <summary>
        /// Enter in any of the four text boxes starts the Naver flow through btn, never the Google
        /// one.
        /// </summary>
        private void nid_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)System.Windows.Forms.Keys.Enter)
            {
                btn.PerformClick();
            }
        }

        private void npw_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)System.Windows.Forms.Keys.Enter)
            {
                btn.PerformClick();
            }
        }

        private void blogAdr_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)System.Windows.Forms.Keys.Enter)
            {
                btn.PerformClick();
            }
        }

        private void code_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)System.Windows.Forms.Keys.Enter)
            {
                btn.PerformClick();
            }
        }

        /// <summary>
        /// Google flow: needs only the blog address and passcode plus pass. It rebuilds its own
        /// pair of queue files with the same filtering, fresh-start and prepend rules as btn_Click,
        /// then hands off to an external program. Nothing in this handler reads the queue files
        /// after writing them.
        /// </summary>
        private void google_btn_Click(object sender, EventArgs e)
        {
            // 필요에 따라 텍스트 박스에 포커스를 설정하고 메시지를 표시합니다.
            if (string.IsNullOrEmpty(blogAdr.Text) || string.IsNullOrEmpty(code.Text))
            {
                // 메시지 상자 표시
                MessageBox.Show("빈칸을 모두 채워주세요.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // 조건에 따라 텍스트 박스에 포커스를 설정합니다.
                if (string.IsNullOrEmpty(blogAdr.Text))
                {
                    blogAdr.Focus();
                }
                else if (string.IsNullOrEmpty(code.Text))
                {
                    code.Focus();
                }
            } else
            {
                if (pass == false)
                {
                    MessageBox.Show("암호가 틀렸거나 사용 기한을 초과하였습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                } else
                {
                    // Kept separate from the Naver files through the "_google_" infix, so the two
                    // services keep independent progress.
                    string blogAdrText = blogAdr.Text;


                    try
                    {
                        XmlDocument sitemap = new XmlDocument();
                        sitemap.Load("https://" + blogAdrText + "/sitemap.xml");

                        XmlNamespaceManager nsmgr = new XmlNamespaceManager(sitemap.NameTable);
                        nsmgr.AddNamespace("ns", "http://www.sitemaps.org/schemas/sitemap/0.9"); // 네임스페이스 등록

                        XmlNodeList urlNodes = sitemap.SelectNodes("//ns:url/ns:loc", nsmgr); // 네임스페이스 사용하여 노드 선택


                        // 파일에 있는 줄의 수 세기
                        int urlCount = CountLines(blogAdrText + "_google_sitemap.txt");

                        // As in btn_Click, a missing or empty queue clears both Google files and
                        // restarts from the full sitemap, which makes URLs from earlier runs
                        // eligible again.
                        if (urlCount == 0)
                        {
                            MessageBox.Show("구글 색인 넣기를 처음부터 시작합니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            ClearFileContent(blogAdrText + "_google_sitemap.txt");

                            ClearFileContent(blogAdrText + "_google_used_sitemap.txt");


                            // 추출된 URL 리스트 생성
                            List<string> newUrls = new List<string>();

                            foreach (XmlNode urlNode in urlNodes)
                            {
                                string url = urlNode.InnerText.Trim();

                                // "/category"로 시작하는 URL 건너뛰기
                                // "/tag", "/guestbook"로 시작하는 URL 건너뛰기
                                if (url.StartsWith("https://" + blogAdrText + "/category", StringComparison.OrdinalIgnoreCase) ||
                                    url.StartsWith("https://" + blogAdrText + "/tag", StringComparison.OrdinalIgnoreCase) ||
                                    url.StartsWith("https://" + blogAdrText + "/guestbook", StringComparison.OrdinalIgnoreCase))
                                    continue;

                                // "https://" + blogAdrText와 동일한 경우 추가하지 않음
                                if (url != "https://" + blogAdrText)
                                {
                                    newUrls.Add(url);
                                }

                            }

                            // 파일에 새로운 URL 추가
                            File.AppendAllLines(blogAdrText + "_google_sitemap.txt", newUrls);
                        }
                        else
                        {

                            // 추출된 URL 리스트 생성
                            List<string> newUrls = new List<string>();

                            // 파일에서 기존 URL 읽어오기 (sitemap.txt와 used_sitemap.txt 모두)
                            List<string> existingUrls = ReadExistingUrls(blogAdrText + "_google_sitemap.txt");
                            // Deduplicates against both Google files only, so a URL already sent
                            // to Naver is still queued here.
                            List<string> usedUrls = ReadExistingUrls(blogAdrText + "_google_used_sitemap.txt");

                            // 중복되지 않은 새로운 URL만 추출
                            foreach (XmlNode urlNode in urlNodes)
                            {
                                string url = urlNode.InnerText.Trim();

                                // "/category", "/tag", "/guestbook"로 시작하는 URL과 "https://" + blogAdrText는 건너뛰기
                                if (url.StartsWith("https://" + blogAdrText + "/category", StringComparison.OrdinalIgnoreCase) ||
                                    url.StartsWith("https://" + blogAdrText + "/tag", StringComparison.OrdinalIgnoreCase) ||
                                    url.StartsWith("https://" + blogAdrText + "/guestbook", StringComparison.OrdinalIgnoreCase) ||
                                    url == "https://" + blogAdrText)
                                    continue;

                                // 이미 존재하는 URL이 아닌 경우에만 추가
                                if (!existingUrls.Contains(url) && !usedUrls.Contains(url))
                                {
                                    newUrls.Add(url);
                                }
                            }

                            // sitemap.txt 파일 읽어오기
                            List<string> existingSiteMapLines = new List<string>();
                            if (File.Exists(blogAdrText + "_google_sitemap.txt"))
                            {
                                // New URLs are inserted ahead of the existing backlog, so the
                                // newest pages come first in the file.
                                existingSiteMapLines = new List<string>(File.ReadAllLines(blogAdrText + "_google_sitemap.txt"));
                            }

                            // 맨 위에 추가할 URL 삽입
                            existingSiteMapLines.InsertRange(0, newUrls);

                            // 파일에 새로운 URL 추가 및 업데이트
                            File.WriteAllLines(blogAdrText + "_google_sitemap.txt", existingSiteMapLines);


                            Console.WriteLine("추출이 완료되었습니다.");
                        }


                    }
                    catch (Exception ex)
                    {
                        // Errors are only logged; the external program is still launched next,
                        // with whatever the Google queue files hold, and the handler then blocks
                        // until that process exits.
                        Console.WriteLine("오류 발생: " + ex.Message);
                    }


                    // 실행할 실행 파일(.exe)의 경로 지정
                    string filePath = "google_indexing.exe";

                    // 외부 프로그램 실행
                    ExecuteExternalProgram(filePath);






                    // 프로세스 종료 대기
                    WaitForProcessExit(filePath);
                }
            }            
        }

        
    }
}
