/*
 * Sets up the main window and drives the merge-record spin box. The constructor calls MakeInstance
 * first, because SetToolStripNumeric and AtachEvent use the tool manager, history IO and data
 * window it creates. Load then restores user settings and opens a new document, and Shown loads
 * the common settings file, merges registry values, checks the print history and trims menus by
 * product type. A change of spin value moves the shared merge index (AppShareCommand.realIndex),
 * the tool manager and the data grid together. Card SE in management mode with a logged-in user
 * takes a restricted path that snaps the value to records in representationList or to the login
 * user's own record.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Soap;
using System.Web;
using Microsoft.Win32;
using Microsoft.VisualBasic;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Barcode;
using EvvoDex.Core.Parts.CFTBarcode;
using EvvoDex.Core.Drawing.Fx20;
using EvvoDex.Library.Barcode.Fx20;
using EvvoDex.Library.CFTBarcode.Fx20;
using EvvoDex.Library.ExpressionParser;
using EvvoDex.Library.Controls;
using EvvoDex.Library.Database;
using EvvoDex.Library.Image;
using EvvoDex.Template.Common;
using EvvoDex.Template.Printing;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Tools;
using EvvoDex.Template.Database;
using EvvoDex.Template.Properties;
using FontStyle = System.Drawing.FontStyle;
using Brushes = System.Drawing.Brushes;
using Brush = System.Drawing.Brush;

namespace EvvoDex.Template
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Callback for when one of the windows is painted.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Before the base paint, tells the tool manager whether the active view's control has
            // focus. This is skipped while there is no active view host or it has no view control.
            if (this.ActiveViewHost != null && this.ActiveViewHost.ViewControl != null) {
                this._toolManager.HandleFocusRender(this.ActiveViewHost.ViewControl.Focused);
            }
            base.OnPaint(e);
        }


        /// <summary>
        /// OTF管理クラスＩＮＦＯ所得
        /// </summary>
        public OtfSup OtfSup
        {
            // Returns the OTF management object created when the field is initialised.
            get { return this._otfSup; }
        }

        /// <summary>
        /// フレームテーブル 
        /// </summary>
        private FrameTable _frameTable = new FrameTable();

        /// <summary>
        /// ページプリント制御情報
        /// </summary>
        private FramePages _framePages = new FramePages();

        /// <summary>
        /// 差し込み指定のある列名リスト
        /// </summary>
        private List<String> dbColmuns = new List<String>();

        /// <summary>
        /// 表示権限のあるレコード番号リスト
        /// </summary>
        private List<int> representationList = new List<int>();

        /// <summary>
        /// コピーしたレコードの表示番号
        /// </summary>
        private List<int> selectedRepUser = new List<int>();

        /// <summary>
        /// コピーイニシャル
        /// </summary>
        private bool limitSave = true;

        /// <summary>
        /// 「プレビュー」ボタン使用可否フラグ
        /// </summary>
        public bool previewButtonEnable = true;

        /// <summary>
        /// 印刷時のプリンタ名格納用変数
        /// </summary>
        private string printerNameTemp = string.Empty;

        /// <summary>
        /// OTF管理クラス
        /// </summary>
        private OtfSup _otfSup = new OtfSup();

        /// <summary>
        /// 印刷要求リスト
        /// </summary>
        private List<bool> _printReqList = new List<bool>();

        /// <summary>
        /// マウスをクリックした時のタブページ番号
        /// </summary>
        private int mouseDownIndex = -1;

        /// <summary>
        /// マウスのクリックを放した時のタブページ番号
        /// </summary>
        private int mouseUpIndex = -1;

        /// <summary>
        /// フォーム非表示フラグ
        /// </summary>
        private bool formRemove = true;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainForm()
        {
            // Drawing is registered in pixel units and the custom colour palette is loaded before
            // InitializeComponent, so both are in place before any designer-created control
            // exists.
            CftDrawing.Fx20.Drawing.Register(EvvoDex.Core.Common.UnitType.Pixel);
            //カスタムカラー設定読み込み
            ColorPalette.Load();

            // WinForm初期化
            InitializeComponent();
            // カードデモモードの場合、この時点でデモ版＋デモ設定の枚数消化判定を行う。
            if (Program.pType == PRODUCT_TYPE.CARD_SE)
            {
                // Only the card SE product runs the demo usage check, and it runs once the
                // components exist but before the title is set.
                AppShareCommand.CheckDemoMode();
            }
            // Main form title.
            this.SetTitle();
            // キー入力をフォームで先に受け取る
            this.KeyPreview = true;
            // Sets the default icon; IconSetup later replaces it for the two label-creation
            // products.
            UtilityResource.SetIcon(this);
            // インスタンス生成
            this.MakeInstance();
            // ステータスバーの初期化
            this.SetStatusBar();
            // ツールストリップNumericUpDown初期化
            this.SetToolStripNumeric();
            // イベント設定
            this.AtachEvent();
            // タブページ数設定
            this.SetTabLimit();
            //バージョンによるアイコン切替
            this.IconSetup();
            // レイアウトスペースの表示
            this.ViewToolLayoutSpace();
            
            // Hide export and import table before database is connected.
            menuImportTable.Visible =  false;
            // Table and OTF text tools stay hidden in the constructor.
            this.toolTable.Visible = false;
            this.toolOtfText.Visible = false;
            this.menuImportOtfText.Visible = false;
            // Alpha IME mode on the spin control keeps input of the record number in alphanumeric
            // form.
            this.toolStripNumeric.Control.ImeMode = ImeMode.Alpha;
            //ツールバーのオーバーフローを可能にする
            this.mainMenuStrip.CanOverflow = true;
        }

        /// <summary>
        /// 重複起動禁止処理の置き換え
        /// </summary>
        /// <param name="path"></param>
        public void StartupNextInstance(string path)
        {
            // Brings this window forward, then runs OpenDocumentFile through Invoke so it executes
            // on the form's UI thread; Invoke waits until the open returns.
            this.Activate();

            OpenDocFile openFileCallback = new OpenDocFile(OpenDocumentFile);
            this.Invoke(openFileCallback, new object[] { path });
        }

        /// <summary>
        /// ファイル起動可能かチェック（ダイアログ状態なら起動を止める）
        /// </summary>
        /// <returns>開けるならtrue</returns>
        private bool CanOpenCheck()
        {
            // モーダルなダイアログ
            foreach (Form f in Application.OpenForms)
            {
                // Any form currently shown modally blocks opening a file.
                if (f.Modal) 
                { 
                    return false;
                }
            }

            // メインフォーム
            IntPtr ptr = GetWindow(this.Handle, GW_ENABLEDPOPUP);
            // GetWindow with GW_ENABLEDPOPUP looks for an enabled popup owned by the main window;
            // a popup with non-empty title text counts as an open dialog.
            if (0 < GetWindowTextLength(ptr)) 
            { 
                return false;
            }

            // データベース参照フォーム
            ptr = GetWindow(_dataWindow.Handle, GW_ENABLEDPOPUP);
            if (0 < GetWindowTextLength(ptr)) 
            {
                return false;
            }

            // プログレスバーフォーム
            WINDOWINFO info = new WINDOWINFO();
            GetWindowInfo(this.Handle, ref info);
            // Reads the main window's style bits; when this bit is set (the progress-bar case per
            // the existing comment) opening is refused.
            if ((info.dwStyle & (uint)0x08000000) != 0)
            { 
                return false;
            }

            // Reached only when no modal form, no titled popup on either window and no set style
            // bit was found.
            return true;
        }

        /// <summary>
        /// カード版のviewの設定
        /// </summary>
        private void CardViewSetting()
        {
            //カード版の場合、リターンコードの挿入を非表示にする。
            tabContextMenuStrip.Items[1].Visible = false;
            // Besides hiding the second tab context menu item, the card view swaps in card
            // database menus, disposes the form-name menu item and removes the barcode adjuster
            // entry with its separator from the settings menu.
            this.DataBaseMenuForCard();
            this.formNameChangeToolStripMenuItem.Dispose();
            this.menuSettings.DropDownItems.Remove(this.barcodeAdjusterToolStripMenuItem);
            this.menuSettings.DropDownItems.Remove(this.toolStripSeparator13);
        }

        /// <summary>
        /// プロダクト別によるタブページ数の設定
        /// </summary>
        private void SetTabLimit()
        {
            // Picks the tab page limit from application settings per product; any product type not
            // listed leaves tabCountLimit unchanged.
            switch (Program.pType)
            {
                //カード版
                case PRODUCT_TYPE.CARD_SE:
                case PRODUCT_TYPE.CARD_LITE:
                    tabCountLimit = Settings.Default.ImageTabCountMax;
                    break;
                //ラベル作成版
                case PRODUCT_TYPE.LABEL_CREATE_SE:
                case PRODUCT_TYPE.LABEL_CREATE_LITE:
                    tabCountLimit = Settings.Default.LabelTabCountMax;
                    break;
            }
        }

        /// <summary>
        /// プロダクト別によるアイコンの設定
        /// </summary>
        private void IconSetup()
        {
            // Card products keep the icon set by UtilityResource.SetIcon; each label product gets
            // its own resource icon.
            switch (Program.pType)
            {
                //カード版
                case PRODUCT_TYPE.CARD_SE:
                case PRODUCT_TYPE.CARD_LITE:
                    break;
                //ラベル作成版
                case PRODUCT_TYPE.LABEL_CREATE_SE:
                    this.Icon = Resources.LabelCreate_SE;
                    break;
                case PRODUCT_TYPE.LABEL_CREATE_LITE:
                    this.Icon = Resources.LabelCreate_Lite;
                    break;
            }
        }

        /// <summary>
        /// ツールストリップNumericUpDown初期化
        /// </summary>
        private void SetToolStripNumeric()
        {
            // Builds the merge-record spin box and hands it the tool manager; its range is 1..1
            // until database rows raise the maximum.
            this.toolStripNumeric = new ToolStripNumericUpDown();
            this.toolStripNumeric.TManager = this._toolManager;
            this.toolStripNumeric.Padding = new Padding(7, 1, 1, 1);
            this.toolStripNumeric.Font = new Font(this.toolStripNumeric.Font.FontFamily, 14f);
            this.ttStripNumericTip = new System.Windows.Forms.ToolTip();
            this.ttStripNumericTip.SetToolTip(this.toolStripNumeric.Control, "差し込みレコード番号");
            // Value is set to 1 before ValueChanged is subscribed, so this initial assignment does
            // not run toolStripNumeric_ValueChanged.
            this.toolStripNumeric.Value = 1;
            this.toolStripNumeric.ValueChanged += new EventHandler(this.toolStripNumeric_ValueChanged);
            this.toolStripNumeric.Enter += new EventHandler(this.toolStripNumeric_Enter);
            this.toolStripNumeric.NumericUpDown.Maximum = 1;
            this.toolStripNumeric.NumericUpDown.Minimum = 1;
            this.mainToolStrip.Items.Add(this.toolStripNumeric);
        }

        /// <summary>
        /// Entered イベント
        /// </summary>
        /// <param name="sender">イベント発引元</param>
        /// <param name="e">イベントのデータ</param>
        private void toolStripNumeric_Enter(object sender, System.EventArgs e)
        {
            // Selects the whole number on entry so that typing replaces it instead of appending to
            // it.
            this.toolStripNumeric.NumericUpDown.Select(0, this.toolStripNumeric.Text.Length);
        }

        /// <summary>
        /// 代替レコードのインデックスを返却する。
        /// </summary>
        /// <param name="nowIndex">注目レコードの代替前index</param>
        /// <param name="position">代替遷移方向</param>
        /// <returns>代替後のレコードindex</returns>
        private int NextVisibleRow(int nowIndex, SpinPosition position)
        {
            // An index below zero or above the data table's row count returns 0.
            if (nowIndex < 0 || nowIndex > this._dataWindow.Table.DataTable.Rows.Count)
            {
                return 0;
            }
            // Down searches upward from nowIndex (the row itself included) for the nearest visible
            // grid row, then downward; Neutral searches downward first. Example: row 5 hidden, 4
            // and 6 visible gives 4 for Down and 6 for Neutral.
            if (position == SpinPosition.Down)
            {
                // 移動先上部
                for (int i = nowIndex; i >= 0; i--)
                {
                    if (this._dataWindow.GridView.Rows[i].Visible)
                    {
                        return i;
                    }
                }
                // 移動先下部
                for (int i = nowIndex; i < this._dataWindow.GetRowCount(); i++)
                {
                    if (this._dataWindow.GridView.Rows[i].Visible)
                    {
                        return i;
                    }
                }
            }
            else if (position == SpinPosition.Neutral)
            {
                // 移動先下部
                for (int i = nowIndex; i < this._dataWindow.GridView.RowCount - 1; i++)
                {
                    if (this._dataWindow.GridView.Rows[i].Visible)
                    {
                        return i;
                    }
                }
                // 移動先上部
                for (int i = nowIndex; i >= 0; i--)
                {
                    if (this._dataWindow.GridView.Rows[i].Visible)
                    {
                        return i;
                    }
                }
            }
            // Up, or no visible row found in either direction, leaves the index as it came in.
            return nowIndex;
        }

        /// <summary>
        /// スピン値変更処理
        /// </summary>
        /// <param name="sender">イベント発引元</param>
        /// <param name="e">イベントのデータ</param>
        private void toolStripNumeric_ValueChanged(object sender, EventArgs e)
        {
            // The tool manager's undo flag is saved and turned off for the whole handler; finally
            // restores the saved value even after an exception.
            bool isDoUndo = this._toolManager.DoUndo;
            try
            {
                // アンドゥ無効
                this._toolManager.DoUndo = false;

                // A value of 0 is forced back to record 1 with the range reset to 1..1.
                if (this.toolStripNumeric.Value == 0)
                {
                    // 差し込みレコードを強制的に１にして、表示する。
                    this.toolStripNumeric.NumericUpDown.Maximum = 1;
                    this.toolStripNumeric.NumericUpDown.Minimum = 1;
                    this.toolStripNumeric.Value = 1;
                }

                // フィールド画像のインデックスを移動
                AppShareCommand.realIndex = (int)this.toolStripNumeric.Value - 1;

                // The direction comes from comparing with recordSpinValue, the last value kept in
                // finally; previous 4 and new 5 gives Up, equal values give Neutral.
                SpinPosition position = SpinPosition.Neutral;
                if (this.toolStripNumeric.Value > this.recordSpinValue)
                {
                    position = SpinPosition.Up;
                }
                else if (this.toolStripNumeric.Value < this.recordSpinValue)
                {
                    position = SpinPosition.Down;
                }

                // データベース表示処理
                if (Program.pType == PRODUCT_TYPE.CARD_SE 
                    && this._document.Authority.ManagementMode
                    && !this._document.Authority.IsAuthorityManagement)
                {
                    // 管理者設定モードかつログイン者がいた場合
                    this.LimitUserRecordUpDown(position);
                }
                else if (this._dataWindow.GridView.Rows.Count >= 1)
                {
                    // ナンバー最大値設定
                    int rowCount = this._dataWindow.Table.DataTable.Rows.Count;
                    // The spin maximum follows the data table's row count, with a floor of 1 for
                    // an empty table.
                    if (rowCount > 0)
                    {
                        this.toolStripNumeric.NumericUpDown.Maximum = rowCount;
                    }
                    else
                    {
                        this.toolStripNumeric.NumericUpDown.Maximum = 1;
                    }
                    // スピン値変更＝カレント変更
                    int changedNumber = (int)this.toolStripNumeric.Value - 1;
                    // The grid's current cell and the shared merge index both follow the new
                    // 0-based value.
                    _dataWindow.SetCurrentCell(changedNumber);
                    AppShareCommand.realIndex = changedNumber;
                    //ToolManagerの現在行を再代入し差し込みを反映させる
                    this._toolManager.FromMainAction = true;
                    // FromMainAction marks the change as coming from this form. GridCurrentIndex
                    // is assigned 0 while bGCIFlag is forced true, and the caller's flag is put
                    // back right after.
                    bool isGCI = this._toolManager.bGCIFlag;
                    this._toolManager.bGCIFlag = true;
                    this._toolManager.GridCurrentIndex = 0;
                    this._toolManager.bGCIFlag = isGCI;
                }
                //差し込むインデックスを更新
                this._toolManager.SelectionLabelPos = AppShareCommand.realIndex;
            }
            catch (System.Exception)
            {
                // Any failure above falls back to record 1.
                toolStripNumeric.Value = 1;
            }
            finally
            {
                // Only card SE stores the last value, and it is the only product that reaches
                // LimitUserRecordUpDown, the one user of the direction.
                if (Program.pType == PRODUCT_TYPE.CARD_SE)
                {
                    // 最後の値を取得しておく
                    recordSpinValue = this.toolStripNumeric.Value;
                }
                // アンドゥ有効
                this._toolManager.DoUndo = isDoUndo;
            }
        }

        /// <summary>
        /// 代替レコードを使用したレコードスピンコントロール
        /// </summary>
        /// <param name="position"></param>
        private void LimitUserRecordUpDown(SpinPosition position)
        {
            // The snapping logic runs only when there are allowed records and no login is in
            // progress; otherwise only the final sync of tool manager and grid happens.
            if (representationList.Count>0 && !this.logingNow)
            {
                try
                {
                    //インデックスを昇順に並び替える
                    this.representationList.Sort();
                    List<int> searchList = new List<int>();
                    searchList = this.representationList.GetRange(0, this.representationList.Count);
                    //選択中ユーザーを代替リストに追加する
                    int selUser=this._document.Authority.GetLoginUserIndex();
                    searchList.Add(selUser);
                    searchList.Sort();
                    // Finds where the current index would sit among the allowed ones. Value 6
                    // (index 5) within {2,4,7} gives position 2.
                    int manyRepIndex = GetRepRecord(searchList, (int)this.toolStripNumeric.Value - 1);
                    // The handler is detached so the assignments below do not re-enter it; finally
                    // attaches it again.
                    this.toolStripNumeric.ValueChanged -= new EventHandler(toolStripNumeric_ValueChanged);
                    try
                    {
                        // A current index above every allowed one snaps to the last: value 10 with
                        // {2,4,7} gives position 3, so the value becomes 8.
                        if (manyRepIndex >= searchList.Count)
                        {
                            this.toolStripNumeric.Value =searchList[searchList.Count -1]+1;
                        }
                        else if (this.toolStripNumeric.Value == searchList[manyRepIndex] + 1)
                        {
                            this.toolStripNumeric.Value = searchList[manyRepIndex] + 1;
                        }
                        else if (position == SpinPosition.Up)
                        {
                            // Continuing the example, value 6 moving Up becomes 8, the next
                            // allowed record.
                            this.UpRecord(searchList, manyRepIndex);
                        }
                        else if (position == SpinPosition.Down)
                        {
                            // Value 6 moving Down becomes 5, the login user's record just below
                            // it.
                            this.DownRecord(searchList, manyRepIndex);
                        }
                    }
                    catch
                    {
                        // Any exception while snapping puts the spin box on the login user's own
                        // record.
                        this.toolStripNumeric.Value = selUser + 1;
                    }
                }
                finally
                {
                    // The shared merge index always matches the final spin value, whichever branch
                    // set it.
                    AppShareCommand.realIndex = (int)this.toolStripNumeric.Value - 1;
                    this.toolStripNumeric.ValueChanged += new EventHandler(toolStripNumeric_ValueChanged);
                }
            }
            // Runs on every call, including when the snapping was skipped, so the tool manager and
            // grid follow the spin value.
            _toolManager.FromMainAction = true;
            _toolManager.GridCurrentIndex = (int)this.toolStripNumeric.Value - 1;
            _dataWindow.SetCurrentCell(((int)this.toolStripNumeric.Value-1));
        }

        /// <summary>
        /// 下向きに代替レコードの設定をする。
        /// </summary>
        /// <param name="repIndex">代替リスト</param>
        /// <param name="insertIndex">代替リストに追加するインデックス</param>
        private void DownRecord(List<int> repIndex, int insertIndex)
        {
            
            //代替リストに格納されている次のインデックスであるか
            if (this.toolStripNumeric.Value < repIndex[insertIndex] + 1)
            {
                //代替インデックスを格納していた次のインデックスなら
                if (insertIndex > 0)
                {
                    // The value fell between two allowed records, so it moves to the allowed
                    // record below position insertIndex.
                    this.toolStripNumeric.Value = repIndex[insertIndex - 1] + 1;
                }
                else
                {
                    // At the first position there is no lower record, so it stays on the lowest
                    // allowed one.
                    this.toolStripNumeric.Value = repIndex[insertIndex] + 1;
                }
            }
            else
            {
                // The value is at or above the entry at insertIndex, so it lands exactly on that
                // entry.
                this.toolStripNumeric.Value = repIndex[insertIndex] + 1;
            }
        }

        /// <summary>
        /// 上向きに代替レコードの設定を行う。
        /// </summary>
        /// <param name="repIndex"></param>
        /// <param name="insertIndex"></param>
        private void UpRecord(List<int> repIndex, int insertIndex)
        {
            //代替リストに格納されている次のインデックスであるか
            if (this.toolStripNumeric.Value > repIndex[insertIndex] + 1)
            {
                //代替インデックスを格納していた次のインデックスなら
                if (repIndex.Count >= insertIndex)
                {
                    // The value lies past the entry at insertIndex, so it moves to the next
                    // allowed entry, plus one for the 1-based spin value.
                    this.toolStripNumeric.Value = repIndex[insertIndex + 1] + 1;
                }
            }
            else
            {
                // The value is at or below the entry at insertIndex, so it lands on that entry.
                this.toolStripNumeric.Value = repIndex[insertIndex] + 1;
            }
        }

        /// <summary>
        /// レコードインデックスが代替リストに格納されているか比較して、結果を返す。
        /// </summary>
        /// <param name="repIndex">代替リスト</param>
        /// <param name="nowValue">現在の差し込みレコード</param>
        /// <returns>代替リストに格納している現在のrepIndex内のindex</returns>
        private int GetRepRecord(List<int> repIndex, int nowValue)
        {
            // Works on a copy so the caller's list is not changed.
            List<int> list = repIndex.GetRange(0, repIndex.Count);
            if (!list.Contains(nowValue)) 
            {
                // Adds the current index only when absent; when it is present, IndexOf returns its
                // first occurrence, so a login index that duplicates an allowed one gives the
                // lower position.
                list.Add(nowValue);
            }
            list.Sort();
            // Example: {2,4,7} with nowValue 5 sorts to {2,4,5,7} and returns 2; with nowValue 4
            // it returns 1.
            return list.IndexOf(nowValue);
        }

        /// <summary>
        /// ラベル作成ライト版の表示の設定
        /// </summary>
        private void LiteViewSetting()
        {
            // The lite view drops the context menus of the form and the tab control and clears the
            // page menu field.
            this.ContextMenuStrip = null;
            this.tabControl.ContextMenuStrip = null;
            pageContextMenuStrip = null;
        }

        /// <summary>
        /// イベントハンドラ メインフォーム ロード前
        /// </summary>
        /// <param name="sender">イベント発引元</param>
        /// <param name="e">イベントのデータ</param>
        private void MainForm_Load(object sender, System.EventArgs e)
        {
            // Temp data is cleared before anything else in Load.
            this.ClearTemp();
            if (Program.pType == PRODUCT_TYPE.CARD_SE)
            {
                // Card SE drops the GS1 barcode import and relabels the Ad barcode tool and menu
                // as QR code.
                this.menuImport.DropDownItems.Remove(this.menuImportBarcodeGS1);
                this.toolBarcodeGS1.Visible = false;
                this.toolBarcodeAd.Text = "QRコード";
                this.menuImportBarcodeAd.Text = "QRコード(&Q)";
                this.toolBarcodeAd.ToolTipText = "QRコードの挿入";
            }
            // 前回終了した際の位置・サイズを復元。使用者それぞれ。
            this.UserSettingRefrect();

            // 環境イニシャル
            this.SetValue();

            // 新規作成
            OnFileNew();
            
            // 前回ウインドウ位置を記憶しているかどうか
            if (!UserSettings.Current.WindowBounds.IsEmpty)
            {
                // Manual start position keeps the restored bounds from being overridden by the
                // default placement. The bounds are applied again after the new document is
                // created.
                this.StartPosition = FormStartPosition.Manual;
                this.Bounds = UserSettings.Current.WindowBounds;
            }
            // The splitter position is restored only when it exceeds Panel1's minimum size and the
            // window is wider than MininumWidthSize.
            if (UserSettings.Current.SplitterDistance > splitContainer.Panel1MinSize)
            {
                if (this.Bounds.Width > MininumWidthSize)
                {
                    splitContainer.SplitterDistance = UserSettings.Current.SplitterDistance;
                }
            }
            ChangeCtrlEnableForDBType();
            // Tabs switch to owner drawing from here on, so TabControl_DrawItem paints every tab
            // header.
            this.tabControl.DrawMode = TabDrawMode.OwnerDrawFixed;
            this.tabControl.DrawItem += new DrawItemEventHandler(TabControl_DrawItem);
        }   

        /// <summary>
        /// 選択したタブの文字を大きくして、太字にして目立たせる。
        /// </summary>
        /// <param name="sender">イベント発引元</param>
        /// <param name="e">イベントのデータ</param>
        private void TabControl_DrawItem(object sender, DrawItemEventArgs e)
        {
            TabControl tab = (TabControl)sender;
            string txt = string.Empty;
            // An index with no tab page draws nothing.
            if (tab.TabPages.Count - 1 >= e.Index)
            {
                txt = tab.TabPages[e.Index].Text;
            }
            else
            {
                return;
            }
            Brush b, bback;
            // Starts from a copy of the event font; the selected tab replaces it with a bold
            // italic font.
            Font font = (Font)e.Font.Clone();
            Rectangle tabsPosition = e.Bounds;

            // 選択中のタブを強調表示
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                b = Brushes.White;
                bback = Brushes.Gray;
                font = new Font(e.Font, FontStyle.Bold | FontStyle.Italic);
                // The selected tab's fill rectangle is inset 3 px on each side: bounds of 100x24
                // become a 94x18 gray fill, leaving a border.
                tabsPosition.X += 3;
                tabsPosition.Y += 3;
                tabsPosition.Width -= 6;
                tabsPosition.Height -= 6;
            }
            else
            {
                b = Brushes.Gray;
                bback = Brushes.White;
            }
            
            // 文字整形
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            // The title is shortened to fit before drawing.
            txt = this.TabStringAdjust(e, txt, tab, font, sf);

            e.Graphics.FillRectangle(bback, tabsPosition);
            // Text is centred in the full tab bounds, not in the inset fill rectangle.
            e.Graphics.DrawString(txt, font, b, e.Bounds, sf);

        }

        /// <summary>
        /// タブの文字の表示桁数が条件を超えていた時に、「...」を表示させる。
        /// </summary>
        /// <param name="e">イベントのデータ</param>
        /// <param name="txt">タブの題名</param>
        /// <param name="tab">タブ</param>
        /// <param name="font">タブのフォントデータ</param>
        /// <param name="sf">タブのフォーマットデータ</param>
        /// <returns>表示桁数が条件を超えていたら「...」を加えたタブの題名を返す</returns>
        private string TabStringAdjust(DrawItemEventArgs e, string txt, TabControl tab, Font font, StringFormat sf)
        {
            // Measures the title wrapped to the tab width; a height at or above the tab's item
            // height means it wrapped onto extra lines, so one character is removed and the text
            // is measured again.
            bool find = false;
            while (true)
            {
                SizeF size = e.Graphics.MeasureString(txt, font, e.Bounds.Width, sf);
                if (size.Height < tab.ItemSize.Height || txt.Length == 0)
                {
                    // Once any trimming happened, two more characters give way to the ellipsis:
                    // "ABCDEFGH" that first fits as "ABCDEF" becomes "ABCD...".
                    if (find)
                    {
                        // Removes up to two more characters; a very narrow tab may leave fewer,
                        // in which case only "..." remains.
                        txt = txt.Remove(Math.Max(txt.Length - 2, 0));
                        txt += "...";
                    }
                    // A title that fits at once, or an empty one, comes back unchanged.
                    break;
                }
                txt = txt.Remove(txt.Length - 1);
                find = true;
            }
            return txt;
        }

        /// <summary>
        /// イベントハンドラ メインフォーム ロード後
        /// </summary>
        /// <param name="sender">イベント発引元</param>
        /// <param name="e">イベントのデータ</param>
        protected virtual void MainForm_Shown(object sender, System.EventArgs e)
        {
            // 分割線のダブルクリックで戻すプロパティパレットの幅
            this.propertyPaneWidth = this.splitContainer.Panel2.Width;
            // The property pane width is saved first, so a double-click on the splitter can
            // restore it. The common settings file is read before the bar adjust parameters and
            // the command line are handled.
            this.ReadWriteCommonFile();
            this.UpadateCommonBarAdustParam(Program.App_Resulution);
            // データベース参照画面起動中?
            this.ChangeDBRefrectionMenu();
            // 起動時、履歴ファイルの日付の月を比較する処理
            this.CompareHistoryDay();
            this.CheckCommandLine();
            if (Program.pType == PRODUCT_TYPE.CARD_SE)
            {
                // Card SE gets card view changes; all other products lose the card database and
                // card option menus.
                this.CardViewSetting();
            }
            else 
            {
                //ラベル作成版の場合、カードDB用メニューを非表示にする             
                this.RemoveCardMenu();
            }
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                // Lite additionally switches the property manager and the form to the lite view
                // and removes context menus.
                this._propertyManager.SetLiteView(false);
                this.LiteView(false);
                this.LiteViewSetting();
            }
        }

        /// <summary>
        /// ラベル作成版の場合、カードDB用メニューを非表示にする 
        /// </summary>
        private void RemoveCardMenu()
        {
            RemoveCardDBMenu();
            RemoveCardOptionMenu();
        }

        /// <summary>
        /// カード関連の作業環境メニューを削除する。
        /// </summary>
        private void RemoveCardOptionMenu()
        {
            // Walks backward so each RemoveAt does not shift the positions still to be visited;
            // the seven items at positions 5 through 11, as they stand at call time, are removed.
            for (int i = this.menuSettings.DropDown.Items.Count - 1; i >= 0; i--)
            {
                if (i == 11 || i == 10 || i == 9 || i == 8 || i == 7 || i == 6 || i == 5)
                {
                    this.menuSettings.DropDown.Items.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// カード関連のデータベースメニューを削除する。
        /// </summary>
        private void RemoveCardDBMenu()
        {
            // Removes the card import, authority setting and difference import items with their
            // separators from the database menu.
            this.menuDataBase.DropDown.Items.Remove(this.cardImportToolStripMenuItem);
            this.menuDataBase.DropDown.Items.Remove(this.toolStripSeparator18);
            this.menuDataBase.DropDown.Items.Remove(this.toolStripSeparator19);
            this.menuDataBase.DropDown.Items.Remove(this.authoritySettingToolStripMenuItem);
            this.menuDataBase.DropDown.Items.Remove(this.diffImportToolStripMenuItem);
        }

        /// <summary>
        /// カード関連の共通設定ファイルのセーブ、ロードを行う。
        /// </summary>
        private void ReadWriteCommonFile()
        {
            // Starts from the current settings object or a new one; when the file exists, its
            // contents replace it, and a failed read (null) falls back to fresh defaults.
            CommonSettingIO commonSettingIO=new CommonSettingIO();
            if (commonSetting == null)
            {
                commonSetting = new CommonSetting();
            }
            commonSettingIO.Setting=this.commonSetting;
            if (commonSettingIO.IsExistSettingFile())
            {
                commonSetting=commonSettingIO.Deserialize();
                if (commonSetting == null)
                {
                    commonSetting = new CommonSetting();
                    commonSettingIO.Setting = commonSetting;
                }
            }
            // Program.ComSetting gets the same object that SetRegKeyValue changes next, so the
            // registry values become visible through it as well.
            Program.ComSetting = commonSetting;
            SetRegKeyValue();
            // Writes the settings back on every start.
            commonSettingIO.Selealize();    
        }

        /// <summary>
        /// レジストリーから、「製品キー」及び「バージョン」を取り出し、
        /// commonSettingに取り込む。
        /// </summary>
        private void SetRegKeyValue()
        {
            // Opens the product's key under HKEY_LOCAL_MACHINE read-only; a missing key or a value
            // that is not a string leaves the values empty, because the invalid cast is swallowed
            // by the catch.
            RegistryKey rekKey = Registry.LocalMachine;
            string key = UtilityResource.GetRegKey();
            string proKeys = string.Empty;
            string version=string.Empty;
            try
            {
                rekKey = rekKey.OpenSubKey(key);
                if (rekKey != null)
                {
                    version = (string)rekKey.GetValue(Resources.regValueVersion);
                    proKeys = (string)rekKey.GetValue(Resources.regValueProduct);
                }
            }
            catch
            {
            }
            finally
            {
                // The key opened here is closed whether or not reading it failed.
                if (rekKey != null)
                {
                    rekKey.Close();
                }
            }
            // Empty or missing registry values leave the settings unchanged.
            if (!String.IsNullOrEmpty(proKeys))
            {              
                commonSetting.SetProKeys(proKeys);
            }
            if (!String.IsNullOrEmpty(version))
            {               
                commonSetting.SetVersion(version);
            }

        }


        /// <summary>
        /// 起動時、履歴ファイルの日付の月を比較して、
        /// もし、先月以前であれば、翌月に先月以前の日付ログを保存する。
        /// </summary>
        private void CompareHistoryDay()
        {
            // Loads the print history; GetLastDay reports through isPrintResult whether a last
            // date exists, and false ends the check.
            this.ReadPrintHistory();
            if (history != null)
            {
                bool isPrintResult=true;
                DateTime date = history.GetLastDay(ref isPrintResult);
                if (!isPrintResult)
                {
                    return;
                }                
                bool isSave = IsSaveHistory(date);
                if (isSave)
                {
                    HistoryAutoSave autoSave = new HistoryAutoSave(PrintHistoryAutoSave);
                    // When the last date is from an earlier month, the save runs through the
                    // delegate's BeginInvoke on a thread-pool thread, so startup does not wait for
                    // it.
                    autoSave.BeginInvoke(date, null, null);
                }
            }
        }

        /// <summary>
        /// 印刷履歴の自動保存
        /// </summary>
        /// <param name="logTime"></param>
        private void PrintHistoryAutoSave(DateTime logTime)
        {
            bool isEnd=false;
            // Clears the live history and its base file once the CSV write succeeds; a failed
            // write ends the attempt and leaves the history for the next startup.
            while(!isEnd)
            {
                this.historyIO.Setting = commonSetting;
                // Writes the history as CSV for logTime with an empty path argument. Either way
                // the loop body runs once: success sets isEnd, and failure breaks.
                isEnd=this.historyIO.SelealizeCSV(this.history, string.Empty, logTime);
                if (isEnd)
                {
                    this.history.ClearAllHistory();
                    this.historyIO.RemoveBaseHistory();
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// 保存必要の有無。
        /// </summary>
        /// <param name="historyTime"></param>
        /// <returns></returns>
        private bool IsSaveHistory(DateTime historyTime)
        {
            // True only when now is later than the history date and falls in a later month of the
            // same year or in a different year. Last entry in month 3 with now in month 5 gives
            // true, the same month gives false, and a future date gives false.
            DateTime now=DateTime.Now;
            if((now.CompareTo(historyTime)>0))
            {
                if (now.Year == historyTime.Year)
                {
                    if (now.Month > historyTime.Month)
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// メインのイベント追加処理
        /// </summary>
        private void SetFormEvent()
        {
            // Wires the form lifecycle handlers; historyIO must already exist, and MakeInstance
            // creates it before AtachEvent calls this.
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new EventHandler(this.MainForm_Shown);
            this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
            this.Disposed += new EventHandler(this.MainForm_Disposed);
            this.historyIO.HistorySaveEnd += new EventHandler(historyIO_HistorySaveEnd);
        }

        /// <summary>
        /// 履歴のセーブ完了を受けての処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void historyIO_HistorySaveEnd(object sender, EventArgs e)
        {
            // A finished history save stops the progress thread when one is running.
            if (progressThread != null)
            {
                progressThread.Abort();
            }
        }

        /// <summary>
        /// 下部情報バー表示物のイニシャル
        /// </summary>
        private void SetStatusBar()
        {
            // Clears the status labels, then builds the zoom drop-down on the status bar from the
            // View zoom menu.
            this.cursorLabel.Text = string.Empty;
            this.locationLabel.Text = string.Empty;
            this.sizeLabel.Text = string.Empty;
            List<ToolStripItem> zoomList = new List<ToolStripItem>();
            foreach (ToolStripItem zoomItem in this.menuViewZoom.DropDownItems)
            {
                ToolStripItem parts = new ToolStripSeparator();                
                if (zoomItem is ToolStripMenuItem)
                {
                    ToolStripMenuItem item = zoomItem as ToolStripMenuItem;
                    // Each menu item becomes a new item whose text is the original's
                    // AccessibleDescription, and whose Tag keeps a reference to the original item;
                    // any other item becomes a separator.
                    parts = new ToolStripMenuItem(item.AccessibleDescription.ToString());
                    parts.Tag = item;
                }
                else
                {
                    parts = new ToolStripSeparator();
                }
                zoomList.Add(parts);
            }
            
            // Items are added in the same order as the View zoom menu.
            zoomDropDownButton.DropDownItems.AddRange(zoomList.ToArray());
        }

        /// <summary>
        /// viewHostの画面高さ、横幅変更の及び拡大縮小変更、
        /// ビュー位置変更のイベント追加
        /// </summary>
        /// <param name="add">追加:true 削除:false</param>
        private void SetViewHostEvent(bool add)
        {
            // Only creates the view host delegates and keeps them in fields for later
            // subscription; nothing is attached here, and false does nothing.
            if (add)
            {
                this.viewHost_ZoomRatioChanged_EventHandler = new EventHandler(this.viewHost_ZoomRatioChanged);
                this.viewHost_MouseLocationChanged_EventHandler = new MouseLocationChangedEventHandler(viewHost_MouseLocationChanged);
                this.viewHost_ViewDragEnter_EventHandler = new DragEventHandler(viewHost_ViewDragEnter);
                this.viewHost_ViewDragDrop_EventHandler = new DragEventHandler(viewHost_ViewDragDrop);
                this.viewHost_MousePositionChanged_EventHandler = new System.Windows.Forms.MouseEventHandler(this.viewHost_MousePositionChanged);
                this.viewHost_ZoomShowUpdate_EventHandler = new System.EventHandler(this.viewHost_ZoomShowUpdate);
                this.viewHost_ViewFocusedOn_EventHandler = new System.EventHandler(this.viewHost_ViewFocusedOn);
                this.viewHost_ViewFocusedOff_EventHandler = new System.EventHandler(this.viewHost_ViewFocusedOff);
                this.viewHost_DoubleClickInParts_EventHandler = new System.EventHandler(this.viewHost_DoubleClickInParts);
            }
        }

        /// <summary>
        /// 環境変数関連のイニシャル
        /// </summary>
        private void SetValue()
        {
            // The property manager goes into the right splitter panel, and the tool manager
            // receives the data window's grid.
            this.splitContainer.Panel2.Controls.Add(this._propertyManager);

            //toolmanagerに現在のグリッドを教える
            this._toolManager.GridView = this._dataWindow.GridView;
            // Loads the name balance table, then disables the sheet view tool and updates the tab
            // page menus.
            this.SetNameBalance();
            this.toolViewSheetView.Enabled = false;
            this.TabPageMenuEnable();
        }

        /// <summary>
        /// イベント追加処理
        /// </summary>
        private void AtachEvent()
        {
            // Form, view host, tool manager and data window events are wired in this order; all
            // rely on objects made by MakeInstance.
            SetFormEvent();
            this.SetViewHostEvent(true);
            this.SetToolManagerEvent(true);
            this.SetFrameDataWindowEvent(true);
        }

        /// <summary>
        /// イベントハンドラ データベースの選択変更
        /// </summary>
        /// <param name="sender">イベント発引元</param>
        /// <param name="e">イベントのデータ</param>
        private void _dataWindow_DataBaseSelectChanged(object sender, EventArgs e)
        {
            // The event args are cast through object: a null e gives a null cellEvent and returns,
            // while any other args type throws.
            DataGridViewCellEventArgs cellEvent = (DataGridViewCellEventArgs)(object)e;
            if (cellEvent == null)
            {
                return;
            }

            int nowIndex=cellEvent.RowIndex;
            // When the selected row lies beyond the spin maximum, the maximum is raised to the
            // data window's row count. Example: row index 9 with a maximum of 5 raises it.
            if ((decimal)(nowIndex+1) > toolStripNumeric.NumericUpDown.Maximum)
            {
                toolStripNumeric.NumericUpDown.Maximum = (decimal)this._dataWindow.GetRowCount();
            }
            
            // インデックスを差し込みにも反映
            toolStripNumeric.Value = (decimal)nowIndex +1;

            // プロパティ表示更新「差し込みインデックス」
            UpdateProperty();
        }

        /// <summary>
        /// イベントハンドラ prCallNewDBView　直接印刷時、現在のビューを変更させない。
        /// </summary>
        /// <param name="sender">イベント発引元</param>
        /// <param name="e">イベントのデータ</param>
        private void _dataWindow_PrintCallNewDBView(object sender, EventArgs e)
        {
            // Printing from the data window uses a new PrintMaterial.
            OnFilePrint(new PrintMaterial());
        }

        /// <summary>
        /// インスタンス生成
        /// </summary>
        private void MakeInstance()
        {
            // Order matters: the print manager exists before PropertyManager receives it, and the
            // tool manager before SetToolManager and the data window use it.
            this.binder = Binder.GetInstance();
            this.historyIO = new PrintHistoryIO();
            //基本印刷設定作成
            this.basePrintSetting = new CustomSettingInfo();

            //印刷管理クラス
            this._printManager = new LabelPrintManager();

            this.PrintSettingOrig = new CustomSettingInfo();

            //ツールマネージャインスタンス作成。
            this._toolManager = new ToolManager();

            // The delegate lets the property manager ask this form through PermitColumnEdit
            // whether a column may be edited.
            DelegatePermitColumnEdit delePermit = new DelegatePermitColumnEdit(this.PermitColumnEdit);

            //プロパティマネージャインスタンス作成。
            this._propertyManager = new PropertyManager(this._printManager, delePermit);
            this._propertyManager.SetToolManager(this._toolManager);

            //フレームデータウィンドウの作成
            this._dataWindow = new FrameDataWindow();
            this._printManager.FdWindow = this._dataWindow;
            // The print manager shares the data window's frame table and the base print setting
            // created above.
            this._printManager.FrameTable = this._dataWindow.Table;
            this._printManager.PrintCustomInfo = this.basePrintSetting;
            //toolmanager情報の授受を行う
            this._dataWindow.TManager = this._toolManager;

            this._nameBalanceTable = new NameBalanceTable();
            this._fileAttribChanger = new FileSystemAttribChanger();
            // Fresh default settings are published now; ReadWriteCommonFile in Shown replaces them
            // with the stored ones.
            commonSetting = new CommonSetting();
            Program.ComSetting = commonSetting;
        }

        /// <summary>
        /// 文字の配置バランスの設定
        /// </summary>
        private void SetNameBalance()
        {
            // Looks for the name balance file in the per-user application data folder first.
            string filePath = Folder.UserAppDataPath;

            // file path
            filePath = filePath + Path.DirectorySeparatorChar;
            filePath += Settings.Default.NameBalanceParameterFileName;

            if (!File.Exists(filePath))
            {
                // 以前のApplicationデータを読む
                filePath = Application.StartupPath;
                // Falls back to the application startup folder; LoadFile gets this path even if no
                // file exists there either.
                filePath = filePath + Path.DirectorySeparatorChar;
                filePath += Settings.Default.NameBalanceParameterFileName;
            }

            this._nameBalanceTable.LoadFile(filePath);
        }

        /// <summary>
        /// 印刷イベント追加
        /// </summary>
        /// <param name="add">イベント追加 : True  , 削除 :False</param>
        private void SetPrintEvent(bool add)
        {
            // Subscribes to printer setting changes, preview requests and preview end on the print
            // manager.
            _printManager.PrinterSettingsChanged += new EventHandler(printManager_PrinterSettingsChanged);
            _printManager.DoPreview += new System.EventHandler(_printManager_DoPreview);
            _printManager.PreviewJogEnd += new System.EventHandler(_printManager_PreviewEnd);
        }

        /// <summary>
        /// プレビュー終了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _printManager_PreviewEnd(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// ユーザーの設定を読み込んで反映させる
        /// </summary>
        private void UserSettingRefrect()
        {
            // 起動時の位置情報
            if (!UserSettings.Current.WindowBounds.IsEmpty)
            {
                // Window bounds, splitter, print and margin area visibility, toolbars, status bar
                // and window state come from saved settings.
                this.Bounds = UserSettings.Current.WindowBounds;
            }
            // 起動時のプロパティ・タブの境界線
            if (UserSettings.Current.SplitterDistance > splitContainer.Panel1MinSize)
            {
                if (this.Bounds.Width > MininumWidthSize)
                {
                    splitContainer.SplitterDistance = UserSettings.Current.SplitterDistance;
                }
            }
            PrintAreaVisible = Settings.Default.PrintAreaVisible;
            MarginAreaVisible = Settings.Default.MarginAreaVisible;

            // メインツールバーの表示
            mainToolStrip.Visible = UserSettings.Current.ToolbarMainVisible;
            // レイアウトツールバーの表示
            layoutToolStrip.Visible = UserSettings.Current.ToolbarLayoutVisible;
            // 取込みツールバーの表示
            importToolStrip.Visible = UserSettings.Current.ToolbarImportVisible;
            // ステータスバーの表示
            statusStrip.Visible = UserSettings.Current.StatusBarVisible;

            // Window state is applied after the bounds.
            this.WindowState = UserSettings.Current.WindowState;
            
            // 参照DBの設定
            this._dataWindow.SelectRefrectionDBType(UserSettings.Current.ReferenceDBSetting);

            // 高速表示モード
            if (UserSettings.Current.ImageQuality == ThumbnailQuality.Low)
            {
                // Low thumbnail quality shows as the quick display menu being checked.
                this.quicklyMenuToolStripMenuItem.Checked = true;
            }
            else
            {
                this.quicklyMenuToolStripMenuItem.Checked = false;
            }
            // 参照DBが変更されたら画像DB全体にその旨を伝達
            UserSettings.Current.referenceChanged += new EventHandler(Current_referenceChanged);
        }

        /// <summary>
        /// 参照DBが変更されたら画像DB全体にその旨を伝達
        /// </summary>
        /// <param name="sender">イベント発引元</param>
        /// <param name="e">イベントのデータ</param>
        private void Current_referenceChanged(object sender, System.EventArgs e)
        {
            // The data window refreshes its view for the new reference database.
            this._dataWindow.ChangeView();
        }

        /// <summary>
        /// フレームデータウィンドウのイベント設定
        /// </summary>
        /// <param name="add">追加：true　削除：false</param>
        private void SetFrameDataWindowEvent(bool add)
        {
            // These two subscriptions and the Owner and Table assignments run whether add is true
            // or false.
            this._dataWindow.DataBaseSelectChanged += new EventHandler(this._dataWindow_DataBaseSelectChanged);
            this._dataWindow.UpdateTable += new EventHandler(this._dataWindow_UpdateTable);
            this._dataWindow.Owner = this.ParentForm;
            // The table is replaced before PageIndexChanged is subscribed below, so that handler
            // attaches to _frameTable.
            this._dataWindow.Table = this._frameTable;
            if (add)
            {
                this._dataWindow.GridView.ColumnsChanged += new EventHandler(this.dataWindow_ColumnsChanged);
                this._dataWindow.FormClosing += new FormClosingEventHandler(this.dataWindow_FormClosing);
                this._dataWindow.Table.PageIndexChanged += new EventHandler(this.dataWindow_RowChanged);
                this._dataWindow.ResetFrameText += new EventHandler(this.dataWindow_ResetFrameText);
                this._dataWindow.GridView.LostFocus += new EventHandler(this.GridView_LostFocus);
                this._dataWindow.GridView.CellContentClick += new DataGridViewCellEventHandler(GridView_CellContentClick);
                this._dataWindow.OpenDatabaseCall += new EventHandler(_dataWindow_OpenDatabaseCall);
                this._dataWindow.NumericMaxSetCall += new EventHandler(_dataWindow_NumericMaxSetCall);
                this._dataWindow.ClearDataBaseCall += new EventHandler(_dataWindow_ClearDataBaseCall);
                this._dataWindow.DBImportEnd += new EventHandler(_dataWindow_DBImportEnd);

                // The print dialog request is wired only for card SE.
                if (Program.pType == PRODUCT_TYPE.CARD_SE)
                {
                    //印刷の設定ダイアログの開始要求
                    this._dataWindow.PrintDlgOpenCall +=new EventHandler(_dataWindow_PrintDlgOpenCall);
                }
            }
            else
            {
                this._dataWindow.GridView.ColumnsChanged -= new EventHandler(this.dataWindow_ColumnsChanged);
                this._dataWindow.FormClosing -= new FormClosingEventHandler(this.dataWindow_FormClosing);
                this._dataWindow.Table.PageIndexChanged -= new EventHandler(this.dataWindow_RowChanged);
                this._dataWindow.ResetFrameText -= new EventHandler(this.dataWindow_ResetFrameText);

                if (Program.pType == PRODUCT_TYPE.CARD_SE)
                {
                    this._dataWindow.PrintDlgOpenCall -= new EventHandler(_dataWindow_PrintDlgOpenCall);
                }
            }
        }

        /// <summary>
        /// イベントハンドラ データベースのインポート終了要求
        /// </summary>
        /// <param name="sender">イベント発引元</param>
        /// <param name="e">イベントのデータ</param>
        private void _dataWindow_DBImportEnd(object sender, EventArgs e)
        {
            this.MessageShow();
        }

        /// <summary>
        /// イベントハンドラ データベースの更新要求
        /// </summary>
        /// <param name="sender">イベント発引元</param>
        /// <param name="e"></param>
        private void _dataWindow_UpdateTable(object sender, EventArgs e)
        {
            if (this._dataWindow != null)
            {
                // The data window's table becomes both this form's frame table and the document's.
                this._document.FrameTable = this._frameTable = this._dataWindow.Table;
            }
        }

        /// <summary>
        /// イベントハンドラ データベースのクリア要求
        /// </summary>
        /// <param name="sender">イベント発引元</param>
        /// <param name="e">イベントのデータ</param>
        private void _dataWindow_ClearDataBaseCall(object sender, System.EventArgs e)
        {
            // Clearing the database is handled by the same code as the registration cancel menu
            // item, called with null arguments.
            this.registCancelToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// イベントハンドラ 参照DBメニュー画面起動時の差し込みレコード最大数の設定要求
        /// </summary>
        /// <param name="sender">イベント発引元</param>
        /// <param name="e">イベントのデータ</param>
        private void _dataWindow_NumericMaxSetCall(object sender, System.EventArgs e)
        {
            // Recomputes the spin box maximum when the data window asks for it.
            this.ChangeNumericMax();
        }

        /// <summary>
        /// イベントハンドラ 参照DBメニューの起動要求
        /// </summary>
        /// <param name="sender">イベント発引元</param>
        /// <param name="e">イベントのデータ</param>
        private void _dataWindow_OpenDatabaseCall(object sender, System.EventArgs e)
        {
            // Asks the file database link routine to open the reference database.
            this.OnFileDBLink(false, true);
        }

        /// <summary>
        /// イベントハンドラ 指定用紙の設定を要求
        /// </summary>
        /// <param name="sender">イベント発引元</param>
        /// <param name="e">イベントのデータ</param>
        private void _dataWindow_PrintInfoSettingOrder(object sender, EventArgs e)
        {
            // The sender is expected to be the CustomSettingInfo itself; any other sender type
            // throws on this cast.
            this._printManager.PrintCustomInfo = (CustomSettingInfo)sender;
        }
    }
}
