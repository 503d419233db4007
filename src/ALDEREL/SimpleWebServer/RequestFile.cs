/*
 * Serves GET requests for the web interface and is the first handler HtmlRequestHandler tries. The
 * root URL returns a page whose script polls the server every second. /LogContent returns only the
 * main form's log text, which that polling swaps into the page. Any other URL is mapped to a file
 * in the www folder beside the executable, with a MIME type picked from the extension. Non-GET
 * requests and URLs that match nothing return false, so the next handler gets a turn.
 */
using System;
using System.Text;
using System.IO;

namespace ALDEREL.SimpleWebServer
{
    class RequestFile : HtmlBasePage
    {
        public string[] mFiles;

        public RequestFile(ZigBeeOp.MainForm controller) : base(controller) { }

        public override bool HandleRequest(HtmlRequestPara para, ref HtmlResponse response, HttpSession session)
        {
            // Returning false rather than an error status leaves the response untouched for the
            // remaining handlers.
            if (para.Method != "GET")
            {
                return false;
            }
            if (para.URL == "/")
            {
                response.Status = "HTTP/1.0 200 OK";
                HTTPHeader.Set(ref response.ResponseHeaders, "Content-Type", "text/html; charset=utf-8");

                StringBuilder sb = new StringBuilder();


                // append content type JS file.
                sb.AppendLine("<html  xmlns=\"http://www.w3.org/1999/xhtml\"><head>");
                sb.AppendLine("<meta content=\"text/html; charset=iso-8859-2\" http-equiv=\"Content-Type\" />");
                sb.AppendLine("<script  type=\"text/javascript\" language=\"javascript\" src=\"/prototype.js\">");                
                sb.AppendLine("</script>");
                sb.AppendLine("<script  language=\"javascript\" type=\"text/javascript\">");
                sb.AppendLine("function newAjaxRequest()");
                sb.AppendLine("{");
                sb.AppendLine("var currentDate = new Date()");
                sb.AppendLine("new Ajax.Updater(");
                sb.AppendLine("'LogContent',");
                // Appending the current time in milliseconds makes each poll URL distinct, so the
                // browser cannot answer it from cache.
                sb.AppendLine("'/LogContent?id=' + currentDate.getTime() ,");
                sb.AppendLine("{");
                sb.AppendLine("method: 'get'");
                sb.AppendLine("}");
                sb.AppendLine(");");
                sb.AppendLine("} ");

                // These three arrays are drained by the timer below; each entry names an id that
                // gets refreshed on every tick.
                sb.AppendLine("var updateList=new Array();");
                //add relay status panel
                sb.AppendLine("var updateRelayStatusList = new Array();");                
                //add ad pannel
                sb.AppendLine("var updateADList = new Array();");

                // Every 1000 ms the timer walks the three lists in order and then reloads the log
                // panel through newAjaxRequest.
                sb.AppendLine("setInterval( function(){");
                //add pannel for status btn in adRequest and relay
                sb.AppendLine("for (var i = 0; i < updateList.length; i++)");
                sb.AppendLine("{");
                sb.AppendLine("     var adurl=updateList[i];");
                sb.AppendLine("     newBtnAjaxRequest(adurl);");
                sb.AppendLine("}");
                //add relay status panel
                sb.AppendLine("for( var i = 0; i < updateRelayStatusList.length; i++)");
                sb.AppendLine("{");
                sb.AppendLine("     var rsid=updateRelayStatusList[i];");
                // The element 'id' + name is given a new src of '/' + name plus a random query,
                // which forces a fresh image fetch each tick.
                sb.AppendLine("      document.getElementById('id' + rsid).setAttribute('src', '/' + rsid + '?' + Math.random());");
                sb.AppendLine("}");
                //add ad pannel
                sb.AppendLine("for( var i = 0; i < updateADList.length; i++)");
                sb.AppendLine("{");
                sb.AppendLine("     var adid=updateADList[i];");
                sb.AppendLine("      document.getElementById('id' + adid).setAttribute('src', '/' + adid + '?' + Math.random());");
                sb.AppendLine("}");                
                sb.AppendLine("newAjaxRequest();");
                sb.AppendLine("},1000);");

                sb.AppendLine("function newBtnAjaxRequest(id)");
                sb.AppendLine("{");
                sb.AppendLine("new Ajax.Request(");
                // The random query defeats caching of the /Status_ reply; on success the decoded
                // text is split on ':' and the resulting array is set as the LogContent element's
                // class attribute.
                sb.AppendLine("'/Status_'+id + '?' + Math.random(),");
                sb.AppendLine("{");
                sb.AppendLine("method: 'get',");
                sb.AppendLine("onSuccess: function(transport){");
                sb.AppendLine("   var response = decodeURI(transport.responseText || 'no response text');");
                sb.AppendLine("   var result = response.split(':');");
                sb.AppendLine("   document.getElementById('LogContent').setAttribute('class', result);");
                sb.AppendLine("   }");
                sb.AppendLine("});");
                sb.AppendLine("}");

                sb.Append("</script>");


                sb.AppendLine("<style type=\"text/css\">");
                sb.AppendLine("</style>");


                sb.Append("</head><body>");

                sb.AppendLine("<div id='LogContent' >");
                sb.Append("<PRE>");
                // The log text goes in as is inside PRE, so its line breaks and spacing show on
                // the page.
                sb.Append(mGUI.GetLogWindowContent());
                sb.Append("</PRE>");
                sb.AppendLine("</div>");

                sb.Append("</body></html>");
                response.ResponseBody = Encoding.UTF8.GetBytes(sb.ToString());
                return true;
            }
            // Returns only the log fragment, with no head or script, because Ajax.Updater puts
            // this reply inside the existing LogContent div.
            if(para.URL == "/LogContent")
            {
                response.Status = "HTTP/1.0 200 OK";
                HTTPHeader.Set(ref response.ResponseHeaders, "Content-Type", "text/html; charset=utf-8");
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("<div>");
                sb.Append("<PRE>");
                sb.Append(mGUI.GetLogWindowContent());
                sb.Append("</PRE>");
                sb.AppendLine("</div>");
                response.ResponseBody = Encoding.UTF8.GetBytes(sb.ToString());
                return true;
            }
            // Drops the leading slash and turns URL separators into Windows ones; for example
            // "/img/a.png" becomes "img\a.png", which is then joined to the www root.
            string filename = para.URL.Substring(1).Replace('/', '\\');
            string full_filename = Path.Combine(GetRootPath(), filename);
            // The file must exist and its resolved full path must begin with the resolved root,
            // compared without case; a URL that climbs out with ".." resolves outside www and
            // falls through to false.
            if (File.Exists(full_filename) &&
                Path.GetFullPath(full_filename).StartsWith(Path.GetFullPath(GetRootPath()), StringComparison.OrdinalIgnoreCase))
            {
                response.Status = "HTTP/1.0 200 OK";
                // An extension GetMIMEType does not know yields an empty Content-Type value.
                HTTPHeader.Set(ref response.ResponseHeaders, "Content-Type", GetMIMEType(full_filename));
                response.ResponseBody = ReadFile(full_filename);
                return true;
            }

            return false;
        }
        string GetMIMEType(string filename)
        {
            string ext = Path.GetExtension(filename);
                        // Extensions are lowercased before comparing, so ".PNG" and ".png" both
                        // map to image/png; .htm and .html share one type.
                        string mime_type = string.Empty;
            if(ext.ToLower() == ".htm")
            {
                mime_type = "text/html; charset=utf-8";
            }
            else if(ext.ToLower() == ".html")
            {
                mime_type = "text/html; charset=utf-8";
            }
            else if(ext.ToLower() == ".js")
            {
                mime_type = "text/javascript";
            }
            else if(ext.ToLower() == ".png")
            {
                mime_type = "image/png";
            }
            else if (ext.ToLower() == ".jpg")
            {
                mime_type = "image/jpeg";
            }
            return mime_type;

        }
        byte[] ReadFile(string filename)
        {
            using (BinaryReader reader = new BinaryReader(new FileStream(filename, FileMode.Open, FileAccess.Read)))
            {
                // Reads the whole file in one call sized by the stream length; the using block
                // closes the stream even if the read throws.
                return reader.ReadBytes((int)reader.BaseStream.Length);
            }
        }

        string GetRootPath()
        {
            // Takes the directory of the executable and adds a www folder, so an executable at
            // C:\App\tool.exe gives a root of C:\App\www\.
            return Path.GetDirectoryName(ZigBeeOp.HelpFunction.GetAppExePath()) + @"\www\";
        }
    }

}
