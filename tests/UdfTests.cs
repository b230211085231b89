/*
 * Checks the Udf helpers by their results: text padding and cutting, numbers as text, date
 * strings, check digits and accounts, file and folder handling, and mail with logging. Each test
 * gets a fresh temp folder, written with backslashes, and the archive root is moved under it, so
 * archive and log folders land inside it and are removed by Dispose. Validators that report a
 * problem open message boxes, so those calls come after Answer starts a timer that closes them.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Altetro.Tests
{
    public class UdfTests : Pomoc, IDisposable
    {
        /// <summary>A fresh temporary folder, written with backslashes as Udf writes paths.</summary>
        readonly string dir = Path.GetTempPath().TrimEnd('/') + @"\altetro" + Guid.NewGuid().ToString("N");

        public UdfTests()
        {
            Directory.CreateDirectory(dir);
            // Putting the archive root inside the test folder means GetArhivaDir and the mail log
            // write there and are deleted along with it.
            User.Earhiva = dir + @"\Arhiva";
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void TextHelpers()
        {
            Assert.Equal("abc", Udf.MaxLength("abcdef", 3));
            Assert.Equal("bc", Udf.SubString("abc", 1, 10));
            // A start past the end yields an empty string, while a length past the end is cut to
            // what remains.
            Assert.Equal("", Udf.SubString("abc", 5, 2));
            Assert.Equal("00123", Udf.LSN("123"));
            Assert.Equal("0042", Udf.LeadZero("42", 4));
            // Input that is too long keeps its rightmost characters, and LeadSpace cuts the same
            // way.
            Assert.Equal("345", Udf.LeadZero("12345", 3));
            Assert.Equal("   ", Udf.Space(3));
            Assert.Equal("345", Udf.LeadSpace("12345", 3));
            Assert.Equal("ab  ", Udf.SetLength("ab", 4));
            Assert.Equal("abc", Udf.SetLength("abcdef", 3));
            // Dashes and spaces are removed, leaving only the digits.
            Assert.Equal("012340567", Udf.TelFotmat("01-234 567", 0));
            Assert.Equal("x", Udf.BetwenString("a=[ x ] b", "=[", "]"));
            var answered = Answer(DialogResult.OK);
            // Here a closing bracket comes before the start marker. The test expects the text
            // after the marker and no message box.
            Assert.Equal("x", Udf.BetwenString("] a=[x]", "a=[", "]"));
            Assert.Equal(0, answered());
        }

        [Fact]
        public void NumbersAsText()
        {
            Assert.Equal("1.234.50", Udf._strPointSep(1234.5));
            Assert.Equal("12.50", Udf._NumPointSep("12,5"));
            Assert.Equal("1234.50", Udf._NumXml(1234.5));
            // The decimal point is removed rather than the decimals, so 12.34 becomes 1234, padded
            // to eight digits.
            Assert.Equal("00001234", Udf.LeadZeroNum(12.34, 8));
            // Likewise 5.5 is taken with two decimals as 550 and padded to 16 digits.
            Assert.Equal("0000000000000550", Udf.LeadZeroDecimal15(5.5));
            // The dots and the trailing ,- are dropped and the sign is kept, giving -1234.
            Assert.Equal("-1234", Udf.TextToIntString("-1.234,-"));
            Assert.Equal(0, Udf.ToInt32("-"));
            Assert.Equal(1234, Udf.ToInt32("1.234,-"));
            Assert.Equal(12345678901L, Udf.ToInt64("12.345.678.901"));
        }

        [Fact]
        public void Dates()
        {
            Assert.Equal("31.01.2024", Udf.KrajMjeseca("31.01.2024"));
            // February of a non-leap year ends on the 28th.
            Assert.Equal("28.02.2023", Udf.KrajMjeseca("15.02.2023"));
            Assert.Equal("31.12.2024", Udf.KrajMjeseca("30.12.2024"));
            string doDana;
            // Returns the first day of the quarter and passes its last day back through the out
            // parameter.
            Assert.Equal("01.10.2024", Udf.GetKvartalRange(out doDana, 4, 2024));
            Assert.Equal("31.12.2024", doDana);
            Assert.Equal("01.04.2024", Udf.GetKvartalRange(out doDana, 2, 2024));
            Assert.Equal("30.06.2024", doDana);
            var datum = new DateTime(2024, 3, 5);
            Assert.Equal("2024-03-05", Udf.enDate(datum));
            Assert.Equal("0324", Udf.MMYY(datum));
            Assert.Equal("03.24", Udf.SepMMYY(datum));
            Assert.Equal("05032024", Udf.DDMMYY(datum));
            // Skipping one month forward or back crosses the year boundary in both directions.
            Assert.Equal("0125", Udf.SKIPMMYY("12.24", 1));
            Assert.Equal("1224", Udf.SKIPMMYY("01.25", -1));
            Assert.Equal("20240305", Udf.GGGGMMDD("05.03.2024"));
            Assert.Equal(184, Udf.MjesecniFondSati(new DateTime(2026, 12, 14), 8));
            Assert.Equal(181, Udf.MjesecniFondSati(new DateTime(2026, 12, 14), 7));
        }

        [Fact]
        public void CheckDigitsAndAccounts()
        {
            // Model11 appends a check digit, and changing the first digit makes validation fail.
            string oib = Udf.Model11("1234567890");
            Assert.True(Udf.Valid11(oib, 11));
            Assert.False(Udf.Valid11("2" + oib.Substring(1), 11));
            Assert.Equal("124", Udf.Model05("12"));
            string poziv = Udf.Model05("2024031");
            Assert.True(Udf.Valid05(poziv));
            Assert.False(Udf.Valid05("3" + poziv.Substring(1)));
            // Only the part before the dash gets the check digit: 12 becomes 124 and the -5 is
            // kept.
            Assert.Equal("124-5", Udf.Model05("12-5"));

            Assert.Equal("HR1210010051863000160", Udf.IbanFromZiro("1001005-1863000160"));
            Assert.True(Udf.ValidIban("HR1210010051863000160"));
            // Spaces inside an IBAN are accepted, and changing the last digit of either IBAN makes
            // it fail.
            Assert.True(Udf.ValidIban("DE89 3704 0044 0532 0130 00"));
            Assert.False(Udf.ValidIban("HR1210010051863000161"));
            Assert.False(Udf.ValidIban("DE89370400440532013001"));
            Assert.True(Udf.ValidZiro("1001005-1863000160"));

            var box = new TextBox { Text = "1001005-1863000160" };
            // These validators return false when nothing is wrong. The giro number is accepted and
            // rewritten in place as its IBAN, and a valid OIB and a mail with outer spaces also
            // pass.
            Assert.False(Udf.ValidIbanExt(box));
            Assert.Equal("HR1210010051863000160", box.Text);
            Assert.False(Udf.ValidOib(new TextBox { Text = oib }));
            Assert.False(Udf.ValidEmail(new TextBox { Text = " ana@firma.hr " }));

            // The wrong giro returns false, while the empty OIB box and the mail without @ return
            // true. Between them the three calls raise four boxes, all answered No.
            var answered = Answer(DialogResult.No);
            Assert.False(Udf.ValidZiro("1001006-1863000160"));
            Assert.True(Udf.ValidOib(new TextBox()));
            Assert.True(Udf.ValidEmail(new TextBox { Text = "ana.firma.hr" }));
            Assert.Equal(4, answered());
        }

        [Fact]
        public void FilesAndFolders()
        {
            string rep = dir + @"\novi\rep01.txt";
            // The missing folder is created and the call returns true.
            Assert.True(Udf.CheckFileDir(rep));
            Assert.True(Directory.Exists(dir + @"\novi"));
            File.WriteAllText(rep, "abc");
            var answered = Answer(DialogResult.No);
            // When the file already exists a question box appears. Answering No returns false and
            // leaves the file in place.
            Assert.False(Udf.CheckFileDir(rep));
            Assert.Equal(1, answered());
            Assert.True(File.Exists(rep));

            Assert.Equal(dir + @"\novi", Udf.DirFromPath(rep));
            Assert.Equal("rep01", Udf.GetFileName(rep));
            // The trailing number is incremented and keeps its width: 01 becomes 02.
            Assert.Equal(dir + @"\novi\rep02.txt", Udf.FileWithSerial(rep));
            Assert.Equal(rep, Udf.GetFileExt(dir + @"\novi", "txt"));
            Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", Udf.GetSHA1(rep));
            Assert.Equal("a_b_c", Udf.ValidFilename("a:b?c"));
            // The subfolder is created beside the file and returned with a trailing backslash.
            Assert.Equal(dir + @"\novi\stari\", Udf.CheckDir(rep, "stari"));
            Assert.True(Directory.Exists(dir + @"\novi\stari"));

            string arhiva = Udf.GetArhivaDir("Izvodi");
            // Archive folders are laid out as root, working year, then the given name, ending with
            // a backslash.
            Assert.Equal(User.Earhiva + @"\" + User.Godina + @"\Izvodi\", arhiva);
            Assert.True(Directory.Exists(arhiva));

            // The file is renamed to .bak with its content unchanged, and no .txt remains.
            Udf.RenameToBak(rep);
            Assert.False(File.Exists(rep));
            Assert.Equal("abc", File.ReadAllText(dir + @"\novi\rep01.bak"));
        }

        [Fact]
        public void SendMailDeliversAndLogs()
        {
            string attached = dir + @"\izvod.txt";
            File.WriteAllText(attached, "izvod");
            User.MailServer = "localhost";
            // Python's smtpd DebuggingServer prints every message it receives to stdout. The -u
            // flag turns off buffering, so the output can still be read after the process is
            // killed.
            var server = Process.Start(new ProcessStartInfo("python3", "-u -m smtpd -n -c DebuggingServer 127.0.0.1:25")
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            try
            {
                // Waits up to 50 tries of 100 ms for the port to accept a connection before
                // sending.
                for (int i = 0; i < 50; i++)
                    try { new TcpClient("127.0.0.1", 25).Close(); break; }
                    catch (SocketException) { Thread.Sleep(100); }
                Udf.SendMail("knjigovodstvo@firma.hr", "banka@banka.hr", "Izvod broj 7", "U prilogu.", attached);
            }
            finally
            {
                // Killed in finally, so a failing send does not leave the server running.
                server.Kill();
            }
            string received = server.StandardOutput.ReadToEnd();
            Assert.Contains("Subject: Izvod broj 7", received);
            Assert.Contains("izvod.txt", received);

            var answered = Answer(DialogResult.OK);
            // A missing attachment makes the send fail with one message box.
            Udf.SendMail("knjigovodstvo@firma.hr", "banka@banka.hr", "Izvod broj 8", "U prilogu.", dir + @"\nema.txt");
            Assert.Equal(1, answered());

            string[] log = File.ReadAllLines(Udf.GetArhivaDir("Mail") + "mail.log");
            Assert.Equal(2, log.Length);
            // Each send adds one log line. A success ends with the recipient and the attachment
            // path, and a failure starts with the recipient and the error text.
            Assert.EndsWith(" banka@banka.hr - " + attached, log[0]);
            Assert.StartsWith("banka@banka.hr - Greška pri otpremi: ", log[1]);
        }
    }
}
