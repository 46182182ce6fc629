/*
 * Handles the main form's canvas events and the menu commands around them: the cursor position in
 * the status bar, file drag and drop, reloading an image by double-click, and the page context
 * menu. A drop either opens design files or turns each image into a fixed image frame. Context
 * menu items are shown or enabled from the Can* properties and toolbar buttons, and a click on one
 * runs the matching main menu item. Frame text is rebuilt from the data table on focus, F5 and tab
 * changes, and the database is linked, converted or released through _dataWindow and _document.
 * Form tabs are inserted, renamed and deleted with _document.Pages kept in step with tabControl.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Security;
using System.Security.Cryptography;
using System.Security.Permissions;

using System.Data.OleDb;
using EvvoDex.Library.Database;

using Microsoft.Win32;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Tables;
using EvvoDex.Core.Parts.Barcode;

namespace EvvoDex.Template
{
	/// <summary>
	/// MainForm の概要の説明です。
	/// </summary>
	public partial class MainForm : Form
	{
		private void viewHost_MouseLocationChanged(object sender, MouseLocationChangedEventArgs e)
		{
			// The resource string is a format whose placeholders receive the X and Y carried by
			// the event.
			cursorLabel.Text = string.Format(
				Properties.Resources.DisplayFormat_StatusCursor, e.X, e.Y);
		}

		private void viewHost_ViewDragEnter(object sender, DragEventArgs e)
		{
			
			// Only file-list drags are considered, and Effect is set to Copy only further down. On
			// every other path it is left untouched, so the view does not offer a copy drop.
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] pathNames = (string[])e.Data.GetData(DataFormats.FileDrop);
			
				//偽造防止
				if (Program.pType == PRODUCT_TYPE.CARD_SE && _document.Authority.ManagementMode
					&& !_document.Authority.IsAuthorityManagement && Documents.Files.IsImageFile(pathNames[0]))
				{
					// In CARD_SE management mode without management authority, the drag is refused
					// by returning before Effect is set, if its first path is an image.
					return;
				}
				// Acceptance is judged on the first path only. A drag whose first file is
				// acceptable shows Copy even if later files are not.
				if (Documents.Files.IsAcceptableFile(pathNames[0]))
				{
					e.Effect = DragDropEffects.Copy;
				}
			}
		}

		private void viewHost_ViewDragDrop(object sender, DragEventArgs e)
		{
			
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] pathNames = (string[])e.Data.GetData(DataFormats.FileDrop);
				//ひとつのドロップで画像線図のどちらも読み込もうとしているかどうか調べる
				if (Documents.Files.DocImageCombine(pathNames))
				{
					MessageBox.Show("画像ファイルとデザインファイルを同時に読み込むことは出来ません。", Properties.Resources.Message_Warning,
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				// The index i is passed on to MakeDropImageFile, where it staggers the frames made
				// from one drop.
				for (int i = 0; i < pathNames.Length; i++)
				{
					//エディタ版の場合管理モードより画像ファイルのドロップを禁止する
					if (Program.pType == PRODUCT_TYPE.CARD_SE && _document.Authority.ManagementMode
						&& !_document.Authority.IsAuthorityManagement)
					{
						// In the restricted mode only design files are handled, and the first one
						// found is opened and ends the drop. Image paths are passed over without a
						// message.
						if (Folder.CheckFileExtention(pathNames[i]))
						{
							//ファイルを読み込む
							OpenDocumentFile(pathNames[i]);
							return;
						}
					}
					else
					{
						//画像の場合
						if (Documents.Files.IsImageFile(pathNames[i]))
						{
							// Each image path gets its own new frame. Paths that are neither
							// images nor design files are ignored.
							MakeDropImageFile(sender, e, pathNames, i);
						}
						else if (Folder.CheckFileExtention(pathNames[i]))
						{//Ａ４サイズオーバーオープン対応
							 // Only a LimitOver result stops the loop. Any other result moves on
							 // to the next path, so one drop can open several design files in
							 // turn.
							 if (this.OpenDocumentFile(pathNames[i]) == Common.DocOpenResult.LimitOver)
								return;
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds a fixed image frame from pathNames[i] at the drop point and adds it to the page.
		/// In LABEL_CREATE_LITE nothing happens. The frame is added only when the image loaded, so
		/// a failed load leaves no empty frame on the page.
		/// </summary>
		private void MakeDropImageFile(object sender, DragEventArgs e, string[] pathNames, int i)
		{
			//エディタ版のみ行なう
			if (Program.pType != PRODUCT_TYPE.LABEL_CREATE_LITE){
				//固定画像枠の作成
				DataFrame frame = new DataFrame();
				// Regist is called through the FrameBase view. InternalParts is read only after
				// it, because that is where the FieldImage to configure comes from.
				FrameBase baseframe = frame;
				baseframe.Regist(typeof(Parts.FieldImage));
				baseframe.FrameType = FrameTypes.Image;
				Parts.FieldImage fImage = baseframe.InternalParts as Parts.FieldImage;
				// Fix marks the image as coming from the file, not from a data table column.
				fImage.DataType = Common.DataTypes.Fix;

				// A transparent stroke gives the new frame no visible border.
				baseframe.Stroke = EvvoDex.Core.Common.Pens.Transparent;
				// The frame is linked to the form's shared frame table like the other frames.
				frame.FrameTable = _frameTable;

				//画像を点線で表示するエラー対策
				bool success = false;
				
				//特殊ファイルの場合
				if (Documents.Files.CheckSpecialFile(pathNames[i]))
				{
					//エディタ版のみ
					if (Program.pType == PRODUCT_TYPE.CARD_SE)
					{
						// Special files are read only in CARD_SE. In other products success stays
						// false, so no frame is added for them.
						success = fImage.ReadSpecialFile(pathNames[i]);
					}
				}
				else
				{
					success = fImage.Source.Load(pathNames[i]);
				}

				if (success)
				{
					// The source path is stored so the document can save where the image came
					// from.
					fImage.FixImagePath = pathNames[i];//保存用「ファイル名」

					//画像解像度(画像の実サイズ計算に使用)
					double dotDpix = fImage.Source.DpiX / Resulution.inchMagnification;//dpi
					double dotDpiy = fImage.Source.DpiY / Resulution.inchMagnification;//dpi

					Control c = sender as Control;
					// The drag coordinates are screen coordinates. They are first made
					// client-relative to the view control, then converted by the tool manager into
					// page output units.
					Point pF = c.PointToClient(new Point(e.X, e.Y));
					PointF pPage = _toolManager.TransformPointToOutputUnit(sender, pF);
					// Each frame is shifted 3 units right and down per index. For example, the
					// third dropped file (i = 2) lands 6 units from the drop point. Every new
					// frame starts 20 by 20 units.
					frame.Bounds = new RectD(
						pPage.X + i * 3, pPage.Y + i * 3,
						20d, 20d);
					
					PartsCollection parts = _toolManager.PartsList;
					// Adding the frame to the tool manager's part list is what places it on the
					// page.
					parts.Add(frame);
				}
			}
		}

		/// <summary>
		/// Scans the parts from the end and acts only on the first selected part it meets, then
		/// returns. With several parts selected, only that one is considered, and nothing happens
		/// if it is not a fixed image frame.
		/// </summary>
		private void viewHost_DoubleClickInParts(object sender, System.EventArgs e)
		{
			//選択中の固定画像枠に画像ファイルを読み込む
			PartsCollection parts = _toolManager.PartsList;
			for (int i = parts.Count - 1; i >= 0; i--)
			{
				if (parts[i].Selected)
				{
					DataFrame frame = parts[i] as DataFrame;
					Parts.FieldImage fImage = (frame != null && frame.FrameType == FrameTypes.Image) ? frame.InternalParts as Parts.FieldImage : null;
					if (fImage != null && fImage.DataType == Common.DataTypes.Fix)
					{
						string pathName = PropertyManager.OpenImageFileDialog(string.Empty);
						// An empty path means the dialog was cancelled. FixImagePath changes only
						// when the new image actually loaded, so a failed load keeps the old path.
						if (pathName.Length > 0 && fImage.Source.Load(pathName))
						{
							fImage.FixImagePath = pathName;//保存用「ファイル名」
						}
					}
					return;
				}
			}
		}

		private void viewHost_MousePositionChanged(object sender, MouseEventArgs e)
		{
			// Pointer movement is passed straight to the tool manager.
			_toolManager.MousePotionChanged(sender, e);
		}

		private void viewHost_ZoomShowUpdate(object sender, System.EventArgs e)
		{
			// A zoom display update is handled the same way as a zoom ratio change.
			this.viewHost_ZoomRatioChanged(sender,e);
		}

		private void pageContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{

			// The handler reacts only when it is opening the page context menu itself.
			if (sender == pageContextMenuStrip)
			{
				bool isLineMenuVisible = this.CanLineProperty; //PR13Default
				bool isCellMenuVisible = this.CanCellProperty; //PR13Default
				// Line or cell mode is on when either property is available, the same as
				// isLineMenuVisible || isCellMenuVisible.
				bool isLineMode = isLineMenuVisible ? true : isCellMenuVisible;
			
				// In line or cell mode, every object editing, z-order and move item is hidden.
				// Otherwise they are all shown and then enabled individually below.
				this.menuPageCut.Visible = !isLineMode;
				this.menuPageCopy.Visible = !isLineMode;
				this.menuPagePaste.Visible = !isLineMode;
				this.menuPageClear.Visible = !isLineMode;
				this.menuPageZOrderFront.Visible = !isLineMode;
				this.menuPageZOrderForward.Visible = !isLineMode;
				this.menuPageZOrderBackward.Visible = !isLineMode;
				this.menuPageZOrderBack.Visible = !isLineMode;
				this.menuPageGroup.Visible = !isLineMode;
				this.menuPageUngroup.Visible = !isLineMode;
				this.menuPageRegroup.Visible = !isLineMode;

				this.toolStripSeparator400.Visible = !isLineMode;
				this.toolStripSeparator14.Visible = !isLineMode;
				this.menuPageZOrder.Visible = !isLineMode;
				this.menuPageMove.Visible = !isLineMode;
				this.menuPageMoveLeft.Visible = !isLineMode;
				this.menuPageMoveCenter.Visible = !isLineMode;
				this.menuPageMoveRight.Visible = !isLineMode;
				this.menuPageMoveSpaceX.Visible = !isLineMode;
				this.menuPageMoveTop.Visible = !isLineMode;
				this.menuPageMoveMiddle.Visible = !isLineMode;
				this.menuPageMoveBottom.Visible = !isLineMode;
				this.menuPageMoveSpaceY.Visible = !isLineMode;

				// Enabled states come from the same Can* properties and toolbar buttons the main
				// UI uses, so the context menu offers what the toolbar offers.
				if (!isLineMode)
				{//通常のオブジェクトの場合
					//編集系
					this.menuPageCut.Enabled = this.CanEditCut;
					this.menuPageCopy.Enabled = this.CanEditCopy;
					this.menuPagePaste.Enabled = this.CanEditPaste;
					this.menuPageClear.Enabled = this.CanEditDelete;

					this.menuPageZOrderFront.Enabled = this.CanLayoutZOrderFront;
					this.menuPageZOrderForward.Enabled = this.CanLayoutZOrderForward;
					this.menuPageZOrderBackward.Enabled = this.CanLayoutZOrderBackward;
					this.menuPageZOrderBack.Enabled = this.CanLayoutZOrderBack;

					this.menuPageGroup.Enabled = this.CanLayoutGroup;
					this.menuPageUngroup.Enabled = this.CanLayoutUngroup;
					this.menuPageRegroup.Enabled = this.CanLayoutRegroup;

					this.toolStripSeparator400.Visible = true;
					// Each parent submenu is enabled when at least one of its children would do
					// something.
					this.menuPageZOrder.Enabled = this.MenuPageZOrderEnable();
					this.menuPageMove.Enabled = this.MenuPageMoveEnable();

					this.menuPageMoveLeft.Enabled = toolLayoutMoveLeft.Enabled;
					this.menuPageMoveCenter.Enabled = toolLayoutMoveCenter.Enabled;
					this.menuPageMoveRight.Enabled = toolLayoutMoveRight.Enabled;
					this.menuPageMoveSpaceX.Enabled = toolLayoutMoveSpaceX.Enabled;

					this.menuPageMoveTop.Enabled = toolLayoutMoveTop.Enabled;
					this.menuPageMoveMiddle.Enabled = toolLayoutMoveMiddle.Enabled;
					this.menuPageMoveBottom.Enabled = toolLayoutMoveBottom.Enabled;
					this.menuPageMoveSpaceY.Enabled = toolLayoutMoveSpaceY.Enabled;
					
					// For ordinary objects both style submenus are hidden. The branch further down
					// changes them only when line or cell mode is on.
					this.menuPageCellStyle.Visible = false;
					this.menuPageCellStyle.Enabled = false;
					this.menuPageLineStyle.Visible = false;
					this.menuPageLineStyle.Enabled = false;
				}
				else
				{
					// The items are already hidden in this mode. Disabling them as well keeps
					// their states consistent.
					this.menuPageCut.Enabled = false;
					this.menuPageCopy.Enabled = false;
					this.menuPagePaste.Enabled = false;
					this.menuPageClear.Enabled = false;

					this.menuPageZOrderFront.Enabled = false;
					this.menuPageZOrderForward.Enabled = false;
					this.menuPageZOrderBackward.Enabled = false;
					this.menuPageZOrderBack.Enabled = false;

					this.menuPageGroup.Enabled = false;
					this.menuPageUngroup.Enabled =  false;
					this.menuPageRegroup.Enabled = false;

					this.toolStripSeparator400.Visible = false;
					this.menuPageZOrder.Enabled = false;
					this.menuPageMove.Enabled = false;

					this.menuPageMoveLeft.Enabled = false;
					this.menuPageMoveCenter.Enabled = false;
					this.menuPageMoveRight.Enabled = false;
					this.menuPageMoveSpaceX.Enabled = false;

					this.menuPageMoveTop.Enabled = false;
					this.menuPageMoveMiddle.Enabled = false;
					this.menuPageMoveBottom.Enabled = false;
					this.menuPageMoveSpaceY.Enabled = false;
				}

				//サブメニュー状態の設定
				if (isLineMenuVisible == true)
				{
					this.menuPageCellStyle.Visible = false;
					this.menuPageCellStyle.Enabled = false;

					this.menuPageLineStyle.Visible = isLineMenuVisible;
					this.menuPageLineStyle.Enabled = isLineMenuVisible;
				}
				else
				{
					if (isCellMenuVisible == true)
					{
						this.menuPageCellStyle.Visible = isCellMenuVisible;
						this.menuPageCellStyle.Enabled = isCellMenuVisible;
						this.menuPageLineStyle.Visible = false;
						this.menuPageLineStyle.Enabled = false;
					}
				}
			}
		}

		//オブジェクト移動メニューの制御用
		private bool MenuPageMoveEnable()
		{
			// Returns true as soon as any toolbar move or align button is enabled. The result
			// drives the parent menuPageMove item.
			if ( toolLayoutMoveLeft.Enabled ||
				toolLayoutMoveCenter.Enabled ||
				toolLayoutMoveRight.Enabled ||
				toolLayoutMoveSpaceX.Enabled ||

				toolLayoutMoveTop.Enabled||
				toolLayoutMoveMiddle.Enabled||
				toolLayoutMoveMiddle.Enabled||
				toolLayoutMoveSpaceY.Enabled )
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		//オブジェクトの重なり順序メニューの制御用
		private bool MenuPageZOrderEnable()
		{
			// True when any one of the four z-order moves is currently possible.
			if (this.CanLayoutZOrderFront ||
				this.CanLayoutZOrderForward ||
				this.CanLayoutZOrderBackward ||
				this.CanLayoutZOrderBack)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		//オブジェクトのプロパティなどのＶｉｅｗメニュー内呼出し用
		private void pageContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// In LABEL_CREATE_LITE, context menu clicks do nothing at all.
			if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
			{
				return;
			}
			ToolStripMenuItem clickedItem = e.ClickedItem as ToolStripMenuItem;

			ToolStripMenuItem parentMenu = null;
			ToolStripMenuItem subMenu = null;

			// Each context item is mapped to its main menu twin. Unmatched items leave subMenu
			// null and nothing runs.
			if (sender == pageContextMenuStrip)
			{
				if (clickedItem == menuPageCut)
				{
					parentMenu = this.menuEdit;
					subMenu = this.menuEditCut;
				}
				else if (clickedItem == menuPageCopy)
				{
					parentMenu = this.menuEdit;
					subMenu = this.menuEditCopy;
				}
				else if (clickedItem == menuPagePaste)
				{
					parentMenu = this.menuEdit;
					subMenu = this.menuEditPaste;
				}
				else if (clickedItem == menuPageClear)
				{
					parentMenu = this.menuEdit;
					subMenu = this.menuEditClear;
				}
				else if (clickedItem == menuPageGroup)
				{
					parentMenu = this.menuLayout;
					subMenu = this.menuLayoutGroup;
				}
				else if (clickedItem == menuPageUngroup)
				{
					parentMenu = this.menuLayout;
					subMenu = this.menuLayoutUngroup;
				}
			}
			else
			{
				if (clickedItem == menuPageRegroup)
				{
					parentMenu = this.menuLayout;
					subMenu = this.menuLayoutRegroup;
				}
			}

			// メニューアイテムが見つかった場合は実行す る
			if (parentMenu != null && subMenu != null )
			{
				// PerformClick raises the main menu item's Click, so the context menu reuses those
				// command handlers instead of duplicating them.
				subMenu.PerformClick();
			}
		}

		//オブジェクトのプロパティなどのＶｉｅｗメニュー内呼出し用
		private void pageContextMenuStrip_ItemClicked(object sender, EventArgs e)
		{
			// This overload matches on sender rather than on a clicked-item argument, so it serves
			// z-order and move items whose Click event is wired to it directly.
			ToolStripMenuItem parentMenu = null;
			ToolStripMenuItem subMenu = null;

			if (sender == menuPageZOrderFront)
			{
				parentMenu = this.menuLayout;
				subMenu = this.menuLayoutZOrderFront;
			}
			else if (sender == menuPageZOrderForward)
			{
				parentMenu = this.menuLayout;
				subMenu = this.menuLayoutZOrderForward;
			}
			else if (sender == menuPageZOrderBackward)
			{
				parentMenu = this.menuLayout;
				subMenu = this.menuLayoutZOrderBackward;
			}
			else if (sender == menuPageZOrderBack)
			{
				parentMenu = this.menuLayout;
				subMenu = this.menuLayoutZOrderBack;
			}
			else if (sender == menuPageMoveLeft)
			{
				parentMenu = this.menuLayout;
				subMenu = this.menuLayoutMoveLeft;
			}
			else if (sender == menuPageMoveCenter)
			{
				parentMenu = this.menuLayout;
				subMenu = this.menuLayoutMoveCenter;
			}
			else if (sender == menuPageMoveRight)
			{
				parentMenu = this.menuLayout;
				subMenu = this.menuLayoutMoveRight;
			}
			else if (sender == menuPageMoveSpaceX)
			{
				parentMenu = this.menuLayout;
				subMenu = this.menuLayoutMoveSpaceX;
			}
			else if (sender == menuPageMoveTop)
			{
				parentMenu = this.menuLayout;
				subMenu = this.menuLayoutMoveTop;
			}
			else if (sender == menuPageMoveMiddle)
			{
				parentMenu = this.menuLayout;
				subMenu = this.menuLayoutMoveMiddle;
			}
			else if (sender == menuPageMoveBottom)
			{
				parentMenu = this.menuLayout;
				subMenu = this.menuLayoutMoveBottom;
			}
			else if (sender == menuPageMoveSpaceY)
			{
				parentMenu = this.menuLayout;
				subMenu = this.menuLayoutMoveSpaceY;
			}

			// メニューアイテムが見つかった場合は実行す る
			if (parentMenu != null && subMenu != null)
			{
				subMenu.PerformClick();
			}
		}

		//画面にフォカーっが当たった場合
		void viewHost_ViewFocusedOn(object sender, System.EventArgs e)
		{
			// The focus flag is updated before the edit-state refresh is triggered.
			this.mainFocused = true;

			toolManager_EditStateChanged(this, System.EventArgs.Empty);

			// The current flag is saved and restored in finally, so the caller's setting comes
			// back even if ResetFrameText throws.
			bool isModifiedAvoidance = Common.AppShareCommand.isModifiedAvoidance;//現在の処理の一時退避を行う
			try
			{
				//表示だけ再表示するが、modifiedをセットしない
				Common.AppShareCommand.isModifiedAvoidance = true;
				ResetFrameText();
			}
			finally
			{
				//一時退避を戻す
				Common.AppShareCommand.isModifiedAvoidance = isModifiedAvoidance;
			}

		}

		//画面のフォカーっが外れた場合
		void viewHost_ViewFocusedOff(object sender, System.EventArgs e)
		{
			//メインフォカス解除
			this.mainFocused = false;
			toolManager_EditStateChanged(this, System.EventArgs.Empty);
		}

		/// <summary>
		/// The setter copies the values into the existing list instead of replacing it, so code
		/// holding the list sees the new contents. Assigning the same instance is skipped, because
		/// Clear would otherwise empty it before AddRange read from it.
		/// </summary>
		public List<bool> PrintReqList
		{
			get
			{
				return _printReqList;
			}
			set
			{
				if (value != _printReqList)
				{
					_printReqList.Clear();
					_printReqList.AddRange(value);
				}
			}
		}

		/// <summary>
		/// 明らかにテーブルに変更があった時だけ再描画を行う
		/// </summary>
		private void ResetFrameText()
		{
			// Rebuilds each DataFrame's displayed data as prefix + Text + suffix. For example,
			// prefix "No.", text "12" and an empty suffix give "No.12". Parts that are not
			// DataFrames are left alone, and any exception while building the text sets the data
			// to an empty string.
			PartsCollection parts = _toolManager.PartsList;
			if (parts != null)
			{
				//すべての関連の枠を調査する
				foreach (PartsBase p in parts)
				{
					DataFrame frame = p as DataFrame;
					if (frame != null)
					{
						try
						{
							//テキスト再取得（テーブルから最新のものを持ってくる）
							string textString = frame.Text;
							// Inserting at 0 prepends the prefix, and inserting at the current
							// Length appends the suffix.
							textString = textString.Insert(0, frame.PrefixText);
							textString = textString.Insert(textString.Length, frame.SuffixText);

							if (frame.InternalParts != null)
							{
								frame.InternalParts.Data = textString;
							}
						}
						catch
						{
							frame.InternalParts.Data = String.Empty;
						}

					}
				}//foreach
			}
		}

		/// <summary>
		/// 現在のページのDBとの連動している　FIXIMAGE以外の値を更新するだけ
		/// それ以外にはタブ毎に行うとFrameTableが作り直されている
		/// </summary>
		private void ResetFrameTabText()
		{
			// Before rebuilding the text, gives each DataFrame its own clone of the data window's
			// table, except in LABEL_CREATE_LITE. If cloning fails, that frame gets the shared
			// table, an error is shown and the method returns, so later frames are not refreshed.
			PartsCollection parts = _toolManager.PartsList;
			if (parts != null)
			{
				//すべての枠を調査する
				foreach (PartsBase p in parts)
				{
					DataFrame frame = p as DataFrame;
					if (frame != null)
					{
						// フレームテーブルを設定（ここでsortFilterが入るはず）
						if (Program.pType != PRODUCT_TYPE.LABEL_CREATE_LITE)
						{
							try
							{
								frame.FrameTable = this._dataWindow.Table.Clone();
							}
							catch
							{
								frame.FrameTable = this._dataWindow.Table;
								MessageBox.Show(Properties.Resources.Message_CloneError,Properties.Resources.Message_Error,MessageBoxButtons.OK,MessageBoxIcon.Error);
								return;
							}
						}


						//テキスト再取得（テーブルから最新のものを持ってくる）
						string textString = frame.Text;
						textString = textString.Insert(0, frame.PrefixText);
						textString = textString.Insert(textString.Length, frame.SuffixText);

						if (frame.InternalParts != null)
						{
							frame.InternalParts.Data = textString;
						}
					}
				}//foreach
			}
		}

		//----------------------------------------
		//コマンドメソッド
		//----------------------------------------

		private void menuHelp_Click(object sender, EventArgs e)
		{
		}

		private void MainForm_KeyDown(object sender, KeyEventArgs e)
		{
			// F5 redraws only when the frame table holds more than one row.
			if (e.KeyCode == Keys.F5)
			{
				if (this._frameTable.DataTable.Rows.Count > 1)
				{
					ReDrawing();
				}
			}

			if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
			{
				// In LABEL_CREATE_LITE the key press is always let through to the focused control.
				e.SuppressKeyPress = false;
			}
            // ctrl + Numpad0(テンキー)=>Zoom
			if ((e.Modifiers & Keys.Control) == Keys.Control)
			{
				if (e.KeyCode == Keys.NumPad0)
				{
					// Ctrl+NumPad0 acts like choosing the fit-both zoom item. The event args are
					// passed as null.
					this.menuView_ItemClicked(this.menuViewZoomFitBoth, null);
				}
			}
		}

		private void ReDrawing()
		{
			// No redraw happens while ReferenceDBSetting is on. Otherwise the database file is
			// checked before the frame text is rebuilt from it.
			if (UserSettings.Current.ReferenceDBSetting)
			{
				return;
			}
			//再描画時にファイル不良がいないかチェック対策
			CheckExistDBFile();

			ResetFrameText();
		}

		private void dataViewToolStripMenuItem_Click(object sender, EventArgs e)
		{
			//編集系の場合は管理者パスワード
			if (Program.pType == PRODUCT_TYPE.CARD_SE)
			{
				// Only CARD_SE hands its authority to the data window. The management-mode check
				// below applies to every product and keeps the window hidden without management
				// authority.
				_dataWindow.AManage = _document.Authority;
			}
			if (!_document.Authority.IsAuthorityManagement && _document.Authority.IsManegementMode)
			{
				return;
			}

			SwitchVisibleDataWindow();	

		}

		private void registViewToolStripMenuItem_Click(object sender, EventArgs e)
		{
			//窓口版の場合のみ管理モードの存在をチェック
			if (Program.pType == PRODUCT_TYPE.CARD_SE)
			{
				if (_document.Authority.ManagementMode)
				{
					// In CARD_SE management mode the user must confirm. OK sets InitialWait and
					// carries on, and cancel leaves everything unchanged.
					DialogResult dlgresult = MessageBox.Show("現在管理モードが設定されています。\r\nデータベースのインポートを行うと管理モードが外れますが、処理を続けてよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (dlgresult == DialogResult.OK)
                    {
						_document.Authority.InitialWait = true;
					}
					else
					{
						return;
					}
				}
			}

			// The table is set up and the option UI refreshed only when linking succeeds.
			if (OnFileDBLink(true, true))
			{
				//初期化呼び出し   
				SetDBTable(true);
				OptionDBUichanged(DialogResult.OK);
			}

		}
		private void SetDBTable(bool msgShow)
		{
			// Recomputes the numeric limit and publishes the data window's table through
			// AppShareCommand. When a document exists and the index change is allowed, its saved
			// record index is restored. The spin box is 1-based, so RecordIndex 4 shows as 5.
			ChangeNumericMax();
			Common.AppShareCommand.dbTable = _dataWindow.Table.DataTable;

			if (this._document != null)
			{
				bool isChange = IsOkChangeIndex();
				if (isChange)
				{
					_toolManager.GridCurrentIndex = _document.DocState.RecordIndex;
					decimal d = 1;
					decimal.TryParse((_document.DocState.RecordIndex + 1).ToString(), out d);

					toolStripNumeric.Value = d;
				}
			}
			else
			{
				_toolManager.GridCurrentIndex = 0;
			}
		}

		//DBをバーストしてインナー形式に変更する
		private void toInnerDBToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// After confirmation, turns ReferenceDBSetting on and refreshes the UI. The relative
			// path is then cleared and the path type set to FULL, and marking the document
			// modified makes the change get saved.
			DialogResult dlgresult = MessageBox.Show(
				Properties.Resources.Message_ConfirmBurstOfLink + Environment.NewLine
				+ Properties.Resources.Message_ConfirmBurstOfLink2,
				 Properties.Resources.Message_Confirmation, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

			if (dlgresult == DialogResult.OK)
			{
				//オプション
				UserSettings.Current.ReferenceDBSetting = true;

				OptionDBUichanged(DialogResult.OK);

				_document.ExternalDatabase.RelativeDBPath = String.Empty;
				_document.ExternalDatabase.PathType = Common.PATH_TYPE.FULL;

				_document.IsModified = true;
			}
		}

		/// <summary>
		/// Applies the database settings, switches the data window to the current mode and updates
		/// the menu states. Only an Ignore result also relinks the database by absolute path.
		/// </summary>
		private void OptionDBUichanged(DialogResult result)
		{
			//オプションの初期化情報
			SetDBSetting();

			_dataWindow.SelectRefrectionDBType(UserSettings.Current.ReferenceDBSetting);

			//DB情報を画面に反映
			ChangeCtrlEnableForDBType();

			if (result == DialogResult.Ignore)
			{
				OnFileDBLink(true, false);//絶対パスで開く
			}
		}
		
		//データアップデートボタンの変更
		private void ChangeCtrlEnableForDBType()
		{
			//条件のコントロールコンポーネントの変更
			//内臓と外部で呼び出し条件が異なる
			if (_dataWindow.GridView.RowCount + (_dataWindow.QueryExecute ? 1 : 0) > 1)
			{
				//データ更新
				updateDBToolStripMenuItem.Enabled = !UserSettings.Current.ReferenceDBSetting;
			}
			else
			{
				// Reached when the grid rows plus one for an executed query total at most 1, for
				// example one row and no query. Updating is then disabled in either mode.
				updateDBToolStripMenuItem.Enabled = false;
			}

			//DB連動外す、DB破棄
			if (UserSettings.Current.ReferenceDBSetting)
			{
				// The same menu item reads as delete when ReferenceDBSetting is on, and as unlink
				// otherwise.
				registCancelToolStripMenuItem.Text = "データベース削除(&C)";
			}
			else
			{
				registCancelToolStripMenuItem.Text = "データベース解除(&C)";
			}
			//DBインナー形式へ変換
			toInnerDBToolStripMenuItem.Enabled = !UserSettings.Current.ReferenceDBSetting;

		}

		private void liteDocToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Asks for confirmation and then releases the database. The CARD_SE management-mode path
		/// returns early, so ReferenceDBSetting is left as it was there. The other confirmed paths
		/// end by turning it on, and a cancel returns with nothing changed.
		/// </summary>
		private void registCancelToolStripMenuItem_Click(object sender, EventArgs e)
		{
			//窓口版の場合のみ管理モードの存在をチェック
			if (Program.pType == PRODUCT_TYPE.CARD_SE)
			{
				if (_document.Authority.ManagementMode)
				{
					//確認そのままダイアログを表示
					DialogResult dlgresult = MessageBox.Show("現在管理モードが設定されています。\r\nデータベースのクリアを行うと管理モードが外れますが、処理を続けてよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
					if (dlgresult == DialogResult.OK)
					{
						ReleaseDB(true);
						//管理モードの条件をクリアする
						if (_dataWindow.GridView.RowCount <= 1)
						{
							// Management conditions are cleared only when the release left the
							// grid with at most one row.
							_document.Authority.ClearManagement();
						}

						return;
					}
					else
					{
						return;
					}
				}
				else
				{
					string strMessage = string.Empty;
					if (UserSettings.Current.ReferenceDBSetting)
					{
						strMessage = Properties.Resources.Message_ConfirmRemoveInnerDb;
					}
					else
					{
						strMessage = Properties.Resources.Message_ConfirmRemoveOuterDb;
					}
					//確認そのままダイアログを表示
					DialogResult dlgresult = MessageBox.Show(strMessage,
						Properties.Resources.Message_Confirmation, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
					if (dlgresult == DialogResult.OK)
					{
						ReleaseDB(true);
					}
					else
					{
						return;
					}
				}
			}
			else
			{
				string strMessage = string.Empty;
				if (UserSettings.Current.ReferenceDBSetting)
				{
					strMessage = Properties.Resources.Message_ConfirmRemoveInnerDb;
				}
				else
				{
					strMessage = Properties.Resources.Message_ConfirmRemoveOuterDb;
				}
				//確認そのままダイアログを表示
				DialogResult dlgresult = MessageBox.Show(strMessage,
					Properties.Resources.Message_Confirmation, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
				if (dlgresult == DialogResult.OK)
				{
					ReleaseDB(true);
				}
				else
				{
					return;
				}
			}

			UserSettings.Current.ReferenceDBSetting = true;
		}

		private void ReleaseDB()
		{
            // Clears the modified flags, empties the data without asking, and resets the
            // document's link fields, the record index and the temporary folder. QueryExecute is
            // reset only at the end, after the update menu state has already been computed with
            // it.
            _dataWindow.dataGridView1.IsModified = false;
            _dataWindow.DataIsModified = false;
			_dataWindow.ClearDBWithoutConfirming();
			_dataWindow.ColmunsName.Clear();
			
			//条件のコントロールコンポーネントの変更
			//内臓と外部で呼び出し条件が異なる
			if (_dataWindow.GridView.RowCount + (_dataWindow.QueryExecute ? 1 : 0) > 1)
			{
				//データ更新
				updateDBToolStripMenuItem.Enabled = !UserSettings.Current.ReferenceDBSetting;
			}
			else
			{
				updateDBToolStripMenuItem.Enabled = false;
			}

			_document.FrameDataFullPath = String.Empty;
			_document.FrameDataRelativePath = String.Empty;
			_document.DbLinkType = DBLink.NONE.ToString();

			ChangeNumericMax();
			ChangeDBRefrectionMenu();

			_toolManager.GridCurrentIndex = 0;

			//一時ファイルを削除する
			Folder.ClearTemporaryFolder();

			_dataWindow.QueryExecute = false;
		}

		private void ReleaseDB(bool isModified)
		{
			// Runs the data window's new-file action. When DbNew is false afterwards, the method
			// returns and leaves the link and document fields untouched.
			_dataWindow.toolFileNew_Click(null, null);
			if (!_dataWindow.DbNew)
			{
				return;
			}

			// QueryExecute is reset before the row check below, so updating stays enabled only
			// when the grid itself has more than one row.
			_dataWindow.QueryExecute = false;
			_document.FrameDataFullPath = String.Empty;
			_document.FrameDataRelativePath = String.Empty;
			_document.DbLinkType = DBLink.NONE.ToString();
			// The caller decides whether the cleared data counts as modified.
			_dataWindow.DataIsModified = isModified;
			_dataWindow.ColmunsName.Clear();
			//条件のコントロールコンポーネントの変更
			//内臓と外部で呼び出し条件が異なる
			if (_dataWindow.GridView.RowCount + (_dataWindow.QueryExecute ? 1 : 0) > 1)
			{
				//データ更新
				updateDBToolStripMenuItem.Enabled = !UserSettings.Current.ReferenceDBSetting;
			}
			else
			{
				updateDBToolStripMenuItem.Enabled = false;
			}

			ChangeNumericMax();
			ChangeDBRefrectionMenu();

			_toolManager.GridCurrentIndex = 0;

			//一時ファイルを削除する
			Folder.ClearTemporaryFolder();
		}

		//管理者設定
		private void liteSettingToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Column names are handed to the authority before the dialog opens. On OK the dialog's
			// authority replaces the document's, and the document is marked modified only if the
			// dialog reports a change.
			_document.Authority.DbColmns = _dataWindow.ColmunsName;

			ManagementSettingForm managementForm =
				new ManagementSettingForm(
				_document.Authority, _dataWindow.GridView.ColumnNames, ActiveViewHost.Page.GetEditableFixedText());

			if (managementForm.ShowDialog() == DialogResult.OK)
			{
				_document.Authority = managementForm.Authority;

				if (managementForm.IsModified)
				{
					_document.IsModified = true;
				}
			}
		}

		#region フォーム編集メニューコマンド

		//------------------------------------------------
		//フォームメニューボタンイベント
		//------------------------------------------------
		private void  dataBaseToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Refreshes the database menu's item states each time the menu is clicked.
			ChangeDBRefrectionMenu();
		}

		/// <summary>
		/// フォーム印刷要求追加
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void formIncertToolStripMenuItem_Click(object sender, EventArgs e)
		{
			FormTabInsert();
		}

		/// <summary>
		/// フォーム名変更
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void formNameChangeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			FormTabRename();
		}

		/// <summary>
		/// フォームの印刷要求を削除
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void formDeleteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			FormTabDelete();
		}

		/// <summary>
		/// フォーム印刷要求コピー
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void formCopyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			FormTabCopy();
		}

		private void FormTabInsert()
		{
			// Adds a new page right after the selected tab, for example at index 2 when tab 1 of 3
			// is selected. The page is inserted into _document.Pages and tabControl at the same
			// index so page order and tab order stay aligned.
			int tabCount = this.tabControl.TabCount;
			// Mono's TabControl reports SelectedIndex 0 with no pages until it has a handle, so an
			// empty control is read as -1 here.
			int tabIndex = (tabCount > 0) ? this.tabControl.SelectedIndex : -1;
			TabPage tabPage = (tabCount > 0) ? this.tabControl.SelectedTab : null;
			// The new page goes right after the selected tab. With no tabs the index is -1, so it
			// is inserted at 0.
			int creatId = tabIndex + 1;

			Documents.Page page = new Documents.Page();
			page.Name = GetFormName(SUFFIX_TYPE.NEW, page);
			// The id is worked out from the ids already in use.
			page.Id = GetFormID(this.GetFormIDList()).ToString();

			if (tabCount > 0)
			{
				// A new page copies the paper and SameLayout of the selected page. With no tabs,
				// it keeps the defaults of a fresh Page.
				page.Paper = _document.Pages[tabIndex].Paper.Clone();
				page.SameLayout = _document.Pages[tabIndex].SameLayout; //NPR15Default
			}

			//エディタ版
			//フリー版対策
			if (page.LayoutList.Count == 0)
			{
				// One empty Layout is created per label the paper holds, for example four layouts
				// for a four-label sheet.
				int intLabelCount = page.Paper.GetLabelCount(page.SameLayout);

				// すべてのページ用レイアウトを作って回る
				for (int intLabel = 0; intLabel < intLabelCount; intLabel++)
				{
					Documents.Layout layout = new Documents.Layout();
					// レイアウトリストに追加
					page.LayoutList.Add(layout);
				}
			}

			_document.Pages.Insert(creatId, page);
			tabPage = this.InsertTabPage(creatId, page, 0);

			if (tabCount == 0)
			{
				// The first page of an empty document is not counted as an edit. Handles and
				// selection are refreshed instead of switching tabs.
				_document.IsModified = false;
				_toolManager.UpdateHandles();
				this.toolManager_SelectedPartsChanged(this, System.EventArgs.Empty);
			} 
			else
			{
					   // Otherwise the new tab is selected and the property panel reset to
					   // defaults.
					   this.tabControl.SelectedTab = tabPage;
					   this.SetPropertyDefault();
			}
			this.TabPageMenuEnable();
		}

		private void FormTabRename()
		{
			try
			{
				int tabCount = this.tabControl.TabCount;
				int tabIndex = this.tabControl.SelectedIndex;
				TabPage currentTab = this.tabControl.SelectedTab;
				ViewHost viewHost = this.ActiveViewHost;
				Documents.Page page = viewHost.Page;
				// The rename dialog opens with the current page name. Only OK changes both the
				// page name and the tab caption, and any exception is written to the debug log
				// instead of being shown.
				TabRename fn = new TabRename(this._document);
				fn.PageName = page.Name; //NPR15Default

				if (fn.ShowDialog() == DialogResult.OK)
				{
					page.Name = fn.PageName;
					currentTab.Text = page.Name;
				}
			}
			catch (Exception er)
			{
				CreateDebug.WriteLine(
				  TraceLevel.Error,
				  "FormTabRename() Error {0}",
				  new string[] { er.Message }
				);
			}
		}

		private void FormTabDelete()
		{
			try
			{
				int tabCount = this.tabControl.TabCount;
				int tabIndex = this.tabControl.SelectedIndex;
				TabPage currentTab = this.tabControl.SelectedTab;

				// Deletion needs more than one tab and a Yes answer, so the last remaining form
				// cannot be deleted.
				if (tabCount > 1 &&
				  DialogResult.Yes == MessageBox.Show(Properties.Resources.Message_RemoveTab
				  , Properties.Resources.Message_Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
				)
				{
					ViewHost viewHost = this.ActiveViewHost;
					Documents.Page page = viewHost.Page;
					// The tab is removed first, then the page is removed from the document by
					// reference, and the property panel is reset. Exceptions are logged, not
					// shown.
					this.RemoveTabPage(currentTab);
					this._document.Pages.Remove(page);
					SetPropertyDefault();
				}
			}
			catch (Exception er)
			{
				CreateDebug.WriteLine(TraceLevel.Error, "MainForm.cs FormTabDelete() Error!!! {0}", new string[] { er.Message });
			}
		}

		#endregion
	}
}
