/*
 * Runs the custom import setup as soon as the object is built. The constructor stores the path,
 * parent control and pt, then opens frmCustomImport with pt's field names, current import order
 * and tag. On OK it copies back the separator, the ordered field names and the angle type. It
 * turns the names into positions in pt.StringList, stores them as pt.ImportList, calls ReadFile
 * and shows a success or failure message. On cancel, pt is left as it was.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATIA.Data;
namespace ElviTor
                {
                public partial class CustomInPut<T> where T : QUADATIA.Data.ICustomImport,new()
                                {
                                #region Members
                                /// <summary>
                                /// Owner passed to the dialog's ShowDialog overload.
                                /// </summary>
                                Control Boss;//设定为父窗体
                                T pt;
                                /// <summary>
                                /// 分割符
                                /// </summary>
                                string SplitChar = string.Empty;
                                /// <summary>
                                /// Set once by the constructor, before the dialog and the file read
                                /// run.
                                /// </summary>
                                string FilePath = string.Empty;
                                /// <summary>
                                /// Ordered field names taken from the dialog on OK; empty until
                                /// then.
                                /// </summary>
                                List<string> OutPutList = new List<string>();
                                /// <summary>
                                /// Starts as dmm, is handed to the dialog as its initial angle
                                /// format, and is replaced by the user's choice on OK.
                                /// </summary>
                                QUADATIA.Data.AngleType agType = QUADATIA.Data.AngleType.dmm;
                                public List<T> readPtList = new List<T>();
                                #endregion

                                #region 构造函数
                                /// <summary>
                                /// 构造函数
                                /// </summary>
                                /// <param name="boss">父窗体</param>
                                public CustomInPut(T pt, string path, Control boss)
                                                {
                                                FilePath = path;
                                                Boss = boss;
                                                this.pt = pt;
                                                // All the work happens inside this call, so building
                                                // the object is what starts the import; FilePath,
                                                // Boss and pt must already be assigned.
                                                GetOutPutList();
                                                }
                                #endregion

                                #region Methods
                                #region Private

                                /// <summary>
                                /// 获得输出String的List
                                /// </summary>
                                private void GetOutPutList()
                                                {
                                                // The dialog gets pt.StringList and pt.ImportList as
                                                // references to the same lists; it only reads the
                                                // index list, to preselect the output order.
                                                frmCustomImport frm = new frmCustomImport(pt.StringList,pt.ImportList,pt.TagString);
                                                // Must follow construction, because the AgType
                                                // setter also moves comboBoxDMS, which the dialog's
                                                // constructor creates.
                                                frm.AgType = agType;
                                                if (frm.ShowDialog(Boss) == DialogResult.OK)
                                                                {
                                                                SplitChar = frm.SplitChar;
                                                                OutPutList = frm.ListStrForOutPut;
                                                                agType = frm.AgType;

                                                                List<int> tmpIndexList = new List<int> ();

                                                                foreach (string s in OutPutList)
                                                                                {
                                                                                // Each chosen name maps to its first position in
                                                                                // pt.StringList; fields [N,E,Z] with output [Z,N]
                                                                                // give [2,0], and a name not in the list gives -1.
                                                                                tmpIndexList.Add(pt.StringList.IndexOf(s));
                                                                                }
                                                                // Assigned only after OK, so a cancelled dialog
                                                                // keeps the previous order.
                                                                pt.ImportList = tmpIndexList;

                                                                // ReadFile's boolean result only picks which message
                                                                // is shown.
                                                                if (ReadFile())
                                                                                MessageBox.Show(Properties.Resources.Msg_ReadFileSucceed);
                                                                else
                                                                                MessageBox.Show(Properties.Resources.Msg_ReadFileFailed);
                                                                }
                                                }
                                #endregion
                                #endregion
                                }
}
