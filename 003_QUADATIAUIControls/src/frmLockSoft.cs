/*
 * Single shared lock screen opened by FormEx's Pause key. It covers the calling form until OK is
 * pressed, optionally requiring the input to match UserLogin.PW. Because KeepWhenClosing is set,
 * closing resets its flags instead of disposing its controls.
 */
namespace QUADATIA.UI.Controls
{
    public partial class frmLockSoft : FormEx
    {
        private static frmLockSoft instance = null;

        /// <summary>   
        /// 实例   
        /// </summary> 
        public static frmLockSoft Instance
        {
            get
            {
                // Created on first access and reused for every later lock.
                if (instance == null)
                    instance = new frmLockSoft();

                return instance;
            }
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string LabelProgram
        {
            get { return this.lblUser.Text; }
            set { this.lblUser.Text = value; }
        }

        public bool IsUseLockPW = true;

        /// <summary>
        /// 锁定软件
        /// </summary>
        private frmLockSoft()
        {
            InitializeComponent();
            // Keeping the form on close makes FormEx call ResetControl, so Initialize runs again
            // on every show.
            this.KeepWhenClosing = true;
        }

        protected override void Initialize()
        {
            base.Initialize();
            // Each show clears the password and shows or hides the password input according to
            // IsUseLockPW.
            this.lblPassword.Visible =
                this.txtPassword.Visible = this.IsUseLockPW;
            this.txtPassword.Text = string.Empty;
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            if (this.IsUseLockPW)
            {
                // The trimmed input must equal UserLogin.PW; on a mismatch the form simply stays
                // open with no message.
                if (this.txtPassword.Text.Trim() != UserLogin.PW)
                    return;

                this.Close();
            }
            else
            {
                this.Close();
            }
        }
    }
}
