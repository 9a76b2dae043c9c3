/*
 * Chooses the next point to stake out and hands its name, coordinates and list index back to the
 * caller through public fields once the dialog closes with OK. ShowDialog(boss, xyh) records the
 * device position, and Initialize then proposes a point by nearest distance or by stepping from a
 * named point, or shows blank fields, depending on the survey settings. The user can then type a
 * name, pick from the point list or the graph, or step through ListStake with the plus and minus
 * buttons, and all of these fill the same text boxes. The shared flags isTextChange, isFindByName
 * and isSynPtByName tell the OK handler whether the shown values still belong to a stored stake
 * point, and they stop text written by code from starting the name lookup.
 */
using System;
using System.Windows.Forms;

using QUADATIA.UI.Controls;

using QUADATIA.Data;

namespace ElviTor
{
    public partial class frmSelStakePoint : FormEx
    {
        /// <summary>
        /// Backing field for Instance. It is created on first access and then reused, so fields
        /// that Initialize does not reset, such as SelectStakePt and ReturnPtIndex, carry over from
        /// one use to the next.
        /// </summary>
        private static frmSelStakePoint s_Instance;

        /// <summary>
        /// The entry the plus and minus buttons step from. Initia, both pickers and the step
        /// buttons set it, and cancel restores it from TempPt.
        /// </summary>
        private StakePoint SelectStakePt;//当前选定的放样点
        /// <summary>
        /// Copy of SelectStakePt taken at the start of Initia, so that cancelling undoes the point
        /// proposed on opening.
        /// </summary>
        private StakePoint TempPt;//临时放样点
        /// <summary>
        /// X, Y, H and PointName are outputs the caller reads after an OK result. buttonOK_Click
        /// parses them from the text boxes, and btStakeSearch copies them from the search form.
        /// </summary>
        public double X;//x坐标
        public double Y;//y坐标
        public double H;//h坐标
        public string PointName = "";//点名
        /// <summary>
        /// Index into ListStake. It is set only when OK accepts untouched coordinates or a search
        /// result; otherwise it keeps its previous value, which starts at -1.
        /// </summary>
        public int ReturnPtIndex = -1;//点索引
        /// <summary>
        /// Index of the entry whose values the text boxes show. buttonOK_Click reads that entry's
        /// IsStaked when isTextChange is false.
        /// </summary>
        private int selectPtIndex = -1;//当前选定的放样点的索引
        /// <summary>
        /// Device position copied in by ShowDialog(boss, xyh). Initia measures distances from its x
        /// and y only.
        /// </summary>
        private XYH xyhpresent = new XYH();//当前坐标
        /// <summary>
        /// Set from the selected entry's IsStaked in buttonOK_Click. A true value leads to the
        /// warning that the point was already staked.
        /// </summary>
        private bool isstaked = false;//是否已放样
        /// <summary>
        /// Every TextChanged handler sets this to true. Code that loads a stake point into the
        /// boxes sets it to false after its writes, so the order of those steps matters.
        /// </summary>
        private bool isTextChange = true;//该文本框内容是否改变
        /// <summary>
        /// While this is false, tbPtName_TextChanged skips the name lookup. Each handler that
        /// writes tbPtName.Text itself sets it to false first and back to true afterwards.
        /// </summary>
        private bool isSynPtByName = true;//是否根据点名改变文本框内容
        /// <summary>
        /// False after a typed name matches no stake entry, which makes OK ask for confirmation
        /// before accepting the typed coordinates.
        /// </summary>
        private bool isFindByName = true;//是否能够根据点名找到点

        /// <summary>
        /// Constructs the shared dialog on first use and returns that same object on every later
        /// call.
        /// </summary>
        public static frmSelStakePoint Instance
        {
            get 
            {
                if (s_Instance == null)
                {
                    s_Instance = new frmSelStakePoint();
                }

                return frmSelStakePoint.s_Instance;
            }          
        }

        public frmSelStakePoint()
        {          
            InitializeComponent();

            KeepWhenClosing = true;
        }

        /// <summary>
        /// Resets the flags before Initia runs, because Initia only sets isTextChange to false and
        /// isFindByName to true when it actually loads a point.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            
            this.isstaked = false;
            this.isTextChange = true;
            this.isFindByName = true;
            
            Initia();
            InitiaNEZ();
        }

        /// <summary>
        /// Copies the three coordinates of xyh into xyhpresent one by one instead of keeping the
        /// reference, sets Boss and shows the form modally. The result is OK only when
        /// buttonOK_Click or btStakeSearch accepts a point.
        /// </summary>
        public DialogResult ShowDialog(Control boss, XYH xyh)
        {
            xyhpresent.x = xyh.x;
            xyhpresent.y = xyh.y;
            xyhpresent.h = xyh.h;

            this.Boss = boss;
            return this.ShowDialog();
        }

        //选定初始化
        private void Initia()
        {
            // Turns off the name lookup so the writes to tbPtName below do not make
            // tbPtName_TextChanged search ListStake; the lookup is turned back on at the end.
            this.isSynPtByName = false;

            //保存未放样的放样点
            TempPt = SelectStakePt;

            // Nearest mode is checked before the named mode. When both are off, the fields are
            // cleared.
            if (Document.SurveySet.IsStakeNearestPoint)//就近放样
            {
                if (Document.ProjectData.ListStake.Count>0)
                {                    
                    //初始化
                    int i = 0;
                    // shortDis holds squared distances. Comparing squares picks the same point as
                    // comparing distances, so no square root is taken.
                    double shortDis = 0;//当前最短距离

                    //查找当前装置到第一个未放样的放样点的距离为当前最短距离
                    for (i = 0; i < Document.ProjectData.ListStake.InnerList.Count; i++)
                    {
                        if ((Document.SurveySet.IsReStakePt == true || Document.ProjectData.ListStake.InnerList[i].IsStaked == false))
                        {
                            // The first eligible entry sets the starting minimum. An entry is
                            // eligible when IsReStakePt is set or the entry is not yet staked.
                            shortDis = CalculateDistanceSquare(xyhpresent.x, xyhpresent.y,
                            Document.ProjectData.ListStake.InnerList[i].Xyh.x, Document.ProjectData.ListStake.InnerList[i].Xyh.y);
                            selectPtIndex = i;
                            break;
                        }
                    }

                    //循环遍历后边放样点，如果该放样点与前端最近，则当前最短距离更新
                    double dist = 0;
                    // A later entry replaces the minimum only when its distance is smaller by more
                    // than 0.00001, so a tie keeps the earlier index. Example: with the device at
                    // (0,0), eligible B at (1,1) and C at (1,-1) both give 2, the difference of 0
                    // is not above the threshold, and B stays selected.
                    for (int j = i + 1; j < Document.ProjectData.ListStake.InnerList.Count; j++)
                    {
                        if (Document.SurveySet.IsReStakePt == true || Document.ProjectData.ListStake.InnerList[j].IsStaked == false)
                        {
                            dist = CalculateDistanceSquare(xyhpresent.x, xyhpresent.y,
                                Document.ProjectData.ListStake.InnerList[j].Xyh.x, Document.ProjectData.ListStake.InnerList[j].Xyh.y);
                            //查找距离最近的点
                            if ((shortDis - dist) > 0.00001)
                            {
                                shortDis = dist;
                                selectPtIndex = j;
                            }
                        }

                    }

                    // i equals Count when no entry is eligible. In that case the text boxes and
                    // SelectStakePt keep their previous values.
                    if (i < Document.ProjectData.ListStake.InnerList.Count)
                    {
                        tbPtName.Text = Document.ProjectData.ListStake.InnerList[selectPtIndex].PointName;
                        tbX.Text = Document.ProjectData.ListStake.InnerList[selectPtIndex].Xyh.x.ToString();
                        tbY.Text = Document.ProjectData.ListStake.InnerList[selectPtIndex].Xyh.y.ToString();
                        tbH.Text = Document.ProjectData.ListStake.InnerList[selectPtIndex].Xyh.h.ToString();

                        SelectStakePt = Document.ProjectData.ListStake.InnerList[selectPtIndex];

                        // This must come after the four writes, because each write raises
                        // TextChanged, which sets isTextChange back to true.
                        isTextChange = false;
                        isFindByName = true;
                    }
                }
                else
                {
                    tbPtName.Text = "";
                    tbX.Text = "0";
                    tbY.Text = "0";
                    tbH.Text = "0";
                }
            }
            else if (Document.SurveySet.IsStakePointDefined)//按点名放样
            {
                // Finds the first entry whose name equals StakingPointPoint's name (a
                // case-sensitive ==) and proposes the next eligible entry after it. The outer loop
                // stops before the last entry, which has nothing after it.
                if (Document.SurveySet.IsStakePointPositive)//正向放样
                {
                    for (int j = 0; j < Document.ProjectData.ListStake.InnerList.Count-1; j++)
                    {
                        if (Document.ProjectData.ListStake.InnerList[j].PointName == Document.SurveySet.StakingPointPoint.PointName)
                        {
                            for (int i = j + 1; i < Document.ProjectData.ListStake.InnerList.Count; i++)
                            {
                                if (Document.SurveySet.IsReStakePt == true || Document.ProjectData.ListStake.InnerList[i].IsStaked == false)
                                {
                                    tbPtName.Text = Document.ProjectData.ListStake.InnerList[i].PointName;
                                    tbX.Text = Document.ProjectData.ListStake.InnerList[i].Xyh.x.ToString();
                                    tbY.Text = Document.ProjectData.ListStake.InnerList[i].Xyh.y.ToString();
                                    tbH.Text = Document.ProjectData.ListStake.InnerList[i].Xyh.h.ToString();

                                    SelectStakePt = Document.ProjectData.ListStake.InnerList[i];
                                    selectPtIndex = i;

                                    isTextChange = false;
                                    isFindByName = true;

                                    break;
                                }
                            }

                            break;
                        }
                    }
                }
                else//反向放样
                {
                    // Scans from the end down to index 1 for the last entry with that name, then
                    // proposes the nearest eligible entry before it. If no name matches or nothing
                    // is eligible, the fields keep their contents.
                    for (int j = Document.ProjectData.ListStake.InnerList.Count - 1; j > 0; j--)
                    {
                        if (Document.ProjectData.ListStake.InnerList[j].PointName == Document.SurveySet.StakingPointPoint.PointName)
                        {
                            for (int i = j - 1; i >=0; i-- )
                            {
                                if (Document.SurveySet.IsReStakePt == true || Document.ProjectData.ListStake.InnerList[i].IsStaked == false)
                                {
                                    tbPtName.Text = Document.ProjectData.ListStake.InnerList[i].PointName;
                                    tbX.Text = Document.ProjectData.ListStake.InnerList[i].Xyh.x.ToString();
                                    tbY.Text = Document.ProjectData.ListStake.InnerList[i].Xyh.y.ToString();
                                    tbH.Text = Document.ProjectData.ListStake.InnerList[i].Xyh.h.ToString();

                                    SelectStakePt = Document.ProjectData.ListStake.InnerList[i];
                                    selectPtIndex = i;

                                    isTextChange = false;
                                    isFindByName = true;

                                    break;
                                }
                            }
                            break;
                        }
                    }
                }
                
            }
            else
            {
                tbPtName.Text = "";
                tbX.Text = "0";
                tbY.Text = "0";
                tbH.Text = "0";
            }

            this.isSynPtByName = true;

            // Sets the enabled state of the buttons from the list counts at opening.
            UpdataUI();
        }

        //计算点到点的距离的平方
        private double CalculateDistanceSquare(double x1, double y1, double x2, double y2)
        {
            // Squared planar distance; height is ignored. For example, (0,0) and (3,4) give 9 + 16
            // = 25.
            double ans = (x1 - x2) * (x1 - x2) + (y1 - y2) * (y1 - y2);
            return ans;
        }

        //确定按钮处理
        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // A typed name that matched no entry needs a Yes to go on with the typed
                // coordinates. No leaves the dialog open.
                if (!isFindByName)
                {
                    if (MessageBox.Show(string.Format(Properties.Resources.Msg_StakePt_NoItemExist, tbPtName.Text),
                        Properties.Resources.Msg_Title_Warning, MessageBoxButtons.YesNo,
                             MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    {
                        return;
                    }
                }

                //坐标是否被修改过
                if (this.isTextChange == true)
                {                    
                    // Edited values count as a free coordinate, so the staked check is skipped and
                    // ReturnPtIndex keeps its previous value.
                    this.isstaked = false;
                }
                else
                {   
                    // When the coordinates are untouched, selectPtIndex must point at a valid
                    // stake list entry. isstaked is cleared once the warning is shown, so
                    // later OK clicks check the currently selected point again.
                    if (this.isstaked == false)
                    {
                        this.isstaked = Document.ProjectData.ListStake[selectPtIndex].IsStaked;
                        // ReturnPtIndex is set only here, where the shown values still match the
                        // list entry.
                        this.ReturnPtIndex = this.selectPtIndex;
                    }                    
                }

                if (this.isstaked == false)//未进行放样
                {
                    this.PointName = tbPtName.Text;
                    // Double.Parse uses the current culture. A box that does not parse throws, and
                    // the catch below shows the invalid-input message without closing the dialog.
                    this.X = Double.Parse(tbX.Text);
                    this.Y = Double.Parse(tbY.Text);
                    this.H = Double.Parse(tbH.Text);

                    // When nearest mode is off, this turns on the named branch of Initia for later
                    // openings.
                    Document.SurveySet.IsStakePointDefined = true;

                    // Assigning DialogResult on a modal form closes it and makes ShowDialog return
                    // OK.
                    this.DialogResult = DialogResult.OK;
                }
                else//已放样
                {
                    // For a point already staked, only a Yes stores the values and closes the
                    // dialog.
                    DialogResult dlgResult = MessageBox.Show(Properties.Resources.Msg_StakedThisPoint,
                        Properties.Resources.Msg_Title_Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    this.isstaked = false;
                    if (dlgResult == DialogResult.Yes)
                    {
                        this.PointName = tbPtName.Text;
                        this.X = Double.Parse(tbX.Text);
                        this.Y = Double.Parse(tbY.Text);
                        this.H = Double.Parse(tbH.Text);

                        Document.SurveySet.IsStakePointDefined = true;

                        this.DialogResult = DialogResult.OK;                        
                    }
                }
                
            }
            catch
            {
                // This catch covers parse errors and any other failure in the handler, including
                // reading ListStake. The dialog stays open.
                MessageBox.Show(Properties.Resources.Msg_InvalidInput);
            }

        }

        //取消按钮处理
        private void btCancel_Click(object sender, EventArgs e)
        {
            // Restores the selection saved at the start of Initia, so the step buttons next time
            // start from the point that was selected before this opening.
            SelectStakePt = TempPt;
            this.DialogResult = DialogResult.Cancel;

            return;
        }

        //放样点列表选点
        private void btPt_Click(object sender, EventArgs e)
        {
            // Suppresses the name lookup while the picked values are written.
            this.isSynPtByName = false;
            // The list form's default selection index is set to 2 only for this call and set back
            // to 0 afterwards, whatever the result.
            frmPointFromList.Instance.DefatultListSelectIndex = 2;          
            if (frmPointFromList.Instance.ShowDialog(this) == DialogResult.OK)  
            {   
                tbPtName.Text = frmPointFromList.Instance.ReturnPt.PointName;
                // F4 gives four decimals, so 12.3 is shown as 12.3000.
                tbX.Text = frmPointFromList.Instance.ReturnPt.Xyh.x.ToString("F4");
                tbY.Text = frmPointFromList.Instance.ReturnPt.Xyh.y.ToString("F4");
                tbH.Text = frmPointFromList.Instance.ReturnPt.Xyh.h.ToString("F4");

                this.isFindByName = true;

                // Only a StakePoint result counts as untouched. Other point types leave
                // isTextChange true from the writes above, so OK treats them as free coordinates
                // with no staked check.
                if (frmPointFromList.Instance.ReturnPt is StakePoint)
                {
                    this.isTextChange = false;
                    SelectStakePt = frmPointFromList.Instance.ReturnPt as StakePoint;

                    // selectPtIndex follows the picked entry so that OK reads the right IsStaked.
                    selectPtIndex = Document.ProjectData.ListStake.IndexOf(SelectStakePt);
                }
            }

            frmPointFromList.Instance.DefatultListSelectIndex = 0;
            this.isSynPtByName = true;

            return;
        }

        //图形界面选点
        private void btGraphic_Click(object sender, EventArgs e)
        {
            // Works like btPt_Click, but the point comes from the graph picker's SelectPt.
            this.isSynPtByName = false;

            if (frmPointFromGraph.Instance.ShowDialog(this) == DialogResult.OK)
            {
                tbPtName.Text = frmPointFromGraph.Instance.SelectPt.PointName;

                tbX.Text = frmPointFromGraph.Instance.SelectPt.Xyh.x.ToString("F4");
                tbY.Text = frmPointFromGraph.Instance.SelectPt.Xyh.y.ToString("F4");                
                tbH.Text = frmPointFromGraph.Instance.SelectPt.Xyh.h.ToString("F4");

                this.isFindByName = true;

                // As with the list picker, only a StakePoint clears isTextChange and updates
                // selectPtIndex.
                if (frmPointFromGraph.Instance.SelectPt is StakePoint)
                {
                    this.isTextChange = false;
                    SelectStakePt = frmPointFromGraph.Instance.SelectPt as StakePoint;
                    selectPtIndex = Document.ProjectData.ListStake.IndexOf(SelectStakePt); 
                }                
            }

            this.isSynPtByName = true;

            return;
        }

        //下一个放样点
        private void btSationPlus_Click(object sender, EventArgs e)
        {
            this.isSynPtByName = false;

            // tempIndex stays -1 when nothing is selected. The first step then lands on index 0 in
            // either direction.
            int tempIndex = -1;
            bool isFound = true;

            if (SelectStakePt != null)
            {
                tempIndex = Document.ProjectData.ListStake.IndexOf(SelectStakePt);
            }

            // The first step moves forward in positive mode and backward in reverse mode, clamped
            // to the list ends. At an end, the current entry is examined again.
            if (Document.SurveySet.IsStakePointPositive)
            {
                if (tempIndex < Document.ProjectData.ListStake.Count - 1)
                {
                    tempIndex++;
                }
                else
                {
                    tempIndex = Document.ProjectData.ListStake.Count - 1;
                }
            }
            else
            {
                if (tempIndex > 0)
                {
                    tempIndex--;
                }
                else
                {
                    tempIndex = 0;
                }
            }

            // Walks in the staking direction until an eligible point is found. If it brabero either
            // end first, isFound is false and the text boxes are not updated.
            while (true)
            {
                // SelectStakePt is reassigned on each pass, so when nothing is found it is left at
                // the end entry last examined. Example: in positive mode with four entries,
                // starting at index 1 with entries 2 and 3 staked and IsReStakePt off, it checks 2
                // and then 3, reaches the end, and isFound becomes false.
                SelectStakePt = Document.ProjectData.ListStake[tempIndex];

                if (Document.SurveySet.IsReStakePt || !SelectStakePt.IsStaked)
                {
                    break;
                }

                if (Document.SurveySet.IsStakePointPositive)
                {
                    if (tempIndex < Document.ProjectData.ListStake.Count - 1)
                    {
                        tempIndex++;
                    }
                    else
                    {
                        isFound = false;
                        break;
                    }
                }
                else
                {
                    if (tempIndex > 0)
                    {
                        tempIndex--;
                    }
                    else
                    {
                        isFound = false;
                        break;
                    }
                }

            }

            if (isFound)
            {
                tbPtName.Text = Document.ProjectData.ListStake[tempIndex].PointName;

                // Coordinates are written through the data property. isTextChange is cleared after
                // these writes, so any TextChanged they raise does not count as an edit.
                tbX.data = Document.ProjectData.ListStake[tempIndex].Xyh.x;
                tbY.data =  Document.ProjectData.ListStake[tempIndex].Xyh.y;
                tbH.data =  Document.ProjectData.ListStake[tempIndex].Xyh.h;

                // Keeps selectPtIndex in step so that OK checks the staked state of this entry.
                selectPtIndex = tempIndex;

                this.isTextChange = false;
                isFindByName = true;
            }

            this.isSynPtByName = true;
        }

        //上一个放样点
        private void btSationMinus_Click(object sender, EventArgs e)
        {
            this.isSynPtByName = false;

            int tempIndex = -1;
            bool isFound = true;

            if (SelectStakePt != null)
            {
                tempIndex = Document.ProjectData.ListStake.IndexOf(SelectStakePt);
            }

            // Mirror of btSationPlus: positive mode moves backward and reverse mode moves forward.
            if (Document.SurveySet.IsStakePointPositive)
            {
                if (tempIndex > 0)
                {
                    tempIndex--;
                }
                else
                {
                    tempIndex = 0;
                }
            }
            else
            {
                if (tempIndex < Document.ProjectData.ListStake.Count-1)
                {
                    tempIndex++;
                }
                else
                {
                    tempIndex = Document.ProjectData.ListStake.Count - 1;
                }
            }


            // Same search as in btSationPlus, but it stops at the opposite ends of the list.
            while (true)
            {
                SelectStakePt = Document.ProjectData.ListStake[tempIndex];

                if (Document.SurveySet.IsReStakePt || !SelectStakePt.IsStaked)
                {
                    break;
                }

                if (Document.SurveySet.IsStakePointPositive)
                {
                    if (tempIndex > 0)
                    {
                        tempIndex--;
                    }
                    else
                    {
                        isFound = false;
                        break;
                    }
                }
                else
                {
                    if (tempIndex < Document.ProjectData.ListStake.Count - 1)
                    {
                        tempIndex++;
                    }
                    else
                    {
                        isFound = false;
                        break;
                    }
                }

            }

            if (isFound)
            {
                SelectStakePt = Document.ProjectData.ListStake[tempIndex];

                tbPtName.Text = Document.ProjectData.ListStake[tempIndex].PointName;
                tbX.data = Document.ProjectData.ListStake[tempIndex].Xyh.x;
                tbY.data = Document.ProjectData.ListStake[tempIndex].Xyh.y;
                tbH.data = Document.ProjectData.ListStake[tempIndex].Xyh.h;

                selectPtIndex = tempIndex;

                this.isTextChange = false;
                isFindByName = true;
            }

            this.isSynPtByName = true;
        }

        //埋石搜索
        private void btStakeSearch(object sender, EventArgs e)
        {
            try
            {
                // The typed name is the search key passed to frmStakeSearch, so an empty name is
                // refused.
                if (tbPtName.Text == "")
                {
                    MessageBox.Show(Properties.Resources.TxtInputStakePtName);
                    return;
                }

                if (Document.ProjectData.ListStake.Count == 0)
                {
                    MessageBox.Show(Properties.Resources.TxtStakePointsLibEmpty);
                    return;
                }

                // An accepted result is copied straight into the outputs and closes the dialog.
                // This skips the text boxes and the staked check in buttonOK_Click, and
                // ReturnPtIndex takes the search form's index.
                if (frmStakeSearch.Instance.ShowDialog(this, tbPtName.Text) == DialogResult.OK)
                {
                    this.PointName = frmStakeSearch.Instance.pointName;
                    this.X = frmStakeSearch.Instance.SearchResult_X;
                    this.Y = frmStakeSearch.Instance.SearchResult_Y;
                    this.H = frmStakeSearch.Instance.SearchResult_H;
                    this.ReturnPtIndex = frmStakeSearch.Instance.selectIndex;

                    Document.SurveySet.IsStakePointDefined = true;
                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                // The exception text is appended to the resource message.
                MessageBox.Show(Properties.Resources.Msg_StakeSearch + ex.Message);
            }

        }

        //坐标改变响应
        private void tbH_TextChanged(object sender, EventArgs e)
        {
            // Any change to a coordinate box, typed or written by code, marks the values as
            // edited.
            this.isTextChange = true;
        }

        private void tbY_TextChanged(object sender, EventArgs e)
        {
            this.isTextChange = true;
        }

        private void tbX_TextChanged(object sender, EventArgs e)
        {
            this.isTextChange = true;
        }

        //根据点名改变文本框内容
        private void tbPtName_TextChanged(object sender, EventArgs e)
        {
            // Set first, so that a name with no match leaves the values marked as edited.
            this.isTextChange = true;

            // The lookup runs only while isSynPtByName is true, that is, for changes not made by
            // this form's own loading code.
            if (this.isSynPtByName == true)
            {
                this.isFindByName = false;

                for (int i = 0; i < Document.ProjectData.ListStake.Count; i++)
                {
                    // Case-insensitive, and the first match wins, so typing "p1" selects the entry
                    // "P1". The search runs on every keystroke, so isFindByName stays false until
                    // the full name is typed.
                    if (Document.ProjectData.ListStake[i].PointName.Equals(tbPtName.Text, StringComparison.OrdinalIgnoreCase))
                    {
                        // Only selectPtIndex changes here. SelectStakePt, which the step buttons
                        // start from, keeps its earlier value.
                        selectPtIndex = i;

                        tbX.data = Document.ProjectData.ListStake[selectPtIndex].Xyh.x;
                        tbY.data = Document.ProjectData.ListStake[selectPtIndex].Xyh.y;
                        tbH.data = Document.ProjectData.ListStake[selectPtIndex].Xyh.h;

                        this.isTextChange = false;
                        isFindByName = true;

                        break;
                    }
                }
            }
        }

        //根据按钮是否有效，界面适应
        private void UpdataUI()
        {
            // The step buttons read ListStake by index, so they are enabled only when it has
            // entries.
            this.btSationMinus.Enabled = this.btSationPlus.Enabled =
                Document.ProjectData.ListStake.Count > 0 ? true : false;

            // The pickers are enabled when the control, store or stake list has any point.
            this.btGraphic.Enabled = this.btPt.Enabled =
                (Document.ProjectData.ListControl.Count > 0 ||
                Document.ProjectData.ListStore.Count > 0 ||
                Document.ProjectData.ListStake.Count > 0) ? true : false;
        }

        //xyh与neh显示
        private void InitiaNEZ()
        {
            // Only the captions change; the boxes hold the same values under either set of names.
            if (Document.SurveySet.IsShowXYH)
            {
                this.label2.Text = "X";
                this.label3.Text = "Y";
                this.label4.Text = "H";
            }
            else
            {
                this.label2.Text = "N";
                this.label3.Text = "E";
                this.label4.Text = "Z";
            }
        }

        protected override void RegistAccelerator()
        {
            // Binds L, T, Return and Escape to the same handlers the buttons use. The first two
            // keys also get descriptions from resources.
            base.AddKey(this.btPt, Keys.L, new EventHandler(this.btPt_Click), Properties.Resources.TxtDescription_Lib);
            base.AddKey(this.btGraphic, Keys.T, new EventHandler(this.btGraphic_Click), Properties.Resources.TxtDescription_Graph);
            base.AddKey(this.btOK, Keys.Return, new EventHandler(this.buttonOK_Click));
            base.AddKey(this.btCancel, Keys.Escape, new EventHandler(this.btCancel_Click));
    
        }
    }
}
