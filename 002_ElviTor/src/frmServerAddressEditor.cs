/*
 * Runs a modal dialog for editing a list of named server entries, each holding an APN, an address
 * and a port, and for choosing the values to return. The constructor fills the text boxes from the
 * caller's values and loads the list from a colon-separated UTF-16 file. Clicking a row copies its
 * four columns into the boxes, and Add, Update and Delete change only the in-memory list. Nothing
 * reaches the file until Save, which checks the APN, address and port, copies them to the public
 * fields, rewrites the file and sets DialogResult to OK.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Globalization;

using QUADATIA.UI;
using QUADATIA.UI.Controls;
using ElviTor.Properties;
namespace ElviTor
{
	/// <summary>
	/// !!!本类为服务器地址编辑器
	/// </summary>
	public class frmServerAddressEditor : FormEx
	{
		/// <summary>
		/// Owns the buttons built with it in InitializeComponent; Dispose releases it.
		/// </summary>
		private IContainer components;

        private Label label1;
        private QUADATIATextBox tbServerIP;
        private QUADATIATextBox tbServerPort;
        private QUADATIAButton btCancel;
        private QUADATIAButton btOK;
        private ListView lvServers;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader2;
        private Label label2;
        private QUADATIAButton btDelete;
        private QUADATIAButton btUpdate;
        private Label label3;
        private QUADATIATextBox tbServerName;
        private QUADATIAButton btAdd;
        private ColumnHeader columnHeader3;
        private Label label4;
        private QUADATIATextBox tbAPN;
        private Label label5;
        private Label label6;
        /// <summary>
        /// The three public fields hold the caller's values until Save passes its check, then the
        /// edited ones; a caller reads them after DialogResult.OK.
        /// </summary>
        public string APN = "";
        public string ServerIP = "";
        public string ServerPort = "";
		public frmServerAddressEditor(string iAPN,string iServerIP,string iServerPort)
		{
			InitializeComponent();
            this.APN = iAPN;
            this.ServerIP = iServerIP;
            this.ServerPort = iServerPort;
            this.tbAPN.Text = this.APN;
            this.tbServerIP.Text = this.ServerIP;
            this.tbServerPort.Text = this.ServerPort;
            // Loading only adds rows and selects none, so no SelectedIndexChanged overwrites the
            // caller's values just placed in the boxes.
            LoadServerFile();
		}

        /// <summary>
        ///  ！!!保存
        /// </summary>
        private void btSave_Click(object sender, EventArgs e)
        {
            // The server name is not required here, unlike Add and Update, because only APN,
            // address and port are copied out.
            if (this.tbServerIP.Text == "" || this.tbServerPort.Text == "" || this.tbAPN.Text == "")
            {
                MessageBox.Show(Resources.Msg_InvalidInput, Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            this.APN = tbAPN.Text;
            this.ServerIP = this.tbServerIP.Text;
            this.ServerPort = this.tbServerPort.Text;
            // Setting DialogResult closes the form when it is shown modally, so the file is
            // written first.
            this.SaveServerFile();
            this.DialogResult = DialogResult.OK;
        }
        private void btCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

       

        private void lvServers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndexChanged also fires when a selection is cleared, so the count checks
            // skip that case and leave the boxes' text as it is.
            if (this.lvServers.Items.Count > 0 && this.lvServers.SelectedIndices.Count > 0)
            {
                int index = this.lvServers.SelectedIndices[0];
                ListViewItem item = this.lvServers.Items[index];
                // Column order is name, APN, address, port, the order Add and Update build items
                // in and LoadServerFile reads fields in.
                this.tbServerName.Text = item.SubItems[0].Text;
                this.tbAPN.Text = item.SubItems[1].Text;
                this.tbServerIP.Text = item.SubItems[2].Text;
                this.tbServerPort.Text = item.SubItems[3].Text;
            }
        }

        private void LoadServerFile()
        {
            try
            {
                // Clearing first makes a reload replace the rows rather than append to them.
                this.lvServers.Items.Clear();
             
                // Load and save build this path the same two ways, so both must change together.
                // The name becomes ServerAPN.txt only if ApplicationPath contains "ElviTor.exe";
                // otherwise it ends in "Servers.dat".
                string fn = Document.EnvironmentSet.ApplicationPath + "Servers.dat";
                fn = fn.Replace("ElviTor.exe", "ServerAPN.txt");
                // A missing file leaves the list empty without logging anything.
                if (!File.Exists(fn))
                {
                    return;
                }
                string s;
                string[] list;
                // Encoding.Unicode is UTF-16 little-endian, the same encoding SaveServerFile
                // writes.
                StreamReader mySR = new StreamReader(fn, Encoding.Unicode);
                while (!mySR.EndOfStream)
                {
                    s = mySR.ReadLine();
                    list = s.Split(new char[] { ':' });
                    // Lines with fewer than five fields, such as blank lines, are skipped; fields
                    // past the fifth are ignored.
                    if (list.Length < 5)
                    {
                        continue;
                    }
                    ListViewItem item = new ListViewItem();
                    // CurrentCulture.ToString() gives the culture name, so only exactly en-US
                    // takes the first field and every other culture takes the second.
                    bool preferEnglish = CultureInfo.CurrentCulture.ToString() == "en-US";
                    if (preferEnglish)
                    {
                        item.Text = list[0];
                    }
                    else
                    {
                        item.Text = list[1];
                    }
                    item.SubItems.Add(list[2]);
                    item.SubItems.Add(list[3]);
                    item.SubItems.Add(list[4]);
                    if (item.Text != string.Empty)
                    {
                        this.lvServers.Items.Add(item);
                    }
                }
                mySR.Close();
            }
            catch (Exception ex)
            {
                // Any read or parse error is logged, and the rows added before it stay in the
                // list.
                Document.EnvironmentSet.AppendLog(ex);
            }
        }
        private void SaveServerFile()
        {
            try
            {
                // With an empty list nothing is written, so the previous file stays as it was.
                if (this.lvServers.Items.Count > 0)
                {
                    string fn 
                        = Document.EnvironmentSet.ApplicationPath + "Servers.dat";
                    fn = fn.Replace("ElviTor.exe", "ServerAPN.txt");
                    // Passing false overwrites the whole file with the current rows.
                    StreamWriter mySW = new StreamWriter(fn, false, Encoding.Unicode);

                    int cnt = this.lvServers.Items.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        ListViewItem item = this.lvServers.Items[i];
                        bool preferEnglish = CultureInfo.CurrentCulture.ToString() == "en-US";
                        if (preferEnglish)
                        {
                            mySW.WriteLine(item.SubItems[0].Text + "::" + item.SubItems[1].Text
                             + ":" + item.SubItems[2].Text + ":" + item.SubItems[3].Text);
                        }
                        else
                        {
                            mySW.WriteLine(":" + item.SubItems[0].Text + ":" + item.SubItems[1].Text
                             + ":" + item.SubItems[2].Text + ":" + item.SubItems[3].Text);
                        }
                     
                    }
                    mySW.Close();
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged; btSave_Click still sets DialogResult to OK afterwards.
                Document.EnvironmentSet.AppendLog(ex);
            }
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            if (this.lvServers.SelectedIndices.Count > 0)
            {
                if (MessageBox.Show(Resources.Msg_DelConfirm, Resources.Msg_Title_Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // Only the first selected row is removed.
                    int index = this.lvServers.SelectedIndices[0];
                    this.lvServers.Items.RemoveAt(index);
                    // Keeps the selection at the same position, or moves it to the new last row:
                    // with three rows, deleting index 2 selects index 1; deleting the only row
                    // gives index -1 and selects nothing.
                    if (index >= this.lvServers.Items.Count)
                    {
                        index = this.lvServers.Items.Count - 1;
                    }
                    if (index >= 0)
                    {
                        this.lvServers.Items[index].Focused = true;
                        this.lvServers.Items[index].Selected = true;
                    }
                    // Selecting the neighbour raises SelectedIndexChanged, which fills the boxes;
                    // these lines run after it, so the boxes end empty.
                    this.tbServerName.Text = "";
                    this.tbAPN.Text = "";
                    this.tbServerIP.Text = "";
                    this.tbServerPort.Text = "";
                    this.lvServers.Focus();
                }
            }
            else
            {
                MessageBox.Show(Resources.Msg_NoItemSelected, Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        private void btUpdate_Click(object sender, EventArgs e)
        {
            if(this.tbServerName.Text =="" ||this.tbServerIP.Text=="" ||this.tbServerPort.Text==""||this.tbAPN.Text=="")
            {
                MessageBox.Show(Resources.Msg_InvalidInput, Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;

            }
            if (this.lvServers.SelectedIndices.Count > 0)
            {
                if (MessageBox.Show(Resources.Msg_UpdateConfirm, Resources.Msg_Title_Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // The old row is swapped for a new item at the same index, so its position in
                    // the list and in the saved file is kept; the new item is not selected.
                    int index = this.lvServers.SelectedIndices[0];
                    ListViewItem item = this.lvServers.Items[index];
                  
                    this.lvServers.Items.RemoveAt(index);
                    ListViewItem itemNew = new ListViewItem(tbServerName.Text);
                    itemNew.SubItems.Add(tbAPN.Text);
                    itemNew.SubItems.Add(this.tbServerIP.Text);
                    itemNew.SubItems.Add(this.tbServerPort.Text);
                   
                    this.lvServers.Items.Insert(index, itemNew);
                }
            }
            else
            {
                MessageBox.Show(Resources.Msg_NoItemSelected, Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        private void btAdd_Click(object sender, EventArgs e)
        {
            if (this.tbServerName.Text == "" || this.tbAPN.Text == "" || this.tbServerIP.Text == "" || this.tbServerPort.Text == "")
            {
                MessageBox.Show(Resources.Msg_InvalidInput, Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;

            }
            ListViewItem item = new ListViewItem(tbServerName.Text);
            item.SubItems.Add(tbAPN.Text);
            item.SubItems.Add(this.tbServerIP.Text);
            item.SubItems.Add(this.tbServerPort.Text);
            // New entries go to the top of the list, with no check against existing rows, so the
            // same entry can appear twice.
            this.lvServers.Items.Insert(0, item);
        }

        #region 加速键控制代码

        protected override void RegistAccelerator()
        {
            // D and Delete both trigger Delete, Return triggers Save and Escape triggers Cancel,
            // each through the handler given beside it.
            base.AddKey(this.btAdd, Keys.A, new EventHandler(btAdd_Click));
            base.AddKey(this.btUpdate, Keys.U, new EventHandler(btUpdate_Click));
            base.AddKey(this.btDelete, Keys.D, new EventHandler(btDelete_Click));
            base.AddKey(this.btDelete, Keys.Delete, new EventHandler(btDelete_Click));
          
            base.AddKey(this.btOK, Keys.Return, new EventHandler(btSave_Click));
            base.AddKey(this.btCancel, Keys.Escape, new EventHandler(btCancel_Click));
        }
        #endregion

        /// <summary>
        /// 清除资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持范围，不能改其代码
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmServerAddressEditor));
            this.label1 = new System.Windows.Forms.Label();
            this.tbServerIP = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbServerPort = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.btCancel = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btOK = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.lvServers = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.label2 = new System.Windows.Forms.Label();
            this.btDelete = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btUpdate = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.tbServerName = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.btAdd = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.tbAPN = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tbServerIP
            // 
            resources.ApplyResources(this.tbServerIP, "tbServerIP");
            this.tbServerIP.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbServerIP.CaptionText = null;
            this.tbServerIP.data = 0D;
            this.tbServerIP.InputType = QUADATIA.UI.InputType.Normal;
            this.tbServerIP.Name = "tbServerIP";
            this.tbServerIP.Tag = "Server Address";
            // 
            // tbServerPort
            // 
            resources.ApplyResources(this.tbServerPort, "tbServerPort");
            this.tbServerPort.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbServerPort.CaptionText = null;
            this.tbServerPort.data = 0D;
            this.tbServerPort.InputType = QUADATIA.UI.InputType.Normal;
            this.tbServerPort.Name = "tbServerPort";
            this.tbServerPort.Tag = "Server Port";
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.AsSwitch = false;
            this.btCancel.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btCancel.ButtonBackground")));
            this.btCancel.ButtonBorder = true;
            this.btCancel.ButtonBorderColor = System.Drawing.Color.White;
            this.btCancel.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btCancel.ButtonBorderWidth = 1;
            this.btCancel.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btCancel.ButtonTransparanceBackground = true;
            this.btCancel.Checked = false;
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btCancel.FlatApperance = false;
            this.btCancel.ForeColor = System.Drawing.Color.White;
            this.btCancel.Name = "btCancel";
            this.btCancel.Tag = "Save";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.AsSwitch = false;
            this.btOK.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btOK.ButtonBackground")));
            this.btOK.ButtonBorder = true;
            this.btOK.ButtonBorderColor = System.Drawing.Color.White;
            this.btOK.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btOK.ButtonBorderWidth = 1;
            this.btOK.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btOK.ButtonTransparanceBackground = true;
            this.btOK.Checked = false;
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btOK.FlatApperance = false;
            this.btOK.ForeColor = System.Drawing.Color.White;
            this.btOK.Name = "btOK";
            this.btOK.Tag = "Exit";
            this.btOK.Click += new System.EventHandler(this.btSave_Click);
            // 
            // lvServers
            // 
            resources.ApplyResources(this.lvServers, "lvServers");
            this.lvServers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader3,
            this.columnHeader7,
            this.columnHeader2});
            this.lvServers.FullRowSelect = true;
            this.lvServers.Name = "lvServers";
            this.lvServers.View = System.Windows.Forms.View.Details;
            this.lvServers.SelectedIndexChanged += new System.EventHandler(this.lvServers_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader7
            // 
            resources.ApplyResources(this.columnHeader7, "columnHeader7");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btDelete
            // 
            resources.ApplyResources(this.btDelete, "btDelete");
            this.btDelete.AsSwitch = false;
            this.btDelete.ButtonBackground = null;
            this.btDelete.ButtonBorder = true;
            this.btDelete.ButtonBorderColor = System.Drawing.Color.Black;
            this.btDelete.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btDelete.ButtonBorderWidth = 1;
            this.btDelete.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btDelete.ButtonTransparanceBackground = true;
            this.btDelete.Checked = false;
            this.btDelete.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btDelete.FlatApperance = false;
            this.btDelete.ForeColor = System.Drawing.Color.Black;
            this.btDelete.Name = "btDelete";
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // btUpdate
            // 
            resources.ApplyResources(this.btUpdate, "btUpdate");
            this.btUpdate.AsSwitch = false;
            this.btUpdate.ButtonBackground = null;
            this.btUpdate.ButtonBorder = true;
            this.btUpdate.ButtonBorderColor = System.Drawing.Color.Black;
            this.btUpdate.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btUpdate.ButtonBorderWidth = 1;
            this.btUpdate.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btUpdate.ButtonTransparanceBackground = true;
            this.btUpdate.Checked = false;
            this.btUpdate.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btUpdate.FlatApperance = false;
            this.btUpdate.ForeColor = System.Drawing.Color.Black;
            this.btUpdate.Name = "btUpdate";
            this.btUpdate.Click += new System.EventHandler(this.btUpdate_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tbServerName
            // 
            resources.ApplyResources(this.tbServerName, "tbServerName");
            this.tbServerName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbServerName.CaptionText = null;
            this.tbServerName.data = 0D;
            this.tbServerName.InputType = QUADATIA.UI.InputType.Normal;
            this.tbServerName.Name = "tbServerName";
            this.tbServerName.Tag = "Server Port";
            // 
            // btAdd
            // 
            resources.ApplyResources(this.btAdd, "btAdd");
            this.btAdd.AsSwitch = false;
            this.btAdd.ButtonBackground = null;
            this.btAdd.ButtonBorder = true;
            this.btAdd.ButtonBorderColor = System.Drawing.Color.Black;
            this.btAdd.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btAdd.ButtonBorderWidth = 1;
            this.btAdd.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btAdd.ButtonTransparanceBackground = true;
            this.btAdd.Checked = false;
            this.btAdd.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btAdd.FlatApperance = false;
            this.btAdd.ForeColor = System.Drawing.Color.Black;
            this.btAdd.Name = "btAdd";
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // tbAPN
            // 
            resources.ApplyResources(this.tbAPN, "tbAPN");
            this.tbAPN.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbAPN.CaptionText = null;
            this.tbAPN.data = 0D;
            this.tbAPN.InputType = QUADATIA.UI.InputType.Normal;
            this.tbAPN.Name = "tbAPN";
            this.tbAPN.Tag = "Server Address";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // frmServerAddressEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btDelete);
            this.Controls.Add(this.btAdd);
            this.Controls.Add(this.btUpdate);
            this.Controls.Add(this.lvServers);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.tbServerPort);
            this.Controls.Add(this.tbServerName);
            this.Controls.Add(this.tbAPN);
            this.Controls.Add(this.tbServerIP);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "frmServerAddressEditor";
            this.ResumeLayout(false);

        }
	}
}
