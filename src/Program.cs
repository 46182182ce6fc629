/*
 * Starts the application and decides whether this launch opens its own window or passes a file
 * path to a copy that is already running. A named mutex makes launches run this decision one at a
 * time. Running windows with the same process name are counted, and the command line is checked. A
 * launch acting as server registers an IPC remoting channel on the first free numbered port and
 * publishes a ClassFileInfo object whose event forwards received paths to
 * MainForm.StartupNextInstance. A launch acting as client sends its path to that object and exits.
 * Otherwise settings load, drawing back ends register, the splash shows and MainForm runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Security.Principal;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Threading;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Common;
using EvvoDex.Core.Drawing.Fx20;
using EvvoDex.Library.Barcode.Fx20;
using EvvoDex.Library.CFTBarcode.Fx20;

using EvvoDex.Template.Common;

namespace EvvoDex.Template
{
    /// <summary>
    /// DLL読み込みおよび、二重起動処理
    /// </summary>
    static class Program
    {
        #region ［DLL Import］

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern Boolean IsIconic(IntPtr hWnd);
        #endregion

        // 定数
        private const int SW_RESTORE = 9;

        //多重起動チェック用ミューテックス
        private static Mutex mutexObject;

        //プロセス間通信オブジェクト
        private static ClassFileInfo m_msg;

        //実行プロセス
        public static Process myProcess = null;

        /// <summary>
        /// Read-only from outside; SetLimitUserStatus is the only writer in this class.
        /// </summary>
        private static bool limitUserLogin = false;
        
        public static bool LimitUserLogin { get { return limitUserLogin; } }
        public static void SetLimitUserStatus(bool status) { limitUserLogin = status; }

        /// <summary>
        /// Holds 0 until SetResulution stores a value.
        /// </summary>
        static double _app_Resulution = 0;
        public static double App_Resulution { get { return _app_Resulution; } }

        // 共通設定
        static CommonSetting commonSetting = null;
        public static CommonSetting ComSetting
        {
            get
            {
                return Program.commonSetting;
            }
            set
            {
                Program.commonSetting = value;
            }
        }

        public static void SetResulution(double res) { _app_Resulution = res; }

        public static PRODUCT_TYPE pType = PRODUCT_TYPE.LABEL_CREATE_SE;

        static MainForm mainf = null;

        private static string url = string.Empty;

        /// <summary>
        /// コンピュータへのユニークアクセスキーの取得（セッション管理用）
        /// </summary>
        public static string guid = string.Empty;

        private static bool otherProcess = false;


        /// <summary>
        /// アプリケーション名を取得する
        /// </summary>
        private static string AppName
        {
            get
            {
                // A non-empty assembly title wins; otherwise the executable's file name without
                // extension is used. The result names both the startup mutex and the IPC port
                // prefix, so all copies of the same build agree on both.
                object[] Attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyTitleAttribute), false);

                if (Attributes.Length > 0)
                {
                    System.Reflection.AssemblyTitleAttribute at = (System.Reflection.AssemblyTitleAttribute)Attributes[0];
                    if (at.Title != String.Empty)
                    {
                        return at.Title;
                    }
                }
                return Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            string path = string.Empty;

            //多重起動チェック
            mutexObject = new Mutex(false, Program.AppName);
            // Every launch waits here, so counting processes and setting up channels happen one
            // launch at a time; each return path below releases the mutex before leaving.
            mutexObject.WaitOne();
            myProcess = Process.GetCurrentProcess();

            // Only processes that have a main window are counted, and this launch has created no
            // form yet, so the count covers the other instances already showing a window.
            int ctn = GetMyProcessCount();
            otherProcess = false;
            if (args.Length > 0)
            {
                // Only the last argument is used. If it contains the other-process option, that
                // text is removed at its first occurrence and the rest becomes the path, marking a
                // launch made on behalf of another process; otherwise the whole argument is the
                // path.
                string argsOrg = args[args.Length - 1];
                //他プロセス起動呼び出しの場合
                if (argsOrg.Contains(Properties.Settings.Default.OtherProcessOption))
                {
                    int idex = argsOrg.IndexOf(Properties.Settings.Default.OtherProcessOption);
                    path = argsOrg.Remove(idex, Properties.Settings.Default.OtherProcessOption.Length);
                    otherProcess = true;
                }
                else
                {
                    path = argsOrg;
                }
            }

            // The launch limit applies only to launches that will open a window of their own; a
            // plain file-open request skips it, since it may be handed to a running instance.
            if (args.Length == 0 || otherProcess)
            {
                if (ctn >= Properties.Settings.Default.ProcessLimit)
                {
                    MessageBox.Show(myProcess.ProcessName + "をこれ以上起動できません。", "注意", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    mutexObject.ReleaseMutex();
                    return;
                }
            }

            #region 二重起動チェック

            //一つもなければ
            if (ctn == 0)
            {
                //通信開始
                IpcCreateServer();
            }
            //一つあれば
            else if (ctn == 1)
            {
                // With one instance running, a launch without arguments or on behalf of another
                // process becomes a new server; a file-open request instead restores and focuses
                // the running window and then tries to send it the path.
                if (otherProcess || args.Length == 0)
                {
                    //他プロセスが起動した場合は、通信開始
                    IpcCreateServer();
                }
                else
                {
                    Process prev = GetPreviousProcess();
                    if (prev != null)
                    {
                        if (prev.MainWindowHandle != IntPtr.Zero)
                        {
                            WakeupWindow(prev.MainWindowHandle);
                        }
                    }
                    //  コマンドラインの第一引数を渡して、このアプリケーションを終了  
                    if (IpcCreateClient(path))
                    {
                        // The path was delivered, so this launch exits. If sending failed, control
                        // falls through and this launch starts normally without a server channel.
                        mutexObject.ReleaseMutex();
                        return;
                    }
                }
            }
            else
            {
                //  コマンドラインの第一引数を渡して、このアプリケーションを終了  
                if (otherProcess || args.Length == 0)
                {
                    //他プロセスが起動した場合は、通信開始
                    IpcCreateServer();
                }
                else if (IpcCreateClient(path))
                {
                    // With two or more instances running, a file-open request is sent without
                    // waking any window, and a failed send again falls through to a normal start.
                    mutexObject.ReleaseMutex();
                    return;
                }
            }
            
            #endregion

            #region 起動設定

            //実行モード設置
            SetProduct();

            // Protection keys and user settings are loaded before any form exists.
            ProtectKeys.Load();

            UserSettings.LoadSettings();

            //ユニークアクセスKEYを取得
            guid = System.Guid.NewGuid().ToString();

            // Drawing back ends are registered before MainForm is built, the core one with dot
            // units.
            EvvoDex.Core.Drawing.Fx20.Drawing.Register(UnitType.Dot);

            Library.Barcode.Fx20.Drawing.Register();

            EvvoDex.Library.CFTBarcode.Fx20.Drawing.Register();

            // Both calls come before the splash creates the first window;
            // SetCompatibleTextRenderingDefault throws once a window has been created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            SplashForm.ShowSplash();

            mainf = new MainForm();

            // The mutex is released only after MainForm exists, so a launch waiting on it cannot
            // send a path before m_msg_OnTrance has a form to pass it to.
            mutexObject.ReleaseMutex();
            
            Application.Run(mainf);

            // Runs after the main form closes and the message loop ends.
            UserSettings.Current.Save();

            #endregion
        }

        /// <summary>
        /// IPC通信クライアント【呼び出し元】
        /// </summary>
        /// <param name="path">渡すファイルパス</param>
        /// <returns>送信できたか</returns>
        private static bool IpcCreateClient(string path)
        {
            Boolean Connection = false;
            // Tries ports AppName1 through AppName plus ProcessLimit in order; with a limit of 3
            // it tries AppName1, AppName2 and AppName3 and stops at the first that accepts the
            // call.
            for (int i = 0; i < Properties.Settings.Default.ProcessLimit; i++)
            {
                // IPCによるクライアントの生成  
                IpcClientChannel cc = new IpcClientChannel();
                // A fresh client channel is registered on each attempt and is unregistered only
                // when that attempt throws.
                ChannelServices.RegisterChannel(cc ,true);

                // 接続先の指定  
                string portName =  (i + 1).ToString();
                url = "ipc://" + Program.AppName + portName + "/msg";
                try
                {
                    // GetObject only builds a proxy without contacting the server, so an
                    // unreachable port shows up as an exception from DataTrance, which the catch
                    // below handles.
                    m_msg = (ClassFileInfo)Activator.GetObject(typeof(ClassFileInfo), url);
                    if (m_msg != null)
                    {
                        // クライアントの起動
                        // メッセージ送信
                        m_msg.DataTrance(1, path);
                        // Reached only after DataTrance returned, meaning the running instance
                        // received mode 1 and the path.
                        Connection = true;
                        break; 
                    }
                }
                catch
                {
                    ChannelServices.UnregisterChannel(cc);
                }
            }
            return Connection;
        }

        /// <summary>
        /// IPC通信サーバー【新規プロセス】
        /// </summary>
        /// <returns>サーバーを開始できたか</returns>
        private static bool IpcCreateServer()
        {
            string portName = string.Empty;
            bool chFlg = false;
            // Claims the first numbered port not yet held: exclusiveAddressUse makes registration
            // throw when another instance already owns that name, and the loop moves on to the
            // next number.
            for (int i = 0; i < Properties.Settings.Default.ProcessLimit; i++)
            {
                portName = Program.AppName + (i + 1).ToString();
                IpcServerChannel ic; 
                try
                {
                    IDictionary props = new Hashtable();
                    props["portName"] = portName;
                    // Only the current Windows account may connect, and the Low type filter level
                    // limits what the binary formatter will deserialize from clients.
                    props["authorizedGroup"] = WindowsIdentity.GetCurrent().Name;
                    props["exclusiveAddressUse"] = true;
                    BinaryServerFormatterSinkProvider sinkProvider = new BinaryServerFormatterSinkProvider();
                    sinkProvider.TypeFilterLevel = TypeFilterLevel.Low;
                    ic = new IpcServerChannel(props, sinkProvider);
                    ChannelServices.RegisterChannel(ic, true);
                    chFlg = true;
                }
                catch
                {
                    continue;
                }
                break;
            }
            // The object is published only when a channel was registered, under the URI msg that
            // clients append to their ipc URL.
            if (chFlg)
            {
                m_msg = new ClassFileInfo();
                m_msg.OnTrance += new ClassFileInfo.CallEventHandler(m_msg_OnTrance);
                RemotingServices.Marshal(m_msg, "msg", typeof(ClassFileInfo));
            }
            return chFlg;
        }

        /// <summary>
        /// Runs when a client calls DataTrance; only the file name is passed on, and the mode is
        /// not read.
        /// </summary>
        public static void m_msg_OnTrance(ClassFileInfo.ClassFileInfoEventArg e)
        {
            // コマンドライン引数からファイル名を抽出（ファイル関連付けされた場合）
            mainf.StartupNextInstance(e.FileName);
        }

        /// <summary>
        /// すでに起動されている同じ実行ファイル名のウィンドウをアクティブにする
        /// </summary>
        /// <param name="hWnd">ウィンドウのハンドル</param>
        public static void WakeupWindow(IntPtr hWnd)
        {

            // A minimized window is restored first, so that bringing it to the foreground leaves
            // it visible and not minimized.
            if (IsIconic(hWnd))
            {
                ShowWindowAsync(hWnd, SW_RESTORE);
            }
            SetForegroundWindow(hWnd);
        }

        /// <summary>
        ///同じ名前のプロセスをカウントします。
        /// </summary>
        /// <returns>起動中のプロセス数</returns>
        public static int GetMyProcessCount()
        {
            int count = 0;

            // Processes with no main window, such as one still starting up, are left out of the
            // count.
            foreach (Process p in Process.GetProcessesByName(myProcess.ProcessName))
            {
                if (!(p.MainWindowHandle.Equals(IntPtr.Zero)))
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// 起動されているこのソフトを取得する。
        /// </summary>
        /// <returns>起動されていればProcess 起動されていなければnull</returns>
        public static Process GetPreviousProcess()
        {
            foreach (Process prev in Process.GetProcessesByName(myProcess.ProcessName))
            {

                // The running copy must be a different process whose executable path matches this
                // one, ignoring case; the first match is returned, or null if there is none.
                if (prev.Id != myProcess.Id &&
                    String.Compare(prev.MainModule.FileName, myProcess.MainModule.FileName, true) == 0)
                {
                    return prev;
                }
            }
            return null;
        }

        /// <summary>
        /// 製品種別を設定する
        /// </summary>
        private static void SetProduct()
        {
            // Assigns the same value the field is initialized with.
            pType = PRODUCT_TYPE.LABEL_CREATE_SE;
        }
    }

    /// <summary>
    /// Remoting object that the server instance publishes; clients hold a proxy to it and call
    /// DataTrance across processes, and adding or removing OnTrance handlers is synchronized.
    /// </summary>
    public class ClassFileInfo : MarshalByRefObject {
        // イベントのデリゲート
        public delegate void CallEventHandler(ClassFileInfoEventArg e);

        // ClassEventハンドラを保持
        private event CallEventHandler bu = null;

        // 外部からClassEventハンドラの参照を取得するためのイベントプロパティ
        public event CallEventHandler OnTrance
        {
            // イベントハンドラの登録時に呼ばれる
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { bu += value; }
            // イベントハンドラの登録解除時に呼ばれる
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { bu -= value; }
        }

        /// <summary>
        /// Raises OnTrance with the mode and file name when a handler is attached; without one the
        /// call does nothing.
        /// </summary>
        public void DataTrance(int tmpmode, string tmpfname) {

          // イベントハンドラが登録ずみならば呼び出し
          if (bu != null) {
            // イベント引数のオブジェクトを生成
            ClassFileInfoEventArg e = new ClassFileInfoEventArg(tmpmode, tmpfname);
            // ClassEventハンドラを通した呼び出し側に通知される
            bu(e);
          }
        }
        /// <summary>
        ///　有効期間を無制限にする
        /// </summary>
        public override object InitializeLifetimeService() 
        {
            // A null lease means the remote object never expires, so the published instance stays
            // reachable for the life of the server process.
            return null;
        }

        // イベント引数を定義したクラス
        public class ClassFileInfoEventArg : EventArgs {
            // インスタンス変数
            int m_mode;
            public int Mode
            {
              get
              {
                return m_mode;
              }
              set
              {
                m_mode = value;
              }
            }
            string m_FileName = "";
            public string FileName
            {
              get
              {
                return m_FileName;
              }
              set
              {
                m_FileName = value;
              }
            }
            // コンストラクタ
            public ClassFileInfoEventArg(int tmpMode, string tmpfName) {
              m_mode = tmpMode;
              m_FileName = tmpfName;
            }
        }
    }
}
