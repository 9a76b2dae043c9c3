/*
 * Shows a borderless modal window holding a three-by-three icon grid (NinePatchMenu) from which
 * the user picks an application module. MyShowDialog keeps one static instance. The constructor
 * sizes the window against its owner, creates the grid at that size, and fills its nine cells from
 * two image lists. OnLoad, and each later reuse, re-fits the window, presses the caller's home
 * cell, and attaches the grid once. A click stores the chosen module in the public static
 * NinePatchGoal and closes with OK; the home cell closes with Cancel, and Exit first asks for
 * confirmation.
 */
using System;
using ElviTor.Properties;

namespace ElviTor
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 应用程序的九宫格基类
    /// </summary>
    public class frmNinePatch : Form
    {
        /// <summary>
        /// Written only by GotoGoal and ExitApp and never reset here, so after a Cancel it still
        /// holds the choice from an earlier call.
        /// </summary>
        public static OneofNinePatch NinePatchGoal = OneofNinePatch.Nothing;

        /// <summary>
        /// Created by the first MyShowDialog call and reused by every later one; nothing here
        /// clears it.
        /// </summary>
        private static frmNinePatch s_instance = null;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Unpressed icons; with imglistbmpbig, both lists are disposed at the end of
        /// InitNinePatchMenu and cannot be used after construction.
        /// </summary>
        private ImageList imglistbmp;

        private ImageList imglistbmpbig;

        /// <summary>
        /// 标志:Mydisplay
        /// </summary>
        private bool Isdisplay = false;

        /// <summary>
        /// 标志:加载
        /// </summary>
        private bool IsLoad = false;

        /// <summary>
        /// 操作对象
        /// </summary>
        private object obj_sender;

        /// <summary>
        /// Module the caller is already showing: its cell is drawn pressed, and choosing it closes
        /// with Cancel.
        /// </summary>
        private OneofNinePatch HomeSender = OneofNinePatch.Nothing;

        private NinePatchMenu NPM;

        /// <summary>
        /// 构造函数
        /// </summary>
        public frmNinePatch(object sender, OneofNinePatch frmsender)
        {
            this.InitializeComponent();
            this.obj_sender = sender;
            this.HomeSender = frmsender;
            // Must run before NPM is created: NinePatchMenu takes the form's width and height when
            // constructed, and InitNinePatchMenu reads NPM's drawing area to scale the icons.
            this.AdjustParentCtl();
            if (this.NPM == null)
            {
                this.NPM = new NinePatchMenu(this.Width, this.Height);
            }
            this.InitNinePatchMenu();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.UpdateNinePatchMenu();
        }

        private void UpdateNinePatchMenu()
        {           
            // Only off Windows CE is the window re-fitted to its owner on each update; on CE only
            // the constructor sizes it.
            if (Environment.OSVersion.Platform != PlatformID.WinCE)// Desktop/PocketPC
            {
                AdjustParentCtl();
            }
            this.ChangeHomeForm();

            // UpdateNinePatchMenu runs from OnLoad and from every reuse in MyShowDialog, so this
            // flag adds the grid and subscribes NPM_Click once; otherwise each click would run the
            // handler several times.
            if (!this.IsLoad)
            {
                this.Controls.Add(this.NPM);
                this.NPM.Click += new EventHandler(this.NPM_Click);
                this.IsLoad = true;
            }
        }

        /// <summary>
        /// 静态类：展示模式对话框
        /// </summary>
        public static DialogResult MyShowDialog(object sender, OneofNinePatch frmindex)
        {
            // The wait cursor covers the first-time construction, which loads and scales every
            // image.
            Cursor.Current = Cursors.WaitCursor;

            // One instance serves every call. A later call updates the sender and home module
            // and refreshes the layout and pressed cell; the icons stay as first built.
            if (s_instance == null)
            {
                s_instance = new frmNinePatch(sender, frmindex);
            }
            else
            {
                s_instance.obj_sender = sender;
                s_instance.HomeSender = frmindex;
                s_instance.UpdateNinePatchMenu();
            }
            Cursor.Current = Cursors.Default;//20100105:解决IDM中CursorS类不能引用
            // Blocks until the grid closes; the result is OK after a module choice or a confirmed
            // exit and Cancel when the home cell is chosen.
            return s_instance.Display();
        }

        /// <summary>
        /// 数据初始化
        /// </summary>
        private void InitNinePatchMenu()
        {
            NinePatchItemCollections npc = new NinePatchItemCollections();
            this.AdjustImgList();
            // Cells come only from indices 0-8; indices 9-12 are alternates for cell 5. A cell's
            // index is also what NPM_Click and GotoGoal compare with OneofNinePatch values.
            for (int i = 0; i < imglistbmp.Images.Count; i++)
            {
                if (i > 8)
                {
                    break;
                }
                NinePatchItem npi = new NinePatchItem();
                npi.Index = i;
                if (i == 5)
                {
                    // Example: a type string of "rda2" upper-cases to "RDA2" and takes image 10;
                    // an unknown type keeps image 5.
                    switch (RDA_Record.GetRDATYPEString().ToUpper())
                    {
                        case "RDA":
                            npi.Icon = imglistbmp.Images[9];
                            npi.PressIcon = imglistbmpbig.Images[9];
                            break;
                        case "RDA2":
                            npi.Icon = imglistbmp.Images[10];
                            npi.PressIcon = imglistbmpbig.Images[10];
                            break;
                        case "RDAIII":
                            npi.Icon = imglistbmp.Images[11];
                            npi.PressIcon = imglistbmpbig.Images[11];
                            break;
                        case "RDAIV":
                            npi.Icon = imglistbmp.Images[12];
                            npi.PressIcon = imglistbmpbig.Images[12];
                            break;
                        default:
                            npi.Icon = imglistbmp.Images[i];
                            npi.PressIcon = imglistbmpbig.Images[i];
                            break;
                    }
                }
                else
                {
                    npi.Icon = imglistbmp.Images[i];
                    npi.PressIcon = imglistbmpbig.Images[i];
                }
                npc.Add(npi);
            }
            this.NPM.Items = npc;
            this.imglistbmp.Dispose();
            this.imglistbmpbig.Dispose();
        }

        /// <summary>
        ///  窗口自适应
        /// </summary>
        private void AdjustParentCtl()
        {
            // A sender that is not a Form gives null here and drops to the else branch, which
            // copies the main frame's bounds.
            Form parentFrm = null;
            if (this.obj_sender == null)
            {
                parentFrm = Program.MainFrame;
            }
            else
            {
                parentFrm = this.obj_sender as Form;
            }

            if (parentFrm != null)
            {
                // Side of the square is the smaller of half the longer side and the whole shorter
                // side. Example: a 240x320 parent gives 160x160, placed 80 below and 40 right of
                // its corner; a 100x300 parent gives 100x100.
                int height = parentFrm.Height / 2;
                int width = parentFrm.Width / 2;
                if (parentFrm.Height >= parentFrm.Width)
                {
                    if (height >= parentFrm.Width)
                    {
                        this.Height = parentFrm.Width;
                        this.Width = parentFrm.Width;
                    }
                    else
                    {
                        this.Height = height;
                        this.Width = height;
                    }
                }
                else
                {
                    if (width >= parentFrm.Height)
                    {
                        this.Height = parentFrm.Height;
                        this.Width = parentFrm.Height;
                    }
                    else
                    {
                        this.Height = width;
                        this.Width = width;
                    }
                }
                this.Top = parentFrm.Top + (parentFrm.Height - this.Height) / 2;
                this.Left = parentFrm.Left + (parentFrm.Width - this.Width) / 2;
            }
            else
            {

                this.Bounds = Program.MainFrame.Bounds;
            }
        }

        /// <summary>
        /// 图标适应
        /// </summary>
        private void AdjustImgList()
        {
            Size size = this.imglistbmpbig.ImageSize;
            // Shrinks icons only when one third of the drawing area is smaller than the big icon;
            // otherwise they keep their resource size.
            if (this.NPM.DrawNinePatchArea.Height / 3 < this.imglistbmpbig.ImageSize.Height || this.NPM.DrawNinePatchArea.Width / 3 < this.imglistbmpbig.ImageSize.Width)
            {
                if (this.NPM.DrawNinePatchArea.Height >= this.NPM.DrawNinePatchArea.Width)
                {
                    // 7/24 is a little under a third, leaving a margin in each cell. Example: a
                    // 240x240 area with 96-pixel icons gives 70.
                    size.Height = size.Width = (this.NPM.DrawNinePatchArea.Width * 7) / 24;
                }
                else
                {
                    size.Height = size.Width = (this.NPM.DrawNinePatchArea.Height * 7) / 24;
                }
                // Changes under four pixels are ignored. Example: 96 against 70 differs by 26, so
                // big icons become 70 and small ones 60.
                if (Math.Abs((int)(this.imglistbmpbig.ImageSize.Height - size.Height)) > 3)
                {
                    this.imglistbmpbig.ImageSize = size;
                    size.Height = size.Width = size.Height - 10;
                    this.imglistbmp.ImageSize = size;
                }
            }
        }

        /// <summary>
        /// The order of the Add calls fixes the indices read by InitNinePatchMenu: 0-8 are grid
        /// cells and 9-12 are cell-5 alternates, and both lists must keep the same order.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNinePatch));
            
            this.imglistbmp = new ImageList();
            this.imglistbmpbig = new ImageList();
            this.SuspendLayout();
            resources.ApplyResources(this.imglistbmp, "imglistbmp");
            this.imglistbmp.Images.Clear();//20090110
            //添加资源
            this.imglistbmp.Images.Add(((System.Drawing.Image)(resources.GetObject("project"))));
            this.imglistbmp.Images.Add(((System.Drawing.Image)(resources.GetObject("gps"))));
            this.imglistbmp.Images.Add(((System.Drawing.Image)(resources.GetObject("quit"))));
            this.imglistbmp.Images.Add(((System.Drawing.Image)(resources.GetObject("sys"))));
            this.imglistbmp.Images.Add(((System.Drawing.Image)(resources.GetObject("tool"))));
            this.imglistbmp.Images.Add(((System.Drawing.Image)(resources.GetObject("Trex"))));
            this.imglistbmp.Images.Add(((System.Drawing.Image)(resources.GetObject("set"))));
            this.imglistbmp.Images.Add(((System.Drawing.Image)(resources.GetObject("wizard"))));
            this.imglistbmp.Images.Add(((System.Drawing.Image)(resources.GetObject("compass_arrow"))));
            this.imglistbmp.Images.Add(((System.Drawing.Image)(resources.GetObject("RDA"))));
            this.imglistbmp.Images.Add(((System.Drawing.Image)(resources.GetObject("RDA2"))));
            this.imglistbmp.Images.Add(((System.Drawing.Image)(resources.GetObject("RDAIII"))));
            this.imglistbmp.Images.Add(((System.Drawing.Icon)(resources.GetObject("$this.Icon"))));

            resources.ApplyResources(this.imglistbmpbig, "imglistbmpbig");
            this.imglistbmpbig.Images.Clear();//20090110
            //添加资源
            this.imglistbmpbig.Images.Add(((System.Drawing.Image)(resources.GetObject("project_big"))));
            this.imglistbmpbig.Images.Add(((System.Drawing.Image)(resources.GetObject("gps_big"))));
            this.imglistbmpbig.Images.Add(((System.Drawing.Image)(resources.GetObject("quit_big"))));
            this.imglistbmpbig.Images.Add(((System.Drawing.Image)(resources.GetObject("sys_big"))));
            this.imglistbmpbig.Images.Add(((System.Drawing.Image)(resources.GetObject("tool_big"))));
            this.imglistbmpbig.Images.Add(((System.Drawing.Image)(resources.GetObject("trex_big"))));
            this.imglistbmpbig.Images.Add(((System.Drawing.Image)(resources.GetObject("set_big"))));
            this.imglistbmpbig.Images.Add(((System.Drawing.Image)(resources.GetObject("wizard_big"))));
            this.imglistbmpbig.Images.Add(((System.Drawing.Image)(resources.GetObject("compass_arrow_big"))));
            this.imglistbmpbig.Images.Add(((System.Drawing.Image)(resources.GetObject("RDA_big"))));
            this.imglistbmpbig.Images.Add(((System.Drawing.Image)(resources.GetObject("RDA2_big"))));
            this.imglistbmpbig.Images.Add(((System.Drawing.Image)(resources.GetObject("RDAIII_big"))));
            this.imglistbmpbig.Images.Add(((System.Drawing.Icon)(resources.GetObject("$this.Icon1"))));

            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Snow;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.ForeColor = System.Drawing.Color.Transparent;
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNinePatch";
            this.ResumeLayout(false);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 展示模式对话框
        /// </summary>
        /// <returns></returns>
        private DialogResult Display()
        {
            Isdisplay = true;
            // Clears the result left by an earlier showing of the reused instance.
            this.DialogResult = DialogResult.None;
            this.ShowDialog();
            Isdisplay = false;
            return this.DialogResult;
        }

        /// <summary>
        /// 关闭九宫格
        /// </summary>
        private void CloseNinePatch()
        {
            // A form shown with ShowDialog is hidden, not disposed, by Close, which is what lets
            // s_instance be shown again.
            this.Close();
        }

        /// <summary>
        /// 返回相关值
        /// </summary>
        private void GotoGoal(int goal)
        {
            // goal is a cell index, so each OneofNinePatch value here must equal its cell
            // position; an index matching no case leaves NinePatchGoal as it was but still closes
            // with OK.
            switch (goal)
            {
                case (int)OneofNinePatch.Project://工程
                    frmNinePatch.NinePatchGoal = OneofNinePatch.Project;
                    break;
                case (int)OneofNinePatch.GPS:
                    frmNinePatch.NinePatchGoal = OneofNinePatch.GPS;
                    break;
                case (int)OneofNinePatch.Setting://系统设置
                    frmNinePatch.NinePatchGoal = OneofNinePatch.Setting;
                    break;
                case (int)OneofNinePatch.COGO:
                    frmNinePatch.NinePatchGoal = OneofNinePatch.COGO;
                    break;
                case (int)OneofNinePatch.Survey:
                    frmNinePatch.NinePatchGoal = OneofNinePatch.Survey;
                    break;
                case (int)OneofNinePatch.Profession:
                    frmNinePatch.NinePatchGoal = OneofNinePatch.Profession;
                    break;
                case (int)OneofNinePatch.Parameter:
                    frmNinePatch.NinePatchGoal = OneofNinePatch.Parameter;
                    break;
                case (int)OneofNinePatch.Wizard:
                    frmNinePatch.NinePatchGoal = OneofNinePatch.Wizard;
                    break;
                case (int)OneofNinePatch.Exit:
                    // Returns without closing, so declining the confirmation leaves the grid open.
                    this.ExitApp();
                    return;
            }
            ///20100106:改用此种返回结果方式
            this.DialogResult = DialogResult.OK;
            this.CloseNinePatch();
        }

        /// <summary>
        /// 关闭退出设置
        /// </summary>
        private void ExitApp()
        {
            frmCloseConfirm frmClose = new frmCloseConfirm();
            if (frmClose.ShowDialog() == DialogResult.OK)
            {
                Program.MainFrame.UnregistFormExMe();
                // GPS is shut down only when the user asked for it and a device is connected.
                if (frmClose.IsShutGps && Document.EnvironmentSet.Gps.IsConnected)
                {
                    Document.EnvironmentSet.Gps.QuadatiaCmd.Shutdown();
                }
                // Records the shutdown choice for the rest of the program; the goal is set to Exit
                // only after confirmation.
                Program.ShutDown = frmClose.IsShutHPC;
                NinePatchGoal = OneofNinePatch.Exit;
                this.DialogResult = DialogResult.OK;
                this.CloseNinePatch();
            }
        }

        /// <summary>
        /// 九宫格选择事件操作
        /// </summary>
        private void NPM_Click(object sender, EventArgs e)
        {
            // A click with no selected cell is ignored.
            if (this.NPM.SelectedItem == null)
            {
                return;
            }
            // Choosing the module already showing closes with Cancel and leaves NinePatchGoal
            // unchanged.
            if (this.NPM.SelectedItem.Index == (int)this.HomeSender)
            {
                this.DialogResult = DialogResult.Cancel;
                this.CloseNinePatch();
            }
            else
            {
                this.GotoGoal(this.NPM.SelectedItem.Index);
            }
        }



        /// <summary>
        /// 窗体界面先进行更新，再执行相关代码操作
        /// </summary>
        private void ChangeHomeForm()
        {
            // With no sender or no home module, no cell is marked pressed.
            if (this.obj_sender == null)
            {
                return;
            }
            if (this.HomeSender == OneofNinePatch.Nothing)
            {
                return;
            }

            // Clears the currently selected cell's pressed state before pressing the home cell.
            if (this.NPM.SelectedItem != null)
            {
                this.NPM.SelectedItem.Press = false;
            }
            // HomeSender's numeric value is used as an index into the nine items, so it must lie
            // between 0 and 8.
            this.NPM.Items[(int)this.HomeSender].Press = true;

            this.NPM.First_PressIconIndex = (int)this.HomeSender;
        }

    }
}
