/*
 * Tests the signature form in two ways. In process, the tests build the form from a source and a
 * target path and check its first control and the tool button named "1". Out of process, they
 * start the built program under mono, drive its windows with xdotool and wmctrl, and read message
 * boxes back through the clipboard. xUnit makes a new instance per test, so each test gets its own
 * temporary folder, which Dispose deletes after killing any program still running. Start must come
 * before WaitFor("Signature"), Close or Message, since those act on that process's windows.
 */
namespace bidder_signature.Tests
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using Xunit;

    /// <summary>
    /// Needs an X display with a window manager, and xdotool, wmctrl and xclip: the tests that end in a
    /// message box or in the program killing itself start the built program and drive it as a user would.
    /// </summary>
    public class SignatureTests : IDisposable
    {
        /// <summary>
        /// This is the smallest text that starts with the "%PDF-" header the open call checks in
        /// its first five bytes; the "text" files below fail that check.
        /// </summary>
        private const string Pdf = "%PDF-1.4\n%%EOF\n";
        private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        private Process _program;

        private string Target => Path.Combine(_folder, "target.pdf");

        public void Dispose()
        {
            // A test that fails partway leaves its program open, so it is killed here before the
            // folder it may still be writing to is deleted.
            if (_program != null && !_program.HasExited) _program.Kill();
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void OpeningPdfShowsViewerAndEnablesSaveTool()
        {
            using (var form = Show(Write("source.pdf", Pdf)))
            {
                Assert.True(Viewer(form).Visible);
                Assert.Equal("保存签章文件", SaveTool(form).Text);
                Assert.True(SaveTool(form).Enabled);
            }

            // A source without the PDF header is refused by the open call, so the viewer stays
            // hidden and the save tool stays disabled.
            using (var form = Show(Write("source.txt", "text")))
            {
                Assert.False(Viewer(form).Visible);
                Assert.False(SaveTool(form).Enabled);
            }
        }

        [Fact]
        public void ResizeHidesViewerAndFitsItOnlyWhileDocumentIsOpen()
        {
            using (var form = Show(Write("source.pdf", Pdf)))
            {
                // OnResizeBegin and OnResizeEnd are protected on Form, so Raise calls them through
                // reflection instead of resizing a real window.
                Raise(form, "OnResizeBegin");
                Assert.False(Viewer(form).Visible);
                Raise(form, "OnResizeEnd");
                Assert.True(Viewer(form).Visible);
                Assert.Equal(form.ClientSize, Viewer(form).Size);
            }

            using (var form = Show(Write("source.txt", "text")))
            {
                Raise(form, "OnResizeEnd");
                Assert.False(Viewer(form).Visible);
            }
        }

        [Fact]
        public void MissingSourceIsReportedAndCloseSavesNothing()
        {
            var source = Path.Combine(_folder, "missing.pdf");
            Start(source);
            Assert.Contains("操作失败, 要打开的文档不存在." + source, Message());
            // Return dismisses the error box; closing with OK afterwards must still end the
            // program without creating the target.
            Key("Return");
            Close("Return");
            Assert.True(_program.WaitForExit(20000));
            Assert.False(File.Exists(Target));
        }

        [Fact]
        public void SaveToolWritesTargetAndEndsProgram()
        {
            // A directory at the target path makes the byte write throw, so the save returns 0 and
            // the program shows its failure message; deleting the directory later lets the second
            // click succeed.
            Directory.CreateDirectory(Target);
            Start(Write("source.pdf", Pdf));
            // With --window, the click at (40, 12) is relative to the form's window and is
            // expected to land on the save tool.
            Run("xdotool", $"mousemove --window {WaitFor("Signature")} 40 12 click 1");
            Assert.Contains("操作失败, 签章文件保存失败." + Target, Message());
            Key("Return");
            Directory.Delete(Target);
            Run("xdotool", $"mousemove --window {WaitFor("Signature")} 40 12 click 1");
            Assert.True(_program.WaitForExit(20000));
            // The save writes the opened bytes back unchanged, so the target text equals Pdf.
            Assert.Equal(Pdf, File.ReadAllText(Target));
        }

        [Fact]
        public void ClosingAsksFirstAndSavesOnlyOnOk()
        {
            Start(Write("source.pdf", Pdf));
            Close("Escape");
            // Escape cancels the confirmation, so a two-second wait that times out shows the
            // program is still running.
            Assert.False(_program.WaitForExit(2000));
            Assert.False(File.Exists(Target));
            Directory.CreateDirectory(Target);
            Close("Return");
            Assert.Contains("操作失败, 签章文件保存失败." + Target, Message());
            Key("Return");
            Assert.False(_program.WaitForExit(2000));
            Directory.Delete(Target);
            Close("Return");
            Assert.True(_program.WaitForExit(20000));
            Assert.Equal(Pdf, File.ReadAllText(Target));
        }

        private string Write(string name, string text)
        {
            var path = Path.Combine(_folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        private Signature Show(string source)
        {
            // The arguments come in the same order as the program's command line: source, then
            // target.
            var form = new Signature(new[] {source, Target});
            form.Show();
            return form;
        }

        private static Control Viewer(Form form) => form.Controls[0];

        /// <summary>
        /// The button is found by the Name that AppendTools set from its index string.
        /// </summary>
        private static ToolStripItem SaveTool(Form form) => Viewer(form).Controls.OfType<ToolStrip>().Single().Items["1"];

        private static void Raise(Form form, string method) =>
            typeof(Form).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] {EventArgs.Empty});

        private void Start(string source)
        {
            var program = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bidder_signature.exe");
            // Both paths are quoted so that a temporary folder containing spaces still reaches the
            // program as two arguments.
            _program = Process.Start(new ProcessStartInfo("mono", $"\"{program}\" \"{source}\" \"{Target}\"") {UseShellExecute = false});
        }

        private static string Run(string command, string arguments)
        {
            // Every tool call goes through timeout 20, so a window that never appears fails the
            // test instead of hanging it.
            using (var process = Process.Start(new ProcessStartInfo("timeout", $"20 {command} {arguments}") {UseShellExecute = false, RedirectStandardOutput = true}))
            {
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        /// <summary>Waits until a window of that name is shown, and gives it a second to settle and take the focus.</summary>
        private static string WaitFor(string name)
        {
            // --sync blocks until a match exists, and the anchored pattern matches the whole
            // title; the first line of output is the first window id found.
            var window = Run("xdotool", $"search --sync --onlyvisible --name ^{name}$").Split('\n')[0];
            Thread.Sleep(1000);
            return window;
        }

        private static void Key(string keys)
        {
            Run("xdotool", "key " + keys);
            Thread.Sleep(500);
        }

        /// <summary>Waits for a message box by its OK button; on Ctrl+C it copies its caption, text and buttons.</summary>
        private static string Message()
        {
            WaitFor("OK");
            Key("ctrl+c");
            return Run("xclip", "-o -selection clipboard");
        }

        private static void Close(string answer)
        {
            WaitFor("Signature");
            // wmctrl closes the window by its title, which raises the form's close confirmation as
            // a user's close would.
            Run("wmctrl", "-c Signature");
            Assert.Contains("确定完成签章并且退出签章工具吗?", Message());
            Key(answer);
        }
    }
}
