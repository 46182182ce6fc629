/*
 * Handles the main window's commands from menus, toolbars and the form tabs. These cover opening
 * and saving documents through file dialogs, switching and closing the documents held in `binder`,
 * restoring full images from display thumbnails, routing menu clicks to edit, view, layout and
 * import handlers, copying and reordering form tabs, merging and reloading database data,
 * authority settings and print history. Most handlers act on the shared `_document`,
 * `_dataWindow`, `_toolManager` and `ActiveViewHost`. Save As has a fixed order: set the new path
 * and prepare a file, save through `OnFileSave`, then either roll the path back or drop the old
 * binder entry. Switching documents puts a clone of the shown document into `binder`, then shows a
 * clone of the chosen entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Group;
using EvvoDex.Library.Database;
using EvvoDex.Template.Authority;
using EvvoDex.Template.Common;
using EvvoDex.Template.Database;
using EvvoDex.Template.Dialogs;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Option;
using EvvoDex.Template.Parts;
using EvvoDex.Template.Printing;
using EvvoDex.Template.Properties;
using EvvoDex.Template.Representation;
using EvvoDex.Template.Tools;

namespace EvvoDex.Template
{
    /// <summary>
    /// メインフォームのメニュー・ツールバー・タブのコマンド
    /// </summary>
    public partial class MainForm : Form
    {
        #region ◆ ファイル ◆

        /// <summary>
        /// ファイルを開くダイアログでドキュメントを選び、開きます。
        /// </summary>
        protected virtual void OnFileOpen()
        {
            // The dialog is disposed when the using block ends, so its values must be read inside
            // it.
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = Resources.DialogOpenDocumentTitle;
                dialog.Filter = Files.GetOpenFilter();
                // The stored start folder is applied only if it still exists; otherwise the dialog
                // keeps its own default folder.
                if (Directory.Exists(UserSettings.Current.InitialDirectory))
                {
                    dialog.InitialDirectory = UserSettings.Current.InitialDirectory;
                }
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Only OK passes the chosen path on; cancelling leaves the shown document
                    // untouched.
                    this.OpenDocumentFile(dialog.FileName);
                }
            }
        }

        /// <summary>
        /// 表示中のドキュメントに名前を付けて保存します。
        /// </summary>
        /// <param name="code">保存の種類</param>
        /// <returns>保存できたとき true</returns>
        protected virtual bool OnFileSaveAs(DOC_TYPE code)
        {
            string pathName = this.SelectSavePath(this._document);
            // Because of the short-circuit, a cancelled dialog (null path) never reaches SaveAs
            // and the result is false.
            return pathName != null && this.SaveAs(code, pathName);
        }

        /// <summary>
        /// 表示中のドキュメントを指定のファイルに保存します。
        /// </summary>
        /// <param name="code">保存の種類</param>
        /// <param name="pathName">保存先</param>
        /// <returns>保存できたとき true</returns>
        private bool SaveAs(DOC_TYPE code, string pathName)
        {
            // The old path is kept both to restore it if the save fails and to find the binder
            // entry stored under it if the save succeeds.
            string oldPath = this._document.PathName;
            // SetSavePath renames the document and makes sure a writable file exists at the new
            // path before saving.
            this.SetSavePath(this._document, pathName);
            // The save itself is OnFileSave's, which writes over a file that exists.
            bool result = this.OnFileSave((code == DOC_TYPE.SE) ? DOC_TYPE.SE : DOC_TYPE.NEW_SE);
            if (!result)
            {
                // On failure the path and name go back to their old values, and an empty file left
                // at the new path is removed.
                this.UndoSavePath(this._document, oldPath, pathName);
            }
            else if (oldPath != pathName)
            {
                // Only when the path changed is the binder entry under the old path removed; the
                // document item list is then updated with the renamed document.
                this.RemoveBinderDoc(oldPath);
                this.DocItemUpdate(this._document);
            }
            return result;
        }

        /// <summary>
        /// 指定のドキュメントに名前を付けて保存します。
        /// </summary>
        /// <param name="code">保存の種類</param>
        /// <param name="doc">ドキュメント</param>
        /// <returns>保存できたとき true</returns>
        protected virtual bool OnFileSaveAs(DOC_TYPE code, Document doc)
        {
            // Unlike the overload for the shown document, this one works on any given document and
            // leaves the binder and document items alone on success.
            string pathName = this.SelectSavePath(doc);
            if (pathName == null)
            {
                return false;
            }
            string oldPath = doc.PathName;
            this.SetSavePath(doc, pathName);
            // The save code is mapped the same way as in SaveAs: only SE passes through, and
            // anything else becomes NEW_SE.
            bool result = this.OnFileSave((code == DOC_TYPE.SE) ? DOC_TYPE.SE : DOC_TYPE.NEW_SE, doc);
            if (!result)
            {
                this.UndoSavePath(doc, oldPath, pathName);
            }
            return result;
        }

        /// <summary>
        /// 名前を付けて保存ダイアログで保存先を選びます。
        /// </summary>
        /// <returns>保存先（キャンセル時は null）</returns>
        private string SelectSavePath(Document doc)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Title = Resources.DialogSaveDocumentTitle;
                dialog.Filter = Files.GetSaveFilter();
                // The document's current name is offered as the default file name.
                dialog.FileName = doc.Name;
                // A document that has never been saved (empty path) starts in the user's start
                // folder; otherwise the dialog opens in the folder of its current file.
                string dir = string.IsNullOrEmpty(doc.PathName) ? UserSettings.Current.InitialDirectory : Path.GetDirectoryName(doc.PathName);
                if (Directory.Exists(dir))
                {
                    dialog.InitialDirectory = dir;
                }
                // Null is the cancel signal that both Save As callers check before changing
                // anything.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return null;
                }
                return dialog.FileName;
            }
        }

        /// <summary>
        /// 保存先をドキュメントに設定し、保存できるようにファイルを用意します。
        /// </summary>
        private void SetSavePath(Document doc, string pathName)
        {
            // The document is renamed before the save so that OnFileSave writes to the new file
            // under the new name.
            doc.PathName = pathName;
            doc.Name = Path.GetFileName(pathName);
            // The saved copy is a new writable file, so a read-only flag carried over from the old
            // file is cleared.
            doc.ReadOnly = false;
            // An existing target gets its attributes set to read-write through the attribute
            // changer so it can be overwritten.
            if (File.Exists(pathName))
            {
                this._fileAttribChanger.SetAttribToDoc(pathName, DOC_ATTRIB.READWRITE);
            }
            else
            {
                // OnFileSave writes only over an existing file.
                File.WriteAllBytes(pathName, new byte[0]);
            }
        }

        /// <summary>
        /// 保存できなかったとき、保存先の設定を元に戻します。
        /// </summary>
        private void UndoSavePath(Document doc, string oldPath, string pathName)
        {
            // A zero-length file at the path is deleted, which covers the placeholder written by
            // SetSavePath; a file with content is kept.
            FileInfo info = new FileInfo(pathName);
            if (info.Exists && info.Length == 0)
            {
                info.Delete();
            }
            doc.PathName = oldPath;
            // A document that had no path gets the default document title back instead of a file
            // name.
            doc.Name = string.IsNullOrEmpty(oldPath) ? Resources.DocumentTitle : Path.GetFileName(oldPath);
            // The window title is refreshed so it shows the restored name.
            this.SetTitle();
        }

        /// <summary>
        /// 指定のパスのドキュメントをバインダーから取り除きます（名前のないドキュメントは空のパスです）。
        /// </summary>
        private void RemoveBinderDoc(string pathName)
        {
            // A path with no extension is treated as the key of an unnamed document, whose
            // PathName is empty; for example "Document1" becomes "" before the search.
            if (Path.GetExtension(pathName) == string.Empty)
            {
                pathName = string.Empty;
            }
            // Find returns only the first document whose PathName matches, so at most one entry is
            // removed per call.
            Document doc = this.binder.DocCollection.Find(delegate(Document d) { return d.PathName == pathName; });
            // If no entry matches, the binder is left unchanged.
            if (doc != null)
            {
                this.binder.RemoveDoc(doc);
            }
        }

        /// <summary>
        /// 表示中のドキュメントを閉じます。変更があれば保存を確認し、次のドキュメント（なければ新規）を表示します。
        /// </summary>
        /// <returns>閉じたとき true（キャンセル時 false）</returns>
        private bool CloseDoc()
        {
            // With no document shown there is nothing to confirm, so closing counts as done.
            if (this._document == null)
            {
                return true;
            }
            // If the user cancels, or a save fails during the save prompt, the document stays open
            // and false is returned.
            if (!this.ConfirmSaveDoc())
            {
                return false;
            }
            // The position is taken before the entry is removed so that a neighbour can be shown
            // in its place.
            int index = this.binder.GetDocIndex(this._document);
            this.RemoveBinderDoc(this._document.PathName);
            this.ClearTabPages();
            // `_document` is cleared before ShowDocument runs, because ShowDocument would
            // otherwise put the document being closed back into the binder.
            this._document = null;
            if (this.binder.GetDocCount() > 0)
            {
                // The index is clamped into the shorter list: with three documents, closing index
                // 2 leaves two, and Min(2, 1) shows index 1; an index of -1 becomes 0.
                this.ShowDocument(Math.Max(0, Math.Min(index, this.binder.GetDocCount() - 1)));
            }
            else
            {
                // When the binder is empty, a new document is created so that one is always shown.
                this.OnFileNew();
            }
            return true;
        }

        /// <summary>
        /// 表示中のドキュメントに変更があれば、保存するかを確認します。
        /// </summary>
        /// <returns>続けてよいとき true（キャンセル時 false）</returns>
        private bool ConfirmSaveDoc()
        {
            // Changes are detected in four places: the document itself, the database, the tool
            // manager's parts and the active view.
            bool modified = this._document.IsModified || this._dataWindow.DataIsModified || this._toolManager.IsModified
                || (this.ActiveViewHost != null && this.ActiveViewHost.IsModified);
            if (modified)
            {
                // The prompt offers Yes, No and Cancel. No continues without saving.
                DialogResult result = MessageBox.Show(this, string.Format(Resources.Message_SaveFile, this._document.Name),
                    Resources.Message_Confirmation, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Cancel)
                {
                    return false;
                }
                // Save As takes the old entry out of the binder itself.
                if (result == DialogResult.Yes && !(this._document.ReadOnly ? this.OnFileSaveAs(DOC_TYPE.COPY_SE) : this.OnFileSave(DOC_TYPE.SE)))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// バインダーの指定のドキュメントを表示します。表示中のドキュメントはバインダーに退避します。
        /// </summary>
        /// <param name="index">バインダー内の位置</param>
        private void ShowDocument(int index)
        {
            // If the binder gives no document for the index, the shown document stays as it is.
            Document stored = this.binder.GetDoc(index);
            if (stored == null)
            {
                return;
            }
            // The shown document is put away first: ChangeDocNeedBackUp runs, a clone goes into
            // the binder, and its tab pages are removed.
            if (this._document != null)
            {
                this.ChangeDocNeedBackUp();
                this.binder.AddDoc(this._document.Clone());
                this.ClearTabPages();
            }
            // The shown document is a clone, so edits change `_document` and not the binder's
            // entry.
            this._document = stored.Clone();
            // Both shared references point at the same newly shown document.
            AppShareCommand.activeDoc = this._document;
            AppShareCommand.nowDoc = this._document;
            this.SetDocumentTable(this._document);
            // One tab is created for each page, in page order.
            for (int i = 0; i < this._document.Pages.Count; i++)
            {
                this.InsertTabPage(i, this._document.Pages[i], 0);
            }
            this.DocItemUpdate(this._document);
            this.AfterDocReading(this._document, this._document.PathName);
            // AfterDocReading clears the modified flags; the document keeps those it was put away with.
            this._document.IsModified = stored.IsModified;
            this._dataWindow.DataIsModified = stored.DbModified;
            this._toolManager.IsModified = stored.TmModified;
            this.ActiveViewHost.IsModified = stored.AvhModified;
        }

        /// <summary>
        /// ドキュメント選択：選んだドキュメントに切り替えます。
        /// </summary>
        private void docSelectToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = this.docSelectToolStripComboBox.SelectedIndex;
            // A cleared selection (-1) and the entry already shown are ignored, so reselecting the
            // current document does not put it away and reload it.
            if (index < 0 || this.binder.GetDocIndex(this._document) == index)
            {
                return;
            }
            this.ShowDocument(index);
        }

        /// <summary>
        /// ドキュメントを閉じる
        /// </summary>
        private void closeDocumentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Empty parts are removed before the close check runs.
            bool dummy = true;
            this._toolManager.DeleteEmptyParts(ref dummy);
            this.CloseDoc();
            // Menu states are refreshed whether the close went ahead or was cancelled.
            this.UpdataMenuEnableSet();
        }

        /// <summary>
        /// 印刷設定をドキュメントの印刷設定ファイルに保存します。
        /// </summary>
        /// <param name="pathName">ドキュメントファイル</param>
        private void SavePrintSetting(string pathName)
        {
            try
            {
                // The print settings are written by an IO built from `basePrintSetting` and the
                // document's file path.
                IO printSettingIO = new IO(this.basePrintSetting, pathName);
                printSettingIO.Selealize();
            }
            catch (Exception ex)
            {
                // Any exception is logged at Error level and swallowed, so the caller carries on
                // after a failed write.
                CreateDebug.WriteLine(TraceLevel.Error, "SavePrintSetting() Error {0}", new string[] { ex.Message });
            }
        }

        /// <summary>
        /// 列名だけでレコードのないデータベースも、列名をドキュメントに保存します。
        /// </summary>
        private void OnlyColunmNameSave()
        {
            // Applies only to a table that has column names but no rows; `_frameTable` then takes
            // the data window's table, and otherwise it is left as it is.
            if (this._dataWindow.Table.DataTable.Rows.Count == 0 && this._dataWindow.ColmunsName.Count > 0)
            {
                this._frameTable = this._dataWindow.Table;
            }
        }

        /// <summary>
        /// 保存用のドキュメントのブラシを、表示用の縮小画像から元の画像に戻します。
        /// </summary>
        /// <param name="brush">画像ブラシ（画像ブラシでなければ何もしません）</param>
        /// <param name="data">元の画像</param>
        private void ResetBrushImage(ImageBrush brush, byte[] data)
        {
            // Callers pass `brush as ImageBrush`, so a brush that is not an image brush arrives as
            // null and nothing happens; missing or empty data is skipped the same way.
            if (brush == null || data == null || data.Length == 0)
            {
                return;
            }
            // The image reload is wrapped in BeginUpdate/EndUpdate, and the source is loaded from
            // a memory stream over the original bytes.
            brush.BeginUpdate();
            brush.Source.Load(new MemoryStream(data));
            brush.EndUpdate(false);
        }

        /// <summary>
        /// 指定の対象の画像情報で、画像ブラシを元の画像に戻します。
        /// </summary>
        private void ThumbInfoImageBack(ImageSourceParam thumbInfo, EvvoDex.Core.Common.Brush brush)
        {
            // The original image takes priority over the application image; if both are set,
            // OrgBaseImage is used.
            if (thumbInfo.OrgBaseImage != null)
            {
                this.ResetBrushImage(brush as ImageBrush, thumbInfo.OrgBaseImage);
            }
            else if (thumbInfo.AppBaseImage != null)
            {
                this.ResetBrushImage(brush as ImageBrush, thumbInfo.AppBaseImage);
            }
            // The thumbnail data is cleared in every case, even when no image was restored or the
            // brush was not an image brush.
            thumbInfo.DataClear();
        }

        /// <summary>
        /// 画像枠の画像と枠線の画像を元に戻します。
        /// </summary>
        private ImageSourceParam ImageBackImage(ImageSourceParam param, PartsBase parts)
        {
            // The incoming param is replaced by the image frame's own image thumbnail info, and
            // that value is returned after it has been cleared.
            FieldImage image = parts as FieldImage;
            param = image.GetThumbInfo(ImageTarget.Image);
            // As in ThumbInfoImageBack, the original image is preferred over the application
            // image, and an empty array loads nothing.
            byte[] data = (param.OrgBaseImage != null) ? param.OrgBaseImage : param.AppBaseImage;
            if (data != null && data.Length > 0)
            {
                image.Source.Load(new MemoryStream(data));
            }
            param.DataClear();
            // The outline image is restored only when the frame has a stroke.
            if (image.Attributes.Stroke != null)
            {
                this.ThumbInfoImageBack(image.GetThumbInfo(ImageTarget.OutLine), image.Attributes.Stroke.Brush);
            }
            return param;
        }

        /// <summary>
        /// 文字の色・囲み・下地・影・枠線の画像を元に戻します。
        /// </summary>
        private void TextObjImageBack(FieldText text)
        {
            // Five targets are restored, each paired with the brush that displays it: font fill,
            // font outline, frame background, shadow and frame grid stroke.
            this.ThumbInfoImageBack(text.GetThumbInfo(ImageTarget.FontColor), text.Font.Fill);
            this.ThumbInfoImageBack(text.GetThumbInfo(ImageTarget.OutLine), text.Font.Stroke.Brush);
            this.ThumbInfoImageBack(text.GetThumbInfo(ImageTarget.BackGround), text.Frame.Fill);
            this.ThumbInfoImageBack(text.GetThumbInfo(ImageTarget.Shadow), text.Shadow.Fill);
            this.ThumbInfoImageBack(text.GetThumbInfo(ImageTarget.Grid), text.Frame.Stroke.Brush);
        }

        /// <summary>
        /// Restores an arc's fill and line brushes. The line thumbnail info is assigned inline and
        /// returned after being cleared, and the incoming param value is not used.
        /// </summary>
        private ImageSourceParam ArcImageBack(ImageSourceParam param, PartsBase parts)
        {
            ArcAtl arc = parts as ArcAtl;
            this.ThumbInfoImageBack(arc.GetThumbInfo(ImageTarget.Fill), arc.Fill);
            this.ThumbInfoImageBack(param = arc.GetThumbInfo(ImageTarget.Line), arc.Stroke.Brush);
            return param;
        }

        /// <summary>
        /// Same pattern for an ellipse: the fill brush and then the stroke brush are restored, and
        /// the returned value is the cleared line thumbnail info.
        /// </summary>
        private ImageSourceParam EllipseImageBack(ImageSourceParam param, PartsBase parts)
        {
            EllipseAtl ellipse = parts as EllipseAtl;
            this.ThumbInfoImageBack(ellipse.GetThumbInfo(ImageTarget.Fill), ellipse.Fill);
            this.ThumbInfoImageBack(param = ellipse.GetThumbInfo(ImageTarget.Line), ellipse.Stroke.Brush);
            return param;
        }

        /// <summary>
        /// Same pattern for a line part: the Fill target goes to its fill brush and the Line target
        /// to its stroke brush, which is returned.
        /// </summary>
        private ImageSourceParam LineImageBack(ImageSourceParam param, PartsBase parts)
        {
            LineAtl line = parts as LineAtl;
            this.ThumbInfoImageBack(line.GetThumbInfo(ImageTarget.Fill), line.Fill);
            this.ThumbInfoImageBack(param = line.GetThumbInfo(ImageTarget.Line), line.Stroke.Brush);
            return param;
        }

        /// <summary>
        /// Same pattern for a Bézier part: the fill brush and then the stroke brush are restored,
        /// and the line info is returned.
        /// </summary>
        private ImageSourceParam PolyBezierImageBack(ImageSourceParam param, PartsBase parts)
        {
            PolyBezierAtl bezier = parts as PolyBezierAtl;
            this.ThumbInfoImageBack(bezier.GetThumbInfo(ImageTarget.Fill), bezier.Fill);
            this.ThumbInfoImageBack(param = bezier.GetThumbInfo(ImageTarget.Line), bezier.Stroke.Brush);
            return param;
        }

        /// <summary>
        /// Same pattern for a polygon: the fill brush and then the stroke brush are restored, and
        /// the line info is returned.
        /// </summary>
        private ImageSourceParam PolygonImageBack(ImageSourceParam param, PartsBase parts)
        {
            PolygonAtl polygon = parts as PolygonAtl;
            this.ThumbInfoImageBack(polygon.GetThumbInfo(ImageTarget.Fill), polygon.Fill);
            this.ThumbInfoImageBack(param = polygon.GetThumbInfo(ImageTarget.Line), polygon.Stroke.Brush);
            return param;
        }

        /// <summary>
        /// Same pattern for a polyline: the fill brush and then the stroke brush are restored, and
        /// the line info is returned.
        /// </summary>
        private ImageSourceParam PolyLineImageBack(ImageSourceParam param, PartsBase parts)
        {
            PolyLineAtl polyLine = parts as PolyLineAtl;
            this.ThumbInfoImageBack(polyLine.GetThumbInfo(ImageTarget.Fill), polyLine.Fill);
            this.ThumbInfoImageBack(param = polyLine.GetThumbInfo(ImageTarget.Line), polyLine.Stroke.Brush);
            return param;
        }

        /// <summary>
        /// Same pattern for a rectangle: the fill brush and then the stroke brush are restored, and
        /// the line info is returned.
        /// </summary>
        private ImageSourceParam RectangleImageBack(ImageSourceParam param, PartsBase parts)
        {
            RectangleAtl rectangle = parts as RectangleAtl;
            this.ThumbInfoImageBack(rectangle.GetThumbInfo(ImageTarget.Fill), rectangle.Fill);
            this.ThumbInfoImageBack(param = rectangle.GetThumbInfo(ImageTarget.Line), rectangle.Stroke.Brush);
            return param;
        }
        #endregion

        #region ◆ メニューの振り分け ◆

        /// <summary>
        /// 編集メニュー
        /// </summary>
        private void menuEdit_ItemClicked(object sender, EventArgs e)
        {
            // The sender is compared against each menu item by reference; a sender that matches
            // none does nothing.
            if (sender == this.menuEditUndo) this.OnEditUndo();
            else if (sender == this.menuEditRedo) this.OnEditRedo();
            else if (sender == this.menuEditCut) this.OnEditCut();
            else if (sender == this.menuEditCopy) this.OnEditCopy();
            else if (sender == this.menuEditPaste) this.OnEditPaste();
            else if (sender == this.menuEditClear) this.OnEditDelete();
            else if (sender == this.menuEditSelectAll) this.OnEditSelectAll();
            else if (sender == this.menuEditSelect) this.OnEditSelect();
        }

        /// <summary>
        /// 表示メニュー（F キーからも呼ばれます）
        /// </summary>
        private void menuView_ItemClicked(object sender, EventArgs e)
        {
            // `item` is null when the sender is not a menu item, which rules out the zoom-ratio
            // branch.
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            // The toolbar and status bar toggles come first because they work without an open
            // view.
            if (sender == this.menuViewToolBarMain) this.mainToolStrip.Visible = !this.mainToolStrip.Visible;
            else if (sender == this.menuViewToolBarImport) this.importToolStrip.Visible = !this.importToolStrip.Visible;
            else if (sender == this.menuViewToolBarLayout) this.layoutToolStrip.Visible = !this.layoutToolStrip.Visible;
            else if (sender == this.menuViewStatusBar) this.statusStrip.Visible = !this.statusStrip.Visible;
            else if (this.ActiveViewHost == null) return;
            else if (sender == this.menuViewRuler) this.RulerVisible = !this.RulerVisible;
            else if (sender == this.menuViewGuideVisible) this.GuideVisible = !this.GuideVisible;
            else if (sender == this.menuViewGuideSnap) this.GuideSnap = !this.GuideSnap;
            else if (sender == this.menuViewGuideAddH) this._toolManager.GuideAdd(true, false);
            else if (sender == this.menuViewGuideAddV) this._toolManager.GuideAdd(false, true);
            else if (sender == this.menuViewGuideClear) this._toolManager.GuideClear(true);
            else if (sender == this.menuViewGridVisible) this.GridVisible = !this.GridVisible;
            else if (sender == this.menuViewGridSnap) this.GridSnap = !this.GridSnap;
            else if (sender == this.menuViewZoomFitWidth) this.ZoomType = ZoomType.FitWidth;
            else if (sender == this.menuViewZoomFitHeight) this.ZoomType = ZoomType.FitHeight;
            else if (sender == this.menuViewZoomFitBoth) this.ZoomType = ZoomType.FitBoth;
            else if (sender == this.menuViewSheetView)
            {
                // Switching sheet mode rebuilds the tabs and updates the edit state at once; the
                // update also runs again at the end.
                this._toolManager.IsSheet = !this._toolManager.IsSheet;
                this.SetTab();
                this.toolManager_EditStateChanged(this, EventArgs.Empty);
            }
            else if (item != null && item.Tag is string)
            {
                // 倍率のメニューは Tag に百分率を持つ
                this.ZoomRatio = double.Parse((string)item.Tag);
            }
            // Runs after every branch except the early return, so menu and toolbar states follow
            // the change.
            this.toolManager_EditStateChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// 挿入メニュー：ツールを選びます（部品のライセンスはツールマネージャが確認します）。
        /// </summary>
        private void menuImport_ItemClicked(object sender, EventArgs e)
        {
            // `None` remains when the sender matches no import item, and the last check then
            // ignores the click.
            ToolEvent toolEvent = ToolEvent.None;
            if (sender == this.menuImportText) toolEvent = ToolEvent.ImportText;
            else if (sender == this.menuImportOtfText) toolEvent = ToolEvent.ImportOtfText;
            else if (sender == this.menuImportNumber) toolEvent = ToolEvent.ImportNumber;
            else if (sender == this.menuImportImage) toolEvent = ToolEvent.ImportImage;
            else if (sender == this.menuImportTable) toolEvent = ToolEvent.ImportTable;
            else if (sender == this.menuImportFigureLine) toolEvent = ToolEvent.ImportLine;
            else if (sender == this.menuImportFigureEllipse) toolEvent = ToolEvent.ImportEllipse;
            else if (sender == this.menuImportFigureRectangle) toolEvent = ToolEvent.ImportRect;
            else if (sender == this.menuImportFigurePolygon) toolEvent = ToolEvent.ImportPolygon;
            else if (sender == this.menuImportFigureArc) toolEvent = ToolEvent.ImportArc;
            else if (sender == this.menuImportFigurePolyLine) toolEvent = ToolEvent.ImportPolyLine;
            else if (sender == this.menuImportFigureFreeLine) toolEvent = ToolEvent.ImportFreeLine;
            else if (sender == this.menuImportFigurePolyBezier) toolEvent = ToolEvent.ImportBezier;
            else if (sender == this.menuImportBarcodeCFT) toolEvent = ToolEvent.ImportBarcodeCFT;
            else if (sender == this.menuImportBarcodeGS1) toolEvent = ToolEvent.ImportBarcodeGS1;
            else if (sender == this.menuImportBarcodeAd) toolEvent = ToolEvent.ImportBarcodeAd;
            else if (sender == this.menuImportBackGround) toolEvent = ToolEvent.ImportBackGround;
            // A tool is chosen only when an item matched and a view is open to draw in.
            if (toolEvent != ToolEvent.None && this.ActiveViewHost != null)
            {
                this.SetTool(toolEvent, this.ImportToolParam(toolEvent));
            }
        }

        /// <summary>
        /// 挿入ツールに渡すパラメータ：差し込み枠は表と文字の配置バランス（OTF 文字はフォントも）、ナンバリングはページ制御情報
        /// </summary>
        private object ImportToolParam(ToolEvent toolEvent)
        {
            // Numbering gets the page-control object. Every other tool gets a list of the frame
            // table and name balance table, and OTF text adds `_otfSup` as a third item; for
            // example ImportText receives 2 items and ImportOtfText receives 3.
            if (toolEvent == ToolEvent.ImportNumber)
            {
                return this._framePages;
            }
            List<object> param = new List<object>(new object[] { this._frameTable, this._nameBalanceTable });
            if (toolEvent == ToolEvent.ImportOtfText)
            {
                param.Add(this._otfSup);
            }
            return param;
        }

        /// <summary>
        /// 配置メニュー
        /// </summary>
        private void menuLayout_ItemClicked(object sender, EventArgs e)
        {
            // Layout commands act on the view's parts, so nothing happens without an active view.
            if (this.ActiveViewHost == null) return;
            if (sender == this.menuLayoutZOrderFront) this.OnLayoutZOrderFront();
            else if (sender == this.menuLayoutZOrderForward) this.OnLayoutZOrderForward();
            else if (sender == this.menuLayoutZOrderBackward) this.OnLayoutZOrderBackward();
            else if (sender == this.menuLayoutZOrderBack) this.OnLayoutZOrderBack();
            else if (sender == this.menuLayoutRotateRight) this.OnLayoutRotateRight();
            else if (sender == this.menuLayoutRotateLeft) this.OnLayoutRotateLeft();
            else if (sender == this.menuLayoutRotateCancel) this.OnLayoutRotateCancel();
            else if (sender == this.menuLayoutFlipX) this.OnLayoutFlipX();
            else if (sender == this.menuLayoutFlipY) this.OnLayoutFlipY();
            else if (sender == this.menuLayoutCenterX) this.OnLayoutCenterX();
            else if (sender == this.menuLayoutCenterY) this.OnLayoutCenterY();
            else if (sender == this.menuLayoutCenterXY) this.OnLayoutCenterXY();
            else if (sender == this.menuLayoutMoveLeft) this.OnLayoutMoveLeft();
            else if (sender == this.menuLayoutMoveCenter) this.OnLayoutMoveCenter();
            else if (sender == this.menuLayoutMoveRight) this.OnLayoutMoveRight();
            else if (sender == this.menuLayoutMoveSpaceX) this.OnLayoutMoveSpaceX();
            else if (sender == this.menuLayoutMoveTop) this.OnLayoutMoveTop();
            else if (sender == this.menuLayoutMoveMiddle) this.OnLayoutMoveMiddle();
            else if (sender == this.menuLayoutMoveBottom) this.OnLayoutMoveBottom();
            else if (sender == this.menuLayoutMoveSpaceY) this.OnLayoutMoveSpaceY();
            else if (sender == this.menuLayoutGroup) this.OnLayoutGroup();
            else if (sender == this.menuLayoutUngroup) this.OnLayoutUngroup();
            else if (sender == this.menuLayoutRegroup) this.OnLayoutRegroup();
            else if (sender == this.menuLayoutLock) this.OnLayoutLock();
            else if (sender == this.menuLayoutUnlock) this.OnLayoutUnlock();
            // The edit state is refreshed after any layout command so that menu states match the
            // new selection.
            this.toolManager_EditStateChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// 作業環境メニュー：環境設定、カラーパレット
        /// </summary>
        private void menuSettings_ItemClicked(object sender, EventArgs e)
        {
            // Both dialogs are modal and disposed when closed; their results are not read here.
            if (sender == this.menuSettingsEnvironment)
            {
                using (EnvironmentDialog dialog = new EnvironmentDialog())
                {
                    dialog.ShowDialog(this);
                }
            }
            else if (sender == this.menuSettingsPalette)
            {
                using (ColorPaletteDialog dialog = new ColorPaletteDialog())
                {
                    dialog.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// ヘルプメニュー：トピック、バージョン情報
        /// </summary>
        private void menuHelp_ItemClicked(object sender, EventArgs e)
        {
            if (sender == this.menuHelpTopics)
            {
                // The help file is looked for next to the executable under the same name with a
                // .chm extension, for example App.exe becomes App.chm.
                string helpFile = Path.ChangeExtension(Application.ExecutablePath, ".chm");
                if (File.Exists(helpFile))
                {
                    Help.ShowHelp(this, helpFile);
                }
                else
                {
                    // When the file is missing, the warning shows the full path that was tried.
                    MessageBox.Show(this, "ヘルプファイルが見つかりません。\r\n" + helpFile, Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else if (sender == this.menuHelpAbout)
            {
                using (AboutBox about = new AboutBox())
                {
                    about.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// グリッドの設定
        /// </summary>
        private void settingGridToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // SetUI fills the control from the current settings before it is shown.
            GridControl control = new GridControl();
            control.SetUI();
            // The control is passed both as the content and as the EnvInterface, so the dialog's
            // Initialize button resets this control.
            if (ShowOptionDialog(this, this.settingGridToolStripMenuItem.Text, control, control) == DialogResult.OK)
            {
                // Settings change only on OK, and the view is then redrawn with them.
                UserSettings.Current.GridStyle = control.gridStyle.Value;
                UserSettings.Current.GridColor = ToCoreColor(control.gridColor.Color);
                UserSettings.Current.GridInterval = (double)control.gridInterval.Value;
                this.RefreshActiveView();
            }
        }

        /// <summary>
        /// ガイドの設定
        /// </summary>
        private void settingGuideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GuideControl control = new GuideControl();
            control.SetUI();
            if (ShowOptionDialog(this, this.settingGuideToolStripMenuItem.Text, control, control) == DialogResult.OK)
            {
                // Guide style and colour are written only on OK; the colour is converted to the
                // core colour type first.
                UserSettings.Current.GuideStyle = control.guideStyle.Value;
                UserSettings.Current.GuideColor = ToCoreColor(control.guideColor.Color);
                this.RefreshActiveView();
            }
        }

        /// <summary>
        /// 設定用のコントロールを OK・キャンセル・初期化ボタンの付いたダイアログで表示します。
        /// </summary>
        private static DialogResult ShowOptionDialog(IWin32Window owner, string title, Control control, EnvInterface env)
        {
            using (Form dialog = new Form())
            {
                // Mnemonic ampersands and the "..." are removed from the menu text, so "&Grid..."
                // becomes "Grid".
                dialog.Text = title.Replace("&", string.Empty).Replace("...", string.Empty);
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.MinimizeBox = false;
                dialog.MaximizeBox = false;
                dialog.ShowInTaskbar = false;
                UtilityResource.SetIcon(dialog);
                FlowLayoutPanel buttons = new FlowLayoutPanel();
                // With right-to-left flow, the first control added sits at the far right: Cancel,
                // then OK, then Initialize to their left.
                buttons.FlowDirection = FlowDirection.RightToLeft;
                buttons.Dock = DockStyle.Bottom;
                buttons.Height = 34;
                Button cancel = new Button();
                cancel.Text = "キャンセル";
                cancel.DialogResult = DialogResult.Cancel;
                Button ok = new Button();
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                buttons.Controls.Add(cancel);
                buttons.Controls.Add(ok);
                // Passing null for env leaves out the Initialize button.
                if (env != null)
                {
                    Button init = new Button();
                    init.Text = "初期化";
                    // Initialize resets the control's values but does not close the dialog.
                    init.Click += delegate { env.Initialize(); };
                    buttons.Controls.Add(init);
                }
                control.Dock = DockStyle.Fill;
                // The width is at least 260 pixels; the height is the control's height plus the
                // 34-pixel button strip.
                dialog.ClientSize = new Size(Math.Max(control.Width, 260), control.Height + buttons.Height);
                // WinForms docks the last-added control first, so the buttons take the bottom edge
                // and the control fills what is left.
                dialog.Controls.Add(control);
                dialog.Controls.Add(buttons);
                // Enter triggers OK and Esc triggers Cancel.
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;
                return dialog.ShowDialog(owner);
            }
        }

        /// <summary>
        /// Copies alpha, red, green and blue unchanged into the core colour type.
        /// </summary>
        private static EvvoDex.Core.Common.Color ToCoreColor(System.Drawing.Color color)
        {
            return EvvoDex.Core.Common.Color.FromArgb(color.A, color.R, color.G, color.B);
        }

        /// <summary>
        /// Does nothing when no view is open.
        /// </summary>
        private void RefreshActiveView()
        {
            if (this.ActiveViewHost != null)
            {
                this.ActiveViewHost.ViewControl.Refresh();
            }
        }

        /// <summary>
        /// 画質メニューを開いたとき、「高速表示」のチェックを現在の設定に合わせます。
        /// </summary>
        private void imageQualityMenu_Click(object sender, EventArgs e)
        {
            // The check mark is synced each time the menu opens, so it follows changes made
            // elsewhere.
            this.quicklyMenuToolStripMenuItem.Checked = (UserSettings.Current.ImageQuality == ThumbnailQuality.Low);
        }

        /// <summary>
        /// 高速表示：画像を低画質の縮小画像で表示します（もう一度選ぶと元の画質）。
        /// </summary>
        private void quicklyMenuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Toggles between Low and Default; any other current quality value also becomes Low.
            UserSettings.Current.ImageQuality = (UserSettings.Current.ImageQuality == ThumbnailQuality.Low) ? ThumbnailQuality.Default : ThumbnailQuality.Low;
            this.quicklyMenuToolStripMenuItem.Checked = (UserSettings.Current.ImageQuality == ThumbnailQuality.Low);
            this.RefreshActiveView();
        }

        /// <summary>
        /// バーコード調整
        /// </summary>
        private void barcodeAdjusterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (BarcodeValueAdjustForm form = new BarcodeValueAdjustForm())
            {
                // The adjust form opens with the printer from the current print settings.
                form.PrinterName = this._printManager.PrinterSettings.PrinterName;
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // On OK, the shared barcode adjustment values are recalculated using the
                    // application resolution.
                    this.UpadateCommonBarAdustParam(Program.App_Resulution);
                }
            }
        }
        #endregion

        #region ◆ ページのメニュー（表） ◆

        /// <summary>
        /// Runs the same regroup as the Layout menu.
        /// </summary>
        private void menuPageRegroup_Click(object sender, EventArgs e)
        {
            this.OnLayoutRegroup();
        }

        /// <summary>
        /// 選択中の表
        /// </summary>
        private TableAtl GetSelectedTable()
        {
            // No parts list means no table.
            PartsCollection parts = this._toolManager.PartsList;
            if (parts == null) return null;
            // The list is scanned from the end, so when several tables are selected, the last one
            // in the list is returned.
            for (int i = parts.Count - 1; i >= 0; i--)
            {
                if (parts[i].Selected && parts[i] is TableAtl)
                {
                    return (TableAtl)parts[i];
                }
            }
            return null;
        }

        /// <summary>
        /// セルの書式
        /// </summary>
        private void menuPageCellStyle_Click(object sender, EventArgs e)
        {
            TableAtl table = this.GetSelectedTable();
            if (table == null) return;
            using (CellStyleProperty dialog = new CellStyleProperty())
            {
                dialog.Initialize(table);
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The parts are marked modified only on OK; on cancel the table counts as
                    // unchanged.
                    this._toolManager.IsModified = true;
                    this.RefreshActiveView();
                }
            }
        }

        /// <summary>
        /// 罫線の書式：右クリックした罫線の線種を変えます。
        /// </summary>
        private void menuPageLineStyle_Click(object sender, EventArgs e)
        {
            TableAtl table = this.GetSelectedTable();
            if (table == null) return;
            int lineIndex = 0;
            // SelectdLine returns the type of the right-clicked line and sets its index through
            // the ref argument.
            int lineType = this._toolManager.SelectdLine(ref lineIndex);
            List<EvvoDex.Core.Common.Pen> lineStyles = table.GetLineStyles(lineType, lineIndex);
            // If no styles exist for that line, no dialog is shown.
            if (lineStyles.Count == 0) return;
            StrokePanel2 panel = new StrokePanel2(PropertyManager.System_Drawing_Color_Array);
            // The panel edits a clone of the first style, so cancelling leaves the table's pens as
            // they were.
            EvvoDex.Core.Common.Pen pen = lineStyles[0].Clone();
            panel.Initialize(table, pen, false, false);
            if (ShowOptionDialog(this, this.menuPageLineStyle.Text, panel, null) == DialogResult.OK)
            {
                // Every collected style is replaced by the same chosen stroke; for example three
                // segments of a line all get one pen.
                for (int i = 0; i < lineStyles.Count; i++)
                {
                    lineStyles[i] = panel.Stroke;
                }
                table.UpdateFrameStyles(lineType, lineIndex, lineStyles);
                this._toolManager.IsModified = true;
                this.RefreshActiveView();
            }
        }
        #endregion

        #region ◆ タブ（フォーム） ◆

        /// <summary>
        /// 選択中のフォームを複製して、その後ろに挿入します。
        /// </summary>
        private void FormTabCopy()
        {
            int tabIndex = this.tabControl.SelectedIndex;
            // A limit of 0 or less means no limit; with a limit of 10 and 10 tabs, nothing is
            // copied.
            if (tabIndex < 0 || (this.tabCountLimit > 0 && this.tabControl.TabCount >= this.tabCountLimit)) return;
            // The copy is inserted directly after the selected form.
            this.CopyForm(tabIndex, tabIndex + 1);
        }

        /// <summary>
        /// フォームを複製して指定位置に挿入し、選択します。
        /// </summary>
        private void CopyForm(int source, int index)
        {
            // The page is cloned and then given a "copy" name based on the source and a new Id
            // drawn from the existing Ids, stored as a string.
            Page page = this._document.Pages[source].Clone();
            page.Name = this.GetFormName(SUFFIX_TYPE.COPY, this._document.Pages[source]);
            page.Id = this.GetFormID(this.GetFormIDList()).ToString();
            this._document.Pages.Insert(index, page);
            // The new tab is inserted at the same index as the page and selected.
            this.tabControl.SelectedTab = this.InsertTabPage(index, page, 0);
            this._document.IsModified = true;
            this.SetPropertyDefault();
            this.TabPageMenuEnable();
        }

        /// <summary>
        /// フォームを指定位置に移します。
        /// </summary>
        private void MoveForm(int source, int index)
        {
            // Moving a form to its own position does nothing.
            if (source == index) return;
            Page page = this._document.Pages[source];
            // The insert index counts positions after the removal: with [A,B,C,D], moving 0 to 2
            // removes A to give [B,C,D] and inserts at 2, giving [B,C,A,D].
            this._document.Pages.RemoveAt(source);
            this._document.Pages.Insert(index, page);
            // Mono's TabControl cannot take the selected tab out and keep it; the tab is made anew.
            this.RemoveTabPage(this.tabControl.TabPages[source]);
            // Tab order again matches page order, and the moved form's tab is selected.
            this.tabControl.SelectedTab = this.InsertTabPage(index, page, 0);
            this._document.IsModified = true;
        }

        /// <summary>
        /// フォームのコンテキストメニュー
        /// </summary>
        private void tabContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The context menu is closed before the chosen command runs.
            this.tabContextMenuStrip.Close();
            if (e.ClickedItem == this.menuTabInsert) this.FormTabInsert();
            else if (e.ClickedItem == this.menuTabRename) this.FormTabRename();
            else if (e.ClickedItem == this.menuTabRemove) this.FormTabDelete();
            else if (e.ClickedItem == this.menuTabCopy) this.FormTabCopy();
            // Tab-related menu states are refreshed after any command.
            this.TabPageMenuEnable();
        }

        /// <summary>
        /// 移動またはコピー（タブのメニュー）
        /// </summary>
        private void copyMoveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.FormMoveCopy();
        }

        /// <summary>
        /// 移動またはコピー（フォームメニュー）
        /// </summary>
        private void moveCopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.FormMoveCopy();
        }

        /// <summary>
        /// 選択中のフォームを、選んだフォームの前（または末尾）に移動またはコピーします。
        /// </summary>
        private void FormMoveCopy()
        {
            // Without a selected form there is nothing to move or copy.
            int source = this.tabControl.SelectedIndex;
            if (source < 0) return;
            Panel panel = new Panel();
            panel.Size = new Size(260, 200);
            Label label = new Label();
            label.Text = "挿入先（選択したフォームの前）:";
            label.Dock = DockStyle.Top;
            ListBox list = new ListBox();
            list.Dock = DockStyle.Fill;
            // One entry per form in page order, plus a final end entry whose index equals
            // Pages.Count.
            foreach (Page page in this._document.Pages)
            {
                list.Items.Add(page.Name);
            }
            list.Items.Add("（末尾へ移動）");
            // The list starts on the selected form, so accepting without changes leaves it in
            // place.
            list.SelectedIndex = source;
            CheckBox copy = new CheckBox();
            copy.Text = "コピーを作成する";
            copy.Dock = DockStyle.Bottom;
            // Copying is disabled once the tab limit is reached; moving is still allowed.
            copy.Enabled = (this.tabCountLimit <= 0 || this.tabControl.TabCount < this.tabCountLimit);
            // The fill list is added first so that the label and check box take their docked
            // edges.
            panel.Controls.Add(list);
            panel.Controls.Add(label);
            panel.Controls.Add(copy);
            if (ShowOptionDialog(this, this.moveCopyToolStripMenuItem.Text, panel, null) != DialogResult.OK || list.SelectedIndex < 0)
            {
                return;
            }
            int index = list.SelectedIndex;
            if (copy.Checked)
            {
                // A copy is inserted at the chosen index as it stands, since nothing is removed;
                // choosing the end entry appends it.
                this.CopyForm(source, index);
            }
            else
            {
                // The list means "before this form" in the old numbering, so targets past the
                // source move down by one: with [A,B,C,D], source 1 and choice 3 give MoveForm(1,
                // 2) and [A,C,B,D], and the end entry 4 gives [A,C,D,B].
                this.MoveForm(source, (index > source) ? index - 1 : index);
            }
            this.TabPageMenuEnable();
        }

        /// <summary>
        /// タブの上でマウスを押した位置のタブを覚えます（ドラッグで並べ替え）。
        /// </summary>
        private void tabControl_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a left-button press starts a drag; any other button clears the remembered tab.
            this.mouseDownIndex = (e.Button == MouseButtons.Left) ? this.GetTabIndexAt(e.Location) : -1;
        }

        /// <summary>
        /// 別のタブの上でマウスを放したら、押したタブをその位置へ移します。
        /// </summary>
        private void tabControl_MouseUp(object sender, MouseEventArgs e)
        {
            this.mouseUpIndex = this.GetTabIndexAt(e.Location);
            // Dropping onto a different tab moves the pressed form to that tab's index using
            // MoveForm's numbering, so dragging tab 0 onto tab 2 leaves it at position 2.
            if (this.mouseDownIndex >= 0 && this.mouseUpIndex >= 0 && this.mouseDownIndex != this.mouseUpIndex)
            {
                this.MoveForm(this.mouseDownIndex, this.mouseUpIndex);
            }
            // The press is forgotten after each release, so a later release without a new press
            // moves nothing.
            this.mouseDownIndex = -1;
        }

        /// <summary>
        /// Returns the index of the tab header under the point, or -1 when the point is over none.
        /// </summary>
        private int GetTabIndexAt(Point location)
        {
            for (int i = 0; i < this.tabControl.TabCount; i++)
            {
                if (this.tabControl.GetTabRect(i).Contains(location))
                {
                    return i;
                }
            }
            return -1;
        }
        #endregion

        #region ◆ ウィンドウ ◆

        private void MainForm_Resize(object sender, EventArgs e)
        {
            // The view is not redrawn while the window is minimized.
            if (this.WindowState != FormWindowState.Minimized)
            {
                this.RefreshActiveView();
            }
        }

        /// <summary>
        /// 分割線の移動：プロパティパレットが最小幅より狭くならないようにします。
        /// </summary>
        private void splitContainer_SplitterMoving(object sender, SplitterCancelEventArgs e)
        {
            // SplitX is the proposed splitter position, so the right panel gets the width minus
            // SplitX; with a width of 1000, a minimum of 200 and SplitX of 850, 150 < 200 and the
            // move is cancelled.
            if (this.splitContainer.Width - e.SplitX < this.splitContainer.Panel2MinSize)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// プロパティパレットの標準の幅（表示した時の幅）
        /// </summary>
        private int propertyPaneWidth;

        /// <summary>
        /// 分割線のダブルクリック：プロパティパレットを標準の幅に戻します。
        /// </summary>
        private void splitContainer_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.splitContainer.SplitterRectangle.Contains(e.Location))
            {
                // The distance leaves room for the splitter and the standard pane width; for
                // example 1000 − 4 − 250 gives 746.
                this.splitContainer.SplitterDistance = this.splitContainer.Width - this.splitContainer.SplitterWidth - this.propertyPaneWidth;
            }
        }

        private void splitContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // The view is redrawn after the splitter has moved, since its visible area changed.
            this.RefreshActiveView();
        }

        /// <summary>
        /// 分割線を放したら、ページにフォーカスを戻します。
        /// </summary>
        private void splitContainer_MouseUp(object sender, MouseEventArgs e)
        {
            // Focus goes back to the view so keyboard commands reach the page after the splitter
            // is dragged.
            if (this.ActiveViewHost != null)
            {
                this.ActiveViewHost.ViewControl.Focus();
            }
        }

        /// <summary>
        /// 処理の終わりに残されたメッセージ（AppShareCommand.thEndMessage）を表示します。
        /// </summary>
        private void MessageShow()
        {
            // The message is cleared before it is shown, so each message appears only once.
            string message = AppShareCommand.thEndMessage;
            AppShareCommand.thEndMessage = string.Empty;
            // Only an exact match with the import-finished message gets the Yes/No prompt.
            if (message == dbImportFinishViewForm)
            {
                // 外部からのインポートの後は、答えによってデータベース画面を表示する
                if (MessageBox.Show(this, message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes && !this._dataWindow.Visible)
                {
                    // The data window is switched only when it is hidden, so answering Yes never
                    // hides it.
                    this.SwitchVisibleDataWindow();
                }
            }
            else if (!string.IsNullOrEmpty(message))
            {
                // An empty message shows nothing.
                MessageBox.Show(this, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// プロパティパレットの表示を更新します。
        /// </summary>
        private void UpdateProperty()
        {
            // The property manager reloads the palette from the current selection.
            this._propertyManager.UpdateProperties();
        }

        /// <summary>
        /// ラベル用紙 1 枚のラベル数
        /// </summary>
        internal int GetLabelCount()
        {
            // The count is taken from the first page's paper, so the document must have at least
            // one page.
            return this._document.Pages[0].Paper.GetLabelCount(false);
        }

        /// <summary>
        /// 待ち表示を別スレッドで始めます。CommonProgressEnd で閉じ、閉じたあと結果のメッセージを表示します。
        /// </summary>
        private void CommonProgressStart(ProgressEnum progress)
        {
            // The close flag is reset before the worker starts, and CommonProgressEnd sets it back
            // to true.
            AppShareCommand.dbImportClose = false;
            BackgroundWorker worker = new BackgroundWorker();
            // The progress dialog runs modally on the worker thread, so RunWorkerAsync returns at
            // once and the caller goes on with its work on the UI thread.
            worker.DoWork += delegate
            {
                using (ProgressDialog dialog = new ProgressDialog(new ImportProgressConfig()))
                {
                    dialog.ShowDialog();
                }
            };
            worker.RunWorkerCompleted += delegate
            {
                // Started from the UI thread, the completion handler runs on the UI thread, so the
                // message box can be shown with this form as owner.
                worker.Dispose();
                this.MessageShow();
            };
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// 待ち表示を閉じます。
        /// </summary>
        private void CommonProgressEnd()
        {
            // Setting the shared flag is the only signal this code sends to close the progress
            // display.
            AppShareCommand.dbImportClose = true;
        }
        #endregion

        #region ◆ データベース ◆

        /// <summary>
        /// データベースの参照形式（内部・外部）をドキュメントに設定します。
        /// </summary>
        private void SetDBSetting()
        {
            if (this._document == null)
            {
                return;
            }
            // The link type is set only for a document that is already linked or whose table has
            // rows; one with no link and no rows keeps NONE.
            if (this._document.DbLinkType != DBLink.NONE.ToString() || this._dataWindow.Table.DataTable.Rows.Count > 0)
            {
                // Inner when the user setting says to reference the database internally, outer
                // otherwise.
                this._document.DbLinkType = UserSettings.Current.ReferenceDBSetting ? DBLink.INNER.ToString() : DBLink.OUTER.ToString();
            }
        }

        /// <summary>
        /// データベースの表と列名を権限管理に渡します。
        /// </summary>
        private void SetDBToAuthority()
        {
            // The authority manager receives the current data table and the column name list.
            this._document.Authority.SetDBTable(this._dataWindow.Table.DataTable);
            this._document.Authority.DbColmns = this._dataWindow.ColmunsName;
        }

        /// <summary>
        /// 権限管理のメニューを、管理者かどうかで有効・無効にします。
        /// </summary>
        private void AuthorityMenuEnable()
        {
            AuthorityManagement authority = this._document.Authority;
            // With management mode off everyone counts as manager. With it on, the user must have
            // management authority.
            bool manager = !authority.ManagementMode || authority.IsAuthorityManagement;
            this.authoritySettingToolStripMenuItem.Enabled = manager;
            this.cardImportToolStripMenuItem.Enabled = manager;
            // Mode off enables authority settings and card import only. Mode on for a manager
            // enables all five items. Mode on for anyone else enables only the representer check.
            this.representationSettingToolStripMenuItem.Enabled = manager && authority.ManagementMode;
            this.permitRecordEditToolStripMenuItem.Enabled = manager && authority.ManagementMode;
            this.checkRepresenterToolStripMenuItem.Enabled = authority.ManagementMode;
        }

        /// <summary>
        /// 外部データベースの種類
        /// </summary>
        private ExternalDatabase.DbKinds GetDbKind()
        {
            return this._document.ExternalDatabase.DbKind;
        }

        /// <summary>
        /// ドキュメントの差し込み枠をすべて集め、差し込み中の列名を覚えます。
        /// </summary>
        private List<DataFrame> SetDBColmuns()
        {
            // Walks every layout of every page, and groups are searched recursively.
            List<DataFrame> frames = new List<DataFrame>();
            foreach (Page page in this._document.Pages)
            {
                foreach (Layout layout in page.LayoutList)
                {
                    this.CollectDataFrames(layout.PartsList, frames);
                }
            }
            foreach (DataFrame frame in frames)
            {
                // Frames with no column name are skipped, and names already in the list are not
                // added twice; existing entries are never removed here.
                if (frame.ColumnName.Length > 0 && !this.dbColmuns.Contains(frame.ColumnName))
                {
                    this.dbColmuns.Add(frame.ColumnName);
                }
            }
            return frames;
        }

        private void CollectDataFrames(IEnumerable<PartsBase> parts, List<DataFrame> frames)
        {
            foreach (PartsBase p in parts)
            {
                // A group is searched inside instead of being tested as a frame itself.
                if (p is GroupBase)
                {
                    this.CollectDataFrames(((GroupBase)p).PartsList, frames);
                }
                else if (p is DataFrame)
                {
                    frames.Add((DataFrame)p);
                }
            }
        }

        /// <summary>
        /// 読み込んだ表の列に、差し込み枠を列名で結び付け直します。新しい表にない列名は差し込み中の一覧から外します。
        /// </summary>
        private void NameIntervalConnect(List<DataFrame> frames, List<string> columnNames)
        {
            foreach (DataFrame frame in frames)
            {
                // Each frame gets its own clone of the newly loaded table.
                frame.FrameTable = this._dataWindow.Table.Clone();
            }
            // Names the new table does not contain (index < 0) are removed from the given list in
            // place.
            columnNames.RemoveAll(delegate(string name) { return this._dataWindow.Table.GetColumnIndex(name) < 0; });
        }

        /// <summary>
        /// レコードのバイナリ（画像）項目を一時イメージフォルダに書き出し、画像の目印に置き換えます。
        /// </summary>
        /// <param name="colmunsData">レコードの値</param>
        /// <param name="row">レコード番号</param>
        private void CreateImage(ArrayList colmunsData, int row)
        {
            // Only entries holding byte arrays are written out; all other values stay as they are.
            for (int col = 0; col < colmunsData.Count; col++)
            {
                byte[] data = colmunsData[col] as byte[];
                if (data == null)
                {
                    continue;
                }
                // The marker encodes column and row, for example column 2 and row 5 give
                // "\0*ImageData[2][5]*", starting with a NUL character.
                string value = string.Format("\0*ImageData[{0}][{1}]*", col, row);
                string path = value;
                // MakeImageDataPath turns the marker into a file path through the ref argument.
                AppShareCommand.MakeImageDataPath(ref path);
                // The target folder is created first so that the write does not fail on a missing
                // folder.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllBytes(path, data);
                // The bytes in the list are replaced by the marker string, so the record now
                // refers to the written file.
                colmunsData[col] = value;
            }
        }

        /// <summary>
        /// 差分取り込み：外部のデータを、キーの列が一致するレコードは更新、それ以外は追加します。
        /// </summary>
        private void diffImportMenu_Click(object sender, EventArgs e)
        {
            ExternalDatabase eDB = new ExternalDatabase(this._document.ExternalDatabase);
            SelectExDBForm form = new SelectExDBForm(eDB, false, SelectExDBFormUI.DiffWindow);
            form.colmunsNames = this._dataWindow.ColmunsName;
            if (form.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            // The key is located in the data window's column name list, and -1 means it was not
            // found.
            int keyIndex = this._dataWindow.ColmunsName.IndexOf(form.diffKeyName);
            FrameTable addTable = this.ReadDiffTable(eDB);
            if (keyIndex < 0 || addTable == null)
            {
                MessageBox.Show(this, Resources.DatabaseLoadError, Resources.Message_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DataTable dst = this._dataWindow.Table.DataTable;
            // MargeTable updates dst through the ref argument. On success, the data window's rows
            // are cleared and refilled from dst row by row.
            if (new DBEditor().MargeTable(ref dst, addTable.DataTable, keyIndex))
            {
                this._dataWindow.Table.DataTable.Rows.Clear();
                foreach (DataRow row in dst.Rows)
                {
                    this._dataWindow.Table.DataTable.ImportRow(row);
                }
                // The grid is rebound, the data is marked modified, the frames get the new table,
                // and the numeric range is adjusted to the new record count.
                this._dataWindow.GridView.ResetDataTable();
                this._dataWindow.DataIsModified = true;
                this.SetDBTable(false);
                this.ChangeNumericMax();
            }
        }

        /// <summary>
        /// 差分取り込みの元データを読み込みます。
        /// </summary>
        private FrameTable ReadDiffTable(ExternalDatabase eDB)
        {
            FrameTable table = new FrameTable();
            try
            {
                // CSV, text and Excel sources are read with DataFiles.Load. Only CSV uses a comma;
                // text and Excel use a tab as separator.
                if (eDB.DbKind == ExternalDatabase.DbKinds.Csv || eDB.DbKind == ExternalDatabase.DbKinds.Txt || eDB.DbKind == ExternalDatabase.DbKinds.Excel)
                {
                    DataFileParam param = new DataFileParam();
                    param.pathName = eDB.DatabaseName;
                    param.dataTable = table.DataTable;
                    param.separater = (eDB.DbKind == ExternalDatabase.DbKinds.Csv) ? ',' : '\t';
                    // Loaded data starts at the frame table's first data column, so the leading
                    // columns stay reserved.
                    param.offsetColumns = EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.DataColumnFirstIndex;
                    param.tableName = eDB.TableName;
                    param.imageFolderPath = Folder.TemporaryImageFolderPath;
                    DataFiles.Load(param);
                    return table;
                }
                // Other kinds are opened as a database connection; if opening fails or the data
                // set cannot be built, the result is null.
                if (!eDB.Open() || !eDB.CreateDataSet(false))
                {
                    return null;
                }
                try
                {
                    ArrayList names = eDB.GetFieldNames();
                    // Captions start at the data-column offset and stop at the table's last
                    // column; with offset 2, five columns and four names, columns 2 to 4 take
                    // names 0 to 2.
                    for (int i = 0; i < names.Count && i + EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.DataColumnFirstIndex < table.DataTable.Columns.Count; i++)
                    {
                        table.DataTable.Columns[i + EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.DataColumnFirstIndex].Caption = names[i].ToString();
                    }
                    for (int i = 0; i < eDB.GetRecordsCount(); i++)
                    {
                        ArrayList values = eDB.GetFieldDatas(i);
                        // Values past DBMaxCount are dropped; with a maximum of 100 and 120
                        // values, the last 20 go.
                        if (values.Count > Settings.Default.DBMaxCount)
                        {
                            values.RemoveRange(Settings.Default.DBMaxCount, values.Count - Settings.Default.DBMaxCount);
                        }
                        table.AddRow(values);
                    }
                }
                finally
                {
                    // The connection is closed even when reading throws.
                    eDB.Close();
                }
                return table;
            }
            catch (Exception ex)
            {
                // Any exception is logged and turned into null, which the caller reports as a load
                // error.
                CreateDebug.WriteLine(TraceLevel.Error, "ReadDiffTable() Error {0}", new string[] { ex.Message });
                return null;
            }
        }

        /// <summary>
        /// 外部データベースの更新：参照しているデータベースを読み込み直します。
        /// </summary>
        private void updateDBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The data window is given the current document before it reloads the referenced
            // database.
            this._dataWindow.ActiveDocument = this._document;
            if (this._dataWindow.ReRegistrationDB())
            {
                // On success the reloaded table becomes the frame table and is passed to the
                // frames, and the tab texts and the view are refreshed.
                this._frameTable = this._dataWindow.Table;
                this.SetDBTable(true);
                this.ResetFrameTabText();
                this.RefreshActiveView();
            }
            else
            {
                MessageBox.Show(this, Resources.DatabaseLoadError, Resources.Message_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region ◆ 権限管理（カード） ◆

        /// <summary>
        /// 権限設定
        /// </summary>
        private void toolStripMenuItem1_Click_1(object sender, EventArgs e)
        {
            // The column list is brought up to date before the settings form reads it.
            this._document.Authority.DbColmns = this._dataWindow.ColmunsName;
            AuthoritySettingForm form = new AuthoritySettingForm(this._document.Authority);
            form.Table = this._dataWindow.Table.DataTable;
            form.DbColumns = this._dataWindow.ColmunsName;
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                // On OK the document takes the form's authority object, and it is marked modified
                // only if the form reports a change.
                this._document.Authority = form.AManage;
                if (form.IsModified)
                {
                    this._document.IsModified = true;
                }
                // Menu states are recalculated, since management mode or the user's authority may
                // have changed.
                this.AuthorityMenuEnable();
            }
        }

        /// <summary>
        /// カード作成ツールの設定の取り込み
        /// </summary>
        private void cardImportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (CardToolImportForm form = new CardToolImportForm())
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    this._document.Authority.SetCardToolSetting();
                    this._document.IsModified = true;
                }
            }
        }

        /// <summary>
        /// 代理人の設定
        /// </summary>
        private void representationSettingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The login user's saved representation is edited if one exists; otherwise the form
            // starts from an empty one.
            Representation.Representation rep = this._document.RCollection.Find(this._document.Authority.LoginUser);
            RepresentationForm form = new RepresentationForm(rep != null ? rep : new Representation.Representation());
            form.AManage = this._document.Authority;
            form.DbTable = this._dataWindow.Table.DataTable;
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                // The chosen representatives are stored under the login user.
                this._document.RCollection.Add(this._document.Authority.LoginUser, form.Representors, true);
                this._document.IsModified = true;
            }
        }

        /// <summary>
        /// 代理人の確認：ユーザーを検索し、そのレコードを表示します。
        /// </summary>
        private void checkRepresenterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UserSearchForm form = new UserSearchForm(this._dataWindow.Table.DataTable);
            form.AManage = this._document.Authority;
            // Representer is a zero-based row, and the record number control counts from one, so
            // row 0 shows record 1.
            if (form.ShowDialog(this) == DialogResult.OK && form.Representer >= 0)
            {
                this.toolStripNumeric.Value = form.Representer + 1;
            }
        }

        /// <summary>
        /// レコード編集の許可：ユーザーモードで編集できる列をデータウィンドウに反映します。
        /// </summary>
        private void permitRecordEditToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The check toggles on each click, and the new state is written to the authority
            // settings and applied to column editing.
            this.permitRecordEditToolStripMenuItem.Checked = !this.permitRecordEditToolStripMenuItem.Checked;
            this._document.Authority.BFixTextEditable = this.permitRecordEditToolStripMenuItem.Checked;
            this.PermitColumnEdit();
            this._document.IsModified = true;
        }
        #endregion

        #region ◆ 印刷履歴 ◆

        /// <summary>
        /// 記録する情報：印刷履歴に記録するデータベースの列（5つまで）を選びます。
        /// </summary>
        private void recordInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TableLayoutPanel panel = new TableLayoutPanel();
            panel.ColumnCount = 2;
            panel.Size = new Size(300, 150);
            string[] current = this._document.RecordInfoArray;
            // One combo box is created per entry of the stored array, so the number of items
            // follows the document's array.
            ComboBox[] boxes = new ComboBox[current.Length];
            for (int i = 0; i < boxes.Length; i++)
            {
                Label label = new Label();
                label.Text = string.Format("項目{0}", i + 1);
                label.AutoSize = true;
                boxes[i] = new ComboBox();
                boxes[i].DropDownStyle = ComboBoxStyle.DropDownList;
                boxes[i].Width = 200;
                // A blank first entry stands for "no column".
                boxes[i].Items.Add(string.Empty);
                boxes[i].Items.AddRange(this._dataWindow.ColmunsName.ToArray());
                boxes[i].SelectedItem = current[i];
                // A stored name that is no longer among the columns falls back to the blank entry.
                if (boxes[i].SelectedIndex < 0) boxes[i].SelectedIndex = 0;
                panel.Controls.Add(label);
                panel.Controls.Add(boxes[i]);
            }
            if (ShowOptionDialog(this, this.recordInfoToolStripMenuItem.Text, panel, null) == DialogResult.OK)
            {
                string[] info = new string[boxes.Length];
                for (int i = 0; i < boxes.Length; i++)
                {
                    // The chosen values go to the document and to every page, so all of them
                    // record the same items.
                    info[i] = (string)boxes[i].SelectedItem;
                }
                this._document.RecordInfoArray = info;
                foreach (Page page in this._document.Pages)
                {
                    page.RecordInfoArray = info;
                }
                this._document.IsModified = true;
            }
        }

        /// <summary>
        /// 印刷履歴を CSV ファイルに出力します。
        /// </summary>
        private void outputHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The history is read from storage before the dialog opens, so the export includes
            // saved entries.
            this.ReadPrintHistory();
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = Resources.DialogCSVFilter;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The common settings are assigned before writing, and the current time is
                    // passed along with the history.
                    this.historyIO.Setting = this.commonSetting;
                    this.historyIO.SelealizeCSV(this.history, dialog.FileName, DateTime.Now);
                }
            }
        }

        /// <summary>
        /// 印刷履歴の自動保存先を選びます。
        /// </summary>
        private void autoHistoryPathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                // The dialog starts in the saved folder.
                dialog.SelectedPath = this.commonSetting.GetCsvSaveDir();
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The chosen folder is stored and written out at once.
                    this.commonSetting.SetCsvSaveDir(dialog.SelectedPath);
                    this.SaveCommonInfo();
                }
            }
        }

        /// <summary>
        /// 印刷履歴を消去します。
        /// </summary>
        private void clearHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "印刷履歴を消去します。よろしいですか？", Resources.Message_Confirmation, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // The history is loaded first so that the in-memory copy can be cleared.
                this.ReadPrintHistory();
                if (this.history != null)
                {
                    this.history.ClearAllHistory();
                }
                // The stored base history is removed even when no history was loaded.
                this.historyIO.RemoveBaseHistory();
            }
        }
        #endregion
    }
}
