using System.IO.Ports;
using System.Text;

namespace ZigBeeOp
{
    /// <summary>
    /// 链路连接状态改变事件处理模块 
    /// </summary>
    public delegate void LinkStatusChangedHandler(object sender, LinkStatusChangeEventArgs e);

    /// <summary>
    /// 线路控制状态改变事件处理模块
    /// </summary>
    public delegate void LineStatusChangeHandler(object sender, LineStatusChangeEventArgs e);

    /// <summary>
    /// 定义物理链路接口
    /// </summary>
    public interface ICommunicateLayer
    {
        /// <summary>
        /// LinkStatus gives finer detail, such as Listening or Connecting.
        /// </summary>
        bool IsConnected { get ; }

        /// <summary>
        ///  获取或设置链路连接所使用的字符编码类型
        /// </summary>
        Encoding Encoding { get ; set ; }
        /// <summary>
        /// 获取当前连接状态
        /// </summary>
        LinkStatus LinkStatus { get; }

        /// <summary>
        /// 初始化连接资源并打开物理连接
        /// </summary>
        void Open();
        /// <summary>
        /// 根据指定的连接参数初始化连接资源并打开物理连接
        /// </summary>
        void OpenWithPara(ZigBeeOp.Data.LinkData data);
        /// <summary>
        /// 关闭物理连接并释放连接资源
        /// </summary>
        void Close();

        /// <summary>
        /// 收到数据事件
        /// </summary>
        event DataReceivedEventHandler DataReceived;
        /// <summary>
        /// 物理链路状态改变事件
        /// </summary>
        event LinkStatusChangedHandler LinkStatusChanged;
        /// <summary>
        /// 链路线路状态改变事件
        /// </summary>
        event LineStatusChangeHandler LineStatusChanged;

        /// <summary>
        /// 数据发送方法
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        /// <param name="count"></param>
        void Write(byte[] buffer, int offset, int count);

        /// <summary>
        /// 获取当前链路状态
        /// </summary>
        /// <returns></returns>
        string GetStatusString();

        /// <summary>
        /// 获得数据发送状态信息
        /// </summary>
        DataTransfered DataSentInfo { get; }

        /// <summary>
        /// 获得数据接收状态信息
        /// </summary>
        DataTransfered DataRecInfo { get; }

        /// <summary>
        /// 设置DTR状态
        /// </summary>
        /// <param name="dtr"></param>
        void SetDtr(bool dtr);

        /// <summary>
        /// 设置RTS状态
        /// </summary>
        /// <param name="rts"></param>
        void SetRts(bool rts);

        /// <summary>
        /// 设置分离状态
        /// </summary>
        /// <param name="breakStatus"></param>
        void SetBreakStatus(bool breakStatus); 

        /// <summary>
        /// 设置或获得连续发送数据时是否使用字节间隔
        /// </summary>
        bool HasPacingBetweenBytes { get; set; }
        /// <summary>
        /// 设置或获得连续发送数据的字节间隔
        /// </summary>
        int PacingBetweenBytes { get; set; }
    }
}
