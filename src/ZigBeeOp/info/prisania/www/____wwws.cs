using System.ComponentModel; 

namespace ZigBeeOp.info.prisania.www
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void RegisterAppCompletedEventHandler(object sender, RegisterAppCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void InstallAppCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
}
