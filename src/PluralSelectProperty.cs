/*
 * Runs the property panel shown when several parts are selected, and pushes edits from its font,
 * text-colour, stroke and fill panels onto every selected, editable part. In the LABEL_CREATE_LITE
 * product type the constructor keeps only the first tab and fills it with a PluralSelectPanel; the
 * four multi-edit panels are then never created. InitializeProperty must run first: it stores the
 * tool manager and the selection collection, flattens the selection into clones, and uses those
 * clones to decide which tabs are enabled and what the panels show. Each panel's change event then
 * walks the stored collection, recursing into groups, and applies the panel's current value to
 * each leaf part. All of these edits happen with DoUndo off, between BeginUpdate and EndUpdate on
 * the collection's first part.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Group;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Template.Common;
using EvvoDex.Template.Parts;
using EvvoDex.Template.Tools;

using Brush = EvvoDex.Core.Common.Brush;
using Pen = EvvoDex.Core.Common.Pen;
using FontStyle = EvvoDex.Core.Common.FontStyle;
using Color = System.Drawing.Color;

namespace EvvoDex.Template
{
	///----------------------------------------------------------------------
	/// <summary>
	/// プロパティパネルのコントロール
	/// </summary>
	public partial class PluralSelectProperty : UserControl
	{
		/// <summary>
		/// 複数選択変更内容
		/// </summary>
		public enum ControllerChanged
		{

			/// <summary>フォント変更あり</summary>
			FONF_CHANGE = 0,

			/// <summary>段組み変更あり</summary>
			CONFIG_CHANGED = 1,

			/// <summary>線変更あり</summary>
			TEMP_STROK = 2,

			/// <summary>アウトライン変更あり</summary>
			TEMP_FILL = 3
		}

		#region メンバー変数定義

		/// <summary>
		/// 複数フォントパネル
		/// </summary>
		private MultiFontPanel _MulfontPanel = null;

		/// <summary>
		/// 文字色パネル
		/// </summary>
		private MultiFillPanel _MultextFillPanel = null;

		/// <summary>
		/// 線パネル
		/// </summary>
		private MultiStrokePanel _MulstrokePanel = null;

		/// <summary>
		/// 背景色パネル
		/// </summary>
		private MultiFillPanel _MulBackfillPanel = null;

		/// <summary>
		/// modiCollection状態
		/// </summary>
		private PartsCollection _modiCollection;

		/// <summary>
		/// 文字色設定
		/// </summary>
		private Brush _Textfill;

		/// <summary>
		/// 背景色設定
		/// </summary>
		private Brush _Backfill = null;

		/// <summary>
		/// ツールマネージャー
		/// </summary>
		private ToolManager toolmanager = null;

		/// <summary>
		/// ライトエディションの複数選択パネル
		/// </summary>
		private PluralSelectPanel _pluralSelectPanel = null;

		#endregion

		#region コンストラクタ

		/**********************************************************************
		 *
		 *                           フォーム関係
		 *
		 **********************************************************************/

		/// ------------------------------------------------------------------
		/// <summary>
		///				PROPERTYModeで使用されるコントロール用のコンストラクタ
		/// </summary>
		/// ------------------------------------------------------------------
		public PluralSelectProperty()
		{
			//コンポーネント初期化
			InitializeComponent();

			//ライトエディションだったら各版用に初期化
			if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
			{
				//非表示タブ
				tabControl1.TabPages.Remove(this.fontColor);
				// Only the font page survives in this product type; the other three pages are
				// removed from the tab control rather than hidden, so index 0 below is the font
				// page.
				tabControl1.TabPages.Remove(this.strokePage);
				tabControl1.TabPages.Remove(this.fillpage);
				//タブ名を変更
				this.tabControl1.TabPages[0].Text = "複数選択";
				//パネル追加
				_pluralSelectPanel = new PluralSelectPanel();
				// The PluralSelectPanel takes the place of MultiFontPanel on the surviving page,
				// so _MulfontPanel and the other multi-edit panel fields stay null in this product
				// type.
				this.fontPage.Controls.Add(this._pluralSelectPanel);
				// Docking fills the page, as the multi-edit panels do in the other branch.
				this._pluralSelectPanel.Dock = DockStyle.Fill;
				this._pluralSelectPanel.BackColor = Color.Transparent;
			}
			else
			{
				//共通系以外を初期化
				Color[] BrushArray = PropertyManager.System_Drawing_Color_Array;

				#region フォント
				//複数フォントパネル
				_MulfontPanel = new MultiFontPanel();

				//複数フォント選択パネルを追加
				fontPage.Controls.Add(_MulfontPanel);

				//DockPropertyを窓一杯に設定
				_MulfontPanel.Dock = DockStyle.Fill;

				//パネルの背景色を設定
				_MulfontPanel.BackColor = Color.Transparent;

				//イベント追加
				_MulfontPanel.ConfigChanged += new EventHandler(this.FontConfig_Changed);
				// The two font events go to separate handlers: ConfigChanged carries style-flag
				// changes (bold, italic, underline, strikeout), and FontSizeChanged carries font
				// name, point size, height and width changes.
				_MulfontPanel.FontSizeChanged += new EventHandler(this.FontSize_Changed);
				#endregion

				#region 文字色

				//複数FillPanel
				_MultextFillPanel = new MultiFillPanel(BrushArray, FILLPANELPARENT.PANEL_TEXT_BACK);

				//オプションに追加
				fontColor.Controls.Add(_MultextFillPanel);

				//DockPropertyを窓一杯に設定
				_MultextFillPanel.Dock = DockStyle.Fill;

				//オプションの背景色を設定
				_MultextFillPanel.BackColor = PropertyManager.PanelBackColor;

				//文字色イベント登録
				_MultextFillPanel.Changed += new EventHandler(this.TextfillPanel_Changed);

				//LiteEdit背景しかつけない時は禁止
				if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
				{
					_MultextFillPanel.Enabled = false;
				}
				#endregion

				#region 線

				//複数選択StrokePanel
				_MulstrokePanel = new MultiStrokePanel(BrushArray);

				//複数選択StrokePanelオプションに追加
				strokePage.Controls.Add(_MulstrokePanel);

				//DockPropertyを窓一杯に設定
				_MulstrokePanel.Dock = DockStyle.Fill;

				//オプションの背景色を設定
				_MulstrokePanel.BackColor = PropertyManager.PanelBackColor;

				//線変更イベント登録
				_MulstrokePanel.Changed += new EventHandler(this.StrokePanel_Changed);
				#endregion

				#region アウトライン

				//複数FillPanel
				_MulBackfillPanel = new MultiFillPanel(BrushArray, FILLPANELPARENT.PANEL_TEXT_BACK);

				//オプションに追加
				fillpage.Controls.Add(_MulBackfillPanel);

				//DockPropertyを窓一杯に設定
				_MulBackfillPanel.Dock = DockStyle.Fill;

				//オプションの背景色を設定
				_MulBackfillPanel.BackColor = PropertyManager.PanelBackColor;

				//アウトラインイベント登録
				_MulBackfillPanel.Changed += new EventHandler(this.BackfillPanel_Changed);

				//LiteEdit背景しかつけない時は禁止
				if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
				{
					_MulBackfillPanel.Enabled = false;
				}
				#endregion
			}

			//タブの幅を調整
			tabControl1.SizeMode = TabSizeMode.FillToRight;
		}
		#endregion

		#region Initialize

		/// <summary>
		/// 複数選択パネル初期化
		/// </summary>
		/// <param name="partsCollection"></param>
		/// <param name="manager"></param>
		public void InitializeProperty(PartsCollection partsCollection, ToolManager manager)
		{
			//ライトエディションだったら無視
			if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
			{
				// Returning here is required, not just a shortcut: the multi-edit panels were
				// never built in this product type, and InitializeTabSetting would dereference
				// them.
				return;
			}
			// The tool manager is kept because every change handler switches its DoUndo flag off
			// and on around the edits.
			this.toolmanager = manager;
			// The original collection is what the change handlers later edit; the flattened clone
			// collection built next is only used to choose tabs and fill in the panels.
			_modiCollection = partsCollection;
			//複数選択情報解体して新原複数選択データ作成
			PartsCollection CreatePartsCollection = new PartsCollection();
			// Every selected, editable top-level part lands in CreatePartsCollection as a clone,
			// with groups replaced by their leaf parts at any depth.
			BreakdownGroupParts(partsCollection, CreatePartsCollection);
			//タブInitialize用分別
			TabInitilizePartsCheck(CreatePartsCollection);
		}

		#region 複数データ構成
		/// <summary>
		/// 名前グループ解体
		/// </summary>
		/// <param name="OldCollection"></param>
		/// <param name="NewCollection"></param>
		private void BreakdownGroupParts(PartsCollection OldCollection, PartsCollection NewCollection)
		{
			// Only top-level parts are tested for Selected and Editable here; children of a
			// qualifying group are taken by GroupInnerPartsDisposed without either test.
			foreach (PartsBase parts in OldCollection)
			{
				if (parts.Selected && parts.Editable)
				{
					// A group never enters the new collection itself; only its non-group
					// descendants do.
					if (parts is GroupBase)
					{
						GroupInnerPartsDisposed(parts, NewCollection);
					}
					else
					{
						PartsDisposed(parts, NewCollection);
					}
				}
			}
		}

		/// <summary>
		/// パーツを構成
		/// </summary>
		/// <param name="parts">パーツ</param>
		/// <param name="NewCollection"></param>
		private void PartsDisposed(PartsBase parts, PartsCollection NewCollection)
		{
			// The clone, not the original, goes into the new collection, so initializing the
			// panels works on the result of Clone() instead of on the stored parts.
			PartsBase later = parts.Clone();
			// Marking the clone selected matters for leaves pulled out of a group, whose own
			// Selected flag need not be set.
			later.Selected = true;
			// The new collection keeps the order of a depth-first walk: a group's children appear
			// where the group stood.
			NewCollection.Add(later);
		}

		/// <summary>
		/// グループ内パーツを構成
		/// </summary>
		/// <param name="parts"></param>
		/// <param name="NewCollection"></param>
		private void GroupInnerPartsDisposed(PartsBase parts, PartsCollection NewCollection)
		{
			//グループの場合
			GroupBase group = parts as GroupBase;
			// Recursion stops at non-group leaves, so nesting depth is unbounded but each leaf is
			// cloned once per appearance in the tree.
			foreach (PartsBase inParts in group.PartsList)
			{
				//子がグループの場合
				if (inParts is GroupBase)
				{
					//再帰呼び出し
					GroupInnerPartsDisposed(inParts, NewCollection);
				}
				else
				{
					PartsDisposed(inParts, NewCollection);
				}
			}
		}
		#endregion

		#region タブごとの項目Check
		/// <summary>
		/// 項目でのタブチェック
		/// </summary>
		/// <param name="partsCollection"></param>
		private void TabInitilizePartsCheck(PartsCollection partsCollection)
		{
			// One flag per tab, indexed by the ControllerChanged values 0 to 3; for example, index
			// 2 (TEMP_STROK) gates the stroke tab.
			List<bool> check = new List<bool>();
			//タブの数だけFlag用意
			for (int index = (int)ControllerChanged.FONF_CHANGE; index <= (int)ControllerChanged.TEMP_FILL; index++)
			{
				// All flags start false, so a tab stays disabled unless at least one part in the
				// selection turns it on.
				check.Add(false);
			}
			//項目部でタブを作成
			InitializePartsCheck(partsCollection, check);
			//タブ決定
			InitializeTabSetting(partsCollection, check);
		}

		/// <summary>
		/// タブのセット
		/// </summary>
		/// <param name="partsCollection"></param>
		/// <param name="check"></param>
		private void InitializeTabSetting(PartsCollection partsCollection, List<bool> check)
		{
			// FONF_CHANGE gates the font panel; with the flag set, the panel is initialized from
			// the flattened clones and the tool manager.
			if (check[(int)ControllerChanged.FONF_CHANGE])
			{
				_MulfontPanel.Enabled = true;
				_MulfontPanel.Initialize(partsCollection, toolmanager);
			}
			else
			{
				// Without the flag, the parameterless Initialize resets the panel before it is
				// disabled, so it does not show values from an earlier selection.
				_MulfontPanel.Initialize();
				_MulfontPanel.Enabled = false;
			}
			// The CONFIG_CHANGED index gates the text-colour panel, which is initialized for
			// ImageTarget.FontColor.
			if (check[(int)ControllerChanged.CONFIG_CHANGED])
			{
				_MultextFillPanel.Enabled = true;
				_MultextFillPanel.Initialize(partsCollection, ImageTarget.FontColor);
			}
			else
			{
				_MultextFillPanel.Initialize();
				_MultextFillPanel.Enabled = false;
			}
			// TEMP_STROK gates the stroke panel.
			if (check[(int)ControllerChanged.TEMP_STROK])
			{
				_MulstrokePanel.Enabled = true;
				_MulstrokePanel.Initialize(partsCollection, false);
			}
			else
			{
				_MulstrokePanel.Enabled = false;
			}
			// TEMP_FILL gates the background-fill panel, which is initialized for
			// ImageTarget.BackGround.
			if (check[(int)ControllerChanged.TEMP_FILL])
			{
				_MulBackfillPanel.Enabled = true;
				_MulBackfillPanel.Initialize(partsCollection, ImageTarget.BackGround);
			}
			else
			{
				_MulBackfillPanel.Initialize();
				_MulBackfillPanel.Enabled = false;
			}
		}

		/// <summary>
		/// 項目判定
		/// </summary>
		/// <param name="partsCollection"></param>
		/// <param name="check"></param>
		private void InitializePartsCheck(PartsCollection partsCollection, List<bool> check)
		{
			//引数が空だったら判定無理
			if (partsCollection == null) { return; }
			// PartsCheck only ever sets flags to true, so the result is the union over all parts.
			// For example, a closed ArcAtl plus a DataFrame holding a FieldImage enable stroke and
			// fill, while font and text colour stay off.
			foreach (PartsBase parts in partsCollection)
			{
				//タブ判定
				PartsCheck(check, parts);
			}
		}

		/// <summary>
		/// 項目時判定
		/// </summary>
		/// <param name="check"></param>
		/// <param name="parts"></param>
		private void PartsCheck(List<bool> check, PartsBase parts)
		{
			//タブ判定
			//選択アイテムがNULLかまたは編集不可のオブジェクトは除外
			if (parts != null && parts.Editable)
			{
				//datafream
				if (parts is DataFrame)
				{
					// A DataFrame holding a FieldText enables all four tabs; one holding a
					// FieldImage enables only the stroke tab; any other content enables nothing.
					DataFrame dFrame = parts as DataFrame;
					//内部Fieldtextだったらタブ变更許可呼び
					if (dFrame.InternalParts is FieldText)
					{
						//フォントタブ許可
						check[(int)ControllerChanged.FONF_CHANGE] = true;
						//文字色タブ許可
						check[(int)ControllerChanged.CONFIG_CHANGED] = true;
						//線タブ許可
						check[(int)ControllerChanged.TEMP_STROK] = true;
						//塗り潰しタブ許可
						check[(int)ControllerChanged.TEMP_FILL] = true;
					}
					else if (dFrame.InternalParts is FieldImage)
					{
						//線タブ許可
						check[(int)ControllerChanged.TEMP_STROK] = true;
					}
				}
				//CFT
				else if (parts is CftNumberFrame)
				{
					// A CftNumberFrame with FieldText enables font, text colour and fill, but this
					// branch does not enable the stroke tab.
					CftNumberFrame cFrame = parts as CftNumberFrame;
					//内部Fieldtextだったらタブ变更許可呼び
					if (cFrame.InternalParts is FieldText)
					{
						//フォントタブ許可
						check[(int)ControllerChanged.FONF_CHANGE] = true;
						//文字色タブ許可
						check[(int)ControllerChanged.CONFIG_CHANGED] = true;
						//塗り潰しタブ許可
						check[(int)ControllerChanged.TEMP_FILL] = true;
					}
				}
				//線
				else if (parts is LineAtl)
				{
					//線タブ許可
					check[(int)ControllerChanged.TEMP_STROK] = true;
				}
				//Figure
				else if ((parts is ArcAtl) || (parts is PolyBezierAtl) || (parts is PolygonAtl) || (parts is PolyLineAtl))
				{
					// Every ArcAtl, PolyBezierAtl, PolygonAtl or PolyLineAtl enables the stroke
					// tab below; the fill tab is enabled only when that figure reports Closed.
					if (parts is ArcAtl)
					{
						ArcAtl aParts = parts as ArcAtl;
						//閉じた図形なら
						if (aParts.Closed)
						{
							//塗り潰しタブ許可
							check[(int)ControllerChanged.TEMP_FILL] = true;
						}
					}
					else if (parts is PolyBezierAtl)
					{
						PolyBezierAtl pParts = parts as PolyBezierAtl;
						//閉じた図形なら
						if (pParts.Closed)
						{
							//塗り潰しタブ許可
							check[(int)ControllerChanged.TEMP_FILL] = true;
						}
					}
					else if (parts is PolyLineAtl)
					{
						PolyLineAtl plParts = parts as PolyLineAtl;
						//閉じた図形なら
						if (plParts.Closed)
						{
							//塗り潰しタブ許可
							check[(int)ControllerChanged.TEMP_FILL] = true;
						}
					}
					else if (parts is PolygonAtl)
					{
						PolygonAtl polyParts = parts as PolygonAtl;
						//閉じた図形なら
						if (polyParts.Closed)
						{
							//塗り潰しタブ許可
							check[(int)ControllerChanged.TEMP_FILL] = true;
						}
					}
					//線タブ許可
					check[(int)ControllerChanged.TEMP_STROK] = true;
				}
				//その他
				else if (parts is EllipseAtl || parts is RectangleAtl)
				{
					//線タブ許可
					check[(int)ControllerChanged.TEMP_STROK] = true;
					//塗り潰しタブ許可
					check[(int)ControllerChanged.TEMP_FILL] = true;
				}
			}
		}
		#endregion
		#endregion
		#region CtrlChanged時のFunction
		#region フォント
		/// <summary>
		/// 複数フォント_FontSize変更時のイベント作成
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FontSize_Changed(object sender, EventArgs e)
		{
			//画像が空だったら動かないよ!
			if (_modiCollection == null) { return; }
			//Undo管理
			PartsBase undoCheck = _modiCollection[0];
			// The update bracket is opened on element 0 of the stored collection, whether or not
			// that part is selected, and closed after all parts are edited.
			undoCheck.BeginUpdate();
			// DoUndo stays off while the parts are changed and is switched back on before
			// EndUpdate(true) runs.
			toolmanager.DoUndo = false;
			// This walks the original collection again, not the flattened clones, so the edits
			// land on the document's real parts.
			foreach (PartsBase parts in _modiCollection)
			{
				//選択したデータならば
				if (parts.Selected && parts.Editable)
				{
					//グループ
					if (parts is GroupBase)
					{
						// Groups are passed down with the same sender so each leaf gets the same
						// kind of change.
						GroupInnerPartsFontChange(sender, parts);
					}
					//非グループ
					else
					{
						PartsFontChange(sender, parts);
					}
				}
			}
			toolmanager.DoUndo = true;
			//Undo管理
			undoCheck.EndUpdate(true);
		}

		/// <summary>
		/// グループ内データフォント変更
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="parts"></param>
		private void GroupInnerPartsFontChange(object sender, PartsBase parts)
		{
			//グループの場合
			GroupBase group = parts as GroupBase;
			foreach (PartsBase inParts in group.PartsList)
			{
				//子がグループの場合
				if (inParts is GroupBase)
				{
					GroupInnerPartsFontChange(sender, inParts);
				}
				else
				{
					PartsFontChange(sender, inParts);
				}
			}
		}

		/// <summary>
		/// パーツデータフォント変更
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="parts"></param>
		private void PartsFontChange(object sender, PartsBase parts)
		{
			// The panels pass the kind of change as sender, boxed as a ChangeDataEvent; this
			// unboxing cast requires that.
			ChangeDataEvent SenderCtrl = (ChangeDataEvent)sender;

			//拡張グループ及びNULL排除
			if (parts != null && parts.Editable)
			{
				//とどき内穂印字枠オブジェクトを作って
				FieldText fieldText = GetFieldText(parts);

				//中身がなかったら風
				if (fieldText == null) { return; }

				//FontSizeは中身がちがう
				if (SenderCtrl == ChangeDataEvent.FONT_FONT)
				{
					// A font change copies only the name from the panel; size, style and config of
					// the part are left alone apart from FontType.
					fieldText.Font.Name = _MulfontPanel._font.Name;
					// フォント種類をデバイスフォントに変更
					// デバイスフォントに変更（強制変更）
					fieldText.Config.FontType = 0;
				}
				else
				{
					// Every other kind starts from a clone of the panel's config and then puts
					// back the part's own TextStyle, FrameSizeToCharaSize and FontType, so these
					// three settings survive a size edit.
					TextConfig fontConfig = _MulfontPanel._config.Clone();
					fontConfig.TextStyle = fieldText.Config.TextStyle;

					fontConfig.FrameSizeToCharaSize = fieldText.Config.FrameSizeToCharaSize;
					fontConfig.FontType = fieldText.Config.FontType;

					// The point size goes onto the part's Font, while the config built above still
					// replaces the part's config at the end.
					if (SenderCtrl == ChangeDataEvent.FONT_SIZE)
					{
						fieldText.Font.SetFontSize(UnitType.Point, _MulfontPanel._font.Size);
					}
					else if (SenderCtrl == ChangeDataEvent.FONT_HEIGHTSIZE)
					{
						// A height edit keeps the part's own width. For example, a part 3 mm wide
						// with a panel height of 5 mm ends up 3 mm wide and 5 mm high.
						fontConfig.SetFontWidth(UnitType.Mm, Convert.ToDouble(fieldText.Config.FontWidth));
						fontConfig.SetFontHeight(UnitType.Mm, Convert.ToDouble(_MulfontPanel._config.FontHeight));
					}
					else if (SenderCtrl == ChangeDataEvent.FONT_WIDTHSIZE)
					{
						// The mirror case: the part keeps its own height and takes the panel's
						// width.
						fontConfig.SetFontHeight(UnitType.Mm, Convert.ToDouble(fieldText.Config.FontHeight));
						fontConfig.SetFontWidth(UnitType.Mm, Convert.ToDouble(_MulfontPanel._config.FontWidth));
					}
					// The whole config object is replaced, so any other config values the panel
					// holds are also applied to the part.
					fieldText.Config = fontConfig;
				}
			}
		}

		/// <summary>
		/// 複数フォント_段組み変更
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FontConfig_Changed(object sender, EventArgs e)
		{
			//画像が空だったら動かないよ!
			if (_modiCollection == null) { return; }
			//Undo管理
			PartsBase undoCheck = _modiCollection[0];
			// Same update bracket as in FontSize_Changed: opened on element 0, with DoUndo off for
			// the loop.
			undoCheck.BeginUpdate();
			toolmanager.DoUndo = false;
			foreach (PartsBase parts in _modiCollection)
			{
				//選択したデータならば
				if (parts.Selected && parts.Editable)
				{
					//グループ
					if (parts is GroupBase)
					{
						GroupInnerPartsFontConfigChange(sender, parts);
					}
					//非グループ
					else
					{
						PartsFontConfigChange(sender, parts);
					}
				}
			}
			toolmanager.DoUndo = true;
			//Undo管理
			undoCheck.EndUpdate(true);
		}


		/// <summary>
		/// グループ内データフォント_段組み設定変更
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="parts"></param>
		private void GroupInnerPartsFontConfigChange(object sender, PartsBase parts)
		{
			//グループの場合
			GroupBase group = parts as GroupBase;
			foreach (PartsBase inParts in group.PartsList)
			{
				//子がグループの場合
				if (inParts is GroupBase)
				{
					GroupInnerPartsFontConfigChange(sender, inParts);
				}
				else
				{
					PartsFontConfigChange(sender, inParts);
				}
			}
		}

		/// <summary>
		/// パーツデータフォント_段組み設定変更
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="parts"></param>
		private void PartsFontConfigChange(object sender, PartsBase parts)
		{
			// The sender selects which single style flag this event changes.
			ChangeDataEvent SenderCtrl = (ChangeDataEvent)sender;

			//拡張グループ及びNULL排除
			if (parts != null && parts.Editable)
			{
				//とどき内穂印字枠オブジェクトを作って
				FieldText fieldText = GetFieldText(parts);
				//中身がなかったら風
				if (fieldText == null) { return; }

				// Each style event sets or clears only its own bit and leaves the others as they
				// are. For example, with Bold|Underline set and italic turned on, the result is
				// Bold|Italic|Underline.
				if (SenderCtrl == ChangeDataEvent.FONT_STYLE_BOLD)
				{
					//BOLDフラグがあったら
					if (_MulfontPanel.fontStyleBoldON)
					{
						fieldText.Font.Style |= FontStyle.Bold;
					}
					else
					{
						// Clearing by AND with the complement removes the bit whether or not it
						// was set.
						fieldText.Font.Style &= ~FontStyle.Bold;
					}
				}
				else if (SenderCtrl == ChangeDataEvent.FONT_STYLE_ITALIC)
				{
					//Italicフラグがあったら
					if (_MulfontPanel.fontStyleItalicON)
					{
						fieldText.Font.Style |= FontStyle.Italic;
					}
					else
					{
						fieldText.Font.Style &= ~FontStyle.Italic;
					}
				}
				else if (SenderCtrl == ChangeDataEvent.FONT_STYLE_UNDERLING)
				{
					//UnderLineフラグがあったら
					if (_MulfontPanel.fontStyleUnderLineON)
					{
						fieldText.Font.Style |= FontStyle.Underline;
					}
					else
					{
						fieldText.Font.Style &= ~FontStyle.Underline;
					}
				}
				else if (SenderCtrl == ChangeDataEvent.FONT_STYLE_STRIKEOUT)
				{
					//StrikeOutフラグがあったら
					if (_MulfontPanel.fontStyleStrikeoutON)
					{
						fieldText.Font.Style |= FontStyle.Strikeout;
					}
					else
					{
						fieldText.Font.Style &= ~FontStyle.Strikeout;
					}
				}
			}
		}
		#endregion
		#region 文字色

		/// <summary>
		/// 文字色パネル制御
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TextfillPanel_Changed(object sender, EventArgs e)
		{
			// The panel's brush is read on every event, so the handlers below always use the
			// latest choice.
			Brush br = this._MultextFillPanel.Fill;
			PartsBase parts = null;
			// _Textfill is stored before the null check, so it is updated even when no collection
			// has been given yet.
			this._Textfill = br;

			//画像が空だったら動かないよ!
			if (_modiCollection == null) { return; }
			//Undo管理
			PartsBase undoCheck = _modiCollection[0];
			// Same update bracket as in the font handlers: element 0, with DoUndo off during the
			// loop.
			undoCheck.BeginUpdate();
			toolmanager.DoUndo = false;
			foreach (PartsBase part in _modiCollection)
			{
				parts = part;
				//選択したデータならば
				if (parts.Selected && parts.Editable)
				{
					//グループ
					if (parts is GroupBase)
					{
						GroupInnerPartsTextfillPanelChanged(sender, parts);
					}
					//非グループ
					else
					{
						PartsTextfillPanelChanged(sender, parts);
					}
				}
			}
			toolmanager.DoUndo = true;
			//Undo管理
			undoCheck.EndUpdate(true);
		}

		/// <summary>
		/// グループ内データ文字色設定
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="parts"></param>
		private void GroupInnerPartsTextfillPanelChanged(object sender, PartsBase parts)
		{
			//グループの場合
			GroupBase group = parts as GroupBase;
			foreach (PartsBase inParts in group.PartsList)
			{
				//子がグループの場合
				if (inParts is GroupBase)
				{
					GroupInnerPartsTextfillPanelChanged(sender, inParts);
				}
				else
				{
					PartsTextfillPanelChanged(sender, inParts);
				}
			}
		}

		/// <summary>
		/// 選択データのタイプにより処理
		/// </summary>
		/// <param name="sender">送者</param>
		/// <param name="parts">パーツ</param>
		private void PartsTextfillPanelChanged(object sender, PartsBase parts)
		{
			//拡張グループ及びNULL排除
			if (parts != null && parts.Editable)
			{
				//FRM
				if (parts is DataFrame || parts is CftNumberFrame)
				{
					// Text colour only applies to frame parts; figures and lines are passed over.
					if (parts is DataFrame)
					{
						DataFrame frame = parts as DataFrame;
						//Fieldtext文字色設定
						if (frame.InternalParts is TextBaseAtl)
						{
							// The test here is for TextBaseAtl, which is wider than the FieldText
							// test used to enable this tab.
							TextBaseAtl bace = frame.InternalParts as TextBaseAtl;
							//Imageの插入だったら
							bool Charange = ImageDataChange(sender, bace.Font.Fill, this._Textfill);
							//保存せる文がImageじゃななければ
							if (!Charange)
							{
								// When ImageDataChange did not handle the event, the whole fill is
								// replaced; each part gets its own Clone() result rather than the
								// shared _Textfill instance.
								bace.Font.Fill = this._Textfill.Clone();
							}
						}
					}
					else if (parts is CftNumberFrame)
					{
						CftNumberFrame cFrame = parts as CftNumberFrame;
						//Fieldtext文字色設定
						if (cFrame.InternalParts is TextBaseAtl)
						{
							TextBaseAtl bace = cFrame.InternalParts as TextBaseAtl;
							//Imageの插入だったら
							bool Charange = ImageDataChange(sender, bace.Font.Fill, this._Textfill);
							//保存せる文がImageじゃななければ
							if (!Charange)
							{
								bace.Font.Fill = this._Textfill.Clone();
							}
						}
					}
				}
			}
		}
		#endregion

		#region 線

		/// <summary>
		/// 線パネル制御
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void StrokePanel_Changed(object sender, EventArgs e)
		{
			//画像が空だったら動かないよ!
			if (_modiCollection == null) { return; }
			//Undo管理
			PartsBase undoCheck = _modiCollection[0];
			undoCheck.BeginUpdate();
			toolmanager.DoUndo = false;
			foreach (PartsBase parts in _modiCollection)
			{
				//選択したデータならば
				if (parts.Selected && parts.Editable)
				{
					//グループ
					if (parts is GroupBase)
					{
						GroupInnerPartsStrokePanelChanged(sender, parts);
					}
					//非グループ
					else
					{
						PartsStrokePanelChanged(sender, parts);
					}
				}
			}
			toolmanager.DoUndo = true;
			//Undo管理
			undoCheck.EndUpdate(true);
		}

		/// <summary>
		/// グループ内データ線設定
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="parts"></param>
		private void GroupInnerPartsStrokePanelChanged(object sender, PartsBase parts)
		{
			//グループの場合
			GroupBase group = parts as GroupBase;
			foreach (PartsBase inParts in group.PartsList)
			{
				//子がグループの場合
				if (inParts is GroupBase)
				{
					GroupInnerPartsStrokePanelChanged(sender, inParts);
				}
				else
				{
					PartsStrokePanelChanged(sender, inParts);
				}
			}
		}

		/// <summary>
		/// 選択データのタイプにより処理
		/// </summary>
		/// <param name="sender">送者</param>
		/// <param name="parts">パーツ</param>
		private void PartsStrokePanelChanged(object sender, PartsBase parts)
		{
			// The event kind decides both which pen is fetched and which of its properties is
			// copied.
			ChangeDataEvent SenderCtrl = (ChangeDataEvent)sender;
			Pen bYuZu = null;
			bYuZu = GetStrokeData(parts, SenderCtrl);
			// Parts with no matching pen, or whose stroke is not a Pen, are passed over.
			if (bYuZu == null) { return; }

			// Dash style and width are copied as single properties, so a part keeps the rest of
			// its pen.
			if (SenderCtrl == ChangeDataEvent.STROKE_DASHSTYLE)
			{
				bYuZu.DashStyle = _MulstrokePanel._stroke.DashStyle;
			}
			else if (SenderCtrl == ChangeDataEvent.STROKE_SIZE)
			{
				bYuZu.Width = _MulstrokePanel._stroke.Width;
			}
			else
			{
				// Any other event kind replaces the pen's brush with a clone of the panel's brush.
				bYuZu.Brush = _MulstrokePanel._stroke.Brush.Clone();
			}
		}
		#endregion

		#region 背景色

		/// <summary>
		/// 背景色パネル制御
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BackfillPanel_Changed(object sender, EventArgs e)
		{
			// As for text colour, the panel's brush is saved before the null check and then
			// applied to each part below.
			this._Backfill = this._MulBackfillPanel.Fill;

			//画像が空だったら動かないよ!
			if (_modiCollection == null) { return; }
			//Undo管理
			PartsBase undoCheck = _modiCollection[0];
			// Same update bracket: element 0 of the stored collection, with DoUndo off during the
			// loop.
			undoCheck.BeginUpdate();
			toolmanager.DoUndo = false;
			foreach (PartsBase parts in _modiCollection)
			{
				//選択したデータならば
				if (parts.Selected && parts.Editable)
				{
					//グループ
					if (parts is GroupBase)
					{
						GroupInnerPartsSetBackFillData(sender, parts);
					}
					//非グループ
					else
					{
						PartsSetBackFillData(sender, parts);
					}
				}
			}
			toolmanager.DoUndo = true;
			//Undo管理
			undoCheck.EndUpdate(true);
		}

		/// <summary>
		/// グループ内データ背静色設定
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="parts"></param>
		private void GroupInnerPartsSetBackFillData(object sender, PartsBase parts)
		{
			//グループの場合
			GroupBase group = parts as GroupBase;
			foreach (PartsBase inParts in group.PartsList)
			{
				//子がグループの場合
				if (inParts is GroupBase)
				{
					GroupInnerPartsSetBackFillData(sender, inParts);
				}
				else
				{
					PartsSetBackFillData(sender, inParts);
				}
			}
		}

		#region Parts背景色設定
		/// <summary>
		/// パーツ背静色設定
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="parts"></param>
		private void PartsSetBackFillData(object sender, PartsBase parts)
		{
			//拡張グループ及びNULL排除
			if (parts != null && parts.Editable)
			{
				//frm
				if (parts is DataFrame)
				{
					//とどき内穂印字枠オブジェクトを作って
					DataFrame df = parts as DataFrame;
					//Fieldtext背静色設定
					if (df.InternalParts is FieldText)
					{
						// For text frames, the fill being set is the FieldText's Frame fill (the
						// box behind the text), not the font fill.
						FieldText fieldText = df.InternalParts as FieldText;
						//Imageの插入だったら
						bool Charange = this.ImageDataChange(sender, fieldText.Frame.Fill, this._Backfill);
						//保存せる文がImageじゃななければ
						if (!Charange)
						{
							// The return ends work on this part once its fill is set.
							fieldText.Frame.Fill = this._Backfill.Clone();
							return;
						}
					}
				}
				else if (parts is CftNumberFrame)
				{
					//とどき内穂印字枠オブジェクトを作って
					CftNumberFrame cftFrame = parts as CftNumberFrame;
					//Fieldtext背静色設定
					if (cftFrame.InternalParts is FieldText)
					{
						FieldText fieldText = cftFrame.InternalParts as FieldText;
						//Imageの插入だったら
						bool Charange = this.ImageDataChange(sender, fieldText.Frame.Fill, this._Backfill);
						//保存せる文がImageじゃななければ
						if (!Charange)
						{
							fieldText.Frame.Fill = this._Backfill.Clone();
							return;
						}
					}
				}
				//Figure
				else if (parts is EllipseAtl)
				{
					// Ellipses take the fill without a Closed test, as do PolygonAtl and
					// RectangleAtl below.
					EllipseAtl Elllpse = parts as EllipseAtl;
					//Imageの插入だったら
					bool Charange = ImageDataChange(sender, Elllpse.Fill, _Backfill);
					//保存せる文がImageじゃななければ
					if (!Charange)
					{
						Elllpse.Fill = this._Backfill.Clone();
						return;
					}

				}
				else if (parts is ArcAtl)
				{
					// ArcAtl, PolyBezierAtl and PolyLineAtl take the fill only when Closed,
					// matching the rule PartsCheck uses to enable this tab.
					ArcAtl ArcParts = parts as ArcAtl;
					//閉じた図形なら
					if (ArcParts.Closed)
					{
						//Imageの插入だったら
						bool Charange = ImageDataChange(sender, ArcParts.Fill, _Backfill);
						//保存せる文がImageじゃななければ
						if (!Charange)
						{
							ArcParts.Fill = this._Backfill.Clone();
							return;
						}
					}
				}
				else if (parts is PolyBezierAtl)
				{
					PolyBezierAtl pbParts = parts as PolyBezierAtl;
					//閉じた図形なら
					if (pbParts.Closed)
					{
						//Imageの插入だったら
						bool Charange = ImageDataChange(sender, pbParts.Fill, _Backfill);
						//保存せる文がImageじゃななければ
						if (!Charange)
						{
							pbParts.Fill = this._Backfill.Clone();
							return;
						}
					}
				}
				else if (parts is PolygonAtl)
				{
					PolygonAtl pgParts = parts as PolygonAtl;
					//Imageの插入だったら
					bool Charange = ImageDataChange(sender, pgParts.Fill, _Backfill);
					//保存せる文がImageじゃななければ
					if (!Charange)
					{
						pgParts.Fill = this._Backfill.Clone();
						return;
					}
				}
				else if (parts is PolyLineAtl)
				{
					PolyLineAtl plParts = parts as PolyLineAtl;
					//閉じた図形なら
					if (plParts.Closed)
					{
						//Imageの插入だったら
						bool Charange = this.ImageDataChange(sender, plParts.Fill, _Backfill);
						//保存せる文がImageじゃななければ
						if (!Charange)
						{
							plParts.Fill = this._Backfill.Clone();
							return;
						}
					}
				}
				else if (parts is RectangleAtl)
				{
					RectangleAtl rParts = parts as RectangleAtl;
					//Imageの插入だったら
					bool Charange = this.ImageDataChange(sender, rParts.Fill, _Backfill);
					//保存せる文がImageじゃななければ
					if (!Charange)
					{
						rParts.Fill = this._Backfill.Clone();
					}
				}
			}
		}
		#endregion

		#endregion

		#region 無茶苦茶便利なMehthod

		/// <summary>
		/// 拡張データ差し替えてImageかどうか入れて取得.
		/// </summary>
		/// <returns>Image//Not_Image</returns>
		private bool ImageDataChange(object sender, Brush DestBrush, Brush SorceBrush)
		{
			//印が在たら
			bool returnval = false;
			// The as casts give null for a null brush or one that is not an ImageBrush, and then
			// nothing is changed.
			ImageBrush imgbrDest = DestBrush as ImageBrush;
			ImageBrush imgbrSorce = SorceBrush as ImageBrush;
			//両方のブラシがImageだったら
			if (imgbrDest != null && imgbrSorce != null)
			{
				// Only the image property named by the event is copied, leaving the other image
				// settings of the part's brush in place.
				switch ((ChangeDataEvent)sender)
				{
					case ChangeDataEvent.IMAGE_STRETCH:
						{
							imgbrDest.Stretch = imgbrSorce.Stretch;
							returnval = true;
						} break;
					// The tile count event copies both axes together, TileX and TileY.
					case ChangeDataEvent.IMAGE_TILECOUNT:
						{
							imgbrDest.TileX = imgbrSorce.TileX;
							imgbrDest.TileY = imgbrSorce.TileY;
							returnval = true;
						} break;
					case ChangeDataEvent.IMAGE_TILEMODE:
						{
							imgbrDest.TileMode = imgbrSorce.TileMode;
							returnval = true;
						} break;
					case ChangeDataEvent.IMAGE_X:
						{
							imgbrDest.AlignmentX = imgbrSorce.AlignmentX;
							returnval = true;
						} break;
					case ChangeDataEvent.IMAGE_Y:
						{
							imgbrDest.AlignmentY = imgbrSorce.AlignmentY;
							// A true result tells the caller the image brush was edited in place
							// and must not be replaced.
							returnval = true;
						} break;
				}
			}
			//商品返し
			return returnval;
		}

		/// <summary>
		/// putstextのデータを返し
		/// </summary>
		/// <returns>PutText</returns>
		private FieldText GetFieldText(PartsBase parts)
		{
			//中身呼び
			FieldText fieldText = null;
			//gaikakuえのObjectをComvertする
			if (parts is DataFrame)
			{
				// Only a DataFrame or CftNumberFrame holding a FieldText yields a value; every
				// other part gives null, and the font handlers then pass over it.
				DataFrame frame = parts as DataFrame;
				if (frame.InternalParts is FieldText)
				{
					fieldText = frame.InternalParts as FieldText;
				}
			}
			else if (parts is CftNumberFrame)
			{
				CftNumberFrame cFrame = parts as CftNumberFrame;
				if (cFrame.InternalParts is FieldText)
				{
					fieldText = cFrame.InternalParts as FieldText;
				}
			}

			return fieldText;
		}

		/// <summary>
		/// StrokeのDataを返し
		/// </summary>
		/// <returns>Pen</returns>
		private Pen GetStrokeData(PartsBase parts, ChangeDataEvent changeEvent)
		{
			//中身呼び
			Pen stroke = null;
			//gaikakuえのObjectをComvertする
			//拡張グループ及びNULL排除
			if (parts != null && parts.Editable)
			{
				//frm
				if (parts is DataFrame)
				{
					// Only DataFrame holds a FieldImage that has a stroke reached here, through
					// its Attributes.
					DataFrame frame = parts as DataFrame;
					if (frame.InternalParts is FieldText)
					{
						// For text frames, the three stroke events (FILL_LINECOLORE, STROKE_SIZE,
						// STROKE_DASHSTYLE) address the frame border pen.
						if (changeEvent == ChangeDataEvent.FILL_LINECOLORE ||
							changeEvent == ChangeDataEvent.STROKE_SIZE ||
							changeEvent == ChangeDataEvent.STROKE_DASHSTYLE
							)
						{
							TextBaseAtl bace = frame.InternalParts as TextBaseAtl;
							stroke = bace.Frame.Stroke;
						}
						else
						{
							// Any other event kind picks the text's font stroke, onto which
							// PartsStrokePanelChanged then copies the panel's brush.
							FieldText fieldText = frame.InternalParts as FieldText;
							stroke = fieldText.Font.Stroke as Pen;
						}
					}
					else if (frame.InternalParts is FieldImage)
					{
						// A frame holding a FieldImage returns the image's attribute stroke
						// whatever the event kind.
						FieldImage fieldImage = frame.InternalParts as FieldImage;
						stroke = fieldImage.Attributes.Stroke as Pen;
					}
				}
				else if (parts is CftNumberFrame)
				{
					// A CftNumberFrame is handled like a DataFrame holding text, but one holding a
					// FieldImage gives null.
					CftNumberFrame cFrame = parts as CftNumberFrame;
					if (cFrame.InternalParts is FieldText)
					{
						//Strokeイベントだったら中のとことしゃないところへ
						if (changeEvent == ChangeDataEvent.FILL_LINECOLORE ||
							changeEvent == ChangeDataEvent.STROKE_SIZE ||
							changeEvent == ChangeDataEvent.STROKE_DASHSTYLE
							)
						{
							FieldText bace = cFrame.InternalParts as FieldText;
							stroke = bace.Frame.Stroke;
						}
						else
						{
							FieldText fieldText = cFrame.InternalParts as FieldText;
							stroke = fieldText.Font.Stroke as Pen;
						}
					}
				}
				else if (parts is LineAtl)
				{
					// Plain figures return their own Stroke for every event kind, or null when it
					// is not a Pen.
					LineAtl LineParts = parts as LineAtl;
					stroke = LineParts.Stroke as Pen;
				}
				else if (parts is EllipseAtl)
				{
					EllipseAtl eParts = parts as EllipseAtl;
					stroke = eParts.Stroke as Pen;
				}
				else if (parts is PolyBezierAtl)
				{
					PolyBezierAtl pbParts = parts as PolyBezierAtl;
					stroke = pbParts.Stroke as Pen;
				}
				else if (parts is PolygonAtl)
				{
					PolygonAtl pgParts = parts as PolygonAtl;
					stroke = pgParts.Stroke as Pen;
				}
				else if (parts is PolyLineAtl)
				{
					PolyLineAtl plParts = parts as PolyLineAtl;
					stroke = plParts.Stroke as Pen;
				}
				else if (parts is RectangleAtl)
				{
					RectangleAtl rParts = parts as RectangleAtl;
					stroke = rParts.Stroke as Pen;
				}
				else if (parts is ArcAtl)
				{
					ArcAtl aParts = parts as ArcAtl;
					stroke = aParts.Stroke as Pen;
				}
			}
			// Null here, for a part that is not editable or of an unlisted type, makes the caller
			// leave the part unchanged.
			return stroke;
		}
		#endregion

		#endregion
	}
}
