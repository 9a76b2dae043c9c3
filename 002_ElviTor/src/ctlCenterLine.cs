/*
 * Lets the user define a road centerline in one of three modes: intersection-point rows, sections
 * from a typed start point, and sections chained by coordinates. Each mode has its own list,
 * panel, saved flag and file path. The toolbar buttons and keys go through dispatchers to the
 * handler of whichever mode button is checked. View builds a temporary RoadAlignment from the
 * visible rows and shows it. Save writes a comma-separated file and Import reads one back. Load
 * reads the mode's last file into Document.SurveySet.RoadAlignment and marks the stake road
 * defined. CloseCheck asks about unsaved rows before an import or before a caller goes on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ElviTor.Properties;
using QUADATIA.Data;
using QUADATIA.UI;
using QUADATIA.UI.Controls;
namespace ElviTor
{public class ctlCenterLine : UserControlEx,IClosecheckable {
/// <summary>
/// Container that owns the panels and buttons created with it in InitializeComponent; Dispose
/// releases it when disposing is true.
/// </summary>
private IContainer components;

/// <summary>
/// Rows of the intersection-point mode, one per point, with seven cells in this order: name, S, X,
/// Y, R, L1, L2. Every handler in that mode reads and writes SubItems 0 to 6 in that order.
/// </summary>
private ListView listViewNode;

private ColumnHeader columnHeader1;

private ColumnHeader columnHeader2;

private ColumnHeader columnHeader3;

private ColumnHeader columnHeader4;

private ColumnHeader columnHeader5;

private ColumnHeader columnHeader6;

private ColumnHeader columnHeader7;

private ColumnHeader columnHeader8;

private ColumnHeader columnHeader12;

private ColumnHeader columnHeader13;

private ColumnHeader columnHeader16;

private ColumnHeader columnHeader17;

/// <summary>
/// Rows of the section mode, with five cells: name, start radius, end radius, length and direction
/// text. The field is public, so other code can read or change the rows directly.
/// </summary>
public ListView listViewBlock;

private PanelEx panelJD;

private PanelEx panelSection;

private QUADATIAButton btSave;

private QUADATIAButton btView;

private QUADATIAButton btImport;

private QUADATIAButton buttonDelete;

private QUADATIAButton buttonEdit;

private QUADATIAButton buttonInsert;

private QUADATIAButton buttonAdd;

private QUADATIATextBox textBoxA;

private QUADATIATextBox textBoxL0;

private QUADATIATextBox textBoxY;

private QUADATIATextBox textBoxX;

private Label label11;

private Label label10;

private Label label4;

private Label label2;

private Label label1;

private ImageButton btSection;

private ImageButton btJD;

private QUADATIAButton BtLoad;

private QUADATIAButton btPt;

private ImageButton btCoordinate;

/// <summary>
/// Rows of the coordinate mode, with the same five cells as listViewBlock. Row i is kept in step
/// with sectionCoordinate[i] by every add, insert, edit, delete and import in that mode.
/// </summary>
public ListView listViewClock;

private ColumnHeader columnHeader9;

private ColumnHeader columnHeader10;

private ColumnHeader columnHeader11;

private ColumnHeader columnHeader14;

private ColumnHeader columnHeader15;

private PanelEx panelCoordninate;

private QUADATIAButton btCPt;

private QUADATIATextBox textBoxCL0;

private QUADATIATextBox textBoxCY;

private QUADATIATextBox textBoxCX;

private Label label5;

private Label label6;

private Label label7;

private Label label8;

/// <summary>
/// One flag per list: a save or import in one mode marks only that mode's list as saved.
/// </summary>
private bool IsSavedJD = true;

/// <summary>
/// Add, insert, edit and delete in a mode set its flag to false. Save, import and the save step
/// inside Load set it back to true.
/// </summary>
private bool IsSavedSec = true;

private bool IsSavedCoord = true;

/// <summary>
/// True when every list that has rows is saved.
/// </summary>
public bool IsSaved
{
    // A list with no rows never blocks, whatever its flag holds. For example, JD rows that are
    // unsaved while the other two lists are empty give false. After every JD row is deleted, the
    // same state gives true.
    get { return (listViewNode.Items.Count == 0 || IsSavedJD) && (listViewBlock.Items.Count == 0 || IsSavedSec) && (listViewClock.Items.Count == 0 || IsSavedCoord); }
}

/// <summary>
/// Path of the last JD file that was saved or imported. It starts empty, and btLoadA reads this
/// path, not the rows on screen.
/// </summary>
private string JDFileFullPath = string.Empty;

/// <summary>
/// Path of the last saved or imported section file in section mode; CoordFileFullPath is the same
/// for coordinate mode. Each Load handler reads its own mode's file.
/// </summary>
private string SecFileFullPath = string.Empty;

private string CoordFileFullPath = string.Empty;

/// <summary>
/// One RoadSection per listViewClock row, in the same order. It holds the start and end
/// coordinates, curvatures and azimuth that the row text does not keep. Add and insert read the
/// previous section's XB and YB to seed the next editor. Its contents are replaced each time
/// SetCoordinate or btImportC runs.
/// </summary>
private List<RoadAlgorithm.RoadSection> sectionCoordinate = new List<RoadAlgorithm.RoadSection>();

/// <summary>
/// Working alignment for the coordinate mode. SetCoordinate and btImportC compute their sections
/// here and copy the result back into sectionCoordinate. Initialize replaces it when no stake road
/// is defined.
/// </summary>
private RoadAlgorithm.RoadAlignment _roadAlignmentCoord = new RoadAlgorithm.RoadAlignment();

/// <summary>
/// The alignment built by the last View in any mode. Each View replaces it with a new instance
/// before filling it.
/// </summary>
private RoadAlgorithm.RoadAlignment _roadAlignment = new RoadAlgorithm.RoadAlignment();

/// <summary>
/// Public access to the last viewed alignment. The setter lets outside code swap it, and the View
/// handlers assign a new instance through it.
/// </summary>
public RoadAlgorithm.RoadAlignment roadAlignment
{
    get { return _roadAlignment; }
    set { _roadAlignment = value; }
}

/// <summary>
/// The JD panel starts visible, matching btJD.Checked being true in InitializeComponent, so the
/// dispatchers use the JD handlers until another mode button is clicked. textBoxA takes angle
/// input, which btViewB and btSaveB read as DMS text.
/// </summary>
public ctlCenterLine()
{
    InitializeComponent();
    panelSection.Visible = false;
    panelJD.Visible = true;
    panelCoordninate.Visible = false;
    textBoxA.InputType = InputType.Angle;
}

/// <summary>
/// When the document has no stake road defined, all three lists, every start field and the
/// coordinate section state are cleared, so a new document starts empty. Once a Load has set
/// IsStakeRoadDefined, the rows stay. The saved flags and file paths are left as they are. The
/// captions are refreshed in both cases.
/// </summary>
protected override void Initialize()
{
    if (!Document.SurveySet.IsStakeRoadDefined)
    {
        listViewNode.Items.Clear();
        listViewBlock.Items.Clear();
        listViewClock.Items.Clear();
        textBoxX.Text = "";
        textBoxY.Text = "";
        textBoxL0.Text = "";
        textBoxCX.Text = "";
        textBoxCY.Text = "";
        textBoxCL0.Text = "";
        textBoxA.Text = "";
        if (sectionCoordinate.Count > 0)
        {
            sectionCoordinate.Clear();
        }
        // A fresh working alignment, so no sections from an earlier document stay in it before the
        // next SetCoordinate.
        _roadAlignmentCoord = new RoadAlgorithm.RoadAlignment();
    }
    // Runs on every Initialize so the X/Y captions follow the current IsShowXYH setting.
    InitiaNEZ();
}

/// <summary>
/// Turns a list cell into a number. An empty cell gives 0.0, so a JD row with blank R, L1 or L2
/// counts as zero there. Any other text goes to double.Parse under the current culture and throws
/// if it is not a number. For example, "" gives 0.0 and "12.5" gives 12.5.
/// </summary>
public double MydoubleParse(string str)
{
    if (str == "")
    {
        return 0.0;
    }
    return double.Parse(str);
}

/// <summary>
/// Appends one JD row at the end. The editor receives the current row count, so with three rows it
/// gets 3. If the dialog is cancelled, the list and the flag stay unchanged.
/// </summary>
private void buttonAddA_Click(object sender, EventArgs e)
{
    int count = listViewNode.Items.Count;
    frmCenterLineEditor editor = new frmCenterLineEditor(count);
    editor.Boss = this;
    if (editor.ShowDialog() == DialogResult.OK)
    {
        ListViewItem item = new ListViewItem(editor.pointName);
        item.SubItems.Add(editor.S);
        item.SubItems.Add(editor.X);
        item.SubItems.Add(editor.Y);
        item.SubItems.Add(editor.R);
        item.SubItems.Add(editor.L1);
        item.SubItems.Add(editor.L2);
        listViewNode.Items.Add(item);
        IsSavedJD = false;
    }
}

/// <summary>
/// Edits only the first selected row. Replacing is done as RemoveAt followed by Insert at the same
/// index, so the row keeps its position. If the dialog is cancelled, the row and the flag stay
/// unchanged.
/// </summary>
private void buttonEditA_Click(object sender, EventArgs e)
{
    if (listViewNode.SelectedIndices.Count > 0)
    {
        int index = listViewNode.SelectedIndices[0];
        ListViewItem selected = listViewNode.Items[index];
        // The editor constructor takes the cells in the order name, X, Y, S, R, L1, L2, which is
        // SubItems 0, 2, 3, 1, 4, 5, 6. The result is written back in list order: name, S, X, Y,
        // R, L1, L2.
        frmCenterLineEditor editor = new frmCenterLineEditor(selected.SubItems[0].Text, selected.SubItems[2].Text, selected.SubItems[3].Text, selected.SubItems[1].Text, selected.SubItems[4].Text, selected.SubItems[5].Text, selected.SubItems[6].Text);
        editor.Boss = this;
        if (editor.ShowDialog() == DialogResult.OK)
        {
            listViewNode.Items.RemoveAt(index);
            ListViewItem item = new ListViewItem(editor.pointName);
            item.SubItems.Add(editor.S);
            item.SubItems.Add(editor.X);
            item.SubItems.Add(editor.Y);
            item.SubItems.Add(editor.R);
            item.SubItems.Add(editor.L1);
            item.SubItems.Add(editor.L2);
            listViewNode.Items.Insert(index, item);
            IsSavedJD = false;
        }
    }
    else
    {
        MessageBox.Show(Resources.Msg_NoItemSelected, Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
    }
}

/// <summary>
/// The new row goes in front of the selected row, at its index. The editor gets index + 1. For
/// example, selecting the third row (index 2) passes 3 and inserts at 2, which moves the old third
/// row to index 3.
/// </summary>
private void buttonInsertA_Click(object sender, EventArgs e)
{
    if (listViewNode.SelectedIndices.Count > 0)
    {
        int index = listViewNode.SelectedIndices[0];
        frmCenterLineEditor editor = new frmCenterLineEditor(index + 1);
        editor.Boss = this;
        if (editor.ShowDialog() == DialogResult.OK)
        {
            ListViewItem item = new ListViewItem(editor.pointName);
            item.SubItems.Add(editor.S);
            item.SubItems.Add(editor.X);
            item.SubItems.Add(editor.Y);
            item.SubItems.Add(editor.R);
            item.SubItems.Add(editor.L1);
            item.SubItems.Add(editor.L2);
            listViewNode.Items.Insert(index, item);
            IsSavedJD = false;
        }
    }
    else
    {
        MessageBox.Show(Resources.Msg_NoItemSelected, Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
    }
}

/// <summary>
/// Removes the first selected row, and only after the user answers Yes.
/// </summary>
private void buttonDeleteA_Click(object sender, EventArgs e)
{
    if (listViewNode.SelectedIndices.Count > 0)
    {
        if (MessageBox.Show(Resources.Msg_DelConfirm, Resources.Msg_Title_Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
        {
            int index = listViewNode.SelectedIndices[0];
            listViewNode.Items.RemoveAt(index);
            IsSavedJD = false;
        }
    }
    else
    {
        MessageBox.Show(Resources.Msg_NoItemSelected, Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
    }
}

/// <summary>
/// Converts every row through MydoubleParse into JDData and builds a new alignment from it.
/// MakeJDData and then MakeAlignmentSections must both return true, and InitSectionBoundBox runs
/// before the viewer is shown. Either failure shows the invalid-input message, and an empty list
/// shows the no-data message. No try is around this, so a non-numeric cell throws out of the
/// handler.
/// </summary>
private void btViewA_Click(object sender, EventArgs e)
{
    if (listViewNode.Items.Count > 0)
    {
        int count = listViewNode.Items.Count;
        RoadAlgorithm.JDData[] jdData = new RoadAlgorithm.JDData[count];
        for (int i = 0; i < count; i++)
        {
            ListViewItem item = listViewNode.Items[i];
            jdData[i].Name = item.SubItems[0].Text;
            jdData[i].S = MydoubleParse(item.SubItems[1].Text);
            jdData[i].X = MydoubleParse(item.SubItems[2].Text);
            jdData[i].Y = MydoubleParse(item.SubItems[3].Text);
            jdData[i].R = MydoubleParse(item.SubItems[4].Text);
            jdData[i].L1 = MydoubleParse(item.SubItems[5].Text);
            jdData[i].L2 = MydoubleParse(item.SubItems[6].Text);
        }
        // Assigned through the property, so the alignment this control keeps is replaced even when
        // one of the checks below fails.
        roadAlignment = new RoadAlgorithm.RoadAlignment();
        roadAlignment.JDdata = jdData;
        if (roadAlignment.MakeJDData())
        {
            if (roadAlignment.MakeAlignmentSections())
            {
                roadAlignment.InitSectionBoundBox();
                // The wait cursor covers only the construction of the viewer form.
                Cursor.Current = Cursors.WaitCursor;
                frmShowCenterLine showForm = new frmShowCenterLine(roadAlignment);
                Cursor.Current = Cursors.Default;
                showForm.Boss = this;
                showForm.ShowDialog();
                return;
            }
            MessageBox.Show(Resources.Msg_InvalidInput, Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            return;
        }
        MessageBox.Show(Resources.Msg_InvalidInput, Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        return;
    }
    MessageBox.Show(Resources.Msg_NoDataInputed, Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
}

/// <summary>
/// Writes the JD file. The first line is empty, then one line per row: Name,X,Y,S,R,L1,L2. In the
/// file X and Y come before S, unlike the list columns. Cells pass through MydoubleParse and
/// ToString, so blank cells are written as 0. For example, row JD1 with S 100, X 5, Y 6 and blank
/// R, L1, L2 gives "JD1,5,6,100,0,0,0".
/// </summary>
private void btSaveA_Click(object sender, EventArgs e)
{
    if (listViewNode.Items.Count > 0)
    {
        FileDialogResult fileResult = new FileDialogResult();
        DialogResult result = Document.SelectFile(this, false, Resources.Txt_FileFilter_PHI, Resources.Txt_CenterLine, ref fileResult);
        if (result == DialogResult.OK)
        {
            // The chosen path is opened for writing and replaces any earlier content of that file.
            // It is recorded before the rows are converted.
            StreamWriter writer = new StreamWriter(fileResult.SelectedFileFullPath);
            JDFileFullPath = fileResult.SelectedFileFullPath;
            int count = listViewNode.Items.Count;
            RoadAlgorithm.JDData[] jdData = new RoadAlgorithm.JDData[count];
            for (int i = 0; i < count; i++)
            {
                ListViewItem item = listViewNode.Items[i];
                jdData[i].Name = item.SubItems[0].Text;
                jdData[i].S = MydoubleParse(item.SubItems[1].Text);
                jdData[i].X = MydoubleParse(item.SubItems[2].Text);
                jdData[i].Y = MydoubleParse(item.SubItems[3].Text);
                jdData[i].R = MydoubleParse(item.SubItems[4].Text);
                jdData[i].L1 = MydoubleParse(item.SubItems[5].Text);
                jdData[i].L2 = MydoubleParse(item.SubItems[6].Text);
            }
            // btImportA skips the first line when it reads, so this empty line must be written
            // first.
            writer.WriteLine("");
            for (int i = 0; i < count; i++)
            {
                writer.WriteLine(jdData[i].Name + "," + jdData[i].X.ToString() + "," + jdData[i].Y.ToString() + "," + jdData[i].S.ToString() + "," + jdData[i].R.ToString() + "," + jdData[i].L1.ToString() + "," + jdData[i].L2.ToString());
            }
            writer.Close();
            MessageBox.Show(Resources.Msg_WriteFileSucceed);
            IsSavedJD = true;
        }
    }
    else
    {
        MessageBox.Show(Resources.Msg_NoDataInputed, Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
    }
}

/// <summary>
/// Needs at least three rows. If the rows are unsaved, a notice is shown, then the same file dialog
/// and the same write as btSaveA, without the success message. Cancelling the dialog leaves the
/// flag false, and the load still goes on with the earlier path. With one or two rows only the
/// failure message appears, and with none the no-data message is shown as well.
/// </summary>
private void btLoadA_Click(object sender, EventArgs e)
{
    if (listViewNode.Items.Count > 2 && !IsSavedJD)
    {
        DialogResult answer = MessageBox.Show(Resources.Msg_FileNoSave_FirstSave, Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        if (DialogResult.OK == answer)
        {
            FileDialogResult fileResult = new FileDialogResult();
            DialogResult result = Document.SelectFile(this, false, Resources.Txt_FileFilter_PHI, Resources.Txt_CenterLine, ref fileResult);
            if (result == DialogResult.OK)
            {
                StreamWriter writer = new StreamWriter(fileResult.SelectedFileFullPath);
                JDFileFullPath = fileResult.SelectedFileFullPath;
                int count = listViewNode.Items.Count;
                RoadAlgorithm.JDData[] jdData = new RoadAlgorithm.JDData[count];
                for (int i = 0; i < count; i++)
                {
                    ListViewItem item = listViewNode.Items[i];
                    jdData[i].Name = item.SubItems[0].Text;
                    jdData[i].S = MydoubleParse(item.SubItems[1].Text);
                    jdData[i].X = MydoubleParse(item.SubItems[2].Text);
                    jdData[i].Y = MydoubleParse(item.SubItems[3].Text);
                    jdData[i].R = MydoubleParse(item.SubItems[4].Text);
                    jdData[i].L1 = MydoubleParse(item.SubItems[5].Text);
                    jdData[i].L2 = MydoubleParse(item.SubItems[6].Text);
                }
                writer.WriteLine("");
                for (int i = 0; i < count; i++)
                {
                    writer.WriteLine(string.Concat(new string[] { jdData[i].Name, ",", jdData[i].X.ToString(), ",", jdData[i].Y.ToString(), ",", jdData[i].S.ToString(), ",", jdData[i].R.ToString(), ",", jdData[i].L1.ToString(), ",", jdData[i].L2.ToString() }));
                }
                writer.Close();
                IsSavedJD = true;
            }
        }
    }
    // The same three-row rule as above; one or two rows fall through to the plain failure message
    // below.
    if (listViewNode.Items.Count > 2)
    {
        // Reads the file on disk, not the rows on screen, so what becomes active is the last JD
        // file saved or imported. LoadFile, MakeJDData and MakeAlignmentSections must each
        // succeed, in that order.
        if (Document.SurveySet.RoadAlignment.LoadFile(JDFileFullPath))
        {
            if (Document.SurveySet.RoadAlignment.MakeJDData())
            {
                if (Document.SurveySet.RoadAlignment.MakeAlignmentSections())
                {
                    Document.SurveySet.RoadAlignment.InitSectionBoundBox();
                    // The first section's start station L0 becomes the stake sampling station, the
                    // sampling form's old station and the cross-section survey station. GetPosAtL
                    // then writes the X and Y at that station into the staking point.
                    Document.SurveySet.RoadStakePtSamplingStation = Document.SurveySet.RoadAlignment.Sections[0].L0;
                    frmStakeSamplePoint.Instance.oldStation = Document.SurveySet.RoadStakePtSamplingStation;
                    Document.MySet.RoadCrossSectionSurveyStation = Document.SurveySet.RoadAlignment.Sections[0].L0;
                    Document.SurveySet.RoadAlignment.GetPosAtL(Document.SurveySet.RoadAlignment.Sections[0].L0, ref Document.SurveySet.StakingPointRoad.Xyh.x, ref Document.SurveySet.StakingPointRoad.Xyh.y);
                    // From here the document uses this alignment. IsStakeRoadDefined being true
                    // also makes Initialize keep the rows the next time it runs.
                    Document.SurveySet.RoadAlignmentFilePath = JDFileFullPath;
                    Document.SurveySet.RoadAlignment.IsDrawJDs = Document.SurveySet.IsDrawJDs;
                    Document.SurveySet.IsStakeRoadDefined = true;
                    MessageBox.Show(Resources.TxT_Loadsuccess);
                    return;
                }
                MessageBox.Show(string.Concat(Resources.Msg_InvalidInput, "", Resources.Txt_LoadFailure));
                return;
            }
            MessageBox.Show(string.Concat(Resources.Msg_InvalidInput, "", Resources.Txt_LoadFailure));
            return;
        }
        MessageBox.Show(Resources.Txt_LoadFailure);
        return;
    }
    // One or two rows reach this point and get the load-failure message.
    if (listViewNode.Items.Count > 0)
    {
        MessageBox.Show(string.Concat("", Resources.Txt_LoadFailure));
        return;
    }
    MessageBox.Show(string.Concat(Resources.Msg_NoDataInputed, "", Resources.Txt_LoadFailure));
}

/// <summary>
/// With rows present, CloseCheck must allow the import first. The file is read twice: the first
/// pass counts lines, the second skips the first line and parses each remaining line as
/// Name,X,Y,S,R,L1,L2 with double.Parse. Unlike MydoubleParse, an empty field fails here. For
/// example, an empty line plus three data lines gives lineCount 4 and three rows. Any exception
/// ends in the read-failure message.
/// </summary>
private void btImportA_Click(object sender, EventArgs e)
{
    try
    {
        if (listViewNode.Items.Count > 0 && !CloseCheck())
        {
            return;
        }
        FileDialogResult fileResult = new FileDialogResult();
        DialogResult result = Document.SelectFile(this, true, Resources.Txt_FileFilter_PHI, Resources.Txt_CenterLine, ref fileResult);
        if (result == DialogResult.OK)
        {
            int lineCount = 0;
            string line;
            string[] fields;
            StreamReader reader = new StreamReader(fileResult.SelectedFileFullPath);
            while (!reader.EndOfStream)
            {
                line = reader.ReadLine();
                lineCount++;
            }
            reader.Close();
            // One entry per line after the first. An empty file makes the size negative, and the
            // array creation throws into the catch.
            RoadAlgorithm.JDData[] jdData = new RoadAlgorithm.JDData[lineCount - 1];
            reader = new StreamReader(fileResult.SelectedFileFullPath);
            // Skips the first line, which btSaveA writes empty.
            line = reader.ReadLine();
            for (int i = 0; i < lineCount - 1; i++)
            {
                line = reader.ReadLine();
                fields = line.Split(new char[] { ',' });
                jdData[i].Name = fields[0];
                jdData[i].X = double.Parse(fields[1]);
                jdData[i].Y = double.Parse(fields[2]);
                jdData[i].S = double.Parse(fields[3]);
                jdData[i].R = double.Parse(fields[4]);
                jdData[i].L1 = double.Parse(fields[5]);
                jdData[i].L2 = double.Parse(fields[6]);
            }
            reader.Close();
            // The list is cleared and the file taken only after every line has parsed, so a bad
            // line leaves the current rows and file and shows the read-failure message.
            JDFileFullPath = fileResult.SelectedFileFullPath;
            // Rows are rebuilt in list column order from the parsed values, so the numbers are
            // shown as double.ToString prints them.
            listViewNode.Items.Clear();
            for (int i = 0; i < jdData.Length; i++)
            {
                ListViewItem item = new ListViewItem(jdData[i].Name);
                item.SubItems.Add(jdData[i].S.ToString());
                item.SubItems.Add(jdData[i].X.ToString());
                item.SubItems.Add(jdData[i].Y.ToString());
                item.SubItems.Add(jdData[i].R.ToString());
                item.SubItems.Add(jdData[i].L1.ToString());
                item.SubItems.Add(jdData[i].L2.ToString());
                listViewNode.Items.Add(item);
            }
            // The rows now match the file on disk, so the JD list counts as saved.
            IsSavedJD = true;
        }
    }
    catch
    {
        MessageBox.Show(Resources.Msg_ReadFileFailed);
    }
}

/// <summary>
/// Appends a section row from the editor's five texts: name, start radius, end radius, length and
/// direction.
/// </summary>
private void buttonAddB_Click(object sender, EventArgs e)
{
    frmCenterLineEditor2 editor = new frmCenterLineEditor2();
    editor.Boss = this;
    if (editor.ShowDialog() == DialogResult.OK)
    {
        ListViewItem item = new ListViewItem(editor.SectionName);
        item.SubItems.Add(editor.R1);
        item.SubItems.Add(editor.R2);
        item.SubItems.Add(editor.LS);
        item.SubItems.Add(editor.Direct);
        listViewBlock.Items.Add(item);
        IsSavedSec = false;
    }
}

/// <summary>
/// Puts the new row in front of the first selected row, at its index. The editor opens with no
/// values.
/// </summary>
private void buttonInsertB_Click(object sender, EventArgs e)
{
    if (listViewBlock.SelectedIndices.Count > 0)
    {
        int index = listViewBlock.SelectedIndices[0];
        frmCenterLineEditor2 editor = new frmCenterLineEditor2();
        editor.Boss = this;
        if (editor.ShowDialog() == DialogResult.OK)
        {
            ListViewItem item = new ListViewItem(editor.SectionName);
            item.SubItems.Add(editor.R1);
            item.SubItems.Add(editor.R2);
            item.SubItems.Add(editor.LS);
            item.SubItems.Add(editor.Direct);
            listViewBlock.Items.Insert(index, item);
            IsSavedSec = false;
        }
    }
    else
    {
        MessageBox.Show(Resources.Msg_NoItemSelected, Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
    }
}

/// <summary>
/// Seeds the editor with the five cells in list order and puts the result back at the same index.
/// Cancelling leaves the row unchanged.
/// </summary>
private void buttonEditB_Click(object sender, EventArgs e)
{
    if (listViewBlock.SelectedIndices.Count > 0)
    {
        int index = listViewBlock.SelectedIndices[0];
        ListViewItem selected = listViewBlock.Items[index];
        frmCenterLineEditor2 editor = new frmCenterLineEditor2(selected.SubItems[0].Text, selected.SubItems[1].Text, selected.SubItems[2].Text, selected.SubItems[3].Text, selected.SubItems[4].Text);
        editor.Boss = this;
        if (editor.ShowDialog() == DialogResult.OK)
        {
            listViewBlock.Items.RemoveAt(index);
            ListViewItem item = new ListViewItem(editor.SectionName);
            item.SubItems.Add(editor.R1);
            item.SubItems.Add(editor.R2);
            item.SubItems.Add(editor.LS);
            item.SubItems.Add(editor.Direct);
            listViewBlock.Items.Insert(index, item);
            IsSavedSec = false;
        }
    }
    else
    {
        MessageBox.Show(Resources.Msg_NoItemSelected, Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
    }
}

/// <summary>
/// Removes the first selected section row after the user answers Yes.
/// </summary>
private void buttonDeleteB_Click(object sender, EventArgs e)
{
    if (listViewBlock.SelectedIndices.Count > 0)
    {
        if (MessageBox.Show(Resources.Msg_DelConfirm, Resources.Msg_Title_Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
        {
            int index = listViewBlock.SelectedIndices[0];
            listViewBlock.Items.RemoveAt(index);
            IsSavedSec = false;
        }
    }
    else
    {
        MessageBox.Show(Resources.Msg_NoItemSelected, Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
    }
}

/// <summary>
/// Needs at least one row and non-empty X, Y and station fields; the azimuth field may be empty.
/// Every section gets the same start X, Y, station and azimuth from the fields, and only curvature,
/// length and direction come from its row. MakeSectionData and InitSectionBoundBox then run on the
/// full array. Any parse failure ends the handler with no message.
/// </summary>
private void btViewB_Click(object sender, EventArgs e)
{
    if (listViewBlock.Items.Count > 0 && textBoxX.Text != "" && textBoxY.Text != "" && textBoxL0.Text != "")
    {
        try
        {
            int count = listViewBlock.Items.Count;
            RoadAlgorithm.RoadSection[] sections = new RoadAlgorithm.RoadSection[count];
            double startX = double.Parse(textBoxX.Text);
            double startY = double.Parse(textBoxY.Text);
            double startStation = double.Parse(textBoxL0.Text);
            double azimuth = 0.0;
            // Reads the DMS text of the azimuth field into a number. The return value of
            // FromString is not used.
            Dms.FromString(textBoxA.Text, Dms.StringType.DMS, false, out azimuth);
            for (int i = 0; i < count; i++)
            {
                sections[i] = new RoadAlgorithm.RoadSection();
                ListViewItem item = listViewBlock.Items[i];
                sections[i].Name = item.SubItems[0].Text;
                sections[i].XA = startX;
                sections[i].YA = startY;
                sections[i].L0 = startStation;
                sections[i].aA = azimuth;
                // A blank radius gives curvature 0. Otherwise curvature is 1/R, so R 500 gives KA
                // 0.002.
                if (item.SubItems[1].Text == "")
                {
                    sections[i].KA = 0.0;
                }
                else
                {
                    sections[i].KA = 1.0 / double.Parse(item.SubItems[1].Text);
                }
                if (item.SubItems[2].Text == "")
                {
                    sections[i].KB = 0.0;
                }
                else
                {
                    sections[i].KB = 1.0 / double.Parse(item.SubItems[2].Text);
                }
                sections[i].Length = double.Parse(item.SubItems[3].Text);
                // The editors' left texts ("Left", "左转") give -1, any other text 1.
                if (item.SubItems[4].Text == "Left" || item.SubItems[4].Text.StartsWith("左"))
                {
                    sections[i].Direction = -1.0;
                }
                else
                {
                    sections[i].Direction = 1.0;
                }
            }
            // A new alignment replaces the one kept by this control before the viewer opens.
            roadAlignment = new RoadAlgorithm.RoadAlignment();
            roadAlignment.Sections = sections;
            roadAlignment.MakeSectionData();
            roadAlignment.InitSectionBoundBox();
            Cursor.Current = Cursors.WaitCursor;
            frmShowCenterLine showForm = new frmShowCenterLine(roadAlignment);
            Cursor.Current = Cursors.Default;
            showForm.Boss = this;
            showForm.ShowDialog();
        }
        catch
        {
        }
    }
    else
    {
        MessageBox.Show(Resources.Msg_NoDataInputed, Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
    }
}

private void btSaveB_Click(object sender, EventArgs e)
{
    if (listViewBlock.Items.Count > 0)
    {
        FileDialogResult fileResult = new FileDialogResult();
        DialogResult result = Document.SelectFile(this, false, Resources.Txt_FileFilter_Sec, Resources.Txt_CenterLine, ref fileResult);
        if (result == DialogResult.OK)
        {
            StreamWriter writer = new StreamWriter(fileResult.SelectedFileFullPath);
            SecFileFullPath = fileResult.SelectedFileFullPath;
            double azimuth = 0.0;
            Dms.FromString(textBoxA.Text, Dms.StringType.DMS, false, out azimuth);
            writer.WriteLine("");
            writer.WriteLine(textBoxX.Text + "," + textBoxY.Text + "," + textBoxL0.Text + "," + azimuth.ToString());
            writer.WriteLine("");
            for (int i = 0; i < listViewBlock.Items.Count; i++)
            {
                ListViewItem item = listViewBlock.Items[i];
                string radiusEnd, radiusStart;
                // Both branches give the cell text, so a blank radius is written as an empty
                // field, for example "S1,,500,80,Left".
                if (item.SubItems[1].Text == "")
                {
                    radiusStart = "";
                }
                else
                {
                    radiusStart = item.SubItems[1].Text;
                }
                if (item.SubItems[2].Text == "")
                {
                    radiusEnd = "";
                }
                else
                {
                    radiusEnd = item.SubItems[2].Text;
                }
                writer.WriteLine(item.SubItems[0].Text + "," + radiusStart + "," + radiusEnd + "," + item.SubItems[3].Text + "," + item.SubItems[4].Text);
            }
            writer.Close();
            MessageBox.Show(Resources.Msg_WriteFileSucceed);
            IsSavedSec = true;
        }
    }
    else
    {
        MessageBox.Show(Resources.Msg_NoDataInputed);
    }
}

/// <summary>
/// Same activation sequence as btLoadA, but it reads SecFileFullPath with LoadFileSec and needs
/// only one row. The file last saved or imported in section mode is the one loaded.
/// </summary>
private void btLoadB_Click(object sender, EventArgs e)
{
    // Unsaved rows are first written through the same file dialog and layout as btSaveB, without
    // the success message. The load then reads SecFileFullPath, which may still hold an earlier
    // file if the dialog was cancelled.
    if (listViewBlock.Items.Count > 0 && !IsSavedSec)
    {
        DialogResult answer = MessageBox.Show(Resources.Msg_FileNoSave_FirstSave, Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        if (DialogResult.OK == answer)
        {
            FileDialogResult fileResult = new FileDialogResult();
            DialogResult result = Document.SelectFile(this, false, Resources.Txt_FileFilter_Sec, Resources.Txt_CenterLine, ref fileResult);
            if (result == DialogResult.OK)
            {
                StreamWriter writer = new StreamWriter(fileResult.SelectedFileFullPath);
                SecFileFullPath = fileResult.SelectedFileFullPath;
                double azimuth = 0.0;
                Dms.FromString(textBoxA.Text, Dms.StringType.DMS, false, out azimuth);
                writer.WriteLine("");
                writer.WriteLine(string.Concat(new string[] { textBoxX.Text, ",", textBoxY.Text, ",", textBoxL0.Text, ",", azimuth.ToString() }));
                writer.WriteLine("");
                for (int i = 0; i < listViewBlock.Items.Count; i++)
                {
                    ListViewItem item = listViewBlock.Items[i];
                    string radiusEnd, radiusStart;
                    if (item.SubItems[1].Text == "")
                    {
                        radiusStart = "";
                    }
                    else
                    {
                        radiusStart = item.SubItems[1].Text;
                    }
                    if (item.SubItems[2].Text == "")
                    {
                        radiusEnd = "";
                    }
                    else
                    {
                        radiusEnd = item.SubItems[2].Text;
                    }
                    writer.WriteLine(string.Concat(new string[] { item.SubItems[0].Text, ",", radiusStart, ",", radiusEnd, ",", item.SubItems[3].Text, ",", item.SubItems[4].Text }));
                }
                writer.Close();
                IsSavedSec = true;
            }
        }
    }
    if (listViewBlock.Items.Count > 0)
    {
        if (Document.SurveySet.RoadAlignment.LoadFileSec(SecFileFullPath))
        {
            // Emptying JDdata leaves the document alignment with no intersection points from an
            // earlier JD load. MakeSectionData takes the place of MakeJDData for this kind of
            // file.
            Document.SurveySet.RoadAlignment.JDdata = new RoadAlgorithm.JDData[0];
            Document.SurveySet.RoadAlignment.MakeSectionData();
            Document.SurveySet.RoadAlignment.InitSectionBoundBox();
            Document.SurveySet.RoadStakePtSamplingStation = Document.SurveySet.RoadAlignment.Sections[0].L0;
            frmStakeSamplePoint.Instance.oldStation = Document.SurveySet.RoadStakePtSamplingStation;
            Document.MySet.RoadCrossSectionSurveyStation = Document.SurveySet.RoadAlignment.Sections[0].L0;
            Document.SurveySet.RoadAlignment.GetPosAtL(Document.SurveySet.RoadAlignment.Sections[0].L0, ref Document.SurveySet.StakingPointRoad.Xyh.x, ref Document.SurveySet.StakingPointRoad.Xyh.y);
            Document.SurveySet.RoadAlignmentFilePath = SecFileFullPath;
            Document.SurveySet.RoadAlignment.IsDrawJDs = Document.SurveySet.IsDrawJDs;
            Document.SurveySet.IsStakeRoadDefined = true;
            MessageBox.Show(Resources.TxT_Loadsuccess);
        }
        else
        {
            MessageBox.Show(Resources.Txt_LoadFailure);
        }
    }
    else
    {
        MessageBox.Show(string.Concat(Resources.Msg_NoDataInputed, "", Resources.Txt_LoadFailure));
    }
}

private void btImportB_Click(object sender, EventArgs e)
{
    if (listViewBlock.Items.Count > 0 && !CloseCheck())
    {
        return;
    }
    try
    {
        FileDialogResult fileResult = new FileDialogResult();
        DialogResult result = Document.SelectFile(this, true, Resources.Txt_FileFilter_Sec, Resources.Txt_CenterLine, ref fileResult);
        if (result == DialogResult.OK)
        {
            int lineCount = 0;
            string line;
            string[] fields;
            StreamReader reader = new StreamReader(fileResult.SelectedFileFullPath);
            while (!reader.EndOfStream)
            {
                line = reader.ReadLine();
                lineCount++;
            }
            reader.Close();
            reader = new StreamReader(fileResult.SelectedFileFullPath);
            line = reader.ReadLine();
            line = reader.ReadLine();
            string[] start = line.Split(new char[] { ',' });
            // The stored azimuth is a number and is turned back into DMS text for textBoxA below.
            double azimuth = double.Parse(start[3]);
            List<ListViewItem> items = new List<ListViewItem>();
            line = reader.ReadLine();
            for (int i = 0; i < lineCount - 3; i++)
            {
                line = reader.ReadLine();
                fields = line.Split(new char[] { ',' });
                ListViewItem item = new ListViewItem(fields[0]);
                if (fields[1] == "")
                {
                    item.SubItems.Add("");
                }
                else
                {
                    item.SubItems.Add(fields[1]);
                }
                if (fields[2] == "")
                {
                    item.SubItems.Add("");
                }
                else
                {
                    item.SubItems.Add(fields[2]);
                }
                item.SubItems.Add(fields[3]);
                item.SubItems.Add(fields[4]);
                items.Add(item);
            }
            reader.Close();
            // The start fields, rows and file change only after every line has parsed, so a bad
            // line leaves them and shows the read-failure message.
            SecFileFullPath = fileResult.SelectedFileFullPath;
            textBoxX.Text = start[0];
            textBoxY.Text = start[1];
            textBoxL0.Text = start[2];
            textBoxA.Text = Dms.ToString(azimuth, Dms.StringType.DMS, false, false);
            listViewBlock.Items.Clear();
            listViewBlock.Items.AddRange(items.ToArray());
            IsSavedSec = true;
        }
    }
    catch
    {
        MessageBox.Show(Resources.Msg_ReadFileFailed);
    }
}

/// <summary>
/// The first section starts at the CX/CY fields. Each later one starts at the end (XB, YB) of the
/// last section in sectionCoordinate, so the new section continues from where the line ends. The
/// editor's start and end coordinates, curvatures K1 and K2, and azimuth A go into a RoadSection.
/// The row shows only the text values.
/// </summary>
private void buttonAddC_Click(object sender, EventArgs e)
{
    double startX;
    double startY = 0.0;
    // An empty start field the section needs is refused as the view refuses it.
    if (textBoxCL0.Text == "" || (listViewClock.Items.Count == 0 && (textBoxCX.Text == "" || textBoxCY.Text == "")))
    {
        MessageBox.Show(Resources.Msg_NoDataInputed, Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        return;
    }
    if (listViewClock.Items.Count == 0)
    {
        startX = double.Parse(textBoxCX.Text);
        startY = double.Parse(textBoxCY.Text);
    }
    else
    {
        // The previous end point; it is valid because SetCoordinate re-chained it after the last
        // change.
        startX = sectionCoordinate[sectionCoordinate.Count - 1].XB;
        startY = sectionCoordinate[sectionCoordinate.Count - 1].YB;
    }
    frmCenterLineEditor3 editor = new frmCenterLineEditor3(startX, startY);
    editor.Boss = this;
    if (editor.ShowDialog() == DialogResult.OK)
    {
        ListViewItem item = new ListViewItem(editor.SectionName);
        item.SubItems.Add(editor.R1);
        item.SubItems.Add(editor.R2);
        item.SubItems.Add(editor.LS);
        item.SubItems.Add(editor.Direct);
        listViewClock.Items.Add(item);
        IsSavedCoord = false;
        RoadAlgorithm.RoadSection section = new RoadAlgorithm.RoadSection();
        section.XA = double.Parse(editor.Xstart);
        section.YA = double.Parse(editor.Ystart);
        section.XB = double.Parse(editor.Xend);
        section.YB = double.Parse(editor.Yend);
        section.Length = double.Parse(editor.LS);
        // Each section takes its station from the CL0 field as it reads at this moment.
        section.L0 = double.Parse(textBoxCL0.Text);
        section.KA = editor.K1;
        section.KB = editor.K2;
        section.aA = editor.A;
        if (editor.Direct == "Left" || editor.Direct.StartsWith("左"))
        {
            section.Direction = -1.0;
        }
        else
        {
            section.Direction = 1.0;
        }
        sectionCoordinate.Add(section);
        // Recomputes the chain so the next Add or Insert reads up-to-date end points.
        SetCoordinate();
    }
}

/// <summary>
/// The new section takes the selected index in both the list and sectionCoordinate. Its start is
/// CX/CY when it goes at the top, or else the end of the section before it. For example, index 2
/// starts from sectionCoordinate[1].XB and YB. The section that was at that index moves down one,
/// and SetCoordinate then sets each end to the next start.
/// </summary>
private void buttonInsertC_Click(object sender, EventArgs e)
{
    if (listViewClock.SelectedIndices.Count > 0)
    {
        int index = listViewClock.SelectedIndices[0];
        double startX;
        double startY = 0.0;
        if (textBoxCL0.Text == "" || (index == 0 && (textBoxCX.Text == "" || textBoxCY.Text == "")))
        {
            MessageBox.Show(Resources.Msg_NoDataInputed, Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            return;
        }
        if (index == 0)
        {
            startX = double.Parse(textBoxCX.Text);
            startY = double.Parse(textBoxCY.Text);
        }
        else
        {
            startX = sectionCoordinate[index - 1].XB;
            startY = sectionCoordinate[index - 1].YB;
        }
        frmCenterLineEditor3 editor = new frmCenterLineEditor3(startX, startY);
        editor.Boss = this;
        if (editor.ShowDialog() == DialogResult.OK)
        {
            ListViewItem item = new ListViewItem(editor.SectionName);
            item.SubItems.Add(editor.R1);
            item.SubItems.Add(editor.R2);
            item.SubItems.Add(editor.LS);
            item.SubItems.Add(editor.Direct);
            listViewClock.Items.Insert(index, item);
            IsSavedCoord = false;
            RoadAlgorithm.RoadSection section = new RoadAlgorithm.RoadSection();
            section.XA = double.Parse(editor.Xstart);
            section.YA = double.Parse(editor.Ystart);
            section.XB = double.Parse(editor.Xend);
            section.YB = double.Parse(editor.Yend);
            section.Length = double.Parse(editor.LS);
            section.L0 = double.Parse(textBoxCL0.Text);
            section.KA = editor.K1;
            section.KB = editor.K2;
            section.aA = editor.A;
            if (editor.Direct == "Left" || editor.Direct.StartsWith("左"))
            {
                section.Direction = -1.0;
            }
            else
            {
                section.Direction = 1.0;
            }
            sectionCoordinate.Insert(index, section);
            SetCoordinate();
        }
    }
    else
    {
        MessageBox.Show(Resources.Msg_NoItemSelected, Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
    }
}

/// <summary>
/// Seeds the editor with the row's name, the stored start and end coordinates, and the row's cells
/// 2 and 4. The row and its section are both replaced at the same index, so the list and
/// sectionCoordinate stay in step, and SetCoordinate re-chains the line.
/// </summary>
private void buttonEditC_Click(object sender, EventArgs e)
{
    if (listViewClock.SelectedIndices.Count > 0)
    {
        int index = listViewClock.SelectedIndices[0];
        ListViewItem selected = listViewClock.Items[index];
        frmCenterLineEditor3 editor = new frmCenterLineEditor3(selected.SubItems[0].Text, sectionCoordinate[index].XA, sectionCoordinate[index].YA, sectionCoordinate[index].XB, sectionCoordinate[index].YB, selected.SubItems[2].Text, selected.SubItems[4].Text);
        editor.Boss = this;
        if (editor.ShowDialog() == DialogResult.OK)
        {
            listViewClock.Items.RemoveAt(index);
            ListViewItem item = new ListViewItem(editor.SectionName);
            item.SubItems.Add(editor.R1);
            item.SubItems.Add(editor.R2);
            item.SubItems.Add(editor.LS);
            item.SubItems.Add(editor.Direct);
            listViewClock.Items.Insert(index, item);
            IsSavedCoord = false;
            RoadAlgorithm.RoadSection section = new RoadAlgorithm.RoadSection();
            sectionCoordinate.RemoveAt(index);
            section.XA = double.Parse(editor.Xstart);
            section.YA = double.Parse(editor.Ystart);
            section.XB = double.Parse(editor.Xend);
            section.YB = double.Parse(editor.Yend);
            section.Length = double.Parse(editor.LS);
            section.L0 = double.Parse(textBoxCL0.Text);
            section.KA = editor.K1;
            section.KB = editor.K2;
            section.aA = editor.A;
            if (editor.Direct == "Left" || editor.Direct.StartsWith("左"))
            {
                section.Direction = -1.0;
            }
            else
            {
                section.Direction = 1.0;
            }
            sectionCoordinate.Insert(index, section);
            SetCoordinate();
        }
    }
    else
    {
        MessageBox.Show(Resources.Msg_NoItemSelected, Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
    }
}

/// <summary>
/// Removes the row and its section at the same index. If the first one is removed, the new first
/// section takes its start from the CX, CY and CL0 fields. When nothing is left, SetCoordinate is
/// skipped, because it indexes the last section and would fail on an empty array.
/// </summary>
private void buttonDeleteC_Click(object sender, EventArgs e)
{
    if (listViewClock.SelectedIndices.Count > 0)
    {
        if (MessageBox.Show(Resources.Msg_DelConfirm, Resources.Msg_Title_Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
        {
            int index = listViewClock.SelectedIndices[0];
            listViewClock.Items.RemoveAt(index);
            IsSavedCoord = false;
            sectionCoordinate.RemoveAt(index);
            if (sectionCoordinate.Count > 0)
            {
                if (index == 0)
                {
                    sectionCoordinate[0].XA = double.Parse(textBoxCX.Text);
                    sectionCoordinate[0].YA = double.Parse(textBoxCY.Text);
                    sectionCoordinate[0].L0 = double.Parse(textBoxCL0.Text);
                }
                SetCoordinate();
            }
        }
    }
    else
    {
        MessageBox.Show(Resources.Msg_NoItemSelected, Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
    }
}

/// <summary>
/// Works like btViewB, but the azimuth comes from the first stored section instead of a text field.
/// A radius cell holding "×" also counts as zero curvature. Sections are built from the row text
/// and the start fields, not from sectionCoordinate. Parse failures end the handler with no
/// message.
/// </summary>
private void btViewC_Click(object sender, EventArgs e)
{
    if (listViewClock.Items.Count > 0 && textBoxCX.Text != "" && textBoxCY.Text != "" && textBoxCL0.Text != "")
    {
        try
        {
            int count = listViewClock.Items.Count;
            RoadAlgorithm.RoadSection[] sections = new RoadAlgorithm.RoadSection[count];
            double startX = double.Parse(textBoxCX.Text);
            double startY = double.Parse(textBoxCY.Text);
            double startStation = double.Parse(textBoxCL0.Text);
            double azimuth = 0.0;
            // Reads sectionCoordinate[0], which exists whenever the list has rows, because the two
            // are kept in step.
            azimuth = sectionCoordinate[0].aA;
            for (int i = 0; i < count; i++)
            {
                sections[i] = new RoadAlgorithm.RoadSection();
                ListViewItem item = listViewClock.Items[i];
                sections[i].Name = item.SubItems[0].Text;
                sections[i].XA = startX;
                sections[i].YA = startY;
                sections[i].L0 = startStation;
                sections[i].aA = azimuth;
                if (item.SubItems[1].Text == "" || item.SubItems[1].Text == "×")
                {
                    sections[i].KA = 0.0;
                }
                else
                {
                    sections[i].KA = 1.0 / double.Parse(item.SubItems[1].Text);
                }
                if (item.SubItems[2].Text == "" || item.SubItems[2].Text == "×")
                {
                    sections[i].KB = 0.0;
                }
                else
                {
                    sections[i].KB = 1.0 / double.Parse(item.SubItems[2].Text);
                }
                sections[i].Length = double.Parse(item.SubItems[3].Text);
                if (item.SubItems[4].Text == "Left" || item.SubItems[4].Text.StartsWith("左"))
                {
                    sections[i].Direction = -1.0;
                }
                else
                {
                    sections[i].Direction = 1.0;
                }
            }
            roadAlignment = new RoadAlgorithm.RoadAlignment();
            roadAlignment.Sections = sections;
            roadAlignment.MakeSectionData();
            roadAlignment.InitSectionBoundBox();
            Cursor.Current = Cursors.WaitCursor;
            frmShowCenterLine showForm = new frmShowCenterLine(roadAlignment);
            Cursor.Current = Cursors.Default;
            showForm.Boss = this;
            showForm.ShowDialog();
        }
        catch
        {
        }
    }
    else
    {
        MessageBox.Show(Resources.Msg_NoDataInputed, Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
    }
}

/// <summary>
/// Same file layout as btSaveB and the same file filter, with the azimuth taken from the first
/// stored section. This is why btLoadC can use LoadFileSec, and why section and coordinate files
/// are read the same way.
/// </summary>
private void btSaveC_Click(object sender, EventArgs e)
{
    if (listViewClock.Items.Count > 0)
    {
        FileDialogResult fileResult = new FileDialogResult();
        DialogResult result = Document.SelectFile(this, false, Resources.Txt_FileFilter_Sec, Resources.Txt_CenterLine, ref fileResult);
        if (result == DialogResult.OK)
        {
            StreamWriter writer = new StreamWriter(fileResult.SelectedFileFullPath);
            CoordFileFullPath = fileResult.SelectedFileFullPath;
            double azimuth = 0.0;
            azimuth = sectionCoordinate[0].aA;
            writer.WriteLine("");
            writer.WriteLine(textBoxCX.Text + "," + textBoxCY.Text + "," + textBoxCL0.Text + "," + azimuth.ToString());
            writer.WriteLine("");
            for (int i = 0; i < listViewClock.Items.Count; i++)
            {
                ListViewItem item = listViewClock.Items[i];
                string radiusEnd, radiusStart;
                if (item.SubItems[1].Text == "")
                {
                    radiusStart = "";
                }
                else
                {
                    radiusStart = item.SubItems[1].Text;
                }
                if (item.SubItems[2].Text == "")
                {
                    radiusEnd = "";
                }
                else
                {
                    radiusEnd = item.SubItems[2].Text;
                }
                writer.WriteLine(item.SubItems[0].Text + "," + radiusStart + "," + radiusEnd + "," + item.SubItems[3].Text + "," + item.SubItems[4].Text);
            }
            writer.Close();
            MessageBox.Show(Resources.Msg_WriteFileSucceed);
            IsSavedCoord = true;
        }
    }
    else
    {
        MessageBox.Show(Resources.Msg_NoDataInputed);
    }
}

/// <summary>
/// Same sequence as btLoadB, using the coordinate fields, the first section's azimuth and
/// CoordFileFullPath. The file last saved or imported in coordinate mode is the one loaded into the
/// document.
/// </summary>
private void btLoadC_Click(object sender, EventArgs e)
{
    if (listViewClock.Items.Count > 0 && !IsSavedCoord)
    {
        DialogResult answer = MessageBox.Show(Resources.Msg_FileNoSave_FirstSave, Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        if (DialogResult.OK == answer)
        {
            FileDialogResult fileResult = new FileDialogResult();
            DialogResult result = Document.SelectFile(this, false, Resources.Txt_FileFilter_Sec, Resources.Txt_CenterLine, ref fileResult);
            if (result == DialogResult.OK)
            {
                StreamWriter writer = new StreamWriter(fileResult.SelectedFileFullPath);
                CoordFileFullPath = fileResult.SelectedFileFullPath;
                double azimuth = 0.0;
                // The first stored section's azimuth, as in btSaveC; it exists because there are
                // rows.
                azimuth = sectionCoordinate[0].aA;
                writer.WriteLine("");
                writer.WriteLine(string.Concat(new string[] { textBoxCX.Text, ",", textBoxCY.Text, ",", textBoxCL0.Text, ",", azimuth.ToString() }));
                writer.WriteLine("");
                for (int i = 0; i < listViewClock.Items.Count; i++)
                {
                    ListViewItem item = listViewClock.Items[i];
                    string radiusEnd, radiusStart;
                    if (item.SubItems[1].Text == "")
                    {
                        radiusStart = "";
                    }
                    else
                    {
                        radiusStart = item.SubItems[1].Text;
                    }
                    if (item.SubItems[2].Text == "")
                    {
                        radiusEnd = "";
                    }
                    else
                    {
                        radiusEnd = item.SubItems[2].Text;
                    }
                    writer.WriteLine(string.Concat(new string[] { item.SubItems[0].Text, ",", radiusStart, ",", radiusEnd, ",", item.SubItems[3].Text, ",", item.SubItems[4].Text }));
                }
                writer.Close();
                IsSavedCoord = true;
            }
        }
    }
    if (listViewClock.Items.Count > 0)
    {
        if (Document.SurveySet.RoadAlignment.LoadFileSec(CoordFileFullPath))
        {
            Document.SurveySet.RoadAlignment.JDdata = new RoadAlgorithm.JDData[0];
            Document.SurveySet.RoadAlignment.MakeSectionData();
            Document.SurveySet.RoadAlignment.InitSectionBoundBox();
            Document.SurveySet.RoadStakePtSamplingStation = Document.SurveySet.RoadAlignment.Sections[0].L0;
            frmStakeSamplePoint.Instance.oldStation = Document.SurveySet.RoadStakePtSamplingStation;
            Document.MySet.RoadCrossSectionSurveyStation = Document.SurveySet.RoadAlignment.Sections[0].L0;
            Document.SurveySet.RoadAlignment.GetPosAtL(Document.SurveySet.RoadAlignment.Sections[0].L0, ref Document.SurveySet.StakingPointRoad.Xyh.x, ref Document.SurveySet.StakingPointRoad.Xyh.y);
            Document.SurveySet.RoadAlignmentFilePath = CoordFileFullPath;
            Document.SurveySet.RoadAlignment.IsDrawJDs = Document.SurveySet.IsDrawJDs;
            Document.SurveySet.IsStakeRoadDefined = true;
            MessageBox.Show(Resources.TxT_Loadsuccess);
        }
        else
        {
            MessageBox.Show(Resources.Txt_LoadFailure);
        }
    }
    else
    {
        MessageBox.Show(string.Concat(Resources.Msg_NoDataInputed, "", Resources.Txt_LoadFailure));
    }
}

/// <summary>
/// Parses the file like btImportB. Then _roadAlignmentCoord.LoadFileSec reads the same file again
/// to obtain the sections. After MakeSectionData, the sections get the same end-point chaining as
/// in SetCoordinate, and sectionCoordinate is replaced with the result.
/// </summary>
private void btImportC_Click(object sender, EventArgs e)
{
    if (listViewClock.Items.Count > 0 && !CloseCheck())
    {
        return;
    }
    try
    {
        FileDialogResult fileResult = new FileDialogResult();
        DialogResult result = Document.SelectFile(this, true, Resources.Txt_FileFilter_Sec, Resources.Txt_CenterLine, ref fileResult);
        if (result == DialogResult.OK)
        {
            int lineCount = 0;
            string line;
            string[] fields;
            StreamReader reader = new StreamReader(fileResult.SelectedFileFullPath);
            while (!reader.EndOfStream)
            {
                line = reader.ReadLine();
                lineCount++;
            }
            reader.Close();
            reader = new StreamReader(fileResult.SelectedFileFullPath);
            line = reader.ReadLine();
            line = reader.ReadLine();
            string[] start = line.Split(new char[] { ',' });
            // The azimuth is parsed only so that a bad value fails the import. This mode has no
            // azimuth field to show it in.
            double.Parse(start[3]);
            List<ListViewItem> items = new List<ListViewItem>();
            line = reader.ReadLine();
            for (int i = 0; i < lineCount - 3; i++)
            {
                line = reader.ReadLine();
                fields = line.Split(new char[] { ',' });
                ListViewItem item = new ListViewItem(fields[0]);
                if (fields[1] == "")
                {
                    item.SubItems.Add("");
                }
                else
                {
                    item.SubItems.Add(fields[1]);
                }
                if (fields[2] == "")
                {
                    item.SubItems.Add("");
                }
                else
                {
                    item.SubItems.Add(fields[2]);
                }
                item.SubItems.Add(fields[3]);
                item.SubItems.Add(fields[4]);
                items.Add(item);
            }
            reader.Close();
            // The start fields, rows, sections and file change only once every line has parsed
            // and the file loads as sections, so a bad file, or one without sections, leaves them
            // and shows the read-failure message.
            if (!_roadAlignmentCoord.LoadFileSec(fileResult.SelectedFileFullPath))
            {
                MessageBox.Show(Resources.Msg_ReadFileFailed);
                return;
            }
            CoordFileFullPath = fileResult.SelectedFileFullPath;
            textBoxCX.Text = start[0];
            textBoxCY.Text = start[1];
            textBoxCL0.Text = start[2];
            listViewClock.Items.Clear();
            listViewClock.Items.AddRange(items.ToArray());
            IsSavedCoord = true;
            _roadAlignmentCoord.MakeSectionData();
            // Each section's end is set to the next section's start. For three sections: 0 ends at
            // 1's start, 1 ends at 2's start, and 2's end comes from GetPosAtL at its full length.
            for (int i = 0; i < _roadAlignmentCoord.Sections.Length - 1; i++)
            {
                _roadAlignmentCoord.Sections[i].XB = _roadAlignmentCoord.Sections[i + 1].XA;
                _roadAlignmentCoord.Sections[i].YB = _roadAlignmentCoord.Sections[i + 1].YA;
            }
            double endX = 0.0;
            double endY = 0.0;
            int last = _roadAlignmentCoord.Sections.Length - 1;
            _roadAlignmentCoord.Sections[last].GetPosAtL(_roadAlignmentCoord.Sections[last].Length, ref endX, ref endY);
            _roadAlignmentCoord.Sections[last].XB = endX;
            _roadAlignmentCoord.Sections[last].YB = endY;
            if (sectionCoordinate.Count > 0)
            {
                sectionCoordinate.Clear();
            }
            sectionCoordinate.AddRange(_roadAlignmentCoord.Sections);
        }
    }
    catch
    {
        MessageBox.Show(Resources.Msg_ReadFileFailed);
    }
}

/// <summary>
/// The mode buttons have ChangeCheckWhenClick set to false, so each handler sets all three Checked
/// states itself. Those states decide which handler every dispatcher calls, and only the matching
/// panel is left visible.
/// </summary>
private void btJD_Click(object sender, EventArgs e)
{
    btSection.Checked = btCoordinate.Checked = panelSection.Visible = panelCoordninate.Visible = false;
    btJD.Checked = panelJD.Visible = true;
}

/// <summary>
/// Shows the section panel and makes the section handlers the dispatch target.
/// </summary>
private void btSection_Click(object sender, EventArgs e)
{
    btSection.Checked = panelSection.Visible = true;
    btJD.Checked = btCoordinate.Checked = panelJD.Visible = panelCoordninate.Visible = false;
}

/// <summary>
/// Shows the coordinate panel. With neither of the other buttons checked, the dispatchers fall
/// through to the coordinate handlers.
/// </summary>
private void btCoordinate_Click(object sender, EventArgs e)
{
    btCoordinate.Checked = panelCoordninate.Visible = true;
    btJD.Checked = btSection.Checked = panelJD.Visible = panelSection.Visible = false;
}

/// <summary>
/// Returns true when the caller may go on and false to cancel. It asks only when some list has rows
/// and IsSaved is false. Yes saves every non-empty list and returns whether a save completed. No
/// discards the changes and returns true. Cancel returns false.
/// </summary>
public bool CloseCheck()
{
    if (listViewBlock.Items.Count > 0 || listViewClock.Items.Count > 0 || listViewNode.Items.Count > 0)
    {
        if (!IsSaved)
        {
            DialogResult answer = MessageBox.Show(Resources.Msg_ClearListViewConfirm, Resources.Msg_Title_Warning, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (DialogResult.Yes == answer)
            {
                EventArgs args = new EventArgs();
                if (listViewNode.Items.Count > 0)
                {
                    // Each save opens its own file dialog. Cancelling one leaves that list's flag
                    // false, so the IsSaved result below comes out false and the caller stops.
                    btSaveA_Click(this, args);
                }
                if (listViewBlock.Items.Count > 0)
                {
                    btSaveB_Click(this, args);
                }
                if (listViewClock.Items.Count > 0)
                {
                    btSaveC_Click(this, args);
                }
                return IsSaved;
            }
            if (DialogResult.No == answer)
            {
                return true;
            }
            return false;
        }
    }
    return true;
}

/// <summary>
/// The Add, Delete, Edit, Insert, Import, Save, View and Load keys go through the mode dispatchers,
/// so they act on the visible list. Both D and Delete run the delete dispatcher. L is registered
/// for Import and then for Load, and only the later registration answers, so L loads.
/// </summary>
protected override void RegistAccelerator()
{
    base.AddKey(buttonAdd, Keys.A, new EventHandler(buttonAdd_Click), Resources.TxtDescription_Add);
    base.AddKey(buttonDelete, Keys.D, new EventHandler(buttonDelete_Click), Resources.TxtDescription_Delete);
    base.AddKey(buttonDelete, Keys.Delete, new EventHandler(buttonDelete_Click), Resources.TxtDescription_Delete);
    base.AddKey(buttonEdit, Keys.E, new EventHandler(buttonEdit_Click), Resources.TxtDescription_Edit);
    base.AddKey(buttonInsert, Keys.I, new EventHandler(buttonInsert_Click), Resources.TxtDescription_Insert);
    base.AddKey(btImport, Keys.L, new EventHandler(btImport_Click), Resources.TxtDescription_Import);
    base.AddKey(btSave, Keys.S, new EventHandler(btSave_Click), Resources.TxtDescription_Save);
    base.AddKey(btView, Keys.V, new EventHandler(btView_Click), Resources.TxtDescription_View);
    // Load is registered without a description text, unlike the other keys.
    base.AddKey(BtLoad, Keys.L, new EventHandler(BtLoad_Click));
}

/// <summary>
/// Copies the X and Y of a point picked from the point list into the section-mode start fields. The
/// station and azimuth fields are not changed.
/// </summary>
private void btPt_Click(object sender, EventArgs e)
{
    if (frmPointFromList.Instance.ShowDialog(this) == DialogResult.OK)
    {
        textBoxX.Text = frmPointFromList.Instance.ReturnPt.Xyh.x.ToString("");
        textBoxY.Text = frmPointFromList.Instance.ReturnPt.Xyh.y.ToString("");
    }
}

/// <summary>
/// Fills the coordinate-mode start fields. sectionCoordinate is not changed here; the new start
/// reaches the first section at its next add, insert at the top or top delete.
/// </summary>
private void btCPt_Click(object sender, EventArgs e)
{
    if (frmPointFromList.Instance.ShowDialog(this) == DialogResult.OK)
    {
        textBoxCX.Text = frmPointFromList.Instance.ReturnPt.Xyh.x.ToString("");
        textBoxCY.Text = frmPointFromList.Instance.ReturnPt.Xyh.y.ToString("");
    }
}

/// <summary>
/// Each dispatcher checks btJD, then btSection, and otherwise calls the coordinate handler. The
/// coordinate handler is therefore the fallback when neither of the other two is checked.
/// </summary>
private void buttonAdd_Click(object sender, EventArgs e)
{
    if (btJD.Checked)
    {
        buttonAddA_Click(sender, e);
        return;
    }
    if (btSection.Checked)
    {
        buttonAddB_Click(sender, e);
        return;
    }
    buttonAddC_Click(sender, e);
}

private void buttonInsert_Click(object sender, EventArgs e)
{
    if (btJD.Checked)
    {
        buttonInsertA_Click(sender, e);
        return;
    }
    if (btSection.Checked)
    {
        buttonInsertB_Click(sender, e);
        return;
    }
    buttonInsertC_Click(sender, e);
}

private void buttonEdit_Click(object sender, EventArgs e)
{
    if (btJD.Checked)
    {
        buttonEditA_Click(sender, e);
        return;
    }
    if (btSection.Checked)
    {
        buttonEditB_Click(sender, e);
        return;
    }
    buttonEditC_Click(sender, e);
}

private void buttonDelete_Click(object sender, EventArgs e)
{
    if (btJD.Checked)
    {
        buttonDeleteA_Click(sender, e);
        return;
    }
    if (btSection.Checked)
    {
        buttonDeleteB_Click(sender, e);
        return;
    }
    buttonDeleteC_Click(sender, e);
}

/// <summary>
/// In any mode an import may first go through CloseCheck, which looks at all three lists, not only
/// the visible one.
/// </summary>
private void btImport_Click(object sender, EventArgs e)
{
    if (btJD.Checked)
    {
        btImportA_Click(sender, e);
        return;
    }
    if (btSection.Checked)
    {
        btImportB_Click(sender, e);
        return;
    }
    btImportC_Click(sender, e);
}

private void btSave_Click(object sender, EventArgs e)
{
    if (btJD.Checked)
    {
        btSaveA_Click(sender, e);
        return;
    }
    if (btSection.Checked)
    {
        btSaveB_Click(sender, e);
        return;
    }
    btSaveC_Click(sender, e);
}

private void btView_Click(object sender, EventArgs e)
{
    if (btJD.Checked)
    {
        btViewA_Click(sender, e);
        return;
    }
    if (btSection.Checked)
    {
        btViewB_Click(sender, e);
        return;
    }
    btViewC_Click(sender, e);
}

/// <summary>
/// Reached from the Load button and from the L key.
/// </summary>
private void BtLoad_Click(object sender, EventArgs e)
{
    if (btJD.Checked)
    {
        btLoadA_Click(sender, e);
        return;
    }
    if (btSection.Checked)
    {
        btLoadB_Click(sender, e);
        return;
    }
    btLoadC_Click(sender, e);
}

/// <summary>
/// Copies sectionCoordinate into the working alignment, runs MakeSectionData, and sets each end to
/// the next section's start. The last end is computed by GetPosAtL at the full length. The sections
/// are then copied back into sectionCoordinate so that later editors read the updated ends. At
/// least one section must be present, because the last index is read.
/// </summary>
private void SetCoordinate()
{
    _roadAlignmentCoord.Sections = sectionCoordinate.ToArray();
    _roadAlignmentCoord.MakeSectionData();
    for (int i = 0; i < _roadAlignmentCoord.Sections.Length - 1; i++)
    {
        _roadAlignmentCoord.Sections[i].XB = _roadAlignmentCoord.Sections[i + 1].XA;
        _roadAlignmentCoord.Sections[i].YB = _roadAlignmentCoord.Sections[i + 1].YA;
    }
    double endX = 0.0;
    double endY = 0.0;
    int last = _roadAlignmentCoord.Sections.Length - 1;
    _roadAlignmentCoord.Sections[last].GetPosAtL(_roadAlignmentCoord.Sections[last].Length, ref endX, ref endY);
    _roadAlignmentCoord.Sections[last].XB = endX;
    _roadAlignmentCoord.Sections[last].YB = endY;
    // Clearing and then adding replaces the contents with the freshly chained sections.
    if (sectionCoordinate.Count > 0)
    {
        sectionCoordinate.Clear();
    }
    sectionCoordinate.AddRange(_roadAlignmentCoord.Sections);
}

/// <summary>
/// Sets the X/Y captions of the section and coordinate fields and of JD columns 2 and 3 from
/// IsShowXYH. Only the captions change; the cell order and the file layout stay the same.
/// </summary>
private void InitiaNEZ()
{
    label2.Text = label8.Text = NEZcoordinate.XtoN(Document.SurveySet.IsShowXYH);
    label4.Text = label7.Text = NEZcoordinate.YtoE(Document.SurveySet.IsShowXYH);
    listViewNode.Columns[2].Text = NEZcoordinate.ListViewXtoN(Document.SurveySet.IsShowXYH);
    listViewNode.Columns[3].Text = NEZcoordinate.ListViewYtoE(Document.SurveySet.IsShowXYH);
}
/// <summary> 
/// 清理所有正在使用的资源。
/// </summary>
protected override void Dispose(bool disposing)
{
    if (disposing && components != null)
    {
        components.Dispose();
    }
    base.Dispose(disposing);
}

/// <summary>
/// Builds the layout and applies texts and images from the resource file. It wires the toolbar
/// buttons to the dispatchers and the three mode buttons to their handlers, and starts with btJD
/// checked.
/// </summary>
private void InitializeComponent()
{
    components = new Container();
    ComponentResourceManager resources = new ComponentResourceManager(typeof(ctlCenterLine));
    listViewNode = new ListView();
    columnHeader1 = new ColumnHeader();
    columnHeader4 = new ColumnHeader();
    columnHeader2 = new ColumnHeader();
    columnHeader3 = new ColumnHeader();
    columnHeader5 = new ColumnHeader();
    columnHeader6 = new ColumnHeader();
    columnHeader7 = new ColumnHeader();
    listViewBlock = new ListView();
    columnHeader8 = new ColumnHeader();
    columnHeader16 = new ColumnHeader();
    columnHeader17 = new ColumnHeader();
    columnHeader12 = new ColumnHeader();
    columnHeader13 = new ColumnHeader();
    panelJD = new PanelEx(components);
    buttonDelete = new QUADATIAButton(components);
    buttonEdit = new QUADATIAButton(components);
    buttonInsert = new QUADATIAButton(components);
    buttonAdd = new QUADATIAButton(components);
    btImport = new QUADATIAButton(components);
    btSave = new QUADATIAButton(components);
    btView = new QUADATIAButton(components);
    panelSection = new PanelEx(components);
    btPt = new QUADATIAButton(components);
    textBoxA = new QUADATIATextBox();
    textBoxL0 = new QUADATIATextBox();
    textBoxY = new QUADATIATextBox();
    textBoxX = new QUADATIATextBox();
    label11 = new Label();
    label1 = new Label();
    label10 = new Label();
    label4 = new Label();
    label2 = new Label();
    listViewClock = new ListView();
    columnHeader9 = new ColumnHeader();
    columnHeader10 = new ColumnHeader();
    columnHeader11 = new ColumnHeader();
    columnHeader14 = new ColumnHeader();
    columnHeader15 = new ColumnHeader();
    btSection = new ImageButton();
    btJD = new ImageButton();
    BtLoad = new QUADATIAButton(components);
    btCoordinate = new ImageButton();
    panelCoordninate = new PanelEx(components);
    btCPt = new QUADATIAButton(components);
    textBoxCL0 = new QUADATIATextBox();
    textBoxCY = new QUADATIATextBox();
    textBoxCX = new QUADATIATextBox();
    label5 = new Label();
    label6 = new Label();
    label7 = new Label();
    label8 = new Label();
    panelJD.SuspendLayout();
    panelSection.SuspendLayout();
    panelCoordninate.SuspendLayout();
    SuspendLayout();
    // 
    // listViewNode
    // 
    listViewNode.Columns.Add(columnHeader1);
    listViewNode.Columns.Add(columnHeader4);
    listViewNode.Columns.Add(columnHeader2);
    listViewNode.Columns.Add(columnHeader3);
    listViewNode.Columns.Add(columnHeader5);
    listViewNode.Columns.Add(columnHeader6);
    listViewNode.Columns.Add(columnHeader7);
    resources.ApplyResources(listViewNode, "listViewNode");
    listViewNode.FullRowSelect = true;
    listViewNode.Name = "listViewNode";
    listViewNode.View = View.Details;
    resources.ApplyResources(columnHeader1, "columnHeader1");
    resources.ApplyResources(columnHeader4, "columnHeader4");
    resources.ApplyResources(columnHeader2, "columnHeader2");
    resources.ApplyResources(columnHeader3, "columnHeader3");
    resources.ApplyResources(columnHeader5, "columnHeader5");
    resources.ApplyResources(columnHeader6, "columnHeader6");
    resources.ApplyResources(columnHeader7, "columnHeader7");
    // 
    // listViewBlock
    // 
    listViewBlock.Columns.Add(columnHeader8);
    listViewBlock.Columns.Add(columnHeader16);
    listViewBlock.Columns.Add(columnHeader17);
    listViewBlock.Columns.Add(columnHeader12);
    listViewBlock.Columns.Add(columnHeader13);
    listViewBlock.FullRowSelect = true;
    resources.ApplyResources(listViewBlock, "listViewBlock");
    listViewBlock.Name = "listViewBlock";
    listViewBlock.View = View.Details;
    resources.ApplyResources(columnHeader8, "columnHeader8");
    resources.ApplyResources(columnHeader16, "columnHeader16");
    resources.ApplyResources(columnHeader17, "columnHeader17");
    resources.ApplyResources(columnHeader12, "columnHeader12");
    resources.ApplyResources(columnHeader13, "columnHeader13");
    // 
    // panelJD
    // 
    panelJD.BoardColor = Color.Black;
    panelJD.BoardLine = true;
    panelJD.Controls.Add(listViewNode);
    resources.ApplyResources(panelJD, "panelJD");
    panelJD.Name = "panelJD";
    // 
    // buttonDelete
    // 
    buttonDelete.AsSwitch = false;
    buttonDelete.ButtonBackground = (Image)resources.GetObject("buttonDelete.ButtonBackground");
    buttonDelete.ButtonBorder = true;
    buttonDelete.ButtonBorderColor = Color.Gray;
    buttonDelete.ButtonBorderPressedColor = Color.Black;
    buttonDelete.ButtonBorderWidth = 1;
    buttonDelete.ButtonPressedColor = Color.LightBlue;
    buttonDelete.ButtonTransparanceBackground = false;
    buttonDelete.Checked = false;
    buttonDelete.DialogResult = DialogResult.None;
    buttonDelete.FlatApperance = false;
    resources.ApplyResources(buttonDelete, "buttonDelete");
    buttonDelete.ForeColor = Color.Black;
    buttonDelete.Name = "buttonDelete";
    buttonDelete.Click += new EventHandler(buttonDelete_Click);
    // 
    // buttonEdit
    // 
    buttonEdit.AsSwitch = false;
    buttonEdit.ButtonBackground = (Image)resources.GetObject("buttonEdit.ButtonBackground");
    buttonEdit.ButtonBorder = true;
    buttonEdit.ButtonBorderColor = Color.Gray;
    buttonEdit.ButtonBorderPressedColor = Color.Black;
    buttonEdit.ButtonBorderWidth = 1;
    buttonEdit.ButtonPressedColor = Color.LightBlue;
    buttonEdit.ButtonTransparanceBackground = false;
    buttonEdit.Checked = false;
    buttonEdit.DialogResult = DialogResult.None;
    buttonEdit.FlatApperance = false;
    resources.ApplyResources(buttonEdit, "buttonEdit");
    buttonEdit.ForeColor = Color.Black;
    buttonEdit.Name = "buttonEdit";
    buttonEdit.Click += new EventHandler(buttonEdit_Click);
    // 
    // buttonInsert
    // 
    buttonInsert.AsSwitch = false;
    buttonInsert.ButtonBackground = (Image)resources.GetObject("buttonInsert.ButtonBackground");
    buttonInsert.ButtonBorder = true;
    buttonInsert.ButtonBorderColor = Color.Gray;
    buttonInsert.ButtonBorderPressedColor = Color.Black;
    buttonInsert.ButtonBorderWidth = 1;
    buttonInsert.ButtonPressedColor = Color.LightBlue;
    buttonInsert.ButtonTransparanceBackground = false;
    buttonInsert.Checked = false;
    buttonInsert.DialogResult = DialogResult.None;
    buttonInsert.FlatApperance = false;
    resources.ApplyResources(buttonInsert, "buttonInsert");
    buttonInsert.ForeColor = Color.Black;
    buttonInsert.Name = "buttonInsert";
    buttonInsert.Click += new EventHandler(buttonInsert_Click);
    // 
    // buttonAdd
    // 
    buttonAdd.AsSwitch = false;
    buttonAdd.ButtonBackground = (Image)resources.GetObject("buttonAdd.ButtonBackground");
    buttonAdd.ButtonBorder = true;
    buttonAdd.ButtonBorderColor = Color.Gray;
    buttonAdd.ButtonBorderPressedColor = Color.Black;
    buttonAdd.ButtonBorderWidth = 1;
    buttonAdd.ButtonPressedColor = Color.LightBlue;
    buttonAdd.ButtonTransparanceBackground = false;
    buttonAdd.Checked = false;
    buttonAdd.DialogResult = DialogResult.None;
    buttonAdd.FlatApperance = false;
    resources.ApplyResources(buttonAdd, "buttonAdd");
    buttonAdd.ForeColor = Color.Black;
    buttonAdd.Name = "buttonAdd";
    buttonAdd.Click += new EventHandler(buttonAdd_Click);
    // 
    // btImport
    // 
    btImport.AsSwitch = false;
    btImport.ButtonBackground = (Image)resources.GetObject("btImport.ButtonBackground");
    btImport.ButtonBorder = true;
    btImport.ButtonBorderColor = Color.Gray;
    btImport.ButtonBorderPressedColor = Color.Black;
    btImport.ButtonBorderWidth = 1;
    btImport.ButtonPressedColor = Color.LightBlue;
    btImport.ButtonTransparanceBackground = false;
    btImport.Checked = false;
    btImport.DialogResult = DialogResult.None;
    btImport.FlatApperance = false;
    resources.ApplyResources(btImport, "btImport");
    btImport.ForeColor = Color.Black;
    btImport.Name = "btImport";
    btImport.Click += new EventHandler(btImport_Click);
    // 
    // btSave
    // 
    btSave.AsSwitch = false;
    btSave.ButtonBackground = (Image)resources.GetObject("btSave.ButtonBackground");
    btSave.ButtonBorder = true;
    btSave.ButtonBorderColor = Color.Gray;
    btSave.ButtonBorderPressedColor = Color.Black;
    btSave.ButtonBorderWidth = 1;
    btSave.ButtonPressedColor = Color.LightBlue;
    btSave.ButtonTransparanceBackground = false;
    btSave.Checked = false;
    btSave.DialogResult = DialogResult.None;
    btSave.FlatApperance = false;
    resources.ApplyResources(btSave, "btSave");
    btSave.ForeColor = Color.Black;
    btSave.Name = "btSave";
    btSave.Click += new EventHandler(btSave_Click);
    // 
    // btView
    // 
    btView.AsSwitch = false;
    btView.ButtonBackground = (Image)resources.GetObject("btView.ButtonBackground");
    btView.ButtonBorder = true;
    btView.ButtonBorderColor = Color.Gray;
    btView.ButtonBorderPressedColor = Color.Black;
    btView.ButtonBorderWidth = 1;
    btView.ButtonPressedColor = Color.LightBlue;
    btView.ButtonTransparanceBackground = false;
    btView.Checked = false;
    btView.DialogResult = DialogResult.None;
    btView.FlatApperance = false;
    resources.ApplyResources(btView, "btView");
    btView.ForeColor = Color.Black;
    btView.Name = "btView";
    btView.Click += new EventHandler(btView_Click);
    // 
    // panelSection
    // 
    panelSection.BoardColor = Color.Black;
    panelSection.BoardLine = true;
    panelSection.Controls.Add(btPt);
    panelSection.Controls.Add(textBoxA);
    panelSection.Controls.Add(textBoxL0);
    panelSection.Controls.Add(textBoxY);
    panelSection.Controls.Add(listViewBlock);
    panelSection.Controls.Add(textBoxX);
    panelSection.Controls.Add(label11);
    panelSection.Controls.Add(label1);
    panelSection.Controls.Add(label10);
    panelSection.Controls.Add(label4);
    panelSection.Controls.Add(label2);
    resources.ApplyResources(panelSection, "panelSection");
    panelSection.Name = "panelSection";
    // 
    // btPt
    // 
    btPt.AsSwitch = false;
    btPt.ButtonBackground = (Image)resources.GetObject("btPt.ButtonBackground");
    btPt.ButtonBorder = true;
    btPt.ButtonBorderColor = Color.Black;
    btPt.ButtonBorderPressedColor = Color.Black;
    btPt.ButtonBorderWidth = 1;
    btPt.ButtonPressedColor = Color.LightBlue;
    btPt.ButtonTransparanceBackground = false;
    btPt.Checked = false;
    btPt.DialogResult = DialogResult.None;
    btPt.FlatApperance = false;
    resources.ApplyResources(btPt, "btPt");
    btPt.Name = "btPt";
    btPt.Click += new EventHandler(btPt_Click);
    // 
    // textBoxA
    // 
    textBoxA.CaptionText = "";
    textBoxA.data = 0D;
    resources.ApplyResources(textBoxA, "textBoxA");
    textBoxA.InputType = InputType.Angle;
    textBoxA.Max = double.MaxValue;
    textBoxA.Min = -2147483648D;
    textBoxA.Name = "textBoxA";
    textBoxA.Sign = true;
    textBoxA.Tag = "";
    // 
    // textBoxL0
    // 
    textBoxL0.CaptionText = "";
    textBoxL0.data = 0D;
    resources.ApplyResources(textBoxL0, "textBoxL0");
    textBoxL0.InputType = InputType.Double;
    textBoxL0.Max = double.MaxValue;
    textBoxL0.Min = -2147483648D;
    textBoxL0.Name = "textBoxL0";
    textBoxL0.Sign = true;
    textBoxL0.Tag = "";
    // 
    // textBoxY
    // 
    textBoxY.CaptionText = "";
    textBoxY.data = 0D;
    resources.ApplyResources(textBoxY, "textBoxY");
    textBoxY.InputType = InputType.Double;
    textBoxY.Max = double.MaxValue;
    textBoxY.Min = -2147483648D;
    textBoxY.Name = "textBoxY";
    textBoxY.Sign = true;
    textBoxY.Tag = "";
    // 
    // textBoxX
    // 
    textBoxX.CaptionText = "";
    textBoxX.data = 0D;
    resources.ApplyResources(textBoxX, "textBoxX");
    textBoxX.InputType = InputType.Double;
    textBoxX.Max = double.MaxValue;
    textBoxX.Min = -2147483648D;
    textBoxX.Name = "textBoxX";
    textBoxX.Sign = true;
    textBoxX.Tag = "";
    // 
    // label11
    // 
    resources.ApplyResources(label11, "label11");
    label11.Name = "label11";
    // 
    // label1
    // 
    resources.ApplyResources(label1, "label1");
    label1.Name = "label1";
    // 
    // label10
    // 
    resources.ApplyResources(label10, "label10");
    label10.Name = "label10";
    // 
    // label4
    // 
    resources.ApplyResources(label4, "label4");
    label4.Name = "label4";
    // 
    // label2
    // 
    resources.ApplyResources(label2, "label2");
    label2.Name = "label2";
    // 
    // listViewClock
    // 
    listViewClock.Columns.Add(columnHeader9);
    listViewClock.Columns.Add(columnHeader10);
    listViewClock.Columns.Add(columnHeader11);
    listViewClock.Columns.Add(columnHeader14);
    listViewClock.Columns.Add(columnHeader15);
    listViewClock.FullRowSelect = true;
    resources.ApplyResources(listViewClock, "listViewClock");
    listViewClock.Name = "listViewClock";
    listViewClock.View = View.Details;
    resources.ApplyResources(columnHeader9, "columnHeader9");
    resources.ApplyResources(columnHeader10, "columnHeader10");
    resources.ApplyResources(columnHeader11, "columnHeader11");
    resources.ApplyResources(columnHeader14, "columnHeader14");
    resources.ApplyResources(columnHeader15, "columnHeader15");
    // 
    // btSection
    // 
    btSection.BorderColor = Color.Black;
    btSection.BorderStyle = ImageButton.BorderStyleType.Single;
    btSection.ButtonStyle = ImageButton.ButtonStyleType.Flat;
    btSection.ChangeCheckWhenClick = false;
    btSection.Checked = false;
    btSection.DrawFocusLine = false;
    resources.ApplyResources(btSection, "btSection");
    btSection.ImageAlign = ImageButton.Align.Center;
    btSection.ImageDisabled = null;
    btSection.ImageEnabled = null;
    btSection.ImageSize = new Size(0, 0);
    btSection.IsCheckButton = true;
    btSection.MoveText = true;
    btSection.Name = "btSection";
    btSection.PressedColorForSingleBorder = Color.LightCyan;
    btSection.Space = 2;
    btSection.TransparenceImage = false;
    btSection.Click += new EventHandler(btSection_Click);
    // 
    // btJD
    // 
    btJD.BorderColor = Color.Black;
    btJD.BorderStyle = ImageButton.BorderStyleType.Single;
    btJD.ButtonStyle = ImageButton.ButtonStyleType.Flat;
    btJD.ChangeCheckWhenClick = false;
    btJD.Checked = true;
    btJD.DrawFocusLine = false;
    resources.ApplyResources(btJD, "btJD");
    btJD.ImageAlign = ImageButton.Align.Center;
    btJD.ImageDisabled = null;
    btJD.ImageEnabled = null;
    btJD.ImageSize = new Size(0, 0);
    btJD.IsCheckButton = true;
    btJD.MoveText = true;
    btJD.Name = "btJD";
    btJD.PressedColorForSingleBorder = Color.LightCyan;
    btJD.Space = 2;
    btJD.TransparenceImage = false;
    btJD.Click += new EventHandler(btJD_Click);
    // 
    // BtLoad
    // 
    BtLoad.AsSwitch = false;
    BtLoad.BackColor = Color.White;
    BtLoad.ButtonBackground = (Image)resources.GetObject("BtLoad.ButtonBackground");
    BtLoad.ButtonBorder = true;
    BtLoad.ButtonBorderColor = Color.Gray;
    BtLoad.ButtonBorderPressedColor = Color.Black;
    BtLoad.ButtonBorderWidth = 1;
    BtLoad.ButtonPressedColor = Color.LightBlue;
    BtLoad.ButtonTransparanceBackground = false;
    BtLoad.Checked = false;
    BtLoad.DialogResult = DialogResult.None;
    BtLoad.FlatApperance = false;
    resources.ApplyResources(BtLoad, "BtLoad");
    BtLoad.ForeColor = SystemColors.ControlLight;
    BtLoad.Name = "BtLoad";
    BtLoad.Click += new EventHandler(BtLoad_Click);
    // 
    // btCoordinate
    // 
    btCoordinate.BorderColor = Color.Black;
    btCoordinate.BorderStyle = ImageButton.BorderStyleType.Single;
    btCoordinate.ButtonStyle = ImageButton.ButtonStyleType.Flat;
    btCoordinate.ChangeCheckWhenClick = false;
    btCoordinate.Checked = false;
    btCoordinate.DrawFocusLine = false;
    resources.ApplyResources(btCoordinate, "btCoordinate");
    btCoordinate.ImageAlign = ImageButton.Align.Center;
    btCoordinate.ImageDisabled = null;
    btCoordinate.ImageEnabled = null;
    btCoordinate.ImageSize = new Size(0, 0);
    btCoordinate.IsCheckButton = true;
    btCoordinate.MoveText = true;
    btCoordinate.Name = "btCoordinate";
    btCoordinate.PressedColorForSingleBorder = Color.LightCyan;
    btCoordinate.Space = 2;
    btCoordinate.TransparenceImage = false;
    btCoordinate.Click += new EventHandler(btCoordinate_Click);
    // 
    // panelCoordninate
    // 
    panelCoordninate.BoardColor = Color.Black;
    panelCoordninate.BoardLine = true;
    panelCoordninate.Controls.Add(btCPt);
    panelCoordninate.Controls.Add(textBoxCL0);
    panelCoordninate.Controls.Add(textBoxCY);
    panelCoordninate.Controls.Add(listViewClock);
    panelCoordninate.Controls.Add(textBoxCX);
    panelCoordninate.Controls.Add(label5);
    panelCoordninate.Controls.Add(label6);
    panelCoordninate.Controls.Add(label7);
    panelCoordninate.Controls.Add(label8);
    resources.ApplyResources(panelCoordninate, "panelCoordninate");
    panelCoordninate.Name = "panelCoordninate";
    // 
    // btCPt
    // 
    btCPt.AsSwitch = false;
    btCPt.ButtonBackground = (Image)resources.GetObject("btCPt.ButtonBackground");
    btCPt.ButtonBorder = true;
    btCPt.ButtonBorderColor = Color.Black;
    btCPt.ButtonBorderPressedColor = Color.Black;
    btCPt.ButtonBorderWidth = 1;
    btCPt.ButtonPressedColor = Color.LightBlue;
    btCPt.ButtonTransparanceBackground = false;
    btCPt.Checked = false;
    btCPt.DialogResult = DialogResult.None;
    btCPt.FlatApperance = false;
    resources.ApplyResources(btCPt, "btCPt");
    btCPt.Name = "btCPt";
    btCPt.Click += new EventHandler(btCPt_Click);
    // 
    // textBoxCL0
    // 
    textBoxCL0.CaptionText = "";
    textBoxCL0.data = 0D;
    resources.ApplyResources(textBoxCL0, "textBoxCL0");
    textBoxCL0.InputType = InputType.Double;
    textBoxCL0.Max = double.MaxValue;
    textBoxCL0.Min = -2147483648D;
    textBoxCL0.Name = "textBoxCL0";
    textBoxCL0.Sign = true;
    textBoxCL0.Tag = "";
    // 
    // textBoxCY
    // 
    textBoxCY.CaptionText = "";
    textBoxCY.data = 0D;
    resources.ApplyResources(textBoxCY, "textBoxCY");
    textBoxCY.InputType = InputType.Double;
    textBoxCY.Max = double.MaxValue;
    textBoxCY.Min = -2147483648D;
    textBoxCY.Name = "textBoxCY";
    textBoxCY.Sign = true;
    textBoxCY.Tag = "";
    // 
    // textBoxCX
    // 
    textBoxCX.CaptionText = "";
    textBoxCX.data = 0D;
    resources.ApplyResources(textBoxCX, "textBoxCX");
    textBoxCX.InputType = InputType.Double;
    textBoxCX.Max = double.MaxValue;
    textBoxCX.Min = -2147483648D;
    textBoxCX.Name = "textBoxCX";
    textBoxCX.Sign = true;
    textBoxCX.Tag = "";
    // 
    // label5
    // 
    resources.ApplyResources(label5, "label5");
    label5.Name = "label5";
    // 
    // label6
    // 
    resources.ApplyResources(label6, "label6");
    label6.Name = "label6";
    // 
    // label7
    // 
    resources.ApplyResources(label7, "label7");
    label7.Name = "label7";
    // 
    // label8
    // 
    resources.ApplyResources(label8, "label8");
    label8.Name = "label8";
    // 
    // ctlCenterLine
    // 
    AutoScaleDimensions = new SizeF(96F, 96F);
    AutoScaleMode = AutoScaleMode.Dpi;
    Controls.Add(BtLoad);
    Controls.Add(btCoordinate);
    Controls.Add(btSection);
    Controls.Add(btJD);
    Controls.Add(buttonDelete);
    Controls.Add(panelCoordninate);
    Controls.Add(panelSection);
    Controls.Add(buttonEdit);
    Controls.Add(panelJD);
    Controls.Add(buttonInsert);
    Controls.Add(buttonAdd);
    Controls.Add(btImport);
    Controls.Add(btSave);
    Controls.Add(btView);
    resources.ApplyResources(this, "$this");
    Name = "ctlCenterLine";
    panelJD.ResumeLayout(false);
    panelSection.ResumeLayout(false);
    panelCoordninate.ResumeLayout(false);
    ResumeLayout(false);
}
}
}
