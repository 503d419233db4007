namespace ALDEREL.SimpleWebServer
{
    /// <summary>
    /// Defines how to build your own web-server, by having an external library send you the requests
    /// </summary>
    public interface IWebRequestHandler
    {
        /// <summary>
        /// Status, ResponseHeaders and ResponseBody are passed by ref; the handler fills them in to
        /// form the response.
        /// </summary>
        void HandleRequest(string Method, string URL, string POSTBody, HTTPHeader[] RequestHeaders, RequestParameter[] GET, RequestParameter[] POST, ref string Status, ref HTTPHeader[] ResponseHeaders, ref byte[] ResponseBody);
    }
}
