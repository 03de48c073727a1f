using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NaverInstantIndexing.Tests
{
    public class FormTests
    {
        const string WrongCode = "암호가 틀렸거나 사용 기한을 초과하였습니다.";
        const string FillAll = "빈칸을 모두 채워주세요.";

        [Fact]
        public void Start_PrefillsTheFourFieldsFromInfoTxt()
        {
            using (var form = new FormHarness("ID: myid\nPW: mypw\n주소: myblog.tistory.com\n패스코드: abc123\n"))
            {
                Assert.Equal("네이버 구글 자동 색인 프로그램", form.Form.Text);
                Assert.Equal("myid", form.Get<TextBox>("nid").Text);
                Assert.Equal("mypw", form.Get<TextBox>("npw").Text);
                Assert.Equal("myblog.tistory.com", form.Get<TextBox>("blogAdr").Text);
                Assert.Equal("abc123", form.Get<TextBox>("code").Text);
            }
        }

        [Fact]
        public void PasscodeCheck_RefusesBothButtonsWhenTheLicencePageIsOutOfReach()
        {
            using (var form = new FormHarness("ID: myid\nPW: mypw\n주소: myblog.tistory.com\n패스코드: abc123\n"))
            {
                Assert.Equal(new[] { WrongCode }, form.Click("btn"));
                Assert.Equal(new[] { WrongCode }, form.Click("google_btn"));
                // The only file left is info.txt, so a refused check writes no queue or sitemap
                // file.
                Assert.Equal(new[] { "info.txt" }, Directory.GetFiles(form.Folder, "*").Select(Path.GetFileName));
            }
        }

        [Fact]
        public void EmptyFields_EnterAsksToFillThemAndFocusesTheFirstEmptyOne()
        {
            using (var form = new FormHarness())
            {
                var enter = new KeyPressEventArgs((char)Keys.Enter);
                string[] order = { "nid", "npw", "blogAdr", "code" };
                // Each pass fills the first `filled` boxes and presses Enter in a later box: for
                // example, filled=0 presses it in code with all four empty, and filled=1 presses
                // it in blogAdr with only nid set. Focus must always land on order[filled],
                // whichever box got the key.
                for (int filled = 0; filled < order.Length; filled++)
                {
                    // code stays empty in every pass, so at filled=3 it is the only empty box and
                    // Enter is pressed in nid.
                    form.Fill(filled > 0 ? "id" : "", filled > 1 ? "pw" : "", filled > 2 ? FormHarness.Address : "", "");
                    Assert.Equal(new[] { FillAll }, form.Call(order[3 - filled] + "_KeyPress", enter));
                    Assert.True(form.Get<TextBox>(order[filled]).Focused, order[filled]);
                }

                // the Google button asks for the address, then the passcode only
                form.Fill("", "", "", "");
                Assert.Equal(new[] { FillAll }, form.Click("google_btn"));
                Assert.True(form.Get<TextBox>("blogAdr").Focused);
                form.Fill("", "", FormHarness.Address, "");
                Assert.Equal(new[] { FillAll }, form.Click("google_btn"));
                Assert.True(form.Get<TextBox>("code").Focused);
            }
        }
    }
}
