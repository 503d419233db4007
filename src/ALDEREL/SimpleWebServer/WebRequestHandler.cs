using System.Collections.Generic;

namespace ALDEREL.SimpleWebServer
{
    public class HtmlRequestPara
    {
        public string Method;
        public string URL;
        public string POSTBody;
        public HTTPHeader[] RequestHeaders;
        public RequestParameter[] GET;
        public RequestParameter[] POST;
    }
    public class HtmlResponse
    {
        /// <summary>
        /// Status of HTTP reply (for example: HTTP/1.0 200 OK)
        /// </summary>
        public string Status;
        /// <summary>
        /// The HTTP reply's headers
        /// </summary>
        public HTTPHeader[] ResponseHeaders;
        /// <summary>
        /// The data to be sent back to the client (Optional for all responses, but for getting pages).
        /// </summary>
        public byte[] ResponseBody; // The MIME type is set for this byte[] data in the reponse's headers.
    }
    public class HttpSession
    {
        public enum emLoginStatus
        {
            None,User,Admin
        }
        public int RelayBank;
        public emLoginStatus LoginStatus;
        public HttpSession()
        {
            LoginStatus = emLoginStatus.None;
        }

        /// <summary>
        /// The user name of each session ID that the server handed out at a login (the pages hold
        /// no login yet); a cookie that only names a user logs nobody in.
        /// </summary>
        static Dictionary<string, string> mSessionUsers = new Dictionary<string, string>();

        static public HttpSession GetSession(HTTPHeader[] requestHeaders)
        {
            // The whole Cookie header value is the lookup key. If the header is absent, the key is
            // the empty string.
            string sessionID = HTTPHeader.Get(ref requestHeaders, "Cookie", string.Empty);
            HttpSession session = new HttpSession();
            string userName;
            // The dictionary is static and shared by every request, so access to it is locked.
            lock (mSessionUsers)
            {
                mSessionUsers.TryGetValue(sessionID, out userName);
            }
            // Only the exact names "user" and "admin" grant a status; an unknown or missing entry
            // leaves None.
            if(userName == "user")
            {
                session.LoginStatus = emLoginStatus.User;
            }
            else if(userName == "admin")
            {
                session.LoginStatus = emLoginStatus.Admin;
            }
            else
            {
                session.LoginStatus = emLoginStatus.None;
            }
            return session;
        }
    }
    /// <summary>
    /// Adapts the server's callback to the page handlers: the first handler that returns true
    /// supplies the reply.
    /// </summary>
    public class HtmlRequestHandler : IWebRequestHandler
    {
        ZigBeeOp.MainForm mController = null;
        HtmlBasePage[] mPageHandlers = null;

        public HtmlRequestHandler(ZigBeeOp.MainForm controller)
        {
            mController = controller;
            InitPageHandler();
        }

        public void InitPageHandler()
        {
            // Order decides precedence, because the dispatch loop stops at the first handler that
            // returns true.
            mPageHandlers = new HtmlBasePage[2];
            mPageHandlers[0] = new RequestFile(mController);
            mPageHandlers[1] = new UpdateStatusRequest(mController);
        }

        public void HandleRequest(string Method, string URL, string POSTBody, HTTPHeader[] RequestHeaders, RequestParameter[] GET, RequestParameter[] POST, ref string Status, ref HTTPHeader[] ResponseHeaders, ref byte[] ResponseBody)
        {
            HtmlRequestPara para = new HtmlRequestPara();
            para.Method = Method;
            para.URL = URL;
            para.POSTBody = POSTBody;
            para.RequestHeaders = RequestHeaders;
            para.GET = GET;
            para.POST = POST;
            HtmlResponse response = new HtmlResponse();

            HttpSession session = HttpSession.GetSession(RequestHeaders);

            // With no handlers, the ref outputs are left exactly as the caller passed them.
            if (mPageHandlers == null)
            {
                return;
            }
            for (int i = 0; i < mPageHandlers.Length; i++)
            {
                if (mPageHandlers[i].HandleRequest(para, ref response, session))
                {
                    Status = response.Status;
                    ResponseHeaders = response.ResponseHeaders;
                    ResponseBody = response.ResponseBody;
                    return;
                }
            }
            // No handler accepted the request, so Status, headers and body are overwritten with
            // the fresh response's nulls.
            Status = response.Status;
            ResponseHeaders = response.ResponseHeaders;
            ResponseBody = response.ResponseBody;
        }
 
    }
}
