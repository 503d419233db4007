namespace ALDEREL.SimpleWebServer
{
    using System;

    /// <summary>
    /// Class for representing GET and POST parameters passed to this web-server.
    /// </summary>
    public class RequestParameter
    {
        public string Field = "";
        public string Value = "";

        /// <summary>
        /// Constructs a new RequestParameter with the given Field name and Value.
        /// </summary>
        /// <param name="Field">The HTML form field name for this parameter</param>
        /// <param name="Value">The value of the HTML form field when it was submitted by the client.</param>
        public RequestParameter(string Field, string Value)
        {
            this.Field  = Field;
            this.Value  = Value;
        }
        /// <summary>
        /// Web mozilla string to normal string, for example convert "+" to space
        /// </summary>
        /// <param name="s">mozilla string in url</param>
        /// <returns>return value</returns>
        private static string UrlDecode(string s)
        {
            if (s == null)
            {
                return null;
            }
            if (s.Length < 1)
            {
                return s;
            }
                char[] tempAry = s.ToCharArray();
                // Three bytes per input char is the upper bound: one UTF-16 char yields at most 3
                // UTF-8 bytes, and a 6-char "%uXXXX" yields at most 3.
                byte[] tempDestAry = new byte[tempAry.Length * 3];
                int length    = tempAry.Length;
                int destIndex = 0;
                int i = 0;
                while (i < length)
                {
                    if (tempAry[i] == '+')
                    {
                        tempDestAry[destIndex++] = 0x20;
                        i++;
                        continue;
                    }
                    // i < length - 2 guarantees that i+1 and i+2 exist.
                    if (tempAry[i] == '%' && i < length -2)
                    {
                        // i < length - 5 guarantees that i+5 exists. A short "%u" falls to the
                        // else branch, where 'u' is not hex, so it is copied literally.
                        if (tempAry[i + 1] == 'u' && i < length - 5)
                        {
                            int tempByte0 = HexToInt(tempAry[i + 2]);
                            int tempByte1 = HexToInt(tempAry[i + 3]);
                            int tempByte2 = HexToInt(tempAry[i + 4]);
                            int tempByte3 = HexToInt(tempAry[i + 5]);
                            if (tempByte0 >= 0 && tempByte1 >= 0 && tempByte2 >= 0 && tempByte3 >= 0)
                            {
                                // Example: "%u00E9" gives 0x00E9.
                                char unicodeChar = (char)((tempByte0 << 12) | (tempByte1 << 8) | (tempByte2 << 4) | tempByte3);
                                byte[] unicodeBytes = System.Text.Encoding.UTF8.GetBytes(unicodeChar.ToString());
                                unicodeBytes.CopyTo(tempDestAry, destIndex);
                                destIndex += unicodeBytes.Length;

                                i += 6;
                                continue;
                            }
                        }
                        else
                        {
                            int tempByte0 = HexToInt(tempAry[i + 1]);
                            int tempByte1 = HexToInt(tempAry[i + 2]);
                            if (tempByte0 >= 0 && tempByte1 >= 0)
                            {
                                // Example: "%41" gives the byte 0x41.
                                tempDestAry[destIndex++] = (byte)((tempByte0 << 4) | tempByte1);
                                i += 3;
                                continue;
                            }
                        }
                    }
                    byte[] bytes = System.Text.Encoding.UTF8.GetBytes(tempAry[i++].ToString());
                    bytes.CopyTo(tempDestAry, destIndex);
                    destIndex += bytes.Length;
                }
                // The buffer is trimmed only when fewer bytes were written than chars consumed.
                // Otherwise the unused zero bytes decode to '\0' chars, which Get cuts off.
                if (destIndex < i)
                {
                    byte[] copyAry = new byte[destIndex];
                    Array.Copy(tempDestAry, 0, copyAry, 0, destIndex);
                    tempDestAry = copyAry;
                }
                return new string(System.Text.Encoding.UTF8.GetChars(tempDestAry));
        }
        /// <summary>
        /// Returns 0-15 for a hex digit and -1 otherwise; callers test for &gt;= 0.
        /// </summary>
        static private int HexToInt(char ch)
        {
            if (ch >= '0' && ch <= '9')
            {
                return ch - '0';
            }
            if (ch >= 'a' && ch <= 'f')
            {
                return ch - 'a' + 10;
            }
            if (ch >= 'A' && ch <= 'F')
            {
                return ch - 'A' + 10;
            }
            return -1;
        }
        /// <summary>
        /// Gets a client-provided value from a set of RequestParameters based on the given Field name.
        /// </summary>
        /// <param name="RequestParameters">An array of RequestParameters, normally that provided by the HandleRequest event</param>
        /// <param name="Field">The name of the HTML form field to look for.</param>
        /// <returns>Returns the caller-provided value or <b>null</b> if no matching client-provided value was found.</returns>
        public static string Get(ref RequestParameter[] RequestParameters, string Field)
        {
            // URL decoding is on by default.
            return Get(ref RequestParameters, Field, true);
        }

        /// <summary>
        /// Gets a client-provided value from a set of RequestParameters based on the given Field name.
        /// </summary>
        /// <param name="RequestParameters">An array of RequestParameters, normally that provided by the HandleRequest event</param>
        /// <param name="Field">The name of the HTML form field to look for.</param>
        /// <param name="DoURLDecode">Whether or not URL decoding should be used when resolving the Value of the parameter.</param>
        /// <returns>Returns the caller-provided value or <b>null</b> if no matching client-provided value was found.</returns>
        public static string Get(ref RequestParameter[] RequestParameters, string Field, bool DoURLDecode)
        {
            if (RequestParameters == null)
            {
                return null;
            }

            string ret = null;
            // Field names compare case-sensitively. If a field repeats, the last value wins; if
            // none matches, the result stays null.
            foreach (RequestParameter p in RequestParameters)
            {
                if (p.Field == Field)
                {
                    ret = p.Value;
                }
            }
            if (DoURLDecode)
                ret = UrlDecode(ret);

            if (ret != null)
            {
                // Cuts at the first NUL. This removes the zero padding UrlDecode can leave, and
                // also anything after a decoded "%00".
                int idx = ret.IndexOf("\0");
                if (idx != -1)
                {
                    ret = ret.Substring(0, idx);
                }
            }
   
            return ret;
        }

        /// <summary>
        /// Creates a RequestParameter array from a given formatted request-string
        /// </summary>
        /// <param name="Request">The request-string in the format: var1=val1&amp;var2=val2...</param>
        /// <returns>Returns a RequestParameter[] containing the parameters given in the request-string</returns>
        public static RequestParameter[] CreateFromRequest(string Request)
        {
            // An empty string gives null, not an empty array; Get accepts null. A null Request
            // would throw in Split.
            if (Request == "")
            {
                return null;
            }

            string[] REQ = Request.Split(new char[]{'&'});
            RequestParameter[] tmp = new RequestParameter[REQ.Length];
            for (int i = 0; i < REQ.Length; i++)
            {
                // Splits at the first '=' only: "a=b=c" gives field "a" with value "b=c", and
                // "flag" gives value "". An empty piece from "&&" gives field "".
                string[] temp = REQ[i].Split(new char[]{'='}, 2);

                string field = temp[0];
                string value = "";
                if (temp.Length >= 2)
                {
                    value = temp[1];
                }

                tmp[i] = new RequestParameter(field, value);
            }
            return tmp;
        }
    }
}
