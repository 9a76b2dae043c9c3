/*
 * Keeps an ordered list of named planar points and computes the area and perimeter of the polygon
 * they outline. Points are typed into the name, X and Y boxes, or filled in from the GPS position,
 * a point-list dialog or a graph dialog, and then added, inserted, edited, deleted or moved. Every
 * change is applied to both the list view rows and pointList at the same index, so row i always
 * describes pointList[i]. Selecting a row copies its values back into the boxes. The count handler
 * reads pointList in its stored order as the polygon's vertices.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATIA.UI;
using QUADATIA.UI.Controls;

namespace ElviTor
{
    /// <summary>
    /// User control for the area calculator; it uses the UserControlEx base class's AddKey to bind
    /// keyboard shortcuts to its buttons.
    /// </summary>
    public class ctlArea : UserControlEx
    {
        /// <summary>
        /// Container that owns the buttons created with it in InitializeComponent; Dispose releases
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Rows show the name, X text and Y text of the point at the same index in pointList; every
        /// handler depends on this one-to-one index match.
        /// </summary>
        private System.Windows.Forms.ListView lvCalArea;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private QUADATIA.UI.Controls.QUADATIAButton buttonGPS;
        private QUADATIA.UI.Controls.QUADATIAButton buttonList;
        private QUADATIA.UI.Controls.QUADATIAButton buttonGraph;
        private QUADATIA.UI.Controls.QUADATIAButton buttonAdd;
        private QUADATIA.UI.Controls.QUADATIAButton buttonCount;
        private QUADATIA.UI.Controls.QUADATIAButton buttonDelete;
        private QUADATIA.UI.Controls.QUADATIAButton buttonEdit;
        private QUADATIA.UI.Controls.QUADATIAButton buttonInsert;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxX;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxY;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxName;
        /// <summary>
        /// Moves the selected row to the end of the list (see quadatiaButton1_Click).
        /// </summary>
        private QUADATIA.UI.Controls.QUADATIAButton quadatiaButton1;
        /// <summary>
        /// Moves the selected row to the top of the list (see buttonTop_Click).
        /// </summary>
        private QUADATIA.UI.Controls.QUADATIAButton buttonTop;
        /// <summary>
        /// Moves the selected row down one place (see quadatiaButton3_Click).
        /// </summary>
        private QUADATIA.UI.Controls.QUADATIAButton quadatiaButton3;
        /// <summary>
        /// Moves the selected row up one place (see quadatiaButton4_Click).
        /// </summary>
        private QUADATIA.UI.Controls.QUADATIAButton quadatiaButton4;

        /// <summary>
        /// Disposes the components container only on an explicit dispose, then lets the base class
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls, applies localized layout and text from resources and wires
        /// the click and selection handlers. The column 1 and 2 headers and label2 and label3 are
        /// overwritten later by InitiaNEZ.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlArea));
            this.lvCalArea = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxName = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxY = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxX = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.buttonInsert = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonEdit = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonDelete = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonCount = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonAdd = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonGraph = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonList = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonGPS = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.quadatiaButton1 = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonTop = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.quadatiaButton3 = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.quadatiaButton4 = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.SuspendLayout();
            // 
            // lvCalArea
            // 
            this.lvCalArea.Columns.Add(this.columnHeader1);
            this.lvCalArea.Columns.Add(this.columnHeader2);
            this.lvCalArea.Columns.Add(this.columnHeader8);
            this.lvCalArea.FullRowSelect = true;
            resources.ApplyResources(this.lvCalArea, "lvCalArea");
            this.lvCalArea.Name = "lvCalArea";
            this.lvCalArea.View = System.Windows.Forms.View.Details;
            this.lvCalArea.SelectedIndexChanged += new System.EventHandler(this.lvCalArea_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader8
            // 
            resources.ApplyResources(this.columnHeader8, "columnHeader8");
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
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // textBoxName
            // 
            this.textBoxName.CaptionText = null;
            this.textBoxName.data = 0D;
            this.textBoxName.InputType = InputType.Normal;
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Max = 0D;
            this.textBoxName.Min = 0D;
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Sign = true;
            // 
            // textBoxY
            // 
            this.textBoxY.CaptionText = null;
            this.textBoxY.data = 0D;
            this.textBoxY.InputType = InputType.Decimal;
            resources.ApplyResources(this.textBoxY, "textBoxY");
            this.textBoxY.Max = double.MaxValue;
            this.textBoxY.Min = -2147483648D;
            this.textBoxY.Name = "textBoxY";
            this.textBoxY.Sign = true;
            // 
            // textBoxX
            // 
            this.textBoxX.CaptionText = null;
            this.textBoxX.data = 0D;
            this.textBoxX.InputType = InputType.Decimal;
            resources.ApplyResources(this.textBoxX, "textBoxX");
            this.textBoxX.Max = double.MaxValue;
            this.textBoxX.Min = -2147483648D;
            this.textBoxX.Name = "textBoxX";
            this.textBoxX.Sign = true;
            // 
            // buttonInsert
            // 
            this.buttonInsert.AsSwitch = false;
            this.buttonInsert.ButtonBackground = null;
            this.buttonInsert.ButtonBorder = true;
            this.buttonInsert.ButtonBorderColor = System.Drawing.Color.White;
            this.buttonInsert.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonInsert.ButtonBorderWidth = 1;
            this.buttonInsert.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonInsert.ButtonTransparanceBackground = true;
            this.buttonInsert.Checked = false;
            this.buttonInsert.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonInsert.FlatApperance = false;
            resources.ApplyResources(this.buttonInsert, "buttonInsert");
            this.buttonInsert.Name = "buttonInsert";
            this.buttonInsert.Click += new System.EventHandler(this.buttonInsert_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.AsSwitch = false;
            this.buttonEdit.ButtonBackground = null;
            this.buttonEdit.ButtonBorder = true;
            this.buttonEdit.ButtonBorderColor = System.Drawing.Color.White;
            this.buttonEdit.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonEdit.ButtonBorderWidth = 1;
            this.buttonEdit.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonEdit.ButtonTransparanceBackground = true;
            this.buttonEdit.Checked = false;
            this.buttonEdit.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonEdit.FlatApperance = false;
            resources.ApplyResources(this.buttonEdit, "buttonEdit");
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.AsSwitch = false;
            this.buttonDelete.ButtonBackground = null;
            this.buttonDelete.ButtonBorder = true;
            this.buttonDelete.ButtonBorderColor = System.Drawing.Color.White;
            this.buttonDelete.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonDelete.ButtonBorderWidth = 1;
            this.buttonDelete.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonDelete.ButtonTransparanceBackground = true;
            this.buttonDelete.Checked = false;
            this.buttonDelete.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonDelete.FlatApperance = false;
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonCount
            // 
            this.buttonCount.AsSwitch = false;
            this.buttonCount.ButtonBackground = null;
            this.buttonCount.ButtonBorder = true;
            this.buttonCount.ButtonBorderColor = System.Drawing.Color.White;
            this.buttonCount.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonCount.ButtonBorderWidth = 1;
            this.buttonCount.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonCount.ButtonTransparanceBackground = true;
            this.buttonCount.Checked = false;
            this.buttonCount.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonCount.FlatApperance = false;
            resources.ApplyResources(this.buttonCount, "buttonCount");
            this.buttonCount.Name = "buttonCount";
            this.buttonCount.Click += new System.EventHandler(this.buttonCount_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.AsSwitch = false;
            this.buttonAdd.ButtonBackground = null;
            this.buttonAdd.ButtonBorder = true;
            this.buttonAdd.ButtonBorderColor = System.Drawing.Color.White;
            this.buttonAdd.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonAdd.ButtonBorderWidth = 1;
            this.buttonAdd.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonAdd.ButtonTransparanceBackground = true;
            this.buttonAdd.Checked = false;
            this.buttonAdd.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonAdd.FlatApperance = false;
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonGraph
            // 
            this.buttonGraph.AsSwitch = false;
            this.buttonGraph.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonGraph.ButtonBackground")));
            this.buttonGraph.ButtonBorder = true;
            this.buttonGraph.ButtonBorderColor = System.Drawing.Color.Gray;
            this.buttonGraph.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonGraph.ButtonBorderWidth = 1;
            this.buttonGraph.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonGraph.ButtonTransparanceBackground = false;
            this.buttonGraph.Checked = false;
            this.buttonGraph.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonGraph.FlatApperance = false;
            resources.ApplyResources(this.buttonGraph, "buttonGraph");
            this.buttonGraph.Name = "buttonGraph";
            this.buttonGraph.Click += new System.EventHandler(this.buttonGraph_Click);
            // 
            // buttonList
            // 
            this.buttonList.AsSwitch = false;
            this.buttonList.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonList.ButtonBackground")));
            this.buttonList.ButtonBorder = true;
            this.buttonList.ButtonBorderColor = System.Drawing.Color.Gray;
            this.buttonList.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonList.ButtonBorderWidth = 1;
            this.buttonList.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonList.ButtonTransparanceBackground = false;
            this.buttonList.Checked = false;
            this.buttonList.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonList.FlatApperance = false;
            resources.ApplyResources(this.buttonList, "buttonList");
            this.buttonList.Name = "buttonList";
            this.buttonList.Click += new System.EventHandler(this.buttonList_Click);
            // 
            // buttonGPS
            // 
            this.buttonGPS.AsSwitch = false;
            this.buttonGPS.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonGPS.ButtonBackground")));
            this.buttonGPS.ButtonBorder = true;
            this.buttonGPS.ButtonBorderColor = System.Drawing.Color.Gray;
            this.buttonGPS.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonGPS.ButtonBorderWidth = 1;
            this.buttonGPS.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonGPS.ButtonTransparanceBackground = false;
            this.buttonGPS.Checked = false;
            this.buttonGPS.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonGPS.FlatApperance = false;
            resources.ApplyResources(this.buttonGPS, "buttonGPS");
            this.buttonGPS.Name = "buttonGPS";
            this.buttonGPS.Click += new System.EventHandler(this.buttonGPS_Click);
            // 
            // quadatiaButton1
            // 
            this.quadatiaButton1.AsSwitch = false;
            this.quadatiaButton1.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("quadatiaButton1.ButtonBackground")));
            this.quadatiaButton1.ButtonBorder = true;
            this.quadatiaButton1.ButtonBorderColor = System.Drawing.Color.Black;
            this.quadatiaButton1.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.quadatiaButton1.ButtonBorderWidth = 1;
            this.quadatiaButton1.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.quadatiaButton1.ButtonTransparanceBackground = false;
            this.quadatiaButton1.Checked = false;
            this.quadatiaButton1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.quadatiaButton1.FlatApperance = false;
            resources.ApplyResources(this.quadatiaButton1, "quadatiaButton1");
            this.quadatiaButton1.Name = "quadatiaButton1";
            this.quadatiaButton1.Click += new System.EventHandler(this.quadatiaButton1_Click);
            // 
            // buttonTop
            // 
            this.buttonTop.AsSwitch = false;
            this.buttonTop.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonTop.ButtonBackground")));
            this.buttonTop.ButtonBorder = true;
            this.buttonTop.ButtonBorderColor = System.Drawing.Color.Black;
            this.buttonTop.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonTop.ButtonBorderWidth = 1;
            this.buttonTop.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonTop.ButtonTransparanceBackground = false;
            this.buttonTop.Checked = false;
            this.buttonTop.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonTop.FlatApperance = false;
            resources.ApplyResources(this.buttonTop, "buttonTop");
            this.buttonTop.Name = "buttonTop";
            this.buttonTop.Click += new System.EventHandler(this.buttonTop_Click);
            // 
            // quadatiaButton3
            // 
            this.quadatiaButton3.AsSwitch = false;
            this.quadatiaButton3.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("quadatiaButton3.ButtonBackground")));
            this.quadatiaButton3.ButtonBorder = true;
            this.quadatiaButton3.ButtonBorderColor = System.Drawing.Color.Black;
            this.quadatiaButton3.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.quadatiaButton3.ButtonBorderWidth = 1;
            this.quadatiaButton3.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.quadatiaButton3.ButtonTransparanceBackground = false;
            this.quadatiaButton3.Checked = false;
            this.quadatiaButton3.DialogResult = System.Windows.Forms.DialogResult.None;
            this.quadatiaButton3.FlatApperance = false;
            resources.ApplyResources(this.quadatiaButton3, "quadatiaButton3");
            this.quadatiaButton3.Name = "quadatiaButton3";
            this.quadatiaButton3.Click += new System.EventHandler(this.quadatiaButton3_Click);
            // 
            // quadatiaButton4
            // 
            this.quadatiaButton4.AsSwitch = false;
            this.quadatiaButton4.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("quadatiaButton4.ButtonBackground")));
            this.quadatiaButton4.ButtonBorder = true;
            this.quadatiaButton4.ButtonBorderColor = System.Drawing.Color.Black;
            this.quadatiaButton4.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.quadatiaButton4.ButtonBorderWidth = 1;
            this.quadatiaButton4.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.quadatiaButton4.ButtonTransparanceBackground = false;
            this.quadatiaButton4.Checked = false;
            this.quadatiaButton4.DialogResult = System.Windows.Forms.DialogResult.None;
            this.quadatiaButton4.FlatApperance = false;
            resources.ApplyResources(this.quadatiaButton4, "quadatiaButton4");
            this.quadatiaButton4.Name = "quadatiaButton4";
            this.quadatiaButton4.Click += new System.EventHandler(this.quadatiaButton4_Click);
            // 
            // ctlArea
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.quadatiaButton4);
            this.Controls.Add(this.quadatiaButton3);
            this.Controls.Add(this.buttonTop);
            this.Controls.Add(this.quadatiaButton1);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.textBoxY);
            this.Controls.Add(this.textBoxX);
            this.Controls.Add(this.buttonInsert);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonCount);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonGraph);
            this.Controls.Add(this.buttonList);
            this.Controls.Add(this.buttonGPS);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lvCalArea);
            this.Name = "ctlArea";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Numeric copy of the list view rows, kept in the same order; the area computation reads
        /// only this list.
        /// </summary>
        private List<CoordinateGeometry.SelectPoint> pointList = new List<CoordinateGeometry.SelectPoint>();
        public ctlArea()
        {
            // Must run before InitiaNEZ, which writes to columns and labels that exist only after
            // InitializeComponent.
            this.InitializeComponent();
            // Sets Decimal input again, matching what InitializeComponent already assigns to both
            // coordinate boxes.
            this.textBoxX.InputType = InputType.Decimal;
            this.textBoxY.InputType = InputType.Decimal;
            this.InitiaNEZ();
        }

        /// <summary>
        /// Appends the point in the boxes to the end of both lists. The only check is that all
        /// three boxes are non-empty; anything else shows the invalid-input message and changes
        /// nothing.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            if ((this.textBoxName.Text.Length > 0) &&
                (this.textBoxX.Text.Length > 0) &&
                (this.textBoxY.Text.Length > 0))
            {
                ListViewItem lvitem = new ListViewItem(this.textBoxName.Text);
                lvitem.SubItems.Add(this.textBoxX.Text);
                lvitem.SubItems.Add(this.textBoxY.Text);
                this.lvCalArea.Items.Add(lvitem);

                // Coordinates come from each box's numeric data value, while the row shows the box
                // Text; the move handlers later rebuild points from that Text.
                CoordinateGeometry.SelectPoint p = new CoordinateGeometry.SelectPoint();
                p.pName = this.textBoxName.Text;
                p.x = this.textBoxX.data;
                p.y = this.textBoxY.data;
                this.pointList.Add(p);


                // Always true after the add. All rows are cleared first, then the new last row is
                // selected, so exactly one row ends up highlighted.
                if (this.lvCalArea.Items.Count > 0)
                {
                    for (int i = 0; i < this.lvCalArea.Items.Count; i++)
                    {
                        this.lvCalArea.Items[i].Focused = false;
                        this.lvCalArea.Items[i].Selected = false;
                    }

                    this.lvCalArea.Items[this.lvCalArea.Items.Count - 1].Focused = true;
                    this.lvCalArea.Items[this.lvCalArea.Items.Count - 1].Selected = true;

                    this.lvCalArea.Focus();
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_InvalidInput);
            }
        }

        /// <summary>
        /// With a row selected, puts the new point before it, pushing the selected row down one
        /// place. With no selection it appends, just as Add does.
        /// </summary>
        private void buttonInsert_Click(object sender, EventArgs e)
        {
            if (this.lvCalArea.SelectedIndices.Count > 0)
            {
                if ((this.textBoxName.Text.Length > 0) &&
                    (this.textBoxX.Text.Length > 0) &&
                    (this.textBoxY.Text.Length > 0))
                {
                    // SelectedIndices[0] is the lowest selected index, so with several rows
                    // selected the new point goes before the first of them.
                    int index = this.lvCalArea.SelectedIndices[0];

                    ListViewItem lvitem = new ListViewItem(this.textBoxName.Text);
                    lvitem.SubItems.Add(this.textBoxX.Text);
                    lvitem.SubItems.Add(this.textBoxY.Text);
                    this.lvCalArea.Items.Insert(index, lvitem);

                    CoordinateGeometry.SelectPoint p = new CoordinateGeometry.SelectPoint();
                    p.pName = this.textBoxName.Text;
                    p.x = this.textBoxX.data;
                    p.y = this.textBoxY.data;
                    this.pointList.Insert(index, p);

                    // After an insert at index the count is at least index+2, so this holds. For
                    // example, with 3 rows and row 1 selected, there are 4 rows after the insert
                    // and 4 > 2, so the new row at 1 becomes the only selection.
                    if (this.lvCalArea.Items.Count > index + 1)
                    {
                        for (int i = 0; i < this.lvCalArea.Items.Count; i++)
                        {
                            this.lvCalArea.Items[i].Focused = false;
                            this.lvCalArea.Items[i].Selected = false;
                        }

                        this.lvCalArea.Items[index].Focused = true;
                        this.lvCalArea.Items[index].Selected = true;

                        this.lvCalArea.Focus();
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.Msg_InvalidInput);
                }
            }
            else if((this.textBoxName.Text.Length > 0) &&
                    (this.textBoxX.Text.Length > 0) &&
                    (this.textBoxY.Text.Length > 0))
            {
                ListViewItem lvitem = new ListViewItem(this.textBoxName.Text);
                lvitem.SubItems.Add(this.textBoxX.Text);
                lvitem.SubItems.Add(this.textBoxY.Text);
                this.lvCalArea.Items.Add(lvitem);

                CoordinateGeometry.SelectPoint p = new CoordinateGeometry.SelectPoint();
                p.pName = this.textBoxName.Text;
                p.x = this.textBoxX.data;
                p.y = this.textBoxY.data;
                this.pointList.Add(p);


                if (this.lvCalArea.Items.Count > 0)
                {
                    for (int i = 0; i < this.lvCalArea.Items.Count; i++)
                    {
                        this.lvCalArea.Items[i].Focused = false;
                        this.lvCalArea.Items[i].Selected = false;
                    }

                    this.lvCalArea.Items[this.lvCalArea.Items.Count - 1].Focused = true;
                    this.lvCalArea.Items[this.lvCalArea.Items.Count - 1].Selected = true;

                    this.lvCalArea.Focus();
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_InvalidInput);
            }
        }

        /// <summary>
        /// Replaces the selected point in place by removing it and inserting a new one at the same
        /// index in both lists; it needs a selection and three non-empty boxes.
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            if (this.lvCalArea.SelectedIndices.Count > 0)
            {
                if ((this.textBoxName.Text.Length > 0) &&
                    (this.textBoxX.Text.Length > 0) &&
                    (this.textBoxY.Text.Length > 0))
                {
                    int index = this.lvCalArea.SelectedIndices[0];
                    this.lvCalArea.Items.RemoveAt(index);

                    ListViewItem lvitem = new ListViewItem(this.textBoxName.Text);
                    lvitem.SubItems.Add(this.textBoxX.Text);
                    lvitem.SubItems.Add(this.textBoxY.Text);
                    this.lvCalArea.Items.Insert(index, lvitem);

                    CoordinateGeometry.SelectPoint p = new CoordinateGeometry.SelectPoint();
                    p.pName = this.textBoxName.Text;
                    p.x = this.textBoxX.data;
                    p.y = this.textBoxY.data;
                    this.pointList.RemoveAt(index);
                    this.pointList.Insert(index, p);

                    // True only when the edited row is not the last one. With 3 rows, editing
                    // index 2 gives 3 > 3, which is false, so no row is re-selected after the old
                    // row is removed.
                    if (this.lvCalArea.Items.Count > index + 1)
                    {
                        this.lvCalArea.Items[index].Focused = true;
                        this.lvCalArea.Items[index].Selected = true;
                        this.lvCalArea.Focus();
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.Msg_InvalidInput);
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_NoItemSelected, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }   
        }

        /// <summary>
        /// After a Yes on the confirmation, removes the selected point from both lists at the same
        /// index and clears the three boxes.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (this.lvCalArea.SelectedIndices.Count > 0)
            {
                if (MessageBox.Show(Properties.Resources.Msg_DelConfirm, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    int index = this.lvCalArea.SelectedIndices[0];
                    this.lvCalArea.Items.RemoveAt(index);
                    this.pointList.RemoveAt(index);

                    this.textBoxName.Text = "";
                    this.textBoxX.Text = "";
                    this.textBoxY.Text = "";

                    // Selects the row that moved into the deleted slot when more rows follow it,
                    // otherwise the last row. With 5 rows, deleting index 2 leaves 4 > 3, so index
                    // 2 (formerly 3) is selected. Deleting index 3 leaves 4 > 4, which is false,
                    // so the last row, index 3, is selected. Deleting the only row selects
                    // nothing.
                    if (this.lvCalArea.Items.Count > index + 1)
                    {
                        this.lvCalArea.Items[index].Focused = true;
                        this.lvCalArea.Items[index].Selected = true;
                        this.lvCalArea.Focus();
                    }
                    else if(this.lvCalArea.Items.Count>0)
                    {
                        this.lvCalArea.Items[this.lvCalArea.Items.Count - 1].Focused = true;
                        this.lvCalArea.Items[this.lvCalArea.Items.Count - 1].Selected = true;
                        this.lvCalArea.Focus();
                    }
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_NoItemSelected, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Moves the selected point up one place. The first row cannot move up and shows the
        /// cannot-move-up warning instead.
        /// </summary>
        private void quadatiaButton4_Click(object sender, EventArgs e)
        {
            if (this.lvCalArea.SelectedIndices.Count > 0)
            {
                int index = this.lvCalArea.SelectedIndices[0];
                if (index != 0)
                {
                    ListViewItem it = new ListViewItem();
                    // it refers to the existing row, which must be removed before being inserted
                    // again at index-1.
                    it = this.lvCalArea.Items[index];
                    string p_name = it.SubItems[0].Text;
                    string x = it.SubItems[1].Text;
                    string y = it.SubItems[2].Text;

                    this.lvCalArea.Items.RemoveAt(index);
                    this.lvCalArea.Items.Insert(index - 1, it);

                    CoordinateGeometry.SelectPoint p = new CoordinateGeometry.SelectPoint();
                    p.pName = p_name;
                    // The point is rebuilt by parsing the row's displayed text with the current
                    // culture. If that text is not a number, double.Parse throws FormatException
                    // before pointList is touched, after the row itself has already moved.
                    p.x = double.Parse(x);
                    p.y = double.Parse(y);
                    this.pointList.RemoveAt(index);
                    this.pointList.Insert(index - 1, p);

                    // Always true here; it re-selects the moved row at its new index.
                    if (this.lvCalArea.Items.Count > 0)
                    {
                        this.lvCalArea.Items[index - 1].Focused = true;
                        this.lvCalArea.Items[index - 1].Selected = true;

                        this.lvCalArea.Focus();
                    }

                }
                else if (index == 0)
                {
                    MessageBox.Show(Properties.Resources.Msg_CannotUP, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_NoItemSelected, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Moves the selected point down one place by removing it and inserting it at index+1. The
        /// last row shows the cannot-move-down warning instead.
        /// </summary>
        private void quadatiaButton3_Click(object sender, EventArgs e)
        {
            if (this.lvCalArea.SelectedIndices.Count > 0)
            {
                int index = this.lvCalArea.SelectedIndices[0];
                if (index + 1 != this.lvCalArea.Items.Count)
                {
                    ListViewItem it = new ListViewItem();
                    it = this.lvCalArea.Items[index];
                    string p_name = it.SubItems[0].Text;
                    string x = it.SubItems[1].Text;
                    string y = it.SubItems[2].Text;

                    this.lvCalArea.Items.RemoveAt(index);
                    // After the removal, index+1 is still within range because the row was not
                    // last. For example, with 4 rows, moving index 2 leaves 3 rows, and inserting
                    // at 3 appends it.
                    this.lvCalArea.Items.Insert(index + 1, it);

                    CoordinateGeometry.SelectPoint p = new CoordinateGeometry.SelectPoint();
                    p.pName = p_name;
                    p.x = double.Parse(x);
                    p.y = double.Parse(y);
                    this.pointList.RemoveAt(index);
                    this.pointList.Insert(index + 1, p);

                    if (this.lvCalArea.Items.Count > 0)
                    {
                        this.lvCalArea.Items[index + 1].Focused = true;
                        this.lvCalArea.Items[index + 1].Selected = true;

                        this.lvCalArea.Focus();
                    }
                }
                else if (index + 1 == this.lvCalArea.Items.Count)
                {
                    MessageBox.Show(Properties.Resources.Msg_CannotDOWN, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_NoItemSelected, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Moves the selected point to index 0 in both lists; the rows between shift down by one.
        /// The first row shows the cannot-move-up warning instead.
        /// </summary>
        private void buttonTop_Click(object sender, EventArgs e)
        {
            if (this.lvCalArea.SelectedIndices.Count > 0)
            {
                int index = this.lvCalArea.SelectedIndices[0];
                if ( index != 0)
                {
                    ListViewItem it = new ListViewItem();
                    it = this.lvCalArea.Items[index];
                    string p_name = it.SubItems[0].Text;
                    string x = it.SubItems[1].Text;
                    string y = it.SubItems[2].Text;

                    this.lvCalArea.Items.RemoveAt(index);
                    this.lvCalArea.Items.Insert(0, it);

                    CoordinateGeometry.SelectPoint p = new CoordinateGeometry.SelectPoint();
                    p.pName = p_name;
                    p.x = double.Parse(x);
                    p.y = double.Parse(y);
                    this.pointList.RemoveAt(index);
                    this.pointList.Insert(0, p);

                    if (this.lvCalArea.Items.Count > 0)
                    {
                        this.lvCalArea.Items[0].Focused = true;
                        this.lvCalArea.Items[0].Selected = true;

                        this.lvCalArea.Focus();
                    }

                }
                else if (index == 0)
                {
                    MessageBox.Show(Properties.Resources.Msg_CannotUP, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_NoItemSelected, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Moves the selected point to the end of both lists by removing it and appending it. The
        /// last row shows the cannot-move-down warning instead.
        /// </summary>
        private void quadatiaButton1_Click(object sender, EventArgs e)
        {
            if (this.lvCalArea.SelectedIndices.Count > 0)
            {
                int index = this.lvCalArea.SelectedIndices[0];
                if (index + 1 != this.lvCalArea.Items.Count)
                {
                    ListViewItem it = new ListViewItem();
                    it = this.lvCalArea.Items[index];
                    string p_name = it.SubItems[0].Text;
                    string x = it.SubItems[1].Text;
                    string y = it.SubItems[2].Text;

                    this.lvCalArea.Items.RemoveAt(index);
                    this.lvCalArea.Items.Add(it);

                    CoordinateGeometry.SelectPoint p = new CoordinateGeometry.SelectPoint();
                    p.pName = p_name;
                    p.x = double.Parse(x);
                    p.y = double.Parse(y);
                    this.pointList.RemoveAt(index);
                    this.pointList.Add(p);

                    if (this.lvCalArea.Items.Count > 0)
                    {
                        this.lvCalArea.Items[this.lvCalArea.Items.Count - 1].Focused = true;
                        this.lvCalArea.Items[this.lvCalArea.Items.Count - 1].Selected = true;

                        this.lvCalArea.Focus();
                    }
                }
                else if (index + 1 == this.lvCalArea.Items.Count)
                {
                    MessageBox.Show(Properties.Resources.Msg_CannotDOWN, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_NoItemSelected, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Computes the polygon area with the shoelace formula and the closed perimeter, then shows
        /// them in one message box. Fewer than 3 points shows a warning and returns.
        /// </summary>
        private void buttonCount_Click(object sender, EventArgs e)
        {
            if (this.pointList.Count < 3)
            {
                MessageBox.Show(Properties.Resources.Msg_Area_PtNotEnough, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
        
            double area = 0;
            double pLength = 0;
            double costMoney = 0;

            int n = this.pointList.Count;
            for (int i = 0; i < n; i++)
            {
                // (i + 1) % n wraps the last vertex back to the first, closing the polygon. For
                // the square (0,0), (10,0), (10,10), (0,10), the terms are 0, 100, 100 and 0,
                // which sum to 200.
                area += (this.pointList[i].x * this.pointList[(i + 1) % n].y - this.pointList[(i + 1) % n].x * this.pointList[i].y);
                // Adds the straight-line distance from each vertex to the next, including the
                // closing edge, so the square above gives 40.
                pLength += Math.Sqrt(Math.Pow((this.pointList[i].x - this.pointList[(i + 1) % n].x), 2) + Math.Pow((this.pointList[i].y - this.pointList[(i + 1) % n].y), 2));
            }
            // Halving gives the area, 100 for the square. Abs makes both clockwise and
            // counter-clockwise vertex orders positive. The vertices must follow the boundary
            // order; a self-crossing order gives a net signed value, not the enclosed area.
            area = Math.Abs(0.5 * area);
            // Fixed factor on the area; the square gives 100 * 0.0015 = 0.15.
            costMoney = area * 0.0015;
        
            // Joins the two resource templates with a newline and passes area, pLength and
            // costMoney as format arguments 0, 1 and 2; which of them appear depends on the
            // placeholders in those templates.
            MessageBox.Show(string.Format(Properties.Resources.Txt_Area + "\n" + Properties.Resources.Txt_Length, area, pLength,costMoney));
        }

        /// <summary>
        /// Fills the boxes from the current GPS fix when a receiver is connected or demo mode is
        /// on; otherwise shows the GPS-not-connected message.
        /// </summary>
        private void buttonGPS_Click(object sender, EventArgs e)
        {
            if (Document.EnvironmentSet.Gps.IsConnected || Document.EnvironmentSet.Gps.IsDemo)
            {
                double x = 0, y = 0, h = 0;
                // Subtracts the Regulate corrections from the Blh84 B, L and H values, and the
                // current antenna height from H, before BLH2XYh converts them into x, y and h.
                Document.BLH2XYh(Document.GpsMsg.Position.Data.Blh84.B - Document.ProjectData.Regulate.Db,
                    Document.GpsMsg.Position.Data.Blh84.L - Document.ProjectData.Regulate.Dl,
                    Document.GpsMsg.Position.Data.Blh84.H - Document.ProjectData.Regulate.Dh - Document.EnvironmentSet.AntCurrent.AntH, ref x, ref y, ref h);
                // The truckpt offsets are subtracted after the conversion, in plane coordinates.
                x -= Document.ProjectData.truckpt.Dx;
                y -= Document.ProjectData.truckpt.Dy;
                h -= Document.ProjectData.truckpt.Dh;

                // Suggests a name one past the current PointID without changing it; for example,
                // family name P with PointID 7 gives P8.
                int pid = Document.SurveySet.PointID + 1;
                this.textBoxName.Text = Document.SurveySet.PointFamilyName + pid.ToString();
                // Written with three decimals, so the value stored later comes from this rounded
                // text.
                this.textBoxX.Text = x.ToString("0.000");
                this.textBoxY.Text = y.ToString("0.000");
            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_GpsNotConnected);
            }
        }

        /// <summary>
        /// Shows the shared point-list dialog with BLH display turned off. On OK it copies the
        /// returned point's name and its x and y, formatted with four decimals.
        /// </summary>
        private void buttonList_Click(object sender, EventArgs e)
        {
            frmPointFromList.Instance.IsShowBLH = false;
            if (frmPointFromList.Instance.ShowDialog(this) == DialogResult.OK)
            {
                this.textBoxName.Text = frmPointFromList.Instance.ReturnPt.PointName;
                this.textBoxX.Text = frmPointFromList.Instance.ReturnPt.Xyh.x.ToString("0.0000");
                this.textBoxY.Text = frmPointFromList.Instance.ReturnPt.Xyh.y.ToString("0.0000");
            }
        }

        /// <summary>
        /// Shows the shared graph-picking dialog. On OK it copies the picked point's name and its x
        /// and y, formatted with four decimals.
        /// </summary>
        private void buttonGraph_Click(object sender, EventArgs e)
        {
            if (frmPointFromGraph.Instance.ShowDialog(this) == DialogResult.OK)
            {
                this.textBoxName.Text = frmPointFromGraph.Instance.SelectPt.PointName;
                this.textBoxX.Text = frmPointFromGraph.Instance.SelectPt.Xyh.x.ToString("0.0000");
                this.textBoxY.Text = frmPointFromGraph.Instance.SelectPt.Xyh.y.ToString("0.0000");
            }
        }

        /// <summary>
        /// Copies the first selected row into the boxes so Edit and Insert start from its values.
        /// It also runs when the handlers select rows themselves. When the selection becomes empty,
        /// the boxes keep their text.
        /// </summary>
        private void lvCalArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            int sel = this.lvCalArea.SelectedIndices.Count;
            if (sel > 0)
            {
                int index = this.lvCalArea.SelectedIndices[0];
                ListViewItem it = this.lvCalArea.Items[index];
                this.textBoxName.Text = it.SubItems[0].Text;
                this.textBoxX.Text = it.SubItems[1].Text;
                this.textBoxY.Text = it.SubItems[2].Text;
            }
        }

        /// <summary>
        /// Sets the coordinate column headers and the X and Y labels according to IsShowXYH. It
        /// runs only from the constructor, so a later change of that setting does not update this
        /// control.
        /// </summary>
        private void InitiaNEZ()
        {
            this.lvCalArea.Columns[1].Text = NEZcoordinate.ListViewXtoN(Document.SurveySet.IsShowXYH);
            this.lvCalArea.Columns[2].Text = NEZcoordinate.ListViewYtoE(Document.SurveySet.IsShowXYH);
            this.label2.Text = NEZcoordinate.XtoN(Document.SurveySet.IsShowXYH);
            this.label3.Text = NEZcoordinate.YtoE(Document.SurveySet.IsShowXYH);
        }

        /// <summary>
        /// Binds the single-letter keys A, D, E, G, I, L and T to their buttons, and Shift+Enter to
        /// the area computation. Only the GPS, list and graph entries pass a description text.
        /// </summary>
        protected override void RegistAccelerator()
        {
            base.AddKey(this.buttonAdd, Keys.A, new EventHandler(buttonAdd_Click));
            base.AddKey(this.buttonDelete, Keys.D, new EventHandler(buttonDelete_Click));
            base.AddKey(this.buttonEdit, Keys.E, new EventHandler(buttonEdit_Click));
            base.AddKey(this.buttonGPS, Keys.G, new EventHandler(buttonGPS_Click), Properties.Resources.TxtDescription_GPS);
            base.AddKey(this.buttonInsert, Keys.I, new EventHandler(buttonInsert_Click));
            base.AddKey(this.buttonList, Keys.L, new EventHandler(buttonList_Click), Properties.Resources.TxtDescription_Lib);
            base.AddKey(this.buttonGraph, Keys.T, new EventHandler(buttonGraph_Click), Properties.Resources.TxtDescription_Graph);

            base.AddKey(this.buttonCount, Keys.Shift | Keys.Enter, new EventHandler(buttonCount_Click));
        }


    }
}
