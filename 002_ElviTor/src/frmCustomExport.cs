/*
 * A dialog where the user picks which of the offered field names to export and in what order, plus
 * an angle format, a decimal precision and a separator. The chosen names are held in
 * listStrForOutPut, kept position for position in step with listBoxOut, and every change rebuilds
 * the read-only preview by joining them with the current separator. Initialize seeds the controls
 * from Document.EnvironmentSet and the incoming index list. OK, save and open write the combo
 * indexes and the separator index back to that shared environment. A format file holds the tag
 * string, a "##" line, three setting indexes, a count and one field index per line, and loading
 * rejects a file whose first line differs from the tag.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using QUADATIA.UI.Controls;
using QUADATIA.Data;

namespace ElviTor
{
    public class frmCustomExport : FormEx
    {
        #region 私有变量
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbSplitChar;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox listBoxIn;
        private System.Windows.Forms.ListBox listBoxOut;
        private System.Windows.Forms.TextBox textBoxExample;
        private QUADATIAButton btnCancel;
        private QUADATIAButton btnOK;
        private System.Windows.Forms.Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private QUADATIAButton btnAdd;
        private QUADATIAButton btnDelete;
        private Label label7;
        private ComboBox cbBoxPrecesion;
        private Button btnList;
        private ContextMenu contextMenu1;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private MenuItem menuItem3;
        private MenuItem menuItem4;
        private ImageButton buttonFileOpen;
        private ImageButton buttonFileSave;
        private ComboBox comboBoxDMS;
        private Label label8;                //存储用户希望输出的字符串
        /// <summary>
        /// Chosen field names in output order; btnDelete removes by the same position here and in
        /// listBoxOut, so the two must stay aligned.
        /// </summary>
        private List<string> listStrForOutPut = new List<string>();
        /// <summary>
        /// Separator read by GetExampleText; set by tbSplitChar_TextChanged or directly by menu
        /// items 3 and 4.
        /// </summary>
        private string splitChar = "\t";  //用户输入的间隔字符
        /// <summary>
        /// Numeric format string; cbBoxPrecesion_SelectedIndexChanged replaces it with "f" plus the
        /// selected index, so index 3 gives "f3", three decimals.
        /// </summary>
        private string precision = "F4";  //定浮点数输出位数
        /// <summary>
        /// Only assigned in btnOK_Click by casting the comboBoxDMS index, so the combo's item order
        /// must match the AngleType member order.
        /// </summary>
        private AngleType _agType = AngleType.DMS;

        /// <summary>
        /// Every field name the caller offers; saved files store positions into this list, so its
        /// order must be the same when a file is loaded again.
        /// </summary>
        private List<string> listInForShow = new List<string>();
        /// <summary>
        /// Written as the first line of a saved format file and compared with the first line on
        /// load.
        /// </summary>
        private string TagString = string.Empty;
        /// <summary>
        /// Positions into listInForShow preselected when the dialog opens; any outside the list are
        /// skipped.
        /// </summary>
        private List<int> OldIndexList = new List<int>();
        /// <summary>
        /// Active separator menu entry, 1 to 4; persisted to EnvironmentSet.SplitterIndex and to
        /// saved files.
        /// </summary>
        private byte CurrentSpliterIndex = 1;
        #endregion
        /// <summary>
        /// Stores the lists as given; the controls are filled later, in Initialize, once the form
        /// is set up.
        /// </summary>
        public frmCustomExport(List<string> ptList, List<int> indexList, string tagString)
        {
            this.InitializeComponent();
            this.listInForShow = ptList;
            this.TagString = tagString;
            OldIndexList = indexList;
        }
        #region 公有变量
        /// <summary>
        /// 存储用户希望顺序写入字符串，其中每个string代表一组数据的头标志
        /// </summary>
        public List<string> ListStrForOutPut
        {
            set { listStrForOutPut = value; }
            get { return listStrForOutPut; }
        }
        /// <summary>
        /// 用户输入的间隔符
        /// </summary>
        public string SplitChar
        {
            set { splitChar = value; }
            get { return splitChar; }
        }
        /// <summary>
        /// 输出格式
        /// </summary>
        public string Precision
        {
            set { precision = value; }
            get { return precision; }
        }
        /// <summary>
        /// 角度类型
        /// </summary>
        public AngleType AgType
        {
            get { return _agType; }
            set { _agType = value; }
        }
        #endregion

        #region 公有函数
        public DialogResult ShowDialog(Control boss)
        {
            Boss = boss;
            return ShowDialog();
        }
        #endregion


        #region 私有函数
        /// <summary>
        /// Setting cbBoxPrecesion.SelectedIndex fires its handler, so Precision follows the stored
        /// index; comboBoxDMS has no handler, so _agType keeps its default until OK.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            for (int i = 0; i < listInForShow.Count; i++)
            {
                listBoxIn.Items.Add(listInForShow[i]);
            }
            cbBoxPrecesion.SelectedIndex = Document.EnvironmentSet.PrecisionIndex;
            comboBoxDMS.SelectedIndex = Document.EnvironmentSet.BLFormatIndex;
            MenuItem item = new MenuItem();
            // The stored index is replayed through the matching menu handler with a temporary
            // MenuItem carrying the text to show, so tbSplitChar, SplitChar and
            // CurrentSpliterIndex change together; an index outside 1–4 keeps the defaults of tab
            // and 1.
            switch (Document.EnvironmentSet.SplitterIndex)
            {
                case 1:
                    item.Text = "\t";
                    this.menuItem1_Click(item, new EventArgs());
                    break;
                case 2:
                    item.Text = " ";
                    this.menuItem2_Click(item, new EventArgs());
                    break;
                case 3:
                    item.Text = ",";
                    this.menuItem3_Click(item, new EventArgs());
                    break;
                case 4:
                    item.Text = "Tab";
                    this.menuItem4_Click(item, new EventArgs());
                    break;
                default:
                    break;
            }

            // Appends to both the list and listBoxOut so they stay aligned.
            foreach (int index in OldIndexList)
            {
                if (index >= 0 && index < this.listInForShow.Count)
                {
                    this.listStrForOutPut.Add(this.listInForShow[index]);
                    this.listBoxOut.Items.Add(this.listInForShow[index]);
                }
            }
            this.textBoxExample.Text = GetExampleText();
        }
        /// <summary>
        /// btnOK has DialogResult None, so on empty separator text or no chosen field the message
        /// shows and the dialog stays open; setting DialogResult at the end closes it.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.tbSplitChar.Text.Length == 0 || ListStrForOutPut.Count == 0)
            {
                MessageBox.Show(Properties.Resources.Msg_InvalidInput);
                return;
            }
            Document.EnvironmentSet.BLFormatIndex = comboBoxDMS.SelectedIndex;
            Document.EnvironmentSet.PrecisionIndex = cbBoxPrecesion.SelectedIndex;
            Document.EnvironmentSet.SplitterIndex = CurrentSpliterIndex;
            _agType = (AngleType)comboBoxDMS.SelectedIndex;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// No duplicate check, so the same name can be added more than once.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            this.listBoxOut.Items.Add(this.listBoxIn.Items[this.listBoxIn.SelectedIndex]);
            this.ListStrForOutPut.Add(this.listBoxIn.SelectedItem.ToString());
            this.textBoxExample.Text = GetExampleText();
        }
        private void btnDelete_Click(object sender, EventArgs e)
        {
            int index = this.listBoxOut.SelectedIndex;
            // Must run before the list box removal, which changes SelectedIndex.
            this.ListStrForOutPut.RemoveAt(this.listBoxOut.SelectedIndex);
            this.listBoxOut.Items.RemoveAt(this.listBoxOut.SelectedIndex);
            // Reselects the same position, or the previous one when the last item went: deleting
            // the third of A, B, C leaves two items, so index 1 (B) is selected; an emptied list
            // keeps no selection.
            if (listBoxOut.Items.Count > index)
            {
                listBoxOut.SelectedIndex = index;
            }
            else if (index > 0)
            {
                listBoxOut.SelectedIndex = index - 1;
            }

            this.textBoxExample.Text = GetExampleText();
        }
        private void listBoxIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Add is only usable while an input item is selected.
            this.btnAdd.Enabled = this.listBoxIn.SelectedIndex > -1;
        }
        private void listBoxOut_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.btnDelete.Enabled = this.listBoxOut.SelectedIndex > -1;
        }
        private void cbBoxPrecesion_SelectedIndexChanged(object sender, EventArgs e)
        {
            Precision = "f" + this.cbBoxPrecesion.SelectedIndex.ToString();
        }

        private void btnList_Click(object sender, EventArgs e)
        {
            // Opens the separator menu just below the separator text box.
            this.contextMenu1.Show(this, new Point(tbSplitChar.Left, tbSplitChar.Top + tbSplitChar.Height));
        }

        private void buttonFileSave_Click(object sender, EventArgs e)
        {
            FileDialogResult result = new FileDialogResult();
            // Saving also writes the current combo and separator indexes into the shared
            // environment, the same as OK does.
            DialogResult dr = Document.SelectFile(this, false, "Format Files (*.fmt)|*.fmt|", Properties.Resources.Txt_SaveCostomExport, ref result);
            if (dr != DialogResult.OK)
            {
                return;
            }
            Document.EnvironmentSet.BLFormatIndex = comboBoxDMS.SelectedIndex;
            Document.EnvironmentSet.PrecisionIndex = cbBoxPrecesion.SelectedIndex;
            Document.EnvironmentSet.SplitterIndex = CurrentSpliterIndex;

            // File.CreateText replaces any existing file at that path.
            StreamWriter stream = File.CreateText(result.SelectedFileFullPath);

            stream.WriteLine(TagString);
            stream.WriteLine("##");

            stream.WriteLine(comboBoxDMS.SelectedIndex.ToString());
            stream.WriteLine(cbBoxPrecesion.SelectedIndex.ToString());
            stream.WriteLine(CurrentSpliterIndex.ToString());
            stream.WriteLine(listStrForOutPut.Count.ToString());

            for (int i = 0; i < listStrForOutPut.Count; i++)
            {
                // IndexOf gives the first match, so a duplicated name is stored with the position
                // of its first occurrence.
                stream.WriteLine(listInForShow.IndexOf(listStrForOutPut[i]).ToString());
            }

            stream.Close();
            MessageBox.Show(Properties.Resources.Msg_WriteFileSucceed);
        }

        private void buttonFileOpen_Click(object sender, EventArgs e)
        {
            FileDialogResult result = new FileDialogResult();
            DialogResult dr = Document.SelectFile(this, true, "Format Files (*.fmt)|*.fmt|", Properties.Resources.Txt_OpenCostomExport, ref result);
            if (dr != DialogResult.OK)
            {
                return;
            }
            StreamReader stream = File.OpenText(result.SelectedFileFullPath);
            if (stream.ReadLine() != TagString)
            {
                stream.Close();
                MessageBox.Show(Properties.Resources.Msg_WrongType);
                return;
            }

            // Skips the "##" line.
            stream.ReadLine();

            string bl = stream.ReadLine();
            string pre = stream.ReadLine();
            string splitter = stream.ReadLine();
            // The count line is read to move past it; the loop below reads index lines until Peek
            // reports no more data.
            string count = stream.ReadLine();
            int index = 0;
            listStrForOutPut.Clear();
            while (stream.Peek() > 0)
            {
                // int.Parse throws on a line that is not a number; indexes outside listInForShow
                // are dropped.
                index = int.Parse(stream.ReadLine());
                if (index >= 0 && index < listInForShow.Count)
                {
                    listStrForOutPut.Add(listInForShow[index]);
                }
            }
            stream.Close();

            // Setting the precision index fires its handler, which updates Precision.
            this.cbBoxPrecesion.SelectedIndex = byte.Parse(pre);
            this.comboBoxDMS.SelectedIndex = byte.Parse(bl);
            MenuItem item = new MenuItem();
            // Same replay as in Initialize, keyed by the text saved in the file.
            switch (splitter)
            {
                case "1":
                    item.Text = "\t";
                    this.menuItem1_Click(item, new EventArgs());
                    break;
                case "2":
                    item.Text = " ";
                    this.menuItem2_Click(item, new EventArgs());
                    break;
                case "3":
                    item.Text = ",";
                    this.menuItem3_Click(item, new EventArgs());
                    break;
                case "4":
                    item.Text = "Tab";
                    menuItem4_Click(item, new EventArgs());
                    break;
                default:
                    break;
            }
            Document.EnvironmentSet.BLFormatIndex = comboBoxDMS.SelectedIndex;
            Document.EnvironmentSet.PrecisionIndex = cbBoxPrecesion.SelectedIndex;
            // The raw value from the file is stored, even one outside 1–4 that matched no menu
            // entry.
            Document.EnvironmentSet.SplitterIndex = int.Parse(splitter);
            
            // Rebuilt from the loaded list so the list box and listStrForOutPut stay aligned.
            this.listBoxOut.Items.Clear();
            foreach (string item1 in listStrForOutPut)
			{
                this.listBoxOut.Items.Add(item1);
			}

            this.textBoxExample.Text = GetExampleText();
        }
        /// <summary>
        /// Typed text becomes the separator as is; CurrentSpliterIndex keeps the last menu choice.
        /// </summary>
        private void tbSplitChar_TextChanged(object sender, EventArgs e)
        {
            this.SplitChar = this.tbSplitChar.Text;
            this.textBoxExample.Text = GetExampleText();
        }
        /// <summary>
        /// Items 1 and 2 depend on TextChanged: setting the text runs tbSplitChar_TextChanged,
        /// which updates SplitChar and the preview.
        /// </summary>
        private void menuItem1_Click(object sender, EventArgs e)
        {
            tbSplitChar.Text = (sender as MenuItem).Text;
            CurrentSpliterIndex = 1;
        }
        private void menuItem2_Click(object sender, EventArgs e)
        {
            tbSplitChar.Text = (sender as MenuItem).Text;
            CurrentSpliterIndex = 2;
        }
        /// <summary>
        /// Items 3 and 4 detach TextChanged while setting the display text, so the shown label does
        /// not become the separator; SplitChar is set directly instead, e.g. "Tab" is shown but a
        /// tab character is used.
        /// </summary>
        private void menuItem3_Click(object sender, EventArgs e)
        {
            tbSplitChar.TextChanged -= tbSplitChar_TextChanged;
            tbSplitChar.Text = (sender as MenuItem).Text;
            tbSplitChar.TextChanged += tbSplitChar_TextChanged;
            this.SplitChar = ",";
            this.textBoxExample.Text = GetExampleText();
            CurrentSpliterIndex = 3;
        }
        private void menuItem4_Click(object sender, EventArgs e)
        {
            tbSplitChar.TextChanged -= tbSplitChar_TextChanged;
            tbSplitChar.Text = (sender as MenuItem).Text;
            tbSplitChar.TextChanged += tbSplitChar_TextChanged;
            this.SplitChar = "\t";
            this.textBoxExample.Text = GetExampleText();
            CurrentSpliterIndex = 4;
        }
        /// <summary>
        /// Appends the separator after every name, then trims the trailing one: ["X","Y"] with ","
        /// builds "X,Y," (length 4 &gt; 1) and returns "X,Y"; an empty list returns an empty
        /// string.
        /// </summary>
        private string GetExampleText()
        {
            string result = string.Empty;
            for (int i = 0; i < ListStrForOutPut.Count; i++)
            {
                result += ListStrForOutPut[i] + SplitChar;
            }
            if (result.Length > splitChar.Length)
            {
                return result.Remove(result.Length - SplitChar.Length, SplitChar.Length);
            }
            else
            {
                return result;
            }
        }
        #endregion

        #region UI
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer-created components before the base form's own disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the controls and wires the handlers; btnCancel closes with Cancel directly, while
        /// btnOK leaves the result to btnOK_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCustomExport));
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
            this.label7 = new System.Windows.Forms.Label();
            this.cbBoxPrecesion = new System.Windows.Forms.ComboBox();
            this.btnList = new System.Windows.Forms.Button();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.buttonFileOpen = new QUADATIA.UI.Controls.ImageButton();
            this.buttonFileSave = new QUADATIA.UI.Controls.ImageButton();
            this.comboBoxDMS = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tbSplitChar
            // 
            resources.ApplyResources(this.tbSplitChar, "tbSplitChar");
            this.tbSplitChar.Name = "tbSplitChar";
            this.tbSplitChar.TextChanged += new System.EventHandler(this.tbSplitChar_TextChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // listBoxIn
            // 
            resources.ApplyResources(this.listBoxIn, "listBoxIn");
            this.listBoxIn.Name = "listBoxIn";
            this.listBoxIn.SelectedIndexChanged += new System.EventHandler(this.listBoxIn_SelectedIndexChanged);
            // 
            // listBoxOut
            // 
            resources.ApplyResources(this.listBoxOut, "listBoxOut");
            this.listBoxOut.Name = "listBoxOut";
            this.listBoxOut.SelectedIndexChanged += new System.EventHandler(this.listBoxOut_SelectedIndexChanged);
            // 
            // textBoxExample
            // 
            resources.ApplyResources(this.textBoxExample, "textBoxExample");
            this.textBoxExample.Name = "textBoxExample";
            this.textBoxExample.ReadOnly = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.AsSwitch = false;
            this.btnCancel.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btnCancel.ButtonBackground")));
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
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Tag = "";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.AsSwitch = false;
            this.btnOK.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btnOK.ButtonBackground")));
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
            this.btnOK.Name = "btnOK";
            this.btnOK.Tag = "";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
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
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.AsSwitch = false;
            this.btnAdd.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btnAdd.ButtonBackground")));
            this.btnAdd.ButtonBorder = true;
            this.btnAdd.ButtonBorderColor = System.Drawing.Color.Black;
            this.btnAdd.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnAdd.ButtonBorderWidth = 1;
            this.btnAdd.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnAdd.ButtonTransparanceBackground = false;
            this.btnAdd.Checked = false;
            this.btnAdd.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAdd.FlatApperance = false;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.AsSwitch = false;
            this.btnDelete.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btnDelete.ButtonBackground")));
            this.btnDelete.ButtonBorder = true;
            this.btnDelete.ButtonBorderColor = System.Drawing.Color.Black;
            this.btnDelete.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnDelete.ButtonBorderWidth = 1;
            this.btnDelete.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnDelete.ButtonTransparanceBackground = false;
            this.btnDelete.Checked = false;
            this.btnDelete.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDelete.FlatApperance = false;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // cbBoxPrecesion
            // 
            resources.ApplyResources(this.cbBoxPrecesion, "cbBoxPrecesion");
            this.cbBoxPrecesion.Items.Add(resources.GetString("cbBoxPrecesion.Items"));
            this.cbBoxPrecesion.Items.Add(resources.GetString("cbBoxPrecesion.Items1"));
            this.cbBoxPrecesion.Items.Add(resources.GetString("cbBoxPrecesion.Items2"));
            this.cbBoxPrecesion.Items.Add(resources.GetString("cbBoxPrecesion.Items3"));
            this.cbBoxPrecesion.Items.Add(resources.GetString("cbBoxPrecesion.Items4"));
            this.cbBoxPrecesion.Items.Add(resources.GetString("cbBoxPrecesion.Items5"));
            this.cbBoxPrecesion.Items.Add(resources.GetString("cbBoxPrecesion.Items6"));
            this.cbBoxPrecesion.Items.Add(resources.GetString("cbBoxPrecesion.Items7"));
            this.cbBoxPrecesion.Items.Add(resources.GetString("cbBoxPrecesion.Items8"));
            this.cbBoxPrecesion.Items.Add(resources.GetString("cbBoxPrecesion.Items9"));
            this.cbBoxPrecesion.Name = "cbBoxPrecesion";
            this.cbBoxPrecesion.SelectedIndexChanged += new System.EventHandler(this.cbBoxPrecesion_SelectedIndexChanged);
            // 
            // btnList
            // 
            resources.ApplyResources(this.btnList, "btnList");
            this.btnList.Name = "btnList";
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
            resources.ApplyResources(this.menuItem1, "menuItem1");
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            resources.ApplyResources(this.menuItem2, "menuItem2");
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // menuItem3
            // 
            resources.ApplyResources(this.menuItem3, "menuItem3");
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            // 
            // menuItem4
            // 
            resources.ApplyResources(this.menuItem4, "menuItem4");
            this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
            // 
            // buttonFileOpen
            // 
            resources.ApplyResources(this.buttonFileOpen, "buttonFileOpen");
            this.buttonFileOpen.BackColor = System.Drawing.Color.White;
            this.buttonFileOpen.BorderColor = System.Drawing.Color.Black;
            this.buttonFileOpen.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.buttonFileOpen.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Flat;
            this.buttonFileOpen.ChangeCheckWhenClick = true;
            this.buttonFileOpen.Checked = false;
            this.buttonFileOpen.DrawFocusLine = true;
            this.buttonFileOpen.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.TopCenter;
            this.buttonFileOpen.ImageDisabled = ((System.Drawing.Bitmap)(resources.GetObject("buttonFileOpen.ImageDisabled")));
            this.buttonFileOpen.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("buttonFileOpen.ImageEnabled")));
            this.buttonFileOpen.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonFileOpen.IsCheckButton = false;
            this.buttonFileOpen.MoveText = true;
            this.buttonFileOpen.Name = "buttonFileOpen";
            this.buttonFileOpen.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.buttonFileOpen.Space = 2;
            this.buttonFileOpen.Tag = "";
            this.buttonFileOpen.TransparenceImage = true;
            this.buttonFileOpen.Click += new System.EventHandler(this.buttonFileOpen_Click);
            // 
            // buttonFileSave
            // 
            resources.ApplyResources(this.buttonFileSave, "buttonFileSave");
            this.buttonFileSave.BackColor = System.Drawing.Color.White;
            this.buttonFileSave.BorderColor = System.Drawing.Color.Black;
            this.buttonFileSave.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.buttonFileSave.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Flat;
            this.buttonFileSave.ChangeCheckWhenClick = true;
            this.buttonFileSave.Checked = false;
            this.buttonFileSave.DrawFocusLine = true;
            this.buttonFileSave.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.TopCenter;
            this.buttonFileSave.ImageDisabled = ((System.Drawing.Bitmap)(resources.GetObject("buttonFileSave.ImageDisabled")));
            this.buttonFileSave.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("buttonFileSave.ImageEnabled")));
            this.buttonFileSave.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonFileSave.IsCheckButton = false;
            this.buttonFileSave.MoveText = true;
            this.buttonFileSave.Name = "buttonFileSave";
            this.buttonFileSave.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.buttonFileSave.Space = 2;
            this.buttonFileSave.Tag = "";
            this.buttonFileSave.TransparenceImage = true;
            this.buttonFileSave.Click += new System.EventHandler(this.buttonFileSave_Click);
            // 
            // comboBoxDMS
            // 
            resources.ApplyResources(this.comboBoxDMS, "comboBoxDMS");
            this.comboBoxDMS.Items.Add(resources.GetString("comboBoxDMS.Items"));
            this.comboBoxDMS.Items.Add(resources.GetString("comboBoxDMS.Items1"));
            this.comboBoxDMS.Items.Add(resources.GetString("comboBoxDMS.Items2"));
            this.comboBoxDMS.Items.Add(resources.GetString("comboBoxDMS.Items3"));
            this.comboBoxDMS.Items.Add(resources.GetString("comboBoxDMS.Items4"));
            this.comboBoxDMS.Items.Add(resources.GetString("comboBoxDMS.Items5"));
            this.comboBoxDMS.Items.Add(resources.GetString("comboBoxDMS.Items6"));
            this.comboBoxDMS.Name = "comboBoxDMS";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // frmCustomExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.comboBoxDMS);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.buttonFileOpen);
            this.Controls.Add(this.buttonFileSave);
            this.Controls.Add(this.btnList);
            this.Controls.Add(this.cbBoxPrecesion);
            this.Controls.Add(this.label7);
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
            this.Name = "frmCustomExport";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
