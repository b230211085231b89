/*
 * Static helpers used across the program for fixed-width text, file and folder paths, date
 * strings, check digits, account and IBAN checks, e-mail sending and amounts in words, plus two
 * TextBox controls for numbers. Several helpers read shared settings from User (archive root,
 * year, mail server) and talk to the user through Javi, whose Sell returns a DialogResult. The
 * TextBox checks ValidOib, ValidIbanExt and ValidEmail return true when the entry should be
 * rejected. Valid05, Valid11, ValidIban and ValidZiro return true for a valid number. BrojEdit and
 * NumEdit each cache a parsed value, which the Value setter and the Leave handler keep in step
 * with the text.
 */
using System;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Net.Mail;
using System.Text;
using System.Text.RegularExpressions;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Cryptography;

namespace Altetro
{
    /// <summary>
    /// Summary description for Udf.
    /// </summary>
    public class Udf
    {
        /// <summary>
        /// Cuts the text to at most len characters and returns shorter text unchanged, so
        /// ("abcdef", 3) gives "abc".
        /// </summary>
        public static string MaxLength(string String, int len)
        {
            if (String.Length > len)
                return String.Substring(0, len);
            return String;
        }

        /// <summary>
        /// Returns the trimmed text between the first occurrence of start and the first occurrence
        /// of end after it.
        /// </summary>
        public static string BetwenString(string line, string start, string end)
        {
            int start_pos, end_pos, len;
            start_pos = line.IndexOf(start);
            if (start_pos < 0) return string.Empty;
            start_pos += start.Length;

            // A null or missing end takes the rest of the line, and a missing start gives an empty
            // string: ("a=[ x ]b", "[", "]") gives "x", and ("k: v", ": ", null) gives "v".
            end_pos = -1;
            if (end != null) end_pos = line.IndexOf(end, start_pos);
            if (end_pos == -1) end_pos = line.Length;

            len = end_pos - start_pos;
            return line.Substring(start_pos, len).Trim();
        }

        /// <summary>
        /// Clamps width so the slice never runs past the end. ("abcde", 3, 5) shrinks width to 2
        /// and gives "de", while a start at or past the end leaves width below 1 and gives an empty
        /// string.
        /// </summary>
        public static string SubString(string source, int start, int width)
        {
            int max_len = source.Length;
            if (width > max_len - start)
            {
                width = max_len - start;
                if (width < 1) return string.Empty;
            }
            return source.Substring(start, width);
        }

        /// <summary>
        /// Left-pads with zeros to exactly five characters and keeps only the last five of longer
        /// input: "42" gives "00042", and "1234567" gives "34567".
        /// </summary>
        public static string LSN(string strBroj)
        {
            string LSN = "00000" + strBroj;
            return LSN.Substring(LSN.Length - 5);
        }

        /// <summary>
        /// Prepending Len zeros makes the text at least Len long before the last Len characters are
        /// taken. So ("7", 3) gives "007", and longer input loses characters on the left: ("12345",
        /// 3) gives "345".
        /// </summary>
        public static string LeadZero(string String, int Len)
        {
            StringBuilder LeadString = new StringBuilder();
            for (int i = 0; i < Len; i++)
                LeadString.Append("0");

            string tempString = LeadString.ToString() + String;
            return tempString.Substring(tempString.Length - Len);
        }

        /// <summary>
        /// A Len of zero or less gives an empty string.
        /// </summary>
        public static string Space(int Len)
        {
            StringBuilder LeadString = new StringBuilder();
            for (int i = 0; i < Len; i++)
                LeadString.Append(" ");
            return LeadString.ToString();
        }

        /// <summary>
        /// Right-aligns the text in Len characters with spaces and cuts from the left when it is
        /// longer: ("42", 5) gives "   42". BrojEdit relies on this for its five-character display.
        /// </summary>
        public static string LeadSpace(string String, int Len)
        {
            StringBuilder LeadString = new StringBuilder();
            for (int i = 0; i < Len; i++)
                LeadString.Append(" ");

            string tempString = LeadString.ToString() + String;
            return tempString.Substring(tempString.Length - Len);
        }

        /// <summary>
        /// Left-aligns the text in exactly Len characters, padding with spaces or cutting on the
        /// right: ("ab", 4) gives "ab  ".
        /// </summary>
        public static string SetLength(string String, int Len)
        {
            StringBuilder LeadString = new StringBuilder();
            for (int i = 0; i < Len; i++)
                LeadString.Append(" ");
            return (String + LeadString.ToString()).Substring(0, Len);
        }

        /// <summary>
        /// Drops leading zeros and all dashes, then puts a single "0" back in front. Mode 1 also
        /// inserts "00" after that zero and turns each space into "00"; any other mode turns each
        /// space into "0". For "01 234-56", mode 0 gives "01023456" and mode 1 gives "00010023456".
        /// </summary>
        public static string TelFotmat(string Tel, int mod)
        {
            string trimTel = Tel.TrimStart("0".ToCharArray());
            trimTel = trimTel.Replace("-", string.Empty);
            string broj = "0";
            //mali broj 20-30
            if (mod == 1) return broj + "00" + trimTel.Replace(" ", "00");
            //nazad
            return broj + trimTel.Replace(" ", "0");
        }

        /// <summary>
        /// Returns true when the caller may write to the path. An existing file is deleted unless
        /// Javi.Sell returns No, in which case false comes back and the file stays. A path with no
        /// file gets its folder created first.
        /// </summary>
        public static bool CheckFileDir(string Izvjestaj)
        {
            if (File.Exists(Izvjestaj))
            {
                if (Javi.Sell("Datoteka " + Izvjestaj + " postoji! Prebrisati?") == DialogResult.No) return false;
                File.Delete(Izvjestaj);
            }
            else
            {
                // provjera direktorija
                string cdir = DirFromPath(Izvjestaj);
                if (!Directory.Exists(cdir)) Directory.CreateDirectory(cdir);
            }
            return true;
        }

        /// <summary>
        /// Builds root\year\subdir\ from User.Earhiva with trailing dashes trimmed, using
        /// User.Godina when godina is empty, and creates the folder if needed. The trailing
        /// backslash lets callers append a bare file name, as SendMail does with mail.log.
        /// </summary>
        public static string GetArhivaDir(string subdir, string godina = "")
        {
            string osnDir = User.Earhiva.TrimEnd('-');
            string godinaString = godina;
            if (godina == string.Empty) godinaString = User.Godina.ToString();

            string tDir = osnDir + @"\" + godinaString + @"\" + subdir + @"\";
            if (!Directory.Exists(tDir)) Directory.CreateDirectory(tDir);
            return tDir;
        }

        /// <summary>
        /// Returns everything before the last backslash, without it: "C:\a\b.txt" gives "C:\a".
        /// </summary>
        public static string DirFromPath(string Path)
        {
            int jj = Path.LastIndexOf(@"\");
            return Path.Substring(0, jj);
        }

        /// <summary>
        /// Returns the text between the last backslash and the last dot: "C:\a\rep.pdf" gives
        /// "rep".
        /// </summary>
        public static string GetFileName(string path)
        {
            int p1 = path.LastIndexOf(@"\");
            int p2 = path.LastIndexOf(@".");
            return path.Substring(p1 + 1, p2 - 1 - p1);
        }

        /// <summary>
        /// Renames the file to the .bak extension.
        /// </summary>
        public static void RenameToBak(string filePath)
        {
            // Keeps the folder and base name and swaps only the extension, so "C:\a\data.txt" is
            // moved to "C:\a\data.bak".
            FileInfo fileInfo       = new FileInfo(filePath);
            string   newExtension   = ".bak";
            fileInfo.MoveTo(Path.ChangeExtension(fileInfo.FullName, newExtension));
        }

        /// <summary>
        /// The first pass copies the name, writing "_" for each control character and for each of
        /// double quote, *, /, :, &lt;, &gt;, ? and |, so "a:b?.txt" becomes "a_b_.txt". A
        /// backslash survives only when containsFolder is set. That flag also keeps a leading drive
        /// prefix such as "C:", whose colon would otherwise be replaced.
        /// </summary>
        public static string ValidFilename(string filename, bool containsFolder = false)
        {
            var builder = new StringBuilder(filename.Length + 12);
            int startIndex = 0;

            if (containsFolder)
            {
                // Preserving Volume Separator Char
                var m = Regex.Match(filename, @"^[a-zA-Z]\:", RegexOptions.IgnoreCase);
                // The drive prefix is copied as is and the loop starts after it, so only this
                // first colon escapes replacement.
                if (m.Success)
                {
                    builder.Append(m.Value);
                    startIndex = m.Length;
                }
            }

            for (int i = startIndex; i < filename.Length; ++i)
            {
                char c = filename[i];
                switch (c)
                {
                    case '\0':
                    case '\x01':
                    case '\x02':
                    case '\x03':
                    case '\x04':
                    case '\x05':
                    case '\x06':
                    case '\x07':
                    case '\x08':
                    case '\x09':
                    case '\x0A':
                    case '\x0B':
                    case '\x0C':
                    case '\x0D':
                    case '\x0E':
                    case '\x0F':
                    case '\x10':
                    case '\x11':
                    case '\x12':
                    case '\x13':
                    case '\x14':
                    case '\x15':
                    case '\x16':
                    case '\x17':
                    case '\x18':
                    case '\x19':
                    case '\x1A':
                    case '\x1B':
                    case '\x1C':
                    case '\x1D':
                    case '\x1E':
                    case '\x1F':
                    case '\"':
                    case '*':
                    case '/':
                    case ':':
                    case '<':
                    case '>':
                    case '?':
                        builder.Append('_');
                        break;
                    case '|':
                        builder.Append('_');
                        break;
                    case '\\':
                        builder.Append(containsFolder ? c : '_');
                        break;
                    default:
                        builder.Append(c);
                        break;
                }
            }

            string result = builder.ToString();

            // Result could be all whitespace now.
            if (result == string.Empty)
                return "_";

            // A trailing space or dot is swapped for "_", so "report." becomes "report_".
            if (result.EndsWith(" ") || result.EndsWith("."))
                result = result.Substring(0, result.Length - 1) + "_";

            // Need second pass due to MSBugs:
            //   File.Move("C:\\1.txt", "C:\\.");   // no exception
            //   File.Move("C:\\1.txt", "C:\\ ");   // no exception
            //   File.Move("C:\\1.txt", "C:\\  "); // ArgumentException
            //
            // And it allows two trailing whitespace
            //   File.Move("C:\\1.txt", "C:\\a.");  // no exceptions
            //   File.Move("C:\\1.txt", "C:\\a ");  // no exceptions
            //   File.Move("C:\\1.txt", "C:\\a  "); // ArgumentException

            builder = new StringBuilder(result.Length + 12);
            startIndex = 0;

            Regex ptn = new Regex(@"[\\/][^\\/]+[\\/]?$", RegexOptions.IgnoreCase);
            foreach (Match match in ptn.Matches(result))
            {
                Group grp = match.Groups["onlyFileName"];
                if (grp.Index > startIndex)
                    builder.Append(result.Substring(startIndex, match.Index - startIndex + 1));

                builder.Append(grp.Value);
                builder.Append("_");

                startIndex = grp.Index + grp.Length;
            }

            // When no match moved startIndex, the first-pass result is returned unchanged.
            if(startIndex == 0)
                return result;
            else
            {
                if(startIndex < result.Length - 1)
                    builder.Append(result.Substring(startIndex));

                return builder.ToString();
            }
        }

        /// <summary>
        /// Sends one message with one attached file through the SMTP server named by
        /// User.MailServer, asking for a return receipt and for a delivery notice on success. Any
        /// failure while building or sending is caught and shown to the user instead of being
        /// thrown. Either way, one line with timestamp, recipient and attachment path is appended
        /// to mail.log in the Mail archive folder for User.Godina.
        /// </summary>
        public static void SendMail(string From, string To, string Subject, string Body, string Attached)
        {
            // The log line starts as a success entry and is rewritten in the catch block, so the
            // log tells sent messages from failed ones.
            string tExceptionOpis = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + @" " + To.ToString() + @" - " + Attached;
            try
            {
                // Disposing the message releases the attached file, sent or not.
                using (MailMessage msg = new MailMessage(From, To, Subject, Body))
                {
                    msg.Headers.Add("Return-Receipt-To", From);
                    msg.DeliveryNotificationOptions = DeliveryNotificationOptions.OnSuccess;

                    // dodavanje priloga
                    msg.Attachments.Add(new Attachment(Attached));

                    using (SmtpClient client = new SmtpClient(User.MailServer))
                        client.Send(msg);
                }
            }
            catch
            {
                Javi.Poruka(2, To.ToString() + "! NE MOGU POSLATI E-MAIL-ove! Provjerite internet konekciju!");
                tExceptionOpis = To.ToString() + @" - Greška pri otpremi: " + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + @" - " + Attached;
            }
            // arhiva mail-ova
            using (StreamWriter sw = File.AppendText(GetArhivaDir("Mail", "") + @"mail.log"))
            {
                // This write sits outside the try, so an error opening or writing mail.log reaches
                // the caller.
                sw.WriteLine(tExceptionOpis);
            }
        }

        /// <summary>
        /// Treats the two characters just before the last dot as a serial number and raises it
        /// until no file with that name exists: if "rep01.pdf" exists, the next try is "rep02.pdf".
        /// Those two characters must be digits, or Convert.ToInt16 throws. A path that does not
        /// exist is returned as is.
        /// </summary>
        public static string FileWithSerial(string Path)
        {
            int pos = Path.LastIndexOf('.');
            string Extension = Path.Substring(pos);
            string testPath = Path;
            while (File.Exists(testPath))
            {
                int serNum = Convert.ToInt16(testPath.Substring(pos - 2, 2)) + 1;
                testPath = testPath.Substring(0, pos - 2) + serNum.ToString("00") + Extension;
            }
            return testPath;
        }

        /// <summary>
        /// Formats with two decimals and the current culture's group separator, then turns every
        /// comma into a dot.
        /// </summary>
        public static string _strPointSep(double iznos)
        {
            return iznos.ToString("N2").Replace(',', '.');
        }
        /// <summary>
        /// "#0.00" has no grouping, so only the decimal separator can be a comma, and replacing it
        /// leaves a dot: 1234.5 gives "1234.50". A field that cannot convert to double throws.
        /// </summary>
        public static string _NumPointSep(Object polje)
        {
            return Convert.ToDouble(polje).ToString("#0.00").Replace(',', '.');
        }
        /// <summary>
        /// Gives the same output as _NumPointSep for a value already held as a double.
        /// </summary>
        public static string _NumXml(double iznos)
        {
            return iznos.ToString("#0.00").Replace(',', '.');
        }
        /// <summary>
        /// Scales to hundredths and left-pads with zeros up to Len without ever cutting: (12.5, 6)
        /// gives "1250", then "001250", and a longer result keeps all its characters.
        /// </summary>
        static public string LeadZeroNum(double Iznos, int Len)
        {
            string tempString = (Iznos * 100).ToString();
            StringBuilder LeadString = new StringBuilder();

            int tlen = tempString.Length;
            for (int i = 0; i < Len - tlen; i++)
                LeadString.Append("0");

            return LeadString.ToString() + tempString;

        }

        /// <summary>
        /// The format gives 14 integer digits, the decimal separator and 2 decimals. Removing
        /// commas drops the separator in a comma-decimal culture, so 12.5 gives "0000000000001250",
        /// 16 digits.
        /// </summary>
        public static string LeadZeroDecimal15(Object polje)
        {
            return Convert.ToDouble(polje).ToString("00000000000000.00").Replace(",", string.Empty);
        }

        /// <summary>
        /// Keeps a leading minus and every digit and drops everything else: "-1.234,5" gives
        /// "-12345", and "12-3" gives "123".
        /// </summary>
        public static string TextToIntString(string text)
        {
            StringBuilder sb = new StringBuilder();
            int i = 0;
            if (text.Length > 0 && text[0].ToString() == "-")
            {
                sb.Append(text[0]); i++;
            }

            for (; i < text.Length; i++) if (Char.IsDigit(text[i])) sb.Append(text[i]);

            return sb.ToString();
        }

        /// <summary>
        /// Empty text, a lone "-" or a value outside the Int32 range all fall into the catch and
        /// give 0.
        /// </summary>
        public static Int32 ToInt32(string text)
        {
            string n = TextToIntString(text);
            try { return Convert.ToInt32(n); }
            catch { return 0; }
        }

        /// <summary>
        /// Works like ToInt32 but with the Int64 range.
        /// </summary>
        public static Int64 ToInt64(string text)
        {
            string n = TextToIntString(text);
            try { return Convert.ToInt64(n); }
            catch { return 0; }
        }

        /// <summary>
        /// Counted from the month's day 0, adding 32 days always lands in the next month.
        /// Subtracting that date's day number then gives the last day of the original month:
        /// 31.01.2024 becomes 01.02.2024, then 31.01.2024.
        /// </summary>
        public static string KrajMjeseca(string Datum)
        {
            // Convert.ToDateTime parses with the current culture, so Datum must be in that
            // culture's date form. The result is always dd.MM.yyyy.
            DateTime temp = Convert.ToDateTime(Datum);
            temp = temp.AddDays(32 - temp.Day);
            return temp.AddDays(-temp.Day).ToString("dd.MM.yyyy");
        }

        /// <summary>
        /// Returns year, month and day joined by dashes, with month and day zero-padded to two
        /// digits and the year as its plain number.
        /// </summary>
        public static string enDate(DateTime Datum)
        {
            return Datum.Year.ToString() + "-" + Datum.Month.ToString("00") + "-" + Datum.Day.ToString("00");
        }

        /// <summary>
        /// Returns month plus the two-digit year, for example "0324"; SepMMYY keeps the dot,
        /// giving "03.24".
        /// </summary>
        public static string MMYY(DateTime Datum)
        {
            string strDatum = Datum.ToString("dd.MM.yyyy");
            // In the dd.MM.yyyy string, index 3 starts the month and index 8 starts the last two
            // year digits.
            return strDatum.Substring(3, 2) + strDatum.Substring(8);
        }

        public static string SepMMYY(DateTime Datum)
        {
            string strDatum = Datum.ToString("dd.MM.yyyy");
            // Taking three characters from index 3 keeps the dot after the month.
            return strDatum.Substring(3, 3) + strDatum.Substring(8);
        }
        /// <summary>
        /// Expects the month at indexes 0–1 and the year from index 3 on, the SepMMYY form, and
        /// returns month and year without a separator. The month wraps only once, which covers
        /// steps from -12 to 12: "11.24" with step 3 gives month 14, wrapped to 2 with year 25, so
        /// "0225".
        /// </summary>
        public static string SKIPMMYY(string sMjesec, int Korak)
        {
            short mjesec = Convert.ToInt16(sMjesec.Substring(0, 2));
            int godina = Convert.ToInt16(sMjesec.Substring(3));
            int noviMjesec = mjesec + Korak;
            if (noviMjesec > 12)
            {
                noviMjesec -= 12;
                godina++;
            }
            if (noviMjesec < 1)
            {
                noviMjesec += 12;
                godina--;
            }

            return noviMjesec.ToString("00") + godina.ToString("00");
        }

        /// <summary>
        /// Returns day, month and four-digit year with no separators, eight digits in all.
        /// </summary>
        public static string DDMMYY(DateTime Datum)
        {
            string strDatum = Datum.ToString("dd.MM.yyyy");
            return strDatum.Substring(0, 2) + strDatum.Substring(3, 2) + strDatum.Substring(6, 4);
        }

        /// <summary>
        /// Expects dd.MM.yyyy and rearranges it into yyyyMMdd. Anything after the year is carried
        /// along with it at the front.
        /// </summary>
        public static string GGGGMMDD(string strDate)
        {
            // GGGGMMDD
            return strDate.Substring(6) + strDate.Substring(3, 2) + strDate.Substring(0, 2);
        }

        /// <summary>
        /// Quarter 0 means the whole year. Other values than 0 to 4 leave both dates empty.
        /// </summary>
        public static string GetKvartalRange(out string DoDana, int Kvartal, int Godina)
        {
            string OdDana = string.Empty;
            DoDana = string.Empty;
            switch (Kvartal)
            {
                case 0:
                    OdDana = "01.01." + Godina.ToString();
                    DoDana = "31.12." + Godina.ToString();
                    break;
                case 1:
                    OdDana = "01.01." + Godina.ToString();
                    DoDana = "31.03." + Godina.ToString();
                    break;
                case 2:
                    OdDana = "01.04." + Godina.ToString();
                    DoDana = "30.06." + Godina.ToString();
                    break;
                case 3:
                    OdDana = "01.07." + Godina.ToString();
                    DoDana = "30.09." + Godina.ToString();
                    break;
                case 4:
                    OdDana = "01.10." + Godina.ToString();
                    DoDana = "31.12." + Godina.ToString();
                    break;
            }
            // The start date is the return value and the end date comes back through DoDana, both
            // as dd.MM. followed by the year.
            return OdDana;
        }

        /// <summary>VRATI MAX BROJ SATI U MJESEC</summary>
        /// <param name="Datum">Datum</param>
        /// <param name="baza">Fond sati radnog tjedna</param>
        public static int MjesecniFondSati(DateTime Datum, int baza)
        {
            // Works from the first and last day of Datum's month. DanUTj starts at the weekday of
            // the day before the 1st, and on each pass it holds the weekday of the day before the
            // one being counted.
            DateTime mjesecnikPocetak = Datum.AddDays(1 - Datum.Day);
            DateTime mjesecnikKraj = mjesecnikPocetak.AddMonths(1).AddDays(-1);
            int Danamj = mjesecnikKraj.Day;
            DateTime DanPrijePocetka = mjesecnikKraj.AddDays(-Danamj);
            int DanUTj = (int)DanPrijePocetka.DayOfWeek;
            int Sati = 0;
            // A day preceded by Sunday to Thursday (so Monday to Friday) adds baza, and a Saturday
            // adds 5 only when baza is 7. A Sunday is skipped by the extra i++ in the Saturday
            // branch, which also resets DanUTj so it stays within 0–6. A 30-day month starting on
            // a Monday has 22 weekdays and 4 Saturdays, so baza 8 gives 176 and baza 7 gives 154 +
            // 20 = 174.
            for (int i = 0; i < Danamj; i++)
            {
                if (DanUTj == (int)DayOfWeek.Saturday)
                {
                    DanUTj = (int)DayOfWeek.Sunday;
                    i++;
                    // When a Sunday is the month's last day, the loop stops here without counting
                    // it.
                    if (i == Danamj) break;
                }
                if (DanUTj == (int)DayOfWeek.Friday)
                {
                    // ako je baza 5 dana
                    if (baza == 7) Sati = Sati + 5;
                }
                else
                    Sati = Sati + baza;
                DanUTj++;
            }

            return Sati;
        }

        /// <summary>
        /// Computes a check digit over the digits before the first dash, weighting them 2, 3, 4 and
        /// so on from the rightmost, and inserts it right after them. The rest, dash included,
        /// follows unchanged. For "123": 3×2 + 2×3 + 1×4 = 16, 16 mod 11 = 5 and 11 − 5 = 6, so
        /// "1236", and "123-45" gives "1236-45". Null or a leading dash gives an empty string.
        /// </summary>
        public static string Model05(string PobPo)
        {
            string MODEL05 = string.Empty;

            if (PobPo == null) return MODEL05;

            if (PobPo.StartsWith("-")) return MODEL05;

            string Poziv = string.Empty;
            string Ostatak = string.Empty;

            int Len = PobPo.IndexOf('-');
            if (Len > 0)
            {
                Poziv = PobPo.Substring(0, Len);
                Ostatak = PobPo.Substring(Len);
            }
            else
            {
                Len = PobPo.Length;
                Poziv = PobPo;
                Ostatak = string.Empty;
            }

            int faktor = 2;
            int S0 = 0;
            for (int i = Len - 1; i >= 0; i--)
            {
                // Every character before the dash must be a digit, or Convert.ToInt16 throws.
                S0 += Convert.ToInt16(Poziv.Substring(i, 1)) * faktor;
                faktor++;
            }

            int I = S0 / 11;
            int CK = 11 - (S0 - (I * 11));
            // A remainder of 0 or 1 would give 11 or 10, and both become 0.
            if (CK > 9) CK = 0;

            MODEL05 = Poziv + CK.ToString() + Ostatak;
            return MODEL05;
        }
        /// <summary>
        /// For input without a dash, recomputes the check digit over all but the last character and
        /// compares it with the last character: "1236" passes because Model05("123") is "1236".
        /// </summary>
        public static bool Valid05(string strBroj)
        {
            int Len = strBroj.Length;
            string PozNabroj = strBroj.Substring(0, Len - 1);
            if (strBroj.Substring(Len - 1) == Model05(PozNabroj).Substring(Len - 1)) return true;
            return false;
        }

        /// <summary>
        /// Appends one check digit. A running value s starts at 10; for each digit, s plus the
        /// digit is reduced into 1–10, doubled and reduced mod 11. The check digit is 11 − s, with
        /// 10 written as 0. For "12", s goes 10 → 1 → 2, then 4 → 8, giving 3 and "123".
        /// </summary>
        public static string Model11(string StrBroj)
        {
            int s = 10;
            int strLen = StrBroj.Length;
            for (int i = 0; i < strLen; i++)
            {
                s = s + Convert.ToInt16(StrBroj.Substring(i, 1));
                if (s > 10) s = s - 10;
                s = s * 2;
                if (s > 11) s = s - 11;
            }
            s = 11 - s;
            if (s == 10) s = 0;
            return StrBroj + s.ToString();
        }
        /// <summary>
        /// Runs the same sum as Model11 over the first Len − 1 characters and compares the result
        /// with the character at Len − 1. Characters past Len are ignored, and text shorter than
        /// Len fails. Valid11("123", 3) is true.
        /// </summary>
        public static bool Valid11(string StrBroj, int Len)
        {
            if (StrBroj.Length < Len) return false;

            int Len1 = Len - 1;
            int s = 10;
            for (int i = 0; i < Len1; i++)
            {
                int S1 = (s + Convert.ToInt16(StrBroj.Substring(i, 1))) % 10;
                if (S1 == 0) S1 = 10;
                s = (S1 * 2) % 11;
            }
            int KB = 11 - s;
            if (KB == 10) KB = 0;
            if (Convert.ToInt16(StrBroj.Substring(Len1, 1)) == KB) return true;
            return false;
        }

        /// <summary>
        /// Returns true when the OIB should be rejected. An empty box is accepted only on a Yes
        /// answer. Otherwise the text must pass Valid11 with 11 digits, and a failure is reported
        /// before true comes back.
        /// </summary>
        public static bool ValidOib(TextBox OIB)
        {
            string oibString = OIB.Text.Trim();
            if (oibString == string.Empty) if (Javi.Sell("Prazno polje! Priznanje o oslobođenju od pdv-a - Čl. 75. st. 13. Zakona o PDV-u (NN 60/09) i čl. 87. st. 12. Pravilnika (NN 79/09)?") == DialogResult.Yes) return false;
            bool isBad = !Valid11(oibString, 11);
            if (isBad) Javi.Poruka("Netočan broj u polju OIB! Provjeriti!");
            return isBad;
        }

        /// <summary>
        /// Returns true when the IBAN passes the mod-97 check. Spaces and dashes are removed first.
        /// The first character must be a letter or digit and at least five characters must remain;
        /// otherwise the user is told and false comes back.
        /// </summary>
        public static bool ValidIban(string ibanValue)
        {
            bool result = Regex.IsMatch(ibanValue, "^[A-Z0-9]");

            ibanValue = ibanValue.Replace(" ", string.Empty);
            ibanValue = ibanValue.Replace("-", string.Empty);

            if (ibanValue.Length < 5) result = false;

            if (result == false)
            {
                Javi.Poruka(2, "NETOČAN FORMAT IBAN-a! Da li je program ažuriran?");
                return false;
            }

            // The first four characters, country and check digits, move to the end. Then each
            // letter becomes its number counted from A = 10 and each digit stays, building one
            // long digit string.
            string newIban = ibanValue.Substring(4, (ibanValue.Length - 4)) + ibanValue.Substring(0, 4);


            const int charA = 'A';
            StringBuilder sb = new StringBuilder();
            foreach (char c in newIban)
            {
                int x;
                if (Char.IsLetter(c))
                {
                    x = (c - charA + 10);
                }
                else
                {
                    // Any character that is neither a letter nor a digit makes Int32.Parse throw.
                    x = Int32.Parse(c.ToString());
                }
                sb.Append(x);
            }

            string numericIban = sb.ToString();
            int m9710 = Int32.Parse(numericIban.Substring(0, 1));

            // The remainder is folded in one digit at a time, r = (r × 10 + d) mod 97, so the
            // value never exceeds 969 and the long number is never built. A valid IBAN leaves 1.
            for (int i = 1; i < numericIban.Length; i++)
            {
                int next = Int32.Parse(numericIban.Substring(i, 1));
                m9710 = m9710 * 10;
                m9710 = m9710 + next;
                m9710 = m9710 % 97;
            }
            return (m9710 == 1);
        }

        /// <summary>
        /// Returns true when the entry should be rejected, and text with leading or trailing blanks
        /// is rejected outright. An 18-character entry goes to ValidZiro and, when valid, is
        /// replaced in the box by IbanFromZiro's result; other lengths go to ValidIban. After a
        /// failed check, a No answer rejects the entry and any other answer accepts it.
        /// </summary>
        public static bool ValidIbanExt(TextBox IBAN)
        {
            bool isBad = false;

            string ibanString = IBAN.Text.Trim();

            if (IBAN.Text != ibanString)
            {
                Javi.Poruka("Razmak na početku ili na kraju!");
                return true;
            }

            if (ibanString.Length == 18)
            {
                if (ValidZiro(ibanString) == false)
                {
                    if (Javi.Sell("Sumnjam u sve! Provjeriti?") == DialogResult.No) return true;
                }
                else
                    IBAN.Text = IbanFromZiro(ibanString);
            }
            else
            {
                isBad = !ValidIban(ibanString);
                if (isBad)
                    if (Javi.Sell("Provjeriti upisanost HR u početku! Da li se svejedno sprema?") == DialogResult.No) return true;
            }

            return false;
        }

        /// <summary>
        /// Expects digits and dashes only. Appends "HR" as 1727 plus "00" and takes 98 − (n mod 97)
        /// as the check digits.
        /// </summary>
        public static string IbanFromZiro(string ziro)
        {
            string ibanString = ziro.Replace("-", string.Empty);
            string newIban = ibanString + "172700";
            int m9710 = Int32.Parse(newIban.Substring(0, 1));

            for (int i = 1; i < newIban.Length; i++)
            {
                int next = Int32.Parse(newIban.Substring(i, 1));
                m9710 = m9710 * 10;
                m9710 = m9710 + next;
                m9710 = m9710 % 97;
            }
            // 98 minus a remainder of 0 to 96 gives 2 to 98, padded to two digits, so a remainder
            // of 95 gives "HR03" followed by the digits.
            int kontroli = 98 - m9710;
            return "HR" + kontroli.ToString("00") + ibanString;
        }

        /// <summary>
        /// Expects seven check-summed digits, a dash, then ten more. The first nine characters are
        /// trimmed but only their first seven are checked, and the ten characters after the first
        /// dash form the second part. Each failing part shows its own message, and true comes back
        /// only when both pass. Shorter text makes Substring throw.
        /// </summary>
        public static bool ValidZiro(string ZiroText)
        {
            int Pos = ZiroText.IndexOf("-");
            bool isValid = Valid11(ZiroText.Substring(0, 9).Trim(), 7);
            if (!isValid)
            {
                Javi.Poruka(2, "Neispravan TEKUĆI RAČUN OBAVEZNIKA! Provjeriti brojeve!");
                return isValid;
            }
            isValid = Valid11(ZiroText.Substring(Pos + 1, 10).Trim(), 10);
            if (!isValid) Javi.Poruka(2, "Neispravan TEKUĆI RAČUN BANKE! Provjeriti brojeve!");
            return isValid;
        }

        /// <summary>
        /// Trims the box text in place, then returns false when it matches the pattern: word
        /// characters, dashes and dots, an at sign, labels each ending in a dot and a final part of
        /// 2 to 4 characters. A mismatch asks the user and returns true only on a No answer.
        /// </summary>
        public static bool ValidEmail(TextBox EMAIL)
        {
            EMAIL.Text = EMAIL.Text.Trim();
            try
            {
                Regex r = new Regex(@"^[\w-\.]+@([\w-]+\.)+[\w-]{2,4}$");
                if (r.IsMatch(EMAIL.Text)) return false;
                else
                    if (Javi.Sell("Email adresa izgleda nepravilna!\r\nProvjeriti?") == DialogResult.No) return true;
            }
            catch (Exception)
            {
                throw;
            }
            return false;
        }

        /// <summary>
        /// Hashes the whole file read into memory and returns lowercase hex. A single Read call may
        /// return fewer bytes than the file holds.
        /// </summary>
        public static string GetSHA1(string path)
        {
            FileStream fs = File.OpenRead(path);
            byte[] content = new byte[fs.Length];
            fs.Read(content, 0, content.Length);
            fs.Close();
            SHA1Managed sha1 = new SHA1Managed();
            byte[] result = sha1.ComputeHash(content);
            string s = string.Empty;
            foreach (byte b in result)
            {
                // Each byte becomes two lowercase hex digits, so the 20-byte hash gives 40
                // characters.
                s += String.Format("{0:x2}", b);
            }
            return s;
        }

        /// <summary>
        /// Creates the folder if it is missing and returns the path unchanged.
        /// </summary>
        public static string CheckDir(string path)
        {
            // varanje direktorija
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            return path;
        }
        /// <summary>
        /// Replaces whatever follows the last backslash with subDir, so ("C:\a\b", "x") gives
        /// "C:\a\x\", a sibling of b, while ("C:\a\", "x") gives the subfolder "C:\a\x\". The
        /// result always ends in a backslash.
        /// </summary>
        public static string CheckDir(string path, string subDir)
        {
            // varanje direktorija
            int Pos = path.LastIndexOf(@"\");
            string aDir = path.Substring(0, Pos + 1) + subDir + @"\";
            if (!Directory.Exists(aDir)) Directory.CreateDirectory(aDir);
            return aDir;
        }

        /// <summary>
        /// Writes the absolute value of the amount in Croatian words with kuna and lipa. The text,
        /// with group separators, is right-aligned in a 15-character grid, so the position i fixes
        /// the place value. The word tables and the position tests are tightly coupled, so change
        /// them together.
        /// </summary>
        public static string Slovima(double nIznos)
        {
            nIznos = System.Math.Abs(nIznos);

            string[] nStotice = {
                                "",
                                "sto",
                                "dvjesta",
                                "tristo",
                                "četiristo",
                                "petsto",
                                "šesto",
                                "sedamsto",
                                "osamsto",
                                "devetsto"
                            };

            string[] nDes = {
                                "",
                                "deset",
                                "dvadeset",
                                "trideset",
                                "četrdeset",
                                "pedeset",
                                "šezdeset",
                                "sedamdeset",
                                "osamdeset",
                                "devedeset"
                            };

            string[] nNaest =
                            {
                                "deset",
                                "jedanaest",
                                "dvanaest",
                                "trinaest",
                                "četrnaest",
                                "petnaest",
                                "šesnaest",
                                "sedamnaest",
                                "osamnaest",
                                "devetnaest"
                            };

            string[] nJedinice = {
                                   "",
                                   "jedna",
                                   "dvije",
                                   "tri",
                                   "četri",
                                   "pet",
                                   "šest",
                                   "sedam",
                                   "osam",
                                   "devet"
                               };

            // N2 always has two decimals and a separator every three integer digits, so each
            // character's place value is fixed by its distance from the end.
            string NumInWord = nIznos.ToString("N2");
            int Duljina = NumInWord.Length;
            // Pomak is the number of unused leading grid positions; the grid holds amounts up to
            // 999.999.999,99.
            int Pomak = 15 - Duljina;

            bool BrojSaPara;
            // The last two characters are the fraction digits. Any non-zero fraction switches on
            // the " kuna i " joiner and the lipa words.
            if (System.Convert.ToInt16(NumInWord.Substring(Duljina - 2)) > 0)
                BrojSaPara = true;
            else BrojSaPara = false;

            string ToWords = "";

            bool pNaest = false;
            // Set by a non-zero digit, so an all-zero million or thousands group gets no word.
            bool PunaGrupa = false;
            // For 21.50 the text has five characters and Pomak is 10. Index 10 writes "dvadeset",
            // index 11 writes "jedna" and " kuna i ", and index 12 is the separator. Index 13
            // writes "pedeset" and index 14 adds " lipa", giving "dvadesetjedna kuna i pedeset
            // lipa".
            for (int i = Pomak; i < 15; i++)
            {
                 
                string cifra = NumInWord.Substring(i - Pomak, 1);
                if (cifra != "," && cifra != ".")
                {
                    string part = "";
                    int iCifra = System.Convert.ToInt16(cifra);
                    if (iCifra > 0) PunaGrupa = true;
                    
                    //stotice 1,5,9
                    if (i == 1 || i == 5 || i == 9)
                    {
                        // Indexes 1, 5 and 9 are the hundreds digits of the millions, thousands
                        // and units groups.
                        ToWords = ToWords + nStotice[iCifra];
                        continue;
                    }

                    // deseteke 2,6,10,13
                    if (i == 2 || i == 6 || i == 10 || i == 13)
                    {
                        // deseteke
                        if (iCifra == 1) { pNaest = true; continue; }
                        // A tens digit of 1 writes nothing yet and sets pNaest, so the next units
                        // digit picks its teen word: 15 gives "petnaest".
                        ToWords = ToWords + nDes[iCifra];
                        continue;
                    }

                    if (i == 3 || i == 7 || i == 11 || i == 14)
                    {
                        if (pNaest) { pNaest = false; part = nNaest[iCifra];}
                        else
                        {
                            part = nJedinice[iCifra];
                            // Units use "jedna", except in the millions group, which writes
                            // "jedan", so one million reads "jedanmilion".
                            if (iCifra == 1 & (i == 3)) part = "jedan";
                        }
                        ToWords = ToWords + part;
                    }

                    // kombinacije 
                    if (i == 3)
                    {
                        // Indexes 3 and 7 close the millions and thousands groups. The group word
                        // is written only if one of that group's digits was non-zero, and the flag
                        // is then cleared.
                        if (PunaGrupa) ToWords = ToWords + "milion";
                        PunaGrupa = false;
                    }
                    if (i == 7)
                    {
                        if (PunaGrupa) ToWords = ToWords + "hiljada";
                        PunaGrupa = false;
                    }

                    // Index 11 is the last whole-number digit, so the currency word follows it,
                    // with " i " only when a fraction follows.
                    if (i == 11)
                        if (BrojSaPara)
                            ToWords = ToWords + " kuna i ";
                        else ToWords = ToWords + " kuna";

                    if (i == 14)
                        if (BrojSaPara)
                            ToWords = ToWords + " lipa";
                }

            }
            return ToWords;
        }

        /// <summary>
        /// Returns the folder joined with the first file found with the extension, or an empty
        /// string when there is none; a null folder means the current directory. GetFiles does not
        /// promise an order, so which of several matches comes back is not fixed.
        /// </summary>
        public static string GetFileExt(string direktorij, string ext)
        {
            string txtDir = direktorij;
            if (txtDir == null)
                txtDir = Directory.GetCurrentDirectory();

            DirectoryInfo tDir = new DirectoryInfo(txtDir);
            FileInfo[] txtFiles = tDir.GetFiles("*." + ext);

            if (txtFiles.Length == 0)
                return string.Empty;

            return txtDir + @"\" + txtFiles[0]?.Name;
        }

        /// <summary>
        /// Reads from the Altetro.Ikone resources in the executing assembly. A missing name, or any
        /// error while loading or casting, gives null.
        /// </summary>
        public static Image GetImageFromResx(string imgName)
        {
            Assembly myAssembly = Assembly.GetExecutingAssembly();
            ResourceManager rm = new ResourceManager("Altetro.Ikone", myAssembly);
            try
            {
                return (Image)rm.GetObject(imgName);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// With either size zero, the resource bitmap is returned as loaded. Otherwise it is
        /// stretched into a new 32-bit ARGB bitmap of exactly the given width and height, ignoring
        /// the aspect ratio, and the loaded bitmap is disposed.
        /// </summary>
        public static Bitmap GetBitmapFromResx(string nameOfFile, int desiredWidth = 0, int desiredHeight = 0)
        {
            Assembly myAssembly = Assembly.GetExecutingAssembly();
            ResourceManager rm = new ResourceManager("Altetro.Ikone", myAssembly);
            Bitmap tBitmap = (Bitmap)rm.GetObject(nameOfFile);
            if (desiredHeight == 0 || desiredWidth == 0)
                return tBitmap;

            Bitmap resizedBitmap = new Bitmap(desiredWidth, desiredHeight, PixelFormat.Format32bppArgb);

            Graphics g = Graphics.FromImage(resizedBitmap);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.DrawImage(tBitmap, 0, 0, resizedBitmap.Width, resizedBitmap.Height);
            g.Dispose();
            tBitmap.Dispose();

            return resizedBitmap;
        }

    }

    /// <summary>
    /// Deklaracija BrojEdit user kontrole. 
    /// </summary>
    [ToolboxBitmap(typeof(Label))]
    public class BrojEdit : TextBox
    {
        /// <summary>
        /// FValue holds the parsed number and FTrimText the text without padding. FTrimText stays
        /// null until Value is assigned or the box is left.
        /// </summary>
        private Int32 FValue;
        private string FTrimText;

        public MyToolTip toolTip1;
        public BrojEdit()
        {
            this.TextAlign = HorizontalAlignment.Center;
            this.Text = "    0";
            this.MaxLength = 5;
            this.Size = new Size(60, 26);
            this.Leave += new EventHandler(this.LeaveH);
            toolTip1 = new MyToolTip();
            toolTip1.SetToolTip(this, "F12 - Popis izvoda");
        }

        [Description("Izražava numeričku vrijednost text propertya.")]
        [DefaultValue(0)]
        [Category("Appearance")]
        [Obfuscation(Feature = "renaming")]
        public Int32 Value
        {
            get
            {
                return FValue;
            }
            set
            {
                // Setting Value updates the number, the unpadded text and the padded display
                // together. A value wider than five characters shows only its last five, because
                // LeadSpace cuts from the left.
                FValue = value;
                FTrimText = this.FValue.ToString();
                this.Text = Udf.LeadSpace(this.FTrimText, 5);
            }

        }
        [DefaultValue(0)]
        [Category("Appearance")]
        [Description("Izražava trim text propertya - bez vodećih space.")]
        public string TrimText
        {
            get
            {
                return FTrimText;
            }

        }

        private void LeaveH(Object sender, EventArgs e)
        {
            // The trimmed text is stored before padding, so TrimText keeps what was typed.
            FTrimText = this.Text.Trim();
            this.Text = Udf.LeadSpace(this.Text, 5);
            try
            {
                // Int32.Parse accepts the leading spaces. Text that is not a whole number gives 0,
                // with a message only when the box was not blank.
                FValue = Int32.Parse(this.Text);
            }
            catch
            {
                if (FTrimText != String.Empty) Javi.Poruka(2, this.Text + " broj other je izvan opsega podataka programa. Ispravite broj!");
                FValue = 0;
            }
        }
    }
    [ToolboxBitmap(typeof(Label))]
    public class NumEdit : TextBox
    {
        /// <summary>
        /// FValue holds the last value written to or parsed from the text, and FDisplayMask sets
        /// how it is shown, "N2" unless changed.
        /// </summary>
        private double FValue;
        private string FDisplayMask = "N2";
        public NumEdit()
        {
            this.TextAlign = HorizontalAlignment.Right;
            this.Text = "     ";
            this.MaxLength = 13;
            this.Size = new Size(130, 26);
            this.KeyPress += new KeyPressEventHandler(this.KeyPressH);
            this.KeyUp += new KeyEventHandler(this.KeyUpH);
            this.Leave += new EventHandler(this.LeaveH);
        }

        [DefaultValue(0)]
        [Obfuscation(Feature = "renaming")]
        [Category("Appearance")]
        [Description("Izražava numeričku vrijednost text propertya.")]
        public double Value
        {
            get
            {
                return FValue;
            }
            set
            {
                FValue = value;
                this.Text = this.FValue.ToString(FDisplayMask);
            }

        }

        [Description("Oblik na koji će se vrijednost objekta prikazat.")]
        [DefaultValue(0)]
        [Category("Appearance")]
        public string DisplayMask
        {
            get
            {
                return FDisplayMask;
            }
            set
            {
                // Changing the mask alone does not reformat the text; the new mask takes effect at
                // the next Value set or Leave.
                FDisplayMask = value;
            }
        }

        /// <summary>
        /// Allows backspace and digits. A comma is allowed only when the text has no comma yet or
        /// the selection replaces it, and a minus only in empty text or at the start. Every other
        /// key is discarded.
        /// </summary>
        private void KeyPressH(Object sender, KeyPressEventArgs e)
        {
            int nChar = e.KeyChar;
            // Codes 8 and 48–57 are backspace and the digits 0–9, 44 is the comma and 45 the
            // minus. Returning without setting Handled lets the TextBox insert the key.
            if (nChar == 8
                || nChar >= 48
                && nChar <= 57) return;

            string itext = this.Text;
            //if zarez
            if (nChar == 44)
            {
                if (itext.IndexOf(',') == -1 || this.SelectedText.IndexOf(',') != -1) return;
            }
            //if minus
            if (nChar == 45)
            {
                if (itext == string.Empty || this.SelectionStart == 0) return;
            }
            // Reaching here means the key failed every rule, and Handled stops it from being
            // inserted.
            e.Handled = true;
        }

        private void KeyUpH(object sender, KeyEventArgs e)
        {
            // Fills in the zero before a lone leading comma and puts the caret after the comma:
            // "," becomes "0," and "-," becomes "-0,".
            if (this.Text == ",")
            {
                this.Text = "0,";
                this.SelectionStart = 2;
            }
            if (this.Text == "-,")
            {
                this.Text = "-0,";
                this.SelectionStart = 3;
            } 
        }

        private void LeaveH(Object sender, EventArgs e)
        {
            double tempValue = 0.00;
            try
            {
                // Parsing follows the current culture, so a typed comma counts as the decimal
                // separator only where the culture uses one. Text that does not parse becomes 0.
                tempValue = Double.Parse(this.Text);
            }
            catch { }

            this.Text = tempValue.ToString(FDisplayMask);
            // Reparsing the formatted text makes FValue equal the rounded value on screen:
            // "12,346" under a comma-decimal culture shows "12,35" and stores 12.35.
            FValue = Double.Parse(this.Text);
        }

    }
}
