/*
 * Extends the print preview dialog with record navigation for two preview sources and a
 * one-side/two-side card toggle. A design preview steps through single records or whole sheets. A
 * print-dialog preview steps through ranges of pages. The constructor makes sure a ToolStrip sits
 * at Controls[1] and inserts the custom items at one fixed position; OnLoad then swaps the print
 * button, whose new separator moves every item into the positions the index constants name. Next,
 * Back, Enter in the text box and Print update NowStartIndex, shared AppShareCommand fields or
 * PreviewEnd, then close the dialog with Retry, Ignore or a print request. The text box handlers
 * stay idle until Shown clears initializeing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using EvvoDex.Template.Common;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Printing;

namespace EvvoDex.Template
{
	// --------------------------
	// 印刷プレビューダイアログEX定義部
	// --------------------------
	public class PrintPreviewDialogEX : PrintPreviewDialog {
		// ●表示定義
		// 追加ボタンのインデックス定義
		private const int insertPosition               = 9;
		/// <summary>
		/// These positions hold only after ReplacePrintButton has inserted its separator at 1.
		/// AddCustomCtrl inserts everything at position 9, so later inserts land left of earlier
		/// ones. Its calls leave combo 9, back 11, fore 13, text 15 and close 17, and the separator
		/// at 1 shifts these to 10, 12, 14, 16 and 18. Positions 3 to 9 are the five layout buttons
		/// with a separator on each side.
		/// </summary>
		private const int printButtonIndex             = 0;
		private const int afterPrintSepa               = 1;
		private const int magnificationButtonIndex     = 2;
		private const int afterMaguniSepa              = 3;
		private const int partition1ButtonIndex        = 4;
		private const int partition2ButtonIndex        = 5;
		private const int partition3ButtonIndex        = 6;
		private const int partition4ButtonIndex        = 7;
		private const int partition6ButtonIndex        = 8;
		private const int afterPartitionSepa           = 9;
		private const int formSelectComoboIndex        =10;
		private const int afterSelectComboSepa         =11;
		private const int backArrowButtonIndex         =12;
		private const int afterBackArrowIndex          =13;
		private const int foreArrowButtonIndex         =14;
		private const int afterForeArrowIndex          =15;
		private const int textIndex                    =16;
		private const int afterTextSepa                =17;
		private const int closeButtonIndex             =18;

		
		/// <summary>
		/// Applied in the constructor after InitializeComponent, so they replace the designer's 512
		/// by 303 client size.
		/// </summary>
		private const int formWidth   =800;
		private const int formHeight  =600;

		// ツールバー配置数
		private const int mainToolMenuItem =  1;

		// スピン表示インデックス定義
		private const int spinTextIndex = 2;

		// その他文字列定義
		private const string title						   = "印刷プレビュー";
		private const string backButtonText                = "<";
		private const string foreButtonText                = ">";
		private const string jumpButtonText                = "ジャンプ";
		private const string backButtonToolTip             = "前のページをプレビューします。";
		private const string foreButtonToolTip             = "次のページをプレビューします。";
		private const string jumpButtonToolTip             = "指定レコードをプレビューします";
		
		// 印刷時のボタンイメージ追加
		private const string backButtonTextPrint           = "<< -100";
		/// <summary>
		/// AddBackPageButton uses these texts for every source other than DesignPreview, while
		/// AddNextPageButton uses them only for PrintDlg.
		/// </summary>
		private const string foreButtonTextPrint           = "+100 >>";
		private const string backButtonToolTipPrint        = "前の100件をプレビューします。";
		private const string foreButtonToolTipPrint        = "次の100件をプレビューします。";
		
		/// <summary>
		/// Used as the tooltips of the repurposed layout buttons, and the duplex text is also the
		/// single combo entry in two-sided mode.
		/// </summary>
		private const string surfaceToolTipText            = "片面";
		private const string duplicateToolTipText          = "両面";

		// --------------------------
		// メンバー変数	
		// --------------------------
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Created here because the constructor subscribes its events before AddCustomCtrl inserts
		/// it. Its text is either a 1-based position or a "start - end" range, which GetNumber
		/// parses back.
		/// </summary>
		private System.Windows.Forms.ToolStripTextBox pageValueText = new System.Windows.Forms.ToolStripTextBox();
		/// <summary>
		/// Replaced by a new instance in AddSelectFormCombo, which also attaches the selection
		/// handler to that new instance.
		/// </summary>
		private System.Windows.Forms.ToolStripComboBox formSelectCombo = new System.Windows.Forms.ToolStripComboBox();

		/// <summary>
		/// Both are replaced by AddBackPageButton and AddNextPageButton; the enabling methods write
		/// these fields directly instead of looking the items up by position.
		/// </summary>
		private System.Windows.Forms.ToolStripButton backButton = new System.Windows.Forms.ToolStripButton();
		private System.Windows.Forms.ToolStripButton foreButton = new System.Windows.Forms.ToolStripButton();

		private MainForm mainForm = null;
		private PrintManager pManager = null;

		private PageCollection pageCollection = null;

		/// <summary>
		/// True until Shown fires, so the text box handlers ignore the writes made while the strip
		/// is built and first filled.
		/// </summary>
		private bool initializeing = true;
		
		/// <summary>
		/// Assigned only by DoublePreviewControl and null before that; SetPaperLayout clicks them
		/// inside a try.
		/// </summary>
		private ToolStripButton oneFormButton = null;
		private ToolStripButton twoFormButton = null;

		/// <summary>
		/// The strip item second from the end, looked up by SetPaperLayout or by the combo handler
		/// when still null; on the strip from ReplaceToolBar that is the hosted page counter.
		/// </summary>
		private ToolStripItem spinText = null;

		/// <summary>
		/// Zero-based index of the record shown; -1 until the Material setter or RangeViewText sets
		/// it.
		/// </summary>
		private int nowStartIndex = -1;
		private PreviewEnd previewEnd;

		/// <summary>
		/// A position within Material.RecordIndex, not a record index. NextPreview and BackPreview
		/// step it and read the record index stored at that position.
		/// </summary>
		private int limitUserRecord = 0;
		/// <summary>
		/// Written through End, whose setter also disables the forward item; BackPreview clears the
		/// field directly, bypassing that setter.
		/// </summary>
		private bool end = false;
		private int endIndex = 0;
		private bool pageSpinVisible = true;
		private bool arrowButtonAdd;
		private bool firstView;

		//印刷情報・プレビュー対象の情報保持
		private PrintMaterial material;
		
		// プレビュー総数
		private int previewTotal = 0;

		// ジャンプ先レコードの位置関係
		private enum JumpRecPosition {
			/// <summary>
			/// Direction of a jump compared with NowStartIndex; Stay makes LimitUserGetNextIndex
			/// return false.
			/// </summary>
			Up,
			Down,
			Stay
		}


		// --------------------------
		// コンストラクタ	
		// --------------------------
		public PrintPreviewDialogEX(PrintManager _pManager,PageCollection _pageCollection,MainForm _mainForm,PrintMaterial _material) {
			// Order matters here. Material must be set before AddCustomCtrl, whose insert methods
			// read Material.From to pick texts, tooltips and read-only state. The strip must also
			// sit at Controls[1] before anything indexes it.
			InitializeComponent();
			// Mono's dialog has a ToolBar at Controls[0]; this class works on the ToolStrip at Controls[1].
			if (!(this.Controls[1] is ToolStrip)) {
				ReplaceToolBar();
			}
			// Attached now, but each handler checks initializeing, so none of them acts until
			// Shown.
			pageValueText.TextChanged   += new EventHandler(tstext_TextChanged);
			pageValueText.LostFocus     += new EventHandler(tstext_LostFocus);
			pageValueText.KeyDown       += new KeyEventHandler(tstext_KeyDown);
			Width          = formWidth;
			Height         = formHeight;
			Text           = title;
			pManager       = _pManager;
			pageCollection = _pageCollection;
			mainForm       = _mainForm;
			// Set through the property so NowStartIndex is reset for this preview source.
			Material       = _material;
			StartPosition  = FormStartPosition.CenterScreen;
			UtilityResource.SetIcon(this);
			AddCustomCtrl();
			// The first range fill and button enabling wait for Shown, after OnLoad has rearranged
			// the strip.
			this.Shown += new EventHandler(PrintPreviewDialogEX_Shown);
			
			// ２００９／０２／３：テキストボックスの編集を半角のみにする
			this.Controls[1].ImeMode = ImeMode.Alpha;
		}

		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(512, 303);
			this.Name = "PrintPreviewDialogEX";
			this.ShowIcon = false;
			this.Text = "PrintPreviewDialogEX";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Builds the toolbar of .NET's PrintPreviewDialog (print, zoom, separator, 1/2/3/4/6 pages,
		/// separator, close, page counter, page label) in place of Mono's ToolBar, so that the
		/// index constants above hold.
		/// </summary>
		private void ReplaceToolBar() {
			// The preview control is saved before Clear removes every control, then added back
			// first. It becomes Controls[0] and the new strip Controls[1], the position every
			// other method reads.
			PrintPreviewControl preview = this.PrintPreviewControl;
			this.Controls.Clear();
			preview.Dock = DockStyle.Fill;
			this.Controls.Add(preview);
			ToolStrip tstrip = new ToolStrip();
			tstrip.GripStyle = ToolStripGripStyle.Hidden;
			Bitmap printImage = new Bitmap(16, 16);
			using (Graphics g = Graphics.FromImage(printImage)) {
				g.FillRectangle(Brushes.White, 4, 1, 8, 6);
				g.DrawRectangle(Pens.Black, 4, 1, 8, 6);
				g.FillRectangle(Brushes.Gray, 1, 7, 14, 6);
				g.DrawRectangle(Pens.Black, 1, 7, 14, 6);
			}
			// Prints directly. OnLoad's ReplacePrintButton later copies this image and tooltip
			// onto a button that closes the dialog instead.
			ToolStripButton print = new ToolStripButton(null, printImage, delegate { if (Document != null) Document.Print(); });
			print.ToolTipText = "印刷";
			ToolStripSplitButton zoom = new ToolStripSplitButton("拡大");
			zoom.ToolTipText = "拡大";
			zoom.ButtonClick += delegate { preview.AutoZoom = true; };
			zoom.DropDownItems.Add("自動", null, delegate { preview.AutoZoom = true; });
			foreach (int ratio in new int[] { 500, 200, 150, 100, 75, 50, 25, 10 }) {
				// value is declared inside the loop, so each menu item's delegate captures its own
				// ratio; 150 gives a zoom of 1.5.
				double value = ratio / 100.0;
				zoom.DropDownItems.Add(ratio + "%", null, delegate { preview.Zoom = value; });
			}
			tstrip.Items.Add(print);
			tstrip.Items.Add(zoom);
			tstrip.Items.Add(new ToolStripSeparator());
			foreach (int pages in new int[] { 1, 2, 3, 4, 6 }) {
				// Two rows from four pages up, and columns are pages divided by rows. 1, 2 and 3
				// pages give one row of 1, 2 or 3; 4 gives 2 by 2; 6 gives 2 by 3.
				int rows = pages >= 4 ? 2 : 1;
				int columns = pages / rows;
				// Numbers only, as narrow as .NET's layout icons, so the page counter stays on the strip.
				ToolStripButton layout = new ToolStripButton(pages.ToString(), null, delegate { preview.Rows = rows; preview.Columns = columns; });
				layout.ToolTipText = pages + "ページ";
				tstrip.Items.Add(layout);
			}
			tstrip.Items.Add(new ToolStripSeparator());
			tstrip.Items.Add(new ToolStripButton("閉じる", null, delegate { Close(); }));
			// The counter shows StartPage plus one, and the two handlers keep it and the preview
			// in step. StartPageChanged clamps to the 1000 maximum, since a NumericUpDown throws
			// when its Value is set above Maximum.
			NumericUpDown counter = new NumericUpDown();
			counter.Minimum = 1;
			counter.Maximum = 1000;
			counter.Width = 50;
			counter.MinimumSize = counter.Size;
			counter.ValueChanged += delegate { preview.StartPage = (int)counter.Value - 1; };
			preview.StartPageChanged += delegate { counter.Value = Math.Min(counter.Maximum, preview.StartPage + 1); };
			ToolStripControlHost counterHost = new ToolStripControlHost(counter);
			// Right-aligned items still come last in Items, so the counter host and label are the
			// last two entries that SpinVisile and spinText rely on.
			counterHost.Alignment = ToolStripItemAlignment.Right;
			ToolStripLabel pageLabel = new ToolStripLabel("ページ");
			pageLabel.Alignment = ToolStripItemAlignment.Right;
			tstrip.Items.Add(counterHost);
			tstrip.Items.Add(pageLabel);
			this.Controls.Add(tstrip);
		}

		#region "プロパティ"
		/// <summary>
		/// The print button sets this to OpenPrint before closing, so the value is readable after
		/// the dialog returns.
		/// </summary>
		public PreviewEnd PreviewEnd {
			get {
				return previewEnd;
			}
			set {
				previewEnd = value;
			}
		}
		/// <summary>
		/// Setting true disables the item at foreArrowButtonIndex and refreshes the range text when
		/// the strip is long enough; setting false changes only the field.
		/// </summary>
		public bool End {
			get {
				return end;
			}
			set {
				end = value;
				if(end) {
					ToolStrip tstrip = this.Controls[1] as ToolStrip;
					if(tstrip.Items.Count  >= foreArrowButtonIndex) {
						tstrip.Items[foreArrowButtonIndex].Enabled = false;
						RangeViewText();
					}
				}
			}
		}
		/// <summary>
		/// Refreshes the text because the print-mode range end is computed from this value.
		/// </summary>
		public int EndIndex {
			get {
				return endIndex;
			}
			set {
				endIndex = value;
				RangeViewText();
			}
		}
		public int NowStartIndex {
			get {
				return nowStartIndex;
			}
			set {
				nowStartIndex = value;
			}
		}
		public bool PageSpinVisible {
			get {
				return pageSpinVisible;
			}
			set {
				pageSpinVisible = value;
			}
		}
		public bool ArrowButtonAdd {
			get {
				return arrowButtonAdd;
			}
			set {
				arrowButtonAdd = value;
			}
		}
		public bool FirstView {
			get {
				return firstView;
			}
			set {
				firstView = value;
			}
		}
		/// <summary>
		/// Design previews start at record 0. Print-dialog previews start at -1, which
		/// RangeViewText later turns into 0. Other sources leave NowStartIndex unchanged.
		/// </summary>
		public PrintMaterial Material {
			get {
				return material;
			}
			set {
				material = value;
				if(material.From == PreviewFrom.DesignPreview) {
					NowStartIndex = 0;
				} else if( material.From == PreviewFrom.PrintDlg) {
					NowStartIndex = -1;
				}
			}
		}
		// プレビュー総数
		public int PreviewTotal {
			// RangeViewText starts the print-mode range at this value plus one.
			get {
				return previewTotal;
			}
			set {
				previewTotal = value;
			}
		}
		#endregion

		/// <summary>
		/// Runs after OnLoad. The first text write happens while initializeing is still true, so it
		/// triggers no navigation; only then are the handlers released.
		/// </summary>
		private void PrintPreviewDialogEX_Shown(object sender,EventArgs e) {
			RangeViewText();
			PreviewButtonEnable();
			initializeing = false;
			SetMyFocus();
		}

		// ２００９／０２／４:テキストボックスにフォーカスを置く
		private void SetMyFocus() {
			ToolStrip tstrip = this.Controls[1] as ToolStrip;
			tstrip.Focus();
		}

		/// <summary>
		/// Restores the one-side/two-side state from the shared cardSelect by clicking the matching
		/// button, which reruns its handler and rebuilds the combo. For one-sided cards the combo
		/// selection is set first, so oneFormButton_Click reads it back into cardSelect. Any
		/// exception is swallowed.
		/// </summary>
		private void SetPaperLayout() {
			try {
				ToolStrip tstrip = this.Controls[1] as ToolStrip;
				spinText = tstrip.Items[tstrip.Items.Count - 2];
				if(AppShareCommand.cardSelect == CARD_FORM_SELECT.DUPLEX) {
					twoFormButton.PerformClick();
				} else {
					if(AppShareCommand.cardSelect == CARD_FORM_SELECT.SURFACE) {
						formSelectCombo.SelectedIndex = 0;
					}
					if(AppShareCommand.cardSelect == CARD_FORM_SELECT.BACK) {
						formSelectCombo.SelectedIndex = 1;
					}
					oneFormButton.PerformClick();
				}
			} catch {}
		}
		// --------------------------
		// ツールバー関連テキストボックスのイベント	
		// --------------------------
		void tstext_KeyDown(object sender, KeyEventArgs e) {
			if(e.KeyCode == Keys.Return) {
				// Enter is the only way to act on a typed number; leaving the box restores the
				// shown position in design mode.
				JumpPreview();
			}
		}

		// --テキストボックスフォーカスが外れたとき--
		void tstext_LostFocus(object sender, EventArgs e) {
			if(initializeing) {
				return;
			}
			// Leaving without Enter puts back the current position, discarding the typed number;
			// print-dialog previews keep the text.
			if(Material.From == PreviewFrom.DesignPreview) {
				// 固定の印刷レイアウトボタンのページ番号で不整合が生じていたのを修正
				// Material.Modeで判断するように変更
				if((Material.Mode & AppMode.MultiPaper) > 0) {
					// 固定紙選択時の表示値の変更
					pageValueText.Text = (AppShareCommand.fixedPaperIndex + 1).ToString();
				} else {
					pageValueText.Text = (NowStartIndex + 1).ToString();
				}
			}

		}

		// --テキストボックスの値を変更時--
		void tstext_TextChanged(object sender, EventArgs e) {
			if(initializeing) {
				return;
			}
			if(pageValueText.Text == string.Empty) {
				return;
			}
			if(Material.From == PreviewFrom.PrintDlg) {
				return;
			}
			// A non-numeric entry is replaced by the current position. That write raises
			// TextChanged again, which now parses and stops. A valid number is only checked here,
			// not acted on.
			int retVal = 0;
			bool result = int.TryParse (pageValueText.Text , out retVal);
			if(!result) {
				// 固定の印刷レイアウトボタンのページ番号で不整合が生じていたのを修正
				// Material.Modeで判断するように変更
				if((Material.Mode & AppMode.MultiPaper) > 0) {
					// 固定紙選択時の表示値の変更
					pageValueText.Text = (AppShareCommand.fixedPaperIndex + 1).ToString();
				} else {
					pageValueText.Text = (NowStartIndex + 1).ToString();
				}
			}
		}
		/// <summary>
		/// Turns the first two layout buttons into one-side and two-side toggles and hides the 3, 4
		/// and 6 buttons. Click is added alongside any handler a button already has.
		/// </summary>
		private void DoublePreviewControl() {
			ToolStrip tstrip = this.Controls[1] as ToolStrip;
			for(int i = partition1ButtonIndex;i <= partition6ButtonIndex;i++) {
				if(i == partition1ButtonIndex) {
					oneFormButton = tstrip.Items[i] as ToolStripButton;
					oneFormButton.Click += new EventHandler(oneFormButton_Click);
					oneFormButton.ToolTipText = surfaceToolTipText;
				} else if (i == partition2ButtonIndex) {
					twoFormButton = tstrip.Items[i] as ToolStripButton;
					twoFormButton.Click += new EventHandler(twoFormButton_Click);
					twoFormButton.ToolTipText = duplicateToolTipText;
				} else {
					tstrip.Items [i].Visible = false;
				}
			}
		}
		/// <summary>
		/// Two-sided mode pins the combo to its single entry and disables it.
		/// </summary>
		private void twoFormButton_Click(object sender,EventArgs e) {
			AppShareCommand.cardSelect = CARD_FORM_SELECT.DUPLEX;
			formSelectCombo.Enabled = false;
			ComboItemRefresh();
			SetMyFocus();
		}
		private void oneFormButton_Click(object sender,EventArgs e) {
			try {
				// The combo position is parsed as a numeric enum value, so position 0 maps to the
				// member whose value is 0; if parsing throws, SURFACE is used.
				AppShareCommand.cardSelect = (CARD_FORM_SELECT)Enum.Parse(typeof(CARD_FORM_SELECT),formSelectCombo.SelectedIndex.ToString());
			} catch {
				AppShareCommand.cardSelect = CARD_FORM_SELECT.SURFACE;
			}
			formSelectCombo.Enabled = true;
			ComboItemRefresh();
			SetMyFocus();
		}
		private void ComboItemRefresh() {
			if(AppShareCommand.cardSelect == CARD_FORM_SELECT.DUPLEX) {
				formSelectCombo.Items.Clear();
				formSelectCombo.Items.AddRange(new string[]{duplicateToolTipText});
				// The selection handler is detached while the single duplex entry is selected;
				// otherwise it would see index 0 and overwrite DUPLEX with SURFACE or BACK.
				formSelectCombo.SelectedIndexChanged -= new EventHandler(tscb_SelectedIndexChanged);
				formSelectCombo.SelectedIndex = 0;
				formSelectCombo.SelectedIndexChanged += new EventHandler(tscb_SelectedIndexChanged);
			} else {
				formSelectCombo.Items.Clear();
				formSelectCombo.Items.AddRange(new string[]{"おもて","うら"});
				// Uses the enum value as the list position, so it relies on SURFACE and BACK
				// matching positions 0 and 1. The handler still fires here and rewrites cardSelect
				// and spinText from that position.
				formSelectCombo.SelectedIndex = (int)AppShareCommand.cardSelect;
			}
		}
		// ---------------------------
		// ツールバー関連独自項目を追加	
		// ---------------------------

		// --独自項目を全て表示を行う--
		private void AddCustomCtrl() {
			// Every call inserts at the same position, so the items end up in reverse call order:
			// combo, back, forward and range text, each followed by a separator.
			AddPageRangeViewText();
			AddNextPageButton();
			AddBackPageButton();
			AddSelectFormCombo();
		}
		// --独自項目の表示を設定を行う--
		private void CustomCtrlViewSetting() {
			FormSelectComoboVisible();
			PartitionButtonVisible();

			// range decides whether the page counter and its label show. It is never set for
			// design previews; otherwise it needs more than one record or target page. Multi-paper
			// mode also needs more records than GetLabelCount reports, and when they all fit
			// ArrowButtonAdd is cleared, hiding the navigation items too.
			bool range = false;
			if (Material.From == PreviewFrom.DesignPreview) {
				range = false;
			} else {
				if (Material.DbRecordMax > 1 || Material.TargetPages.Count > 1) {
					// 複数台紙がデータ件数以下にならなければ矢印を隠す
					if((Material.Mode & AppMode.MultiPaper) > 0) {
						int pageMax = mainForm.GetLabelCount();
						if(Material.DbRecordMax > pageMax) {
							range = true;
						} else {
							range = false;
							ArrowButtonAdd = range;
						}
					} else {
						range = true;
					}
				}
			}
			SpinVisile(range);
			// Shows or hides positions 12 to 17: back, forward, the range text and their
			// separators.
			RangeControlVisible(ArrowButtonAdd);
		}

		private void FormSelectComoboVisible() {
			ToolStrip tstrip = this.Controls[1] as ToolStrip;

			// The side combo appears only for CARD_SE design previews with several target pages,
			// and stays disabled unless the material is duplex.
			if(Program.pType == PRODUCT_TYPE.CARD_SE && Material.From == PreviewFrom.DesignPreview && Material.TargetPages.Count > 1) {
				tstrip.Items[formSelectComoboIndex].Visible = true;
				if(Material.CardSelect != CARD_FORM_SELECT.DUPLEX) {
					tstrip.Items[formSelectComoboIndex].Enabled = false;
				}
			} else {
				tstrip.Items[formSelectComoboIndex].Visible = false;
			}

		}
		private void PartitionButtonVisible() {
			if (Program.pType == PRODUCT_TYPE.CARD_SE && Material.From == PreviewFrom.DesignPreview && Material.TargetPages.Count > 1) {
				DoublePreviewControl();
			} else {
				// Other design previews hide the layout buttons and the separators around them;
				// print-dialog previews keep them.
				if(Material.From == PreviewFrom.DesignPreview) {
					NormalCtrlButtonVisble(false);
				}
			}
		}
		private void RangeControlVisible(bool visible) {
			ToolStrip tstrip = this.Controls[1] as ToolStrip;

			for(int i = backArrowButtonIndex;i <= afterTextSepa;i++) {
				tstrip.Items[i].Visible = visible;
			}
		}
		/// <summary>
		/// ReplacePrintButton must run before the index-based calls, since its separator moves
		/// items into the constant positions. In print-dialog mode it runs only while FirstView is
		/// set, and it clears FirstView itself. SetPaperLayout follows CustomCtrlViewSetting, which
		/// wires the side buttons it clicks.
		/// </summary>
		protected override void OnLoad (EventArgs e) {
			if ((Material.Mode & AppMode.AuthorityLimit) > 0 && Material.From == PreviewFrom.DesignPreview) {
				GetLimitUserRecord();
			}

			if(Material.From == PreviewFrom.PrintDlg) {
				if(FirstView) {
					ReplacePrintButton();
				}
			} else {
				//印刷ボタンがアイコンで差し替えること
				ReplacePrintButton();
			}

			CustomCtrlViewSetting();
			PreviewButtonEnable();
			if (Program.pType == PRODUCT_TYPE.CARD_SE && Material.CardSelect == CARD_FORM_SELECT.DUPLEX && Material.From == PreviewFrom.DesignPreview) {
				SetPaperLayout();
			}
			base.OnLoad (e);
		}
		//jumper：ユーザーIDと印刷範囲を限定する
		private void GetLimitUserRecord() {
			// Finds where the shared current record sits in RecordIndex; if it is absent,
			// limitUserRecord keeps its previous value.
			if(Material.RecordIndex != null && Material.RecordIndex.Count > 0) {
				int idx = Material.RecordIndex.IndexOf(AppShareCommand.currentPreviewIndex);
				if(idx != -1) {
					limitUserRecord = idx;
				}
			}
		}
		//追加コンボボックスを追加
		private void AddSelectFormCombo() {
			ToolStrip tstrip = this.Controls[1] as ToolStrip;
			ToolStripSeparator tss = new ToolStripSeparator();
			formSelectCombo = new ToolStripComboBox();
			formSelectCombo.Items.AddRange(new string[]{"おもて","うら"});
			formSelectCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			// The separator goes in first and the combo at the same position, which leaves the
			// combo to the separator's left.
			tstrip.Items.Insert(insertPosition ,tss);
			tstrip.Items.Insert(insertPosition,formSelectCombo);
			// Select the first entry before attaching the handler. The handler writes spinText,
			// and looks it up itself when SetPaperLayout has not run.
			formSelectCombo.SelectedIndex = 0;
			formSelectCombo.SelectedIndexChanged += new EventHandler(tscb_SelectedIndexChanged);
		}

		/// <summary>
		/// Maps position 0 to front and 1 to back, swapped when FormReverse is set, and writes 1 or
		/// 2 into spinText. Any other position changes nothing.
		/// </summary>
		private void tscb_SelectedIndexChanged(object sender, EventArgs e) {
			if (spinText == null) {
				ToolStrip tstrip = this.Controls[1] as ToolStrip;
				spinText = tstrip.Items[tstrip.Items.Count - 2];
			}
			if (Material.FormReverse) {
				if (formSelectCombo.SelectedIndex == 0) {
					AppShareCommand.cardSelect = CARD_FORM_SELECT.BACK;
					spinText.Text = "2";
				} else if (formSelectCombo.SelectedIndex == 1) {
					AppShareCommand.cardSelect = CARD_FORM_SELECT.SURFACE;
					spinText.Text = "1";
				}
			} else {
				if (formSelectCombo.SelectedIndex == 0) {
					AppShareCommand.cardSelect = CARD_FORM_SELECT.SURFACE;
					spinText.Text = "1";
				} else if (formSelectCombo.SelectedIndex == 1) {
					AppShareCommand.cardSelect = CARD_FORM_SELECT.BACK;
					spinText.Text = "2";
				}
			}
		}
		private void NormalCtrlButtonVisble(bool visible) {
			ToolStrip tstrip = this.Controls[1] as ToolStrip;
			// Positions 3 to 9: the separator after zoom, the five layout buttons and the
			// separator after them.
			for(int i = afterMaguniSepa;i <= afterPartitionSepa ;i++) {
				tstrip.Items[i].Visible = visible;
			}
		}
		// --------------------------
		// プレビューボタンの活性・非活性
		// --------------------------
		internal void PreviewButtonEnable() {
			ToolStrip tstrip = this.Controls[1] as ToolStrip;
			int count = tstrip.Items.Count;

			// Restricted users step through RecordIndex, so their buttons follow the ends of that
			// list; all others follow the displayed numbers.
			if ((Material.Mode & AppMode.AuthorityLimit) > 0) {
				LimitUserButtonEnable();
			} else {
				NormalUserButtonEnable();
			}
		}
		private void NormalUserButtonEnable() {
			BackButtonEnable();
			ForeButtonEnable();
		}
		private void BackButtonEnable() {
			// An unparsable first part makes GetNumber return 0, which leaves back enabled.
			if (!Material.FormEnd && GetNumber(NumberFrom.First) == 1) {
				backButton.Enabled = false;

			} else {
				backButton.Enabled = true;
			}
		}
		private void ForeButtonEnable() {
			if (end) {
				foreButton.Enabled = false;
			} else {
				if (!Material.BackPreview) {				// 戻りプレビューかどうか
					// In design mode GetNumber reads the 1-based position; in print mode it reads
					// the range end. In single-record mode with DbRecordMax 9, record 9 shows 10,
					// and 10 > 9 disables forward.
					int Current = GetNumber(NumberFrom.End);
					if(Material.From == PreviewFrom.DesignPreview) {
						if((Material.Mode & AppMode.MultiPaper) > 0) {
							// With 4 records per sheet, one target page and DbRecordMax 9, sheet 2
							// gives 8 and stays enabled, while sheet 3 gives 12 > 9 and disables
							// forward.
							foreButton.Enabled		= (Material.RecordIndex.Count * Material.TargetPages.Count * Current > Material.DbRecordMax)? false : true;
						} else {
							foreButton.Enabled		= (Current > Material.DbRecordMax)? false : true;
						}
					} else {
						// Print mode disables forward only when the range end equals records times
						// target pages exactly.
						if(Material.RecordIndex.Count * Material.TargetPages.Count == Current) {
							foreButton.Enabled = false;
						} else {
							foreButton.Enabled = true;
						}
					}
				} else {
					foreButton.Enabled = true;
				}
			}
		}
		private void LimitUserButtonEnable() {
			// The last entry is tested first, so with a single entry forward is off and back on.
			if (NowStartIndex == Material.RecordIndex[Material.RecordIndex.Count - 1]) {
				backButton.Enabled = true;
				foreButton.Enabled = false;
			} else if (NowStartIndex == Material.RecordIndex[0]) {
				backButton.Enabled = false;
				foreButton.Enabled = true;
			} else {
				backButton.Enabled = true;
				foreButton.Enabled = true;
			}
		}
		// ----------------------
		// ツールバーアイコンを追加
		// ----------------------

		// --項目範囲表示--
		private void AddPageRangeViewText() {
			ToolStripSeparator tss = new ToolStripSeparator();
			ToolStrip tstrip = this.Controls[1] as ToolStrip;
			// Design previews let the user type a position; print-dialog previews show a
			// read-only, disabled range.
			if (Material.From == PreviewFrom.DesignPreview) {
				pageValueText.ReadOnly = false;
				pageValueText.Enabled = true;
			} else if (Material.From == PreviewFrom.PrintDlg) {
				pageValueText.ReadOnly = true;
				pageValueText.Enabled = false;
			}
			pageValueText.AutoSize = true;
			// Mono sizes an auto-sized tool strip text box to its text (none yet); .NET keeps its width.
			pageValueText.TextBox.MinimumSize = new Size(pageValueText.Width, 0);
			pageValueText.BackColor = Color.White;
			tstrip.Items.Insert(insertPosition,tss);
			tstrip.Items.Insert(insertPosition,pageValueText);
		}
		internal void RangeViewText() {
			string rangeString = string.Empty;

			// In print mode the text is a range starting at PreviewTotal plus one. Before the end,
			// the upper bound is previewTotalCount, or previewNext when that count is 0, or
			// PreviewTotal plus previewNext when the count has fallen behind. PreviewTotal 100,
			// count 50 and previewNext 100 give "101 - 200".
			if (Material.From == PreviewFrom.PrintDlg) {
				if(nowStartIndex <= -1) {
					nowStartIndex = 0;
				}
				if(nowStartIndex == 1) {
					nowStartIndex = 0;
				}

				int endCount;
				int count;
				if(!end) {
					endCount = pManager.previewTotalCount;
					if(endCount == 0) {
						endCount += pManager.previewNext;
					}
					else if (endCount < PreviewTotal + 1) {
						endCount = PreviewTotal + pManager.previewNext;
					}

					int start = PreviewTotal + 1;
					rangeString = start.ToString() + " - " + endCount.ToString();
				} else {
					// At the end the upper bound is (EndIndex + 1) times the target pages. For
					// per-record order EndIndex is first divided by the page count: EndIndex 7
					// with two pages gives 3, so the bound is 8.
					count = EndIndex;
					if (Material.From == PreviewFrom.PrintDlg && Material.PrintTurn == Documents.Document.PRINT_TURN_TYPE.PER_RECORD) {
						count = count / Material.TargetPages.Count;
					}

					int start = PreviewTotal + 1;
					rangeString = start.ToString() + " - " + ((count + 1) * Material.TargetPages.Count).ToString();
				}
			} else if (Material.From == PreviewFrom.DesignPreview) {
				// 固定用紙指定の場合はインクリメンタルを行わないにする
				if((Material.Mode & AppMode.MultiPaper) > 0) {
					// 固定紙選択時の表示値の変更
					rangeString = (AppShareCommand.fixedPaperIndex + 1).ToString();
				} else {
					rangeString = (NowStartIndex + 1).ToString();
				}
			}

			// Only a visible box is written and any failure is swallowed; the write raises
			// TextChanged, which does nothing during initialization or in print mode.
			try {
				if (pageValueText.Visible) {
					pageValueText.Text = rangeString;
				}
			} catch {
			}
		}
		private void SpinVisile(bool PageSpinVisible) {
			ToolStrip trip = this.Controls[1] as ToolStrip;
			// The last two strip items; on the strip built by ReplaceToolBar, these are the page
			// counter host and its label.
			trip.Items[trip.Items.Count - 1].Visible = PageSpinVisible;
			trip.Items[trip.Items.Count - 2].Visible = PageSpinVisible;
			trip.Items[trip.Items.Count - 2].Font = new Font(trip.Items[trip.Items.Count - 2].Font.FontFamily,11);
		}

		// --印刷ボタンの差し替え--
		private void ReplacePrintButton() {
			ToolStrip tstrip = this.Controls[1] as ToolStrip;
			ToolStripButton tButton = new ToolStripButton();
			ToolStripSeparator tsSepa = new ToolStripSeparator();

			// The new button copies the current print image and tooltip, but its click closes the
			// dialog through printerselectAndPrint instead of printing.
			tButton.Image = tstrip.Items[printButtonIndex].Image.Clone() as Image;
			tButton.ToolTipText = tstrip.Items[printButtonIndex].ToolTipText;
			tButton.Click += new EventHandler(printerselectAndPrint);

			tstrip.Items.RemoveAt(printButtonIndex);
			tstrip.Items.Insert(printButtonIndex,tButton);
			// This separator shifts every later item right by one, into the positions the index
			// constants expect.
			tstrip.Items.Insert(afterPrintSepa,tsSepa);
			if(Material.From == PreviewFrom.PrintDlg) {
				tstrip.Items[printButtonIndex].Enabled = false;
			}
			FirstView = false;
		}

		// --次プレビューアイコンを追加--
		private void AddNextPageButton() {
			ToolStrip tstrip = this.Controls[1] as ToolStrip;

			foreButton          = new ToolStripButton();
			ToolStripSeparator tss = new ToolStripSeparator();

			if(Material.From == PreviewFrom.DesignPreview) {
				foreButton.ToolTipText = foreButtonToolTip;
				foreButton.Text= foreButtonText;
			} else if (Material.From == PreviewFrom.PrintDlg) {
				foreButton.ToolTipText = foreButtonToolTipPrint;
				foreButton.Text= foreButtonTextPrint;
			}
			// NextPreview serves both modes; in print mode it changes no index and only closes
			// with Retry.
			foreButton.Click += new EventHandler(NextPreview);
			tstrip.Items.Insert(insertPosition,tss);
			tstrip.Items.Insert(insertPosition,foreButton);
		}

		// --戻るプレビューアイコンを追加--
		private void AddBackPageButton() {
			ToolStrip tstrip = this.Controls[1] as ToolStrip;

			backButton          = new ToolStripButton();
			ToolStripSeparator tss = new ToolStripSeparator();

			if(Material.From == PreviewFrom.DesignPreview) {
				backButton.ToolTipText = backButtonToolTip;
				backButton.Text= backButtonText;
			} else {
				backButton.ToolTipText = backButtonToolTipPrint;
				backButton.Text= backButtonTextPrint;
			}
			backButton.Click += new EventHandler(BackPreview);
			tstrip.Items.Insert(insertPosition,tss);
			tstrip.Items.Insert(insertPosition,backButton);
		}

		// --プリンター設定と印刷開始差し替え機能--
		private void printerselectAndPrint(object sender, EventArgs e) {
			// Printing is requested, not started: PreviewEnd is set to OpenPrint and the dialog
			// closes; nothing happens without a document.
			if(Document == null) {
				return;
			}

			PreviewEnd = PreviewEnd.OpenPrint;
			this.Close();
		}

		// --ジャンプレコードプレビュー--
		private void JumpPreview() {
			int page = 0;
			try {
				page = int.Parse(pageValueText.Text);
			}catch {
				return;
			}
			// The box shows 1-based numbers; asking for the number already shown does nothing.
			page--;
			if (page == NowStartIndex) {
				return;
			}

			if ((Material.Mode & AppMode.AuthorityLimit) > 0) {
				//jumper：ユーザーID限定印刷実行
				bool keepGoingFlag = LimitUserGetNextIndex(page);
				if (!keepGoingFlag) {
					return;
				}
			} else {
				// In multi-paper mode the typed number is a sheet, not a record.
				if ((Material.Mode & AppMode.MultiPaper) > 0) {
					bool keepGoingFlag = FixPaperJump(page);
					if(!keepGoingFlag) {
						return;
					}
				} else {
					GetNextIndex(page);
				}
			}
			// Every successful jump publishes the new index, clears End when the index lies before
			// EndIndex, and closes with Retry like NextPreview.
			AppShareCommand.currentPreviewIndex = NowStartIndex ;

			if(NowStartIndex < EndIndex) {
				End = false;
			}
			DialogResult = DialogResult.Retry;
			this.Close();

		}
		/// <summary>
		/// Turns a 0-based sheet number into the sheet's first record, clamping past the last
		/// sheet. Records run from 0 to DbRecordMax, RecordIndex.Count per sheet. With 4 per sheet
		/// and DbRecordMax 9, sheet 1 starts at 4; sheet 5 asks for 24 &gt; 9, so count = 10 / 4 =
		/// 2 with remainder 2, giving record 8. With DbRecordMax 11 the remainder is 0, so 3 drops
		/// to 2. A null or empty list returns false.
		/// </summary>
		private bool FixPaperJump(int index) {
			if(index < 0) {
				index = 0;
			}
			if(Material.RecordIndex == null || Material.RecordIndex.Count == 0) {
				return false;
			}
			if ((index + 1) * Material.RecordIndex.Count > Material.DbRecordMax) {
				int count = (Material.DbRecordMax + 1) / Material.RecordIndex.Count;
				int remain = (Material.DbRecordMax + 1) % Material.RecordIndex.Count;
				if(remain == 0) {
					count--;
				}
				AppShareCommand.fixedPaperIndex = count;
				NowStartIndex = Material.RecordIndex.Count * count ;
			} else if((index + 1) * Material.RecordIndex.Count - 1 < 0) {
				NowStartIndex = 0;
				AppShareCommand.fixedPaperIndex = 0;
			} else {
				NowStartIndex = index * Material.RecordIndex.Count;
				AppShareCommand.fixedPaperIndex = index;
			}
			return true;
		}
		/// <summary>
		/// Clamps to the range 0 through the grid's row count minus 2: with 12 rows, 15 becomes 10
		/// and -3 becomes 0.
		/// </summary>
		private void GetNextIndex(int index) {
			if (index >=0 && index < pManager.FdWindow.dataGridView1.Rows.Count - 2) {
				NowStartIndex = index;
			} else if (index >= pManager.FdWindow.dataGridView1.Rows.Count - 2) {
				NowStartIndex = pManager.FdWindow.dataGridView1.Rows.Count - 2;
			} else if(index < 0) {
				NowStartIndex = 0;
			}
		}
		//jumper：ユーザー限定印刷インデックス取得
		private bool LimitUserGetNextIndex(int index) {
			JumpRecPosition jumpPosition = JumpRecPosition.Stay;
			try {
				if (NowStartIndex > index) jumpPosition = JumpRecPosition.Down;
				if (NowStartIndex < index) jumpPosition = JumpRecPosition.Up;
				if (jumpPosition == JumpRecPosition.Stay) return false;

				// Going up takes the first listed record not less than index, or the last listed
				// one when index is beyond it. This assumes RecordIndex is ascending.
				if (jumpPosition == JumpRecPosition.Up) {
					if (Material.RecordIndex[Material.RecordIndex.Count - 1] < index) NowStartIndex = Material.RecordIndex[Material.RecordIndex.Count - 1];
					for (int i = 0; i < Material.RecordIndex.Count; i++) {
						if (index <= Material.RecordIndex[i]) {
							NowStartIndex = Material.RecordIndex[i];
							break;
						}
					}

				} else if (jumpPosition == JumpRecPosition.Down) {
					if (index == Material.RecordIndex[0]) {
						NowStartIndex = Material.RecordIndex[0];
					} else if (index < Material.RecordIndex[0]) {
						NowStartIndex = Material.RecordIndex[0];
					}
					for (int i = Material.RecordIndex.Count - 1; i >= 0; i--) {
						if (index >= Material.RecordIndex[i]) {
							NowStartIndex = Material.RecordIndex[i];
							break;
						}
					}

				}
			}catch {
				return false;
			}
			return true;
		}


		// --次プレビューボタン--
		private void NextPreview(object sender ,EventArgs e) {
			// Only design previews move the index. Restricted users go to the next RecordIndex
			// entry, and single records stop at DbRecordMax. Multi-paper mode advances a sheet
			// when its first record is within DbRecordMax and otherwise sets End: with 4 per sheet
			// and DbRecordMax 9, start 4 moves to 8, while start 8 sets End.
			if (Material.From == PreviewFrom.DesignPreview) {
				if ((Material.Mode & AppMode.AuthorityLimit) > 0) {
					limitUserRecord++;	//jumper：限定印刷時の実行
					NowStartIndex = Material.RecordIndex[limitUserRecord];
				} else if((Material.Mode & AppMode.MultiPaper) > 0) {
					if(NowStartIndex + Material.RecordIndex.Count <= Material.DbRecordMax) {
						NowStartIndex += Material.RecordIndex.Count;
						AppShareCommand.fixedPaperIndex++;
					} else {
						End = true;
					}
				} else {
					if (NowStartIndex + 1 <= Material.DbRecordMax) {
						NowStartIndex += 1;
					}
				}
				AppShareCommand.currentPreviewIndex = NowStartIndex ;			// システム全体のインデックス更新
			}
			DialogResult = DialogResult.Retry;
			this.Close();
		}
		// --戻るプレビューボタン--
		private void BackPreview(object sender ,EventArgs e) {
			// Mirrors NextPreview, except that multi-paper mode clamps to record 0 and sheet 0
			// instead of flagging anything.
			if (Material.From == PreviewFrom.DesignPreview) {
				if ((Material.Mode & AppMode.AuthorityLimit) > 0) {
					//jumper：限定印刷時の実行
					limitUserRecord--;
					NowStartIndex = Material.RecordIndex[limitUserRecord];
				} else if((Material.Mode & AppMode.MultiPaper) > 0) {
					if(NowStartIndex - Material.RecordIndex.Count >= 0) {
						NowStartIndex -= Material.RecordIndex.Count;
						AppShareCommand.fixedPaperIndex--;
					} else {
						NowStartIndex = 0;
						AppShareCommand.fixedPaperIndex = 0;
					}
				} else {
					if (NowStartIndex - 1 >= 0) {
						NowStartIndex -= 1;
					}
				}
				AppShareCommand.currentPreviewIndex = NowStartIndex ;			// システム全体のインデックス更新
			}
			// When the end had been reached, PrintTargetSelect runs with the material before the
			// dialog closes with Ignore. end is then cleared through the field, so the forward
			// item is not re-enabled here.
			if(end) {
				pManager.PrintTargetSelect(Material);
			}
			DialogResult = DialogResult.Ignore;
			end = false;
			this.Close();
		}


		/// <summary>
		/// Rounds endIndex down to a multiple of previewNext, then steps back two blocks and one
		/// more: endIndex 450 with previewNext 100 gives 450 - 50 - 1 - 200 = 199. previewNext must
		/// not be 0.
		/// </summary>
		private int GetLastCycleIndex() {
			int restPageCount = endIndex % pManager.previewNext;
			return endIndex - restPageCount - 1 - pManager.previewNext * 2;
		}
		/// <summary>
		/// Splits the text on '-', so "101 - 200" gives "101 " and " 200", whose spaces
		/// int.TryParse accepts. Design previews always read the first part; others read the part
		/// at the NumberFrom value. The result is -1 when that part does not exist and 0 when it
		/// does not parse.
		/// </summary>
		internal int GetNumber(NumberFrom from) {
			string retString = pageValueText.Text;
			string[] data = null;
			char[] sp = new char[]{'-'};
			data = retString.Split(sp);
			int returnValue = -1;
			if (Material.From == PreviewFrom.DesignPreview) {
				if (data.Length >0) {
					int.TryParse(data[(int)(NumberFrom.First)],out returnValue);
				}
			} else {
				if (data.Length > (int)from) {
					int.TryParse(data[(int)from] ,out returnValue);
				}
			}
			return returnValue;
		}
	}
}
