/*
 * A modal picker that hands a caller one known point, taken either from one of four project point
 * lists or from a store, control or stake file the user opens. One lazily created instance is
 * reused, and callers can set the starting list, lock it, or choose plane or geodetic display
 * before calling ShowDialog, then read ReturnPt after OK. Choosing a list fills the paged name box
 * with the named points, selects the first one and sets ReturnPt. Picking a name runs DataChange,
 * which maps the name position back through ToListIndex. UpdataUI then writes ReturnPt into the
 * three coordinate boxes, and _isInit decides whether there is anything to show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATIA.Data;
using QUADATIA.UI.Controls;
using QUADATIA.UI;

namespace ElviTor
{
    /// <summary>
    /// 从已有点集中选择已知点。
    /// </summary>
    /// <remarks>增加从文件中获取点位信息的功能。</remarks>

    public class frmPointFromList : FormEx
    {
        #region 窗口静态变量

        /// <summary>
        /// The same object, with its loaded file collections and last ReturnPt, is handed out on
        /// every Instance access once it has been built.
        /// </summary>
        private static frmPointFromList s_Instance;

        /// <summary>
        /// 获取窗口的实例
        /// </summary>
        public static frmPointFromList Instance
        {
            get
            {
                // The object is created on first access only; the constructor is private, so this
                // getter is the only way to obtain the form.
                if (s_Instance == null)
                    s_Instance = new frmPointFromList();

                return s_Instance;
            }
        }

        #endregion

        /// <summary>
        /// 是否为经纬度显示方式
        /// </summary>
        public bool IsShowBLH
        {
            // This property is write-only. Both radio buttons sit directly on the form, so
            // checking one clears the other. A real change raises rbxyh's CheckedChanged, which
            // refills the boxes in the new format.
            set
            {
                if (value)
                {
                    rbBLH.Checked = true;

                }
                else
                {
                    rbxyh.Checked = true;
                }
            }
        }

        /// <summary>
        /// The point handed back to the caller. It is set whenever a list, file or name is chosen,
        /// and UpdataUI and the radio handler read it for display.
        /// </summary>
        private HDPoint _returnPt;

        /// <summary>
        /// 输出已知点
        /// </summary>
        public HDPoint ReturnPt
        {
            get { return _returnPt; }
            set { _returnPt = value; }
        }

        /// <summary>
        /// 是否从文件中获取
        /// </summary>
        public bool IsFromFile
        {
            get { return _isFromFile; }
            set { _isFromFile = value; }
        }

        /// <summary>
        /// True while the name list shows points from a loaded file rather than the project;
        /// DataChange uses it to choose its source.
        /// </summary>
        private bool _isFromFile = false;

        /// <summary>
        /// 固定点集的选择类型
        /// </summary>
        public int PointListSelectIndex
        {
            // Clamps the value into 0..Count-1, so with four list items 7 becomes 3 and -2 becomes
            // 0. It then selects that list and disables the combo so the user cannot switch lists.
            // It does nothing while the combo has no items.
            set
            {
                if (comboxPointList.Items.Count == 0) return;
                if (value >= comboxPointList.Items.Count)
                {
                    value = comboxPointList.Items.Count - 1;
                }
                else if (value < 0)
                {
                    value = 0;
                }


                comboxPointList.SelectedIndex = value;
                comboxPointList.Enabled = false;
            }
        }


        
        /// <summary>
        /// Only recorded here; Initialize is what applies it to the list combo.
        /// </summary>
        private int __DefatultListSelectIndex = 0;
        /// <summary>
        /// 点集默认选中项
        /// </summary>
        public int DefatultListSelectIndex
        {
            get
            {
                return __DefatultListSelectIndex;
            }
            // Clamped the same way as PointListSelectIndex, but it only records the index and
            // re-enables the list combo; the selection itself waits for Initialize.
            set
            {
                if (comboxPointList.Items.Count == 0) return;
                if (value >= comboxPointList.Items.Count)
                {
                    value = comboxPointList.Items.Count - 1;
                }
                else if (value < 0)
                {
                    value = 0;
                }


                __DefatultListSelectIndex= value;
                comboxPointList.Enabled = true;
            }

        }
        /// <summary>
        /// A Control argument binds to this overload rather than Form.ShowDialog(IWin32Window),
        /// because Control is the more specific type. The owner goes into Boss, and the
        /// parameterless ShowDialog opens the form.
        /// </summary>
        public DialogResult ShowDialog(Control boss)
        {
            this.Boss = boss;
            return ShowDialog();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        private frmPointFromList()
        {
            // The constructor is private so that Instance is the only place an object is made.
            InitializeComponent();
            KeepWhenClosing = true;

        }

        /// <summary>
        /// Resets the form for a new use. It leaves file mode, re-enables the list combo (undoing
        /// any lock from PointListSelectIndex or a file load), applies the default list, and sets
        /// the coordinate labels.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            // DataChange runs whenever the paged name box reports a new choice.
            comboxPointName.EgetData += DataChange;
            comboxPointList.Enabled = true;
            IsFromFile = false;
            comboxPointList.SelectedIndex = DefatultListSelectIndex;
            // The handler is called directly because assigning an index equal to the current one
            // raises no SelectedIndexChanged. The name list and ReturnPt must still be rebuilt
            // from the project now that IsFromFile is false.
            comboBoxPointList_SelectedIndexChanged(comboxPointList, new EventArgs());
            InitiaNEZ();

        }

        #region 事件

        /// <summary>
        /// True when the current name list was filled from a non-empty source; when false, UpdataUI
        /// writes zeros instead of reading ReturnPt.
        /// </summary>
        private bool _isInit;

        /// <summary>
        /// 0 until a file is loaded, then the list index plus one: 1 store, 2 control, 3 stake,
        /// matching the cases in DataChange.
        /// </summary>
        private int _fileOpenType = 0;
         
        /// <summary>
        /// Hold the points read from the last opened file; all three are cleared before each load,
        /// so at most one of them has content.
        /// </summary>
        private StorePointCollection _listFileStorePoint=new StorePointCollection();
        private ControlPointCollection _listFileControlPoint = new ControlPointCollection();
        private StakePointCollection _listFileStakePoint = new StakePointCollection();

        private void comboBoxPointList_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = comboxPointList.SelectedIndex;
            // Lists 0 to 2 have a file filter in buttonOpenPointList_Click; list 3 has none, so
            // the open button is disabled for it.
            if (index < 3)
            {
                buttonOpenPointList.Enabled = true;
            }
            else if (index == 3)
            {
                buttonOpenPointList.Enabled = false;
            }

            List<string> pointNameList;
            switch (index)
            {
	            // Every case follows the same pattern for its project list. Names come only from
	            // points with a PointName, so name positions can differ from list positions, and
	            // DataChange corrects for this through ToListIndex.
	            case 0:
                    if (Document.ProjectData.ListStore.Count > 0)
                    {
                        comboxPointName.GetItems().Clear();
                        pointNameList = new List<string>();
                        for(var i=0;i<Document.ProjectData.ListStore.Count;i++)
                        {
                            if (Document.ProjectData.ListStore[i].PointName != null)
                            {
                                pointNameList.Add(Document.ProjectData.ListStore[i].PointName);
                            }
                        
                        }
                        comboxPointName.SetItems(pointNameList);
                        if(pointNameList.Count>0)
                        {
                            comboxPointName.SelectedIndex = 0;
                            // ReturnPt starts as element 0 of the list, shown alongside the first
                            // name.
                            ReturnPt = Document.ProjectData.ListStore[0];
                            buttonOK.Enabled = true;
                        }
                        _isInit = true;
                    }
                    else
                    {
                        // An empty list leaves nothing to return, so OK is disabled and _isInit is
                        // cleared, which makes UpdataUI show zeros.
                        comboxPointName.ClearItem();
                        buttonOK.Enabled = false;
                        _isInit = false;
                    }
                    break;

	            case 1:
		            if(Document.ProjectData.ListControl.Count>0)
                    {
                        comboxPointName.GetItems().Clear();

                        
                        pointNameList = new List<string>();
                        for (var i = 0; i < Document.ProjectData.ListControl.Count; i++)
                        {
                            if (Document.ProjectData.ListControl[i].PointName != null)
                            {
                                pointNameList.Add(Document.ProjectData.ListControl[i].PointName);
                            }

                        }
                        comboxPointName.SetItems(pointNameList);
                        if (pointNameList.Count > 0)
                        {
                            comboxPointName.SelectedIndex = 0;
                            ReturnPt = Document.ProjectData.ListControl[0];
                            buttonOK.Enabled = true;
                        }
                        _isInit = true;
                    }
                    else
                    {
                        comboxPointName.ClearItem();
                        buttonOK.Enabled = false;
                        _isInit = false;
                    }
                    break;
                case 2:
                    if (Document.ProjectData.ListStake.Count > 0)
                    {
                        comboxPointName.GetItems().Clear();
                        pointNameList = new List<string>();
                        for (var i = 0; i < Document.ProjectData.ListStake.Count; i++)
                        {
                            if (Document.ProjectData.ListStake[i].PointName!= null)
                            {
                                pointNameList.Add(Document.ProjectData.ListStake[i].PointName);
                            }

                        }
                        comboxPointName.SetItems(pointNameList);
                        if (pointNameList.Count > 0)
                        {
                            comboxPointName.SelectedIndex = 0;
                            ReturnPt = Document.ProjectData.ListStake[0];
                            buttonOK.Enabled = true;
                        }
                        _isInit = true;
                    }
                    else
                    {
                        comboxPointName.ClearItem();
                        buttonOK.Enabled = false;
                        _isInit = false;
                    }
                    break;
                case 3:
                    if (Document.ProjectData.ListCrossSection.Count > 0)
                    {
                        comboxPointName.GetItems().Clear();
                        pointNameList = new List<string>();
                        for (var i = 0; i < Document.ProjectData.ListCrossSection.Count; i++)
                        {
                            if (Document.ProjectData.ListCrossSection[i].PointName != null)
                            {
                                pointNameList.Add(Document.ProjectData.ListCrossSection[i].PointName);
                            }

                        }
                        comboxPointName.SetItems(pointNameList);
                        if (pointNameList.Count > 0)
                        {
                            comboxPointName.SelectedIndex = 0;
                            ReturnPt = Document.ProjectData.ListCrossSection[0];
                            buttonOK.Enabled = true;
                        }
                        _isInit = true;
                    }
                    else
                    {
                        comboxPointName.ClearItem();
                        buttonOK.Enabled = false;
                        _isInit = false;
                    }
                    break;

            }
            UpdataUI();
            // When the name drop-down is open, Expend is cleared and the box's list button handler
            // is run again, so the open drop-down is driven with the names just set.
            if (comboxPointName.Expend)
            {
                comboxPointName.Expend = false;
                comboxPointName.buttonList_Click(sender, e);

            }

        }

        private void DataChange()
        {
            // The picked name's position is mapped to its point in the active source list, which
            // also holds the nameless points the name list leaves out.
            int index = comboxPointName.SelectedIndex;


            // File points go through Clone, while project points are taken straight from the list
            // indexer.
            if (IsFromFile)
            {
                switch (_fileOpenType)
                {
                    case 1:
                        ReturnPt = (HDPoint)_listFileStorePoint[ToListIndex(_listFileStorePoint, index)].Clone();
                        break;
                    case 2:
                        ReturnPt = (HDPoint)_listFileControlPoint[ToListIndex(_listFileControlPoint, index)].Clone();
                        break;
                    case 3:
                        ReturnPt = (HDPoint)_listFileStakePoint[ToListIndex(_listFileStakePoint, index)].Clone();
                        break;
                }

            }
            else
            {

                // In project mode, the source list is the one currently chosen in the list combo.
                int pointlistIndex = comboxPointList.SelectedIndex;
                switch (pointlistIndex)
                {
                    case 0:
                        ReturnPt = Document.ProjectData.ListStore[ToListIndex(Document.ProjectData.ListStore, index)];
                        break;
                    case 1:
                        ReturnPt = Document.ProjectData.ListControl[ToListIndex(Document.ProjectData.ListControl, index)];
                        break;
                    case 2:
                        ReturnPt = Document.ProjectData.ListStake[ToListIndex(Document.ProjectData.ListStake, index)];
                        break;
                    case 3:
                        ReturnPt = Document.ProjectData.ListCrossSection[ToListIndex(Document.ProjectData.ListCrossSection, index)];
                        break;
                }


              
            }

            // Refreshes the coordinate boxes for the newly chosen point in the current display
            // mode.
            UpdataUI();


        }

        /// <summary>
        /// Maps a position in the name list to the point list position, skipping points without a name.
        /// </summary>
        private static int ToListIndex<T>(HDPointCollection<T> list, int nameIndex) where T : HDPoint
        {
            // Only named points count down nameIndex, because the null check short-circuits the
            // decrement. For example, with names [A, null, B] and nameIndex 1: A moves nameIndex
            // to 0, the null entry is skipped, and B matches, so the result is 2.
            for (var i = 0; i < list.Count; i++)
            {
                if (list[i].PointName != null && nameIndex-- == 0) return i;
            }
            // Returns -1 when nameIndex is negative or there are fewer than nameIndex+1 named
            // points.
            return -1;
        }

        /// <summary>
        /// 显示类型（用于本地转换成经纬度）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButtonStyle_CheckedChanged(object sender, EventArgs e)
        {
            // This is wired only to rbxyh, but a radio button raises CheckedChanged both when it
            // becomes checked and when it is cleared, so it runs on every switch between the two
            // modes.
            if (rbxyh.Checked)
            {
                textBoxB.InputType = InputType.Double;
                textBoxL.InputType = InputType.Double;
                // The boxes are filled only when the name list has entries; otherwise only their
                // input format changes.
                if (comboxPointName.GetItems().Count > 0)
                {
                    textBoxB.data = ReturnPt.Xyh.x;
                    textBoxL.data = ReturnPt.Xyh.y;
                    textBoxH.data = ReturnPt.Xyh.h;
                }
            }
            else
            {
                // In geodetic mode, B uses a two-digit degree format and L a three-digit one,
                // according to their InputType values.
                textBoxB.InputType = InputType.DD_MM_SS_SSSSS;
                textBoxL.InputType = InputType.DDD_MM_SS_SSSSS;
                if (comboxPointName.GetItems().Count > 0)
                {
                    // The geodetic source depends on the list type. Store points supply Blh84,
                    // control points supply Blh, and stake and cross-section points are converted
                    // from their plane coordinates.
                    int pointlistIndex = comboxPointList.SelectedIndex;
                    switch (pointlistIndex)
                    {
                        case 0:
                            textBoxB.data = (ReturnPt as StorePoint).Blh84.B;
                            textBoxL.data = (ReturnPt as StorePoint).Blh84.L;
                            textBoxH.data = (ReturnPt as StorePoint).Blh84.H;
                            break;
                        case 1:
                            textBoxB.data = (ReturnPt as ControlPoint).Blh.B;
                            textBoxL.data = (ReturnPt as ControlPoint).Blh.L;
                            textBoxH.data = (ReturnPt as ControlPoint).Blh.H;
                            break;

                        case 2:
                        case 3:
                             double  bb = 0, ll = 0, hh = 0;
                             // xyh2BLH returns its results through the three ref arguments, which
                             // start at zero.
                             Document.xyh2BLH(ReturnPt.Xyh.x, ReturnPt.Xyh.y, ReturnPt.Xyh.h, ref bb, ref ll, ref hh);
                            textBoxB.data = bb;
                            textBoxL.data = ll;
                            textBoxH.data = hh;
                          break;
                    }
                }


            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal form and makes ShowDialog return OK; the
            // caller then reads ReturnPt.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// 打开文件按键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOpenPointList_Click(object sender, EventArgs e)
        {
            // The list index selects both the file filter and the collection that is loaded; for
            // index 3 the filter stays empty.
            int type = comboxPointList.SelectedIndex;
            string fileFilder = string.Empty;





            switch (type)
            {
                case 0:
                    fileFilder = Properties.Resources.Txt_FileFiler_Store;
                    break;

                case 1:
                    fileFilder = Properties.Resources.Txt_FileFiler_Control;
                    break;

                case 2:
                    fileFilder = Properties.Resources.Txt_FileFiler_Stake;
                    break;

            }

            FileDialogResult result = new FileDialogResult();
            // SelectFile fills result with the chosen path, and nothing changes unless it returns
            // OK.
            DialogResult dialogResult = Document.SelectFile(this, true,
                fileFilder, Properties.Resources.Txt_SelectPointFile, ref result);

            if (dialogResult == DialogResult.OK)
            {
                IsFromFile = true;
                // All three file collections are emptied so that points from an earlier file of
                // another type cannot remain.
                _listFileStorePoint.Clear();
                _listFileStakePoint.Clear();
                _listFileControlPoint.Clear();
                string fileFullPath = result.SelectedFileFullPath;



                // For example, list index 1 (control) becomes 2, which is the DataChange case for
                // control points.
                _fileOpenType = type + 1;

                switch (type)
                {
                    case 0:
                        _listFileStorePoint.FileFullPath = fileFullPath;
                        // A failed read restores the project list: IsFromFile is cleared before
                        // the handler rebuilds the names and ReturnPt from Document.ProjectData.
                        if (!_listFileStorePoint.LoadFile())
                        {
                            MessageBox.Show(Properties.Resources.Msg_ReadFileFailed);
                            IsFromFile = false;
                            comboBoxPointList_SelectedIndexChanged(comboxPointList, EventArgs.Empty);
                            return;
                        }

                        if (_listFileStorePoint.Count > 0)
                        {
                            comboxPointName.GetItems().Clear();

                            List<string> pointNameList = new List<string>();
                            for (var i = 0; i < _listFileStorePoint.Count; i++)
                            {
                                if (_listFileStorePoint[i].PointName != null)
                                {
                                    pointNameList.Add(_listFileStorePoint[i].PointName);
                                }

                            }
                            comboxPointName.SetItems(pointNameList);

                            comboxPointName.SelectedIndex = 0;
                            // A clone of the first file point; later name picks clone again
                            // through DataChange.
                            ReturnPt = (HDPoint)_listFileStorePoint[0].Clone();
                            buttonOK.Enabled = true;
                            _isInit = true;
                        }
                        else
                        {
                            // An empty file leaves no name to pick, so OK is disabled.
                            comboxPointName.ClearItem();
                            buttonOK.Enabled = false;
                        }



                        break;
                    case 1:
                        _listFileControlPoint.FileFullPath = fileFullPath;
                        if (!_listFileControlPoint.LoadFile())
                        {
                            MessageBox.Show(Properties.Resources.Msg_ReadFileFailed);
                            IsFromFile = false;
                            comboBoxPointList_SelectedIndexChanged(comboxPointList, EventArgs.Empty);
                            return;
                        }

                        if (_listFileControlPoint.Count > 0)
                        {
                            comboxPointName.GetItems().Clear();

                            List<string> pointNameList = new List<string>();
                            for (var i = 0; i < _listFileControlPoint.Count; i++)
                            {
                                if (_listFileControlPoint[i].PointName != null)
                                {
                                    pointNameList.Add(_listFileControlPoint[i].PointName);
                                }

                            }
                            comboxPointName.SetItems(pointNameList);

                            comboxPointName.SelectedIndex = 0;
                            ReturnPt = (HDPoint)_listFileControlPoint[0].Clone();
                            buttonOK.Enabled = true;
                            _isInit = true;
                        }
                        else
                        {
                            comboxPointName.ClearItem();
                            buttonOK.Enabled = false;
                        }
                        break;
                    case 2:
                        _listFileStakePoint.FileFullPath = fileFullPath;
                        if (!_listFileStakePoint.LoadFile())
                        {
                            MessageBox.Show(Properties.Resources.Msg_ReadFileFailed);
                            IsFromFile = false;
                            comboBoxPointList_SelectedIndexChanged(comboxPointList, EventArgs.Empty);
                            return;
                        }

                        if (_listFileStakePoint.Count > 0)
                        {
                            comboxPointName.GetItems().Clear();

                            List<string> pointNameList = new List<string>();
                            for (var i = 0; i < _listFileStakePoint.Count; i++)
                            {
                                if (_listFileStakePoint[i].PointName != null)
                                {
                                    pointNameList.Add(_listFileStakePoint[i].PointName);
                                }

                            }
                            comboxPointName.SetItems(pointNameList);

                            comboxPointName.SelectedIndex = 0;
                            ReturnPt = (HDPoint)_listFileStakePoint[0].Clone();
                            buttonOK.Enabled = true;
                            _isInit = true;
                        }
                        else
                        {
                            comboxPointName.ClearItem();
                            buttonOK.Enabled = false;
                        }
                        break;
                    default:
                        // Reached for any list index that has no file format, such as 3.
                        throw new System.Exception(Properties.Resources.Msg_UnKnownFileType);
                }

                UpdataUI();
                // Locks the list type while file points are shown. This keeps
                // comboxPointList.SelectedIndex, which UpdataUI uses to choose the coordinate
                // source, matched to the type of the loaded file.
                comboxPointList.Enabled = false;
            }
        }

        /// <summary>
        /// 取消键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btCancel_Click(object sender, EventArgs e)
        {
            // Closes the modal form with Cancel; ReturnPt is not cleared here.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// 更新界面信息
        /// </summary>
        private void UpdataUI()
        {
            // When _isInit is false, no point is selected from the current source, so all three
            // boxes are set to zero.
            if (_isInit)
            {
                if (rbxyh.Checked)
                {
                    textBoxB.data = ReturnPt.Xyh.x;
                    textBoxL.data = ReturnPt.Xyh.y;
                    textBoxH.data = ReturnPt.Xyh.h;
                }
                else
                {
                    // Uses the same source rules as radioButtonStyle_CheckedChanged: Blh84 for
                    // store points, Blh for control points, and conversion from plane coordinates
                    // for stake and cross-section points.
                    int pointlistIndex = comboxPointList.SelectedIndex;
                    switch (pointlistIndex)
                    {
                        case 0:
                            textBoxB.data = (ReturnPt as StorePoint).Blh84.B;
                            textBoxL.data = (ReturnPt as StorePoint).Blh84.L;
                            textBoxH.data = (ReturnPt as StorePoint).Blh84.H;
                            break;
                        case 1:
                            textBoxB.data = (ReturnPt as ControlPoint).Blh.B;
                            textBoxL.data = (ReturnPt as ControlPoint).Blh.L;
                            textBoxH.data = (ReturnPt as ControlPoint).Blh.H;
                            break;

                        case 2:
                        case 3:
                            double bb = 0, ll = 0, hh = 0;
                            Document.xyh2BLH(ReturnPt.Xyh.x, ReturnPt.Xyh.y, ReturnPt.Xyh.h, ref bb, ref ll, ref hh);
                            textBoxB.data = bb;
                            textBoxL.data = ll;
                            textBoxH.data = hh;
                            break;
                    }
                }
            }
            else
            {
                textBoxB.data = 0;
                textBoxL.data = 0;
                textBoxH.data = 0;
            }
        }

        #endregion

        /// <summary>
        /// 初始化当前NEZ坐标系
        /// </summary>
        private void InitiaNEZ()
        {
            // The label and radio text follow the survey setting: X/Y/H when IsShowXYH is true,
            // N/E/Z otherwise. The values shown are the same Xyh components either way.
            this.rbxyh.Text = NEZcoordinate.xyhOrNEZ(Document.SurveySet.IsShowXYH);
            if (Document.SurveySet.IsShowXYH)
            {
                label5.Text = "X";
                label4.Text = "Y";
                label3.Text = "H";
            }
            else
            {
                label5.Text = "N";
                label4.Text = "E";
                label3.Text = "Z";
            }
        }

        /// <summary>
        /// 创建快捷键。
        /// </summary>
        protected override void RegistAccelerator()
        {
            // Keyboard shortcuts: L opens a file, Enter confirms and Escape cancels, each routed
            // to the same handler as the matching button click.
            AddKey(buttonOpenPointList, Keys.L, buttonOpenPointList_Click);
            AddKey(buttonOK, Keys.Enter, buttonOK_Click);
            AddKey(btCancel, Keys.Escape, btCancel_Click);
        }

        #region 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the designer component container before the base form is disposed.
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
        /// Builds the controls from resources. The four list items are added in the order that
        /// gives indices 0 to 3, rbxyh starts checked so plane coordinates are shown by default,
        /// and the name box starts on page 1 with 20 names per page and nothing selected.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPointFromList));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboxPointList = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.rbxyh = new System.Windows.Forms.RadioButton();
            this.rbBLH = new System.Windows.Forms.RadioButton();
            this.btCancel = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonOK = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonOpenPointList = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.textBoxB = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxH = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxL = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.comboxPointName = new PagedCombobox.PagedComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // comboxPointList
            // 
            this.comboxPointList.Items.Add(resources.GetString("comboxPointList.Items"));
            this.comboxPointList.Items.Add(resources.GetString("comboxPointList.Items1"));
            this.comboxPointList.Items.Add(resources.GetString("comboxPointList.Items2"));
            this.comboxPointList.Items.Add(resources.GetString("comboxPointList.Items3"));
            resources.ApplyResources(this.comboxPointList, "comboxPointList");
            this.comboxPointList.Name = "comboxPointList";
            this.comboxPointList.SelectedIndexChanged += new System.EventHandler(this.comboBoxPointList_SelectedIndexChanged);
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
            // rbxyh
            // 
            this.rbxyh.Checked = true;
            resources.ApplyResources(this.rbxyh, "rbxyh");
            this.rbxyh.Name = "rbxyh";
            this.rbxyh.CheckedChanged += new System.EventHandler(this.radioButtonStyle_CheckedChanged);
            // 
            // rbBLH
            // 
            resources.ApplyResources(this.rbBLH, "rbBLH");
            this.rbBLH.Name = "rbBLH";
            // 
            // btCancel
            // 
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
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.ForeColor = System.Drawing.Color.White;
            this.btCancel.Name = "btCancel";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.AsSwitch = false;
            this.buttonOK.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonOK.ButtonBackground")));
            this.buttonOK.ButtonBorder = true;
            this.buttonOK.ButtonBorderColor = System.Drawing.Color.White;
            this.buttonOK.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonOK.ButtonBorderWidth = 1;
            this.buttonOK.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonOK.ButtonTransparanceBackground = true;
            this.buttonOK.Checked = false;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonOK.FlatApperance = false;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.ForeColor = System.Drawing.Color.White;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonOpenPointList
            // 
            this.buttonOpenPointList.AsSwitch = false;
            this.buttonOpenPointList.ButtonBackground = null;
            this.buttonOpenPointList.ButtonBorder = true;
            this.buttonOpenPointList.ButtonBorderColor = System.Drawing.Color.White;
            this.buttonOpenPointList.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonOpenPointList.ButtonBorderWidth = 1;
            this.buttonOpenPointList.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonOpenPointList.ButtonTransparanceBackground = true;
            this.buttonOpenPointList.Checked = false;
            this.buttonOpenPointList.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonOpenPointList.FlatApperance = false;
            resources.ApplyResources(this.buttonOpenPointList, "buttonOpenPointList");
            this.buttonOpenPointList.Name = "buttonOpenPointList";
            this.buttonOpenPointList.Click += new System.EventHandler(this.buttonOpenPointList_Click);
            // 
            // textBoxB
            // 
            this.textBoxB.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxB.CaptionText = "";
            this.textBoxB.data = 0D;
            resources.ApplyResources(this.textBoxB, "textBoxB");
            this.textBoxB.InputType = QUADATIA.UI.InputType.Double;
            this.textBoxB.Max = double.MaxValue;
            this.textBoxB.Min = -2147483648D;
            this.textBoxB.Name = "textBoxB";
            this.textBoxB.Sign = true;
            // 
            // textBoxH
            // 
            this.textBoxH.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxH.CaptionText = "";
            this.textBoxH.data = 0D;
            resources.ApplyResources(this.textBoxH, "textBoxH");
            this.textBoxH.InputType = QUADATIA.UI.InputType.Double;
            this.textBoxH.Max = double.MaxValue;
            this.textBoxH.Min = -2147483648D;
            this.textBoxH.Name = "textBoxH";
            this.textBoxH.Sign = true;
            // 
            // textBoxL
            // 
            this.textBoxL.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxL.CaptionText = "";
            this.textBoxL.data = 0D;
            resources.ApplyResources(this.textBoxL, "textBoxL");
            this.textBoxL.InputType = QUADATIA.UI.InputType.Double;
            this.textBoxL.Max = double.MaxValue;
            this.textBoxL.Min = -2147483648D;
            this.textBoxL.Name = "textBoxL";
            this.textBoxL.Sign = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // comboxPointName
            // 
            this.comboxPointName.Expend = false;
            resources.ApplyResources(this.comboxPointName, "comboxPointName");
            this.comboxPointName.Name = "comboxPointName";
            this.comboxPointName.Page = 1;
            this.comboxPointName.PageSize = 20;
            this.comboxPointName.SelectedIndex = -1;
            // 
            // frmPointFromList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.comboxPointName);
            this.Controls.Add(this.textBoxL);
            this.Controls.Add(this.textBoxH);
            this.Controls.Add(this.textBoxB);
            this.Controls.Add(this.buttonOpenPointList);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.rbBLH);
            this.Controls.Add(this.rbxyh);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboxPointList);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "frmPointFromList";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Its items sit at positions 0 to 3, and those positions are the list types that every
        /// switch in this class branches on.
        /// </summary>
        private System.Windows.Forms.ComboBox comboxPointList;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton rbxyh;
        private System.Windows.Forms.RadioButton rbBLH;
        private QUADATIA.UI.Controls.QUADATIAButton btCancel;
        private QUADATIA.UI.Controls.QUADATIAButton buttonOK;
        private QUADATIA.UI.Controls.QUADATIAButton buttonOpenPointList;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxB;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxH;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxL;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// The paged name box; SetItems, ClearItem, SelectedIndex and its EgetData event link it to
        /// the list logic above.
        /// </summary>
        private PagedCombobox.PagedComboBox comboxPointName;

        #endregion
    }
}
