/*
 * A modal dialog for building an ordered list of field names for a custom import, choosing a
 * separator and an angle format, and saving or loading that order. The caller passes the full
 * field list, an earlier index order and a tag, and Initialize shows every field and preselects
 * the valid indices. Add, Delete and Open edit listStrForOutPut and listBoxOut together, and each
 * change rebuilds the example line. OK closes the dialog only when a separator and at least one
 * field are set. The caller then reads ListStrForOutPut, SplitChar and AgType.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using QUADATIA.Data;
namespace ElviTor
                {
                public class frmCustomImport : QUADATIA.UI.Controls.FormEx
                                {
                                #region Private_Members
                                /// <summary>
                                /// Ordered names chosen for output, kept item for item in step with
                                /// listBoxOut, because Delete removes the same index from both.
                                /// </summary>
                                List<string> listStrForOutPut = new List<string>();
                                /// <summary>
                                /// Separator used for the example line and returned through
                                /// SplitChar; tbSplitChar_TextChanged and the menu handlers replace
                                /// it.
                                /// </summary>
                                string splitChar = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(11402);
                                /// <summary>
                                /// Full field list from the caller; saved files store positions in
                                /// this list, so its order must be the same when saving and when
                                /// opening.
                                /// </summary>
                                List<string> listInForShow = new List<string>();
                                private System.ComponentModel.IContainer components;
                                private System.Windows.Forms.Label label1;
                                private System.Windows.Forms.TextBox tbSplitChar;
                                private System.Windows.Forms.Label label2;
                                private System.Windows.Forms.ListBox listBoxIn;
                                private System.Windows.Forms.ListBox listBoxOut;
                                private System.Windows.Forms.TextBox textBoxExample;
                                private QUADATIA.UI.Controls.QUADATIAButton btnCancel;
                                private QUADATIA.UI.Controls.QUADATIAButton btnOK;
                                private System.Windows.Forms.Label label3;
                                private System.Windows.Forms.Label label4;
                                private System.Windows.Forms.Label label5;
                                private System.Windows.Forms.Label label6;
                                private QUADATIA.UI.Controls.QUADATIAButton btnAdd;
                                private QUADATIA.UI.Controls.QUADATIAButton btnDelete;
                                private Button btnList;
                                private ContextMenu contextMenu1;
                                private MenuItem menuItem1;
                                private MenuItem menuItem2;
                                private MenuItem menuItem3;
                                private MenuItem menuItem4;
                                private QUADATIA.UI.Controls.ImageButton buttonFileOpen;
                                private QUADATIA.UI.Controls.ImageButton buttonFileSave;
                                /// <summary>
                                /// Marker written as the first line of a saved file and required as
                                /// the first line when opening one.
                                /// </summary>
                                string TagString = string.Empty;
                                /// <summary>
                                /// Earlier index order, read only by Initialize to preselect the
                                /// output list.
                                /// </summary>
                                List<int> OldIndexList = new List<int>();
                                private System.Windows.Forms.Label label7;
                                private System.Windows.Forms.ComboBox comboBoxDMS;
                                /// <summary>
                                /// Angle format handed back to the caller; it is read from
                                /// comboBoxDMS only when OK is accepted.
                                /// </summary>
                                QUADATIA.Data.AngleType _agType = QUADATIA.Data.AngleType.dmm;
                                #endregion
                                #region Public_Members
                                /// <summary>
                                /// Ger or Set List<string> listStrForOutPut
                                /// </summary>
                                public List<string> ListStrForOutPut
                                                {
                                                // Returns the live list, so a set replaces the list
                                                // that Add, Delete, Open and GetExampleText all work
                                                // on.
                                                get { return listStrForOutPut; }
                                                set { listStrForOutPut = value; }
                                                }
                                /// <summary>
                                /// Ger or Set string splitChar
                                /// </summary>
                                public string SplitChar
                                                {
                                                // Also written by tbSplitChar_TextChanged and the
                                                // menu handlers; GetExampleText reads it on every
                                                // refresh.
                                                get { return splitChar; }
                                                set { splitChar = value; }
                                                }
                                public QUADATIA.Data.AngleType AgType
                                                {
                                                get { return _agType; }
                                                // The cast assumes each AngleType's numeric value
                                                // equals its item position in comboBoxDMS (DMS, dmm,
                                                // Degree, Radian, DD_MM_SS, DDMMSS, Second).
                                                set { _agType = value; comboBoxDMS.SelectedIndex = (int)_agType; }
                                                }
                                #endregion
                                #region Constructors
                                public frmCustomImport(List<string> ptList, List<int> indexList, string tagString)
                                                {
                                                // Runs first so the controls exist; the lists are
                                                // only stored here and shown later by Initialize.
                                                InitializeComponent();
                                                listInForShow = ptList;
                                                TagString = tagString;
                                                OldIndexList = indexList;
                                                }
                                #endregion
                                #region Methods
                                #region Override
                                public DialogResult ShowDialog(Control boss)
                                                {
                                                // Records boss in the inherited Boss member, then
                                                // calls the parameterless ShowDialog, so boss is not
                                                // passed as the owner window.
                                                Boss = boss;
                                                return this.ShowDialog();
                                                }
                                /// <summary>
                                /// 初始化自定义函数
                                /// </summary>
                                protected override void Initialize()
                                                {
                                                base.Initialize();
                                                // After the base setup, every field goes into
                                                // listBoxIn in the caller's order.
                                                for (int i = 0; i < listInForShow.Count; i++)
                                                                {
                                                                listBoxIn.Items.Add(listInForShow[i]);
                                                                }
                                                foreach (int item in OldIndexList)
                                                                {
                                                                // Out-of-range indices are skipped; fields [N,E,Z]
                                                                // with indices [2,-1,0] give the output list [Z,N].
                                                                if (item >= 0 && item < listInForShow.Count)
                                                                                {
                                                                                // Both the list and the list box get the same item,
                                                                                // so they stay in step for Delete.
                                                                                this.listStrForOutPut.Add(listInForShow[item]);
                                                                                listBoxOut.Items.Add(this.listInForShow[item]);
                                                                                }

                                                                }
                                                // The example shows the preselected order joined by
                                                // the initial separator before the user changes
                                                // anything.
                                                textBoxExample.Text = GetExampleText();
                                                }
                                #endregion
                                /// <summary>
                                /// 确定按钮
                                /// </summary>
                                private void btnOK_Click(object sender, EventArgs e)
                                                {
                                                // btnOK's DialogResult is None, so this early return
                                                // keeps the dialog open; the check reads the text
                                                // box, not SplitChar.
                                                if (tbSplitChar.Text.Length == 0 || ListStrForOutPut.Count == 0)
                                                                {
                                                                MessageBox.Show(Properties.Resources.Msg_InvalidInput);
                                                                return;//分隔字符串为空或未添加项
                                                                }
                                                // Uses the same rule as the AgType setter: the item
                                                // position becomes the enum value.
                                                _agType = (QUADATIA.Data.AngleType)comboBoxDMS.SelectedIndex;
                                                // Setting DialogResult closes the modal dialog, and
                                                // ShowDialog returns OK to the caller.
                                                DialogResult = DialogResult.OK;
                                                }
                                /// <summary>
                                /// 添加东西到右面输出框
                                /// </summary>
                                private void btnAdd_Click(object sender, EventArgs e)
                                                {
                                                // The selected field goes into both listBoxOut and
                                                // ListStrForOutPut, so the two stay in step; the
                                                // same field can be added more than once.
                                                listBoxOut.Items.Add(listBoxIn.Items[listBoxIn.SelectedIndex]);
                                                ListStrForOutPut.Add(listBoxIn.SelectedItem.ToString());
                                                textBoxExample.Text = GetExampleText();
                                                }
                                /// <summary>
                                /// 删除右面输出框项目
                                /// </summary>
                                private void btnDelete_Click(object sender, EventArgs e)
                                                {
                                                // Removing at this index from both lists keeps them
                                                // in step; the selection is then moved to a
                                                // neighbour.
                                                int preindex = listBoxOut.SelectedIndex;//记录当前选中项得下标
                                                // The list is removed from first, while
                                                // listBoxOut.SelectedIndex still points at the
                                                // chosen item.
                                                ListStrForOutPut.RemoveAt(listBoxOut.SelectedIndex);
                                                listBoxOut.Items.RemoveAt(listBoxOut.SelectedIndex);
                                                // Deleting index 2 of three items leaves two, so
                                                // index 1 is selected; deleting the only item at
                                                // index 0 leaves nothing selected.
                                                if (listBoxOut.Items.Count > preindex)
                                                                listBoxOut.SelectedIndex = preindex;//将下标设置为i;
                                                else
                                                                if (preindex > 0)
                                                                listBoxOut.SelectedIndex = preindex - 1;//将下标设置为i-1;
                                                textBoxExample.Text = GetExampleText();
                                                }
                                /// <summary>
                                /// 设置删除、添加按钮的相关设置
                                /// </summary>
                                private void listBoxIn_SelectedIndexChanged(object sender, EventArgs e)
                                                {
                                                // Enables Add only while a field is selected on the
                                                // left.
                                                btnAdd.Enabled = listBoxIn.SelectedIndex > -1;
                                                }
                                /// <summary>
                                /// 设置删除、添加按钮的相关设置
                                /// </summary>
                                private void listBoxOut_SelectedIndexChanged(object sender, EventArgs e)
                                                {
                                                // Enables Delete only while an output item is
                                                // selected.
                                                btnDelete.Enabled = listBoxOut.SelectedIndex > -1;
                                                }
                                /// <summary>
                                /// 点击该按钮出现削蚕菜单，可选择分割符
                                /// </summary>
                                private void btnList_Click(object sender, EventArgs e)
                                                {
                                                // Opens the separator menu just below the text box,
                                                // lined up with its left edge.
                                                contextMenu1.Show(this, new Point(tbSplitChar.Left, tbSplitChar.Top + tbSplitChar.Height));
                                                }
                                /// <summary>
                                /// 弹出保存对话框，并设置保存文件相关设置
                                /// </summary>
                                private void buttonFileSave_Click(object sender, EventArgs e)
                                                {
                                                FileDialogResult fdr = new FileDialogResult();
                                                // SelectFile fills fdr with the chosen path; any
                                                // result other than OK ends the handler before
                                                // writing.
                                                DialogResult dr = Document.SelectFile(this, false, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(11408),Properties.Resources.Txt_SaveCostomExport, ref fdr);
                                                if (dr != DialogResult.OK)
                                                                return;
                                                //打开文件
                                                StreamWriter SaveFileText = File.CreateText(fdr.SelectedFileFullPath);
                                                //首行（标识行）
                                                SaveFileText.WriteLine(this.TagString);
                                                //正文
                                                for (int i = 0; i < listStrForOutPut.Count; i++)
                                                                {
                                                                // Each line is the first position of the chosen name
                                                                // in listInForShow, the same numbering as
                                                                // OldIndexList; fields [N,E,Z] with output [Z,N]
                                                                // give the lines tag, 2, 0.
                                                                SaveFileText.WriteLine(listInForShow.IndexOf(listStrForOutPut[i]).ToString());
                                                                }

                                                //关闭文件流
                                                SaveFileText.Close();
                                                // Shown after the stream is closed, so the file is
                                                // complete.
                                                MessageBox.Show(Properties.Resources.Msg_WriteFileSucceed);
                                                }

                                /// <summary>
                                /// 弹出打开对话框，并进行打开文件的相关设置
                                /// </summary>
                                private void buttonFileOpen_Click(object sender, EventArgs e)
                                                {
                                                FileDialogResult fdr = new FileDialogResult();
                                                // Any result other than OK leaves the current output
                                                // unchanged.
                                                DialogResult dr = Document.SelectFile(this, true, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(11438),Properties.Resources.Txt_OpenCostomExport,ref fdr);
                                                if (dr != DialogResult.OK)
                                                                return;
                                                //打开文件
                                                StreamReader OpenFileText = File.OpenText(fdr.SelectedFileFullPath);
                                                //首行（标识行）
                                                if (OpenFileText.ReadLine() == TagString)
                                                                {
                                                                //读入正文
                                                                int index = 0;
                                                                // The output is cleared only after the first line
                                                                // matches TagString, so a file with another first
                                                                // line leaves the selection as it was.
                                                                listStrForOutPut.Clear();
                                                                // Peek returns -1 at end of stream, which ends the
                                                                // loop; int.Parse throws on a line that is not an
                                                                // integer.
                                                                while (OpenFileText.Peek() > 0)
                                                                                {
                                                                                index = int.Parse(OpenFileText.ReadLine());
                                                                                // Positions outside the current field list are
                                                                                // dropped, so a file saved for a longer list loads
                                                                                // only the positions that still exist.
                                                                                if (index >= 0 && index < listInForShow.Count)
                                                                                                {
                                                                                                listStrForOutPut.Add(listInForShow[index]);
                                                                                                }
                                                                                }
                                                                //关闭文件流
                                                                OpenFileText.Close();
                                                                //将listStrForOutPut显示到listboxout中
                                                                listBoxOut.Items.Clear();
                                                                // listBoxOut is rebuilt from the list, so both stay
                                                                // in step for Delete.
                                                                foreach (string item in listStrForOutPut)
                                                                                {
                                                                                listBoxOut.Items.Add(item);
                                                                                }
                                                                //设置示例框
                                                                textBoxExample.Text = GetExampleText();
                                                                }
                                                else
                                                                {
                                                                //报错
                                                                MessageBox.Show(Properties.Resources.Msg_WrongType);
                                                                }
                                                }
                                /// <summary>
                                /// 输入框改变后，需要改变示例框
                                /// </summary>
                                private void tbSplitChar_TextChanged(object sender, EventArgs e)
                                                {
                                                // Keeps SplitChar equal to whatever the box holds
                                                // and redraws the example with it.
                                                SplitChar = tbSplitChar.Text;
                                                textBoxExample.Text = GetExampleText();
                                                }
                                /// <summary>
                                /// 菜单项按键后，设置分割符
                                /// </summary>
                                private void menuItem1_Click(object sender, EventArgs e)
                                                {
                                                // Setting the text raises TextChanged, which copies
                                                // the caption into SplitChar and refreshes the
                                                // example.
                                                tbSplitChar.Text = (sender as MenuItem).Text;
                                                }
                                /// <summary>
                                /// 菜单项按键后，设置分割符
                                /// </summary>
                                private void menuItem2_Click(object sender, EventArgs e)
                                                {
                                                // Same path as menuItem1: the caption becomes the
                                                // separator through TextChanged.
                                                tbSplitChar.Text = (sender as MenuItem).Text;
                                                }
                                /// <summary>
                                /// 菜单项按键后，设置分割符
                                /// </summary>
                                private void menuItem3_Click(object sender, EventArgs e)
                                                {
                                                // The handler is detached so it does not copy the
                                                // caption into SplitChar; SplitChar is then set from
                                                // the string lookup below, and the example is
                                                // refreshed by hand.
                                                this.tbSplitChar.TextChanged -= new System.EventHandler(this.tbSplitChar_TextChanged);
                                                tbSplitChar.Text = (sender as MenuItem).Text;
                                                this.tbSplitChar.TextChanged += new System.EventHandler(this.tbSplitChar_TextChanged);
                                                SplitChar = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(11468);
                                                textBoxExample.Text = GetExampleText();
                                                }
                                /// <summary>
                                /// 菜单项按键后，设置分割符
                                /// </summary>
                                private void menuItem4_Click(object sender, EventArgs e)
                                                {
                                                // Same pattern as menuItem3: the box shows the
                                                // caption, while SplitChar takes the value from the
                                                // lookup below.
                                                this.tbSplitChar.TextChanged -= new System.EventHandler(this.tbSplitChar_TextChanged);
                                                tbSplitChar.Text = (sender as MenuItem).Text;
                                                this.tbSplitChar.TextChanged += new System.EventHandler(this.tbSplitChar_TextChanged);
                                                SplitChar = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(11474);
                                                textBoxExample.Text = GetExampleText();
                                                }

                                /// <summary>
                                /// 获得自定义示例
                                /// </summary>
                                private string GetExampleText()
                                                {
                                                // Adds SplitChar after every name, then cuts the
                                                // last one off; [N,E] with ',' gives 'N,E,' and then
                                                // 'N,E'.
                                                string retstr = string.Empty;
                                                for (int i = 0; i < ListStrForOutPut.Count; i++)
                                                                {
                                                                retstr += ListStrForOutPut[i] + SplitChar;
                                                                }
                                                // The trailing separator is cut only when the text
                                                // is longer than one separator; an empty list
                                                // returns an empty string.
                                                if (retstr.Length > splitChar.Length)
                                                                return retstr.Remove(retstr.Length - SplitChar.Length, SplitChar.Length);
                                                else
                                                                return retstr;
                                                }
                                #region Windows窗体设计器生成的代码

                                /// <summary>
                                /// Clean up any resources being used.
                                /// </summary>
                                protected override void Dispose(bool disposing)
                                                {
                                                // components owns the buttons built with it in
                                                // InitializeComponent and is disposed only on an
                                                // explicit Dispose.
                                                if (disposing && (components != null))
                                                                {
                                                                components.Dispose();
                                                                }
                                                base.Dispose(disposing);
                                                }

                                /// <summary>
                                /// 设计器支持所需的方法 - 不要修改
                                /// 使用代码编辑器修改此方法的内容。
                                /// </summary>
                                private void InitializeComponent()
                                                {
                                                this.components = new System.ComponentModel.Container();
                                                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCustomImport));
                                                this.label1 = new System.Windows.Forms.Label();
                                                this.tbSplitChar = new System.Windows.Forms.TextBox();
                                                this.label2 = new System.Windows.Forms.Label();
                                                this.listBoxIn = new System.Windows.Forms.ListBox();
                                                this.listBoxOut = new System.Windows.Forms.ListBox();
                                                this.textBoxExample = new System.Windows.Forms.TextBox();
                                                this.btnCancel = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
                                                this.btnOK = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
                                                this.label3 = new System.Windows.Forms.Label();
                                                this.label4 = new System.Windows.Forms.Label();
                                                this.label5 = new System.Windows.Forms.Label();
                                                this.label6 = new System.Windows.Forms.Label();
                                                this.btnAdd = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
                                                this.btnDelete = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
                                                this.btnList = new System.Windows.Forms.Button();
                                                this.contextMenu1 = new System.Windows.Forms.ContextMenu();
                                                this.menuItem1 = new System.Windows.Forms.MenuItem();
                                                this.menuItem2 = new System.Windows.Forms.MenuItem();
                                                this.menuItem3 = new System.Windows.Forms.MenuItem();
                                                this.menuItem4 = new System.Windows.Forms.MenuItem();
                                                this.buttonFileOpen = new QUADATIA.UI.Controls.ImageButton();
                                                this.buttonFileSave = new QUADATIA.UI.Controls.ImageButton();
                                                this.label7 = new System.Windows.Forms.Label();
                                                this.comboBoxDMS = new System.Windows.Forms.ComboBox();
                                                this.SuspendLayout();
                                                // 
                                                // label1
                                                // 
                                                resources.ApplyResources(this.label1, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(11480));
                                                this.label1.Location = new System.Drawing.Point(2, 4);
                                                this.label1.Size = new System.Drawing.Size(42, 18);
                                                this.label1.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(11496);
                                                // 
                                                // tbSplitChar
                                                // 
                                                resources.ApplyResources(this.tbSplitChar, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(11512));
                                                this.tbSplitChar.Location = new System.Drawing.Point(46, 2);
                                                this.tbSplitChar.Size = new System.Drawing.Size(50, 20);
                                                this.tbSplitChar.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(11538);
                                                this.tbSplitChar.TextChanged += new System.EventHandler(this.tbSplitChar_TextChanged);
                                                // 
                                                // label2
                                                // 
                                                resources.ApplyResources(this.label2, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(11564));
                                                this.label2.Location = new System.Drawing.Point(2, 48);
                                                this.label2.Size = new System.Drawing.Size(115, 18);
                                                this.label2.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(11580);
                                                // 
                                                // listBoxIn
                                                // 
                                                resources.ApplyResources(this.listBoxIn, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(11596));
                                                this.listBoxIn.Location = new System.Drawing.Point(2, 68);
                                                this.listBoxIn.Size = new System.Drawing.Size(115, 160);
                                                this.listBoxIn.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(11618);
                                                this.listBoxIn.SelectedIndexChanged += new System.EventHandler(this.listBoxIn_SelectedIndexChanged);
                                                // 
                                                // listBoxOut
                                                // 
                                                resources.ApplyResources(this.listBoxOut, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(11640));
                                                this.listBoxOut.Location = new System.Drawing.Point(121, 68);
                                                this.listBoxOut.Size = new System.Drawing.Size(117, 160);
                                                this.listBoxOut.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(11664);
                                                this.listBoxOut.SelectedIndexChanged += new System.EventHandler(this.listBoxOut_SelectedIndexChanged);
                                                // 
                                                // textBoxExample
                                                // 
                                                resources.ApplyResources(this.textBoxExample, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(11688));
                                                this.textBoxExample.Location = new System.Drawing.Point(46, 24);
                                                this.textBoxExample.Size = new System.Drawing.Size(192, 20);
                                                this.textBoxExample.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(11720);
                                                this.textBoxExample.ReadOnly = true;
                                                // 
                                                // btnCancel
                                                // 
                                                resources.ApplyResources(this.btnCancel, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(11752));
                                                this.btnCancel.Location = new System.Drawing.Point(61, 268);
                                                this.btnCancel.Size = new System.Drawing.Size(57, 24);
                                                this.btnCancel.AsSwitch = false;
                                                this.btnCancel.ButtonBackground = ((System.Drawing.Image)(resources.GetObject(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(11774))));
                                                this.btnCancel.ButtonBorder = true;
                                                this.btnCancel.ButtonBorderColor = System.Drawing.Color.White;
                                                this.btnCancel.ButtonBorderPressedColor = System.Drawing.Color.Black;
                                                this.btnCancel.ButtonBorderWidth = 1;
                                                this.btnCancel.ButtonPressedColor = System.Drawing.Color.LightBlue;
                                                this.btnCancel.ButtonTransparanceBackground = true;
                                                this.btnCancel.Checked = false;
                                                this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                                                this.btnCancel.FlatApperance = false;
                                                this.btnCancel.ForeColor = System.Drawing.Color.White;
                                                this.btnCancel.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(11830);
                                                this.btnCancel.Tag = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(11852);
                                                // 
                                                // btnOK
                                                // 
                                                resources.ApplyResources(this.btnOK, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(11878));
                                                this.btnOK.Location = new System.Drawing.Point(2, 268);
                                                this.btnOK.Size = new System.Drawing.Size(57, 24);
                                                this.btnOK.AsSwitch = false;
                                                this.btnOK.ButtonBackground = ((System.Drawing.Image)(resources.GetObject(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(11892))));
                                                this.btnOK.ButtonBorder = true;
                                                this.btnOK.ButtonBorderColor = System.Drawing.Color.White;
                                                this.btnOK.ButtonBorderPressedColor = System.Drawing.Color.Black;
                                                this.btnOK.ButtonBorderWidth = 1;
                                                this.btnOK.ButtonPressedColor = System.Drawing.Color.LightBlue;
                                                this.btnOK.ButtonTransparanceBackground = true;
                                                this.btnOK.Checked = false;
                                                this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
                                                this.btnOK.FlatApperance = false;
                                                this.btnOK.ForeColor = System.Drawing.Color.White;
                                                this.btnOK.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(11940);
                                                this.btnOK.Tag = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(11954);
                                                this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
                                                // 
                                                // label3
                                                // 
                                                resources.ApplyResources(this.label3, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(11980));
                                                this.label3.Location = new System.Drawing.Point(121, 48);
                                                this.label3.Size = new System.Drawing.Size(117, 18);
                                                this.label3.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(11996);
                                                // 
                                                // label4
                                                // 
                                                resources.ApplyResources(this.label4, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(12012));
                                                this.label4.Location = new System.Drawing.Point(121, 236);
                                                this.label4.Size = new System.Drawing.Size(57, 18);
                                                this.label4.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(12028);
                                                // 
                                                // label5
                                                // 
                                                resources.ApplyResources(this.label5, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(12044));
                                                this.label5.Location = new System.Drawing.Point(180, 236);
                                                this.label5.Size = new System.Drawing.Size(58, 18);
                                                this.label5.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(12060);
                                                // 
                                                // label6
                                                // 
                                                resources.ApplyResources(this.label6, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(12076));
                                                this.label6.Location = new System.Drawing.Point(2, 26);
                                                this.label6.Size = new System.Drawing.Size(42, 18);
                                                this.label6.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(12092);
                                                // 
                                                // btnAdd
                                                // 
                                                resources.ApplyResources(this.btnAdd, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(12108));
                                                this.btnAdd.Location = new System.Drawing.Point(2, 232);
                                                this.btnAdd.Size = new System.Drawing.Size(57, 24);
                                                this.btnAdd.AsSwitch = false;
                                                this.btnAdd.ButtonBackground = ((System.Drawing.Image)(resources.GetObject(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(12124))));
                                                this.btnAdd.ButtonBorder = true;
                                                this.btnAdd.ButtonBorderColor = System.Drawing.Color.Black;
                                                this.btnAdd.ButtonBorderPressedColor = System.Drawing.Color.Black;
                                                this.btnAdd.ButtonBorderWidth = 1;
                                                this.btnAdd.ButtonPressedColor = System.Drawing.Color.LightBlue;
                                                this.btnAdd.ButtonTransparanceBackground = false;
                                                this.btnAdd.Checked = false;
                                                this.btnAdd.DialogResult = System.Windows.Forms.DialogResult.None;
                                                this.btnAdd.FlatApperance = false;
                                                this.btnAdd.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(12174);
                                                this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
                                                // 
                                                // btnDelete
                                                // 
                                                resources.ApplyResources(this.btnDelete, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(12190));
                                                this.btnDelete.Location = new System.Drawing.Point(61, 232);
                                                this.btnDelete.Size = new System.Drawing.Size(57, 24);
                                                this.btnDelete.AsSwitch = false;
                                                this.btnDelete.ButtonBackground = ((System.Drawing.Image)(resources.GetObject(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(12212))));
                                                this.btnDelete.ButtonBorder = true;
                                                this.btnDelete.ButtonBorderColor = System.Drawing.Color.Black;
                                                this.btnDelete.ButtonBorderPressedColor = System.Drawing.Color.Black;
                                                this.btnDelete.ButtonBorderWidth = 1;
                                                this.btnDelete.ButtonPressedColor = System.Drawing.Color.LightBlue;
                                                this.btnDelete.ButtonTransparanceBackground = false;
                                                this.btnDelete.Checked = false;
                                                this.btnDelete.DialogResult = System.Windows.Forms.DialogResult.None;
                                                this.btnDelete.FlatApperance = false;
                                                this.btnDelete.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(12268);
                                                this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
                                                // 
                                                // btnList
                                                // 
                                                resources.ApplyResources(this.btnList, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(12290));
                                                this.btnList.Location = new System.Drawing.Point(98, 2);
                                                this.btnList.Size = new System.Drawing.Size(24, 20);
                                                this.btnList.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(12308);
                                                this.btnList.Click += new System.EventHandler(this.btnList_Click);
                                                // 
                                                // contextMenu1
                                                // 
                                                this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuItem2,
            this.menuItem3,
            this.menuItem4});
                                                // 
                                                // menuItem1
                                                // 
                                                resources.ApplyResources(this.menuItem1, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(12326));
                                                this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
                                                // 
                                                // menuItem2
                                                // 
                                                resources.ApplyResources(this.menuItem2, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(12348));
                                                this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
                                                // 
                                                // menuItem3
                                                // 
                                                resources.ApplyResources(this.menuItem3, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(12370));
                                                this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
                                                // 
                                                // menuItem4
                                                // 
                                                resources.ApplyResources(this.menuItem4, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(12392));
                                                this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
                                                // 
                                                // buttonFileOpen
                                                // 
                                                resources.ApplyResources(this.buttonFileOpen, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(12414));
                                                this.buttonFileOpen.Location = new System.Drawing.Point(120, 268);
                                                this.buttonFileOpen.Size = new System.Drawing.Size(57, 24);
                                                this.buttonFileOpen.BackColor = System.Drawing.Color.White;
                                                this.buttonFileOpen.BorderColor = System.Drawing.Color.Black;
                                                this.buttonFileOpen.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
                                                this.buttonFileOpen.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Normal;
                                                this.buttonFileOpen.ChangeCheckWhenClick = true;
                                                this.buttonFileOpen.Checked = false;
                                                this.buttonFileOpen.DrawFocusLine = true;
                                                this.buttonFileOpen.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Center;
                                                this.buttonFileOpen.ImageDisabled = ((System.Drawing.Bitmap)(resources.GetObject(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(12446))));
                                                this.buttonFileOpen.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(12506))));
                                                this.buttonFileOpen.ImageSize = new System.Drawing.Size(0, 0);
                                                this.buttonFileOpen.IsCheckButton = false;
                                                this.buttonFileOpen.MoveText = true;
                                                this.buttonFileOpen.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(12564);
                                                this.buttonFileOpen.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
                                                this.buttonFileOpen.Space = 2;
                                                this.buttonFileOpen.Tag = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(12596);
                                                this.buttonFileOpen.TransparenceImage = true;
                                                this.buttonFileOpen.Click += new System.EventHandler(this.buttonFileOpen_Click);
                                                // 
                                                // buttonFileSave
                                                // 
                                                resources.ApplyResources(this.buttonFileSave, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(12604));
                                                this.buttonFileSave.Location = new System.Drawing.Point(179, 268);
                                                this.buttonFileSave.Size = new System.Drawing.Size(57, 24);
                                                this.buttonFileSave.BackColor = System.Drawing.Color.White;
                                                this.buttonFileSave.BorderColor = System.Drawing.Color.Black;
                                                this.buttonFileSave.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
                                                this.buttonFileSave.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Normal;
                                                this.buttonFileSave.ChangeCheckWhenClick = true;
                                                this.buttonFileSave.Checked = false;
                                                this.buttonFileSave.DrawFocusLine = true;
                                                this.buttonFileSave.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Center;
                                                this.buttonFileSave.ImageDisabled = ((System.Drawing.Bitmap)(resources.GetObject(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(12636))));
                                                this.buttonFileSave.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(12696))));
                                                this.buttonFileSave.ImageSize = new System.Drawing.Size(0, 0);
                                                this.buttonFileSave.IsCheckButton = false;
                                                this.buttonFileSave.MoveText = true;
                                                this.buttonFileSave.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(12754);
                                                this.buttonFileSave.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
                                                this.buttonFileSave.Space = 2;
                                                this.buttonFileSave.Tag = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(12786);
                                                this.buttonFileSave.TransparenceImage = true;
                                                this.buttonFileSave.Click += new System.EventHandler(this.buttonFileSave_Click);
                                                // 
                                                // label7
                                                // 
                                                resources.ApplyResources(this.label7, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(12794));
                                                this.label7.Location = new System.Drawing.Point(124, 4);
                                                this.label7.Size = new System.Drawing.Size(40, 18);
                                                this.label7.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(12810);
                                                // 
                                                // comboBoxDMS
                                                // 
                                                resources.ApplyResources(this.comboBoxDMS, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(12826));
                                                this.comboBoxDMS.Location = new System.Drawing.Point(166, 2);
                                                this.comboBoxDMS.Size = new System.Drawing.Size(72, 20);
                                                this.comboBoxDMS.Items.AddRange(new object[] {
            AngleType.DMS,
            AngleType.dmm,
            AngleType.Degree,
            AngleType.Radian,
            AngleType.DD_MM_SS,
            AngleType.DDMMSS,
            AngleType.Second});
                                                this.comboBoxDMS.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(13130);
                                                // 
                                                // frmCustomImport
                                                // 
                                                this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
                                                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
                                                resources.ApplyResources(this, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(13156));
                                                this.ClientSize = new System.Drawing.Size(240, 320);
                                                this.ControlBox = false;
                                                this.Controls.Add(this.comboBoxDMS);
                                                this.Controls.Add(this.label7);
                                                this.Controls.Add(this.buttonFileOpen);
                                                this.Controls.Add(this.buttonFileSave);
                                                this.Controls.Add(this.btnList);
                                                this.Controls.Add(this.btnAdd);
                                                this.Controls.Add(this.btnDelete);
                                                this.Controls.Add(this.label5);
                                                this.Controls.Add(this.label6);
                                                this.Controls.Add(this.label4);
                                                this.Controls.Add(this.label3);
                                                this.Controls.Add(this.btnCancel);
                                                this.Controls.Add(this.btnOK);
                                                this.Controls.Add(this.textBoxExample);
                                                this.Controls.Add(this.listBoxOut);
                                                this.Controls.Add(this.listBoxIn);
                                                this.Controls.Add(this.label2);
                                                this.Controls.Add(this.tbSplitChar);
                                                this.Controls.Add(this.label1);
                                                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                                                this.MaximizeBox = false;
                                                this.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(13170);
                                                this.ResumeLayout(false);
                                }

                                #endregion
                                #endregion
                                }
}
