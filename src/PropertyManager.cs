/*
 * Shows one property panel at a time inside a docked user control, chosen from the current
 * selection. SetControl records its arguments and then picks a panel. With multiple set and a tool
 * manager present it shows the multi-select panel. When no PartsBase is selected it shows the
 * limited-user panel or the paper panel. Otherwise it takes the first panel in ShowPartsProperty's
 * fixed order that accepts the part, falling back to a frame's InternalParts. ShowProperty swaps
 * the single child control and reapplies the lite-view state, and panels other than paper are
 * created on first use and reused.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Template.Printing;
using EvvoDex.Template.Tools;
using Color = System.Drawing.Color;

namespace EvvoDex.Template
{
	/// <summary>
	/// プロパティパレット（メインウィンドウ右側）
	/// </summary>
	/// <remarks>
	/// 選択されたパーツの種類に合うプロパティ画面（TextProperty、FigureProperty など）を表示します。
	/// 何も選択されていないときは用紙のプロパティ、複数選択のときは複数選択のプロパティを表示します。
	/// </remarks>
	public class PropertyManager : UserControl
	{
		#region 共通の設定

		/// <summary>
		/// パネルで使う色の一覧（カラーパレットの色）
		/// </summary>
		public static Color[] System_Drawing_Color_Array
		{
			// Reads ColorPalette.Current on every access, so callers see whichever palette is
			// current at that moment.
			get { return ColorPalette.Current.Colors; }
		}

		/// <summary>タブページの背景色</summary>
		public static Color PageBackColor
		{
			get { return SystemColors.Control; }
		}

		/// <summary>パネルの背景色</summary>
		public static Color PanelBackColor
		{
			get { return SystemColors.Control; }
		}

		/// <summary>パネル内のパネルの背景色</summary>
		public static Color InnerPanelBackColor
		{
			get { return SystemColors.Control; }
		}

		/// <summary>
		/// フォントの変更を元に戻す履歴に記録するかどうか（ToolManager.UndoFontFlag と同じもの）
		/// </summary>
		public static bool UndoFontFlag
		{
			// Both accessors go straight to a static on ToolManager, so a change here is seen by
			// every user of ToolManager.UndoFontFlag.
			get { return ToolManager.UndoFontFlag; }
			set { ToolManager.UndoFontFlag = value; }
		}

		/// <summary>
		/// 画像ファイルを選ぶダイアログを開きます。
		/// </summary>
		/// <param name="initialPath">初期表示するファイルまたはフォルダ</param>
		/// <returns>選ばれたファイルのパス（キャンセル時は空文字列）</returns>
		public static string OpenImageFileDialog(string initialPath)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Title = "画像ファイルを開く";
				dialog.Filter = "画像ファイル|*.bmp;*.jpg;*.jpeg;*.png;*.gif;*.tif;*.tiff;*.wmf;*.emf|すべてのファイル|*.*";
				dialog.CheckFileExists = true;
				// A folder path opens the dialog in that folder; a file path such as
				// "photos\a.png" opens in "photos" with "a.png" preselected.
				if (!string.IsNullOrEmpty(initialPath))
				{
					if (System.IO.Directory.Exists(initialPath))
					{
						dialog.InitialDirectory = initialPath;
					}
					else
					{
						dialog.InitialDirectory = System.IO.Path.GetDirectoryName(initialPath);
						dialog.FileName = System.IO.Path.GetFileName(initialPath);
					}
				}
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					return dialog.FileName;
				}
			}
			// Cancelling or closing the dialog returns an empty string rather than null, so
			// callers test for emptiness.
			return string.Empty;
		}

		#endregion

		#region 変数

		/// <summary>
		/// Used only when the limited-user panel is first created; later changes to this field do
		/// not reach an existing panel.
		/// </summary>
		private MainForm.DelegatePermitColumnEdit _permitColumnEdit;
		private ToolManager _toolManager;

		private TextProperty _textProperty;
		private FigureProperty _figureProperty;
		private TableProperty _tableProperty;
		private NumberFrameProperty _numberFrameProperty;
		private DateProperty _dateProperty;
		private BarcodeProperty _barcodeProperty;
		private BarcodePropertyCFT _barcodePropertyCFT;
		private BarcodeAdProperty _barcodeAdProperty;
		private TypeAlignProperty _typeAlignProperty;
		private BackGroundProperty _backGroundProperty;
		private PluralSelectProperty _pluralSelectProperty;
		private PaperProperty _paperProperty;
		private LimitUserProperty _limitUserProperty;

		/// <summary>表示中のプロパティ画面</summary>
		private Control _current;

		// 最後に SetControl で渡されたもの（UpdateProperties で使う）
		private object _lastControl;
		/// <summary>
		/// Together with _lastControl, these let UpdateProperties replay the most recent SetControl
		/// call.
		/// </summary>
		private ViewHost _lastViewHost;
		private bool _lastMultiple;
		/// <summary>
		/// Starts true, so target groups stay editable until SetLiteView(false) is called.
		/// </summary>
		private bool _liteState = true;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="printManager">印刷管理</param>
		/// <param name="permitColumnEdit">列編集の許可（ユーザーモード画面に渡す）</param>
		public PropertyManager(LabelPrintManager printManager, MainForm.DelegatePermitColumnEdit permitColumnEdit)
		{
			this._permitColumnEdit = permitColumnEdit;

			this.Name = "PropertyManager";
			this.Dock = DockStyle.Fill;
			this.BackColor = PageBackColor;

			// 用紙の一覧は文書の読み込み時にも参照するので最初に作っておく
			this._paperProperty = new PaperProperty(printManager);
			this._paperProperty.Dock = DockStyle.Fill;
			// The paper list is filled here, before SetToolManager, so the paper panel's manager
			// stays null until that call.
			this._paperProperty.InitPaperInfo();
		}

		#endregion

		#region 公開メソッド

		/// <summary>
		/// ツールマネージャを設定します。
		/// </summary>
		public void SetToolManager(ToolManager manager)
		{
			// The background panel gets the manager here only if it already exists;
			// ShowPartsProperty also reassigns it each time that panel is shown, so a panel
			// created later still receives it.
			this._toolManager = manager;
			this._paperProperty.manager = manager;
			if (this._backGroundProperty != null)
			{
				this._backGroundProperty.manager = manager;
			}
		}

		/// <summary>
		/// 選択に合うプロパティ画面を表示します。
		/// </summary>
		/// <param name="control">選択されているパーツ（何も選択されていないときは null）</param>
		/// <param name="viewHost">表示中のビュー</param>
		/// <param name="multiple">複数選択かどうか</param>
		public void SetControl(object control, ViewHost viewHost, bool multiple)
		{
			// Stored before any branch, so UpdateProperties can replay a call that ended in the
			// multi-select, limited-user or paper branch.
			this._lastControl = control;
			this._lastViewHost = viewHost;
			this._lastMultiple = multiple;

			// Without a tool manager, multiple is ignored and the selection falls through to the
			// single-part path.
			if (multiple && this._toolManager != null)
			{
				if (this._pluralSelectProperty == null)
				{
					this._pluralSelectProperty = new PluralSelectProperty();
				}
				// The panel is docked first and then filled from the manager's PartsList, not from
				// the control argument.
				this.ShowProperty(this._pluralSelectProperty);
				this._pluralSelectProperty.InitializeProperty(this._toolManager.PartsList, this._toolManager);
				return;
			}

			// Null and any object that is not a PartsBase both count as nothing selected.
			PartsBase parts = control as PartsBase;
			if (parts == null)
			{
				// For the CARD_SE product type with a limited-user login, the limited-user panel
				// takes the place of the paper panel.
				if (Program.pType == PRODUCT_TYPE.CARD_SE && Program.LimitUserLogin)
				{
					if (this._limitUserProperty == null)
					{
						this._limitUserProperty = new LimitUserProperty(this._permitColumnEdit);
					}
					this.ShowProperty(this._limitUserProperty);
					return;
				}
				this.ShowPaper(viewHost);
				return;
			}

			// Without a view host, a 100×100 rectangle at the origin is passed as placeholder desk
			// bounds.
			RectD deskBounds = (viewHost != null) ? viewHost.DeskBounds : new RectD(0, 0, 100, 100);
			// 枠そのものに合う画面がなければ、枠の中身（文字・バーコードなど）の画面を使う
			if (!this.ShowPartsProperty(parts, deskBounds, viewHost))
			{
				FrameBase frame = parts as FrameBase;
				// The panel is cleared if the part is not a FrameBase, has no InternalParts, or
				// its inner part matches no panel either.
				if (frame == null || frame.InternalParts == null || !this.ShowPartsProperty(frame.InternalParts, deskBounds, viewHost))
				{
					this.ShowProperty(null);
				}
				else
				{
					// Reached only when the inner part matched; a frame that is not a DataFrame
					// becomes null here, so InitializeBarcodeCommon returns at once.
					this.InitializeBarcodeCommon(frame as DataFrame);
				}
			}
		}

		/// <summary>
		/// 表示中のプロパティ画面をパーツの現在の値で更新します。
		/// </summary>
		public void UpdateProperties()
		{
			// Before the first SetControl call, or after one with both control and view host null,
			// nothing is refreshed and the current panel stays.
			if (this._lastViewHost != null || this._lastControl != null)
			{
				// Replaying reassigns Parts on the chosen panel; if it is the same panel,
				// ShowProperty skips the swap and only the values are reloaded.
				this.SetControl(this._lastControl, this._lastViewHost, this._lastMultiple);
			}
		}

		/// <summary>
		/// ライト版の表示にします（false で用紙とパーツの対象設定を編集できなくする）。
		/// </summary>
		public void SetLiteView(bool state)
		{
			this._liteState = state;
			// Only the panel currently shown is updated; the others pick up _liteState when
			// ShowProperty next displays them.
			this._paperProperty.SetLiteView(state);
			this.SetTargetGroupEnable();
		}

		/// <summary>
		/// カスタム用紙の情報を用紙のプロパティに表示します。
		/// </summary>
		public void SetCustomPaper(string productName, string groupName)
		{
			this._paperProperty.SetCustomInfo(productName, groupName);
		}

		/// <summary>
		/// 印刷管理を差し替えます。
		/// </summary>
		public void ChangePrintManager(LabelPrintManager printManager)
		{
			this._paperProperty.ChangePrintManager(printManager);
		}

		/// <summary>
		/// カスタム用紙にそのグループ名があるかどうか
		/// </summary>
		public bool CheckExistGroup(string groupName)
		{
			return this._paperProperty.CheckExistGroup(groupName);
		}

		/// <summary>
		/// 用紙のプロパティに「グループ追加」の案内を表示するかどうかを設定します。
		/// </summary>
		public void CheckAddGroupView(bool isView)
		{
			this._paperProperty.CheckAddGroupView(isView);
		}

		#endregion

		#region 内部処理

		/// <summary>
		/// パーツに合うプロパティ画面を表示します。
		/// </summary>
		/// <returns>合う画面があったかどうか</returns>
		private bool ShowPartsProperty(PartsBase parts, RectD deskBounds, ViewHost viewHost)
		{
			// The first match wins, so the order matters: the CFT and Ad barcode checks run before
			// the general BarcodeProperty, and a part accepted by several checks goes to the
			// earlier one.
			if (parts is EvvoDex.Template.Parts.BackGround)
			{
				if (this._backGroundProperty == null)
				{
					this._backGroundProperty = new BackGroundProperty();
				}
				this._backGroundProperty.manager = this._toolManager;
				this._backGroundProperty.DeskBounds = deskBounds;
				if (viewHost != null && viewHost.Page != null)
				{
					// The size is taken from the page's Paper Width and Length; with no page, the
					// previous PaperSize is kept.
					this._backGroundProperty.PaperSize = new SizeD(viewHost.Page.Paper.Width, viewHost.Page.Paper.Length);
				}
				// In each branch DeskBounds is set first, then the panel is shown, and Parts is
				// assigned last.
				this.ShowProperty(this._backGroundProperty);
				this._backGroundProperty.Parts = parts;
				return true;
			}
			// The getter creates the panel on first use, so the field used in the body below is
			// already non-null.
			if (this.NumberFrameProperty.IsSupportedParts(parts))
			{
				this._numberFrameProperty.DeskBounds = deskBounds;
				this.ShowProperty(this._numberFrameProperty);
				this._numberFrameProperty.Parts = parts;
				return true;
			}
			if (this.DateProperty.IsSupportedParts(parts))
			{
				this._dateProperty.DeskBounds = deskBounds;
				this.ShowProperty(this._dateProperty);
				this._dateProperty.Parts = parts;
				return true;
			}
			if (this.TableProperty.IsSupportedParts(parts))
			{
				this._tableProperty.DeskBounds = deskBounds;
				this.ShowProperty(this._tableProperty);
				this._tableProperty.Parts = parts;
				return true;
			}
			if (this.TypeAlignProperty.IsSupportedParts(parts))
			{
				this._typeAlignProperty.DeskBounds = deskBounds;
				this.ShowProperty(this._typeAlignProperty);
				this._typeAlignProperty.Parts = parts;
				return true;
			}
			if (this.FigureProperty.IsSupportedParts(parts))
			{
				this._figureProperty.DeskBounds = deskBounds;
				this.ShowProperty(this._figureProperty);
				this._figureProperty.Parts = parts;
				return true;
			}
			if (this.TextProperty.IsSupportedParts(parts))
			{
				this._textProperty.DeskBounds = deskBounds;
				this.ShowProperty(this._textProperty);
				this._textProperty.Parts = parts;
				return true;
			}
			if (this.BarcodePropertyCFT.IsSupportedParts(parts))
			{
				this._barcodePropertyCFT.DeskBounds = deskBounds;
				this.ShowProperty(this._barcodePropertyCFT);
				this._barcodePropertyCFT.Parts = parts;
				return true;
			}
			if (this.BarcodeAdProperty.IsSupportedParts(parts))
			{
				this._barcodeAdProperty.DeskBounds = deskBounds;
				this.ShowProperty(this._barcodeAdProperty);
				this._barcodeAdProperty.Parts = parts;
				return true;
			}
			if (this.BarcodeProperty.IsSupportedParts(parts))
			{
				this._barcodeProperty.DeskBounds = deskBounds;
				this.ShowProperty(this._barcodeProperty);
				this._barcodeProperty.Parts = parts;
				return true;
			}
			// Returning false lets SetControl retry with a frame's InternalParts.
			return false;
		}

		/// <summary>
		/// バーコードの画面の「種類」ページに枠とデータの列名を渡します。
		/// </summary>
		private void InitializeBarcodeCommon(DataFrame frame)
		{
			if (frame == null)
			{
				return;
			}
			// With no tool manager or grid view, the header list is empty, and so is the column
			// list passed on.
			string[] headers = (this._toolManager != null && this._toolManager.GridView != null)
				? this._toolManager.GridView.ColumnNames : new string[0];
			// 差し込み列の一覧はデータ列だけを「番号: 列名」で並べる（一覧の位置 = 列番号 - 最初のデータ列）
			int first = EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.DataColumnFirstIndex;
			// Math.Max keeps the size at zero or more: with first = 2 and five headers, the list
			// holds three entries ("1: " plus header 2 through "3: " plus header 4); with fewer
			// headers than first, it is empty.
			string[] columnNames = new string[Math.Max(0, headers.Length - first)];
			for (int i = 0; i < columnNames.Length; i++)
			{
				columnNames[i] = string.Format("{0}: {1}", i + 1, PrintCommonMethod.RejectColmunHeader(headers[i + first]));
			}
			// Only the three barcode panels receive the list; if the inner part matched any other
			// panel, nothing is passed.
			if (this._current == this._barcodeProperty)
			{
				this._barcodeProperty.InitializeCommon(frame, columnNames);
			}
			else if (this._current == this._barcodePropertyCFT)
			{
				this._barcodePropertyCFT.InitializeCommon(frame, columnNames);
			}
			else if (this._current == this._barcodeAdProperty)
			{
				this._barcodeAdProperty.InitializeCommon(frame, columnNames);
			}
		}

		/// <summary>
		/// 用紙のプロパティを表示します。
		/// </summary>
		private void ShowPaper(ViewHost viewHost)
		{
			// The paper panel is shown even without a page, but its DeskBounds, Pages and Page are
			// updated only when a page exists, so otherwise it keeps its earlier values.
			this.ShowProperty(this._paperProperty);
			if (viewHost != null && viewHost.Page != null)
			{
				this._paperProperty.DeskBounds = viewHost.DeskBounds;
				this._paperProperty.Pages = viewHost.Pages;
				this._paperProperty.Page = viewHost.Page;
			}
		}

		/// <summary>
		/// プロパティ画面を切り替えます（null で何も表示しない）。
		/// </summary>
		private void ShowProperty(Control property)
		{
			// Returning early also skips SetTargetGroupEnable, so the same panel is not re-laid
			// out or re-enabled.
			if (this._current == property)
			{
				return;
			}
			// Suspending layout makes the remove and the add lay out together in a single pass.
			this.SuspendLayout();
			if (this._current != null)
			{
				// The removed panel is kept in its field for reuse rather than disposed; Dispose
				// handles it later.
				this.Controls.Remove(this._current);
			}
			this._current = property;
			if (property != null)
			{
				property.Dock = DockStyle.Fill;
				this.Controls.Add(property);
			}
			this.ResumeLayout(true);
			this.SetTargetGroupEnable();
		}

		/// <summary>
		/// 表示中の画面の「対象」設定の有効・無効をライト版の状態に合わせます。
		/// </summary>
		private void SetTargetGroupEnable()
		{
			// Only the seven panels checked here receive the state; others, such as
			// BarcodeProperty and TableProperty, are left as they are.
			if (this._current == this._textProperty && this._textProperty != null) this._textProperty.TargetGroupEnable(this._liteState);
			else if (this._current == this._figureProperty && this._figureProperty != null) this._figureProperty.TargetGroupEnable(this._liteState);
			else if (this._current == this._numberFrameProperty && this._numberFrameProperty != null) this._numberFrameProperty.TargetGroupEnable(this._liteState);
			else if (this._current == this._dateProperty && this._dateProperty != null) this._dateProperty.TargetGroupEnable(this._liteState);
			else if (this._current == this._barcodePropertyCFT && this._barcodePropertyCFT != null) this._barcodePropertyCFT.TargetGroupEnable(this._liteState);
			else if (this._current == this._barcodeAdProperty && this._barcodeAdProperty != null) this._barcodeAdProperty.TargetGroupEnable(this._liteState);
			else if (this._current == this._typeAlignProperty && this._typeAlignProperty != null) this._typeAlignProperty.TargetGroupEnable(this._liteState);
		}

		// 各プロパティ画面は最初に必要になったときに作る
		private TextProperty TextProperty
		{
			// This and the following getters create their panel on first access and return the
			// same instance afterwards.
			get { return this._textProperty ?? (this._textProperty = new TextProperty()); }
		}

		private FigureProperty FigureProperty
		{
			get { return this._figureProperty ?? (this._figureProperty = new FigureProperty()); }
		}

		private TableProperty TableProperty
		{
			get { return this._tableProperty ?? (this._tableProperty = new TableProperty()); }
		}

		private NumberFrameProperty NumberFrameProperty
		{
			get { return this._numberFrameProperty ?? (this._numberFrameProperty = new NumberFrameProperty()); }
		}

		private DateProperty DateProperty
		{
			get { return this._dateProperty ?? (this._dateProperty = new DateProperty()); }
		}

		private BarcodeProperty BarcodeProperty
		{
			get { return this._barcodeProperty ?? (this._barcodeProperty = new BarcodeProperty()); }
		}

		private BarcodePropertyCFT BarcodePropertyCFT
		{
			get { return this._barcodePropertyCFT ?? (this._barcodePropertyCFT = new BarcodePropertyCFT()); }
		}

		private BarcodeAdProperty BarcodeAdProperty
		{
			get { return this._barcodeAdProperty ?? (this._barcodeAdProperty = new BarcodeAdProperty()); }
		}

		private TypeAlignProperty TypeAlignProperty
		{
			get { return this._typeAlignProperty ?? (this._typeAlignProperty = new TypeAlignProperty()); }
		}

		/// <summary>
		/// 表示していないプロパティ画面も破棄します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Panels not currently shown are not in Controls, so base.Dispose would not reach them
			// and they are disposed here.
			if (disposing)
			{
				Control[] properties = new Control[] {
					this._textProperty, this._figureProperty, this._tableProperty, this._numberFrameProperty,
					this._dateProperty, this._barcodeProperty, this._barcodePropertyCFT, this._barcodeAdProperty,
					this._typeAlignProperty, this._backGroundProperty, this._pluralSelectProperty,
					this._paperProperty, this._limitUserProperty };
				foreach (Control property in properties)
				{
					// The current panel is skipped because it is a child control, which
					// base.Dispose disposes along with the others.
					if (property != null && property != this._current)
					{
						property.Dispose();
					}
				}
			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
