/*
 * A console user control that displays raw bytes arriving from the GPS data dispatcher, can append
 * them to a file, and sends commands over the communication port. Initialize subscribes to
 * Document.Gps.OnData and fills the context menu from a text file, and Release unsubscribes. The
 * isReg flag lets the refresh checkbox and the control lifecycle subscribe or unsubscribe in any
 * order without doubling up. Each packet passes through Gps_OnData, which formats it as hex or
 * ASCII, appends the raw bytes to the save path, then updates the receive box through Invoke.
 * Sending emits the preset log commands for the current analyzer type when any preset checkbox is
 * ticked, and otherwise sends the text in the send box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

using QUADATIA.CommunicationLibrary;
using QUADATIA.UI.Controls;

namespace ElviTor
{
    /// <summary>
    /// GPS控制台控件。
    /// </summary>
    public partial class ctl_gps_Console : UserControlEx
    {
        /// <summary>
        /// GPS控制台控件的构造函数。
        /// </summary>
        public ctl_gps_Console()
        {
            // cbRefresh starts checked in the designer, but the data subscription is made later in
            // Initialize, not here.
            InitializeComponent();
        }

        #region 其他成员
        /// <summary>
        /// 是否以16进制显示。
        /// </summary>
        private bool isHex;
        /// <summary>
        /// 存储路径。
        /// </summary>
        private string strPath = String.Empty;
        /// <summary>
        /// 是否保存数据。
        /// </summary>
        private bool isSaving;
        /// <summary>
        /// 16进制解析缓冲。
        /// </summary>
        StringBuilder _sbHex = new StringBuilder(2048);

        /// <summary>
        /// 是否已注册事件。
        /// </summary>
        private bool isReg;
        /// <summary>
        /// 是否发送常见指令。
        /// </summary>
        private bool isCommonCmd;
        /// <summary>
        /// NovAtel常用指令。
        /// </summary>
        private string[] NovatelCmd = 
        {
            "unlogall com1",
            "log com1 gpgga ontime 1",
            "log com1 gpvtg ontime 1",
            "log com1 gpzda ontime 1",
            "log com1 gprmc ontime 1"
        };
        /// <summary>
        /// Trimble常用指令。
        /// </summary>
        private byte[][] TrimbleCmd = 
        {
            new byte[]{0x02,0x00,0x64,0x0d,0x00,0x00,0x00,0x03,0x00,0x01,0x00,0x07,0x04,0xFF ,0x00,0x00,0x00,0x7F,0x03},  
            new byte[]{0x02,0x00,0x64,0x11,0x00,0x00,0x00,0x03,0x00,0x01,0x00,0x07,0x08,0x06,0x00,0x03,0x00,0x00,0x00,0x00,0x00,0x91,0x03},
            new byte[]{0x02,0x00,0x64,0x11,0x00,0x00,0x00,0x03,0x00,0x01,0x00,0x07,0x08,0x0C,0x00,0x03,0x00,0x00,0x00,0x00,0x00,0x97,0x03},
            new byte[]{0x02,0x00,0x64,0x11,0x00,0x00,0x00,0x03,0x00,0x01,0x00,0x07,0x08,0x08,0x00,0x03,0x00,0x00,0x00,0x00,0x00,0x93,0x03},
            new byte[]{0x02,0x00,0x64,0x11,0x00,0x00,0x00,0x03,0x00,0x01,0x00,0x07,0x08,0x40,0x00,0x03,0x00,0x00,0x00,0x00,0x00,0xCB,0x03}
        };
        #endregion

        /// <summary>
        /// 控件初始化。如果重载，请调用base。
        /// </summary>
        protected override void Initialize()
        {
            // The base class runs first, then the data event is hooked, so the console receives
            // data as soon as it is initialized.
            base.Initialize();
            this.Reg_OnData();

            // If the file does not exist, the menu keeps the single item created by the designer.
            string p = QUADATIA.QUADATIA_IO.CurrentPath + Properties.Resources.String_path_Console;
            if (File.Exists(p))
            {
                StreamReader sr = File.OpenText(p);
                // The designer item is removed so the menu holds only the file's lines, one item
                // per line, blank lines included.
                this.contextMenu1.MenuItems.Clear();
                // Peek returns -1 at the end of the stream, so every line including the last one
                // is read.
                while (sr.Peek() != -1)
                {
                    MenuItem item = new MenuItem();
                    item.Text = sr.ReadLine();
                    item.Click += new EventHandler(mi_Click);
                    this.contextMenu1.MenuItems.Add(item);
                }
                sr.Close();
            }
        }

        /// <summary>
        /// 卸载控件。如果重载，请调用base。
        /// </summary>
        protected override void Release()
        {
            base.Release();
            this.UnReg_OnData();
        }
        /// <summary>
        /// 注册事件。
        /// </summary>
        private void Reg_OnData()
        {
            // The guard keeps the handler from being added twice, which would show and save each
            // packet twice.
            if (!isReg)
            {
                Document.Gps.OnData += new Receive<ProtocolGps, GpsData>.DataDispatched(Gps_OnData);
                isReg = true;
            }
        }
        /// <summary>
        /// 取消注册事件。
        /// </summary>
        private void UnReg_OnData()
        {
            if (isReg)
            {
                // Removing a freshly built delegate works because delegate equality compares
                // target and method.
                Document.Gps.OnData -= new Receive<ProtocolGps, GpsData>.DataDispatched(Gps_OnData);
                isReg = false;
            }
        }
        /// <summary>
        /// 改变接收窗口显示格式。
        /// </summary>
        private void cbHex_CheckChanged(object sender, EventArgs e)
        {
            this.isHex = this.cbHex.Checked;
        }
        /// <summary>
        /// 改变事件注册状态。
        /// </summary>
        private void cbRefresh_CheckChanged(object sender, EventArgs e)
        {
            // Unchecking stops both display and saving, because both happen inside Gps_OnData.
            if(this.cbRefresh.Checked)
            {
                this.Reg_OnData();
            }else
            {
                this.UnReg_OnData();
            }
        }
        /// <summary>
        /// 改变保存状态。
        /// </summary>
        private void cbSave_CheckChanged(object sender, EventArgs e)
        {
            this.isSaving = this.cbSave.Checked;
            // If the dialog is cancelled, isSaving is true but strPath stays empty, so nothing is
            // written until the box is toggled again.
            if (this.isSaving)
            {
                FileDialogResult r = new FileDialogResult();
                DialogResult rt = Document.SelectFile(this, false, Properties.Resources.Filter_path_DataItem, Properties.Resources.Caption_path_DataItem, ref r);
                if (rt == DialogResult.OK)
                {
                    this.strPath = r.SelectedFileFullPath;
                }
            }
            else
            {
                this.strPath = String.Empty;
            }
        }
        /// <summary>
        /// 发送。
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            // With the port closed the click does nothing, without any message.
            if (!Document.Comm.IsOpen)
                return;
            // While any preset box is ticked, the text in the send box is ignored.
            if (isCommonCmd)
            {
                // An analyzer that is neither type sends nothing.
                if (Document.Analyzer is ProtocolNovatel)
                {//Novatel
                    if (cbClear.Checked)
                    {
                        // When ticked, the clear command goes out before the log commands in the
                        // same click.
                        Document.Comm.WriteLine(NovatelCmd[(int)NovatelEnum.Unlogall]);
                    }
                    if (cbGGA.Checked)
                    {
                        Document.Comm.WriteLine(NovatelCmd[(int)NovatelEnum.LogGGA]);
                    }
                    if (cbVTG.Checked)
                    {
                        Document.Comm.WriteLine(NovatelCmd[(int)NovatelEnum.LogVTG]);
                    }
                    if (cbZDA.Checked)
                    {
                        Document.Comm.WriteLine(NovatelCmd[(int)NovatelEnum.LogZDA]);
                    }
                    if (cbRMC.Checked)
                    {
                        Document.Comm.WriteLine(NovatelCmd[(int)NovatelEnum.LogRMC]);
                    }
                }
                else if (Document.Analyzer is ProtocolTrimble)
                {//Trimble
                    if (cbClear.Checked)
                    {
                        // The Trimble commands are byte frames, written raw with no line
                        // terminator, in the same order as the NovAtel branch.
                        Document.Comm.Write(TrimbleCmd[(int)TrimbleEnum.Unlogall],0,TrimbleCmd[(int)TrimbleEnum.Unlogall].Length);
                    }
                    if (cbGGA.Checked)
                    {
                        Document.Comm.Write(TrimbleCmd[(int)TrimbleEnum.LogGGA], 0, TrimbleCmd[(int)TrimbleEnum.LogGGA].Length);
                    }
                    if (cbVTG.Checked)
                    {
                        Document.Comm.Write(TrimbleCmd[(int)TrimbleEnum.LogVTG], 0, TrimbleCmd[(int)TrimbleEnum.LogVTG].Length);
                    }
                    if (cbZDA.Checked)
                    {
                        Document.Comm.Write(TrimbleCmd[(int)TrimbleEnum.LogZDA], 0, TrimbleCmd[(int)TrimbleEnum.LogZDA].Length);
                    }
                    if (cbRMC.Checked)
                    {
                        Document.Comm.Write(TrimbleCmd[(int)TrimbleEnum.LogRMC], 0, TrimbleCmd[(int)TrimbleEnum.LogRMC].Length);
                    }
                }
            }
            else
            {//编辑框中的指令
                if (cbNewline.Checked)
                {
                    Document.Comm.WriteLine(tbSend.Text);
                }
                else
                {
                    Document.Comm.Write(tbSend.Text);
                }
            }
        }
        /// <summary>
        /// 调用配置菜单。
        /// </summary>
        private void btnList_Click(object sender, EventArgs e)
        {
            // The point is relative to this control, so the menu opens at its left edge, one
            // button height down.
            contextMenu1.Show(this,new System.Drawing.Point(0,btnList.Height));
        }
        /// <summary>
        /// 应用配置菜单。
        /// </summary>
        private void mi_Click(object sender, EventArgs e)
        {
            // Choosing an item only fills the send box; the user still presses Send.
            this.tbSend.Text = (sender as MenuItem).Text;
        }
        /// <summary>
        /// GPS数据转发事件。
        /// </summary>
        private void Gps_OnData(GpsData m, byte[] commData)
        {
            // Every control access below goes through Invoke, so this handler can run on whichever
            // thread raises OnData.
            string txt = String.Empty;
            if (this.isHex)
            {         
                foreach (byte b in commData)
                {
                    // Bytes 0x24 0x47 become "24 47 " with a trailing space; the shared builder is
                    // emptied right after each packet.
                    _sbHex.Append(b.ToString("X2") + " ");
                }
                txt = _sbHex.ToString();
                _sbHex.Remove(0, _sbHex.Length);
            }
            else
            {
                // ASCII decoding turns bytes above 0x7F into '?', but the file always receives the
                // raw bytes.
                txt = System.Text.Encoding.ASCII.GetString(commData, 0, commData.Length);
            }
            if (isSaving && this.strPath != String.Empty)
            {
                try
                {
                    // OpenWrite does not truncate, so seeking to the end appends; the file is
                    // opened and closed again for each packet.
                    FileStream fs = File.OpenWrite(this.strPath);
                    fs.Seek(0, SeekOrigin.End);
                    fs.Write(commData, 0, commData.Length);
                    fs.Close();
                }
                catch
                {
                    // On any write failure, saving is switched off on the UI thread; clearing
                    // cbSave fires cbSave_CheckChanged, which also resets isSaving.
                    EventHandler d = new EventHandler((s1, ee1)=>{
                        this.strPath = String.Empty;
                        this.cbSave.Checked = false;
                    });
                    try
                    {
                        // Exceptions from Invoke, for example once the control is disposed, are
                        // ignored.
                        Invoke(d);
                    }
                    catch { }
                }
            }

            EventHandler dele = new EventHandler((s1, ee1) =>
                {
                    // Once the box holds more than 2048 characters, the next packet replaces
                    // everything: at 2050 characters a 60-character packet leaves 60.
                    if (this.tbGet.Text.Length > 2048)
                    {
                        this.tbGet.Text = txt;
                    }
                    else
                    {
                        this.tbGet.Text += txt;
                    }
                    // Moving the caret to the end and scrolling keeps the newest data in view.
                    this.tbGet.SelectionStart = this.tbGet.Text.Length;
                    this.tbGet.ScrollToCaret();
                });
            try
            {
                Invoke(dele);
            }
            catch { }
        }
        /// <summary>
        /// 常见指令复选框发生变化。
        /// </summary>
        private void cbGGA_CheckStateChanged(object sender, EventArgs e)
        {
            // One handler serves all five preset boxes; the flag is true when any of them is
            // checked.
            isCommonCmd = cbGGA.Checked | cbClear.Checked | cbRMC.Checked | cbVTG.Checked | cbZDA.Checked;
        }
    }
}
