namespace ElviTor
{
    partial class frmCORSSettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCORSSettings));
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbUserName = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbPassWord = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.btCancel = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btOK = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.tbSelectedNodeName = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.lvNodes = new System.Windows.Forms.ListView();
            this.NodeName = new System.Windows.Forms.ColumnHeader();
            this.RefType = new System.Windows.Forms.ColumnHeader();
            this.Description = new System.Windows.Forms.ColumnHeader();
            this.btGetNodesList = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btTestNode = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.lbStatus = new System.Windows.Forms.Label();
            this.tbTestData = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonStop = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonFileOpen = new QUADATIA.UI.Controls.ImageButton();
            this.buttonFileSave = new QUADATIA.UI.Controls.ImageButton();
            this.SuspendLayout();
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
            // tbUserName
            // 
            resources.ApplyResources(this.tbUserName, "tbUserName");
            this.tbUserName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbUserName.CaptionText = null;
            this.tbUserName.data = 0D;
            this.tbUserName.InputType = QUADATIA.UI.InputType.Text;
            this.tbUserName.Name = "tbUserName";
            // 
            // tbPassWord
            // 
            resources.ApplyResources(this.tbPassWord, "tbPassWord");
            this.tbPassWord.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbPassWord.CaptionText = null;
            this.tbPassWord.data = 0D;
            this.tbPassWord.InputType = QUADATIA.UI.InputType.Text;
            this.tbPassWord.Name = "tbPassWord";
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.AsSwitch = false;
            this.btCancel.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btCancel.ButtonBackground")));
            this.btCancel.ButtonBorder = true;
            this.btCancel.ButtonBorderColor = System.Drawing.Color.Black;
            this.btCancel.ButtonBorderPressedColor = System.Drawing.Color.White;
            this.btCancel.ButtonBorderWidth = 1;
            this.btCancel.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btCancel.ButtonTransparanceBackground = true;
            this.btCancel.Checked = false;
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btCancel.FlatApperance = false;
            this.btCancel.ForeColor = System.Drawing.Color.White;
            this.btCancel.Name = "btCancel";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.AsSwitch = false;
            this.btOK.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btOK.ButtonBackground")));
            this.btOK.ButtonBorder = true;
            this.btOK.ButtonBorderColor = System.Drawing.Color.Black;
            this.btOK.ButtonBorderPressedColor = System.Drawing.Color.White;
            this.btOK.ButtonBorderWidth = 1;
            this.btOK.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btOK.ButtonTransparanceBackground = true;
            this.btOK.Checked = false;
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btOK.FlatApperance = false;
            this.btOK.ForeColor = System.Drawing.Color.White;
            this.btOK.Name = "btOK";
            this.btOK.Click += new System.EventHandler(this.btSave_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tbSelectedNodeName
            // 
            resources.ApplyResources(this.tbSelectedNodeName, "tbSelectedNodeName");
            this.tbSelectedNodeName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbSelectedNodeName.CaptionText = null;
            this.tbSelectedNodeName.data = 0D;
            this.tbSelectedNodeName.InputType = QUADATIA.UI.InputType.Text;
            this.tbSelectedNodeName.Name = "tbSelectedNodeName";
            // 
            // lvNodes
            // 
            resources.ApplyResources(this.lvNodes, "lvNodes");
            this.lvNodes.Columns.Add(this.NodeName);
            this.lvNodes.Columns.Add(this.RefType);
            this.lvNodes.Columns.Add(this.Description);
            this.lvNodes.FullRowSelect = true;
            this.lvNodes.Name = "lvNodes";
            this.lvNodes.View = System.Windows.Forms.View.Details;
            this.lvNodes.SelectedIndexChanged += new System.EventHandler(this.lvNodes_SelectedIndexChanged);
            // 
            // NodeName
            // 
            resources.ApplyResources(this.NodeName, "NodeName");
            // 
            // RefType
            // 
            resources.ApplyResources(this.RefType, "RefType");
            // 
            // Description
            // 
            resources.ApplyResources(this.Description, "Description");
            // 
            // btGetNodesList
            // 
            resources.ApplyResources(this.btGetNodesList, "btGetNodesList");
            this.btGetNodesList.AsSwitch = false;
            this.btGetNodesList.ButtonBackground = null;
            this.btGetNodesList.ButtonBorder = true;
            this.btGetNodesList.ButtonBorderColor = System.Drawing.Color.Black;
            this.btGetNodesList.ButtonBorderPressedColor = System.Drawing.Color.White;
            this.btGetNodesList.ButtonBorderWidth = 1;
            this.btGetNodesList.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btGetNodesList.ButtonTransparanceBackground = false;
            this.btGetNodesList.Checked = false;
            this.btGetNodesList.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btGetNodesList.FlatApperance = false;
            this.btGetNodesList.ForeColor = System.Drawing.Color.Black;
            this.btGetNodesList.Name = "btGetNodesList";
            this.btGetNodesList.Click += new System.EventHandler(this.btGetNodesList_Click);
            // 
            // btTestNode
            // 
            resources.ApplyResources(this.btTestNode, "btTestNode");
            this.btTestNode.AsSwitch = false;
            this.btTestNode.ButtonBackground = null;
            this.btTestNode.ButtonBorder = true;
            this.btTestNode.ButtonBorderColor = System.Drawing.Color.Black;
            this.btTestNode.ButtonBorderPressedColor = System.Drawing.Color.White;
            this.btTestNode.ButtonBorderWidth = 1;
            this.btTestNode.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btTestNode.ButtonTransparanceBackground = false;
            this.btTestNode.Checked = false;
            this.btTestNode.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btTestNode.FlatApperance = false;
            this.btTestNode.ForeColor = System.Drawing.Color.Black;
            this.btTestNode.Name = "btTestNode";
            this.btTestNode.Click += new System.EventHandler(this.btTestNode_Click);
            // 
            // lbStatus
            // 
            resources.ApplyResources(this.lbStatus, "lbStatus");
            this.lbStatus.Name = "lbStatus";
            // 
            // tbTestData
            // 
            resources.ApplyResources(this.tbTestData, "tbTestData");
            this.tbTestData.Name = "tbTestData";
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
            // buttonStop
            // 
            resources.ApplyResources(this.buttonStop, "buttonStop");
            this.buttonStop.AsSwitch = false;
            this.buttonStop.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonStop.ButtonBackground")));
            this.buttonStop.ButtonBorder = true;
            this.buttonStop.ButtonBorderColor = System.Drawing.Color.Black;
            this.buttonStop.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonStop.ButtonBorderWidth = 1;
            this.buttonStop.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonStop.ButtonTransparanceBackground = true;
            this.buttonStop.Checked = false;
            this.buttonStop.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonStop.FlatApperance = false;
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // buttonFileOpen
            // 
            resources.ApplyResources(this.buttonFileOpen, "buttonFileOpen");
            this.buttonFileOpen.BackColor = System.Drawing.Color.White;
            this.buttonFileOpen.BorderColor = System.Drawing.Color.Black;
            this.buttonFileOpen.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.buttonFileOpen.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Normal;
            this.buttonFileOpen.ChangeCheckWhenClick = true;
            this.buttonFileOpen.Checked = false;
            this.buttonFileOpen.DrawFocusLine = true;
            this.buttonFileOpen.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Center;
            this.buttonFileOpen.ImageDisabled = ((System.Drawing.Bitmap)(resources.GetObject("buttonFileOpen.ImageDisabled")));
            this.buttonFileOpen.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("buttonFileOpen.ImageEnabled")));
            this.buttonFileOpen.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonFileOpen.IsCheckButton = false;
            this.buttonFileOpen.MoveText = true;
            this.buttonFileOpen.Name = "buttonFileOpen";
            this.buttonFileOpen.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.buttonFileOpen.Space = 2;
            this.buttonFileOpen.TransparenceImage = true;
            this.buttonFileOpen.Click += new System.EventHandler(this.buttonFileOpen_Click);
            // 
            // buttonFileSave
            // 
            resources.ApplyResources(this.buttonFileSave, "buttonFileSave");
            this.buttonFileSave.BackColor = System.Drawing.Color.White;
            this.buttonFileSave.BorderColor = System.Drawing.Color.Black;
            this.buttonFileSave.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.buttonFileSave.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Normal;
            this.buttonFileSave.ChangeCheckWhenClick = true;
            this.buttonFileSave.Checked = false;
            this.buttonFileSave.DrawFocusLine = true;
            this.buttonFileSave.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Center;
            this.buttonFileSave.ImageDisabled = ((System.Drawing.Bitmap)(resources.GetObject("buttonFileSave.ImageDisabled")));
            this.buttonFileSave.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("buttonFileSave.ImageEnabled")));
            this.buttonFileSave.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonFileSave.IsCheckButton = false;
            this.buttonFileSave.MoveText = true;
            this.buttonFileSave.Name = "buttonFileSave";
            this.buttonFileSave.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.buttonFileSave.Space = 2;
            this.buttonFileSave.TransparenceImage = true;
            this.buttonFileSave.Click += new System.EventHandler(this.buttonFileSave_Click);
            // 
            // frmCORSSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.buttonFileOpen);
            this.Controls.Add(this.buttonFileSave);
            this.Controls.Add(this.buttonStop);
            this.Controls.Add(this.tbTestData);
            this.Controls.Add(this.btTestNode);
            this.Controls.Add(this.btGetNodesList);
            this.Controls.Add(this.lvNodes);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.tbSelectedNodeName);
            this.Controls.Add(this.tbPassWord);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbUserName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbStatus);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "frmCORSSettings";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private QUADATIA.UI.Controls.QUADATIATextBox tbUserName;
        private QUADATIA.UI.Controls.QUADATIATextBox tbPassWord;
        private QUADATIA.UI.Controls.QUADATIAButton btCancel;
        private QUADATIA.UI.Controls.QUADATIAButton btOK;
        private System.Windows.Forms.Label label3;
        private QUADATIA.UI.Controls.QUADATIATextBox tbSelectedNodeName;
        private System.Windows.Forms.ListView lvNodes;
        private System.Windows.Forms.ColumnHeader NodeName;
        private System.Windows.Forms.ColumnHeader RefType;
        private QUADATIA.UI.Controls.QUADATIAButton btGetNodesList;
        private QUADATIA.UI.Controls.QUADATIAButton btTestNode;
        private System.Windows.Forms.Label lbStatus;
        private System.Windows.Forms.TextBox tbTestData;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private QUADATIA.UI.Controls.QUADATIAButton buttonStop;
        private System.Windows.Forms.ColumnHeader Description;
        private QUADATIA.UI.Controls.ImageButton buttonFileOpen;
        private QUADATIA.UI.Controls.ImageButton buttonFileSave;
    }
}
