using System;
using System.ComponentModel;

namespace ZigBeeOp.info.prisania.www
{
    /// <summary>
    /// A registration request of the licence web service: the key with this machine's identifiers.
    /// </summary>
    public class RegInfo
    {
        public string Volume;
        public string MacAddress;
        public string CpuId;
        public string Build;
        public string AssemblyName;
        public string AppID;
        public string Key;
        public string OS;
    }

    /// <summary>
    /// An installation report of the licence web service.
    /// </summary>
    public class InstallInfo
    {
        public string Volume;
        public string MacAddress;
        public string CpuId;
        public string Build;
        public string AssemblyName;
        public string AppID;
        public string OS;
    }

    /// <summary>
    /// The licence web service's answer to a registration request.
    /// </summary>
    public class RegResult
    {
        public bool Valid;
    }

    public class RegisterAppCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal RegisterAppCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public RegResult Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (RegResult)results[0];
            }
        }
    }
}
