/*
 * Declares the contracts that let the protocols work over any transport. A serial port, Bluetooth
 * link or socket implements ICommunication, reports arriving bytes through DataReceived, and is
 * read and written either as bytes or as text ended by NewLine.
 */
namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// 数据到达事件委托,count为可读字节数
    /// </summary>
    public delegate void DataReceiveEventHandler(ICommunication device, int count);

    /// <summary>
    /// 通讯器接口(串口、蓝牙、Socket)
    /// </summary>
    public interface ICommunication
    {
        event DataReceiveEventHandler DataReceived;
        string DeviceSetting { get; set; }
        int SetBufferSize { get; set; }
        string NewLine { get; set; }
        int WriteTimeout { get; set; }
        int ReadTimeout { get; set; }
        bool IsOpen { get; }
        string ConfigPath { get; set; }
        bool Open();
        bool Close();
        int BytesToRead { get; }
        string ReadExisting();
        /// <summary>
        /// ProtocolDallaRia.Request copies only the returned count, so an implementation returns
        /// how many bytes it actually placed in buffer.
        /// </summary>
        int Read(byte[] buffer, int startPos, int count);
        void Write(byte[] buffer, int startPos, int count);
        int Read(ref string strRead);
        void Write(string strSend);
        void WriteLine(string strSend);
        void Clear();
        void SaveConfig(string path);
        void LoadConfig(string path);
        void DiscardInBuffer();
    }

    /// <summary>
    /// 数据体接口
    /// </summary>
    public interface IDataType
    {
        void Reset();
    }

    /// <summary>
    /// 协议接口
    /// </summary>
    public interface IProtocol
    {
        void Initialize();
        void SearchOne(System.Collections.Generic.List<byte> buf);
        void Analyze();
    }

    /// <summary>
    /// 向导页保存数据接口
    /// </summary>
    public interface SaveData
    {
        bool SaveData(ref object ob);
    }
}
