using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElviTor
{
	partial class frmWorkArea
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ListView pointlist;
		private System.Windows.Forms.ColumnHeader clName;
		private System.Windows.Forms.ColumnHeader clX;
		private System.Windows.Forms.ColumnHeader clY;
		private System.Windows.Forms.ColumnHeader clh;
		private QUADATIA.UI.Controls.QUADATIAButton btCancel;
		private QUADATIA.UI.Controls.QUADATIAButton buttonOK;
		private System.Windows.Forms.Label label3;
		private QUADATIA.UI.Controls.ImageButton btnAdd;
		private QUADATIA.UI.Controls.ImageButton btnEdit;
		private QUADATIA.UI.Controls.ImageButton btnDel;
		private QUADATIA.UI.Controls.ImageButton btnView;
		private System.Windows.Forms.Label label6;
		private QUADATIA.UI.Controls.ImageButton btnLoad;
		private QUADATIA.UI.Controls.ImageButton btnSave;
		private CheckBox cbVisable;
		private CheckBox cbNotify;
		private QUADATIA.UI.Controls.MapCE mapCE1;

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWorkArea));
			this.pointlist = new System.Windows.Forms.ListView();
			this.clName = new System.Windows.Forms.ColumnHeader();
			this.clX = new System.Windows.Forms.ColumnHeader();
			this.clY = new System.Windows.Forms.ColumnHeader();
			this.clh = new System.Windows.Forms.ColumnHeader();
			this.btCancel = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.buttonOK = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.label3 = new System.Windows.Forms.Label();
			this.btnAdd = new QUADATIA.UI.Controls.ImageButton();
			this.btnEdit = new QUADATIA.UI.Controls.ImageButton();
			this.btnDel = new QUADATIA.UI.Controls.ImageButton();
			this.btnView = new QUADATIA.UI.Controls.ImageButton();
			this.label6 = new System.Windows.Forms.Label();
			this.btnLoad = new QUADATIA.UI.Controls.ImageButton();
			this.btnSave = new QUADATIA.UI.Controls.ImageButton();
			this.cbVisable = new System.Windows.Forms.CheckBox();
			this.cbNotify = new System.Windows.Forms.CheckBox();
			this.mapCE1 = new QUADATIA.UI.Controls.MapCE();
			this.SuspendLayout();
			// 
			// pointlist
			// 
			this.pointlist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clName,
            this.clX,
            this.clY,
            this.clh});
			this.pointlist.FullRowSelect = true;
			resources.ApplyResources(this.pointlist, "pointlist");
			this.pointlist.Name = "pointlist";
			this.pointlist.View = System.Windows.Forms.View.Details;
			// 
			// clName
			// 
			resources.ApplyResources(this.clName, "clName");
			// 
			// clX
			// 
			resources.ApplyResources(this.clX, "clX");
			// 
			// clY
			// 
			resources.ApplyResources(this.clY, "clY");
			// 
			// clh
			// 
			resources.ApplyResources(this.clh, "clh");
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
			this.btCancel.Tag = "cancel=true";
			this.btCancel.Click += new System.EventHandler(this.buttonCancel_Click);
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
			this.buttonOK.Tag = "default=true";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// btnAdd
			// 
			this.btnAdd.BorderColor = System.Drawing.Color.Black;
			this.btnAdd.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
			this.btnAdd.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Normal;
			this.btnAdd.ChangeCheckWhenClick = true;
			this.btnAdd.Checked = false;
			this.btnAdd.DrawFocusLine = false;
			this.btnAdd.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Top;
			this.btnAdd.ImageDisabled = null;
			this.btnAdd.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btnAdd.ImageEnabled")));
			this.btnAdd.ImageSize = new System.Drawing.Size(20, 20);
			this.btnAdd.IsCheckButton = false;
			resources.ApplyResources(this.btnAdd, "btnAdd");
			this.btnAdd.MoveText = true;
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
			this.btnAdd.Space = 0;
			this.btnAdd.TransparenceImage = false;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.BorderColor = System.Drawing.Color.Black;
			this.btnEdit.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
			this.btnEdit.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Normal;
			this.btnEdit.ChangeCheckWhenClick = true;
			this.btnEdit.Checked = false;
			this.btnEdit.DrawFocusLine = false;
			this.btnEdit.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Top;
			this.btnEdit.ImageDisabled = null;
			this.btnEdit.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btnEdit.ImageEnabled")));
			this.btnEdit.ImageSize = new System.Drawing.Size(20, 20);
			this.btnEdit.IsCheckButton = false;
			resources.ApplyResources(this.btnEdit, "btnEdit");
			this.btnEdit.MoveText = true;
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
			this.btnEdit.Space = 0;
			this.btnEdit.TransparenceImage = false;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnDel
			// 
			this.btnDel.BorderColor = System.Drawing.Color.Black;
			this.btnDel.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
			this.btnDel.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Normal;
			this.btnDel.ChangeCheckWhenClick = true;
			this.btnDel.Checked = false;
			this.btnDel.DrawFocusLine = false;
			this.btnDel.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Top;
			this.btnDel.ImageDisabled = null;
			this.btnDel.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btnDel.ImageEnabled")));
			this.btnDel.ImageSize = new System.Drawing.Size(20, 20);
			this.btnDel.IsCheckButton = false;
			resources.ApplyResources(this.btnDel, "btnDel");
			this.btnDel.MoveText = true;
			this.btnDel.Name = "btnDel";
			this.btnDel.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
			this.btnDel.Space = 0;
			this.btnDel.TransparenceImage = false;
			this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
			// 
			// btnView
			// 
			this.btnView.BorderColor = System.Drawing.Color.Black;
			this.btnView.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
			this.btnView.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Normal;
			this.btnView.ChangeCheckWhenClick = true;
			this.btnView.Checked = false;
			this.btnView.DrawFocusLine = false;
			this.btnView.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Top;
			this.btnView.ImageDisabled = null;
			this.btnView.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btnView.ImageEnabled")));
			this.btnView.ImageSize = new System.Drawing.Size(20, 20);
			this.btnView.IsCheckButton = true;
			resources.ApplyResources(this.btnView, "btnView");
			this.btnView.MoveText = true;
			this.btnView.Name = "btnView";
			this.btnView.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
			this.btnView.Space = 0;
			this.btnView.TransparenceImage = false;
			this.btnView.Click += new System.EventHandler(this.btnView_Click);
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// btnLoad
			// 
			this.btnLoad.BorderColor = System.Drawing.Color.Black;
			this.btnLoad.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
			this.btnLoad.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Normal;
			this.btnLoad.ChangeCheckWhenClick = true;
			this.btnLoad.Checked = false;
			this.btnLoad.DrawFocusLine = false;
			this.btnLoad.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Top;
			this.btnLoad.ImageDisabled = null;
			this.btnLoad.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btnLoad.ImageEnabled")));
			this.btnLoad.ImageSize = new System.Drawing.Size(20, 20);
			this.btnLoad.IsCheckButton = false;
			resources.ApplyResources(this.btnLoad, "btnLoad");
			this.btnLoad.MoveText = true;
			this.btnLoad.Name = "btnLoad";
			this.btnLoad.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
			this.btnLoad.Space = 0;
			this.btnLoad.TransparenceImage = false;
			this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
			// 
			// btnSave
			// 
			this.btnSave.BorderColor = System.Drawing.Color.Black;
			this.btnSave.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
			this.btnSave.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Normal;
			this.btnSave.ChangeCheckWhenClick = true;
			this.btnSave.Checked = false;
			this.btnSave.DrawFocusLine = false;
			this.btnSave.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Top;
			this.btnSave.ImageDisabled = null;
			this.btnSave.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btnSave.ImageEnabled")));
			this.btnSave.ImageSize = new System.Drawing.Size(20, 20);
			this.btnSave.IsCheckButton = false;
			resources.ApplyResources(this.btnSave, "btnSave");
			this.btnSave.MoveText = true;
			this.btnSave.Name = "btnSave";
			this.btnSave.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
			this.btnSave.Space = 0;
			this.btnSave.TransparenceImage = false;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// cbVisable
			// 
			resources.ApplyResources(this.cbVisable, "cbVisable");
			this.cbVisable.Name = "cbVisable";
			this.cbVisable.CheckStateChanged += new System.EventHandler(this.cbVisable_CheckStateChanged);
			// 
			// cbNotify
			// 
			resources.ApplyResources(this.cbNotify, "cbNotify");
			this.cbNotify.Name = "cbNotify";
			this.cbNotify.CheckStateChanged += new System.EventHandler(this.cbNotify_CheckStateChanged);
			// 
			// mapCE1
			// 
			this.mapCE1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.mapCE1, "mapCE1");
			this.mapCE1.Name = "mapCE1";
			this.mapCE1.ScaleIndex = 28;
			// 
			// frmWorkArea
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.cbNotify);
			this.Controls.Add(this.cbVisable);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnLoad);
			this.Controls.Add(this.btnView);
			this.Controls.Add(this.btnDel);
			this.Controls.Add(this.btnEdit);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.pointlist);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.mapCE1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmWorkArea";
			this.ResumeLayout(false);
		}

		#endregion
	}
}
