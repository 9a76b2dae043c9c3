/*
 * Holds the map control's designer-managed components container: InitializeComponent, called by
 * both constructors, creates it, and Dispose releases it when disposing before the base control
 * cleans up.
 */
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using QUADATIA.UI.Drawing;
using QUADATIA.UI.Properties;
using QUADATIA.Data;

namespace QUADATIA.UI.Controls
{
    public partial class QUADATIAMapCE : Control
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }

};
