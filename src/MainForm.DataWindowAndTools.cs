/*
 * Connects the main form to its data window and its tool manager. Data-window events flow in: a
 * row change hands the current record's field data and row index to the tool manager. Closing the
 * data window gives the DataFrames on the layout the result of cloning the window's table, walking
 * groups recursively, and rebuilds each frame's display string. Tool-manager events flow out as
 * toolbar check states, menu enablement, property-grid contents and status-bar labels, with
 * toolManager_EditStateChanged as the shared refresh that several handlers call last. The fields
 * _toolManager, _dataWindow, _document and _propertyManager are the shared state, and a tab's
 * ViewHost is found as the first control on its tab page.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;


using EvvoDex.Core.Common;
using EvvoDex.Core.Drawing;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Group;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Tables;
using EvvoDex.Core.Parts.CFTBarcode;

using EvvoDex.Library.Barcode;
using EvvoDex.Library.CFTBarcode;
using EvvoDex.Library.Controls;
using EvvoDex.Library.Database;
using EvvoDex.Library.ExpressionParser;
using EvvoDex.Library.Image;

using EvvoDex.Template.Documents;
using EvvoDex.Template.Tools;
using EvvoDex.Template.Parts;

using EvvoDex.Template.Common;
using EvvoDex.Template.Printing;
using EvvoDex.Template.Properties;
using System.Runtime.Serialization.Formatters.Soap;
using System.Web;
using System.Linq;


namespace EvvoDex.Template
{
    /// <summary>
    /// メインフォームです。
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// 名称変更した列の再アップロードを行う
        /// </summary>
        /// <param name="changedNameList"></param>
        /// <param name="parts"></param>
        private void UploadGroupColumns(List<string[]> changedNameList, PartsBase parts)
        {
            // Callers must pass a GroupBase: the as-cast yields null for any other type and the
            // loop below would then throw. Nested groups are handled by recursion, so frames at
            // any depth receive the renamed column.
            GroupBase gb = parts as GroupBase;

            foreach (PartsBase p in gb.PartsList)
            {
                // Only DataFrame and GroupBase children are visited; every other kind of part is
                // skipped.
                if (p is DataFrame)
                {
                    UploadColumns(changedNameList, p);
                }
                else if (p is GroupBase)
                {
                    // Recurse with the same rename list so deeper groups are processed the same
                    // way.
                    UploadGroupColumns(changedNameList, p);
                }
            }
        }

        // 名称変更した列の再アップロードを行う
        private void UploadColumns(List<string[]> changedNameList, PartsBase parts)
        {
            // Non-frames are ignored, so a caller may pass any part here.
            if (!(parts is DataFrame))
            {
                return;
            }
            DataFrame df = parts as DataFrame;
            if (df != null)
            {
                // Each entry is an {old name, new name} pair: item[0] is matched against the
                // frame's column and item[1] becomes its new name. Example: with the pair
                // {"Price", "UnitPrice"}, a frame bound to "Price" is rebound to "UnitPrice".
                foreach (string[] item in changedNameList)
                {
                    // Only the first matching pair is considered; the loop stops at it whether or
                    // not a rename happens, so later pairs with the same old name are ignored.
                    if (df.ColumnName == item[0])
                    {
                        // While the data window reports column deletion, the matching frame keeps
                        // its old column name and the rename is skipped.
                        if (_dataWindow.ColmunDelete == true)
                        {
                            break;
                        }
                        else
                        {
                            df.ColumnName = item[1];
                        }
                        break;
                    }
                }
            }
        }

        //ウィンドウを閉じようとした時、代わりにHideさせる
        private void dataWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling a user close keeps the window object alive so it can be reshown later;
            // closes for other reasons, such as application shutdown, are not cancelled.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }

            // In management mode without authority management the handler stops here, so the
            // window is not toggled; together with the cancel above it stays open on screen.
            if (_document.Authority.IsAuthorityManagement == false &&
                _document.Authority.IsManegementMode == true)
            {
                return;
            }

            // The window is visible when the user closes it, so the toggle hides it and unchecks
            // the data-view menu item.
            this.SwitchVisibleDataWindow();
        }

        //アクティブな行が変わった時、ツールマネージャに情報を渡す
        private void dataWindow_RowChanged(object sender, EventArgs e)
        {
            // Without a frame table there is no row index to follow, so the tool manager keeps its
            // current record.
            if (_frameTable == null) return;
            // The new record's fields are handed to the view before SelectionLabelPos repaints
            // it, so macro text is evaluated for that record.
            System.Collections.ArrayList datas = null;
            System.Collections.ArrayList names = null;
            // Both lists start as null and are filled through the ref parameters; the tool manager
            // receives whatever lists ChangeFieldData produces.
            AppShareCommand.ChangeFieldData(ref datas, ref names);
            _toolManager.FieldDatas = datas;
            _toolManager.FieldNames = names;
            _toolManager.SelectionLabelPos = _frameTable.RowIndex;
        }

        /// <summary>
        /// DataWindowの表示、非表示の切り替えを行います。
        /// </summary>
        public void SwitchVisibleDataWindow()
        {
            // Authority is handed to the window only for CARD_SE, and before visibility is
            // checked, so it is current whether the window is being shown or hidden.
            if (Program.pType == PRODUCT_TYPE.CARD_SE
                && _document.Authority != null)
            {
                _dataWindow.AManage = _document.Authority;
            }

            // Acts as a toggle: a visible window is hidden, otherwise it is prepared and shown;
            // the data-view menu check follows the result.
            if (_dataWindow.Visible)
            {
                _dataWindow.Hide();
                this.dataViewToolStripMenuItem.Checked = false;
            }
            else
            {
                try
                {
                    // The flag is raised for the whole opening sequence and cleared in the finally
                    // block, including after the early return or an exception, so code that reads
                    // it sees true only while the window is being opened.
                    _dataWindow.DuaringOpenFlag = true;
                    
                    //dataFormを初期化する。初期化は開くたびに行う必要あり //cst
                    if(Program.pType != PRODUCT_TYPE.CARD_SE){
                        // Columns 0 to 2 of the grid are hidden for every product except CARD_SE,
                        // which leaves them as they are.
                        for(int i=0;i<3;i++){
                            ((DataGridView)_dataWindow.GridView).Columns[i].Visible = false;
                        }
                    }
                    
                    try
                    {
                        // The document is assigned before Show so the window opens bound to the
                        // current document.
                        _dataWindow.ActiveDocument = _document;
                        _dataWindow.Show();
                        //システムテンプレートの場合、保存ボタンをDisableに //cst
                        if (Program.pType == PRODUCT_TYPE.CARD_SE)
                        {
                            _dataWindow.IsModifyCheck();
                        }
                        this.dataViewToolStripMenuItem.Checked = true;

                        // With management mode on and authority management off, the window stays
                        // shown but reference-DB selection, context setup and column limits are
                        // skipped; the finally block still clears the open flag.
                        if (_document.Authority.IsAuthorityManagement == false &&
                            _document.Authority.IsManegementMode == true)
                        {
                            return;
                        }
                        // These steps run only after Show; an exception anywhere in this inner
                        // block lands in the empty catch, so a window already shown stays shown
                        // and the rest of the setup is skipped.
                        _dataWindow.SelectRefrectionDBType(UserSettings.Current.ReferenceDBSetting);
                        _dataWindow.ContextChange();
                        if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
                        {
                            // Column limits taken from the document's authority apply only to
                            // LABEL_CREATE_LITE.
                            _dataWindow.SetLimitColmun(_document.Authority);
                        }

                    }
                    catch
                    {
                    }
                }
                finally
                {
                    _dataWindow.DuaringOpenFlag = false;
                }
            }
        }

        /// <summary>
        /// ユーザーデータ編集ウィンドウを閉じようとした時に代わりにHideさせる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void userdataedit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only user closes are cancelled; unlike the data-window handler nothing is hidden
            // here, so the window remains open on screen.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
        }
        
        /// <summary>
        /// DataWindowが閉じられた場合にTemplateで埋め込まれているdataInnerPartsを
        /// 初期化させる。
        /// </summary>
        private void dataWindow_ResetFrameText(object sender, EventArgs e)
        {
            // While an import is running the reset is skipped entirely: frames keep their current
            // tables, the grid index is untouched and no repaint is requested.
            if (AppShareCommand.bIsInporting)
            {
                Console.WriteLine("ResetFrameText ### CANCELED ###");
                return;
            }
            // Only top-level parts are walked here; groups are delegated to GroupResetFrameText,
            // which recurses into nested groups.
            PartsCollection pc = _toolManager.PartsList;
            if (pc != null)
            {
                foreach (PartsBase pb in pc)
                {
                    if (pb is GroupBase)
                    {
                        // for Group itself
                        GroupResetFrameText(pb);
                    }
                    else
                    {
                        DataFrame df = pb as DataFrame;
                        if (df != null)
                        {

                            // Each frame receives the result of Table.Clone(); both product
                            // branches make the same call.
                            try
                            {
                                if (Program.pType != PRODUCT_TYPE.LABEL_CREATE_LITE)
                                {
                                    df.FrameTable = _dataWindow.Table.Clone();

                                }
                                else
                                {

                                    df.FrameTable = _dataWindow.Table.Clone();
                                }

                            }

                            catch
                            {
                                // If cloning throws, the frame is pointed at the window's own
                                // table, an error box is shown and the whole reset stops, so later
                                // parts, the grid index and the tab-control repaint are all
                                // skipped.
                                df.FrameTable = _dataWindow.Table;
                                System.Windows.Forms.MessageBox.Show(Resources.Message_CloneError,
                                                                     Resources.Message_Error,
                                                                     System.Windows.Forms.MessageBoxButtons.OK,
                                                                     System.Windows.Forms.MessageBoxIcon.Error);
                                return;

                            }

                            // The display string is PrefixText + Text + SuffixText, built by
                            // inserting at position 0 and then at the end. Example: Text "12" with
                            // PrefixText "No." and SuffixText "-A" gives "No.12-A".
                            string ss = df.Text;
                            ss = ss.Insert(0, df.PrefixText);
                            ss = ss.Insert(ss.Length, df.SuffixText);

                            // Frames without internal parts leave the string unused; otherwise it
                            // becomes the internal part's Data through the IFrameInternalParts
                            // cast.
                            if (df.InternalParts != null)
                            {
                                ((IFrameInternalParts)df.InternalParts).Data = ss;
                            }

                        }

                        // This runs for every non-group top-level part, frame or not, so the grid
                        // index is rewritten once per such part; with no current cell it falls
                        // back to row 0.
                        if (this._dataWindow.dataGridView1.CurrentCell != null)
                        {
                            this._dataWindow.TManager.GridCurrentIndex = _dataWindow.dataGridView1.CurrentCell.RowIndex;
                        }
                        else
                        {
                            this._dataWindow.TManager.GridCurrentIndex = 0;
                        }
                    }
                }
            }


            //このTemplateで埋め込まれている再描画処理を起こす
            //TreeView内でオブジェクト名が空白になる現象が発生したので、その応急処置 【2013/12/24】
            this.tabControl.Invalidate(false);
        }
        
        /// <summary>
        /// グループ内のフレームのText情報をリセットする
        /// </summary>
        /// <param name="parts"></param>
        private void GroupResetFrameText(PartsBase parts)
        {
            // Same precondition as UploadGroupColumns: parts must be a GroupBase, and nested
            // groups are reached by recursion.
            GroupBase gb = parts as GroupBase;

            foreach (PartsBase p in gb.PartsList)
            {
                if (p is GroupBase)
                {
                    GroupResetFrameText(p);
                }
                else if (p is DataFrame)
                {
                    DataFrame df = p as DataFrame;
                    if (df != null)
                    {

                        // Mirrors the frame handling in dataWindow_ResetFrameText, but a clone
                        // failure returns only from this group level, and the caller then carries
                        // on with its remaining parts.
                        try
                        {
                            if (Program.pType != PRODUCT_TYPE.LABEL_CREATE_LITE)
                            {
                                df.FrameTable = _dataWindow.Table.Clone();

                            }
                            else
                            {

                                df.FrameTable = _dataWindow.Table.Clone();
                            }

                        }

                        catch
                        {
                            df.FrameTable = _dataWindow.Table;
                            MessageBox.Show(
                                Resources.Message_CloneError,
                                Resources.Message_Error,
                                System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Error);
                            return;
                        }

                        // Same PrefixText + Text + SuffixText assembly as for top-level frames.
                        string ss = df.Text;
                        ss = ss.Insert(0, df.PrefixText);
                        ss = ss.Insert(ss.Length, df.SuffixText);

                        if (df.InternalParts != null)
                        {
                            ((IFrameInternalParts)df.InternalParts).Data = ss;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// 選択中の編集をキャンセルできた場合にツールを設定する
        /// </summary>
        /// <param name="toolEvent"></param>
        /// <param name="param"></param>
        private void SetTool(ToolEvent toolEvent, object param)
        {
            // DoEditSelectCancel reports whether the current selection edit could be ended; when
            // it returns false the current tool stays active and param is dropped.
            bool canceled = _toolManager.DoEditSelectCancel();
            if (canceled)
            {
                _toolManager.SetTool(toolEvent, param);
            }
        }

        /// <summary>
        /// 全タブの ViewHost の Undo/Redo をリセットする
        /// </summary>
        private void ResetUndoRedo()
        {
            // Histories of all tabs are cleared, not only the active one. Each tab is expected to
            // hold a ViewHost as its first control, because the result is used without a null
            // check.
            foreach (TabPage page in this.tabControl.TabPages)
            {
                ViewHost viewHost = this.GetViewHost(page);
                viewHost.ResetUndoRedo();
            }
        }

        #region ToolManager event handlers

        /// <summary>
        /// ToolEvent が変更された時に、ツールの選択状態(ToolStripButtonのCheck状態)を変更し、
        /// ステータスバーに説明を表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolManager_ToolEventChanged(object sender, EventArgs e)
        {
            // The new ToolEvent value arrives boxed as the sender; a sender of any other type is
            // ignored.
            if (sender.GetType().Equals(typeof(ToolEvent)))
            {
                // Every button on the import strip is unchecked first, so among those buttons only
                // the one chosen in the switch below remains checked.
                foreach (ToolStripItem item in this.importToolStrip.Items)
                {
                    ToolStripButton menuitem = item as ToolStripButton;
                    if (menuitem != null)
                    {
                        menuitem.Checked = false;
                    }
                }

                switch ((ToolEvent)sender)
                {
                    case ToolEvent.Editing:
                    case ToolEvent.EditingSheet:
                        this.toolSelect.Checked = true;
                        // A status message is cleared only when it is longer than two characters
                        // and ends in one of the two shown two-character suffixes; the Length
                        // check keeps Substring in range. Example: a five-character text ending in
                        // either suffix becomes empty, and any other text stays.
                        if ((this.statusLabel.Text.Length > 2) &&
                            ((this.statusLabel.Text.Substring(this.statusLabel.Text.Length - 2, 2) == "挿入") ||
                             (this.statusLabel.Text.Substring(this.statusLabel.Text.Length - 2, 2) == "設定")))
                        {
                            this.statusLabel.Text = string.Empty;
                        }
                        break;

                    // Each insert tool checks its own button and shows that button's tooltip as
                    // the status text.
                    case ToolEvent.ImportText:
                        this.toolText.Checked = true;
                        this.statusLabel.Text = this.toolText.ToolTipText;
                        break;
                    case ToolEvent.ImportTypeAlign:
                        this.toolTypeAlign.Checked = true;
                        this.statusLabel.Text = this.toolTypeAlign.ToolTipText;
                        break;
                    case ToolEvent.ImportImage:
                        this.toolImage.Checked = true;
                        this.statusLabel.Text = this.toolImage.ToolTipText;
                        break;
                    case ToolEvent.ImportBarcodeCFT:
                        this.toolBarcodeCFT.Checked = true;
                        this.statusLabel.Text = this.toolBarcodeCFT.ToolTipText;
                        break;
                    case ToolEvent.ImportBarcodeGS1:
                        this.toolBarcodeGS1.Checked = true;
                        this.statusLabel.Text = this.toolBarcodeGS1.ToolTipText;
                        break;
                    case ToolEvent.ImportBarcodeAd:
                        this.toolBarcodeAd.Checked = true;
                        this.statusLabel.Text = this.toolBarcodeAd.ToolTipText;
                        break;
                    case ToolEvent.ImportNumber:
                        this.toolNumbering.Checked = true;
                        this.statusLabel.Text = this.toolNumbering.ToolTipText;
                        break;
                    case ToolEvent.ImportNumberBarcode:
                        this.toolNumberBarcode.Checked = true;
                        this.statusLabel.Text = this.toolNumberBarcode.ToolTipText;
                        break;
                    case ToolEvent.ImportDate:
                        this.toolDate.Checked = true;
                        this.statusLabel.Text = this.toolDate.ToolTipText;
                        break;
                    case ToolEvent.ImportTable:
                        this.toolTable.Checked = true;
                        this.statusLabel.Text = this.toolTable.ToolTipText;
                        break;
                    case ToolEvent.ImportLine:
                        this.toolLine.Checked = true;
                        this.statusLabel.Text = this.toolLine.ToolTipText;
                        break;
                    case ToolEvent.ImportRect:
                        this.toolRect.Checked = true;
                        this.statusLabel.Text = this.toolRect.ToolTipText;
                        break;
                    case ToolEvent.ImportEllipse:
                        this.toolEllipse.Checked = true;
                        this.statusLabel.Text = this.toolEllipse.ToolTipText;
                        break;
                    case ToolEvent.ImportPolygon:
                        this.toolPolygon.Checked = true;
                        this.statusLabel.Text = this.toolPolygon.ToolTipText;
                        break;
                    case ToolEvent.ImportArc:
                        this.toolArc.Checked = true;
                        this.statusLabel.Text = this.toolArc.ToolTipText;
                        break;
                    case ToolEvent.ImportPolyLine:
                        this.toolPolyLine.Checked = true;
                        this.statusLabel.Text = this.toolPolyLine.ToolTipText;
                        break;
                    case ToolEvent.ImportFreeLine:
                        this.toolFreeLine.Checked = true;
                        this.statusLabel.Text = this.toolFreeLine.ToolTipText;
                        break;
                    case ToolEvent.ImportBezier:
                        this.toolBezier.Checked = true;
                        this.statusLabel.Text = this.toolBezier.ToolTipText;
                        break;
                    case ToolEvent.ImportBackGround:
                        this.toolBackGround.Checked = true;
                        this.statusLabel.Text = this.toolBackGround.ToolTipText;
                        break;
                    case ToolEvent.ImportOtfText:
                        this.toolOtfText.Checked = true;
                        this.statusLabel.Text = this.toolOtfText.ToolTipText;
                        break;
                    // None leaves every button unchecked, including the select tool, and keeps the
                    // status text.
                    case ToolEvent.None:
                        this.toolSelect.Checked = false;
                        break;
                    // Any event not listed is handled like Editing.
                    default:
                        this.toolSelect.Checked = true;
                        if ((this.statusLabel.Text.Length > 2) &&
                            ((this.statusLabel.Text.Substring(this.statusLabel.Text.Length - 2, 2) == "挿入") ||
                             (this.statusLabel.Text.Substring(this.statusLabel.Text.Length - 2, 2) == "設定")))
                        {
                            this.statusLabel.Text = string.Empty;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 選択しているPartsが変更された時に座標・サイズの表示とPropertyの設定を行う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolManager_SelectedPartsChanged(object sender, EventArgs e)
        {
            // The render-stop flag is reset on every selection change, before the selection is
            // scanned.
            RectD commonArea = RectD.Empty;
            AppShareCommand.bHandleRenderStop = false;

            PartsCollection pc = _toolManager.PartsList;
            PartsCollection sp = new PartsCollection();

            // Any exception during the scan is swallowed, so the property grid and status bar are
            // updated from whatever was gathered before it.
            try
            {
                // commonArea starts as the first selected part's bounds and each further selected
                // part is merged into it with Union; sp collects the selected parts in list order.
                foreach (PartsBase pb in pc)
                {
                    if (pb.Selected)
                    {
                        bool editable = pb.Editable;
                        // for bounds calc.
                        if (commonArea.IsEmpty)
                        {
                            commonArea = pb.Bounds;
                        }
                        else
                        {
                            commonArea.Union(pb.Bounds);
                        }

                        sp.Add(pb);
                    }
                }
            }

            catch
            {
            }

            ViewHost vh = this.ActiveViewHost;
            if (vh != null)
            {
                object control = null;
                // The last selected part in list order goes to the property manager, and the third
                // argument says whether more than one part is selected. With no selection the
                // layout background is passed only while the background tool is checked; otherwise
                // null is passed.
                if (sp.Count > 0)
                {
                    control = sp[sp.Count - 1];
                }
                else if (this.toolBackGround.Checked)
                {
                    control = vh.CurLayout.BackGround;
                }

                //選択しているレイアウト、パーツをPropertyに設定する
                _propertyManager.SetControl(control, vh, (sp.Count > 1));
            }

            //座標・サイズをステータスバーに表示する
            if (sp.Count > 0)
            {
                // Position and size come from the combined bounds, formatted through resource
                // strings.
                locationLabel.Text = string.Format(Resources.DisplayFormat_StatusLocation, commonArea.X, commonArea.Y);
                sizeLabel.Text = string.Format(Resources.DisplayFormat_StatusSize, commonArea.Width, commonArea.Height);
            }
            else
            {
                // An empty selection also clears the general status message.
                locationLabel.Text = string.Empty;
                sizeLabel.Text = string.Empty;
                statusLabel.Text = string.Empty;
            }

            // Ends with the shared refresh so toolbar and menu enablement follow the new
            // selection.
            toolManager_EditStateChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// CFT用のParts名をグローバルリソースから取得する。
        /// </summary>
        /// <param name="parts"></param>
        /// <returns></returns>
        private string SetPartsName(PartsBase parts)
        {
            // Returns an empty string unless the part is a DataFrame holding a FieldText, which
            // gets one of two fixed labels by font type: 1 selects the OpenType label and any
            // other value the plain text label. If reading Config throws, the empty string is
            // returned.
            string sRet = string.Empty;
            if (parts is GroupBase || parts is EllipseAtl || parts is ArcAtl ||
                        parts is LineAtl ||
                        parts is PolyBezierAtl ||
                        parts is PolygonAtl ||
                        parts is PolyLineAtl ||
                        parts is RectangleAtl)
            {
            }
            else if (parts is DataFrame)
            {
                DataFrame df = parts as DataFrame;
                if (df.InternalParts is FieldText)
                {
                    FieldText ft = df.InternalParts as FieldText;
                    try
                    {
                        if (ft.Config._fontType != 1)
                        {
                            sRet = "テキストオブジェクト";
                        }
                        else
                        {
                            sRet = "OpenTypeFontテキストオブジェクト";
                        }
                    }
                    catch
                    {
                    }
                }
                else if (df.InternalParts is FieldBarcodeCft)
                {
                }
                else if (df.InternalParts is FieldBarcodeAd)
                {
                    BarcodeAd ft = df.InternalParts as BarcodeAd;
                    try
                    {
                        if (ft.CodeType == QRMAKERADLib.enumCodeType.EAN13 ||
                            ft.CodeType == QRMAKERADLib.enumCodeType.UPCA)
                        {
                            switch (Program.pType)
                            {
                                default:
                                case PRODUCT_TYPE.LABEL_CREATE_SE:
                                    break;
                                case PRODUCT_TYPE.LABEL_CREATE_LITE:
                                    break;
                                case PRODUCT_TYPE.CARD_SE:
                                    break;
                            }
                        }

                    }
                    catch
                    {
                    }
                }
                else if (df.InternalParts is FieldImage)
                {
                }
            }
            else if (parts is CftNumberFrame)
            {
            }

            return sRet;
        }

        /// <summary>
        /// 編集状態が変更された時、状態を調べてツールバーと図形ポップアップメニューの選択状態を変更する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolManager_EditStateChanged(object sender, EventArgs e)
        {
            // Without a ViewHost nothing is refreshed and every control keeps its previous state.
            if (_toolManager.ViewHost == null)
            {
                return;
            }

            // Undo, redo, cut, copy and paste are enabled only while mainFocused is true and the
            // matching Can... property allows them.
            this.toolEditUndo.Enabled = this.CanEditUndo && this.mainFocused;
            this.toolEditRedo.Enabled = this.CanEditRedo && this.mainFocused;
            this.toolEditCut.Enabled = this.CanEditCut && this.mainFocused;
            this.toolEditCopy.Enabled = this.CanEditCopy && this.mainFocused;
            this.toolEditPaste.Enabled = this.CanEditPaste && this.mainFocused;

            this.toolSelectContain.Enabled = this.CanSelectContain;
            this.toolSelectIntersect.Enabled = this.CanSelectIntersect;

            this.toolLayoutZOrderFront.Enabled = this.CanLayoutZOrderFront;
            this.toolLayoutZOrderForward.Enabled = this.CanLayoutZOrderForward;
            this.toolLayoutZOrderBackward.Enabled = this.CanLayoutZOrderBackward;
            this.toolLayoutZOrderBack.Enabled = this.CanLayoutZOrderBack;

            this.toolLayoutCenterX.Enabled = this.CanLayoutCenterX;
            this.toolLayoutCenterY.Enabled = this.CanLayoutCenterY;
            this.toolLayoutCenterXY.Enabled = this.CanLayoutCenterY;
            this.toolLayoutMoveLeft.Enabled = this.CanLayoutMoveLeft;
            this.toolLayoutMoveCenter.Enabled = this.CanLayoutMoveCenter;
            this.toolLayoutMoveRight.Enabled = this.CanLayoutMoveRight;
            this.toolLayoutMoveSpaceX.Enabled = this.CanLayoutMoveSpaceX;
            this.toolLayoutMoveTop.Enabled = this.CanLayoutMoveTop;
            this.toolLayoutMoveMiddle.Enabled = this.CanLayoutMoveMiddle;
            this.toolLayoutMoveBottom.Enabled = this.CanLayoutMoveBottom;
            this.toolLayoutMoveSpaceY.Enabled = this.CanLayoutMoveSpaceY;

            this.toolLayoutGroup.Enabled = this.CanLayoutGroup;
            this.toolLayoutUngroup.Enabled = this.CanLayoutUngroup;
            this.toolLayoutLock.Enabled = this.CanLayoutLock;
            this.toolLayoutUnlock.Enabled = this.CanLayoutUnlock;

            // CanImportParts governs every insert tool and the select menu alike.
            bool flg = this.CanImportParts;

            this.toolSelect.Enabled = flg;
            this.toolText.Enabled = flg;
            this.toolTypeAlign.Enabled = flg;
            this.toolImage.Enabled = flg;
            this.toolBarcodeCFT.Enabled = flg;
            this.toolBarcodeGS1.Enabled = flg;
            this.toolBarcodeAd.Enabled = flg;
            this.toolNumbering.Enabled = flg;
            this.toolNumber.Enabled = flg;
            this.toolNumberBarcode.Enabled = flg;
            this.toolDate.Enabled = flg;
            this.toolTable.Enabled = flg;
            this.toolLine.Enabled = flg;
            this.toolRect.Enabled = flg;
            this.toolEllipse.Enabled = flg;
            this.toolPolygon.Enabled = flg;
            this.toolArc.Enabled = flg;
            this.toolPolyLine.Enabled = flg;
            this.toolFreeLine.Enabled = flg;
            this.toolBezier.Enabled = flg;

            this.menuEditSelect.Enabled = flg;

            // The OpenType text tool also needs _otfSup to report at least one font; OtfNum 0
            // disables it even when importing is allowed.
            flg = (flg && this._otfSup.OtfNum > 0 ? true : false);
            this.toolOtfText.Enabled = flg;

            //編集
            this.menuEditUndo.Enabled = this.toolEditUndo.Enabled && this.mainFocused;
            this.menuEditRedo.Enabled = this.toolEditRedo.Enabled && this.mainFocused;
            this.menuEditCut.Enabled = this.toolEditCut.Enabled && this.mainFocused;
            this.menuEditCopy.Enabled = this.toolEditCopy.Enabled && this.mainFocused;
            this.menuEditPaste.Enabled = this.toolEditPaste.Enabled && this.mainFocused;
            this.menuEditClear.Enabled = this.CanEditDelete && this.mainFocused;
            this.menuEditSelectAll.Enabled = this.CanEditSelectAll && this.mainFocused;

            //オブジェクト挿入
            this.menuImportText.Checked = this.toolText.Checked;
            this.menuImportImage.Checked = this.toolImage.Checked;
            this.menuImportNumber.Checked = this.toolNumber.Checked;
            this.menuImportFigureLine.Checked = this.toolLine.Checked;
            this.menuImportFigureRectangle.Checked = this.toolRect.Checked;
            this.menuImportFigureEllipse.Checked = this.toolEllipse.Checked;
            this.menuImportFigurePolygon.Checked = this.toolPolygon.Checked;
            this.menuImportFigureArc.Checked = this.toolArc.Checked;
            this.menuImportFigurePolyLine.Checked = this.toolPolyLine.Checked;
            this.menuImportFigureFreeLine.Checked = this.toolFreeLine.Checked;
            this.menuImportFigurePolyBezier.Checked = this.toolBezier.Checked;
            this.menuImportBackGround.Checked = this.toolBackGround.Checked;
            this.menuImportOtfText.Checked = this.toolOtfText.Checked;

            // Menu enablement copies the toolbar buttons, so it relies on the toolbar assignments
            // above running first; the check states just above are copied the same way.
            this.menuImportText.Enabled = this.toolText.Enabled;
            this.menuImportImage.Enabled = this.toolImage.Enabled;
            this.menuImportNumber.Enabled = this.toolNumber.Enabled;
            this.menuImportFigureLine.Enabled = this.toolLine.Enabled;
            this.menuImportFigureRectangle.Enabled = this.toolRect.Enabled;
            this.menuImportFigureEllipse.Enabled = this.toolEllipse.Enabled;
            this.menuImportFigurePolygon.Enabled = this.toolPolygon.Enabled;
            this.menuImportFigureArc.Enabled = this.toolArc.Enabled;
            this.menuImportFigurePolyLine.Enabled = this.toolPolyLine.Enabled;
            this.menuImportFigureFreeLine.Enabled = this.toolFreeLine.Enabled;
            this.menuImportFigurePolyBezier.Enabled = this.toolBezier.Enabled;
            this.menuImportBackGround.Enabled = this.toolBackGround.Enabled;
            this.menuImportBarcodeCFT.Enabled = this.toolBarcodeCFT.Enabled;
            this.menuImportBarcodeGS1.Enabled = this.toolBarcodeGS1.Enabled;
            this.menuImportBarcodeAd.Enabled = this.toolBarcodeAd.Enabled;
            this.menuImportOtfText.Enabled = this.toolOtfText.Enabled;

            // レイアウト
            this.menuLayoutZOrderFront.Enabled = this.toolLayoutZOrderFront.Enabled;
            this.menuLayoutZOrderForward.Enabled = this.toolLayoutZOrderForward.Enabled;
            this.menuLayoutZOrderBackward.Enabled = this.toolLayoutZOrderBackward.Enabled;
            this.menuLayoutZOrderBack.Enabled = this.toolLayoutZOrderBack.Enabled;
            // Rotation, flip and regroup have no toolbar button here and read their Can...
            // properties directly.
            this.menuLayoutRotateRight.Enabled = this.CanLayoutRotateRight;
            this.menuLayoutRotateLeft.Enabled = this.CanLayoutRotateLeft;
            this.menuLayoutRotateCancel.Enabled = this.CanLayoutRotateCancel;
            this.menuLayoutFlipX.Enabled = this.CanLayoutFlipX;
            this.menuLayoutFlipY.Enabled = this.CanLayoutFlipY;
            this.menuLayoutCenterX.Enabled = this.toolLayoutCenterX.Enabled;
            this.menuLayoutCenterY.Enabled = this.toolLayoutCenterY.Enabled;
            this.menuLayoutCenterXY.Enabled = this.toolLayoutCenterY.Enabled;
            this.menuLayoutMoveLeft.Enabled = this.toolLayoutMoveLeft.Enabled;
            this.menuLayoutMoveCenter.Enabled = this.toolLayoutMoveCenter.Enabled;
            this.menuLayoutMoveRight.Enabled = this.toolLayoutMoveRight.Enabled;
            this.menuLayoutMoveSpaceX.Enabled = this.toolLayoutMoveSpaceX.Enabled;
            this.menuLayoutMoveTop.Enabled = this.toolLayoutMoveTop.Enabled;
            this.menuLayoutMoveMiddle.Enabled = this.toolLayoutMoveMiddle.Enabled;
            this.menuLayoutMoveBottom.Enabled = this.toolLayoutMoveBottom.Enabled;
            this.menuLayoutMoveSpaceY.Enabled = this.toolLayoutMoveSpaceY.Enabled;
            this.menuLayoutGroup.Enabled = this.CanLayoutGroup;
            this.menuLayoutUngroup.Enabled = this.CanLayoutUngroup;
            this.menuLayoutRegroup.Enabled = this.CanLayoutRegroup;
            this.menuLayoutLock.Enabled = this.toolLayoutLock.Enabled;
            this.menuLayoutUnlock.Enabled = this.toolLayoutUnlock.Enabled;

            // Any exception in this sheet-view update goes to the empty catch, and the view
            // controls not yet updated keep their previous state.
            if (this.ActiveViewHost != null)
            {
                try
                {
                    // Sheet view is offered only for papers whose SurfacesType is not Ordinary; on
                    // an Ordinary paper the tool manager is forced out of sheet mode.
                    bool isEnabled = (this.ActiveViewHost.Page.Paper.SurfacesType != SurfacesType.Ordinary);
                    this.menuViewSheetView.Enabled = isEnabled;
                    this.toolViewSheetView.Enabled = isEnabled;
                    if (isEnabled == false)
                    {
                        this._toolManager.IsSheet = false;
                    }

                    // For LABEL_CREATE_LITE with a custom paper, the property manager receives the
                    // paper's product and group names.
                    if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
                    {
                        if (this.ActiveViewHost.Page.Paper.SheetGenre == SheetGenre.Custom)
                        {
                            _propertyManager.SetCustomPaper(this.ActiveViewHost.Page.Paper.ProductName,
                                                            this.ActiveViewHost.Page.Paper.GroupName);
                        }

                    }

                    // The menu item and tool button name the mode the user would switch to: in
                    // sheet mode they show the label title and image, otherwise the sheet ones.
                    string viewName = (this._toolManager.IsSheet == true) ? Resources.ToolMenuViewLableTitle : Resources.ToolMenuViewSheetTitle;
                    this.menuViewSheetView.Text = viewName;
                    // ( ) を削除
                    viewName = viewName.Remove(viewName.Length - 4);
                    this.toolViewSheetView.Text = viewName;
                    Image img = (this._toolManager.IsSheet == true) ? Resources.ToolMainViewLabel
                                  : Resources.ToolMainViewSheet;
                    this.toolViewSheetView.Image = img;
                }
                catch  {}
            }
        }

        /// <summary>
        /// 対象ページが変更された時に、Document にある ViewHost の ShownPage との
        /// 関連づけを変更する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolManager_TargetPageChanged(object sender, EventArgs e)
        {
            // タブの対象ページ変更の関連づけの対応付けタブ位置に応じた場所に追加、変更している
            int cur = this.tabControl.SelectedIndex;
            // SelectedIndex is -1 when no tab is selected, and then nothing is stored. Tab order
            // and _document.Pages order are taken to match: the page shown in tab cur is written
            // to Pages[cur].
            if (cur >= 0)
            {
                TabPage tabPage = this.tabControl.TabPages[cur];
                ViewHost viewHost = this.GetViewHost(tabPage);

                this._document.Pages[cur] = viewHost.Page;
            }
        }

        /// <summary>
        /// 対象レイアウトが変更された時に呼ばれる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolManager_TargetLayoutChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// グリッドの選択行が変更されたらToolManager側に伝える
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolManager_SelectedLabelChanged(object sender, EventArgs e)
        {
            // Positions at or beyond the grid's row count are ignored; otherwise the fourth cell
            // (index 3) of that row becomes the current cell, which moves the grid selection to
            // the label's record.
            if (this._toolManager.SelectionLabelPos < this._dataWindow.GridView.Rows.Count)
            {
                this._dataWindow.GridView.CurrentCell
                    = this._dataWindow.GridView.Rows[this._toolManager.SelectionLabelPos].Cells[3];
            }
        }

        /// <summary>
        /// ページ外に出てしまったオブジェクトが再配置された時、ページが配置してしまえなくなってしまった時などに
        /// 編集状態を更新する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolManager_PaperChanged(object sender, EventArgs e)
        {
            // Reuses the shared refresh so enablement reflects the changed paper.
            this.toolManager_EditStateChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// ビューモードが変更された時に、図形ポップアップメニューの選択状態を変更する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolManager_ViewModeChanged(object sender, EventArgs e)
        {
            // Histories of every tab are reset first, so the refresh that follows computes undo
            // and redo availability from the cleared histories.
            this.ResetUndoRedo();
            this.toolManager_EditStateChanged(this, EventArgs.Empty);
        }

        private void toolManager_BackGroundSelected(object sender, EventArgs e)
        {
            // Shows the active layout's background in the property grid as a single selection.
            ViewHost vh = this.ActiveViewHost;
            if (vh != null)
            {
                object control = vh.CurLayout.BackGround;
                _propertyManager.SetControl(control, vh, false);
            }
        }

        /// <summary>
        /// ラベル⇔シート表示が切り替わった
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolManager_PageSizeChanged(object sender, EventArgs e)
        {
            // Every tab's layout size is switched to the tool manager's sheet or label mode, not
            // just the active tab.
            foreach (TabPage page in this.tabControl.TabPages)
            {
                ViewHost viewHost = this.GetViewHost(page);
                viewHost.SetLayoutSize(this._toolManager.IsSheet);
            }

        }

        #endregion //ToolManager event handlers

        #region Other controls events
        /// <summary>
        /// アクティブな ViewHost を取得します。
        /// </summary>
        private ViewHost ActiveViewHost
        {
            get
            {
                // Null when there are no tabs; otherwise the selected tab's ViewHost, which is
                // itself null if that tab hosts none.
                if (this.tabControl.TabCount > 0)
                {
                    return this.GetViewHost(this.tabControl.SelectedTab);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// タブページから ViewHost を取得します。
        /// </summary>
        /// <param name="tabPage">対象のタブページ</param>
        /// <returns>ViewHost か null</returns>
        protected ViewHost GetViewHost(TabPage tabPage)
        {
            try
            {
                if (tabPage != null)
                {
                    // The ViewHost must be the first child control; another control type yields
                    // null through the as-cast, and a tab with no controls throws, which is logged
                    // as a warning before null is returned.
                    return tabPage.Controls[0] as ViewHost;
                }

                return null;
            }
            catch (Exception exc)
            {
                Trace.Template.TraceData(TraceEventType.Warning, 0, exc);
                return null;
            }
        }

        /// <summary>
        /// ズーム倍率が変更された時に、ズーム倍率表示のテキストを変更する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void viewHost_ZoomRatioChanged(object sender, EventArgs e)
        {
            // The text comes from the form's ZoomRatio property through a resource format string,
            // not from the sender.
            this.zoomDropDownButton.Text = string.Format(Resources.DisplayFormat_ZoomRatio, this.ZoomRatio);
        }
        #endregion //Other controls events

    }
}
