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
            string remaining = mimeString;
            string decodeResult = "";

            // Empty input skips the loop and returns an empty string; null input throws here.
            while (remaining.Length != 0)
            {
                // The lazy groups stop each match at the first "?=", so back-to-back encoded words
                // are matched one at a time.
                Match match = Regex.Match(remaining, @"=\?(?<charset>.*?)\?(?<encoding>[qQbB])\?(?<value>.*?)\?=");


                if (match.Success)
                {

                    // Text before the encoded word is kept unchanged.
                    int startCharIndex = remaining.IndexOf(match.Value);
                    decodeResult += remaining.Substring(0, startCharIndex);

                    //examples : "=?windows-1252?q?suscripción on-line a Acrobat.com=3F?=";
                    this.charSet = match.Groups["charset"].Value;

                    // charSet is overwritten by every word; the hex evaluators and the base64 step
                    // read its current value.
                    string dataEncoding = match.Groups["encoding"].Value.ToUpper();
                    string value = match.Groups["value"].Value;

                    if (dataEncoding.ToLower().Equals("b"))
                    { // base 64
                        // Each word is decoded on its own, in place, with its own charset;
                        // GetEncoding throws on an unknown name and FromBase64String on malformed data.
                        decodeResult += System.Text.Encoding.GetEncoding(charSet).GetString(System.Convert.FromBase64String(value));

                    }
                    else
                        if (dataEncoding.ToLower().Equals("q"))
                        { // quoted printable
                            //voy reemplazando los caracteres UTF-8 codificados y los guardo en decodeResult

                            Regex regExpr = new Regex(@"(\=([0-9A-F][0-9A-F]))+", RegexOptions.IgnoreCase);
                            // Underscores become spaces first. Each run of encoded bytes is decoded
                            // whole so the bytes of one multibyte character stay together: in UTF-8,
                            // "=C3=A9" becomes "é", which decoding each byte alone would not give.
                            string result1 = regExpr.Replace(value.Replace('_', ' '), new MatchEvaluator(this.HexRunDecoderEvaluator));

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

                    startCharIndex = remaining.IndexOf(match.Value);

                    int start = startCharIndex + match.Length;

                    remaining = remaining.Substring(start);

                }
                else
                {
                    //tenia encoded string pero no pudimos decodificarla: return original mimeString
                    //de lo contrario se nos borraba el string
                    if (string.IsNullOrWhiteSpace(decodeResult)) 
                        return mimeString;
                    else
                        return decodeResult + remaining;
                }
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

            return System.Text.Encoding.GetEncoding(charSet).GetString(convertedBytes);
        }

        private string DoubleHexDecoderEvaluator(Match m)
        {
            string hexNumber1 = m.Groups[2].Value;
            int decValue1 = System.Convert.ToInt32(hexNumber1, 16);

            string hexNumber2 = m.Groups[3].Value;
            int decValue2 = System.Convert.ToInt32(hexNumber2, 16);

            Byte[] convertedBytes = new Byte[] { (Byte)decValue1, (Byte)decValue2 };
            return System.Text.Encoding.GetEncoding(charSet).GetString(convertedBytes);
        }

        private string HexRunDecoderEvaluator(Match m)
        {
            // Group 2 holds one capture for each hex pair of the run.
            Byte[] convertedBytes = new Byte[m.Groups[2].Captures.Count];
            for (int i = 0; i < convertedBytes.Length; i++)
                convertedBytes[i] = System.Convert.ToByte(m.Groups[2].Captures[i].Value, 16);
            return System.Text.Encoding.GetEncoding(charSet).GetString(convertedBytes);
        }
    }
    #endregion
}
