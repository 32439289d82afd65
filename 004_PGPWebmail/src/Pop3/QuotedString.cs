using System;
using System.Text;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.Security.Authentication;
using System.Web.Security;
using PGPWebmail.ViewData;


namespace Pop3
{
    #region Decodificador de cabeceras MIME

    /// <summary>
    /// Decodes header text holding encoded words of the form =?charset?Q-or-B?text?=, keeping the
    /// plain text between them.
    /// </summary>
    public class QuotedString
    {
        private string charSet = "";
        private string m_mimeString = "";

        /// <summary>
        /// With this constructor the string stays empty, so DecodeQuoted() returns an empty string.
        /// </summary>
        public QuotedString()
        {

        }

        public QuotedString(string mimeString)
        {
            this.m_mimeString = mimeString;
        }

        public string DecodeQuoted()
        {
            return this.DecodeQuoted(this.m_mimeString);
        }

        private string DecodeQuoted(string mimeString)
        {
            string dataString = "";
            string encodedChar = mimeString;
            string decodeResult = "";
            char encoding = '?';

            // Empty input skips the loop and returns an empty string; null input throws here.
            while (encodedChar.Length != 0)
            {
                // The lazy groups stop each match at the first "?=", so back-to-back encoded words
                // are matched one at a time.
                Match match = Regex.Match(encodedChar, @"=\?(?<charset>.*?)\?(?<encoding>[qQbB])\?(?<value>.*?)\?=");


                if (match.Success)
                {

                    // Text before the encoded word is kept unchanged.
                    int Startcharindex = encodedChar.IndexOf(match.Value);
                    decodeResult += encodedChar.Substring(0, Startcharindex);

                    //examples : "=?windows-1252?q?suscripción on-line a Acrobat.com=3F?=";
                    this.charSet = match.Groups["charset"].Value;

                    // charSet is overwritten by every word; the hex evaluators and the base64 step
                    // after the loop read its current value.
                    string dataEncoding = match.Groups["encoding"].Value.ToUpper();
                    string value = match.Groups["value"].Value;

                    if (dataEncoding.ToLower().Equals("b"))
                    { // base 64
                        encoding = 'b';

                        // Base64 text is only gathered here and decoded once after the loop.
                        dataString += value;

                    }
                    else
                        if (dataEncoding.ToLower().Equals("q"))
                        { // quoted printable
                            encoding = 'q';

                            //voy reemplazando los caracteres UTF-8 codificados y los guardo en decodeResult

                            Regex regExpr = new Regex(@"(\=([0-9A-F][0-9A-F])\=([0-9A-F][0-9A-F])\=([0-9A-F][0-9A-F]))", RegexOptions.IgnoreCase);
                            // Underscores become spaces first. Longer byte runs are decoded first
                            // so the bytes of one multibyte character stay together: in UTF-8,
                            // "=C3=A9" becomes "é", which decoding each byte alone would not give.
                            string result1 = regExpr.Replace(value.Replace('_', ' '), new MatchEvaluator(this.TripleHexDecoderEvaluator));

                            regExpr = new Regex(@"(\=([0-9A-F][0-9A-F])\=([0-9A-F][0-9A-F]))", RegexOptions.IgnoreCase);

                            string result2 = regExpr.Replace(result1, new MatchEvaluator(this.DoubleHexDecoderEvaluator));

                            regExpr = new Regex(@"(\=([0-9A-F][0-9A-F]))", RegexOptions.IgnoreCase);
                            string result3 = regExpr.Replace(result2, new MatchEvaluator(this.HexDecoderEvaluator));

                            decodeResult += result3;


                        }
                        else
                        { // non valid string. We return original mimeString.
                            return mimeString;
                        }

                    Startcharindex = encodedChar.IndexOf(match.Value);

                    int start = Startcharindex + match.Length;

                    encodedChar = encodedChar.Substring(start);

                }
                else
                {
                    //tenia encoded string pero no pudimos decodificarla: return original mimeString
                    //de lo contrario se nos borraba el string
                    if (string.IsNullOrWhiteSpace(decodeResult)) 
                        return mimeString;
                    else
                        return decodeResult + encodedChar;
                }
            }

            // Decoded with the charset of the last matched word; GetEncoding throws on an unknown
            // name and FromBase64String on malformed data.
            if (encoding == 'b')
            {
                System.Text.Encoding encoder = System.Text.Encoding.GetEncoding(charSet);
                Byte[] convertedBytes = System.Convert.FromBase64String(dataString);
                decodeResult += encoder.GetString(convertedBytes);
            }
            return decodeResult;

        }

        /// <summary>
        /// Group 1 is the whole match and group 2 the hex pair; two hex digits always fit in a
        /// byte.
        /// </summary>
        private string HexDecoderEvaluator(Match m)
        {
            string hexNumber = m.Groups[2].Value;

            int decValue = System.Convert.ToInt32(hexNumber, 16);
            Byte[] convertedBytes = new Byte[1];
            convertedBytes[0] = System.Convert.ToByte(decValue);

            string returner = System.Text.Encoding.GetEncoding(charSet).GetString(convertedBytes);
            return returner;
        }

        private string DoubleHexDecoderEvaluator(Match m)
        {
            string hexNumber1 = m.Groups[2].Value;
            int decValue1 = System.Convert.ToInt32(hexNumber1, 16);

            string hexNumber2 = m.Groups[3].Value;
            int decValue2 = System.Convert.ToInt32(hexNumber2, 16);

            Byte[] convertedBytes = new Byte[] { (Byte)decValue1, (Byte)decValue2 };
            string returner = System.Text.Encoding.GetEncoding(charSet).GetString(convertedBytes);
            return returner;
        }

        private string TripleHexDecoderEvaluator(Match m)
        {
            string hexNumber1 = m.Groups[2].Value;
            int decValue1 = System.Convert.ToInt32(hexNumber1, 16);

            string hexNumber2 = m.Groups[3].Value;
            int decValue2 = System.Convert.ToInt32(hexNumber2, 16);

            string hexNumber3 = m.Groups[4].Value;
            int decValue3 = System.Convert.ToInt32(hexNumber3, 16);

            Byte[] convertedBytes = new Byte[] { (Byte)decValue1, (Byte)decValue2, (Byte)decValue3 };
            string returner = System.Text.Encoding.GetEncoding(charSet).GetString(convertedBytes);
            return returner;
        }
    }
    #endregion
}
