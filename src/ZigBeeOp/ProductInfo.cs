/*
 * Holds the product's constant identity strings and talks to a registration web service. IsCorrect
 * asks the service whether a key is valid for this machine, and Install reports an installation.
 * Both fill a request with the volume serial, MAC address, CPU id, build, assembly name, AppID and
 * OS string before calling the service proxy.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

namespace ZigBeeOp
{
    public class ProductInfo
    {
        public const string Publisher = "ZigBee Operator";
        public const string ApplicationName = "ZigBee Operator";
        public const string VersionForRegister = "0";
        public const string AppID = "YOUR_APP_ID";
        public const string DefaultBuyUrl = "http://www.regnow.com/softsell/nph-softsell.cgi?item=YOUR_APP_ID";

        /// <summary>
        /// Returns the service's Valid flag for code. Any exception, such as a network failure,
        /// yields false after a message box is shown, so callers cannot tell a rejected key from an
        /// unreachable server.
        /// </summary>
        public static bool IsCorrect(string code)
        {
            bool Result = false;
            try
            {
                ZigBeeOp.info.prisania.www.RegInfo ri = new ZigBeeOp.info.prisania.www.RegInfo();
                ri.Volume = MachineInfo.GetVolumeSerial("");
                ri.MacAddress = MachineInfo.GetMACAddress();
                ri.CpuId = MachineInfo.GetCPUId();
                ri.Build = HelpFunction.GetBuildVersion();
                ri.AssemblyName = Assembly.GetExecutingAssembly().GetName().Name;
                ri.AppID = ProductInfo.AppID;
                ri.Key = code;
                ri.OS = System.Environment.OSVersion.ToString();
                ZigBeeOp.info.prisania.www.ALDERELReg reg = new ZigBeeOp.info.prisania.www.ALDERELReg();
                Result = reg.RegisterApp(ri).Valid;
            }
            catch (Exception)
            {
                Result = false;
                MessageBox.Show("Fail to Connected with Server");                
            }
            return Result;
        }

        /// <summary>
        /// Unlike IsCorrect, nothing is caught here, so a failing service call propagates to the
        /// caller.
        /// </summary>
        public static void Install()
        {
            ZigBeeOp.info.prisania.www.InstallInfo ii = new ZigBeeOp.info.prisania.www.InstallInfo();
            ii.Volume = MachineInfo.GetVolumeSerial("");
            ii.MacAddress = MachineInfo.GetMACAddress();
            ii.CpuId = MachineInfo.GetCPUId();
            ii.Build = HelpFunction.GetBuildVersion(); 
            ii.AssemblyName = Assembly.GetExecutingAssembly().GetName().Name;
            ii.AppID = ProductInfo.AppID;
            ii.OS = System.Environment.OSVersion.ToString();
            ZigBeeOp.info.prisania.www.ALDERELReg reg = new ZigBeeOp.info.prisania.www.ALDERELReg();
            reg.InstallApp(ii);
        }
    }
}
