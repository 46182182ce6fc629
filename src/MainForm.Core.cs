/*
 * Hooks the main window's menus and toolbars up to the drawing tools, and prepares data for
 * previews. Edit, layout and display commands are passed to _toolManager and to ActiveViewHost.
 * Edit actions and their enable flags first check which view has focus, the product type and the
 * authority mode. GetPaperRect works out the paper or label rectangle for the active page and
 * gives it to the centering commands. Toolbar clicks are forwarded to the matching menu items, so
 * each command has one handler. New and copied pages get names that are unique within
 * _document.Pages.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Barcode;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Tables;
using EvvoDex.Library.Barcode.Fx20;
using EvvoDex.Template.Common;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Properties;
using EvvoDex.Template.Printing;
using EvvoDex.Template.Tools;
using EvvoDex.Library.ExpressionParser;
using EvvoDex.Template.CftDrawing.Fx20;

namespace EvvoDex.Template
{
    #region ﾌﾟﾚﾋﾞｭｰ用にﾃﾞｰﾀﾃｰﾌﾞﾙをﾌｨﾙﾀﾘﾝｸﾞする

    /// <summary>
    /// ﾌﾟﾚﾋﾞｭｰ用にﾃﾞｰﾀﾃｰﾌﾞﾙをﾌｨﾙﾀﾘﾝｸﾞする
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Fills a PrintMaterial for a design preview of the page shown in the selected tab. It
        /// covers only the record chosen in the numeric box and prints page by page.
        /// </summary>
        void SetPreviewMaterial(PrintMaterial material)
        {
            material.From = PreviewFrom.DesignPreview; //メインから
            material.TargetPages = new List<Int32>(new Int32[] { tabControl.SelectedIndex }); //面の配列
            material.PrintTurn = Document.PRINT_TURN_TYPE.PER_FORM; //プリント順番（面単位と一色単位）
            // The numeric box counts from 1 and record indexes count from 0, so a box value of 3
            // selects record index 2.
            material.RecordIndex = new List<Int32>(new Int32[] { (Int32)toolStripNumeric.Value - 1 });
            material.Type = PrintType.Preview; //印刷
            // Counts data rows from the grid. With 12 grid rows this gives 10, or 11 when
            // _dataWindow.QueryExecute is true.
            material.DbRecordMax = _dataWindow.GridView.Rows.Count - 2 + (_dataWindow.QueryExecute ? 1 : 0);   //印刷
            material.CurrentFirstPreview = true; //印刷
        }
        /// <summary>
        /// 選択してﾃﾞｰﾀ印刷（ﾌﾟﾚﾋﾞｭｰ）の場合は、ﾌﾟﾚﾋﾞｭｰ用のﾌﾚｰﾑに対し、
        /// recordsの位置以外のDataRowを削除します。
        /// </summary>
        /// <param name="previewFrame"></param>
        /// <param name="records"></param>
        private void SelectedRecordsDBReset(FrameTable previewFrame, List<Int32> records)
        {
            // Keeps only the rows whose indexes appear in records and deletes every other row from
            // the preview frame's DataTable. An empty list deletes every row, and a repeated index
            // has no extra effect.
            Int32 removeCount = 0; //削除したすレコード数
            // Goes from the last row to the first, so RemoveAt never shifts a row that is still to
            // be checked. With 5 rows and records {1,3}, rows 4, 2 and 0 are removed, removeCount
            // is 3, and the original rows 1 and 3 are left.
            for (Int32 i = previewFrame.DataTable.Rows.Count - 1; i >= 0; i--)
            {
                if (!records.Contains(i))
                {
                    previewFrame.DataTable.Rows.RemoveAt(i);
                    removeCount++;
                }
            }
            // Stores the number of deleted rows on the print manager, which can then use it to
            // relate what remains to the original row count.
            _printManager.PreviewRemoveCount = removeCount;
        }

        /// <summary>
        /// Copies the active page's paper onto the print manager. Call it while ActiveViewHost and
        /// its Page are set.
        /// </summary>
        void PaperSizeSetting()
        {
            _printManager.ActivePaper = ActiveViewHost.Page.Paper;
        }
    }

    #endregion

    #region  編集メニューの実装

    /// <summary>
    /// 編集メニューの実装
    /// </summary>
    public partial class MainForm : Form
    {
        protected virtual void OnFileExit()
        {
            this.Close();
        }

        /// <summary>
        /// Every edit enable flag below works the same way. With no active view host it is false.
        /// It passes on the tool manager's answer only while the view control has focus, and
        /// otherwise falls through to false.
        /// </summary>
        protected virtual Boolean CanEditUndo
        {
            get
            {
                // Any exception while reading the host or tool manager is logged as a warning and
                // the flag becomes false, so updating a menu never throws.
                try
                {
                    if (ActiveViewHost != null)
                    {
                        if (ActiveViewHost.ViewControl.Focused)
                        {
                            return _toolManager.CanEditUndo;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception exp)
                {
                    EvvoDex.Template.Trace.Template.TraceData(TraceEventType.Warning, 0, exp);
                }
                return false;
            }
        }

        /// <summary>
        /// Same check as undo: true only while a host exists, its view is focused and the tool
        /// manager allows redo.
        /// </summary>
        protected virtual Boolean CanEditRedo
        {
            get
            {
                try
                {
                    if (ActiveViewHost != null)
                    {
                        if (ActiveViewHost.ViewControl.Focused)
                        {
                            return _toolManager.CanEditRedo;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception exp)
                {
                    EvvoDex.Template.Trace.Template.TraceData(TraceEventType.Warning, 0, exp);
                }
                return false;
            }
        }

        protected virtual Boolean CanEditCut
        {
            get
            {
                try
                {
                    if (ActiveViewHost != null)
                    {
                        if (ActiveViewHost.ViewControl.Focused)
                        {
                            return _toolManager.CanEditCut;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception exp)
                {
                    EvvoDex.Template.Trace.Template.TraceData(TraceEventType.Warning, 0, exp);
                }
                return false;
            }
        }

        protected virtual Boolean CanEditCopy
        {
            get
            {
                try
                {
                    if (ActiveViewHost != null)
                    {
                        if (ActiveViewHost.ViewControl.Focused)
                        {
                            return _toolManager.CanEditCopy;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception exp)
                {
                    EvvoDex.Template.Trace.Template.TraceData(TraceEventType.Warning, 0, exp);
                }
                return false;
            }
        }

        protected virtual Boolean CanEditPaste
        {
            get
            {
                try
                {
                    if (ActiveViewHost != null)
                    {
                        if (ActiveViewHost.ViewControl.Focused)
                        {
                            return _toolManager.CanEditPaste;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception exp)
                {
                    EvvoDex.Template.Trace.Template.TraceData(TraceEventType.Warning, 0, exp);
                }
                return false;
            }
        }

        protected virtual Boolean CanEditDelete
        {
            get
            {
                try
                {
                    if (ActiveViewHost != null)
                    {
                        if (ActiveViewHost.ViewControl.Focused)
                        {
                            return _toolManager.CanEditDelete;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception exp)
                {
                    EvvoDex.Template.Trace.Template.TraceData(TraceEventType.Warning, 0, exp);
                }
                return false;
            }
        }

        /// <summary>
        /// Unlike the flags above, this one also checks ViewControl for null. A null view therefore
        /// returns false straight away instead of going through the catch block.
        /// </summary>
        protected virtual Boolean CanEditSelectAll
        {
            get
            {
                try
                {
                    if (ActiveViewHost != null)
                    {
                        if (ActiveViewHost.ViewControl != null && ActiveViewHost.ViewControl.Focused)
                        {
                            return _toolManager.CanEditSelectAll;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception exp)
                {
                    EvvoDex.Template.Trace.Template.TraceData(TraceEventType.Warning, 0, exp);
                }

                return false;
            }
        }

        /// <summary>
        /// Undo goes ahead only when editing is allowed for this product and authority, and only
        /// while the drawing view has keyboard focus.
        /// </summary>
        protected virtual void OnEditUndo()
        {
            if (!EdittingStateCheck()) return;

            //変更部屋・カードリ認可時以外には実行されない
            if (Program.pType == PRODUCT_TYPE.CARD_SE && _document.Authority.ManagementMode == true)
            {
                if (_document.Authority.IsAuthorityManagement == false)
                    return;
            }

            // If focus is somewhere else, such as the data grid, the command does nothing, so the
            // edit shortcut is left to the focused control.
            if (!ActiveViewHost.ViewControl.Focused) return;
            _toolManager.DoEditUndo();
            // Raises the edit state handler at once so the undo and redo enable flags show the new
            // history. Of the edit actions here, only undo and redo do this.
            toolManager_EditStateChanged(this, System.EventArgs.Empty);
        }

        protected virtual void OnEditRedo()
        {
            if (!EdittingStateCheck()) return;

            //変更部屋・カードリ認可時以外には実行されない
            if (Program.pType == PRODUCT_TYPE.CARD_SE && _document.Authority.ManagementMode == true)
            {
                if (_document.Authority.IsAuthorityManagement == false)
                    return;
            }

            if (!ActiveViewHost.ViewControl.Focused) return;
            _toolManager.DoEditRedo();
            toolManager_EditStateChanged(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Cut, copy, delete and select all use EdittingStateCheck and then the focus check before
        /// calling the tool manager.
        /// </summary>
        protected virtual void OnEditCut()
        {
            if (!EdittingStateCheck()) return;

            if (!ActiveViewHost.ViewControl.Focused) return;
            _toolManager.DoEditCut();
        }

        protected virtual void OnEditCopy()
        {
            if (!EdittingStateCheck()) return;

            if (!ActiveViewHost.ViewControl.Focused) return;
            _toolManager.DoEditCopy();
        }

        protected virtual void OnEditPaste()
        {
            if (!EdittingStateCheck()) return;

            if (!ActiveViewHost.ViewControl.Focused) return;
            // Paste is given _frameTable, so the tool manager can use the current data frame table
            // when it inserts the pasted parts.
            _toolManager.DoEditPaste(_frameTable);
        }

        protected virtual void OnEditDelete()
        {
            if (!EdittingStateCheck()) return;

            if (!ActiveViewHost.ViewControl.Focused) return;
            _toolManager.DoEditDelete();
        }

        protected virtual void OnEditSelectAll()
        {
            if (!EdittingStateCheck()) return;

            if (!ActiveViewHost.ViewControl.Focused) return;
            // Pulural is set before DoEditSelectAll so that the select-all works with the setting
            // already on.
            _toolManager.Pulural = true;
            _toolManager.DoEditSelectAll();
        }

        /// <summary>
        /// Switches to the plain editing tool with no extra argument. The toolbar's select button
        /// does the same.
        /// </summary>
        void OnEditSelect()
        {
            SetTool(ToolEvent.Editing, null);
        }

        /// <summary>
        /// Returns false for the LABEL_CREATE_LITE product. Also returns false for CARD_SE when
        /// authority management mode is on but IsAuthorityManagement is false. In every other case
        /// it returns true.
        /// </summary>
        private Boolean EdittingStateCheck()
        {
            Boolean canEdit = true;
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                canEdit = false;
            }
            //変更部屋・カードリ認可時のみ実行される
            if (Program.pType == PRODUCT_TYPE.CARD_SE && _document.Authority.ManagementMode == true)
            {
                // Either false result stays false, because nothing after this point sets canEdit
                // back to true.
                if (_document.Authority.IsAuthorityManagement == false)
                    canEdit = false;
            }
            return canEdit;
        }

        #endregion /* 編集メニュー */

        #region  表示メニューの実装

        /// <summary>
        /// Property dialog flags use the same host, focus and exception checks as the edit flags.
        /// </summary>
        protected virtual Boolean CanCellProperty
        {
            get
            {
                try
                {
                    if (ActiveViewHost != null)
                    {
                        if (ActiveViewHost.ViewControl.Focused)
                        {
                            return _toolManager.CanCellProperty;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception exp)
                {
                    EvvoDex.Template.Trace.Template.TraceData(TraceEventType.Warning, 0, exp);
                }
                return false;
            }
        }

        protected virtual Boolean CanLineProperty
        {
            get
            {
                try
                {
                    if (ActiveViewHost != null)
                    {
                        if (ActiveViewHost.ViewControl.Focused)
                        {
                            return _toolManager.CanLineProperty;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception exp)
                {
                    EvvoDex.Template.Trace.Template.TraceData(TraceEventType.Warning, 0, exp);
                }
                return false;
            }
        }

        //menuViewRuler
        /// <summary>
        /// ルーラーを表示するか？
        /// </summary>
        public bool RulerVisible
        {
            // The getter reads only the saved user setting, while the setter also applies the
            // value to the active view host. The two can differ after the host is switched.
            get
            {
                return UserSettings.Current.RulerVisible;
            }
            set
            {
                // Saves the value first, then applies it to the current host. The host must not be
                // null here.
                UserSettings.Current.RulerVisible = value;
                ActiveViewHost.RulerVisible = value;
            }
        }

        //menuViewGrid
        /// <summary>
        /// グリッドを表示するか？
        /// </summary>
        public bool GridVisible
        {
            get { return UserSettings.Current.GridVisible; }
            set
            {
                UserSettings.Current.GridVisible = value;

                // The grid is drawn from UserSettings, so repainting the view is enough to show
                // the change.
                ActiveViewHost.ViewControl.Refresh();
            }
        }

        //menuViewGridSnap
        /// <summary>
        /// グリッドスナップを使用するか？
        /// </summary>
        public bool GridSnap
        {
            get { return UserSettings.Current.GridSnap; }
            set
            {
                UserSettings.Current.GridSnap = value;
                ActiveViewHost.ViewControl.Refresh();
            }
        }

        //menuViewGuide
        /// <summary>
        /// ガイドラインを表示するか？
        /// </summary>
        public bool GuideVisible
        {
            get { return UserSettings.Current.GuideVisible; }
            set
            {
                UserSettings.Current.GuideVisible = value;
                ActiveViewHost.ViewControl.Refresh();
            }
        }

        //menuViewGuideSnap
        /// <summary>
        /// ガイドラインスナップを使用するか？
        /// </summary>
        public bool GuideSnap
        {
            get { return UserSettings.Current.GuideSnap; }
            set
            {
                UserSettings.Current.GuideSnap = value;
                ActiveViewHost.ViewControl.Refresh();
            }
        }

        /// <summary>
        /// menuViewPrintArea
        /// </summary>
        public bool PrintAreaVisible
        {
            get { return UserSettings.Current.PrintAreaVisible; }
            // Print area and margin settings are only saved. Nothing is repainted here, so the
            // change shows at the next repaint.
            set { UserSettings.Current.PrintAreaVisible = value; }
        }
        /// <summary>
        /// menuViewMargin
        /// </summary>
        public bool MarginAreaVisible
        {
            get { return UserSettings.Current.MarginAreaVisible; }
            set { UserSettings.Current.MarginAreaVisible = value; }
        }
        /// <summary>
        /// ガイドバー表示確認
        /// </summary>
        public bool IsGuideBar
        {
            // Read-only and passed through from the tool manager's own state.
            get { return _toolManager.IsGuideBar; }
        }

        public ZoomType ZoomType
        {
            set { ActiveViewHost.ZoomType = value; }
            get { return ActiveViewHost.ZoomType; }
        }

        /// <summary>
        /// Setting a ratio first switches the zoom mode to Ratio and then applies the value. Any
        /// fit mode is dropped in favour of the fixed ratio.
        /// </summary>
        public Double ZoomRatio
        {
            set
            {
                ZoomType = EvvoDex.Template.ZoomType.Ratio;
                ActiveViewHost.ZoomRatio = value;
            }
            get { return ActiveViewHost.ZoomRatio; }
        }

        /// <summary>
        /// Both zoom step methods pass the step count to the active host, which decides how big
        /// each step is.
        /// </summary>
        public void IncrementZoomRatio(Int32 level)
        {
            ActiveViewHost.IncrementZoomRatio(level);
        }

        public void DecrementZoomRatio(Int32 level)
        {
            ActiveViewHost.DecrementZoomRatio(level);
        }


        #endregion /* 表示メニュー */

        #region  挿入メニューの実装

        protected virtual Boolean CanImportParts
        {
            get
            {
                return _toolManager.CanImportParts;
            }
        }

        #endregion /* 挿入メニュー */

        #region  選択メニューの実装

        /// <summary>
        /// The contain and intersect flags are opposites, so only the selection mode that is not
        /// active at the moment is offered.
        /// </summary>
        protected virtual Boolean CanSelectContain
        {
            get
            {
                return !_toolManager.IsSelectContain;
            }
        }

        protected virtual Boolean CanSelectIntersect
        {
            get
            {
                return _toolManager.IsSelectContain;
            }
        }

        #endregion /* 選択メニュー */

        #region  配置メニューの実装

        /// <summary>
        /// Unlike the edit flags, the layout flags pass the tool manager's answer straight through,
        /// with no focus check and no exception handling.
        /// </summary>
        protected virtual Boolean CanLayoutZOrderFront
        {
            get
            {
                return _toolManager.CanLayoutZOrderFront;
            }
        }

        protected virtual Boolean CanLayoutZOrderForward
        {
            get
            {
                return _toolManager.CanLayoutZOrderForward;
            }
        }

        protected virtual Boolean CanLayoutZOrderBackward
        {
            get
            {
                return _toolManager.CanLayoutZOrderBackward;
            }
        }

        protected virtual Boolean CanLayoutZOrderBack
        {
            get
            {
                return _toolManager.CanLayoutZOrderBack;
            }
        }


        protected virtual Boolean CanLayoutRotateRight
        {
            get
            {
                return _toolManager.CanLayoutRotateRight;
            }
        }

        protected virtual Boolean CanLayoutRotateLeft
        {
            get
            {
                return _toolManager.CanLayoutRotateLeft;
            }
        }

        protected virtual Boolean CanLayoutRotateCancel
        {
            get
            {
                return _toolManager.CanLayoutRotateCancel;
            }
        }

        protected virtual Boolean CanLayoutFlipX
        {
            get
            {
                return _toolManager.CanLayoutFlipX;
            }
        }

        protected virtual Boolean CanLayoutFlipY
        {
            get
            {
                return _toolManager.CanLayoutFlipY;
            }
        }

        protected virtual Boolean CanLayoutCenterX
        {
            get
            {
                return _toolManager.CanLayoutCenterX;
            }
        }

        protected virtual Boolean CanLayoutCenterY
        {
            get
            {
                return _toolManager.CanLayoutCenterY;
            }
        }

        protected virtual Boolean CanLayoutMoveLeft
        {
            get
            {
                return _toolManager.CanLayoutMoveLeft;
            }
        }

        protected virtual Boolean CanLayoutMoveCenter
        {
            get
            {
                return _toolManager.CanLayoutMoveCenter;
            }
        }

        protected virtual Boolean CanLayoutMoveRight
        {
            get
            {
                return _toolManager.CanLayoutMoveRight;
            }
        }

        protected virtual Boolean CanLayoutMoveSpaceX
        {
            get
            {
                return _toolManager.CanLayoutMoveSpaceX;
            }
        }

        protected virtual Boolean CanLayoutMoveTop
        {
            get
            {
                return _toolManager.CanLayoutMoveTop;
            }
        }

        protected virtual Boolean CanLayoutMoveMiddle
        {
            get
            {
                return _toolManager.CanLayoutMoveMiddle;
            }
        }

        protected virtual Boolean CanLayoutMoveBottom
        {
            get
            {
                return _toolManager.CanLayoutMoveBottom;
            }
        }

        protected virtual Boolean CanLayoutMoveSpaceY
        {
            get
            {
                return _toolManager.CanLayoutMoveSpaceY;
            }
        }

        protected virtual Boolean CanLayoutGroup
        {
            get
            {
                return _toolManager.CanLayoutGroup;
            }
        }

        protected virtual Boolean CanLayoutUngroup
        {
            get
            {
                return _toolManager.CanLayoutUngroup;
            }
        }

        protected virtual Boolean CanLayoutRegroup
        {
            get
            {
                return _toolManager.CanLayoutRegroup;
            }
        }

        protected virtual Boolean CanLayoutLock
        {
            get
            {
                return _toolManager.CanLayoutLock;
            }
        }

        protected virtual Boolean CanLayoutUnlock
        {
            get
            {
                return _toolManager.CanLayoutUnlock;
            }
        }

        /// <summary>
        /// Layout actions call the tool manager directly and do not use EdittingStateCheck or the
        /// focus check.
        /// </summary>
        protected virtual void OnLayoutZOrderFront()
        {
            _toolManager.DoLayoutZOrderFront();
        }

        protected virtual void OnLayoutZOrderForward()
        {
            _toolManager.DoLayoutZOrderForward();
        }

        protected virtual void OnLayoutZOrderBackward()
        {
            _toolManager.DoLayoutZOrderBackward();
        }

        protected virtual void OnLayoutZOrderBack()
        {
            _toolManager.DoLayoutZOrderBack();
        }

        protected virtual void OnLayoutRotateRight()
        {
            _toolManager.DoLayoutRotateRight();
        }

        protected virtual void OnLayoutRotateLeft()
        {
            _toolManager.DoLayoutRotateLeft();
        }

        protected virtual void OnLayoutRotateCancel()
        {
            _toolManager.DoLayoutRotateCancel();
        }

        protected virtual void OnLayoutFlipX()
        {
            _toolManager.DoLayoutFlipX();
        }

        protected virtual void OnLayoutFlipY()
        {
            _toolManager.DoLayoutFlipY();
        }

        protected virtual void OnLayoutCenterX()
        {
            // Centering works against the paper rectangle from GetPaperRect, so parts are centered
            // on the paper or label and not on the visible area.
            RectD paperRect = GetPaperRect();
            _toolManager.DoLayoutCenterX(paperRect);
        }

        protected virtual void OnLayoutCenterY()
        {
            RectD paperRect = GetPaperRect();
            _toolManager.DoLayoutCenterY(paperRect);
        }

        /// <summary>
        /// Centers on both axes in a single tool manager call, using the same paper rectangle.
        /// </summary>
        void OnLayoutCenterXY()
        {
            RectD paperRect = GetPaperRect();
            _toolManager.DoLayoutCenterXY(paperRect);
        }

        protected virtual void OnLayoutMoveLeft()
        {
            _toolManager.DoLayoutMoveLeft();
        }

        protected virtual void OnLayoutMoveCenter()
        {
            _toolManager.DoLayoutMoveCenter();
        }

        protected virtual void OnLayoutMoveRight()
        {
            _toolManager.DoLayoutMoveRight();
        }

        protected virtual void OnLayoutMoveSpaceX()
        {
            _toolManager.DoLayoutMoveSpaceX();
        }

        protected virtual void OnLayoutMoveTop()
        {
            _toolManager.DoLayoutMoveTop();
        }

        protected virtual void OnLayoutMoveMiddle()
        {
            _toolManager.DoLayoutMoveMiddle();
        }

        protected virtual void OnLayoutMoveBottom()
        {
            _toolManager.DoLayoutMoveBottom();
        }

        protected virtual void OnLayoutMoveSpaceY()
        {
            _toolManager.DoLayoutMoveSpaceY();
        }

        protected virtual void OnLayoutGroup()
        {
            _toolManager.DoLayoutGroup();
        }

        protected virtual void OnLayoutUngroup()
        {
            _toolManager.DoLayoutUngroup();
        }

        protected virtual void OnLayoutRegroup()
        {
            _toolManager.DoLayoutRegroup();
        }

        protected virtual void OnLayoutLock()
        {
            _toolManager.DoLayoutLock();
        }

        protected virtual void OnLayoutUnlock()
        {
            _toolManager.DoLayoutUnlock();
        }

        /// <summary>
        /// Builds the rectangle of the paper, or of the first label on a plain label sheet, in the
        /// active view's coordinates. It starts from the page size, handles inch and label cases,
        /// moves the rectangle by the origin type and converts it from millimetres to the parts
        /// unit.
        /// </summary>
        RectD GetPaperRect()
        {
            // This is the page's paper size as stored. It is used unchanged for non-label
            // millimetre paper.
            SizeD size = ActiveViewHost.Page.PaperSize;

            //paperUnitは用紙の単位
            if (ActiveViewHost.Page.PaperUnit == EvvoDex.Core.Common.UnitType.Inch)
            {
                // Inch pages are scaled by Resulution.inchMagnification so that the later
                // conversion from millimetres gets millimetre values.
                if (ActiveViewHost.Page.Paper.SurfacesType == SurfacesType.Plain) //ラベルかどうか
                {
                    //インチからミリメートルに変換
                    List<SheetLabel> labelList = ActiveViewHost.Page.Paper.LabelList;
                    // Only the first label is used, so LabelList must hold at least one label on a
                    // plain sheet.
                    size.Width = labelList[0].Size.Width * Resulution.inchMagnification;
                    size.Height = labelList[0].Size.Height * Resulution.inchMagnification;
                }
                else
                {
                    //インチからミリメートルに変換
                    size.Width = ActiveViewHost.Page.PaperSize.Width * Resulution.inchMagnification;
                    // Non-label inch paper scales the whole page size in the same way.
                    size.Height = ActiveViewHost.Page.PaperSize.Height * Resulution.inchMagnification;
                }
            }

            // The origin offsets below are added to the position this empty rectangle starts with.
            RectD paperRect = RectD.Empty;

            //ラベルのサイズを取得
            if (ActiveViewHost.Page.PaperUnit != EvvoDex.Core.Common.UnitType.Inch && ActiveViewHost.Page.Paper.SurfacesType == SurfacesType.Plain) //ラベルかどうか
            {
                // This branch runs only for non-inch units, so it never overwrites the inch
                // conversion above.
                List<SheetLabel> labelList = ActiveViewHost.Page.Paper.LabelList;
                // For millimetre label sheets the size is taken from the first label as stored;
                // inch sheets keep the size converted above.
                size.Width = labelList[0].Size.Width;
                size.Height = labelList[0].Size.Height;
            }

            // The size is set before the origin switch, because the offsets are based on the same
            // width and height.
            paperRect.Width = size.Width;
            paperRect.Height = size.Height;

            //原点位置によって、用紙矩形を指定
            switch (ActiveViewHost.OriginType)
            {
                //用紙の左上が原点
                case OriginType.TopLeft:
                    // With a top-left origin, the paper already starts at the rectangle's starting
                    // point, so no shift is needed.
                    break;
                //用紙の右上が原点
                case OriginType.TopRight:
                    paperRect.X -= size.Width;
                    break;
                //用紙の左下が原点
                case OriginType.BottomLeft:
                    paperRect.Y -= size.Height;
                    break;
                //用紙の右下が原点
                case OriginType.BottomRight:
                    paperRect.X -= size.Width;
                    paperRect.Y -= size.Height;
                    break;
                //用紙の真ん中が原点
                case OriginType.Center:
                    // With a center origin the rectangle is moved back by half of each side. For a
                    // 100 by 60 size, X goes down by 50 and Y by 30, and the rectangle is still
                    // 100 by 60.
                    paperRect.X -= size.Width / 2;
                    paperRect.Y -= size.Height / 2;
                    break;
                default:
                    // Any other origin type throws NotSupportedException with the enum's name, so
                    // a new origin type needs a case here.
                    throw new NotSupportedException(ActiveViewHost.OriginType.ToString());
            }

            // Parts are placed in their own unit (the drawing's output unit), not in millimetres.
            return UnitTypeConverter.ToRect(PartsBase.DefaultUnit, EvvoDex.Core.Common.UnitType.Mm, paperRect);
        }

        #endregion /* 配置メニュー */

        #region  挿入メニュー（色）

        /// <summary>
        /// 指定色
        /// </summary>
        private void insertColorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the dialog with the grid's column names and a copy of the document's color
            // table. The document is only changed if the user confirms.
            InsertionColorDialog insertionDialog = new InsertionColorDialog();
            int index = 0;
            //列名
            foreach (string s in _dataWindow.GridView.ColumnNames)
            {
                // Headers are cleaned by RejectColmunHeader before they are stored by position.
                // The dialog's ColumnNames must have a slot for every grid column.
                insertionDialog.ColumnNames[index] = PrintCommonMethod.RejectColmunHeader(s);
                index++;
            }

            // 指定色情報テーブル
            if (_document.ColorTables != null)
            {
                // The dialog edits a clone, so cancelling leaves _document.ColorTables as it was.
                // If the document has no table, the dialog keeps its own default.
                insertionDialog.InsertColorTable = _document.ColorTables.Clone(_document.ColorTables);
            }

            if (insertionDialog.ShowDialog() == DialogResult.OK)
            {
                // The document is marked as modified only when the dialog says it changed
                // something. Confirming with no edits does not mark it dirty.
                if (insertionDialog.IsModified)
                {
                    _document.IsModified = true;
                }
                // On OK the dialog's table always replaces the document's table, even when
                // IsModified is false.
                _document.ColorTables = insertionDialog.InsertColorTable;
                // The drawing layer reads the table from a shared static field, so it must be
                // updated here before the refresh repaints the view.
                CftDrawing.Fx20.Drawing.InsertColortable = _document.ColorTables;
                ActiveViewHost.ViewControl.Refresh();
            }
        }

        #endregion

        #region  ツールストリップのイベント処理

        private void toolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Only button clicks are handled. Other item types, such as drop-downs, are ignored.
            ToolStripButton button = e.ClickedItem as ToolStripButton;
            if (button == null) return;

            ToolStripMenuItem menu = null;
            ToolStripMenuItem item = null;

            // Most buttons just pick the menu item with the same command. Clicking that item at
            // the end runs the menu handler, so toolbar and menu share one code path.
            if (sender == mainToolStrip)
            {
                if (button == toolFileNew)
                {
                    menu = menuFile;
                    item = menuFileNew;
                }
                else if (button == toolFileOpen)
                {
                    menu = menuFile;
                    item = menuFileOpen;
                }
                else if (button == toolFileSave)
                {
                    menu = menuFile;
                    item = menuFileSave;
                }
                else if (button == toolFilePrint)
                {
                    menu = menuFile;
                    item = menuFilePrint;
                }
                else if (button == toolFilePreview)
                {
                    menu = menuFile;
                    item = menuFilePrintPreview;
                }
                else if (button == toolEditUndo)
                {
                    menu = menuEdit;
                    item = menuEditUndo;
                }
                else if (button == toolEditRedo)
                {
                    menu = menuEdit;
                    item = menuEditRedo;
                }
                else if (button == toolEditCut)
                {
                    menu = menuEdit;
                    item = menuEditCut;
                }
                else if (button == toolEditCopy)
                {
                    menu = menuEdit;
                    item = menuEditCopy;
                }
                else if (button == toolEditPaste)
                {
                    menu = menuEdit;
                    item = menuEditPaste;
                }
                else if (button == toolViewFitAll)
                {
                    // Zoom buttons act at once and leave item null, so the final PerformClick is
                    // skipped for them.
                    menuViewZoomFitBoth.PerformClick();
                }
                else if (button == toolViewEnlarge)
                {
                    IncrementZoomRatio(1);
                }
                else if (button == toolViewReduce)
                {
                    DecrementZoomRatio(1);
                }
                else if (button == toolViewSheetView)
                {
                    // Stores the zero-based record index from the numeric box in shared state
                    // before the sheet view menu item runs, because that command reads it.
                    AppShareCommand.realIndex = (Int32)toolStripNumeric.Value - 1;
                    menu = menuView;
                    item = menuViewSheetView;
                }
            }
            else if (sender == importToolStrip)
            {
                //由来不明の赤枠(?)が表示される件
                //挿入ツールバーのボタンを押したらとりあえずキャンセル
                menu = menuImport;
                // Any tool still in progress is cancelled before any insert button is handled,
                // including buttons that do nothing else.
                _toolManager.ToolCancel();

                // The select and background buttons set the tool directly and leave item null.
                if (button == toolSelect)
                {
                    SetTool(ToolEvent.Editing, null);
                }
                else if (button == toolText)
                {
                    item = menuImportText;
                }
                else if (button == toolOtfText)
                {
                    item = menuImportOtfText;
                }
                else if (button == toolTypeAlign)
                {
                }
                else if (button == toolImage)
                {
                    item = menuImportImage;
                }
                else if (button == toolNumber)
                {
                    item = menuImportNumber;
                }
                else if (button == toolTable)
                {
                    item = menuImportTable;
                }
                else if (button == toolLine)
                {
                    item = menuImportFigureLine;
                }
                else if (button == toolRect)
                {
                    item = menuImportFigureRectangle;
                }
                else if (button == toolEllipse)
                {
                    item = menuImportFigureEllipse;
                }
                else if (button == toolPolygon)
                {
                    item = menuImportFigurePolygon;
                }
                else if (button == toolArc)
                {
                    item = menuImportFigureArc;
                }
                else if (button == toolPolyLine)
                {
                    item = menuImportFigurePolyLine;
                }
                else if (button == toolFreeLine)
                {
                    item = menuImportFigureFreeLine;
                }
                else if (button == toolBezier)
                {
                    item = menuImportFigurePolyBezier;
                }
                else if (button == toolBackGround)
                {
                    SetTool(ToolEvent.ImportBackGround, null);
                }
                else if (button == toolBarcodeCFT)
                {
                    item = menuImportBarcodeCFT;
                }
                else if (button == toolBarcodeGS1)
                {
                    item = menuImportBarcodeGS1;
                }
                else if (button == toolBarcodeAd)
                {
                    item = menuImportBarcodeAd;
                }
                else if (button == toolNumbering)
                {
                    // The numbering button runs the same menu item as the number button.
                    item = menuImportNumber;
                }
            }
            else if (sender == layoutToolStrip)
            {
                // menu is set for every layout button. The selection mode buttons set the tool
                // manager flag directly and leave item null, so they run no menu command.
                menu = menuLayout;

                if (button == toolSelectContain)
                {
                    // Changing IsSelectContain also flips the CanSelectContain and
                    // CanSelectIntersect enable flags.
                    _toolManager.IsSelectContain = true;
                }
                else if (button == toolSelectIntersect)
                {
                    _toolManager.IsSelectContain = false;
                }
                else if (button == toolLayoutZOrderFront)
                {
                    item = menuLayoutZOrderFront;
                }
                else if (button == toolLayoutZOrderForward)
                {
                    item = menuLayoutZOrderForward;
                }
                else if (button == toolLayoutZOrderBackward)
                {
                    item = menuLayoutZOrderBackward;
                }
                else if (button == toolLayoutZOrderBack)
                {
                    item = menuLayoutZOrderBack;
                }
                else if (button == toolLayoutCenterX)
                {
                    item = menuLayoutCenterX;
                }
                else if (button == toolLayoutCenterY)
                {
                    item = menuLayoutCenterY;
                }
                else if (button == toolLayoutCenterXY)
                {
                    item = menuLayoutCenterXY;
                }
                else if (button == toolLayoutMoveLeft)
                {
                    item = menuLayoutMoveLeft;
                }
                else if (button == toolLayoutMoveCenter)
                {
                    item = menuLayoutMoveCenter;
                }
                else if (button == toolLayoutMoveRight)
                {
                    item = menuLayoutMoveRight;
                }
                else if (button == toolLayoutMoveSpaceX)
                {
                    item = menuLayoutMoveSpaceX;
                }
                else if (button == toolLayoutMoveTop)
                {
                    item = menuLayoutMoveTop;
                }
                else if (button == toolLayoutMoveMiddle)
                {
                    item = menuLayoutMoveMiddle;
                }
                else if (button == toolLayoutMoveBottom)
                {
                    item = menuLayoutMoveBottom;
                }
                else if (button == toolLayoutMoveSpaceY)
                {
                    item = menuLayoutMoveSpaceY;
                }
                else if (button == toolLayoutGroup)
                {
                    item = menuLayoutGroup;
                }
                else if (button == toolLayoutUngroup)
                {
                    item = menuLayoutUngroup;
                }
                else if (button == toolLayoutLock)
                {
                    item = menuLayoutLock;
                }
                else if (button == toolLayoutUnlock)
                {
                    item = menuLayoutUnlock;
                }
            }

            // A menu item is clicked only when both a menu and an item were picked. Buttons that
            // were handled directly have a null item and stop here.
            if (menu != null && item != null)
            {
                item.PerformClick();
            }
        }

        #endregion

        /// <summary>
        /// ツールストリップ処理をメニューアイテムに引き渡す
        /// </summary>
        private void zoomDropDownButton_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Each drop-down entry must carry in its Tag the ToolStripMenuItem it stands for.
            // Clicking that menu item does the actual zoom change.
            ToolStripMenuItem mouseSelectItem = e.ClickedItem as ToolStripMenuItem;

            if (mouseSelectItem != null)
            {
                ToolStripMenuItem menuItem = mouseSelectItem.Tag as ToolStripMenuItem;
                menuItem.PerformClick();
            }
        }

        #region  タブコントロールのイベント処理

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs when the selected page tab changes. It points the tool manager at the new
            // page's view and refreshes the page size, the frame text, the tool buttons and the
            // selection state.
            ViewHost viewHost = ActiveViewHost;
            if (viewHost == null) return;

            //用紙サイズの設定
            toolManager_PageSizeChanged(this, EventArgs.Empty);

            //viewHost_ViewFocusedOn_EventHandlerは面切替で２度実行されてしまうので、一旦切り離す
            viewHost.ViewControl.Enter -= new EventHandler(viewHost_ViewFocusedOn_EventHandler);
            // Saves the shared render-stop flag so it can be restored exactly, even if it was
            // already set before the switch.
            Boolean isTmpRenderStop = AppShareCommand.partsRenderStop;
            try
            {
                // Rendering of parts is held back while the tool manager and frame text are
                // pointed at the new view.
                AppShareCommand.partsRenderStop = true;

                _toolManager.ViewHost = viewHost;

                dataWindow_ResetFrameText(null, null);
            }
            catch
            {
            }
            finally
            {
                // Restores the saved flag in finally. Any exception from the switch is swallowed,
                // and rendering still goes back to its earlier state.
                AppShareCommand.partsRenderStop = isTmpRenderStop;
            }

            // Adds the focus handler again only after the switch, so the Enter event raised during
            // the switch does not run it.
            viewHost.ViewControl.Enter += new EventHandler(viewHost_ViewFocusedOn_EventHandler);

            //ツールボタン
            SetPropertyDefault();
            // Handles and the selection-changed handler are refreshed so the toolbar matches the
            // selection on the new page.
            _toolManager.UpdateHandles();
            toolManager_SelectedPartsChanged(this, null);
            tabControl.Focus();

            //ｲﾒｰｼﾞ読込みエラー時
            if (AppShareCommand.imageErrorMsg)
            {
                // The error flag is cleared before the message is shown, so the warning appears
                // only once for each load error.
                AppShareCommand.imageErrorMsg = false;
                MessageBox.Show("この面には、表示されていないイメージオブジェクト（画像）があります。\r\n"
                                + "画像ファイルを選び直すか、削除して下さい。",
                        Resources.Message_Warning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
            }
        }

        private void tabContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // Sets which tab context menu entries are enabled just before the menu opens.
            TabPageMenuEnable();
        }

        #endregion

        #region 面名称の作成

        //面名称の作成時に使用するサフィックスの分別
        enum SUFFIX_TYPE
        {
            /// <summary>
            /// COPY names a page after an existing page's name with a number in brackets. NEW names
            /// a page from the page count.
            /// </summary>
            COPY,
            NEW
        }
        /// <summary>
        /// 面名称の作成
        /// </summary>
        /// <param name="type"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        private string GetFormName(SUFFIX_TYPE type, Page page)
        {
            // For COPY the name comes from SuffixCheck on the given page. For NEW it comes from
            // the page count plus one. If that name is already used, it uses the number from
            // GetFormID and GetFormIDList. The page argument is used only for COPY.
            string name = string.Empty;
            Int32 suffixNum;


            switch (type)
            {
                case SUFFIX_TYPE.COPY:
                    name = SuffixCheck(page, name);
                    break;
                case SUFFIX_TYPE.NEW:
                    name = GetNewFormName(name);
                    // Only the first NEW name is checked against existing pages. The fallback name
                    // is returned without another check.
                    if (RepetitionCheck(name))
                    {

                        suffixNum = GetFormID(GetFormIDList());
                        name = GetFormFormat(suffixNum);
                    }
                    break;
                default:
                    break;
            }
            return name;
        }
        /// <summary>
        /// 面名称のフォーマット
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        private string GetFormFormat(Int32 num)
        {
            // Label products put the number into DisplayFormat_PageName. Card products ignore the
            // number and use fixed names. Any other product gets an empty string.
            string name = string.Empty;

            switch (Program.pType)
            {
                case PRODUCT_TYPE.LABEL_CREATE_SE:
                case PRODUCT_TYPE.LABEL_CREATE_LITE:

                    name = string.Format(Resources.DisplayFormat_PageName, num.ToString());
                    break;

                case PRODUCT_TYPE.CARD_SE:
                case PRODUCT_TYPE.CARD_LITE:

                    // For cards, if the first page is named SurfaceFormName the new page gets
                    // BackFormName. Otherwise, and for an empty document, it gets SurfaceFormName.
                    if (_document.Pages.Count > 0)
                    {
                        if (_document.Pages[0].Name == Resources.SurfaceFormName)
                            name = Resources.BackFormName;
                        else
                            name = Resources.SurfaceFormName;
                    }
                    else
                        name = Resources.SurfaceFormName;

                    break;// 決められた面名
                default:
                    break;
            }

            return name;
        }
        /// <summary>
        /// 面数を参照して、新規作成の場合に
        /// つけられる名称を決める
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private string GetNewFormName(string name)
        {
            // The incoming name is ignored. With 3 pages, the name is built from number 4.
            int Pagenum = _document.Pages.Count; //面数格納

            Pagenum++;
            name = GetFormFormat(Pagenum);

            return name;
        }

        /// <summary>
        /// サフィックスを付けるかを判定する
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        bool SuffixFormatCheck(ref string name, ref string suffixNum)
        {
            // Looks for a bracketed number at the end, such as "Front(12)". On success it adds the
            // digits to suffixNum and cuts name back to "Front". On failure it returns false.
            bool flag = true;
            char[] elm = name.ToCharArray();

            // A name that does not end with ")" has no number to take over, so it returns false
            // and name is left as it was.
            if (elm[elm.Length - 1].ToString() != ")")
            {
                return flag = false;
            }

            // The last "(" is used, so "A(1)(2)" gives digits "2" and base "A(1)".
            int last = name.LastIndexOf("(");

            int cnt;

            try
            {
                // Each character between the brackets must be a single digit. A letter makes
                // int.Parse throw and leads to the catch, after the digits before it have already
                // been added to suffixNum.
                for (cnt = last + 1; cnt <= elm.Length - 2; cnt++)
                {
                    int num = int.Parse(elm[cnt].ToString());//文字を一つずつ判定
                    suffixNum = suffixNum + num.ToString();
                }

                //がっこ部分削除
                string tmp = name.Remove(last, name.Length - last);
                // name is shortened only after all the digits have parsed. Names that fail keep
                // their brackets.
                name = tmp;

                return true;

            }
            catch
            {
                // Every parse or Remove failure ends up here, and the caller then uses its default
                // starting number.
                return flag = false;
            }
        }

        /// <summary>
        /// サフィッｸｽ作成
        /// </summary>
        /// <param name="page"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        string SuffixCheck(Page page, string name)
        {

            // Starts numbering at 2 for a name with no bracketed number. So "Front" gives
            // "Front(2)", or the next free number if that is taken.
            string suffixNum = string.Empty;
            int wkNum = 2;
            string tmpName = page.Name;

            if (SuffixFormatCheck(ref tmpName, ref suffixNum))
            {
                try
                {
                    // A bracketed number is continued by one: a copy of "Front(3)" first tries
                    // "Front(4)".
                    wkNum = int.Parse(suffixNum);
                }
                catch
                {
                    // Empty brackets, as in "Front()", make this parse throw. wkNum becomes 1 and
                    // then 2, so the first try is "Front(2)".
                    wkNum = 1;
                }
                wkNum++;
            }

            // Counts up until RepetitionCheck finds no page with the name. Each try is built from
            // the base name without its bracketed number.
            for (; ; )
            {
                name = suffixeName(wkNum, tmpName);

                if (!RepetitionCheck(name))
                {
                    break;
                }

                wkNum++;
            }

            return name;
        }

        /// <summary>
        /// サフィックス付きの名称を作る
        /// </summary>
        /// <param name="suffix">添字につける番号</param>
        /// <param name="name">名前</param>
        /// <returns></returns>
        private string suffixeName(Int32 suffix, string name)
        {
            //サフィックスの前後につける記号
            string pFore = "(";
            string pBack = ")";

            // Adds "(n)" to the name, shortening the name first so the whole result fits in
            // FORMNAMELENGTH_MAX characters.
            string suffixNum = pFore + suffix.ToString() + pBack;

            string frontName = string.Empty;

            // Only the base name is shortened, never the number. For a limit of 10, "ABCDEFGHIJ"
            // with "(2)" loses 3 characters and becomes "ABCDEFG(2)".
            if (name.Length + suffixNum.Length > FORMNAMELENGTH_MAX)
            {
                int cutNum = name.Length + suffixNum.Length - FORMNAMELENGTH_MAX;

                frontName = name.Remove(name.Length - cutNum, cutNum);

                name = frontName;
            }

            name += suffixNum;

            return name;
        }

        /// <summary>
        /// 重複チェック
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private bool RepetitionCheck(string name)
        {
            // Returns true when any page already has exactly this name. The comparison is a plain
            // string equality, so it is case-sensitive.
            for (int i = 0; i < _document.Pages.Count; i++)
            {
                if (_document.Pages[i].Name == name) //nameが存在していたら再チェック
                {
                    return true;
                }
            }

            return false;
        }
        #endregion
    }
}
