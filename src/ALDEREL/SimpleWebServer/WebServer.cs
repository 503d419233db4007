/*
 * Runs a small HTTP/1.0 server. Start opens a listener on all interfaces, and a background thread
 * accepts connections and hands each one to a thread-pool worker. Serve reads the request line,
 * the headers and a Content-Length body from the socket and splits the URL from its query. It
 * passes all of these to the handler through ref outputs. It then puts in a 404 when no status was
 * set, adds Content-Length and Connection: close, writes the head and body, and disposes the
 * client, so each connection carries one request.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ALDEREL.SimpleWebServer
{
    /// <summary>
    /// Accepts HTTP connections on a port and answers each request through an IWebRequestHandler;
    /// a request that the handler leaves unanswered gets 404.
    /// </summary>
    public class WebServer
    {
        /// <summary>
        /// Shared by every worker thread, so HandleRequest may run for several requests at once.
        /// </summary>
        private IWebRequestHandler mHandler;
        /// <summary>
        /// Set by Start; Stop and the accept thread both use it, so Start must run before Stop.
        /// </summary>
        private TcpListener mListener;

        public WebServer(IWebRequestHandler handler)
        {
            mHandler = handler;
        }

        public void Start(int port)
        {
            mListener = new TcpListener(IPAddress.Any, port);
            mListener.Start();
            Thread thread = new Thread(Listen);
            // A background thread does not keep the process alive once the foreground threads end.
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            mListener.Stop();
        }

        private void Listen()
        {
            try
            {
                while (true)
                {
                    // Blocks until a client connects; after Stop the blocked call fails with
                    // SocketException, which ends the loop.
                    TcpClient client = mListener.AcceptTcpClient();
                    // Each connection goes to the thread pool so a slow client does not hold up
                    // the accept loop.
                    ThreadPool.QueueUserWorkItem(delegate { Serve(client); });
                }
            }
            catch (SocketException)
            {
                // Stop closed the listener.
            }
        }

        private void Serve(TcpClient client)
        {
            try
            {
                using (client)
                {
                    NetworkStream stream = client.GetStream();
                    // "GET /a?b=1 HTTP/1.0" splits into method, target and version; fewer than two
                    // parts means there is no target, and the connection is dropped without a
                    // reply.
                    string[] requestLine = ReadLine(stream).Split(' ');
                    if (requestLine.Length < 2)
                    {
                        return;
                    }
                    HTTPHeader[] requestHeaders = null;
                    string line;
                    // Headers end at the first blank line; ReadLine also returns "" at end of
                    // stream, which stops the loop as well.
                    while ((line = ReadLine(stream)) != string.Empty)
                    {
                        int colon = line.IndexOf(':');
                        // Lines without a colon, or starting with one, are skipped; a repeated
                        // field keeps its last value, since Set overwrites case-insensitively.
                        if (colon > 0)
                        {
                            HTTPHeader.Set(ref requestHeaders, line.Substring(0, colon).Trim(), line.Substring(colon + 1).Trim());
                        }
                    }
                    byte[] body = new byte[int.Parse(HTTPHeader.Get(ref requestHeaders, "Content-Length", "0"))];
                    for (int read = 0; read < body.Length; )
                    {
                        int count = stream.Read(body, read, body.Length - read);
                        // A zero read means the peer closed early; the rest of the body stays zero
                        // bytes.
                        if (count == 0)
                        {
                            break;
                        }
                        read += count;
                    }
                    string postBody = Encoding.UTF8.GetString(body);

                    string url = requestLine[1];
                    string query = string.Empty;
                    // Only the first "?" splits: "/p?a=1?b" gives path "/p" and query "a=1?b".
                    int mark = url.IndexOf('?');
                    if (mark >= 0)
                    {
                        query = url.Substring(mark + 1);
                        url = url.Substring(0, mark);
                    }

                    string status = null;
                    HTTPHeader[] responseHeaders = null;
                    byte[] responseBody = null;
                    mHandler.HandleRequest(requestLine[0], url, postBody, requestHeaders,
                        RequestParameter.CreateFromRequest(query), RequestParameter.CreateFromRequest(postBody),
                        ref status, ref responseHeaders, ref responseBody);
                    // A null status means unhandled, and any headers or body the handler set are
                    // replaced by a plain 404.
                    if (status == null)
                    {
                        status = "HTTP/1.0 404 Not Found";
                        responseHeaders = null;
                        HTTPHeader.Set(ref responseHeaders, "Content-Type", "text/plain");
                        responseBody = Encoding.UTF8.GetBytes("Not Found");
                    }
                    if (responseBody == null)
                    {
                        responseBody = new byte[0];
                    }
                    // These overwrite any Content-Length or Connection from the handler, so the
                    // length matches the bytes written below.
                    HTTPHeader.Set(ref responseHeaders, "Content-Length", responseBody.Length.ToString());
                    HTTPHeader.Set(ref responseHeaders, "Connection", "close");

                    StringBuilder head = new StringBuilder(status).Append("\r\n");
                    // Not null here, since the Set calls above create the array when needed.
                    foreach (HTTPHeader header in responseHeaders)
                    {
                        head.Append(header.Field).Append(": ").Append(header.Value).Append("\r\n");
                    }
                    head.Append("\r\n");
                    byte[] headBytes = Encoding.ASCII.GetBytes(head.ToString());
                    stream.Write(headBytes, 0, headBytes.Length);
                    stream.Write(responseBody, 0, responseBody.Length);
                }
            }
            catch (IOException)
            {
                // The browser went away.
            }
        }

        /// <summary>
        /// Reads byte by byte so no body bytes are buffered away from the later stream.Read. "\r"
        /// is dropped, "\n" ends the line, each byte becomes the char with the same code, and end
        /// of stream returns what was read so far.
        /// </summary>
        private static string ReadLine(Stream stream)
        {
            StringBuilder line = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0 && b != '\n')
            {
                if (b != '\r')
                {
                    line.Append((char)b);
                }
            }
            return line.ToString();
        }
    }
}
