namespace ElviTor
{
    partial class frmIndirectC
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// 此方法 - 不要使用代码编辑器修改此方法内的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( frmIndirectC ) );
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.comboBoxID = new System.Windows.Forms.ComboBox();
            this.buttonGraph = new QUADATIA.UI.Controls.QUADATIAButton( this.components );
            this.buttonList = new QUADATIA.UI.Controls.QUADATIAButton( this.components );
            this.buttonGPS = new QUADATIA.UI.Controls.QUADATIAButton( this.components );
            this.textBoxX = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxY = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxH = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxL1 = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.QUADATIAButton1 = new QUADATIA.UI.Controls.QUADATIAButton( this.components );
            this.buttonB = new QUADATIA.UI.Controls.QUADATIAButton( this.components );
            this.buttonA = new QUADATIA.UI.Controls.QUADATIAButton( this.components );
            this.textBoxPointH = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxPointY = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxPointX = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.buttonCompute = new QUADATIA.UI.Controls.QUADATIAButton( this.components );
            this.buttonStore = new QUADATIA.UI.Controls.QUADATIAButton( this.components );
            this.SuspendLayout();
            // 
            // label7
            // 
            resources.ApplyResources( this.label7, "label7" );
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources( this.label6, "label6" );
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources( this.label5, "label5" );
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources( this.label4, "label4" );
            this.label4.Name = "label4";
            // 
            // pictureBox1
            // 
            resources.ApplyResources( this.pictureBox1, "pictureBox1" );
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label13
            // 
            resources.ApplyResources( this.label13, "label13" );
            this.label13.Name = "label13";
            // 
            // label1
            // 
            resources.ApplyResources( this.label1, "label1" );
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources( this.label2, "label2" );
            this.label2.Name = "label2";
            // 
            // label14
            // 
            resources.ApplyResources( this.label14, "label14" );
            this.label14.Name = "label14";
            // 
            // label15
            // 
            resources.ApplyResources( this.label15, "label15" );
            this.label15.Name = "label15";
            // 
            // label16
            // 
            resources.ApplyResources( this.label16, "label16" );
            this.label16.Name = "label16";
            // 
            // comboBoxID
            // 
            this.comboBoxID.Items.AddRange( new object[] {
            resources.GetString( "comboBoxID.Items" ),
            resources.GetString( "comboBoxID.Items1" )} );
            resources.ApplyResources( this.comboBoxID, "comboBoxID" );
            this.comboBoxID.Name = "comboBoxID";
            this.comboBoxID.SelectedIndexChanged += new System.EventHandler( this.comboBoxID_SelectedIndexChanged );
            // 
            // buttonGraph
            // 
            this.buttonGraph.AsSwitch = false;
            this.buttonGraph.ButtonBackground = ((System.Drawing.Image)(resources.GetObject( "buttonGraph.ButtonBackground" )));
            this.buttonGraph.ButtonBorder = true;
            this.buttonGraph.ButtonBorderColor = System.Drawing.Color.Gray;
            this.buttonGraph.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonGraph.ButtonBorderWidth = 1;
            this.buttonGraph.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonGraph.ButtonTransparanceBackground = false;
            this.buttonGraph.Checked = false;
            this.buttonGraph.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonGraph.FlatApperance = false;
            resources.ApplyResources( this.buttonGraph, "buttonGraph" );
            this.buttonGraph.Name = "buttonGraph";
            this.buttonGraph.Click += new System.EventHandler( this.buttonGraph_Click );
            // 
            // buttonList
            // 
            this.buttonList.AsSwitch = false;
            this.buttonList.ButtonBackground = ((System.Drawing.Image)(resources.GetObject( "buttonList.ButtonBackground" )));
            this.buttonList.ButtonBorder = true;
            this.buttonList.ButtonBorderColor = System.Drawing.Color.Gray;
            this.buttonList.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonList.ButtonBorderWidth = 1;
            this.buttonList.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonList.ButtonTransparanceBackground = false;
            this.buttonList.Checked = false;
            this.buttonList.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonList.FlatApperance = false;
            resources.ApplyResources( this.buttonList, "buttonList" );
            this.buttonList.Name = "buttonList";
            this.buttonList.Click += new System.EventHandler( this.buttonList_Click );
            // 
            // buttonGPS
            // 
            this.buttonGPS.AsSwitch = false;
            this.buttonGPS.ButtonBackground = ((System.Drawing.Image)(resources.GetObject( "buttonGPS.ButtonBackground" )));
            this.buttonGPS.ButtonBorder = true;
            this.buttonGPS.ButtonBorderColor = System.Drawing.Color.Gray;
            this.buttonGPS.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonGPS.ButtonBorderWidth = 1;
            this.buttonGPS.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonGPS.ButtonTransparanceBackground = false;
            this.buttonGPS.Checked = false;
            this.buttonGPS.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonGPS.FlatApperance = false;
            resources.ApplyResources( this.buttonGPS, "buttonGPS" );
            this.buttonGPS.Name = "buttonGPS";
            this.buttonGPS.Click += new System.EventHandler( this.buttonGPS_Click );
            // 
            // textBoxX
            // 
            this.textBoxX.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxX.CaptionText = "";
            this.textBoxX.data = 0D;
            this.textBoxX.InputType = QUADATIA.UI.InputType.SimpleReal;
            resources.ApplyResources( this.textBoxX, "textBoxX" );
            this.textBoxX.Max = 1.7976931348623157E+308D;
            this.textBoxX.Min = -2147483648D;
            this.textBoxX.Name = "textBoxX";
            this.textBoxX.Sign = true;
            this.textBoxX.Tag = "buttonEx";
            // 
            // textBoxY
            // 
            this.textBoxY.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxY.CaptionText = "";
            this.textBoxY.data = 0D;
            this.textBoxY.InputType = QUADATIA.UI.InputType.SimpleReal;
            resources.ApplyResources( this.textBoxY, "textBoxY" );
            this.textBoxY.Max = 1.7976931348623157E+308D;
            this.textBoxY.Min = -2147483648D;
            this.textBoxY.Name = "textBoxY";
            this.textBoxY.Sign = true;
            this.textBoxY.Tag = "buttonEx";
            // 
            // textBoxH
            // 
            this.textBoxH.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxH.CaptionText = "";
            this.textBoxH.data = 0D;
            this.textBoxH.InputType = QUADATIA.UI.InputType.SimpleReal;
            resources.ApplyResources( this.textBoxH, "textBoxH" );
            this.textBoxH.Max = 1.7976931348623157E+308D;
            this.textBoxH.Min = -2147483648D;
            this.textBoxH.Name = "textBoxH";
            this.textBoxH.Sign = true;
            this.textBoxH.Tag = "buttonEx";
            // 
            // textBoxL1
            // 
            this.textBoxL1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxL1.CaptionText = "";
            this.textBoxL1.data = 0D;
            this.textBoxL1.InputType = QUADATIA.UI.InputType.SimpleReal;
            resources.ApplyResources( this.textBoxL1, "textBoxL1" );
            this.textBoxL1.Max = 1.7976931348623157E+308D;
            this.textBoxL1.Min = -2147483648D;
            this.textBoxL1.Name = "textBoxL1";
            this.textBoxL1.Sign = true;
            this.textBoxL1.Tag = "buttonEx";
            // 
            // QUADATIAButton1
            // 
            this.QUADATIAButton1.AsSwitch = false;
            this.QUADATIAButton1.ButtonBackground = ((System.Drawing.Image)(resources.GetObject( "QUADATIAButton1.ButtonBackground" )));
            this.QUADATIAButton1.ButtonBorder = true;
            this.QUADATIAButton1.ButtonBorderColor = System.Drawing.Color.White;
            this.QUADATIAButton1.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.QUADATIAButton1.ButtonBorderWidth = 1;
            this.QUADATIAButton1.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.QUADATIAButton1.ButtonTransparanceBackground = true;
            this.QUADATIAButton1.Checked = false;
            this.QUADATIAButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QUADATIAButton1.FlatApperance = false;
            resources.ApplyResources( this.QUADATIAButton1, "QUADATIAButton1" );
            this.QUADATIAButton1.ForeColor = System.Drawing.Color.White;
            this.QUADATIAButton1.Name = "QUADATIAButton1";
            this.QUADATIAButton1.Tag = "white";
            this.QUADATIAButton1.Click += new System.EventHandler(this.QUADATIAButton1_Click);
            // 
            // buttonB
            // 
            this.buttonB.AsSwitch = false;
            this.buttonB.ButtonBackground = null;
            this.buttonB.ButtonBorder = true;
            this.buttonB.ButtonBorderColor = System.Drawing.Color.White;
            this.buttonB.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonB.ButtonBorderWidth = 1;
            this.buttonB.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonB.ButtonTransparanceBackground = true;
            this.buttonB.Checked = false;
            this.buttonB.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonB.FlatApperance = false;
            resources.ApplyResources( this.buttonB, "buttonB" );
            this.buttonB.Name = "buttonB";
            this.buttonB.Click += new System.EventHandler( this.buttonB_Click );
            // 
            // buttonA
            // 
            this.buttonA.AsSwitch = false;
            this.buttonA.ButtonBackground = null;
            this.buttonA.ButtonBorder = true;
            this.buttonA.ButtonBorderColor = System.Drawing.Color.White;
            this.buttonA.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonA.ButtonBorderWidth = 1;
            this.buttonA.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonA.ButtonTransparanceBackground = true;
            this.buttonA.Checked = false;
            this.buttonA.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonA.FlatApperance = false;
            resources.ApplyResources( this.buttonA, "buttonA" );
            this.buttonA.Name = "buttonA";
            this.buttonA.Click += new System.EventHandler( this.buttonA_Click );
            // 
            // textBoxPointH
            // 
            this.textBoxPointH.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxPointH.CaptionText = "";
            this.textBoxPointH.data = 0D;
            this.textBoxPointH.InputType = QUADATIA.UI.InputType.SimpleReal;
            resources.ApplyResources( this.textBoxPointH, "textBoxPointH" );
            this.textBoxPointH.Max = 1.7976931348623157E+308D;
            this.textBoxPointH.Min = -2147483648D;
            this.textBoxPointH.Name = "textBoxPointH";
            this.textBoxPointH.ReadOnly = true;
            this.textBoxPointH.Sign = true;
            this.textBoxPointH.Tag = "buttonEx";
            // 
            // textBoxPointY
            // 
            this.textBoxPointY.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxPointY.CaptionText = "";
            this.textBoxPointY.data = 0D;
            this.textBoxPointY.InputType = QUADATIA.UI.InputType.SimpleReal;
            resources.ApplyResources( this.textBoxPointY, "textBoxPointY" );
            this.textBoxPointY.Max = 1.7976931348623157E+308D;
            this.textBoxPointY.Min = -2147483648D;
            this.textBoxPointY.Name = "textBoxPointY";
            this.textBoxPointY.ReadOnly = true;
            this.textBoxPointY.Sign = true;
            this.textBoxPointY.Tag = "buttonEx";
            // 
            // textBoxPointX
            // 
            this.textBoxPointX.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxPointX.CaptionText = "";
            this.textBoxPointX.data = 0D;
            this.textBoxPointX.InputType = QUADATIA.UI.InputType.SimpleReal;
            resources.ApplyResources( this.textBoxPointX, "textBoxPointX" );
            this.textBoxPointX.Max = 1.7976931348623157E+308D;
            this.textBoxPointX.Min = -2147483648D;
            this.textBoxPointX.Name = "textBoxPointX";
            this.textBoxPointX.ReadOnly = true;
            this.textBoxPointX.Sign = true;
            this.textBoxPointX.Tag = "buttonEx";
            // 
            // buttonCompute
            // 
            this.buttonCompute.AsSwitch = false;
            this.buttonCompute.ButtonBackground = null;
            this.buttonCompute.ButtonBorder = true;
            this.buttonCompute.ButtonBorderColor = System.Drawing.Color.White;
            this.buttonCompute.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonCompute.ButtonBorderWidth = 1;
            this.buttonCompute.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonCompute.ButtonTransparanceBackground = true;
            this.buttonCompute.Checked = false;
            this.buttonCompute.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonCompute.FlatApperance = false;
            resources.ApplyResources( this.buttonCompute, "buttonCompute" );
            this.buttonCompute.Name = "buttonCompute";
            this.buttonCompute.Click += new System.EventHandler( this.buttonCompute_Click );
            // 
            // buttonStore
            // 
            this.buttonStore.AsSwitch = false;
            this.buttonStore.ButtonBackground = null;
            this.buttonStore.ButtonBorder = true;
            this.buttonStore.ButtonBorderColor = System.Drawing.Color.White;
            this.buttonStore.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonStore.ButtonBorderWidth = 1;
            this.buttonStore.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonStore.ButtonTransparanceBackground = true;
            this.buttonStore.Checked = false;
            this.buttonStore.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonStore.FlatApperance = false;
            resources.ApplyResources( this.buttonStore, "buttonStore" );
            this.buttonStore.Name = "buttonStore";
            this.buttonStore.Click += new System.EventHandler( this.buttonStore_Click );
            // 
            // frmIndirectC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources( this, "$this" );
            this.ControlBox = false;
            this.Controls.Add( this.buttonStore );
            this.Controls.Add( this.buttonCompute );
            this.Controls.Add( this.textBoxPointY );
            this.Controls.Add( this.textBoxPointX );
            this.Controls.Add( this.textBoxPointH );
            this.Controls.Add( this.buttonB );
            this.Controls.Add( this.buttonA );
            this.Controls.Add( this.QUADATIAButton1 );
            this.Controls.Add( this.textBoxY );
            this.Controls.Add( this.textBoxH );
            this.Controls.Add( this.textBoxL1 );
            this.Controls.Add( this.textBoxX );
            this.Controls.Add( this.buttonGraph );
            this.Controls.Add( this.buttonList );
            this.Controls.Add( this.buttonGPS );
            this.Controls.Add( this.comboBoxID );
            this.Controls.Add( this.label7 );
            this.Controls.Add( this.label6 );
            this.Controls.Add( this.label5 );
            this.Controls.Add( this.label4 );
            this.Controls.Add( this.pictureBox1 );
            this.Controls.Add( this.label13 );
            this.Controls.Add( this.label1 );
            this.Controls.Add( this.label2 );
            this.Controls.Add( this.label14 );
            this.Controls.Add( this.label15 );
            this.Controls.Add( this.label16 );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "frmIndirectC";
            this.ResumeLayout( false );

        }

        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox comboBoxID;
        private QUADATIA.UI.Controls.QUADATIAButton buttonGraph;
        private QUADATIA.UI.Controls.QUADATIAButton buttonList;
        private QUADATIA.UI.Controls.QUADATIAButton buttonGPS;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxX;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxY;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxH;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxL1;
        private QUADATIA.UI.Controls.QUADATIAButton QUADATIAButton1;
        private QUADATIA.UI.Controls.QUADATIAButton buttonB;
        private QUADATIA.UI.Controls.QUADATIAButton buttonA;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxPointH;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxPointY;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxPointX;
        private QUADATIA.UI.Controls.QUADATIAButton buttonCompute;
        private QUADATIA.UI.Controls.QUADATIAButton buttonStore;
    }
}
