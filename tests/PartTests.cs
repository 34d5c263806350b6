using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

// Tests in this one class run one after another, so the orders of 003 and 012 never meet on the
// SQL Server stand-in's data.
public class PartTests
{
    // Starts a part's program under mono, as its user does, and returns what it prints.
    static string Run(string exe, string input = "")
    {
        var start = new ProcessStartInfo("mono", exe)
        {
            WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
            UseShellExecute = false,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            StandardOutputEncoding = Encoding.UTF8,
        };
        using (var process = Process.Start(start))
        {
            process.StandardInput.Write(input);
            process.StandardInput.Close();
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }
    }

    // Paints a form through its own OnPaint on white and tells whether anything was drawn.
    static bool Paints(Form form)
    {
        using (form)
        using (var bitmap = new Bitmap(300, 300))
        using (var graphics = Graphics.FromImage(bitmap))
        {
            graphics.Clear(Color.White);
            typeof(Form).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { new PaintEventArgs(graphics, new Rectangle(0, 0, 300, 300)) });
            for (int x = 0; x < bitmap.Width; x++)
                for (int y = 0; y < bitmap.Height; y++)
                    if (bitmap.GetPixel(x, y).ToArgb() != Color.White.ToArgb())
                        return true;
            return false;
        }
    }

    [Fact]
    public void PointsAndSizesPrintsCornersAndSize()
    {
        string output = Run("PointsAndSizes.exe");
        Assert.Contains("左上点 = {X=10,Y=10}", output);
        Assert.Contains("右下点 = {X=60,Y=60}", output);
        Assert.Contains("サイズ = {Width=50, Height=50}", output);
    }

    // The scroll height is the drawn list, a font's line a family and a margin above and below it,
    // so no name lies past the scroll range.
    [Fact]
    public void EnumFontFamiliesPaintsInstalledFonts()
    {
        var form = new EnumFontFamilies.Form1();
        Assert.True(Paints(form));
        int height = 20;
        foreach (FontFamily family in new InstalledFontCollection().Families)
            if (family.IsStyleAvailable(FontStyle.Regular))
                using (var font = new Font(family.Name, 10))
                    height += font.Height;
        Assert.Equal(height, form.AutoScrollMinSize.Height);
    }

    [Fact]
    public void SimpleTextPaintsItsText()
    {
        Assert.True(Paints(new Simple_Text.Form1()));
    }

    [Fact]
    public void HelloGreetsThroughRemotingWithItsLease()
    {
        string output = Run("HelloExample.exe 太郎");
        Assert.Contains("Hello, 太郎", output);
        Assert.Contains("InitialLeaseTime = 00:10:00", output);
        Assert.Contains("RenewOnCallTime = 00:00:40", output);
    }

    [Fact]
    public void FactorialOfZeroAndFive()
    {
        string output = Run("FactorialExample.exe 0 5");
        Assert.Contains("0! = 1\n", output);
        Assert.Contains("5! = 120\n", output);
    }

    [Fact]
    public void PrincipalCheckRefusesWithoutUsersRole()
    {
        string output = Run("SecurityApp3.exe");
        Assert.Contains("現在のプリンシパルがローカル Users グループに必要です。", output);
        Assert.DoesNotContain("（ローカル Users グループのメンバーです）。", output);
    }

    // The first order commits and the second fails on product 5's stock; a second run only succeeds
    // again because Restore put product 2 back after Enter.
    [Theory]
    [InlineData("TransactionClient.exe")]
    [InlineData("TransactionClient2.exe")]
    public void OrdersCommitThenFailThenRestore(string exe)
    {
        for (int run = 0; run < 2; run++)
        {
            string[] outcomes = Run(exe, "\n").Split('\n').Where(line => line.StartsWith("トランザクションが")).ToArray();
            Assert.Equal(new[] { "トランザクションが成功しました。", "トランザクションが失敗しました。" }, outcomes);
        }
    }
}
