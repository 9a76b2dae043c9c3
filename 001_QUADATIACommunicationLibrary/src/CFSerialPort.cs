using System;
using System.Text;
using OpenNETCF.IO.Serial;

namespace QUADATIA.CommunicationLibrary
{
    internal class CFSerialPort : ICommunication
    {
        /// <summary>
        /// Starts on COM2; DeviceSetting or LoadConfig can change it.
        /// </summary>
        private Port _innerComm = new Port("COM2:");
        /// <summary>
        /// RThreshold 1 fires DataReceived for every received byte; InputLen 2048 caps what one
        /// read of Input returns.
        /// </summary>
        public CFSerialPort()
        {
            // turn on RTS
            _innerComm.RTSEnable = true;
            // set threshold of input chars to fire dataReceived to 1
            _innerComm.RThreshold = 1;
            _innerComm.InputLen = 2048; 
        }
        DataReceiveEventHandler DataReceivedEvent;
        public event DataReceiveEventHandler DataReceived
        {
            add
            {
                DataReceivedEvent += value;
            }
            remove
            {
                DataReceivedEvent -= value;
            }
        }
        public string DeviceSetting
        {
            get
            {
                return _innerComm.PortName + "," + ((int)_innerComm.Settings.BaudRate).ToString();
            }
            // Expects "name,baud"; only the baud rate carries over, and every other setting comes
            // from a new BasicPortSettings.
            set
            {
                string[] str = value.Split(',');
                _innerComm.PortName = str[0];
                BasicPortSettings basicSettings = new BasicPortSettings();
                basicSettings.BaudRate = (BaudRates)int.Parse(str[1]);
                _innerComm.Settings = basicSettings;
            }
        }

        int ICommunication.SetBufferSize
        {
            get
            {
                return _innerComm.InputLen;
            }
            set
            {
                _innerComm.InputLen = value;
            }
        }
        string newline;
        public string NewLine
        {
            get
            {
                return newline;
            }
            set
            {
                newline = value;
            }
        }
        public int WriteTimeout
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }
        public int ReadTimeout
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }
        public bool IsOpen
        {
            get
            {
                return _innerComm.IsOpen;
            }
        }
        string configPath ;
        public string ConfigPath
        {
            get
            {
                return configPath;
            }
            set
            {
                configPath = value;
            }
        }
        public bool Open()
        {
            // An open port is kept as it is: opening it again would throw and replace it while it
            // stays open.
            if (_innerComm.IsOpen)
                return true;
            // Settings are saved first so a failed open can rebuild the Port and restore them;
            // Open then reports false through IsOpen.
            string bck = DeviceSetting; 
            try
            {
                _innerComm.Open();
                // The handler is attached only after a successful Open, so a failed open leaves no
                // subscription.
                _innerComm.DataReceived += new Port.CommEvent(_innerComm_DataReceived);
            }
            catch
            {
                _innerComm = new Port("COM2:"); 
                this.DeviceSetting = bck;
                // The new Port needs the constructor's settings too, or DataReceived never fires.
                _innerComm.RTSEnable = true;
                _innerComm.RThreshold = 1;
                _innerComm.InputLen = 2048;
            }
            return _innerComm.IsOpen;
        }

        private void _innerComm_DataReceived()
        {
            if (DataReceivedEvent == null)
            {
                return ;
            }
            DataReceivedEvent(this, _innerComm.InBufferCount);
        }

        public bool Close()
        {
            // Open attaches the handler again, so it is detached here.
            _innerComm.DataReceived -= new Port.CommEvent(_innerComm_DataReceived);
            return _innerComm.Close();
        }
        public int BytesToRead
        {
            get
            {
                return _innerComm.InBufferCount;
            }
        }
        public string ReadExisting()
        {
            byte[] returnValue = _innerComm.Input;
            // Returns the bytes as ASCII text, as Read(ref string) does.
            return ASCIIEncoding.ASCII.GetString(returnValue, 0, returnValue.Length);
        }
        public int Read(byte[] buffer, int startPos, int count)
        {
            // Input drains what it returns, so it is asked for count bytes at most and the rest
            // stays in the port for the next read.
            int inputLen = _innerComm.InputLen;
            _innerComm.InputLen = count;
            byte[] returnValue = _innerComm.Input;
            _innerComm.InputLen = inputLen;
            if (returnValue.Length > count)
            {
                // At most count bytes are copied, to buffer from startPos on.
                Array.Copy(returnValue, 0, buffer, startPos, count);
                return count; 
            }
            else
            {
                Array.Copy(returnValue, 0, buffer, startPos, returnValue.Length);
                return returnValue.Length;
            }
        }
        public void Write(byte[] buffer, int startPos, int count)
        {
            byte[] bytSend = new byte[count];
            // Copy only the requested slice, since Output takes a whole array.
            Array.Copy(buffer, startPos, bytSend, 0, count); 
            _innerComm.Output = bytSend;

        }
        public int Read(ref string strRead)
        {
            byte[] bReceBuffer = _innerComm.Input;
            strRead = ASCIIEncoding.ASCII.GetString(bReceBuffer, 0, bReceBuffer.Length);
            return bReceBuffer.Length;
        }
        public void Write(string strSend)
        {
            // Write(string) adds NewLine itself. Each char is sent as one byte: 'A' is 0x41.
            strSend = strSend + NewLine;
            for (int ii = 0; ii < strSend.Length; ii++)
            {
                byte[] bytSend = new byte[] { (byte)strSend[ii] }; 
                Write(bytSend,0,bytSend.Length);
            }
        }
        public void WriteLine(string strSend)
        {
            // NewLine must be set first; it starts null. Write adds NewLine itself, so one already
            // at the end is taken off here: "abc" goes out as "abc" plus NewLine once.
            if (strSend.EndsWith(NewLine))
            {
                strSend = strSend.Substring(0, strSend.Length - NewLine.Length);
            }
            Write(strSend);
        }
        public void Clear()
        {
            DiscardInBuffer();
        }
        public void SaveConfig(string path)
        {
            _innerComm.Serial(path);
        }

        public void LoadConfig(string path)
        {
            _innerComm = ExtendMethods.Deserial<Port>(path);
        }
        
        public void DiscardInBuffer()
        {
            // Discards by reading Input once; bytes arriving later are kept.
            byte[] tt = _innerComm.Input;
            
        }

    }
}
