/*
 * Shows satellites from ephemeris updates either as a sky plot or as a list, and lets the user
 * filter constellations and set the elevation mask. Initialize reads the receiver's mask when a
 * real receiver is connected, subscribes to ephemeris updates, requests a log set and syncs the
 * checkboxes with the constellation flags. Each update is handed to the UI thread and drawn into
 * whichever view's button is checked. Release undoes the subscription and big-data mode and
 * requests a different log set. The two checkbox rows mirror each other through shared handlers.
 */
namespace ElviTor
{
    using ElviTor.Properties;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using QUADATIA.CommunicationLibrary;
    using QUADATIA.UI.Controls;

    /// <summary>
    /// GPS状态
    /// </summary>
    public partial class ctlGpsStatus : UserControlEx
    {
        private int RefreshInfo = -1;
       
        /// <summary>
        /// 构造函数
        /// </summary>
        public ctlGpsStatus()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        protected override void Initialize()
        {
            // The sky view is made visible here, but btInfo_Click at the end of Initialize
            // switches to the list view, so the list is what the user sees first.
            panelExskyview.Visible = true;
            panelExinfo.Visible = false;

            int ecutoff;

            if (!Document.EnvironmentSet.Gps.IsDemo && Document.EnvironmentSet.Gps.IsConnected)
            {
                ecutoff = Document.Analyzer.GetElevMask();
                // A result of -1 means no mask was read, and the plot, track bar and text box keep
                // their designer values.
                if (ecutoff!=-1)
                {
                    Document.GpsMsg.GpsInformation.Data.Ecutoff= ecutoff;
                    ctlSkyPloter1.Elevation = Document.GpsMsg.GpsInformation.Data.Ecutoff;
                    // The track bar's Maximum is 30, and a Value above it would throw, so the mask
                    // is clamped. For example, a mask of 35 gives a limit line and track bar of
                    // 30, while tbEcutoff still shows 35.
                    ctlSkyPloter1.LimitedElevation = Document.GpsMsg.GpsInformation.Data.Ecutoff>30?30:Document.GpsMsg.GpsInformation.Data.Ecutoff;
                    trackBarLimitedEle.Value = Document.GpsMsg.GpsInformation.Data.Ecutoff>30?30:Document.GpsMsg.GpsInformation.Data.Ecutoff;
                   tbEcutoff.Text = Document.GpsMsg.GpsInformation.Data.Ecutoff.ToString();
                }
            }

            // Big-data mode stays on only while this control is active, and Release turns it back
            // off.
            if (Document.EnvironmentSet.Gps.IsMessageMode)
            {
                Document.EnvironmentSet.Gps.blMessageBigDataMode = true;
            }
           
            // Release removes a new delegate for the same method and instance, which matches this
            // one because delegate equality compares the target and the method.
            Document.GpsMsg.Ephemeris.GetNewData += new QUADATIA.CommunicationLibrary.RealTimeData<Dictionary<int, QUADATIA.CommunicationLibrary.satellite>>.GetNewDataHandler(Ephemeris_GetNewData);

            DallaRia gps = Document.EnvironmentSet.Gps;

            if (gps.IsConnected)
            {
                // Ephemeris is requested with 5 and the others with 1. Release replaces the
                // ephemeris entry with position and an on-change sats-in-view log.
                RequestLog[] logs = new RequestLog[3];
                logs[0] = new RequestLog(LogData.Ephemeris, LogType.OnTime, 5,false);
                logs[1] = new RequestLog(LogData.SatsVis, LogType.OnTime, 1, false);
                logs[2] = new RequestLog(LogData.Range, LogType.OnTime, 1, false);
                Document.Analyzer.MixLog(logs);
            }

            // The chained assignment flows right to left, so a constellation the receiver lacks
            // ends up both unchecked and disabled. Each change of Checked also fires the mirror
            // handlers, which update the plot.
            cbgps.Checked = cbgps.Enabled = cbgps_2.Checked = cbgps_2.Enabled = Document.GpsMsg.GpsInformation.Data.Gps;
            cbglonass.Checked = cbglonass.Enabled = cbglonass_2.Checked = cbglonass_2.Enabled = Document.GpsMsg.GpsInformation.Data.Glonass;
            cbsbas.Checked = cbsbas.Enabled = cbsbas_2.Checked = cbsbas_2.Enabled = Document.GpsMsg.GpsInformation.Data.Sbas;
            btInfo_Click(btInfo, new EventArgs());

        }

        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Release()
        {
            DallaRia gps = Document.EnvironmentSet.Gps;
                                    
            Document.GpsMsg.Ephemeris.GetNewData -= new QUADATIA.CommunicationLibrary.RealTimeData<Dictionary<int, QUADATIA.CommunicationLibrary.satellite>>.GetNewDataHandler(Ephemeris_GetNewData);

            if (gps.IsConnected)
            {
                RequestLog[] logs = new RequestLog[4];
                logs[0] = new RequestLog(LogData.Position, LogType.OnTime, 1, false);
                logs[1] = new RequestLog(LogData.SatsVis, LogType.OnTime, 1, false);
                logs[2] = new RequestLog(LogData.Range, LogType.OnTime, 1, false);
                logs[3] = new RequestLog(LogData.SatsInView, LogType.OnChange, 1, false);
                Document.Analyzer.MixLog(logs);
            }
            if (Document.EnvironmentSet.Gps.IsMessageMode)
            {
                Document.EnvironmentSet.Gps.blMessageBigDataMode = false;
            }
        }

        private void Ephemeris_GetNewData(Dictionary<int, QUADATIA.CommunicationLibrary.satellite> mm)
        {
            // Invoke runs this body on the control's thread and blocks the caller until it
            // finishes.
            EventHandler invoker = (sender, e) =>
            {
                
                //读取最新星历数据
                List<QUADATIA.CommunicationLibrary.satellite> datas = new List<QUADATIA.CommunicationLibrary.satellite>();
                foreach (var item in mm)
                {
                    datas.Add(item.Value);
                }
                // The order comes from the satellite type's own comparison.
                datas.Sort();

                // Only the visible view is refreshed, so after switching views the newly shown one
                // stays stale until the next update arrives.
                if (btSkyview.Checked)
                {
                    this.ctlSkyPloter1.Ephemeris = datas;
                    this.ctlSkyPloter1.Invalidate();
                }
                else
                {
                    // The list is rebuilt on every update, and satellites whose image index is -1
                    // are left out.
                    lvinfo.Items.Clear();
                    foreach (var item in datas)
                    {
                        int imageindex = ctlSkyPloter1.GetImageIndexBySatInfo(item);
                        if (imageindex != -1)
                        {
                            ListViewItem lvi = new ListViewItem(item.Prn.ToString());
                            lvi.SubItems.Add(item.Azimuth.ToString());
                            lvi.SubItems.Add(item.Elevation.ToString());
                            lvi.SubItems.Add(item.SignalToNoiseL1.ToString());
                            lvi.SubItems.Add(item.SignalToNoiseL2.ToString());
                            lvi.ImageIndex = imageindex;
                            lvinfo.Items.Add(lvi);
                        }
                    }
                }
            };
            // Any exception from Invoke or from the body, for example once the control is
            // disposed, is swallowed and that update is dropped.
            try
            {
                this.Invoke(invoker);
            }
            catch { }
        }

        private void btSkyview_Click(object sender, EventArgs e)
        {
            // Each chained assignment sets the button state and the panel visibility to the same
            // value.
            btInfo.Checked = panelExinfo.Visible = false;
            btSkyview.Checked = panelExskyview.Visible = true;
        }

        private void btInfo_Click(object sender, EventArgs e)
        {
            btInfo.Checked =  panelExinfo.Visible = true;
            btSkyview.Checked = panelExskyview.Visible = false;
        }

        /// <summary>
        /// Both GPS checkboxes share this handler, and the sender tells which one changed. Copying
        /// the value to the partner fires the handler once more, but that second pass assigns an
        /// unchanged value and raises no further event.
        /// </summary>
        private void cbgps_CheckStateChanged(object sender, EventArgs e)
        {
            if (sender == cbgps)
            {
                cbgps_2.Checked = cbgps.Checked;
            }
            else 
            {
                cbgps.Checked = cbgps_2.Checked;
            }
            ctlSkyPloter1.IsViewGPS = cbgps.Checked;
            ctlSkyPloter1.Invalidate();
        }

        private void cbsbas_CheckStateChanged(object sender, EventArgs e)
        {
            if (sender == cbsbas)
            {
                cbsbas_2.Checked = cbsbas.Checked;
            }
            else 
            {
                cbsbas.Checked = cbsbas_2.Checked;
            }
            ctlSkyPloter1.IsViewSBAS = cbsbas.Checked;
            ctlSkyPloter1.Invalidate();
        }

        private void cbglonass_CheckStateChanged(object sender, EventArgs e)
        {
            if (sender == cbglonass)
            {
                cbglonass_2.Checked = cbglonass.Checked;
            }
            else 
            {
                cbglonass.Checked = cbglonass_2.Checked;
            }

            ctlSkyPloter1.IsViewGlonass = cbglonass.Checked;
            ctlSkyPloter1.Invalidate();
        }




        private void btSetEcutoff_Click(object sender, EventArgs e)
        {
            // Without a connection the button does nothing and gives no message.
            if (!Document.Gps.IsConnected)
            {
                return;
            }
            // The track bar is the source of the value, and tbEcutoff only displays it.
            int ecutoff = trackBarLimitedEle.Value;
            

            // Hardware version 8 and above does a read-modify-write of the whole setting block,
            // and the message appears only when both calls succeed. Older hardware gets a direct
            // command and always shows the message.
            if (Document.EnvironmentSet.Gps.QuadatiaCmd.Setting.HardwareVersion >= 8)
            {
                if (Document.EnvironmentSet.Gps.QuadatiaCmd.GetGPSSetting())
                {
                    Document.GpsMsg.GpsInformation.Data.Ecutoff = Document.EnvironmentSet.Gps.QuadatiaCmd.Setting.GpsProperty.EcutOff = ecutoff;
                    if (Document.EnvironmentSet.Gps.QuadatiaCmd.SetGPSSetting())
                    {
                        MessageBox.Show(Resources.Msg_ecutoffchanged);
                    }
                }
            }
            else 
            {
                Document.Analyzer.SetEcutoff(ecutoff);
                MessageBox.Show(Resources.Msg_ecutoffchanged);
            }

            // These local updates run even if the read or the write above returned false.
            Document.EnvironmentSet.OemRoverSet.ecutoff = ecutoff;
            ctlSkyPloter1.Elevation = ecutoff;
            // The plotted satellites are cleared so that none remain drawn against the old mask
            // until the next ephemeris update.
            ctlSkyPloter1.Ephemeris.Clear();
            ctlSkyPloter1.Invalidate();
        }


        private void trackBarLimitedEle_ValueChanged(object sender, EventArgs e)
        {
            // Within 0 to 30, this only moves the plot's limit line and the text box and sends
            // nothing to the receiver.
            ctlSkyPloter1.LimitedElevation = trackBarLimitedEle.Value;
            tbEcutoff.Text = trackBarLimitedEle.Value.ToString();
            ctlSkyPloter1.Invalidate();
        }

        protected override void RegistAccelerator()
        {
            // The C key runs the same handler as clicking the button.
            AddKey(btSetEcutoff, Keys.C, new EventHandler(btSetEcutoff_Click));
        }
    }
}
