/*
 * Shows Msg in a borderless window and, when Sec is positive, closes itself after that delay. A
 * thread-pool timer fires the close, and its callback marshals Close back to the UI thread. Msg
 * and Sec must be set before the form loads, because Load reads them once.
 */
using System;
using System.Windows.Forms;

namespace ElviTor
{
    /// <summary>消息窗口</summary>
    public partial class frmWaitTimer : Form
    {

        /// <summary>消息窗口</summary>
        public frmWaitTimer()
        {
            InitializeComponent();
        }
        #region 属性字段

        private string _msg = string.Empty;

        /// <summary>提示信息</summary>
        public string Msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

        private int _sec=0;

        /// <summary>
        /// 显示的秒数
        /// </summary>
        public int Sec
        {
            get { return _sec; }
            // The setter stores milliseconds: Sec = 3 stores 3000, and the getter then returns
            // 3000, which is the due time Load passes to the timer.
            set { _sec = value*1000; }

        }
        #endregion


        #region 内部函数

        private void btOK_Click_1(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
        System.Threading.Timer timer = null;
        private void frmWaitTimer_Load(object sender, EventArgs e)
        {
            this.Height = 30;
            this.lbMsg.Text = Msg;
            // Fires once after Sec; with no Sec set, a due time of -1 keeps the timer stopped.
            timer = new System.Threading.Timer(CloseSelf,null,Sec > 0 ? Sec : -1,-1);
        }

       public void CloseSelf(object NoUse)
       {
           EventHandler act = delegate
           {
               this.Close();
           };
           try
           {
               // The timer callback runs on a thread-pool thread, so Close goes through Invoke,
               // and any exception it throws is swallowed.
               this.Invoke(act);
           }
           catch
           {

           }
        }
        void OnSetBaseOver()
        {
            EventHandler act = delegate
            {
                this.Close();
            };
            try
            {
                this.Invoke(act);
            }
            catch
            {

            }

        }

    }
}
