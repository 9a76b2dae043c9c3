using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using QUADATIA.Win32;
namespace QUADATIA.StaticMethod
{
	/// <summary>
	/// 消息分发器
	/// </summary>
	public static class MessageFilterManager
	{
		public static Dictionary<IntPtr, MessageFilter> MsgFilterMap = new Dictionary<IntPtr, MessageFilter>();
		/// 所有控件公用的消息过滤
		public static event Win32API.WndProc AllMessageFilter;

		/// 安装窗体消息过滤
		/// <param name="host">被安装消息过滤的窗体</param>
		public static void InstallMe(Control host)
		{
			if (host == null)
				throw new NullReferenceException();

			// Removing an existing hook first means the saved procedure is never MessageProc
			// itself, and Add below never meets a duplicate key; it is looked for by the control
			// too, whose hook may sit under a handle Mono has since made anew.
			UnInstallMe(host);

			AddMF(host, host.Handle);
		}


		private static void AddMF(Control host, IntPtr hwnd)
		{
			MessageFilter mf = new MessageFilter();

			mf.Host = host;
			// The delegate is kept on the filter, which the map holds, so it is not collected
			// while the window still calls its function pointer.
			mf.NewWndProc = new Win32API.WndProc(MessageProc);
			// The previous window procedure is saved to forward unhandled messages and to restore
			// it on removal.
			mf.OldWndProcFunctionPoint = Win32API.SetWindowLong(hwnd, Win32API.GWL_WNDPROC,
				Marshal.GetFunctionPointerForDelegate(mf.NewWndProc));

			MsgFilterMap.Add(hwnd, mf);
		}

		/// <summary>
		/// 卸掉对此窗体消息的拦截，消息会继续被分发至目标消息函数
		/// </summary>
		/// <param name="host"></param>
		public static void UnInstallMe(Control host)
		{
			if (host == null)
				throw new NullReferenceException();


			foreach (KeyValuePair<IntPtr, MessageFilter> mf in MsgFilterMap)
			{
				//有的窗口句柄会变化，但在MsgFilterMap集合中健值仍为旧句柄
				//根据对Control的引用也可以解除控件上的消息拦截
				if (host == (mf.Value as MessageFilter).Host)
				{
					// Returning right after the removal keeps the loop from advancing an
					// enumerator the dictionary change has invalidated.
					RemoveHwnd(mf.Key);
					return;
				}
			}


			if (!MsgFilterMap.ContainsKey(host.Handle))
				return;

			RemoveHwnd(host.Handle);
		}

		/// <summary>
		/// 卸载对指定句柄控件的消息拦截
		/// </summary>
		/// <param name="hwnd"></param>
		private static void RemoveHwnd(IntPtr hwnd)
		{
			try
			{
				MessageFilter mf = MsgFilterMap[hwnd];
				Win32API.SetWindowLong(hwnd, Win32API.GWL_WNDPROC, mf.OldWndProcFunctionPoint);
			}
			catch
			{ }
			// The entry is dropped even when restoring the old procedure failed.
			MsgFilterMap.Remove(hwnd);
		}

		/// <summary>
		/// 为指定控件的子孙安装消息过滤
		/// </summary>
		/// <param name="host"></param>
		public static void InstallChildren(Control host)
		{
			foreach (Control c in host.Controls)
			{
				// The son's window is made before the grandchildren's, so that Mono makes theirs
				// inside it (made first, a hidden panel's children stay out of sight when it shows).
				InstallMe(c);
				if (c.Controls.Count > 0)
					InstallChildren(c);
			}
		}

		/// <summary>
		/// 卸掉子孙控件上的消息过滤
		/// </summary>
		/// <param name="host"></param>
		public static void UnInstallChildren(Control host)
		{
			foreach (Control c in host.Controls)
			{
				if (c.Controls.Count > 0)
					UnInstallChildren(c);

				UnInstallMe(c);
			}
		}

		/// <summary>
		/// 为指定控件的父窗体安装消息过滤
		/// </summary>
		/// <param name="host"></param>
		/// <remarks>没必要让用户选择卸掉某一级父对象，不需要时统一卸掉即可</remarks>
		public static void InstallParents(Control host)
		{
			Control cur = host;

			// Only ancestors are hooked here, up to the top-level control.
			while (cur.Parent != null)
			{
				InstallMe(cur.Parent);
				cur = cur.Parent;
			}
		}

		/// <summary>
		/// 卸载父控件的消息拦截
		/// </summary>
		/// <param name="host"></param>
		public static void UnInstallParents(Control host)
		{
			Control cur = host;

			while (cur.Parent != null)
			{
				UnInstallMe(cur.Parent);
				cur = cur.Parent;
			}
		}

		/// <summary>
		/// 以当前控件为参考,安装控件自身以及所有的子控件及父控件的消息过滤
		/// </summary>
		/// <param name="host"></param>
		public static void InstallAboutMe(Control host)
		{
			InstallParents(host);
			InstallMe(host);
			InstallChildren(host);
		}

		/// <summary>
		/// 卸掉相关控件的消息过滤（包括自己，子控件，父控件）
		/// </summary>
		/// <param name="host"></param>
		public static void UnInstallAboutMe(Control host)
		{
			// Removal runs in the reverse order of InstallAboutMe.
			UnInstallChildren(host);
			UnInstallMe(host);
			UnInstallParents(host);
		}

		private static int MessageProc(IntPtr hwnd, uint msg, uint wParam, int lParam)
		{
			int result = 0;
			MessageFilter mf = null;

			// The per-control filter runs first; a nonzero result from it skips both the shared
			// filter and the original procedure.
			if (MsgFilterMap.ContainsKey(hwnd))
			{
				mf = (MessageFilter)MsgFilterMap[hwnd];
				result = mf.OnNewMessage(hwnd, msg, wParam, lParam);
				if (result != 0) return result;// 返回0时原消息继续被发送
			}

			if (AllMessageFilter != null)
			{
				try
				{
					result = AllMessageFilter(hwnd, msg, wParam, lParam);
				}
				catch
				{ }
				if (result != 0) return result;//返回0时原消息继续被发送
			}

			if (mf != null)
			{
				// 将消息分发到原来的消息函数
				result = Win32API.CallWindowProc(mf.OldWndProcFunctionPoint,
					hwnd, msg, wParam, lParam);
				return result;
			}
			// Without a map entry there is no saved procedure to forward to.
			return 0;
		}



		public class MessageFilter
		{
			private IntPtr handle;
			private IntPtr oldWndProcFunctionPoint;
			private Win32API.WndProc newWndProc;
			private Control host;

			public event Win32API.WndProc GetNewMessage;

			public IntPtr Handle
			{
				get { return handle; }
			}

			public IntPtr OldWndProcFunctionPoint
			{
				get { return oldWndProcFunctionPoint; }
				internal set { oldWndProcFunctionPoint = value; }
			}

			public Win32API.WndProc NewWndProc
			{
				get { return newWndProc; }
				internal set { newWndProc = value; }
			}

			public Control Host
			{
				get { return host; }
				internal set
				{
					host = value;
					// Reading Handle creates the window handle if it does not exist yet.
					handle = host.Handle;
				}
			}

			#region OnNewMessage

			internal int OnNewMessage(IntPtr hwnd, uint msg, uint wParam, int lParam)
			{
				if (GetNewMessage != null)
					return GetNewMessage(hwnd, msg, wParam, lParam);

				return 0;
			}




			#endregion
		}

	}

}
