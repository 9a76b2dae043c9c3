/*
 * A Windows Forms editor for one QUADATIADatumPar, laid out as five tab pages built in code. Each
 * numeric box is registered as a Field with getter and setter lambdas, so ShowDatum and EnterValue
 * copy values between datumPar and the boxes by looping over one list. Callers set tempPar or
 * SysPath, call InitControl, assign datumPar and then call ShowDatum. Edits flow back through
 * EnterValue, which runs on combo changes, on box Leave, when IsSaved is read and in
 * SaveDatumWithoutCheck. The _showing flag mutes those handlers while the control fills itself,
 * and _savedName and _savedText hold the datum as last shown or saved so that IsSaved can compare
 * text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using QUADATIA.CoordLib;
using QUADATIA.UI;
using QUADATIA.UI.Controls;

namespace QUADATIA.CoordSetCE
{
    /// <summary>
    /// 坐标系统设置控件：基准名、椭球、投影、七参数/三参数、平面改正、高程改正和格网文件。
    /// 编辑的是 datumPar；SaveDatumWithoutCheck 把它写入 ProjPath 下的 &lt;DatumName&gt;.dam。
    /// </summary>
    public class CoordSetCE : UserControl
    {
        public QUADATIATempPar tempPar;
        public QUADATIADatumPar datumPar = new QUADATIADatumPar();
        public string SysPath { get; set; }
        /// <summary>
        /// Folder in which grid file names are resolved when a grid file box changes.
        /// </summary>
        public string GeoPath { get; set; }
        /// <summary>
        /// Folder that SaveDatumWithoutCheck writes the .dam file into.
        /// </summary>
        public string ProjPath { get; set; }
        public string[] ArrayCountry { get; set; }

        public string DatumName
        {
            // Trimmed, so surrounding spaces never reach the saved file name.
            get { return tbName.Text.Trim(); }
            set { tbName.Text = value ?? string.Empty; }
        }

        public bool IsReadOnlyDatumName
        {
            get { return tbName.ReadOnly; }
            set { tbName.ReadOnly = value; }
        }

        /// <summary>当前名称与参数已写入文件（自上次显示或保存以来未改动）。</summary>
        public bool IsSaved
        {
            get
            {
                // Reading this property has a side effect: EnterValue first commits pending box
                // edits into datumPar. The comparison relies on DatumReader.Format writing every
                // double in round-trip form, so equal text means equal values.
                EnterValue();
                return _savedName == DatumName && _savedText == DatumReader.Format(datumPar);
            }
        }

        /// <summary>
        /// Binds one numeric box to one datumPar member. Shown is the box text right after the last
        /// show or commit, and it is used to tell user edits apart from formatting.
        /// </summary>
        private class Field
        {
            public QUADATIATextBox Box;
            public Func<QUADATIADatumPar, double> Get;
            public Action<QUADATIADatumPar, double> Set;
            public string Shown;
        }

        private readonly List<Field> _fields = new List<Field>();
        private readonly TextBox tbName = new TextBox();
        private readonly TabControl tabs = new TabControl();
        private readonly ComboBox cbSource = new ComboBox(), cbLocal = new ComboBox(), cbProj = new ComboBox(),
            cbConvert = new ComboBox(), cbPane = new ComboBox(), cbHeight = new ComboBox(), cbHFix = new ComboBox();
        private readonly CheckBox chkTogether = new CheckBox();
        private readonly TextBox tbXYGrid = new TextBox(), tbHGrid = new TextBox();
        private readonly Label lbSource = new Label(), lbLocal = new Label();
        private bool _showing;
        /// <summary>
        /// Name and formatted text as of the last ShowDatum or successful save; both are empty
        /// until then.
        /// </summary>
        private string _savedName = string.Empty;
        private string _savedText = string.Empty;

        public CoordSetCE()
        {
            // Layout uses fixed pixels for a 240 × 262 control; the name box and the tab strip
            // stretch with the control through Anchor.
            SuspendLayout();
            Label lbName = new Label { Text = "名称", Location = new Point(2, 4), Size = new Size(50, 18) };
            tbName.Location = new Point(54, 2);
            tbName.Size = new Size(180, 20);
            tbName.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            tabs.Location = new Point(0, 26);
            tabs.Size = new Size(240, 236);
            tabs.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;

            // Pages are built in order and Row and Num return the next y, so inserting a row moves
            // everything below it down by 23 pixels.
            TabPage p = Page("椭球");
            int y = Row(p, 0, "源椭球", cbSource);
            y = Row(p, y, "", lbSource);
            y = Row(p, y, "当地椭球", cbLocal);
            Row(p, y, "", lbLocal);

            p = Page("投影");
            y = Row(p, 0, "投影方式", cbProj);
            // Lo here and FPs.T on the plane page are the two Angle inputs; both are stored in
            // radians in datumPar.
            y = Num(p, y, "中央子午线", InputType.Angle, d => d.PPs.Lo, (d, v) => d.PPs.Lo = v);
            y = Num(p, y, "北加常数", InputType.Numeric, d => d.PPs.North, (d, v) => d.PPs.North = v);
            y = Num(p, y, "东加常数", InputType.Numeric, d => d.PPs.Eath, (d, v) => d.PPs.Eath = v);
            y = Num(p, y, "比例因子", InputType.Numeric, d => d.PPs.K, (d, v) => d.PPs.K = v);
            Num(p, y, "投影面高", InputType.Numeric, d => d.PPs.H0, (d, v) => d.PPs.H0 = v);

            p = Page("七参数");
            y = Row(p, 0, "转换模型", cbConvert);
            y = Num(p, y, "DX", InputType.Numeric, d => d.SPs.DX, (d, v) => d.SPs.DX = v);
            y = Num(p, y, "DY", InputType.Numeric, d => d.SPs.DY, (d, v) => d.SPs.DY = v);
            y = Num(p, y, "DZ", InputType.Numeric, d => d.SPs.DZ, (d, v) => d.SPs.DZ = v);
            // Seven-parameter rotations are entered in seconds, the unit kept in sWX, sWY and sWZ.
            y = Num(p, y, "WX(秒)", InputType.Numeric, d => d.SPs.sWX, (d, v) => d.SPs.sWX = v);
            y = Num(p, y, "WY(秒)", InputType.Numeric, d => d.SPs.sWY, (d, v) => d.SPs.sWY = v);
            y = Num(p, y, "WZ(秒)", InputType.Numeric, d => d.SPs.sWZ, (d, v) => d.SPs.sWZ = v);
            y = Num(p, y, "尺度K", InputType.Numeric, d => d.SPs.K, (d, v) => d.SPs.K = v);
            y = Num(p, y, "X0", InputType.Numeric, d => d.SPs.X0, (d, v) => d.SPs.X0 = v);
            y = Num(p, y, "Y0", InputType.Numeric, d => d.SPs.Y0, (d, v) => d.SPs.Y0 = v);
            y = Num(p, y, "Z0", InputType.Numeric, d => d.SPs.Z0, (d, v) => d.SPs.Z0 = v);
            chkTogether.Text = "同时使用平面和高程改正";
            Row(p, y, "", chkTogether);

            p = Page("平面");
            y = Row(p, 0, "平面改正", cbPane);
            y = Num(p, y, "DX", InputType.Numeric, d => d.FPs.DX, (d, v) => d.FPs.DX = v);
            y = Num(p, y, "DY", InputType.Numeric, d => d.FPs.DY, (d, v) => d.FPs.DY = v);
            y = Num(p, y, "尺度K", InputType.Numeric, d => d.FPs.K, (d, v) => d.FPs.K = v);
            y = Num(p, y, "旋转T", InputType.Angle, d => d.FPs.T, (d, v) => d.FPs.T = v);
            Row(p, y, "格网文件", tbXYGrid);

            p = Page("高程");
            y = Row(p, 0, "高程改正", cbHeight);
            y = Row(p, y, "拟合方式", cbHFix);
            y = Num(p, y, "A", InputType.Numeric, d => d.HPs.A, (d, v) => d.HPs.A = v);
            y = Num(p, y, "B", InputType.Numeric, d => d.HPs.B, (d, v) => d.HPs.B = v);
            y = Num(p, y, "C", InputType.Numeric, d => d.HPs.C, (d, v) => d.HPs.C = v);
            y = Num(p, y, "D", InputType.Numeric, d => d.HPs.D, (d, v) => d.HPs.D = v);
            y = Num(p, y, "E", InputType.Numeric, d => d.HPs.E, (d, v) => d.HPs.E = v);
            y = Num(p, y, "F", InputType.Numeric, d => d.HPs.F, (d, v) => d.HPs.F = v);
            y = Num(p, y, "X0", InputType.Numeric, d => d.HPs.X0, (d, v) => d.HPs.X0 = v);
            y = Num(p, y, "Y0", InputType.Numeric, d => d.HPs.Y0, (d, v) => d.HPs.Y0 = v);
            Row(p, y, "格网文件", tbHGrid);

            // Item order must match the integer codes in QUADATIADatumPar, because SelectedIndex
            // is stored directly. For example, cbPane index 2 is written as PaneModel 2 (TFPs).
            cbProj.Items.AddRange(new object[] { "高斯投影", "UTM投影" });
            cbConvert.Items.AddRange(new object[] { "无", "七参数", "三参数", "七参数(重心)" });
            cbPane.Items.AddRange(new object[] { "无", "四参数", "TFPs", "平面格网", "FFPs" });
            cbHeight.Items.AddRange(new object[] { "无", "高程拟合", "高程格网" });
            cbHFix.Items.AddRange(new object[] { "常数", "平面", "曲面" });
            foreach (ComboBox cb in new ComboBox[] { cbSource, cbLocal, cbProj, cbConvert, cbPane, cbHeight, cbHFix })
            {
                cb.DropDownStyle = ComboBoxStyle.DropDownList;
                // The guard keeps ShowDatum's own selection changes from calling EnterValue while
                // other controls still hold old values, which would write a mixture back into
                // datumPar.
                cb.SelectedIndexChanged += delegate { if (!_showing) { EnterValue(); ShowEllipses(); } };
            }
            Controls.Add(tabs);
            Controls.Add(tbName);
            Controls.Add(lbName);
            Size = new Size(240, 262);
            ResumeLayout(false);
        }

        private TabPage Page(string text)
        {
            TabPage p = new TabPage(text);
            p.AutoScroll = true;
            tabs.TabPages.Add(p);
            return p;
        }

        private int Row(TabPage p, int y, string caption, Control c)
        {
            // An empty caption adds no label; this is used for the ellipsoid detail labels and the
            // check box.
            if (caption.Length > 0)
                p.Controls.Add(new Label { Text = caption, Location = new Point(2, y + 3), Size = new Size(76, 18) });
            c.Location = new Point(80, y);
            c.Size = new Size(140, 20);
            p.Controls.Add(c);
            // 23 is the 20-pixel control height plus a 3-pixel gap.
            return y + 23;
        }

        private int Num(TabPage p, int y, string caption, InputType type, Func<QUADATIADatumPar, double> get, Action<QUADATIADatumPar, double> set)
        {
            QUADATIATextBox box = new QUADATIATextBox();
            box.InputType = type;
            // Leaving a box commits its value at once, so switching tabs does not lose the edit.
            box.Leave += delegate { if (!_showing) EnterValue(); };
            // The Field is registered before Row places the box, so every box made here takes part
            // in ShowDatum and EnterValue.
            _fields.Add(new Field { Box = box, Get = get, Set = set });
            return Row(p, y, caption, box);
        }

        /// <summary>填入椭球列表（tempPar 为空时从 SysPath 读椭球文件）。</summary>
        public void InitControl()
        {
            // Loads from disk only when no table was supplied. A missing or empty file yields the
            // built-in defaults through ReadEllipses, and a null SysPath becomes a path relative
            // to the working directory.
            if (tempPar == null)
            {
                tempPar = new QUADATIATempPar();
                tempPar.pEllipser = DatumReader.ReadEllipses(Path.Combine(SysPath ?? string.Empty, "CountrysnEllipsoids.sys"));
            }
            // Clearing the items resets the selection and can fire SelectedIndexChanged; the flag
            // stops that from writing back.
            _showing = true;
            cbSource.Items.Clear();
            cbLocal.Items.Clear();
            foreach (QUADATIAEllipsoid e in tempPar.pEllipser)
            {
                cbSource.Items.Add(e.Name);
                cbLocal.Items.Add(e.Name);
            }
            _showing = false;
        }

        /// <summary>把 datumPar 显示到各输入框，并记为已保存的状态。</summary>
        public void ShowDatum()
        {
            // tempPar must already be set, or InitControl called, because its list length is read
            // next.
            if (datumPar == null)
                datumPar = new QUADATIADatumPar();
            // Rebuilds the ellipsoid lists if the table's size differs from the items loaded by
            // the last InitControl.
            if (cbSource.Items.Count != tempPar.pEllipser.Length)
                InitControl();
            _showing = true;
            // Codes outside the item list fall back to the first item through Index, so a bad
            // value in the file does not throw here.
            cbSource.SelectedIndex = Index(cbSource, datumPar.SouceEllips);
            cbLocal.SelectedIndex = Index(cbLocal, datumPar.LocalEllips);
            cbProj.SelectedIndex = Index(cbProj, datumPar.ProjModel);
            cbConvert.SelectedIndex = Index(cbConvert, datumPar.ConvertModel);
            cbPane.SelectedIndex = Index(cbPane, datumPar.PaneModel);
            cbHeight.SelectedIndex = Index(cbHeight, datumPar.HeightModel);
            // HFixModel is 1-based while the list is 0-based: HFixModel 1 selects item 0 ("常数"),
            // and EnterValue adds the 1 back.
            cbHFix.SelectedIndex = Index(cbHFix, datumPar.HFixModel - 1);
            chkTogether.Checked = datumPar.processingmode == 1;
            tbXYGrid.Text = datumPar.XYGridFile;
            tbHGrid.Text = datumPar.HFixGridFile;
            foreach (Field f in _fields)
            {
                // Shown records the text the box produced from the stored value. EnterValue can
                // then skip boxes the user did not touch and keep full precision; otherwise a
                // value displayed rounded would be replaced by its rounded text.
                f.Box.data = f.Get(datumPar);
                f.Shown = f.Box.Text;
            }
            // Called while _showing is still true, so its label updates trigger no writes.
            ShowEllipses();
            _showing = false;
            _savedName = DatumName;
            // The snapshot is taken from datumPar itself, so right after showing, IsSaved compares
            // against exactly what was loaded.
            _savedText = DatumReader.Format(datumPar);
        }

        private static int Index(ComboBox cb, int i)
        {
            // Out-of-range codes map to 0, or to −1 (no selection) when the list is empty. For
            // example, ProjModel 5 with two items selects 0.
            return i >= 0 && i < cb.Items.Count ? i : (cb.Items.Count > 0 ? 0 : -1);
        }

        private void ShowEllipses()
        {
            // Returns quietly until an ellipsoid table exists.
            if (tempPar == null)
                return;
            lbSource.Text = EllipseText(cbSource.SelectedIndex);
            lbLocal.Text = EllipseText(cbLocal.SelectedIndex);
        }

        private string EllipseText(int i)
        {
            // Index −1 (no selection) or an index past the table gives an empty label.
            if (i < 0 || i >= tempPar.pEllipser.Length)
                return string.Empty;
            return string.Format("a:{0} 1/f:{1}", tempPar.pEllipser[i].A, tempPar.pEllipser[i].F);
        }

        /// <summary>把输入框的内容写回 datumPar。只改动文字变过的数值框，未动的参数保持原精度。</summary>
        public void EnterValue()
        {
            if (datumPar == null)
                return;
            // A −1 selection leaves the stored code as it was rather than writing −1.
            if (cbSource.SelectedIndex >= 0) datumPar.SouceEllips = cbSource.SelectedIndex;
            if (cbLocal.SelectedIndex >= 0) datumPar.LocalEllips = cbLocal.SelectedIndex;
            if (cbProj.SelectedIndex >= 0) datumPar.ProjModel = cbProj.SelectedIndex;
            if (cbConvert.SelectedIndex >= 0) datumPar.ConvertModel = cbConvert.SelectedIndex;
            if (cbPane.SelectedIndex >= 0) datumPar.PaneModel = cbPane.SelectedIndex;
            if (cbHeight.SelectedIndex >= 0) datumPar.HeightModel = cbHeight.SelectedIndex;
            // Converts back to the 1-based HFixModel code.
            if (cbHFix.SelectedIndex >= 0) datumPar.HFixModel = cbHFix.SelectedIndex + 1;
            datumPar.processingmode = chkTogether.Checked ? 1 : 0;
            // A grid is re-read only when its trimmed file name has changed, because reading
            // parses the whole file. Clearing the box sets the name to empty, and ReadGrid then
            // returns null, which drops the grid.
            if (datumPar.XYGridFile != tbXYGrid.Text.Trim())
            {
                datumPar.XYGridFile = tbXYGrid.Text.Trim();
                datumPar.pXYGrid = DatumReader.ReadGrid(GeoPath, datumPar.XYGridFile);
            }
            if (datumPar.HFixGridFile != tbHGrid.Text.Trim())
            {
                datumPar.HFixGridFile = tbHGrid.Text.Trim();
                datumPar.pHFixGrid = DatumReader.ReadGrid(GeoPath, datumPar.HFixGridFile);
            }
            // Only boxes whose text differs from Shown are written, so unchanged boxes keep the
            // exact stored double. After a write, Shown takes the new text, so a second call does
            // not write again.
            foreach (Field f in _fields)
            {
                if (f.Box.Text != f.Shown)
                {
                    f.Set(datumPar, f.Box.data);
                    f.Shown = f.Box.Text;
                }
            }
        }

        /// <summary>不做检查，直接把当前基准写入 ProjPath\&lt;DatumName&gt;.dam。</summary>
        public bool SaveDatumWithoutCheck()
        {
            // Commits the box that still has focus, whose Leave event has not fired yet.
            EnterValue();
            if (!DatumReader.SaveProjectDatumPar(ProjPath, DatumName, datumPar))
                return false;
            // The saved markers move only after the file is written; on a false return they still
            // describe the last successful save.
            _savedName = DatumName;
            _savedText = DatumReader.Format(datumPar);
            return true;
        }
    }
}
