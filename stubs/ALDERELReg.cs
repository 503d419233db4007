// Stand-in for the licence web service that registers keys and installations. The real server is
// not rebuilt: this one always refuses, so no key is ever accepted and the evaluation stays in force.
using System.Net;

namespace ZigBeeOp.info.prisania.www
{
    public class ALDERELReg
    {
        public RegResult RegisterApp(RegInfo info)
        {
            RegResult result = new RegResult();
            result.Valid = false;
            return result;
        }

        public void InstallApp(InstallInfo info)
        {
            throw new WebException("The licence server refused the installation.");
        }
    }
}
