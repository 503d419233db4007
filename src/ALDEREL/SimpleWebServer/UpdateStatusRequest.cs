/*
 * Handler bound to /UpdateStatus whose HandleRequest calls Match, discards the result and returns
 * false, so the dispatcher always moves on.
 */
namespace ALDEREL.SimpleWebServer
{
    class UpdateStatusRequest : HtmlBasePage
    {
        public UpdateStatusRequest(ZigBeeOp.MainForm controller)  : base(controller)
        {
            mURL = "/UpdateStatus";
        }
        public override bool HandleRequest(HtmlRequestPara para, ref HtmlResponse response, HttpSession session)
        {
            Match(para.URL);

    return false;
        }
    }
}
