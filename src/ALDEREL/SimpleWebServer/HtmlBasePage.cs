/*
 * Base class for page handlers: each keeps the main form it reads from and a URL, matches a
 * request only on an exact URL string, and by default returns no HTML and declines every request
 * with false, so a subclass must override HandleRequest to claim one.
 */
using System.Text;

namespace ALDEREL.SimpleWebServer
{
    class HtmlBasePage
    {
        public enum PageName
        {
            Unknown,
        }

        protected ZigBeeOp.MainForm    mGUI       = null;
        protected PageName              mPageName  = PageName.Unknown;

        protected string                        mURL       = "/";

        public virtual string URL
        {
            get { return mURL; }
            set { mURL = value; }
        }

        public HtmlBasePage(ZigBeeOp.MainForm controller)
        {
            mGUI = controller;
        }

        public virtual bool Match(string url)
        {
            return url == mURL;
        }

        public virtual string GetHtmlText(HttpSession session)
        {
            return string.Empty;
        }

        public virtual bool HandleRequest(HtmlRequestPara para, ref HtmlResponse response, HttpSession session)
        {
            return false;
        }

        public string GetHexString(byte[] data)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                // {0:X2} pads each byte to two uppercase hex digits, so {10, 255} becomes "0AFF";
                // an empty array gives an empty string.
                sb.AppendFormat("{0:X2}", data[i]);
            }
            return sb.ToString();
        }
    }
}
