/*
 * A WinForms tab that edits the rover's data-link settings, which live in the shared
 * Document.EnvironmentSet.QuadatiaRoverSet. Initialize copies the stored settings into the
 * controls. The selection handlers show or hide the panels for radio, wireless, GSM and info
 * modes. GetViewData checks the input and writes it back into the same settings object. That
 * write-back runs on Release, before the CORS dialog opens and before btSetDataLink sends the
 * settings through QuadatiaCmd.SetDataLink, so each of those sees what the user typed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Net;

using QUADATIA.Data;
using QUADATIA.UI;
using QUADATIA.UI.Controls;

using QUADATIA.CommunicationLibrary;

using QUADATIA.CoordSetCE;

namespace ElviTor
{
	//移动站数据链Tab
	public class RoverDataLinkWizard : UserControlEx, IGetViewData
	{
		private System.ComponentModel.IContainer components;
		private ComboBox cbWirelessType;
		private Panel panelGsm;
		private Label label12;
		private ComboBox cbDataLinkMode;
		private Label label6;
		private Panel panelRadio;
		private Label label14;
		private Panel panelGprsCdma;
		private Label label2;
		private Label label1;
		private Label lbgroup;
		private Label lbcity;
		private Label label7;
		private Panel panelinfo;
		private Label label8;
		private QUADATIATextBox tbServerIP;
		private QUADATIATextBox tbCityNumer;
		private QUADATIATextBox tbWorkGroup;
		private QUADATIATextBox tbISP;
		private QUADATIATextBox tbCallNumber;
		private ComboBox cbNetWork;
		private Label label9;
		private QUADATIAButton btCORSSettings;
		private Label lbsourcenode;
		private Label lbusername;
		private QUADATIAButton btServerAddress;
		private QUADATIATextBox tbServerPort;
		private Label label3;
		private Button btSetDataLink;
		private Label label10;
		private QUADATIATextBox tbChannel;
		private Panel pnVPN;
		private QUADATIATextBox tbNetUser;
		private QUADATIATextBox tbNetPassword;
		private Label lblNetPassword;
		private Label lblNetUserName;
		private QUADATIAButton btnVPN;
		public RoverDataLinkWizard()
		{
			// InitializeComponent fills cbDataLinkMode with three items. The fourth item, index 3,
			// is added only for hardware version 6 or higher, and GetViewData maps that index to
			// DataLinKMode.GSMRadio.
			InitializeComponent();
			if (Document.EnvironmentSet.Gps.QuadatiaCmd.Setting.HardwareVersion >= 6)
			{
				this.cbDataLinkMode.Items.Add("数字电台or基站");
			}
		}
		protected override void Initialize()
		{
			base.Initialize();

			

			// This replaces the designer's "0 0" Tag string on tbServerIP with an int that depends
			// on whether SC is in use.
			if (Document.GpsQuadatiaMsg.IsUsingSC)
			{
				tbServerIP.Tag = 0;//SC
			}
			else
			{
				tbServerIP.Tag = 4;
			}

			// Both enums are cast straight to combo indices, so their order must match the item
			// order (Radio=0, Wireless=1, Reg=2, GSMRadio=3). Setting these indices can fire the
			// change handlers, which may write defaults such as tbISP "CMNET". The text fields are
			// loaded after the indices, so the stored values overwrite those defaults.
			cbDataLinkMode.SelectedIndex = (int)Document.EnvironmentSet.QuadatiaRoverSet.DataLinkMode;
			cbWirelessType.SelectedIndex = (int)Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting.Wireless;

			tbChannel.data = (double)(Document.EnvironmentSet.QuadatiaRoverSet.Channel);

			tbCallNumber.Text = Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting.CallNumberString;
			tbISP.Text = Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting.ISP;
			tbServerIP.Text = Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting.IPString;
			tbServerPort.Text = Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting.Port.ToString();
			
			tbCityNumer.Text = Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting.CityNumberString;
			tbWorkGroup.Text = Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting.WorkGroup.ToString();
			tbNetUser.Text = Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting.VPNUserName;
			tbNetPassword.Text = Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting.VPNPassword;
			// Only CORS and N are mapped to an index. Any other server type leaves cbNetWork at
			// its current selection.
			switch (Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting.Server)
			{
				case WirelessSetting.ServerType.CORS:
					cbNetWork.SelectedIndex = 0;
					break;
				case WirelessSetting.ServerType.N:
					cbNetWork.SelectedIndex = 1;
					break;
			}

			lbsourcenode.Text = Properties.Resources.Txt_CorsSourceNode + Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting.CorsNodeString;
			lbusername.Text = Properties.Resources.Txt_CorsUserName + Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting.UserName;
		}
		/// <summary>
		/// Copies the controls back into the settings before the base release, so leaving the tab
		/// keeps the edits. The bool result is not checked here.
		/// </summary>
		protected override void Release()
		{
			this.GetViewData();
			base.Release();
		}

		/// <summary>
		/// Index 0 shows the radio panel and index 2 shows the info panel. Indices 1 and 3 show the
		/// wireless-type chooser and reset it to the first type. UpdateGprsOrGsm then shows the
		/// panel that matches the wireless type.
		/// </summary>
		private void cbDataLinkMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch (this.cbDataLinkMode.SelectedIndex)
			{
				case 0:
					this.cbWirelessType.Visible = false;
					this.panelGsm.Visible = false;
					this.panelGprsCdma.Visible = false;
					this.panelinfo.Visible = false;
					this.panelRadio.Visible = true;
					break;

				case 1:
				case 3:
					this.cbWirelessType.Visible = true;
					this.panelRadio.Visible = false;
					this.panelinfo.Visible = false;
					// Forcing index 0 drops the previous wireless type. Through UpdateGprsOrGsm it
					// also resets tbISP to "CMNET".
					this.cbWirelessType.SelectedIndex = 0;
					break;

				case 2:
					this.cbWirelessType.Visible = false;
					this.panelinfo.Visible = true;
					this.panelRadio.Visible = false;
					this.panelGsm.Visible = false;
					this.panelGprsCdma.Visible = false;
					break;

				default:
					this.cbWirelessType.Visible = false;
					this.panelRadio.Visible = false;
					this.panelGsm.Visible = false;
					this.panelGprsCdma.Visible = false;

					break;

			}

			UpdateGprsOrGsm();
		}

		private void cbWirelessType_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateGprsOrGsm();
		}

		/// <summary>
		/// Index 0 is saved as ServerType.CORS and shows the city-number and work-group inputs.
		/// Index 1 is saved as ServerType.N and shows the CORS settings button plus the source-node
		/// and user-name labels.
		/// </summary>
		private void cbNetWork_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cbNetWork.SelectedIndex == 0)
			{
				btCORSSettings.Visible = false;
				lbcity.Visible = true;
				lbgroup.Visible = true;
				tbCityNumer.Visible = true;
				tbWorkGroup.Visible = true;
				lbsourcenode.Visible = false;
				lbusername.Visible = false;
			}
			else
			{
				btCORSSettings.Visible = true;
				lbcity.Visible = false;
				lbgroup.Visible = false;
				tbCityNumer.Visible = false;
				tbWorkGroup.Visible = false;
				lbsourcenode.Visible = true;
				lbusername.Visible = true;

				// These lines reload the VPN boxes and labels from the stored settings, which
				// discards any unsaved edits in the VPN fields.
				tbNetUser.Text = Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting.VPNUserName;
				tbNetPassword.Text = Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting.VPNPassword;
				lbsourcenode.Text = Properties.Resources.Txt_CorsSourceNode +  Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting.CorsNodeString;
				lbusername.Text = Properties.Resources.Txt_CorsUserName +  Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting.UserName;
			}
		}

		/// <summary>
		/// ISP, server IP and port must be non-empty. GetViewData first writes the inputs into the
		/// settings. The dialog is then given that WirelessSetting object, and on OK both labels
		/// are re-read from it.
		/// </summary>
		private void btCORSSettings_Click(object sender, EventArgs e)
		{
			if (tbISP.Text == "" || tbServerIP.Text == "" || tbServerPort.Text == "")
			{
				MessageBox.Show(Properties.Resources.Msg_InvalidInput);
				return;
			}
			GetViewData();
			frmSetCORS frmCORSset = new frmSetCORS();
			frmCORSset.wirelesssettings = Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting;
			frmCORSset.Boss = this;
			if (frmCORSset.ShowDialog() == DialogResult.OK)
			{
				lbsourcenode.Text = Properties.Resources.Txt_CorsSourceNode +  Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting.CorsNodeString;
				lbusername.Text = Properties.Resources.Txt_CorsUserName +  Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting.UserName;
			}

		}

		/// <summary>
		/// The editor opens with the current box texts. On OK only the three text boxes change; the
		/// stored settings change only at the next GetViewData.
		/// </summary>
		private void btServerAddress_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			frmServerAddressEditor frmEditor = new frmServerAddressEditor(tbISP.Text, tbServerIP.Text, tbServerPort.Text);
			Cursor.Current = Cursors.Default;
			ColorSchemes.CurrentScheme.ApplyToControl(frmEditor);
			frmEditor.Boss = this;
			if (frmEditor.ShowDialog() == DialogResult.OK)
			{
				try
				{
					tbISP.Text = frmEditor.APN;
					tbServerIP.Text = frmEditor.ServerIP;
					tbServerPort.Text = frmEditor.ServerPort;					
				}
				catch
				{
					MessageBox.Show(Properties.Resources.Msg_InvalidInput);
				}
			}
		}

		/// <summary>
		/// If the input is invalid, GetViewData returns false and nothing is sent. Otherwise the
		/// current WirelessSetting goes to the receiver, and a message box reports whether
		/// SetDataLink succeeded.
		/// </summary>
		private void btSetDataLink_Click(object sender, EventArgs e)
		{
			if (GetViewData())
			{
				if (!Document.Gps.QuadatiaCmd.SetDataLink(Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting))
				{
					MessageBox.Show("设置网络数据链失败。");
					return;
				}

				MessageBox.Show("设置网络数据链成功。");
			}
		}

		private void btnVPN_Click(object sender, EventArgs e)
		{
			pnVPN.Visible = !pnVPN.Visible;
		}

		/// <summary>
		/// This does nothing unless the data-link mode is 1 or 3. Types 0 and 2 share the GPRS/CDMA
		/// panel and write a default ISP ("CMNET" or "#777"), replacing whatever was typed. Type 1
		/// shows the GSM call-number panel.
		/// </summary>
		private void UpdateGprsOrGsm()
		{
			if (this.cbDataLinkMode.SelectedIndex != 1 && this.cbDataLinkMode.SelectedIndex != 3)
			{
				return;
			}
			switch (this.cbWirelessType.SelectedIndex)
			{
				case 0:
					this.cbWirelessType.Visible = true;
					this.panelGprsCdma.Visible = true;
					this.panelRadio.Visible = false;
					this.panelGsm.Visible = false;
					this.tbISP.Text = "CMNET";
					return;

				case 1:
					this.cbWirelessType.Visible = true;
					this.panelGprsCdma.Visible = false;
					this.panelRadio.Visible = false;
					this.panelGsm.Visible = true;
					return;

				case 2:
					this.cbWirelessType.Visible = true;
					this.panelGprsCdma.Visible = true;
					this.panelRadio.Visible = false;
					this.panelGsm.Visible = false;
					this.tbISP.Text = "#777";
					return;
			}

		}

		/// <summary>
		/// Binds the F key to the server-address button and the N key to the CORS-settings button,
		/// each with the same handler as a click.
		/// </summary>
		protected override void RegistAccelerator()
		{
			base.AddKey(this.btServerAddress, Keys.F, new System.EventHandler(this.btServerAddress_Click));
			base.AddKey(this.btCORSSettings, Keys.N, new System.EventHandler(this.btCORSSettings_Click));

		}
		#region IGetViewData 成员

		/// <summary>
		/// Writes the controls into the shared settings. It returns false if validation fails or
		/// anything throws, and fields written before that point keep their new values.
		/// </summary>
		public bool GetViewData()
		{
			int DataLinkMode = cbDataLinkMode.SelectedIndex;
			switch (DataLinkMode)
			{
				case 0:
					Document.EnvironmentSet.QuadatiaRoverSet.DataLinkMode = DataLinKMode.Radio;
					break;
				case 1:
					Document.EnvironmentSet.QuadatiaRoverSet.DataLinkMode = DataLinKMode.Wireless;
					break;
				case 2:
					Document.EnvironmentSet.QuadatiaRoverSet.DataLinkMode = DataLinKMode.Reg;
					break;
				case 3:
					Document.EnvironmentSet.QuadatiaRoverSet.DataLinkMode = DataLinKMode.GSMRadio;
					break;
				// With no selection (index -1), the stored mode is left unchanged.
				default:
					break;
			}


			// The index is cast directly, so the WirelessType enum order must match the
			// cbWirelessType items.
			Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting.Wireless = (WirelessSetting.WirelessType)cbWirelessType.SelectedIndex;

			switch (cbNetWork.SelectedIndex)
			{
				case 0:
					Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting.Server = WirelessSetting.ServerType.CORS;
					break;
				case 1://当为自设位置网络时，如果网络数据链，则配置通过GGA传输位置
					Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting.Server = WirelessSetting.ServerType.N;
					// DataLinkMode was already updated above, so this checks the new selection.
					// GGA output is turned on with interval 5 only if it was off; an existing
					// interval is kept.
					if (Document.EnvironmentSet.QuadatiaRoverSet.DataLinkMode == DataLinKMode.Wireless)
					{
						if (!Document.EnvironmentSet.OemRoverSet.GgaNeed)
						{
							Document.EnvironmentSet.OemRoverSet.GgaNeed = true;
							Document.EnvironmentSet.OemRoverSet.GgaInterval = 5;
						}
					}

					break;
			}
			Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting.VPNUserName = tbNetUser.Text;
			Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting.VPNPassword = tbNetPassword.Text;
			
			

			try
			{
				if (Document.EnvironmentSet.QuadatiaRoverSet.DataLinkMode == DataLinKMode.Radio)
				{
					tbChannel.Text = tbChannel.Text;//必须用tbChannel.Text数据保存到DataBuffer；
					// The channel is limited to 0–99; for example, 120 becomes 0. The value is
					// truncated to int when stored.
					if ((tbChannel.data < 0) || (tbChannel.data > 99))
					{
						tbChannel.data = 0;
					}

					Document.EnvironmentSet.QuadatiaRoverSet.Channel = (int)tbChannel.data;

				}
				else
				{
					// For GSM only the call number is saved. The ISP, IP, port and CORS fields
					// keep their old values.
					if (Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting.Wireless == WirelessSetting.WirelessType.GSM)
					{
						Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting.CallNumberString = tbCallNumber.Text;
					}
					else
					{
						Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting.ISP = tbISP.Text;
						//首先检查ip类型，是否是url
						try
						{
							IPAddress adress;
							adress = IPAddress.Parse(tbServerIP.Text);
						   
							Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting.UseUrl = false;

						}
						catch//url
						{
							if (!Document.EnvironmentSet.Gps.QuadatiaCmd.Setting.IsUsingSC)
							{
								MessageBox.Show(Properties.Resources.MSG_ERR_DATALINK_SETROVER_IP);
								return false;
							}
						}
						Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting.IPString = tbServerIP.Text;
						Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting.Port = (int)tbServerPort.data;

						if (Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting.Server == WirelessSetting.ServerType.CORS)
						{
							// The city number must be exactly 7 characters: "1234567" passes,
							// "123456" fails. If the work group is not numeric, int.Parse throws
							// and the outer catch returns false without a message.
							if(tbCityNumer.Text.Length!=7)
							{
								MessageBox.Show(Properties.Resources.Msg_InvalidInput);
								return false;
							}
							Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting.CityNumberString = tbCityNumer.Text;

							Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting.WorkGroup = int.Parse(tbWorkGroup.Text);
						}
					}
				}

			}
			catch
			{
				return false;
			}

			return true;
		}
		/// <summary>
		/// The components container owns the QUADATIAButtons built with it in InitializeComponent.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
		/// <summary>
		/// Builds the layout from resources and wires the change handlers. That wiring is why the
		/// SelectedIndex assignments in Initialize run the visibility logic.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoverDataLinkWizard));
			this.cbWirelessType = new System.Windows.Forms.ComboBox();
			this.panelGsm = new System.Windows.Forms.Panel();
			this.label7 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.tbCallNumber = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.cbDataLinkMode = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.panelRadio = new System.Windows.Forms.Panel();
			this.label10 = new System.Windows.Forms.Label();
			this.tbChannel = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.panelGprsCdma = new System.Windows.Forms.Panel();
			this.pnVPN = new System.Windows.Forms.Panel();
			this.tbNetUser = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.tbNetPassword = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.lblNetPassword = new System.Windows.Forms.Label();
			this.lblNetUserName = new System.Windows.Forms.Label();
			this.btnVPN = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.btSetDataLink = new System.Windows.Forms.Button();
			this.btServerAddress = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.btCORSSettings = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.cbNetWork = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.tbISP = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.tbServerPort = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.tbServerIP = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.tbCityNumer = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.tbWorkGroup = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.lbsourcenode = new System.Windows.Forms.Label();
			this.lbusername = new System.Windows.Forms.Label();
			this.lbgroup = new System.Windows.Forms.Label();
			this.lbcity = new System.Windows.Forms.Label();
			this.panelinfo = new System.Windows.Forms.Panel();
			this.label8 = new System.Windows.Forms.Label();
			this.panelGsm.SuspendLayout();
			this.panelRadio.SuspendLayout();
			this.panelGprsCdma.SuspendLayout();
			this.pnVPN.SuspendLayout();
			this.panelinfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// cbWirelessType
			// 
			resources.ApplyResources(this.cbWirelessType, "cbWirelessType");
			this.cbWirelessType.Items.Add(resources.GetString("cbWirelessType.Items"));
			this.cbWirelessType.Items.Add(resources.GetString("cbWirelessType.Items1"));
			this.cbWirelessType.Items.Add(resources.GetString("cbWirelessType.Items2"));
			this.cbWirelessType.Name = "cbWirelessType";
			this.cbWirelessType.SelectedIndexChanged += new System.EventHandler(this.cbWirelessType_SelectedIndexChanged);
			// 
			// panelGsm
			// 
			resources.ApplyResources(this.panelGsm, "panelGsm");
			this.panelGsm.Controls.Add(this.label7);
			this.panelGsm.Controls.Add(this.label12);
			this.panelGsm.Controls.Add(this.tbCallNumber);
			this.panelGsm.Name = "panelGsm";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// tbCallNumber
			// 
			resources.ApplyResources(this.tbCallNumber, "tbCallNumber");
			this.tbCallNumber.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tbCallNumber.CaptionText = null;
			this.tbCallNumber.data = 0;
			this.tbCallNumber.InputType = QUADATIA.UI.InputType.StringInput;
			this.tbCallNumber.Max = 0;
			this.tbCallNumber.Min = 0;
			this.tbCallNumber.Name = "tbCallNumber";
			this.tbCallNumber.Sign = true;
			this.tbCallNumber.Tag = "0 0";
			// 
			// cbDataLinkMode
			// 
			resources.ApplyResources(this.cbDataLinkMode, "cbDataLinkMode");
			this.cbDataLinkMode.Items.Add(resources.GetString("cbDataLinkMode.Items"));
			this.cbDataLinkMode.Items.Add(resources.GetString("cbDataLinkMode.Items1"));
			this.cbDataLinkMode.Items.Add(resources.GetString("cbDataLinkMode.Items2"));
			this.cbDataLinkMode.Name = "cbDataLinkMode";
			this.cbDataLinkMode.SelectedIndexChanged += new System.EventHandler(this.cbDataLinkMode_SelectedIndexChanged);
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// panelRadio
			// 
			resources.ApplyResources(this.panelRadio, "panelRadio");
			this.panelRadio.Controls.Add(this.label10);
			this.panelRadio.Controls.Add(this.tbChannel);
			this.panelRadio.Controls.Add(this.label14);
			this.panelRadio.Name = "panelRadio";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// tbChannel
			// 
			resources.ApplyResources(this.tbChannel, "tbChannel");
			this.tbChannel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tbChannel.CaptionText = "";
			this.tbChannel.data = 0;
			this.tbChannel.InputType = QUADATIA.UI.InputType.IntInput;
			this.tbChannel.Max = 2147483647;
			this.tbChannel.Min = -2147483648;
			this.tbChannel.Name = "tbChannel";
			this.tbChannel.Sign = true;
			this.tbChannel.Tag = "0 99";
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			// 
			// panelGprsCdma
			// 
			resources.ApplyResources(this.panelGprsCdma, "panelGprsCdma");
			this.panelGprsCdma.Controls.Add(this.pnVPN);
			this.panelGprsCdma.Controls.Add(this.btnVPN);
			this.panelGprsCdma.Controls.Add(this.btSetDataLink);
			this.panelGprsCdma.Controls.Add(this.btServerAddress);
			this.panelGprsCdma.Controls.Add(this.btCORSSettings);
			this.panelGprsCdma.Controls.Add(this.cbNetWork);
			this.panelGprsCdma.Controls.Add(this.label9);
			this.panelGprsCdma.Controls.Add(this.tbISP);
			this.panelGprsCdma.Controls.Add(this.tbServerPort);
			this.panelGprsCdma.Controls.Add(this.tbServerIP);
			this.panelGprsCdma.Controls.Add(this.tbCityNumer);
			this.panelGprsCdma.Controls.Add(this.tbWorkGroup);
			this.panelGprsCdma.Controls.Add(this.label3);
			this.panelGprsCdma.Controls.Add(this.label2);
			this.panelGprsCdma.Controls.Add(this.label1);
			this.panelGprsCdma.Controls.Add(this.lbsourcenode);
			this.panelGprsCdma.Controls.Add(this.lbusername);
			this.panelGprsCdma.Controls.Add(this.lbgroup);
			this.panelGprsCdma.Controls.Add(this.lbcity);
			this.panelGprsCdma.Name = "panelGprsCdma";
			// 
			// pnVPN
			// 
			resources.ApplyResources(this.pnVPN, "pnVPN");
			this.pnVPN.Controls.Add(this.tbNetUser);
			this.pnVPN.Controls.Add(this.tbNetPassword);
			this.pnVPN.Controls.Add(this.lblNetPassword);
			this.pnVPN.Controls.Add(this.lblNetUserName);
			this.pnVPN.Name = "pnVPN";
			// 
			// tbNetUser
			// 
			resources.ApplyResources(this.tbNetUser, "tbNetUser");
			this.tbNetUser.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tbNetUser.CaptionText = "";
			this.tbNetUser.data = 0;
			this.tbNetUser.InputType = QUADATIA.UI.InputType.StringInput;
			this.tbNetUser.Max = 0;
			this.tbNetUser.Min = 0;
			this.tbNetUser.Name = "tbNetUser";
			this.tbNetUser.Sign = true;
			// 
			// tbNetPassword
			// 
			resources.ApplyResources(this.tbNetPassword, "tbNetPassword");
			this.tbNetPassword.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tbNetPassword.CaptionText = "";
			this.tbNetPassword.data = 0;
			this.tbNetPassword.InputType = QUADATIA.UI.InputType.StringInput;
			this.tbNetPassword.Max = 0;
			this.tbNetPassword.Min = 0;
			this.tbNetPassword.Name = "tbNetPassword";
			this.tbNetPassword.Sign = true;
			// 
			// lblNetPassword
			// 
			resources.ApplyResources(this.lblNetPassword, "lblNetPassword");
			this.lblNetPassword.Name = "lblNetPassword";
			// 
			// lblNetUserName
			// 
			resources.ApplyResources(this.lblNetUserName, "lblNetUserName");
			this.lblNetUserName.Name = "lblNetUserName";
			// 
			// btnVPN
			// 
			resources.ApplyResources(this.btnVPN, "btnVPN");
			this.btnVPN.AsSwitch = false;
			this.btnVPN.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btnVPN.ButtonBackground")));
			this.btnVPN.ButtonBorder = true;
			this.btnVPN.ButtonBorderColor = System.Drawing.Color.White;
			this.btnVPN.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.btnVPN.ButtonBorderWidth = 1;
			this.btnVPN.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.btnVPN.ButtonTransparanceBackground = true;
			this.btnVPN.Checked = false;
			this.btnVPN.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnVPN.FlatApperance = false;
			this.btnVPN.ForeColor = System.Drawing.Color.Black;
			this.btnVPN.Name = "btnVPN";
			this.btnVPN.Click += new System.EventHandler(this.btnVPN_Click);
			// 
			// btSetDataLink
			// 
			resources.ApplyResources(this.btSetDataLink, "btSetDataLink");
			this.btSetDataLink.Name = "btSetDataLink";
			this.btSetDataLink.Click += new System.EventHandler(this.btSetDataLink_Click);
			// 
			// btServerAddress
			// 
			resources.ApplyResources(this.btServerAddress, "btServerAddress");
			this.btServerAddress.AsSwitch = false;
			this.btServerAddress.ButtonBackground = null;
			this.btServerAddress.ButtonBorder = true;
			this.btServerAddress.ButtonBorderColor = System.Drawing.Color.White;
			this.btServerAddress.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.btServerAddress.ButtonBorderWidth = 1;
			this.btServerAddress.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.btServerAddress.ButtonTransparanceBackground = false;
			this.btServerAddress.Checked = false;
			this.btServerAddress.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btServerAddress.FlatApperance = false;
			this.btServerAddress.ForeColor = System.Drawing.Color.Black;
			this.btServerAddress.Name = "btServerAddress";
			this.btServerAddress.Click += new System.EventHandler(this.btServerAddress_Click);
			// 
			// btCORSSettings
			// 
			resources.ApplyResources(this.btCORSSettings, "btCORSSettings");
			this.btCORSSettings.AsSwitch = false;
			this.btCORSSettings.ButtonBackground = null;
			this.btCORSSettings.ButtonBorder = true;
			this.btCORSSettings.ButtonBorderColor = System.Drawing.Color.White;
			this.btCORSSettings.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.btCORSSettings.ButtonBorderWidth = 1;
			this.btCORSSettings.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.btCORSSettings.ButtonTransparanceBackground = false;
			this.btCORSSettings.Checked = false;
			this.btCORSSettings.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btCORSSettings.FlatApperance = false;
			this.btCORSSettings.ForeColor = System.Drawing.Color.Black;
			this.btCORSSettings.Name = "btCORSSettings";
			this.btCORSSettings.Click += new System.EventHandler(this.btCORSSettings_Click);
			// 
			// cbNetWork
			// 
			resources.ApplyResources(this.cbNetWork, "cbNetWork");
			this.cbNetWork.Items.Add(resources.GetString("cbNetWork.Items"));
			this.cbNetWork.Items.Add(resources.GetString("cbNetWork.Items1"));
			this.cbNetWork.Name = "cbNetWork";
			this.cbNetWork.SelectedIndexChanged += new System.EventHandler(this.cbNetWork_SelectedIndexChanged);
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// tbISP
			// 
			resources.ApplyResources(this.tbISP, "tbISP");
			this.tbISP.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tbISP.CaptionText = null;
			this.tbISP.data = 0;
			this.tbISP.InputType = QUADATIA.UI.InputType.StringInput;
			this.tbISP.Max = 0;
			this.tbISP.Min = 0;
			this.tbISP.Name = "tbISP";
			this.tbISP.Sign = true;
			this.tbISP.Tag = "0 0";
			// 
			// tbServerPort
			// 
			resources.ApplyResources(this.tbServerPort, "tbServerPort");
			this.tbServerPort.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tbServerPort.CaptionText = null;
			this.tbServerPort.data = 0;
			this.tbServerPort.InputType = QUADATIA.UI.InputType.Penetration;
			this.tbServerPort.Max = 1.7976931348623157E+308;
			this.tbServerPort.Min = -2147483648;
			this.tbServerPort.Name = "tbServerPort";
			this.tbServerPort.Sign = true;
			this.tbServerPort.Tag = "-2147483648 2147483647";
			// 
			// tbServerIP
			// 
			resources.ApplyResources(this.tbServerIP, "tbServerIP");
			this.tbServerIP.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tbServerIP.CaptionText = null;
			this.tbServerIP.data = 0;
			this.tbServerIP.InputType = QUADATIA.UI.InputType.StringInput;
			this.tbServerIP.Max = 0;
			this.tbServerIP.Min = 0;
			this.tbServerIP.Name = "tbServerIP";
			this.tbServerIP.Sign = true;
			this.tbServerIP.Tag = "0 0";
			// 
			// tbCityNumer
			// 
			resources.ApplyResources(this.tbCityNumer, "tbCityNumer");
			this.tbCityNumer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tbCityNumer.CaptionText = null;
			this.tbCityNumer.data = 0;
			this.tbCityNumer.InputType = QUADATIA.UI.InputType.Penetration;
			this.tbCityNumer.Max = 1.7976931348623157E+308;
			this.tbCityNumer.Min = -2147483648;
			this.tbCityNumer.Name = "tbCityNumer";
			this.tbCityNumer.Sign = true;
			this.tbCityNumer.Tag = "-2147483648 2147483647";
			// 
			// tbWorkGroup
			// 
			resources.ApplyResources(this.tbWorkGroup, "tbWorkGroup");
			this.tbWorkGroup.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tbWorkGroup.CaptionText = null;
			this.tbWorkGroup.data = 0;
			this.tbWorkGroup.InputType = QUADATIA.UI.InputType.Penetration;
			this.tbWorkGroup.Max = 1.7976931348623157E+308;
			this.tbWorkGroup.Min = -2147483648;
			this.tbWorkGroup.Name = "tbWorkGroup";
			this.tbWorkGroup.Sign = true;
			this.tbWorkGroup.Tag = "-2147483648 2147483647";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// lbsourcenode
			// 
			resources.ApplyResources(this.lbsourcenode, "lbsourcenode");
			this.lbsourcenode.Name = "lbsourcenode";
			// 
			// lbusername
			// 
			resources.ApplyResources(this.lbusername, "lbusername");
			this.lbusername.Name = "lbusername";
			// 
			// lbgroup
			// 
			resources.ApplyResources(this.lbgroup, "lbgroup");
			this.lbgroup.Name = "lbgroup";
			// 
			// lbcity
			// 
			resources.ApplyResources(this.lbcity, "lbcity");
			this.lbcity.Name = "lbcity";
			// 
			// panelinfo
			// 
			resources.ApplyResources(this.panelinfo, "panelinfo");
			this.panelinfo.Controls.Add(this.label8);
			this.panelinfo.Name = "panelinfo";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// RoverDataLinkWizard
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.cbWirelessType);
			this.Controls.Add(this.cbDataLinkMode);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.panelGprsCdma);
			this.Controls.Add(this.panelinfo);
			this.Controls.Add(this.panelGsm);
			this.Controls.Add(this.panelRadio);
			this.Name = "RoverDataLinkWizard";
			this.panelGsm.ResumeLayout(false);
			this.panelRadio.ResumeLayout(false);
			this.panelGprsCdma.ResumeLayout(false);
			this.pnVPN.ResumeLayout(false);
			this.panelinfo.ResumeLayout(false);
			this.ResumeLayout(false);

		}


	}
}
