/*
 * Coordinates the label-editing canvas. A ToolManager binds to a ViewHost, subscribes to its page,
 * current layout, parts list and view control, and forwards mouse, key and drag input to whichever
 * ToolBase is active, with positions converted to output units. SetTool picks one of the tool
 * instances built in the constructor and raises ToolEventChanged and EditStateChanged. Page and
 * layout change events record undo snapshots, clear redo and restart a short timer that re-runs
 * selection handling, which rebuilds the selection handles and repaints. Painting draws either the
 * whole sheet or one label with overlays, snapping helpers compute offsets to grid lines or guide
 * bars, and the Can* properties and Do* commands go through the Editing tool.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization.Formatters.Soap;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Drawing;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Barcode;
using EvvoDex.Core.Parts.CFTBarcode;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Core.Parts.Frames;


using EvvoDex.Core.Parts.Group;
using EvvoDex.Core.Parts.Images;
using EvvoDex.Core.Parts.Tables;
using EvvoDex.Core.Parts.Text;
using EvvoDex.Library.Controls;
using EvvoDex.Template.Common;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Parts;
using Rectangle = System.Drawing.Rectangle;

namespace EvvoDex.Template.Tools
{
	/// <summary>
	/// ツールマネージャクラス
	/// </summary>
	public class ToolManager
	{
		/// <summary>
		/// Backing delegate for RefreshDBField. The GridCurrentIndex setter invokes it directly,
		/// with a null sender and null arguments, when the index runs past the shared data table or
		/// meets the first-row condition checked there.
		/// </summary>
		private EventHandler refreshDBField;

        /// <summary>
        /// Add and remove take a lock on this instance so that concurrent subscriptions cannot lose
        /// a handler. The other hand-written events below use the same pattern.
        /// </summary>
        public event EventHandler RefreshDBField
        {
            add
            {
                lock (this)
                {
                    this.refreshDBField += value;
                }
            }
            remove
            {
                lock (this)
                {
                    this.refreshDBField -= value;
                }
            }
        }

        /// <summary>複数面選択の有無</summary>

        private bool pulural;

        /// <summary>
        /// Multiple-selection flag. Each label-view paint copies it into the handle collection's
        /// PluralSelect, so a change only becomes visible after the next repaint.
        /// </summary>
        public bool Pulural
        {
            get { return this.pulural; }
            set { this.pulural = value; }
        }

        private bool _isSelectContain = true;
        /// <summary>
        /// The setter raises EditStateChanged on every assignment, even when the value does not
        /// change, so anything bound to that event re-reads the edit state.
        /// </summary>
        public bool IsSelectContain
        {
            get { return this._isSelectContain; }
            set
            {
                this._isSelectContain = value;
                this.OnEditStateChanged();
            }
        }
        
        // 更新フラグ
        private bool isModified;
        /// <summary>
        /// Set to true when guide bars are added, removed or cleared. Nothing in this class resets
        /// it, so callers clear it themselves, for example after saving.
        /// </summary>
        public bool IsModified
        {
            get { return this.isModified; }
            set { this.isModified = value; }
        }

        /// <summary>表示対象アイテム</summary>
		private ViewHost _viewHost;
		/// <summary>
		/// True while DoEditUndo or DoEditRedo swaps pages. Page_Changing and Page_Changed check
		/// it, so installing a restored snapshot neither records a new undo step nor clears the
		/// redo history.
		/// </summary>
		public bool doEditUndoRedo;
		/// <summary>
		/// Rebinds every subscription when the host changes. It first unhooks the old host's page,
		/// the current layout's parts list and the view control. It then hooks the same handlers to
		/// the new host's objects, rebuilds the handles and starts in the Editing tool. Page,
		/// CurLayout and ViewControl all read through _viewHost, so they are read once before the
		/// assignment and again after it.
		/// </summary>
		public ViewHost ViewHost
		{
			get { return _viewHost; }
			set
			{
				// Snapshot of the outgoing host's objects. These getters return null rather than
				// throw when there is no host.
				Page page = this.Page;
				PartsCollection parts = null;
				if (this.CurLayout != null)
				{
					parts = this.CurLayout.PartsList;
				}
				Control control = this.ViewControl;

				if (page != null)
					this.PageDetachEvent(page);
				if (parts != null)
					parts.PartsSelectedChanged -= partsList_PartsSelectedChanged_EventHandler;

				if (control != null)
				{
					this.ViewHostDetachEvent(control);

					// The control being released gets the default cursor back and its auto-scroll
					// timer stopped, so it is not left in a tool state.
					control.Cursor = Cursors.Default;
					AutoScroll(false);
				}

				// From here on, Page, CurLayout and ViewControl resolve against the new host.
				_viewHost = value;

				page = this.Page;
				parts = null;
				if (this.CurLayout != null)
				{
					parts = this.CurLayout.PartsList;
				}
				control = this.ViewControl;

				if (page != null)
					this.PageAttachEvent(page);
				if (parts != null)
					parts.PartsSelectedChanged += partsList_PartsSelectedChanged_EventHandler;

				if (control != null)
				{
					this.AttachEvent(control);
					control.Cursor = ToolCursors.Select;
				}

				// When the new host is null, PartsList is null, so the handle set is simply
				// emptied. OnHandlesChanged then skips the repaint because there is no control.
				this.UpdateHandles();

				if (_viewHost != null)
				{
					// A new host always starts in the plain Editing tool, whatever IsSheet
					// currently holds. It then takes keyboard focus, so key events reach the view
					// control handlers.
					this.SetTool(ToolEvent.Editing, null);

					this.ViewControl.Focus();
				}
			}
		}
		#region DetachEvent
		/// <summary>
		/// デタッチイベント
		/// </summary>
		internal void PageDetachEvent(Page page)
		{
			// Removes exactly the handlers that PageAttachEvent adds. Keep the two lists in step;
			// otherwise a page replaced through the Page or ViewHost setter keeps calling into
			// this manager.
			page.Changing -= this.page_Changing_EventHandler;
			page.ChangingCancel -= this.page_ChangingCancel_EventHandler;
			page.Changed -= this.page_Changed_EventHandler;
			page.SizeChanged -= this.page_SizeChanged_EventHandler;
			page.LayoutTypeChanged -= this.page_LayoutTypeChanged_EventHandler;
			page.PaperChanged -= this.page_PaperChanged_EventHandler;
		}

		/// <summary>
		/// Mirror of AttachEvent for the view control. The control is cast to PageView for the
		/// wheel event, so the view control is expected to be a PageView.
		/// </summary>
		internal void ViewHostDetachEvent(Control viewControl)
		{
			viewControl.Paint -= this.viewControl_Paint_EventHandler;
			viewControl.MouseEnter -= this.viewControl_MouseEnter_EventHandler;
			viewControl.MouseLeave -= this.viewControl_MouseLeave_EventHandler;
			viewControl.MouseCaptureChanged -= this.viewControl_MouseCaptureChanged_EventHandler;
			viewControl.MouseDown -= this.viewControl_MouseDown_EventHandler;
			viewControl.MouseMove -= this.viewControl_MouseMove_EventHandler;
			viewControl.MouseUp -= this.viewControl_MouseUp_EventHandler;
			viewControl.KeyDown -= this.viewControl_KeyDown_EventHandler;
			viewControl.KeyUp -= this.viewControl_KeyUp_EventHandler;
			viewControl.PreviewKeyDown -= this.ViewControl_PreviewKeyDown;
			viewControl.DragEnter -= this.viewControl_DragEnter_EventHandler;
			viewControl.DragLeave -= this.viewControl_DragLeave_EventHandler;
			viewControl.DragOver -= this.viewControl_DragOver_EventHandler;
			viewControl.DragDrop -= this.viewControl_DragDrop_EventHandler;
			viewControl.QueryContinueDrag -= this.viewControl_QueryContinueDrag_EventHandler;
			viewControl.GiveFeedback -= this.viewControl_GiveFeedback_EventHandler;

			PageView pageView = viewControl as PageView;

			pageView.ToolMouseWheel -= this.pageView_ToolMouseWheel_EventHandler;
		}
		#endregion

		#region AttachEvent
		/// <summary>
		/// 添付イベント
		/// </summary>
		internal void PageAttachEvent(Page page)
		{
			// Subscribes the page's change, cancel, size, layout-type and paper events to the
			// delegates built in the constructor.
			page.Changing += page_Changing_EventHandler;
			page.ChangingCancel += page_ChangingCancel_EventHandler;
			page.Changed += page_Changed_EventHandler;
			page.SizeChanged += page_SizeChanged_EventHandler;
			page.LayoutTypeChanged += page_LayoutTypeChanged_EventHandler;
			page.PaperChanged += page_PaperChanged_EventHandler;
		}

		/// <summary>
		/// Hooks paint, mouse, key and drag events of the view control, plus the PageView wheel
		/// event. ViewHostDetachEvent removes the same set.
		/// </summary>
		internal void AttachEvent(Control viewControl)
		{
			viewControl.Paint += viewControl_Paint_EventHandler;
			viewControl.MouseEnter += viewControl_MouseEnter_EventHandler;
			viewControl.MouseLeave += viewControl_MouseLeave_EventHandler;
			viewControl.MouseCaptureChanged += viewControl_MouseCaptureChanged_EventHandler;
			viewControl.MouseDown += viewControl_MouseDown_EventHandler;
			viewControl.MouseMove += viewControl_MouseMove_EventHandler;
			viewControl.MouseUp += viewControl_MouseUp_EventHandler;
			viewControl.KeyDown += viewControl_KeyDown_EventHandler;
			viewControl.KeyUp += viewControl_KeyUp_EventHandler;
			viewControl.PreviewKeyDown += this.ViewControl_PreviewKeyDown;
			viewControl.DragEnter += viewControl_DragEnter_EventHandler;
			viewControl.DragLeave += viewControl_DragLeave_EventHandler;
			viewControl.DragOver += viewControl_DragOver_EventHandler;
			viewControl.DragDrop += viewControl_DragDrop_EventHandler;
			viewControl.QueryContinueDrag += viewControl_QueryContinueDrag_EventHandler;
			viewControl.GiveFeedback += viewControl_GiveFeedback_EventHandler;

			PageView pageView = viewControl as PageView;
			pageView.ToolMouseWheel += pageView_ToolMouseWheel_EventHandler;
		}
		#endregion

		#region ViewHost Page CurLayout ViewControl
		/// <summary>
		/// 表示中ページオブジェクト
		/// </summary>
		public Page Page
		{
			// Any exception from the host is logged as a warning and turned into null, so callers
			// test for null rather than catch.
			get
			{
				try
				{
					if (this.ViewHost != null)
					{
						return this.ViewHost.Page;
					}
					return null;
				}
				catch (Exception ex)
				{
					Trace.Template.TraceData(TraceEventType.Warning, 0, ex);

					return null;
				}
			}
			// Does nothing when no page is currently shown, so the first page has to arrive
			// through the ViewHost. It unhooks the old page and the selection event of every
			// layout's parts list, asks the host to switch pages, then hooks the new page and all
			// of its layouts and raises TargetPageChanged. If the host throws, the error is logged
			// and the setter returns before rehooking or raising the event.
			set
			{
				Page page = this.Page;
				if (page == null)
					return;

				this.PageDetachEvent(page);
				PartsCollection partsList;
				foreach (Layout layout in Page.LayoutList)
				{
					partsList = layout.PartsList;
					if (partsList != null)
						partsList.PartsSelectedChanged -= this.partsList_PartsSelectedChanged_EventHandler;
				}

				try
				{
					this.ViewHost.Page = value;
				}
				catch (Exception ex)
				{
					Trace.Template.TraceData(TraceEventType.Warning, 0, ex);
					return;
				}

				// The page is read back through the host, so the events are tied to whatever page
				// the host actually holds after the assignment.
				page = this.Page;
				if (page != null)
				{
					this.PageAttachEvent(page);

					foreach (Layout layout in Page.LayoutList)
					{
						partsList = layout.PartsList;
						if (partsList != null)
							partsList.PartsSelectedChanged += this.partsList_PartsSelectedChanged_EventHandler;
					}
				}
				this.OnTargetPageChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// 現在のページ内レイアウトオブジェクト(表示、編集ページ)
		/// </summary>
		public Layout CurLayout
		{
			// Same null-and-log behaviour as the Page getter. A missing host gives null.
			get
			{
				try
				{

					if (this.ViewHost != null)
					{
						return this.ViewHost.CurLayout;
					}
					return null;
				}
				catch (Exception ex)
				{
					Trace.Template.TraceData(TraceEventType.Warning, 0, ex);

					return null;
				}
			}
			// The layout's Changing, ChangingCancel and Changed events are routed to the same
			// handlers as the page events. Page_Changing records undo only for a Page sender, so a
			// layout-level change refreshes the edit state and restarts the selection timer
			// without taking its own snapshot. Only the current layout's parts list is subscribed
			// here, whereas the Page setter hooks every layout. After the switch,
			// OnTargetLayoutChanged notifies listeners and re-runs selection handling.
			set
			{
				Layout layout = this.CurLayout;
				PartsCollection parts = layout != null ? layout.PartsList : null;

				if (layout != null)
				{
					layout.Changing -= this.page_Changing_EventHandler;
					layout.ChangingCancel -= this.page_ChangingCancel_EventHandler;
					layout.Changed -= this.page_Changed_EventHandler;
				}

				if (parts != null)
					parts.PartsSelectedChanged -= this.partsList_PartsSelectedChanged_EventHandler;

				try
				{
					// A null host or a failure inside the host lands in the catch. The error is
					// logged and the setter returns before rehooking or raising
					// TargetLayoutChanged.
					this.ViewHost.CurLayout = value;

				}
				catch (Exception ex)
				{
					Trace.Template.TraceData(TraceEventType.Warning, 0, ex);
					return;
				}

				layout = this.CurLayout;
				parts = layout != null ? layout.PartsList : null;

				if (layout != null)
				{
					layout.Changing += this.page_Changing_EventHandler;
					layout.ChangingCancel += this.page_ChangingCancel_EventHandler;
					layout.Changed += this.page_Changed_EventHandler;
				}
				if (parts != null)
					parts.PartsSelectedChanged += this.partsList_PartsSelectedChanged_EventHandler;
                this.OnTargetLayoutChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// 部品コレクション(現在のページ内レイアウトに含まれる)
		/// </summary>
		public PartsCollection PartsList
		{
			// Returns the current layout's parts. A host with no current layout throws inside the
			// try, which is logged and yields null.
			get
			{
				try
				{

					if (this.ViewHost != null)
					{
						return this.ViewHost.CurLayout.PartsList;
					}
					return null;
				}
				catch (Exception ex)
				{
					Trace.Template.TraceData(TraceEventType.Warning, 0, ex);

					return null;
				}
			}
		}

		/// <summary>
		/// 表示対象コントロール
		/// </summary>
		public Control ViewControl
		{
			// The control the tools draw on and receive input from. Most forwarding checks compare
			// the event sender with this value.
			get
			{
				try
				{

					if (this.ViewHost != null)
					{
						return this.ViewHost.ViewControl;
					}
					return null;
				}
				catch (Exception ex)
				{
					Trace.Template.TraceData(TraceEventType.Warning, 0, ex);
					return null;
				}
			}
		}
		#endregion

		/// <summary>
		/// 物件情報テーブル
		/// </summary>
		private FrameDataGridView _gridView;
        /// <summary>
        /// DataCount and PrintReqList read the row count from this grid's Table.
        /// </summary>
        public FrameDataGridView GridView
		{
			get { return this._gridView; }
			set { this._gridView = value; }
		}
		/// <summary>現在のグリッドインデックス
		/// </summary>
		private int gridCurrentIndex;
		/// <summary>
		/// While false, setting GridCurrentIndex to 0 under the product-type check also raises
		/// RefreshDBField. Setting it to true suppresses that extra refresh.
		/// </summary>
		public bool bGCIFlag;
		/// <summary>
		/// Stores any value, but only non-negative values load field data. An index past the last
		/// row of AppShareCommand.dbTable, or 0 when Program.pType casts to 0 and bGCIFlag is
		/// false, first raises RefreshDBField; ChangeFieldDatas then runs for the index. For
		/// example, with 5 rows, 7 raises the refresh and then calls ChangeFieldDatas(7). A value
		/// of -1 is stored and nothing else happens.
		/// </summary>
		public int GridCurrentIndex
		{
			get { return this.gridCurrentIndex; }
			set
			{
				this.gridCurrentIndex = value;
				if (value >= 0)
				{
                    if (value > AppShareCommand.dbTable.Rows.Count - 1)
                    {
                        this.refreshDBField(null, null);
                    }
                    else if(value == 0 && (int)Program.pType == 0 && !this.bGCIFlag)
                    {
                        this.refreshDBField(null, null);
                    }
					this.ChangeFieldDatas(value);
				}
			}
		}
		/// <summary>
		/// Fills two new ArrayLists through AppShareCommand.ChangeFieldData and assigns them.
		/// FieldNames and FieldDatas are replaced as whole objects rather than edited in place, and
		/// later renders pass these references to the parts.
		/// </summary>
		private void ChangeFieldDatas(int value)
		{
			ArrayList tempFD = new ArrayList();
			ArrayList tempFN = new ArrayList();
			AppShareCommand.ChangeFieldData(value, ref tempFD, ref tempFN);
			this.FieldNames = tempFN;
			this.FieldDatas = tempFD;
		}
        private bool _isSheet = false;
        /// <summary>
        /// One list instance, cleared and refilled on every PrintReqList read. A reference obtained
        /// earlier changes on the next read.
        /// </summary>
        private List<bool> _printReqList = new List<bool>();
        private PrintOption _printOption = new PrintOption();
        /// <summary>メインアクションから起動かの判定フラグ</summary>
        private bool fromMainAction = false;

		public bool FromMainAction
		{
			get { return fromMainAction; }
			set { fromMainAction = value; }
		}

		/// <summary>
		/// Row count of the grid's table, or 0 when no grid is set. Sheet-view painting passes it
		/// to Page.Render.
		/// </summary>
		public int DataCount
		{
			get
			{
				if (GridView == null)
				{
					return 0;
				}
				else
				{
					return GridView.Table.Rows.Count;
				}
			}
		}

        /// <summary>
        /// Rebuilds the shared list on each read with one true entry per grid row; for example, 4
        /// rows give four true values. Without a grid the list comes back empty. The paint handler
        /// assigns the result to Page.PrintReqList before rendering the sheet.
        /// </summary>
        public List<bool> PrintReqList
        {
            get
            {
                _printReqList.Clear();
                if (GridView != null)
                {
                    int missCount = 0;
                    for (int i = 0; i < GridView.Table.Rows.Count; i++)
                    {
                        _printReqList.Add(true);
                        missCount++;
                    }
                    // 全行グレー時は全てを発行様にチェック
                    if (missCount == 0)
                    {
                        for (int i = 0; i < _printReqList.Count; i++)
                        {
                            _printReqList[i] = true;
                        }
                    }
                }

                return _printReqList;
            }
        }
        public PrintOption PrintOption
        {
            get { return _printOption; }
            set { _printOption = value; }
        }
        /// <summary>
        /// Acts only on an actual change. It updates the shared AppShareCommand.vType, switches to
        /// the matching editing tool, resizes the layout area for the new mode and raises
        /// ViewModeChanged. vType is assigned before SetTool raises its events, so handlers that
        /// read it already see the new view type. A ViewHost with a view control is required,
        /// because SetTool and SetLayoutSize go through it.
        /// </summary>
        public bool IsSheet
        {
            get { return _isSheet; }
            set
            {
                if (value != _isSheet)
                {
                    _isSheet = value;
                    if (_isSheet)
                    {
                        AppShareCommand.vType = ViewType.Sheet;
                        this.SetTool(ToolEvent.EditingSheet, null);
                    }
                    else
                    {
                        AppShareCommand.vType = ViewType.Label;
                        this.SetTool(ToolEvent.Editing, null);
                    }
                    this.ViewHost.SetLayoutSize(_isSheet);
                    this.OnViewModeChanged();
                }
            }
        }
        private int _selectionLabelPos = 0;
        /// <summary>
        /// On change, makes the page's layout for that label index current through the CurLayout
        /// setter and repaints. Any exception is swallowed, which leaves the new index stored even
        /// if the layout switch or repaint did not finish. Callers that need this to run when the
        /// value is already 0 first set the backing field to -1, as the undo, redo, paper and
        /// layout-type handlers do.
        /// </summary>
        public int SelectionLabelPos
        {
            get { return _selectionLabelPos; }
            set
            {
                if (value != _selectionLabelPos)
                {
                    _selectionLabelPos = value;
                    try
                    {
						CurLayout = Page.GetLayout(SelectionLabelPos);
                        this.ViewControl.Refresh();
                    }
                    catch
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Last requested tool event. SetTool assigns it before the license check; a refused
        /// request is overwritten when SetTool falls back to Editing.
        /// </summary>
        private ToolEvent _toolEvent;
        public ToolEvent ToolEvent
        {
            get { return _toolEvent; }
        }
        /// <summary>
        /// Each tool is created once in the constructor. SetTool only changes which instance _tool
        /// points at, and reinitialises an import tool when it is selected.
        /// </summary>
        private readonly Editing _toolEditing;
        private readonly EditingSheet _toolEditingSheet;
        private readonly ImportDrag _toolImportDrag;
        private readonly ImportPolyLine _toolImportPolyLine;
        private readonly ImportFreeLine _toolImportFreeLine;
        private readonly ImportPolyBezier _toolImportPolyBezier;
        private readonly ImportBackGround _toolImportBackGround;
        /// <summary>
        /// The active tool, which receives forwarded input. Many helpers take a ToolBase and act
        /// only when it equals this one, so a tool that is no longer active cannot change guide
        /// bars or preview parts.
        /// </summary>
        private ToolBase _tool;
        /// <summary>
        /// Preview parts placed by the active tool. EditPartsRender draws them on top of the label,
        /// and they are disposed when a tool passes null to UpdateToolParts or UpdateToolPartsList.
        /// Its PartsChanged event repaints the view.
        /// </summary>
        private PartsCollection _toolPartsList = new PartsCollection();
        private GuideBarCollection _guideBars;
        /// <summary>
        /// Selection handles rebuilt by UpdateHandles, drawn in label view and hit-tested through
        /// HitTestHandles.
        /// </summary>
        private HandleCollection _handles = new HandleCollection();
        /// <summary>
        /// WinForms timer that debounces Page_Changed. Each change restarts it, and the tick runs
        /// selection handling once.
        /// </summary>
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// When false, Page_Changing records no undo snapshot.
        /// </summary>
        private bool doUndo = true;
        public bool DoUndo
        {
            get { return doUndo; }
            set { doUndo = value; }
        }
        /// <summary>
        /// Interval in milliseconds for the debounce timer. It is static, so all ToolManager
        /// instances share it.
        /// </summary>
        private static int waitTime = 10;
        /// <summary>
        /// Static switch that Page_Changing checks together with DoUndo. While it is false, no
        /// instance records undo snapshots.
        /// </summary>
        private static bool undoFontFlag = true;
        public static bool UndoFontFlag
        {
            get { return undoFontFlag; }
            set { undoFontFlag = value; }
        }

        /// <summary>
        /// Delegates created once in the constructor. PageAttachEvent, AttachEvent and their detach
        /// counterparts add and remove these same objects.
        /// </summary>
        private EventHandler page_Changing_EventHandler;
        private EventHandler page_ChangingCancel_EventHandler;
        private EventHandler page_Changed_EventHandler;
        private EventHandler page_SizeChanged_EventHandler;
        private EventHandler page_LayoutTypeChanged_EventHandler;
        private EventHandler page_PaperChanged_EventHandler;
        private EventHandler partsList_PartsSelectedChanged_EventHandler;
        private System.Windows.Forms.PaintEventHandler viewControl_Paint_EventHandler;
        private EventHandler viewControl_MouseEnter_EventHandler;
        private EventHandler viewControl_MouseLeave_EventHandler;
        private EventHandler viewControl_MouseCaptureChanged_EventHandler;
        private System.Windows.Forms.MouseEventHandler viewControl_MouseDown_EventHandler;
        private System.Windows.Forms.MouseEventHandler viewControl_MouseMove_EventHandler;
        private System.Windows.Forms.MouseEventHandler viewControl_MouseUp_EventHandler;
        private System.Windows.Forms.KeyEventHandler viewControl_KeyDown_EventHandler;
        private System.Windows.Forms.KeyEventHandler viewControl_KeyUp_EventHandler;
        private System.Windows.Forms.PreviewKeyDownEventHandler viewControl_PreviewKeyDown_EventHandler;
        private System.Windows.Forms.DragEventHandler viewControl_DragEnter_EventHandler;
        private EventHandler viewControl_DragLeave_EventHandler;
        private System.Windows.Forms.DragEventHandler viewControl_DragOver_EventHandler;
        private System.Windows.Forms.DragEventHandler viewControl_DragDrop_EventHandler;
        private System.Windows.Forms.QueryContinueDragEventHandler viewControl_QueryContinueDrag_EventHandler;
        private System.Windows.Forms.GiveFeedbackEventHandler viewControl_GiveFeedback_EventHandler;
        private EventHandler pageView_ToolMouseWheel_EventHandler;

        #region ItemInfo
        /// <summary>
        /// Starts as UserSettings.Current.GuideBars. Painting, hit-testing and snapping all read
        /// this collection.
        /// </summary>
        public GuideBarCollection GuideBars
        {
            get { return _guideBars; }
            set { _guideBars = value; }
        }
        /// <summary>
        /// 品名情報テーブル項目リスト
        /// </summary>
        ArrayList _fieldNames;
        ArrayList _fieldDatas;
        /// <summary>
        /// Replaced by ChangeFieldDatas when the grid index changes. They are passed to Page.Render
        /// and RenderLabel, and assigned to each preview part before it is drawn.
        /// </summary>
        public ArrayList FieldNames
        {
            get { return _fieldNames; }
            set { _fieldNames = value; }
        }
        public ArrayList FieldDatas
        {
            get { return _fieldDatas; }
            set { _fieldDatas = value; }
        }
        #endregion

        /// <summary>
        /// True when at least one guide bar exists. The guide snapping helpers require it before
        /// searching.
        /// </summary>
        public bool IsGuideBar
        {
            get { return this._guideBars.Count > 0; }
        }

        /// <summary>
        /// Builds every tool, each given this manager, and the delegates for page, parts-list,
        /// view-control and wheel events. None of these are subscribed to a host yet; that happens
        /// when ViewHost is set. It does hook the debounce timer's Tick and the preview list's
        /// PartsChanged, which repaints the view.
        /// </summary>
        public ToolManager()
        {
            this._toolEditing = new Editing(this);
            this._toolEditingSheet = new EditingSheet(this);

            this._toolImportDrag = new ImportDrag(this);
            this._toolImportPolyLine = new ImportPolyLine(this);
            this._toolImportFreeLine = new ImportFreeLine(this);
            this._toolImportPolyBezier = new ImportPolyBezier(this);
            this._toolImportBackGround = new ImportBackGround(this);

            this.page_Changing_EventHandler = new EventHandler(this.Page_Changing);
            this.page_ChangingCancel_EventHandler = new EventHandler(this.Page_ChangingCancel);
            this.page_Changed_EventHandler = new EventHandler(this.Page_Changed);
            this.page_SizeChanged_EventHandler = new EventHandler(this.Page_SizeChanged);
            this.page_LayoutTypeChanged_EventHandler = new EventHandler(this.Page_LayoutTypeChanged);
            this.page_PaperChanged_EventHandler = new EventHandler(this.Page_PaperChanged);

            timer.Tick += new EventHandler(this.Page_TimerEventProcessor);
            this.partsList_PartsSelectedChanged_EventHandler = new EventHandler(this.PartsList_PartsSelectedChanged);

            this.viewControl_Paint_EventHandler = new System.Windows.Forms.PaintEventHandler(this.ViewControl_Paint);
            this.viewControl_MouseEnter_EventHandler = new EventHandler(this.ViewControl_MouseEnter);
            this.viewControl_MouseLeave_EventHandler = new EventHandler(this.ViewControl_MouseLeave);
            this.viewControl_MouseCaptureChanged_EventHandler = new EventHandler(this.ViewControl_MouseCaptureChanged);
            this.viewControl_MouseDown_EventHandler = new System.Windows.Forms.MouseEventHandler(this.ViewControl_MouseDown);
            this.viewControl_MouseMove_EventHandler = new System.Windows.Forms.MouseEventHandler(this.ViewControl_MouseMove);
            this.viewControl_MouseUp_EventHandler = new System.Windows.Forms.MouseEventHandler(this.ViewControl_MouseUp);
            this.viewControl_KeyDown_EventHandler = new System.Windows.Forms.KeyEventHandler(this.ViewControl_KeyDown);
            this.viewControl_KeyUp_EventHandler = new System.Windows.Forms.KeyEventHandler(this.ViewControl_KeyUp);
            this.viewControl_PreviewKeyDown_EventHandler = new System.Windows.Forms.PreviewKeyDownEventHandler(this.ViewControl_PreviewKeyDown);
            this.viewControl_DragEnter_EventHandler = new System.Windows.Forms.DragEventHandler(this.ViewControl_DragEnter);
            this.viewControl_DragLeave_EventHandler = new EventHandler(this.ViewControl_DragLeave);
            this.viewControl_DragOver_EventHandler = new System.Windows.Forms.DragEventHandler(this.ViewControl_DragOver);
            this.viewControl_DragDrop_EventHandler = new System.Windows.Forms.DragEventHandler(this.ViewControl_DragDrop);
            this.viewControl_QueryContinueDrag_EventHandler = new System.Windows.Forms.QueryContinueDragEventHandler(this.ViewControl_QueryContinueDrag);
            this.viewControl_GiveFeedback_EventHandler = new System.Windows.Forms.GiveFeedbackEventHandler(this.ViewControl_GiveFeedback);

            this.pageView_ToolMouseWheel_EventHandler = new EventHandler(this.PageView_ToolMouseWheel);

            this._toolPartsList.PartsChanged += new EventHandler(this.ToolPartsList_PartsChanged);
            // The guide collection is taken from the current user settings when the manager is
            // constructed.
            this._guideBars = UserSettings.Current.GuideBars;
        }

        /// <summary>
        /// Chooses the active tool for a ToolEvent. Editing, ImportBarcodeJavisCode and any
        /// unlisted value share the default branch with the Editing tool. Import events reuse one
        /// of the shared import tools and call InitializeTool with a cursor, the caller's param and
        /// two types: Figures.Rectangle plus the part type for frames such as text, or the same
        /// shape type twice for LineAtl and similar shapes. Each import except the background one
        /// needs its license flag. Without it a warning is shown and SetTool calls itself with
        /// Editing, returning early so the outer call raises no events of its own.
        /// </summary>
        public void SetTool(ToolEvent toolEvent, object param)
        {
            _toolEvent = toolEvent;
            bool licensed = true;
            switch (toolEvent)
            {
                case ToolEvent.Editing:
                case ToolEvent.ImportBarcodeJavisCode:
                default:
                    {
                        this._tool = this._toolEditing;
                        // Requires ViewControl, so SetTool must not run before a host with a view
                        // control is attached.
                        this.ViewControl.Cursor = ToolCursors.Select;
                    }
                    break;
                case ToolEvent.EditingSheet:
                    {
                        this._tool = this._toolEditingSheet;
                        this.ViewControl.Cursor = ToolCursors.Select;
                    }
                    break;
                // ImportText and ImportOtfText take identical branches. The only difference the
                // tool receives is the toolEvent value passed to InitializeTool.
                case ToolEvent.ImportText:
                    {
                        if (ProtectKeys.License.TextBase)
                        {
                            this._tool = this._toolImportDrag;
                            this._toolImportDrag.InitializeTool(ToolCursors.Text, param, typeof(EvvoDex.Core.Parts.Figures.Rectangle), typeof(TextBase), toolEvent);
                        }
                        else licensed = false;
                    }
                    break;
                case ToolEvent.ImportOtfText:
                    {
                        if (ProtectKeys.License.TextBase)
                        {
                            this._tool = this._toolImportDrag;
                            this._toolImportDrag.InitializeTool(ToolCursors.Text, param, typeof(EvvoDex.Core.Parts.Figures.Rectangle), typeof(TextBase), toolEvent);
                        }
                        else licensed = false;
                    }
                    break;
                case ToolEvent.ImportTypeAlign:
                    {
                        if (ProtectKeys.License.TypeAlign)
                        {
                            this._tool = this._toolImportDrag;
                            this._toolImportDrag.InitializeTool(ToolCursors.TypeAlign, param, typeof(EvvoDex.Core.Parts.Figures.Rectangle), typeof(TypeAlign), toolEvent);
                        }
                        else licensed = false;
                    }
                    break;
                case ToolEvent.ImportImage:
                    {
                        if (ProtectKeys.License.ImageBase)
                        {
                            this._tool = this._toolImportDrag;
                            this._toolImportDrag.InitializeTool(ToolCursors.Image, param, typeof(EvvoDex.Core.Parts.Figures.Rectangle), typeof(ImageBase), toolEvent);
                        }
                        else licensed = false;
                    }
                    break;
                case ToolEvent.ImportBarcode:
                    {
                        if (ProtectKeys.License.BarcodeBase)
                        {
                            this._tool = this._toolImportDrag;
                            this._toolImportDrag.InitializeTool(ToolCursors.Barcode, param, typeof(EvvoDex.Core.Parts.Figures.Rectangle), typeof(BarcodeBase), toolEvent);
                        }
                        else licensed = false;
                    }
                    break;
                case ToolEvent.ImportBarcodeCFT:
                    {
                        if (ProtectKeys.License.BarcodeBase)
                        {
                            this._tool = this._toolImportDrag;
                           this._toolImportDrag.InitializeTool(ToolCursors.Barcode, param, typeof(EvvoDex.Core.Parts.Figures.Rectangle), typeof(CFTBarcodeBase), toolEvent);
                        }
                        else licensed = false;
                    }
                    break;
                // ImportBarcodeGS1 and ImportBarcodeAd both need the BarcodeAd license and the
                // BarcodeAd type. Only the toolEvent passed on differs.
                case ToolEvent.ImportBarcodeGS1:
                    {
                        if (ProtectKeys.License.BarcodeAd)
                        {
                            this._tool = this._toolImportDrag;
                            this._toolImportDrag.InitializeTool(ToolCursors.Barcode, param, typeof(EvvoDex.Core.Parts.Figures.Rectangle), typeof(EvvoDex.Library.Barcode.BarcodeAd), toolEvent);
                        }
                        else licensed = false;
                    }
                    break;
                case ToolEvent.ImportBarcodeAd:
                    {
                        if (ProtectKeys.License.BarcodeAd)
                        {
                            this._tool = this._toolImportDrag;
                            this._toolImportDrag.InitializeTool(ToolCursors.Barcode, param, typeof(EvvoDex.Core.Parts.Figures.Rectangle), typeof(EvvoDex.Library.Barcode.BarcodeAd), toolEvent);
                        }
                        else licensed = false;
                    }
                    break;
                case ToolEvent.ImportFrame:
                    {
                        if (ProtectKeys.License.DataFrame)
                        {
                            this._tool = this._toolImportDrag;
                            this._toolImportDrag.InitializeTool(ToolCursors.Frame, param, typeof(EvvoDex.Core.Parts.Figures.Rectangle), typeof(DataFrame), toolEvent);
                        }
                        else licensed = false;
                    }
                    break;
                // ImportNumber and ImportNumberBarcode both create CftNumberFrame under the
                // NumberFrame license. They differ only in cursor and in the toolEvent passed on.
                case ToolEvent.ImportNumber:
                    {
                        if (ProtectKeys.License.NumberFrame)
                        {
                            this._tool = this._toolImportDrag;
                            this._toolImportDrag.InitializeTool(ToolCursors.Number1, param, typeof(EvvoDex.Core.Parts.Figures.Rectangle), typeof(CftNumberFrame), toolEvent);
                        }
                        else licensed = false;
                    }
                    break;
                case ToolEvent.ImportNumberBarcode:
                    {
                        if (ProtectKeys.License.NumberFrame)
                        {
                            this._tool = this._toolImportDrag;
                            this._toolImportDrag.InitializeTool(ToolCursors.Number2, param, typeof(EvvoDex.Core.Parts.Figures.Rectangle), typeof(CftNumberFrame), toolEvent);
                        }
                        else licensed = false;
                    }
                    break;
                case ToolEvent.ImportDate:
                    {
                        if (ProtectKeys.License.DateBase)
                        {
                            this._tool = this._toolImportDrag;
                            this._toolImportDrag.InitializeTool(ToolCursors.Date, param, typeof(EvvoDex.Core.Parts.Figures.Rectangle), typeof(DateBase), toolEvent);
                        }
                        else licensed = false;
                    }
                    break;
                case ToolEvent.ImportTable:
                    {
                        if (ProtectKeys.License.Table)
                        {
                            this._tool = this._toolImportDrag;
                            this._toolImportDrag.InitializeTool(ToolCursors.Table, param, typeof(EvvoDex.Core.Parts.Figures.Rectangle), typeof(TableAtl), toolEvent);
                        }
                        else licensed = false;
                    }
                    break;
                case ToolEvent.ImportLine:
                    {
                        if (ProtectKeys.License.Line)
                        {
                            this._tool = this._toolImportDrag;
                            this._toolImportDrag.InitializeTool(ToolCursors.Line, param, typeof(LineAtl), typeof(LineAtl), toolEvent);
                        }
                        else licensed = false;
                    }
                    break;
                case ToolEvent.ImportRect:
                    {
                        if (ProtectKeys.License.Rectangle)
                        {
                            this._tool = this._toolImportDrag;
                            this._toolImportDrag.InitializeTool(ToolCursors.Rect, param, typeof(RectangleAtl), typeof(RectangleAtl), toolEvent);
                        }
                        else licensed = false;
                    }
                    break;
                case ToolEvent.ImportEllipse:
                    {
                        if (ProtectKeys.License.Ellipse)
                        {
                            this._tool = this._toolImportDrag;
                            this._toolImportDrag.InitializeTool(ToolCursors.Ellipse, param, typeof(EllipseAtl), typeof(EllipseAtl), toolEvent);
                        }
                        else licensed = false;
                    }
                    break;
                case ToolEvent.ImportPolygon:
                    {
                        if (ProtectKeys.License.Polygon)
                        {
                            this._tool = this._toolImportDrag;
                            this._toolImportDrag.InitializeTool(ToolCursors.Polygon, param, typeof(PolygonAtl), typeof(PolygonAtl), toolEvent);
                        }
                        else licensed = false;
                    }
                    break;
                case ToolEvent.ImportArc:
                    {
                        if (ProtectKeys.License.Arc)
                        {
                            this._tool = this._toolImportDrag;
                            this._toolImportDrag.InitializeTool(ToolCursors.Arc1, param, typeof(ArcAtl), typeof(ArcAtl), toolEvent);
                        }
                        else licensed = false;
                    }
                    break;
                case ToolEvent.ImportPolyLine:
                    {
                        if (ProtectKeys.License.PolyLine)
                        {
                            this._tool = this._toolImportPolyLine;
                            this._toolImportPolyLine.InitializeTool(ToolCursors.Polyline, param, typeof(PolyLineAtl), typeof(PolyLineAtl), toolEvent);
                        }
                        else licensed = false;
                    }
                    break;
                // Free lines use the PolyLine license and the PolyLineAtl type, like
                // ImportPolyLine, but have their own tool instance.
                case ToolEvent.ImportFreeLine:
                    {
                        if (ProtectKeys.License.PolyLine)
                        {
                            this._tool = this._toolImportFreeLine;
                            this._toolImportFreeLine.InitializeTool(ToolCursors.FreeLine, param, typeof(PolyLineAtl), typeof(PolyLineAtl), toolEvent);
                        }
                        else licensed = false;
                    }
                    break;
                case ToolEvent.ImportBezier:
                    {
                        if (ProtectKeys.License.PolyBezier)
                        {
                            this._tool = this._toolImportPolyBezier;
                            this._toolImportPolyBezier.InitializeTool(ToolCursors.Bezier, param, typeof(PolyBezierAtl), typeof(PolyBezierAtl), toolEvent);
                        }
                        else licensed = false;
                    }
                    break;
                // The background import needs no license. It raises BackGroundSelected
                // immediately, before the tool and edit-state events at the end.
                case ToolEvent.ImportBackGround:
                    {
                        this._tool = this._toolImportBackGround;
                        this._toolImportBackGround.InitializeTool(ToolCursors.Select, param, typeof(EvvoDex.Core.Parts.Figures.Rectangle), typeof(BackGround), toolEvent);
                        this.OnBackGroundSelected();
                    }
                    break;
            }

            // By the time the recursive Editing call returns, it has already raised
            // ToolEventChanged and EditStateChanged for the fallback tool.
            if (!licensed)
            {
                MessageBox.Show(Template.Properties.Resources.Message_ProtectKeys, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.SetTool(ToolEvent.Editing, null);
                return;
            }

            // ToolEventChanged goes out first, with the ToolEvent value as sender.
            // EditStateChanged follows so the Can* states are re-read for the new tool.
            this.OnToolEventChanged();
            this.OnEditStateChanged();
        }

        /// <summary>
        /// Also receives layout Changing events through the CurLayout setter. An undo snapshot is
        /// taken only for a Page sender, outside undo and redo, and when both DoUndo and the static
        /// UndoFontFlag are true. EditStateChanged is raised in every case.
        /// </summary>
        protected virtual void Page_Changing(object sender, System.EventArgs e)
        {
            if (sender is Page && !this.doEditUndoRedo && this.DoUndo && undoFontFlag)
            {
                this.ViewHost.MakeUndo();
            }
            this.OnEditStateChanged();
        }

        /// <summary>
        /// Asks the host to drop the pending undo step. It runs without the conditions
        /// Page_Changing checks before calling MakeUndo.
        /// </summary>
        protected virtual void Page_ChangingCancel(object sender, System.EventArgs e)
        {
            this.ViewHost.CancelUndo();
        }

        /// <summary>
        /// True while the debounce timer has a countdown pending. Page_Changed stops the timer
        /// first when this is set.
        /// </summary>
        private bool timerStart = false;
        /// <summary>
        /// Stops the timer first so it fires once per burst of changes. It then runs selection
        /// handling with AppShareCommand.bDoPropInit forced to false; the finally block restores
        /// the previous value even when the handler throws, and exceptions are swallowed.
        /// timerStart is cleared so the next change starts a new countdown.
        /// </summary>
        protected virtual void Page_TimerEventProcessor(object sender, System.EventArgs e)
        {
            timer.Stop();
            bool tempDoPropInit = AppShareCommand.bDoPropInit;
            try
            {
                AppShareCommand.bDoPropInit = false;
                this.PartsList_PartsSelectedChanged(this.Page, EventArgs.Empty);
            }
            catch
            {
            }
            finally
            {
                timerStart = false;
                AppShareCommand.bDoPropInit = tempDoPropInit;
            }
        }



        /// <summary>
        /// Ignored while undo or redo is swapping pages. Otherwise the redo history is cleared, and
        /// an Ordinary-surface paper forces label view.
        /// </summary>
        protected virtual void Page_Changed(object sender, System.EventArgs e)
        {
            if (!this.doEditUndoRedo)
            {
                this.ViewHost.ResetRedo();
                // Ordinary-surface papers have no sheet view, so IsSheet is forced to false. This
                // also switches the tool through the IsSheet setter.
                if (this.ViewHost.Page.Paper.SurfacesType == SurfacesType.Ordinary)
                {
                    this.IsSheet = false;
                }
                // Unless the background tool is active, the debounce timer restarts on each
                // change. For changes arriving 3 ms apart, each Stop and Start restarts the 10 ms
                // countdown, so selection handling runs once, 10 ms after the last change. With
                // the background tool, the view repaints and BackGroundSelected is raised at once
                // instead.
                if (!(this._tool is ImportBackGround))
                {
                    if (timerStart)
                    {
                        timer.Stop();
                    }
                    timer.Enabled = true;
                    timer.Interval = waitTime;
                    timerStart = true;
                    timer.Start();
                }
                else
                {
                    this.ViewControl.Refresh();
                    this.OnBackGroundSelected();
                }
            }
        }

        /// <summary>
        /// Resizes the layout area for the current view mode through OnPageSizeChanged.
        /// </summary>
        protected virtual void Page_SizeChanged(object sender, System.EventArgs e)
        {
            this.OnPageSizeChanged();
        }

        /// <summary>
        /// In label view the selection is cleared first. Then the redo history is dropped, the
        /// layout list is rebuilt, and label 0 is made current by the -1 then 0 assignment, which
        /// forces SelectionLabelPos to act even if it was already 0.
        /// </summary>
        protected virtual void Page_LayoutTypeChanged(object sender, System.EventArgs e)
        {
            if (!this.IsSheet)
            {
                this.SelectionFree();
            }
            this.ViewHost.ResetRedo();

            this.Page.ReconstructLayoutList();
            this._selectionLabelPos = -1;
            this.SelectionLabelPos = 0;
        }

        /// <summary>
        /// Works like the layout-type handler but updates rather than rebuilds the layout list and
        /// keeps the redo history. It ends by raising PaperChanged for listeners such as the menus.
        /// </summary>
        protected virtual void Page_PaperChanged(object sender, System.EventArgs e)
        {
            if (!this.IsSheet)
            {
                this.SelectionFree();
            }
            this.Page.UpdateLayoutList();
            this._selectionLabelPos = -1;
            this.SelectionLabelPos = 0;
            this.OnPaperChanged(e);
        }

        /// <summary>
        /// Increments the page's counter before returning it. On a page whose GroupID is 4, two
        /// calls return 5 and then 6.
        /// </summary>
        public uint GetGroupID()
        {
            this.Page.GroupID++;
            return this.Page.GroupID;
        }

        /// <summary>
        /// When false, all forwarded view-control input is ignored, UpdateHandles adds no handles
        /// and links no part, and CanImportParts is false.
        /// </summary>
        private bool _isauthority = true;
        /// <summary>
        /// 表示状態確認
        /// </summary>
        public bool IsAuthority
        {
            get{return _isauthority;}
            set{_isauthority = value;}
        }
        /// <summary>
        /// Central selection refresh. It rebuilds the handles, which repaints, then raises
        /// SelectedPartsChanged with the incoming sender. The timer tick, AddParts and
        /// OnTargetLayoutChanged also call it directly.
        /// </summary>
        protected virtual void PartsList_PartsSelectedChanged(object sender, System.EventArgs e)
        {
            this.UpdateHandles();

            this.OnSelectedPartsChanged(sender);
        }

        /// <summary>
        /// Unsubscribes the preview list's repaint handler, and AddPartsChangedToolPartsList
        /// resubscribes it. A new delegate for the same method on the same instance compares equal,
        /// so the removal works. Pair each cancel with one add; two adds would make every preview
        /// change repaint twice.
        /// </summary>
        public void CancelPartsChangedToolPartsList()
        {
            this._toolPartsList.PartsChanged -= new EventHandler(this.ToolPartsList_PartsChanged);
        }
        public void AddPartsChangedToolPartsList()
        {
            this._toolPartsList.PartsChanged += new EventHandler(this.ToolPartsList_PartsChanged);
        }

        /// <summary>
        /// Throws InvalidOperationException for any sender other than the current view control. A
        /// PageView converts client pixels into output units; any other control gets the client
        /// rectangle back unchanged as floats.
        /// </summary>
        public RectangleF TransformRectangleToOutputUnit(object sender, Rectangle rect)
        {
            if (sender != this.ViewControl)
                throw new InvalidOperationException();

            PageView pageView = this.ViewControl as PageView;
            if (pageView != null)
                return pageView.TransformRectangleToOutputUnit(rect);
            else
                return rect;
        }

        /// <summary>
        /// Same rule as the rectangle version. Without a PageView the point is returned as a PointF
        /// with the same values.
        /// </summary>
        public PointF TransformPointToOutputUnit(object sender, Point point)
        {
            if (sender != this.ViewControl)
                throw new InvalidOperationException();

            PageView pageView = this.ViewControl as PageView;
            if (pageView != null)
                return pageView.TransformPointToOutputUnit(point);
            else
                return point;
        }

        /// <summary>
        /// Converts from output units back to client pixels. Without a PageView the coordinates are
        /// cast to int, which truncates toward zero: 3.7 becomes 3 and -3.7 becomes -3.
        /// </summary>
        public Point TransformPointToClient(object sender, PointF point)
        {
            if (sender != this.ViewControl)
                throw new InvalidOperationException();

            PageView pageView = this.ViewControl as PageView;
            if (pageView != null)
                return pageView.TransformPointToClient(point);
            else
                return new Point((int)point.X, (int)point.Y);
        }

        /// <summary>
        /// Shrinks the client area by deflate pixels on the right and bottom only before
        /// converting. A 400x300 client with deflate 2 is converted as 398x298 from the same
        /// origin.
        /// </summary>
        public RectangleF GetClientRect(int deflate)
        {
            Control control = this.ViewControl;
            Rectangle clientRect = control.ClientRectangle;
            clientRect.Width -= deflate;
            clientRect.Height -= deflate;

            return this.TransformRectangleToOutputUnit(control, clientRect);
        }

        /// <summary>
        /// Nothing is drawn without a page. The graphics state is saved first and restored at the
        /// end, so changes made while rendering do not carry over to later drawing on the same
        /// Graphics. Sheet view renders only the whole sheet. Label view draws, in order, the
        /// label, the margin, the selection handles, the tool preview parts, the grid and the guide
        /// bars, each later layer on top of the earlier ones.
        /// </summary>
        protected virtual void ViewControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            if (this.Page == null)
            {
                return;
            }

            Graphics g = e.Graphics;
            GraphicsState gs = g.Save();
            if (this.IsSheet)
            {
                this.Page.PrintReqList = PrintReqList;
                // FeedMode is the index of the first label on the sheet that holds the selected
                // label. With 12 labels per sheet and SelectionLabelPos 27, 27/12 = 2 and 2*12 =
                // 24. The same value is passed as the print position.
                int labelCountByPage = this.Page.Paper.GetLabelCount(false);
                int FeedMode = this.SelectionLabelPos / labelCountByPage * labelCountByPage;
                int PrintPosition = FeedMode;
                // Rendering errors are swallowed, so a failure shows as a blank or partial canvas
                // instead of an exception inside the paint handler.
                try
                {
                    this.Page.Render(g, this.SelectionLabelPos, FeedMode, PrintPosition, DataCount, PrintOption, FieldNames, FieldDatas);
                }
                catch
                {
                }
            }
            else
            {
            	try
				{
					this.Page.RenderLabel(g, this.ViewHost.CurLayout, this.SelectionLabelPos, FieldNames, FieldDatas, PrintOption);
				}
				catch
				{
				}
				
                // The margin overlay is drawn only for Ordinary surfaces and only when the user
                // setting is on.
                if (this.Page.Paper.SurfacesType == SurfacesType.Ordinary && UserSettings.Current.MarginAreaVisible)
                {
                    this.Page.RenderMargin(g);
                }

                // The multiple-selection flag is copied into the handles on every paint rather
                // than when Pulural is set.
                this._handles.PluralSelect = this.pulural;

                this._handles.Render(g);

                this.EditPartsRender(g);

                if (UserSettings.Current.GridVisible)
                {
                    Grid.Render(g, this.Page.PaperUnit, this.Page.PaperSize);
                }

                if (UserSettings.Current.GuideVisible)
                {
                    Control control = this.ViewControl;
                    // Guide bars are drawn against the visible client area converted to output
                    // units.
                    this._guideBars.Render(g, this.TransformRectangleToOutputUnit(control, control.ClientRectangle));
                }
            }
            g.Restore(gs);
        }
        /// <summary>
        /// Draws the active tool's preview parts. Each listed shape type is given the current
        /// FieldDatas and FieldNames before it renders. The whole loop sits in one try, so an
        /// exception from one part ends drawing of the remaining preview parts for that paint,
        /// without any report.
        /// </summary>
        private void EditPartsRender(Graphics g)
        {
            try
            {
                PartsCollection partsList = this._toolPartsList;
                ArcAtl arcAtl;
                EllipseAtl ellipseAtl;
                LineAtl lineAtl;
                PolyBezierAtl polyBezierAtl;
                PolygonAtl polygonAtl;
                PolyLineAtl polyLineAtl;
                RectangleAtl rectangleAtl;
                BackGround backGround;
                CftNumberFrame numberFrame;
                FieldText fieldText;

                foreach (PartsBase parts in partsList)
                {
                    if (parts is ArcAtl)
                    {
                        arcAtl = parts as ArcAtl;
                        arcAtl.FieldDatas = FieldDatas;
                        arcAtl.FieldNames = FieldNames;
                        arcAtl.Render(g);
                    }
                    else if (parts is EllipseAtl)
                    {
                        ellipseAtl = parts as EllipseAtl;
                        ellipseAtl.FieldDatas = FieldDatas;
                        ellipseAtl.FieldNames = FieldNames;
                        ellipseAtl.Render(g);
                    }
                    else if (parts is LineAtl)
                    {
                        lineAtl = parts as LineAtl;
                        lineAtl.FieldDatas = FieldDatas;
                        lineAtl.FieldNames = FieldNames;
                        lineAtl.Render(g);
                    }
                    else if (parts is PolyBezierAtl)
                    {
                        polyBezierAtl = parts as PolyBezierAtl;
                        polyBezierAtl.FieldDatas = FieldDatas;
                        polyBezierAtl.FieldNames = FieldNames;
                        polyBezierAtl.Render(g);
                    }
                    else if (parts is PolygonAtl)
                    {
                        polygonAtl = parts as PolygonAtl;
                        polygonAtl.FieldDatas = FieldDatas;
                        polygonAtl.FieldNames = FieldNames;
                        polygonAtl.Render(g);
                    }
                    else if (parts is PolyLineAtl)
                    {
                        polyLineAtl = parts as PolyLineAtl;
                        polyLineAtl.FieldDatas = FieldDatas;
                        polyLineAtl.FieldNames = FieldNames;
                        polyLineAtl.Render(g);
                    }
                    else if (parts is RectangleAtl)
                    {
                        rectangleAtl = parts as RectangleAtl;
                        rectangleAtl.FieldDatas = FieldDatas;
                        rectangleAtl.FieldNames = FieldNames;
                        rectangleAtl.Render(g);
                    }
                    else if (parts is BackGround)
                    {
                        backGround = parts as BackGround;
                        backGround.FieldDatas = FieldDatas;
                        backGround.FieldNames = FieldNames;
                        backGround.Render(g);
                    }
                    else if (parts is CftNumberFrame)
                    {
                        // For a number frame, its internal FieldText is set to the Fix data type
                        // with the frame's own Text as its content before the frame renders.
                        numberFrame = parts as CftNumberFrame;
                        if (numberFrame.InternalParts != null)
                        {
                            fieldText = numberFrame.InternalParts as FieldText;
                            fieldText.FixText = numberFrame.Text;
                            fieldText.DataType = DataTypes.Fix;
                            fieldText.FieldDatas = FieldDatas;
                            fieldText.FieldNames = FieldNames;
                        }
                        numberFrame.Render(g);
                    }
                    else if (parts is DataFrame)
                    {
                        // A DataFrame preview also gets the barcode error box, drawn in the
                        // paper's unit after the frame itself.
                        parts.Render(g);
                        BarcodeFunctions.DrawBarcodeErrorBox(g, parts, Page.Paper.Unit);
                    }
                    else
                    {
                        parts.Render(g);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Every forwarded view event is dropped unless it comes from the current view control and
        /// IsAuthority is true.
        /// </summary>
        protected virtual void ViewControl_MouseEnter(object sender, System.EventArgs e)
        {
            if (sender == this.ViewControl && IsAuthority)
            {
                this._tool.MouseEnter(sender, e);
            }
        }

        protected virtual void ViewControl_MouseLeave(object sender, System.EventArgs e)
        {
            if (sender == this.ViewControl && IsAuthority)
            {
                this._tool.MouseLeave(sender, e);
            }
        }

        protected virtual void ViewControl_MouseCaptureChanged(object sender, System.EventArgs e)
        {
            if (sender == this.ViewControl && IsAuthority)
            {
                this._tool.MouseCaptureChanged(sender, e);
            }
        }

        protected virtual void ViewControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (sender == this.ViewControl && IsAuthority)
            {
                this.DoMouseDown(sender, e);
            }
        }

        /// <summary>
        /// Converts the client position to output units and passes button, click count and wheel
        /// delta in a MousePointFEventArgs, the form in which every tool receives mouse input.
        /// </summary>
        private void DoMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            PointF point = this.TransformPointToOutputUnit(sender, e.Location);

            this._tool.MouseDown(sender, new MousePointFEventArgs(e.Button, e.Clicks, point.X, point.Y, e.Delta));
        }

        /// <summary>
        /// Simulates a single left click at client (0,0) on the current view control. It skips the
        /// IsAuthority check that real mouse-down events go through.
        /// </summary>
        public void VirtualMouseDown()
        {
            MouseEventArgs e = new MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 0, 0, 0);
            this.DoMouseDown(this.ViewControl, e);
        }
        protected virtual void ViewControl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (sender == this.ViewControl && IsAuthority)
            {
                PointF point = this.TransformPointToOutputUnit(sender, e.Location);

                this._tool.MouseMove(sender, new MousePointFEventArgs(e.Button, e.Clicks, point.X, point.Y, e.Delta));
            }
        }

        protected virtual void ViewControl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (sender == this.ViewControl && IsAuthority)
            {
                PointF point = this.TransformPointToOutputUnit(sender, e.Location);

                this._tool.MouseUp(sender, new MousePointFEventArgs(e.Button, e.Clicks, point.X, point.Y, e.Delta));
            }
        }

        protected virtual void ViewControl_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (sender == this.ViewControl && IsAuthority )
            {
                this._tool.KeyDown(sender, e);
            }
        }

        protected virtual void ViewControl_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (sender == this.ViewControl && IsAuthority)
            {
                this._tool.KeyUp(sender, e);
            }
        }

        /// <summary>
        /// After the tool has handled the key, the view is asked to scroll for it and is told
        /// whether any selected part is also editable. A selection made only of non-editable parts
        /// counts as no selection. The sender is used as a PageView.
        /// </summary>
        protected virtual void ViewControl_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
        {
            if (sender == this.ViewControl && IsAuthority)
            {
                this._tool.PreviewKeyDown(sender, e);
                bool SelectedOn = false;
                foreach (PartsBase parts in this.PartsList)
                {
                    if (parts.Selected && parts.Editable)
                    {
                        SelectedOn = true;
                        break;
                    }
                }
                PageView pageView = sender as PageView;
                pageView.ScrollView(e.KeyCode, SelectedOn);
            }
        }

        protected virtual void ViewControl_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (sender == this.ViewControl && IsAuthority)
            {
                this._tool.DragEnter(sender, e);
            }
        }

        protected virtual void ViewControl_DragLeave(object sender, System.EventArgs e)
        {
            if (sender == this.ViewControl && IsAuthority)
            {
                this._tool.DragLeave(sender, e);
            }
        }

        protected virtual void ViewControl_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (sender == this.ViewControl && IsAuthority)
            {
                this._tool.DragOver(sender, e);
            }
        }

        protected virtual void ViewControl_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (sender == this.ViewControl && IsAuthority)
            {
                this._tool.DragDrop(sender, e);
            }
        }

        protected virtual void ViewControl_QueryContinueDrag(object sender, System.Windows.Forms.QueryContinueDragEventArgs e)
        {
            if (sender == this.ViewControl && IsAuthority)
            {
                this._tool.QueryContinueDrag(sender, e);
            }
        }

        protected virtual void ViewControl_GiveFeedback(object sender, System.Windows.Forms.GiveFeedbackEventArgs e)
        {
            if (sender == this.ViewControl && IsAuthority)
            {
                this._tool.GiveFeedback(sender, e);
            }
        }

        /// <summary>
        /// 外枠変形方式のサイズハンドルドラッグ時に矩形表示。
        /// </summary>
        public void DrawReversibleFrame(Core.Common.RectD rect)
        {
            // Drawn only when the ViewFrameOnly user setting is on; otherwise the call has no
            // effect.
            if (UserSettings.Current.ViewFrameOnly)
            {
                this.ViewHost.DrawReversibleFrame(rect);
            }
        }

        /// <summary>
        /// The size is truncated to whole client pixels before converting, so 10.9 x 4.2 becomes 10
        /// x 4. Without a PageView the size is returned unchanged.
        /// </summary>
        public SizeD TransformSizeToOutputUnit(SizeD size)
        {
            PageView pageView = this.ViewControl as PageView;
            if (pageView != null)
            {
                SizeF _size = pageView.TransformSizeToOutputUnit(new Size((int)size.Width, (int)size.Height));
                size = new SizeD((double)_size.Width, (double)_size.Height);
            }
            return size;
        }

        /// <summary>
        /// Redraws the moving-parts frame on the Editing tool even when another tool is active, as
        /// long as the sender and authority checks pass.
        /// </summary>
        protected virtual void PageView_ToolMouseWheel(object sender, System.EventArgs e)
        {
            if (sender == this.ViewControl && IsAuthority)
            {
                this._toolEditing.DrawMovingPartsFrame();
            }
        }
        /// <summary>
        /// Only the active tool may add a bar. The bar's client position is converted to output
        /// units, the bar is appended, and guide display is switched on in the user settings.
        /// IsModified is not set here; GuideAdd sets it itself.
        /// </summary>
        public void AddGuideBar(ToolBase tool, GuideBar guideBar)
        {
            if (this._tool.Equals(tool))
            {
                guideBar.Location = this.TransformPointToOutputUnit(this.ViewControl, guideBar.ClientLocation);
                this._guideBars.Add(guideBar);
                UserSettings.Current.GuideVisible = true;
            }
        }

        /// <summary>
        /// Recomputes the bar's stored output-unit location from its current client location, for
        /// the active tool only.
        /// </summary>
        public void UpdateGuideBar(ToolBase tool, GuideBar guideBar)
        {
            if (this._tool.Equals(tool))
            {
                guideBar.Location = this.TransformPointToOutputUnit(this.ViewControl, guideBar.ClientLocation);
            }
        }

        /// <summary>
        /// When the active tool removes a bar, the document is marked modified.
        /// </summary>
        public void RemoveGuideBar(ToolBase tool, GuideBar guideBar)
        {
            if (this._tool.Equals(tool))
            {
                this._guideBars.Remove(guideBar);
                this.isModified = true;
            }
        }

        /// <summary>
        /// Works in the opposite direction to UpdateGuideBar: from output location to client. Only
        /// the coordinate that matters for the orientation changes, Y for a horizontal bar and X
        /// for a vertical one. A null tool is accepted as well as the active one.
        /// </summary>
        public void UpdateGuideBarPos(ToolBase tool, GuideBar guideBar)
        {
            if (this._tool.Equals(tool) || tool == null)
            {
                PointF point = guideBar.Location;
                Point pointClient = this.TransformPointToClient(this.ViewControl, point);
                Point guideLocation = guideBar.ClientLocation;

                if (guideBar.Orientation == Orientation.Horizontal)
                {
                    guideLocation.Y = pointClient.Y;
                }
                else
                {
                    guideLocation.X = pointClient.X;
                }
                guideBar.ClientLocation = guideLocation;
            }
        }

        /// <summary>
        /// Returns null when guides are hidden, when no page is shown, or when the caller is not
        /// the active tool. A point inside the current label's rectangle, from the origin to the
        /// label size, never hits a guide, so clicks there reach the parts.
        /// </summary>
        public GuideBar HitTestGuideBar(ToolBase tool, PointF point)
        {
            if (this._tool.Equals(tool) && UserSettings.Current.GuideVisible)
            {
                if (this.Page == null)
                {
                    return null;
                }
                
                // ラベルの領域ならNULLを返す
                SizeD labelSize = this.Page.GetLabelSize(this.ViewHost.CurLayout, null);
                // The label rectangle starts at the origin of output coordinates and has the
                // current layout's label size.
                RectD rectLabel = new RectD(PointD.Empty, labelSize);
                PointD _point = new PointD((double)point.X, (double)point.Y);
                if (rectLabel.Contains(_point))
                    return null;

                return this._guideBars.HitTest(point);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Tests each point and keeps only the hits, packed at the front of offsets, then returns
        /// the hit of smallest magnitude for the requested axis. For example, take one vertical
        /// guide at X 50 with a snap range that comes out as 3 units: points at X 10, 30 and 52
        /// give one hit of -2, so offset.Width is -2.
        /// </summary>
        public bool FindNearestGuideBar(PointD[] points, Orientation orientation, out SizeD offset)
        {
            offset = SizeD.Empty;

            bool hit = this.IsGuideBar && UserSettings.Current.GuideVisible && UserSettings.Current.GuideSnap;
            if (hit)
            {
                SizeD[] offsets = new SizeD[points.Length];
                for (int i = 0; i < offsets.Length; i++)
                {
                    offsets[i] = SizeD.Empty;
                }
                int count = 0;
                for (int i = 0; i < points.Length; i++)
                {
                    // Writing into offsets[count] rather than offsets[i] keeps the hits
                    // contiguous. A miss leaves that slot empty, and the next point overwrites it.
                    hit = this.FindNearestGuideBar(points[i], orientation, out offsets[count]);
                    if (hit)
                    {
                        ++count;
                    }
                }

                if (count > 0)
                {
                    if (orientation == Orientation.Horizontal) // 横方向(Horizontal)
                    {
                        offset.Width = offsets[0].Width;

                        for (int i = 0; i < count; i++)
                        {
                            if (Math.Abs(offsets[i].Width) < Math.Abs(offset.Width))
                            {
                                offset.Width = offsets[i].Width;
                            }
                        }
                    }
                    else // 縦(上下)方向(Vertical)
                    {
                        offset.Height = offsets[0].Height;

                        for (int i = 0; i < count; i++)
                        {
                            if (Math.Abs(offsets[i].Height) < Math.Abs(offset.Height))
                            {
                                offset.Height = offsets[i].Height;
                            }
                        }
                    }
                }
                hit = count > 0;
            }
            return hit;
        }
        /// <summary>指定した点の一番近くにあるガイドバーを探す
        /// </summary>
        public bool FindNearestGuideBar(PointD point, Orientation orientation, out SizeD offset)
        {
            // The snap range is 5 client pixels converted to output units, so it is measured on
            // screen rather than in paper units. The view control must be a PageView here.
            PageView pageView = this.ViewControl as PageView;
            Size sizeClient = new Size(5, 5);
            SizeF sizeOutput = pageView.TransformSizeToOutputUnit(sizeClient);
            SizeD rangeSize = new SizeD((double)sizeOutput.Width, (double)sizeOutput.Height);
            offset = SizeD.Empty;

            // Horizontal movement snaps to vertical bars by X, and vertical movement to horizontal
            // bars by Y. The offset is guide minus point, so adding it moves the point onto the
            // guide. Among bars in range the smallest distance wins; on a tie the first bar is
            // kept.
            bool hit = this.IsGuideBar && UserSettings.Current.GuideVisible && UserSettings.Current.GuideSnap;
            if (hit)
            {
                hit = false;
                for (int i = 0; i < this._guideBars.Count; i++)
                {
                    double distance;
                    GuideBar guideBar = this._guideBars[i];
                    if (orientation == Orientation.Horizontal && guideBar.Orientation == Orientation.Vertical)
                    {
                        PointF pointGuide = guideBar.Location;
                        distance = pointGuide.X - point.X;

                        if (Math.Abs(distance) <= rangeSize.Width)
                        {
                            if (!hit)
                            {
                                offset.Width = distance;
                                hit = true;
                            }
                            else if (Math.Abs(distance) < Math.Abs(offset.Width))
                            {
                                offset.Width = distance;
                            }
                        }
                    }
                    else if (orientation == Orientation.Vertical && guideBar.Orientation == Orientation.Horizontal)
                    {
                        distance = guideBar.Location.Y - point.Y;

                        if (Math.Abs(distance) <= rangeSize.Height)
                        {
                            if (!hit)
                            {
                                offset.Height = distance;
                                hit = true;
                            }
                            else if (Math.Abs(distance) < Math.Abs(offset.Height))
                            {
                                offset.Height = distance;
                            }
                        }
                    }
                }
            }
            return hit;
        }

        /// <summary>
        /// With grid snap on, each point fills its own slot and the offset of smallest magnitude
        /// across all points is returned. Every per-point call reports the same GridSnap setting,
        /// so the result equals that setting. With interval 5 and X values 12 and 24, the offsets
        /// are -2 and 1, so offset.Width is 1.
        /// </summary>
        public bool FindNearestGrid(PointD[] points, Orientation orientation, out SizeD offset)
        {
            offset = SizeD.Empty;

            bool hit = UserSettings.Current.GridSnap;
            if (hit)
            {
                SizeD[] offsets = new SizeD[points.Length];
                for (int i = 0; i < offsets.Length; i++)
                {
                    offsets[i] = SizeD.Empty;
                }

                for (int i = 0; i < points.Length; i++)
                {
                    hit = this.FindNearestGrid(points[i], orientation, out offsets[i]);
                }

                if (orientation == Orientation.Horizontal) // 横方向(Horizontal)
                {
                    offset.Width = offsets[0].Width;

                    for (int i = 0; i < points.Length; i++)
                    {
                        if (Math.Abs(offsets[i].Width) < Math.Abs(offset.Width))
                        {
                            offset.Width = offsets[i].Width;
                        }
                    }
                }
                else // 縦(上下)方向(Vertical)
                {
                    offset.Height = offsets[0].Height;

                    for (int i = 0; i < points.Length; i++)
                    {
                        if (Math.Abs(offsets[i].Height) < Math.Abs(offset.Height))
                        {
                            offset.Height = offsets[i].Height;
                        }
                    }
                }
            }
            return hit;
        }

        /// <summary>
        /// Keyboard variant of the grid snap. Right and Down take the offset of the second point,
        /// Left and Up the offset of the first, so callers pass at least two points. Any other key
        /// leaves the offset empty. With interval 5, points at X 12 and 27, and Right, the second
        /// point's next line is 30, giving 3.
        /// </summary>
        public bool FindNearestGridKey(PointD[] points, Orientation orientation, out SizeD offset, Keys key)
        {
            offset = SizeD.Empty;

            bool hit = UserSettings.Current.GridSnap;
            if (hit)
            {
                SizeD[] offsets = new SizeD[points.Length];
                for (int i = 0; i < offsets.Length; i++)
                {
                    offsets[i] = SizeD.Empty;
                }

                for (int i = 0; i < points.Length; i++)
                {
                    hit = this.FindNearestGridKey(points[i], orientation, out offsets[i], key);
                }

                if (orientation == Orientation.Horizontal) // 横方向(Horizontal)
                {
                    if (key == Keys.Right)
                        offset.Width = offsets[1].Width;
                    else if (key == Keys.Left)
                        offset.Width = offsets[0].Width;
                }
                else // 縦(上下)方向(Vertical)
                {
                    if (key == Keys.Down)
                        offset.Height = offsets[1].Height;
                    else if (key == Keys.Up)
                        offset.Height = offsets[0].Height;
                }
            }
            return hit;
        }

        public bool FindNearestGrid(PointD point, Orientation orientation, out SizeD offset)
        {
            offset = SizeD.Empty;

            bool hit = UserSettings.Current.GridSnap;
            if (hit)
            {
                double interval = UserSettings.Current.GridInterval;
                if (orientation == Orientation.Horizontal)
                {
                    int index = (int)(point.X / interval);
                    int indexNext = index + 1;
                    if (point.X < 0)
                        indexNext = index - 1;

                    double distance = interval * index - point.X;
                    double distanceNext = interval * indexNext - point.X;
                    offset.Width = Math.Abs(distance) <= Math.Abs(distanceNext) ? distance : distanceNext;
                }
                else
                {
                    int index = (int)(point.Y / interval);
                    int indexNext = index + 1;
                    if (point.Y < 0)
                        indexNext = index - 1;

                    double distance = interval * index - point.Y;
                    double distanceNext = interval * indexNext - point.Y;
                    offset.Height = Math.Abs(distance) <= Math.Abs(distanceNext) ? distance : distanceNext;
                }
            }
            return hit;
        }

        /// <summary>
        /// Returns the offset to the grid line on the side of the arrow key. Left and Up use
        /// distance, Right and Down use distanceNext. With interval 5, X 12 gives Left -2 and Right
        /// 3; X 10 gives Left 0 and Right 5; X -12 gives Left -3 and Right 2.
        /// </summary>
        public bool FindNearestGridKey(PointD point, Orientation orientation, out SizeD offset, Keys key)
        {
            offset = SizeD.Empty;
            bool hit = UserSettings.Current.GridSnap;
            if (hit)
            {
                double interval = UserSettings.Current.GridInterval;
                if (orientation == Orientation.Horizontal)
                {
                    int index = (int)(point.X / interval);
                    int indexNext = index + 1;
                    double distance = 0;
                    double distanceNext = 0;
                    // For negative coordinates the two candidate lines are swapped, so distance
                    // always refers to the lower line and distanceNext to the upper one.
                    if (point.X < 0)
                    {
                        indexNext = index - 1;
                        distance = interval * indexNext - point.X;
                        distanceNext = interval * index - point.X;
                    }
                    else
                    {
                        distance = interval * index - point.X;
                        distanceNext = interval * indexNext - point.X;
                    }
                    if (key == Keys.Right)
                    {
                        offset.Width = distanceNext;
                    }
                    else if (key == Keys.Left)
                    {
                        offset.Width = distance;
                    }
                }
                else
                {
                    int index = (int)(point.Y / interval);
                    int indexNext = index + 1;
                    double distance = 0;
                    double distanceNext = 0;
                    if (point.Y < 0)
                    {
                        indexNext = index - 1;
                        distance = interval * indexNext - point.Y;
                        distanceNext = interval * index - point.Y;
                    }
                    else
                    {
                        distance = interval * index - point.Y;
                        distanceNext = interval * indexNext - point.Y;
                    }
                    if (key == Keys.Up)
                    {
                        offset.Height = distance;
                    }
                    else if (key == Keys.Down)
                    {
                        offset.Height = distanceNext;
                    }
                }
            }
            return hit;
        }

        /// <summary>
        /// Combines guide and grid snapping for one axis. When both hit, the guide offset is kept
        /// unless the grid offset is strictly smaller in magnitude, so ties favour the guide. When
        /// only one hits, its offset is used. For example, a guide offset of -2 and a grid offset
        /// of 1.5 give 1.5. Returns true if either hit.
        /// </summary>
        public bool FindNearestPos(PointD[] points, Orientation orientation, out SizeD offset)
        {
            SizeD offsetNearestGuide;
            bool hitGuide = FindNearestGuideBar(points, orientation, out offsetNearestGuide);
            SizeD offsetNearestGrid;
            bool hitGrid = this.FindNearestGrid(points, orientation, out offsetNearestGrid);

            offset = SizeD.Empty;
            if (hitGuide && hitGrid != false)
            {
                offset = offsetNearestGuide;
                if (orientation == Orientation.Horizontal)
                {
                    if (Math.Abs(offsetNearestGrid.Width) < Math.Abs(offsetNearestGuide.Width))
                    {
                        offset = offsetNearestGrid;
                    }
                }
                else
                {
                    if (Math.Abs(offsetNearestGrid.Height) < Math.Abs(offsetNearestGuide.Height))
                    {
                        offset = offsetNearestGrid;
                    }
                }
            }
            else if (hitGuide)
            {
                offset = offsetNearestGuide;
            }
            else if (hitGrid)
            {
                offset = offsetNearestGrid;
            }
            return hitGuide != false ? true : hitGrid;
        }

        /// <summary>
        /// Snaps a single point on each axis independently and moves it by the offsets found; an
        /// axis with no target is left alone. With grid interval 5, no guides and grid snap on,
        /// (12, 18) becomes (10, 20). Returns true if either axis found a target.
        /// </summary>
        public bool SnapPoint(ref PointF point)
        {
            PointD pointD = new PointD((double)point.X, (double)point.Y);
            PointD[] pointArr = new PointD[] { pointD };
            SizeD offsetNearest = SizeD.Empty;
            SizeD offsetGrid = SizeD.Empty;
            bool hitHorz = this.FindNearestPos(pointArr, Orientation.Horizontal, out offsetNearest);
            if (hitHorz)
            {
                offsetGrid.Width = offsetNearest.Width;
            }
            bool hitVert = this.FindNearestPos(pointArr, Orientation.Vertical, out offsetNearest);
            if (hitVert)
            {
                offsetGrid.Height = offsetNearest.Height;
            }
            point.X += (float)offsetGrid.Width;
            point.Y += (float)offsetGrid.Height;

            return hitHorz != false ? true : hitVert;
        }

        /// <summary>新規作成モードを終了してツールを切り替え</summary>
        public void EndTool(ToolBase tool)
        {
            // Only the active tool can end itself. It returns to the editing tool that matches the
            // current view mode.
            if (this._tool.Equals(tool))
            {
                ToolEvent to = (this.IsSheet) ? ToolEvent.EditingSheet : ToolEvent.Editing;
                this.SetTool(to, null);
            }
        }

        /// <summary>単独のパーツを選択状態に変更、このツール系を担当する</summary>
        public void SelectParts(ToolBase tool, PartsBase parts)
        {
            // Raises SelectedPartsChanged with the part as sender. It does not change Selected
            // flags or rebuild the handles.
            if (this._tool.Equals(tool))
            {
                this.OnSelectedPartsChanged(parts);
            }
        }

        /// <summary>
        /// Raises SelectedPartsChanged with a null sender and leaves every Selected flag as it is.
        /// </summary>
        public void DeSelectParts()
        {
            this.OnSelectedPartsChanged(null);
        }

        /// <summary>
        /// Clears Selected on every part of the current layout, rebuilds the handles and notifies
        /// with a null sender. A current parts list is required.
        /// </summary>
        public void SelectionFree()
        {
            foreach (PartsBase parts in this.PartsList)
            {
                parts.Selected = false;
            }
            this.UpdateHandles();
            this.OnSelectedPartsChanged(null);
        }

        /// <summary>
        /// Skipped entirely while AppShareCommand.bHandleRenderStop is set. Otherwise a handle is
        /// added for each selected part, provided IsAuthority is true. Every part's IsPropertyLink
        /// is reset, then set again only on the selected part that comes last in list order. Ends
        /// with OnHandlesChanged, which repaints even when there is no parts list.
        /// </summary>
        public void UpdateHandles()
        {
            if (AppShareCommand.bHandleRenderStop)
            {
                return;
            }
            this._handles.Clear();

            if (this.PartsList != null)
            {
                foreach (PartsBase parts in this.PartsList)
                {
                    if (parts.Selected && IsAuthority)
                    {
                        this._handles.AddHandle(parts);
                    }
                }
            }
            {
                PartsCollection copyList;

                if (this.PartsList != null)
                {
                    copyList = new PartsCollection();
                    foreach (PartsBase parts in this.PartsList)
                    {
                        // Example: with parts A, B and C where A and C are selected, copyList
                        // holds A and C, and only C ends up with IsPropertyLink set.
                        parts.IsPropertyLink = false;
                        if (parts.Selected && IsAuthority)
                        {
                            copyList.Add(parts);
                        }
                    }
                    if (copyList.Count > 0)
                    {
                        foreach (PartsBase parts in copyList)
                        {
                            if (this.IsPartsEditObject(copyList, parts))
                            {
                                parts.IsPropertyLink = true;
                            }
                        }
                    }
                }

                this.OnHandlesChanged(this._handles);
            }
        }

        /// <summary>
        /// Hit-tests the handles as of the last UpdateHandles call.
        /// </summary>
        public Handle HitTestHandles(PartsBase parts, PointD point)
        {
            return this._handles.HitTest(parts, point);
        }

        /// <summary>
        /// True only when parts is the last entry of selectedList. An empty list gives false.
        /// </summary>
        public bool IsPartsEditObject(PartsCollection selectedList, PartsBase parts)
        {
            bool result = false;
            if (selectedList.Count > 0)
            {
                object pb = selectedList[selectedList.Count - 1];
                PartsBase lastParts = pb as PartsBase;
                if (parts == lastParts)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Acts for the active tool only. A null part means the preview is finished: every preview
        /// part is disposed, the list is emptied and the cursor is reset. Otherwise the part is
        /// appended. Either way the view repaints.
        /// </summary>
        public void UpdateToolParts(ToolBase tool, PartsBase toolParts)
        {
            if (this._tool.Equals(tool))
            {
                if (toolParts == null)
                {
                    this.ViewControl.Cursor = ToolCursors.Select;
                    foreach (PartsBase parts in this._toolPartsList)
                    {
                        parts.Dispose();
                    }
                    if (this._toolPartsList.Count > 0)
                    {
                        this._toolPartsList.Clear();
                    }
                }
                else
                {
                    this._toolPartsList.Add(toolParts);
                }
                this.OnToolPartsChanged(this);
            }
        }

        /// <summary>
        /// Same as UpdateToolParts but appends every part of the given collection. A null
        /// collection disposes and clears the preview just as a null part does.
        /// </summary>
        public void UpdateToolPartsList(ToolBase tool, PartsCollection partsList)
        {
            if (this._tool.Equals(tool))
            {
                if (partsList == null)
                {
                    this.ViewControl.Cursor = ToolCursors.Select;
                    foreach (PartsBase parts in this._toolPartsList)
                    {
                        parts.Dispose();
                    }
                    this._toolPartsList.Clear();
                }
                else
                {
                    foreach (PartsBase parts in partsList)
                    {
                        this._toolPartsList.Add(parts);
                    }
                }
                this.OnToolPartsChanged(this);
            }
        }

        /// <summary>
        /// Passes through to the preview list's BeginUpdateParts for the active tool only. Pair it
        /// with EndUpdateToolParts from the same tool.
        /// </summary>
        public void BeginUpdateToolParts(ToolBase tool)
        {
            if (this._tool.Equals(tool))
            {
                this._toolPartsList.BeginUpdateParts();
            }
        }

        /// <summary>
        /// Ends the preview list's update block and passes the refresh flag through unchanged, for
        /// the active tool only.
        /// </summary>
        public void EndUpdateToolParts(ToolBase tool, bool refresh)
        {
            if (this._tool.Equals(tool))
            {
                this._toolPartsList.EndUpdateParts(refresh);
            }
        }

        protected virtual void ToolPartsList_PartsChanged(object sender, System.EventArgs e)
        {
            this.OnToolPartsChanged(sender);
        }

        /// <summary>
        /// Adds a new part to the current layout already selected, then runs selection handling
        /// with the page as sender so the handles and listeners update at once. Other parts keep
        /// their selection.
        /// </summary>
        public void AddParts(ToolBase tool, PartsBase parts)
        {
            if (this._tool.Equals(tool))
            {
                parts.Selected = true;

                PartsCollection partsList = this.PartsList;
                partsList.Add(parts);

                this.PartsList_PartsSelectedChanged(this.Page, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Removes the part from the current layout without rebuilding the handles or raising any
        /// event.
        /// </summary>
        public void RemoveParts(ToolBase tool, PartsBase parts)
        {
            if (this._tool.Equals(tool))
            {
                PartsCollection partsList = this.PartsList;
                partsList.Remove(parts);
            }
        }

        /// <summary>
        /// Runs inside a selection-update batch. It clears every selection in the current layout,
        /// appends the given parts and selects only the last part of the layout, which is the last
        /// one appended when any were given. After ungrouping, a single part is selected.
        /// </summary>
        public void AddUngroupingParts(ToolBase tool, PartsCollection grpPartsList)
        {
            if (this._tool.Equals(tool))
            {
                PartsCollection partsList = this.PartsList;
                partsList.BeginUpdatePartsSelected();
                for (int i = 0; i < partsList.Count; i++)
                {
                    partsList[i].Selected = false;
                }

                for (int i = 0; i < grpPartsList.Count; i++)
                {
                    partsList.Add(grpPartsList[i]);
                }
                partsList[partsList.Count - 1].Selected = true;

                partsList.EndUpdatePartsSelected();
            }
        }

        /// <summary>ツールイベントの変更を通知</summary>
        private EventHandler toolEventChanged;

        /// <summary>
        /// Raised by SetTool after each successful switch, including the Editing fallback taken
        /// when a license is missing.
        /// </summary>
        public event EventHandler ToolEventChanged
        {
            add
            {
                lock (this)
                {
                    this.toolEventChanged += value;
                }
            }
            remove
            {
                lock (this)
                {
                    this.toolEventChanged -= value;
                }
            }
        }


        /// <summary>
        /// The sender is the boxed ToolEvent value, not this manager. Subscribers read the new tool
        /// from it.
        /// </summary>
        protected virtual void OnToolEventChanged()
        {
            if (this.toolEventChanged != null)
            {
                this.toolEventChanged(this._toolEvent, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Just repaints the view control and ignores the sender. A view control must be present.
        /// </summary>
        protected virtual void OnToolPartsChanged(object sender)
        {
            this.ViewControl.Refresh();
        }

        /// <summary>選択中の部品が変更したことを通知</summary>
        private EventHandler selectedPartsChanged;

        public event EventHandler SelectedPartsChanged
        {
            add
            {
                lock (this)
                {
                    this.selectedPartsChanged += value;
                }
            }
            remove
            {
                lock (this)
                {
                    this.selectedPartsChanged -= value;
                }
            }
        }

        /// <summary>
        /// The sender may be null when the selection is cleared, a single part, the page, or this
        /// manager, depending on the caller.
        /// </summary>
        protected virtual void OnSelectedPartsChanged(object sender)
        {
            if (this.selectedPartsChanged != null)
            {
                this.selectedPartsChanged(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Repaints with any exception logged as a warning, so a failing repaint does not propagate
        /// out of UpdateHandles.
        /// </summary>
        protected virtual void OnHandlesChanged(object sender)
        {
            try
            {
                if (this.ViewControl != null)
                {
                    this.ViewControl.Refresh();
                }
            }
            catch (Exception ex)
            {
                Trace.Template.TraceData(TraceEventType.Warning, 0, ex);
            }
        }

        /// <summary>編集状態の変更を通知</summary>
        private EventHandler editStateChanged;

        public event EventHandler EditStateChanged
        {
            add
            {
                lock (this)
                {
                    this.editStateChanged += value;
                }
            }
            remove
            {
                lock (this)
                {
                    this.editStateChanged -= value;
                }
            }
        }

        /// <summary>
        /// Tells listeners that the Can* properties may have changed. It is raised after tool
        /// switches, page changes and each edit or layout command.
        /// </summary>
        protected void OnEditStateChanged()
        {
            if (this.editStateChanged != null)
            {
                this.editStateChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>ページマネージャオブジェクトの添字変更を通知</summary>
        public event EventHandler TargetPageChanged;

        /// <summary>
        /// Raised by the Page setter after the new page and its layouts have been hooked.
        /// </summary>
        protected void OnTargetPageChanged(System.EventArgs e)
        {
            if (TargetPageChanged != null)
            {
                TargetPageChanged(this, e);
            }
        }
        /// <summary>
        /// Resizes the layout area for the current view mode. Errors are logged, not thrown.
        /// </summary>
        protected virtual void OnPageSizeChanged()
        {
            try
            {
                if (this.ViewHost != null)
                {
                    this.ViewHost.SetLayoutSize(IsSheet);
                }
            }
            catch (Exception ex)
            {
                Trace.Template.TraceData(TraceEventType.Warning, 0, ex);
            }
        }

        public event EventHandler TargetLayoutChanged;

        /// <summary>
        /// After notifying listeners, re-runs selection handling with this manager as sender so the
        /// handles match the new layout.
        /// </summary>
        protected void OnTargetLayoutChanged(System.EventArgs e)
        {
			if (TargetLayoutChanged != null) {
				TargetLayoutChanged(this, e);
			}
            PartsList_PartsSelectedChanged(this, e);
        }

        /// <summary>BackGroundオブジェクトが選択されたことを通知</summary>
        private EventHandler backGroundSelected;

        public event EventHandler BackGroundSelected
        {
            add
            {
                lock (this)
                {
                    this.backGroundSelected += value;
                }
            }
            remove
            {
                lock (this)
                {
                    this.backGroundSelected -= value;
                }
            }
        }


        /// <summary>
        /// Raised when the background tool is chosen and on page changes while that tool is active.
        /// </summary>
        protected virtual void OnBackGroundSelected()
        {
            if (this.backGroundSelected != null)
            {
                this.backGroundSelected(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Reports parts only while the Editing tool is active. In sheet or import modes it is
        /// false whatever the layout contains.
        /// </summary>
        public bool IsExistParts
        {
            get
            {
                bool result = false;
                if (this._tool is Editing && _toolEditing.PartsCount > 0)
                {
                    result = true;
                }
                return result;
            }
        }

        public bool IsSelectingParts
        {
            get
            {
                return (this._tool is Editing) ? this._toolEditing.IsSelectingParts : false;
            }
        }

        /// <summary>
        /// Read straight from the host's undo and redo history.
        /// </summary>
        public bool CanEditUndo
        {
            get
            {
                return this.ViewHost.CanUndo;
            }
        }
        public bool CanEditRedo
        {
            get
            {
                return this.ViewHost.CanRedo;
            }
        }

        /// <summary>
        /// Cut, copy and delete share one rule: true only when the Editing tool is active,
        /// IsSelectEditableParts is true and IsSelectUneditableParts is false.
        /// </summary>
        public bool CanEditCut
        {
            get
            {
                bool result = false;
                if (this._tool is Editing && this._toolEditing.IsSelectEditableParts && !this._toolEditing.IsSelectUneditableParts)
                {
                    result = true;
                }
                return result;
            }
        }

        public bool CanEditCopy
        {
            get
            {
                bool result = false;
                if (this._tool is Editing && this._toolEditing.IsSelectEditableParts && !this._toolEditing.IsSelectUneditableParts)
                {
                    result = true;
                }
                return result;
            }
        }

        /// <summary>
        /// Looks on the clipboard for this program's own parts format, named from the
        /// PartsCollection type name plus the product name, or for any image. Either one enables
        /// paste while the Editing tool is active.
        /// </summary>
        public bool CanEditPaste
        {
            get
            {
                bool result = false;
                if (this._tool is Editing)
                {
                    string copyFormatName = typeof(PartsCollection).FullName + ":" + Application.ProductName;
                    DataFormats.Format format = DataFormats.GetFormat(copyFormatName);
                    if (Clipboard.ContainsData(format.Name))
                    {
                        result = true;
                    }
                    else if (Clipboard.ContainsImage())
                    {
                        result = true;
                    }
                }
                return result;
            }
        }

        public bool CanEditDelete
        {
            get
            {
                bool result = false;
                if (this._tool is Editing && this._toolEditing.IsSelectEditableParts && !this._toolEditing.IsSelectUneditableParts)
                {
                    result = true;
                }
                return result;
            }
        }

        /// <summary>
        /// Enabled while fewer parts are selected than are visible; for example, 3 of 5 visible
        /// parts selected gives true.
        /// </summary>
        public bool CanEditSelectAll
        {
            get
            {
                bool result = false;
                if (this._tool is Editing && this._toolEditing.SelectingPartsCount < this._toolEditing.VisiblePartsCount)
                {
                    result = true;
                }
                return result;
            }
        }

        /// <summary>
        /// True while the Editing tool has at least one part selected.
        /// </summary>
        public bool CanEditSelectCancel
        {
            get
            {
                bool result = false;
                if (this._tool is Editing && this._toolEditing.SelectingPartsCount > 0)
                {
                    result = true;
                }
                return result;
            }
        }

        /// <summary>
        /// Adds to the cut and copy rule the condition that a table cell is selected.
        /// </summary>
        public bool CanCellProperty
        {
            get
            {
                bool result = false;
                if (this._tool is Editing && this._toolEditing.IsSelectEditableParts && !this._toolEditing.IsSelectUneditableParts && this._toolEditing.IsSlectedCellInTableParts)
                {
                    result = true;
                }
                return result;
            }
        }

        /// <summary>
        /// Adds to the cut and copy rule the condition that the right click was on a line.
        /// </summary>
        public bool CanLineProperty
        {
            get
            {
                bool result = false;
                if (this._tool is Editing && this._toolEditing.IsSelectEditableParts && !this._toolEditing.IsSelectUneditableParts && this._toolEditing.IsRightClickedOnLine)
                {
                    result = true;
                }
                return result;
            }
        }
        /// <summary>
        /// Reads the Editing tool's SelectedLine list. The first entry is returned, the second is
        /// written to lineIndex, and the list is then cleared, so each selection can be read once
        /// and the list must hold at least two entries.
        /// </summary>
        public int SelectdLine(ref int lineIndex)
        {
            List<int> list = this._toolEditing.SelectedLine;
            int result = list[0];
            lineIndex = list[1];
            list.Clear();
            return result;
        }

        /// <summary>
        /// Runs after a page has been restored from undo or redo. Every image-type DataFrame at the
        /// top level of each layout gets FieldImage.IsUndo cleared and its image source reloaded.
        /// Groups are handed to ResetGroupUndoProperty.
        /// </summary>
        private void ResetUndoProperty(Page page)
        {
            DataFrame dataFrame;
            FieldImage fieldImage;
            foreach (Layout layout in page.LayoutList)
            {
                foreach (PartsBase parts in layout.PartsList)
                {
                    if (parts is DataFrame)
                    {
                        dataFrame = parts as DataFrame;
                        if (dataFrame != null)
                        {
                            if (dataFrame.FrameType == FrameTypes.Image)
                            {
                                fieldImage = dataFrame.InternalParts as FieldImage;
                                fieldImage.IsUndo = false;
                                dataFrame.UpdateImageSource();
                            }
                        }
                    }
                    else if (parts is GroupBase)
                    {
                        ResetGroupUndoProperty(parts);
                    }
                }
            }
        }

        /// <summary>
        /// Recurses through nested groups. Image DataFrames inside groups only have IsUndo cleared;
        /// the UpdateImageSource call made for top-level frames is not made here.
        /// </summary>
        private void ResetGroupUndoProperty(PartsBase parts)
        {
            GroupBase grp = parts as GroupBase;
            DataFrame dataFrame;
            FieldImage fieldImage;
            foreach (PartsBase childParts in grp.PartsList)
            {
                if (childParts is GroupBase)
                {
                    ResetGroupUndoProperty(childParts);
                }
                else if (childParts is DataFrame)
                {
                    dataFrame = childParts as DataFrame;
                    if (dataFrame != null)
                    {
                        if (dataFrame.FrameType == FrameTypes.Image)
                        {
                            fieldImage = dataFrame.InternalParts as FieldImage;
                            fieldImage.IsUndo = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// doEditUndoRedo stays set for the whole swap, so the page events fired by the replacement
        /// neither take a snapshot nor clear redo. A null result means there is nothing to undo.
        /// </summary>
        public void DoEditUndo()
        {
            this.doEditUndoRedo = true;
            Page restore = this.ViewHost.DoEditUndo();
            if (restore == null)
            {
                this.doEditUndoRedo = false;
                return;
            }
            // The current page is disposed before the restored page is installed through the Page
            // setter, which moves all subscriptions. Image frames are then reset and label 0 is
            // reselected with the -1 then 0 assignment.
            this.Page.Dispose();
            this.Page = restore;
            ResetUndoProperty(this.Page);
            this._selectionLabelPos = -1;
            this.SelectionLabelPos = 0;
            this.doEditUndoRedo = false;
        }
        /// <summary>
        /// Mirror of DoEditUndo using the host's redo history.
        /// </summary>
        public void DoEditRedo()
        {
            this.doEditUndoRedo = true;
            Page restore = this.ViewHost.DoEditRedo();
            if (restore == null)
            {
                this.doEditUndoRedo = false;
                return;
            }
            this.Page.Dispose();
            this.Page = restore;
            ResetUndoProperty(this.Page);
            this._selectionLabelPos = -1;
            this.SelectionLabelPos = 0;
            this.doEditUndoRedo = false;
        }

        /// <summary>
        /// An exception from Cut is treated like a false result; both show the insufficient-memory
        /// warning.
        /// </summary>
        public void DoEditCut()
        {
            if (this._tool is Editing)
            {
                bool success = false;
                try
                {
                    success = this._toolEditing.Cut();
                }
                catch
                {
                    success = false;
                }
                if (success)
                {
                    this.OnEditStateChanged();
                }
                else
                {
                    MessageBox.Show("メモリ不足のため、切り取り操作に失敗しました。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Works like cut. A successful copy also clears the host's stored paste point.
        /// </summary>
        public void DoEditCopy()
        {
            if (this._tool is Editing)
            {
                bool success = false;
                try
                {
                    success = this._toolEditing.Copy();
                }
                catch
                {
                    success = false;
                }
                if (success)
                {
                    this.OnEditStateChanged();
                    this._viewHost.DeletePastePoint();
                }
                else
                {
                    MessageBox.Show("メモリ不足のため、コピー操作に失敗しました。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Unlike cut and copy, Paste is not wrapped in try, so its exceptions reach the caller. A
        /// false result shows the warning; success clears the paste point.
        /// </summary>
        public void DoEditPaste(object param)
        {
            if (this._tool is Editing)
            {
                //貼り付け時の編集情報が取得
                if (this._toolEditing.Paste(param))
                {
                    this.OnEditStateChanged();
                    this._viewHost.DeletePastePoint();
                }
                else
                {
                    MessageBox.Show("メモリ不足のため、貼り付け操作に失敗しました。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                
            }
        }

        public void DoEditDelete()
        {
            if (this._tool is Editing && this._toolEditing.Delete())
            {
                this.OnEditStateChanged();
            }
        }

        /// <summary>
        /// 全選択
        /// </summary>
        public void DoEditSelectAll()
        {
            // EditStateChanged is raised only when SelectAll reports a change.
            if (this._tool is Editing && this._toolEditing.SelectAll())
            {
                this.OnEditStateChanged();
            }
        }

        /// <summary>
        /// 全選択解除
        /// </summary>
        public bool DoEditSelectCancel()
        {
            // Runs the empty-part cleanup before dropping the selection, because DeleteEmptyParts
            // only examines selected parts.
            bool isChange = true;
            if (this._tool is Editing)
            {
                this.DeleteEmptyParts(ref isChange);
                if (isChange)
                {
                    //EditState is changed
                    this._toolEditing.SelectCancel();
                    this.OnEditStateChanged();
                }
            }
            return isChange;
        }
        /// <summary>
        /// Asks the active tool to cancel whatever it is doing, if a tool is set.
        /// </summary>
        public void ToolCancel()
        {
            if (this._tool != null)
            {
                this._tool.Cancel();
            }
        }

        /// <summary>
        /// Skipped when there is no parts list or the product type is LABEL_CREATE_LITE. Each
        /// selected DataFrame whose content is empty is handled by its empty mode: Empty deletes it
        /// silently, and Confirm asks the user; on No the mode becomes Fixed so the question is not
        /// repeated. Other modes keep the part. Returns true if any empty part was deleted or asked
        /// about.
        /// </summary>
        public bool DeleteEmptyParts(ref bool isChange)
        {
            if (this.PartsList == null || (int)Program.pType == (int)PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                return false;
            }
            // Deletions are collected here and removed after the loop, because the parts list is
            // being enumerated.
            PartsCollection deleteParts = new PartsCollection();
            bool isEmptyConfirm = false;
            foreach (PartsBase parts in this.PartsList)
            {
                if (parts.Selected)
                {
                    if (parts is DataFrame)
                    {
                        DataFrame df = parts as DataFrame;
                        if (df != null)
                        {
                            FrameTypes fType = df.FrameType;
                            switch (fType)
                            {
                                case FrameTypes.Text:
                                    FieldText fText = df.InternalParts as FieldText;
                                    // Text frames check the text that matches their data type:
                                    // FixText for Fix, MacroText for Macro. Image and plain
                                    // barcode frames only check the Fix type. The Cft and Ad
                                    // barcode frames test emptiness first, then branch on Fix or
                                    // Macro.
                                    if (fText.DataType == DataTypes.Fix && string.IsNullOrEmpty(fText.FixText))
                                    {
                                        if (fText.FixEmptyMode == EmptyModes.Empty)
                                        {
                                            deleteParts.Add(parts);
                                            isEmptyConfirm = true;
                                        }
                                        else if (fText.FixEmptyMode == EmptyModes.Confirm)
                                        {
                                            bool del = ConfirmDelete("文字列が空です。");
                                            if (del)
                                            {
                                                deleteParts.Add(parts);
                                            }
                                            else
                                            {
                                                fText.FixEmptyMode = EmptyModes.Fixed;
                                            }
                                            isEmptyConfirm = true;
                                        }
                                    }
                                    else if (fText.DataType == DataTypes.Macro && string.IsNullOrEmpty(fText.MacroText))
                                    {
                                        if (fText.MacroEmptyMode == EmptyModes.Empty)
                                        {
                                            deleteParts.Add(parts);
                                            isEmptyConfirm = true;
                                        }
                                        else if (fText.MacroEmptyMode == EmptyModes.Confirm)
                                        {
                                            bool del = ConfirmDelete("文字列が空です。");
                                            if (del)
                                            {
                                                deleteParts.Add(parts);
                                            }
                                            else
                                            {
                                                fText.MacroEmptyMode = EmptyModes.Fixed;
                                            }
                                            isEmptyConfirm = true;
                                        }
                                    }
                                    break;
                                case FrameTypes.Image:
                                    FieldImage fImage = df.InternalParts as FieldImage;
                                    if (fImage.DataType == DataTypes.Fix && fImage.IsDataEmpty())
                                    {
                                        if (fImage.EmptyMode == EmptyModes.Empty)
                                        {
                                            deleteParts.Add(parts);
                                            isEmptyConfirm = true;
                                        }
                                        else if (fImage.EmptyMode == EmptyModes.Confirm)
                                        {
                                            bool del = ConfirmDelete("イメージデータがありません。");
                                            if (del)
                                            {
                                                deleteParts.Add(parts);
                                            }
                                            else
                                            {
                                                fImage.EmptyMode = EmptyModes.Fixed;
                                            }
                                            isEmptyConfirm = true;
                                        }
                                    }
                                    break;
                                case FrameTypes.Barcode:
                                    FieldBarcode fBarcode = df.InternalParts as FieldBarcode;
                                    if (fBarcode.DataType == DataTypes.Fix && fBarcode.IsDataEmpty())
                                    {
                                        if (fBarcode.EmptyMode == EmptyModes.Empty)
                                        {
                                            deleteParts.Add(parts);
                                            isEmptyConfirm = true;
                                        }
                                        else if (fBarcode.EmptyMode == EmptyModes.Confirm)
                                        {
                                            bool del = ConfirmDelete("コードデータがありません。");
                                            if (del)
                                            {
                                                deleteParts.Add(parts);
                                            }
                                            else
                                            {
                                                fBarcode.EmptyMode = EmptyModes.Fixed;
                                            }
                                            isEmptyConfirm = true;
                                        }
                                    }
                                    break;
                                case FrameTypes.FieldBarcodeCft:
                                    FieldBarcodeCft fBarcodeCft = df.InternalParts as FieldBarcodeCft;
                                    if (fBarcodeCft.IsDataEmpty())
                                    {
                                        if (fBarcodeCft.DataType == DataTypes.Fix)
                                        {
                                            if (fBarcodeCft.EmptyMode == EmptyModes.Empty)
                                            {
                                                deleteParts.Add(parts);
                                                isEmptyConfirm = true;
                                            }
                                            else if (fBarcodeCft.EmptyMode == EmptyModes.Confirm)
                                            {
                                                bool del = ConfirmDelete("コードデータがありません。");
                                                if (del)
                                                {
                                                    deleteParts.Add(parts);
                                                }
                                                else
                                                {
                                                    fBarcodeCft.EmptyMode = EmptyModes.Fixed;
                                                }
                                                isEmptyConfirm = true;
                                            }
                                        }
                                        else if (fBarcodeCft.DataType == DataTypes.Macro)
                                        {
                                            if (fBarcodeCft.MacroEmptyMode == EmptyModes.Empty)
                                            {
                                                deleteParts.Add(parts);
                                                isEmptyConfirm = true;
                                            }
                                            else if (fBarcodeCft.MacroEmptyMode == EmptyModes.Confirm)
                                            {
                                                bool del = ConfirmDelete("コードデータがありません。");
                                                if (del)
                                                {
                                                    deleteParts.Add(parts);
                                                }
                                                else
                                                {
                                                    fBarcodeCft.MacroEmptyMode = EmptyModes.Fixed;
                                                }
                                                isEmptyConfirm = true;
                                            }
                                        }
                                    }
                                    break;
                                case FrameTypes.FieldBarcodeAd:
                                    {
                                        FieldBarcodeAd fBarcodeAd = df.InternalParts as FieldBarcodeAd;
                                        if (fBarcodeAd.IsDataEmpty())
                                        {
                                            if (fBarcodeAd.DataType == DataTypes.Fix)
                                            {
                                                if (fBarcodeAd.EmptyMode == EmptyModes.Empty)
                                                {
                                                    deleteParts.Add(parts);
                                                    isEmptyConfirm = true;
                                                }
                                                else if (fBarcodeAd.EmptyMode == EmptyModes.Confirm)
                                                {
                                                    bool del = ConfirmDelete("コードデータがありません。");
                                                    if (del)
                                                    {
                                                        deleteParts.Add(parts);
                                                    }
                                                    else
                                                    {
                                                        fBarcodeAd.EmptyMode = EmptyModes.Fixed;
                                                    }
                                                    isEmptyConfirm = true;
                                                }
                                            }
                                            else if (fBarcodeAd.DataType == DataTypes.Macro)
                                            {
                                                if (fBarcodeAd.MacroEmptyMode == EmptyModes.Empty)
                                                {
                                                    deleteParts.Add(parts);
                                                    isEmptyConfirm = true;
                                                }
                                                else if (fBarcodeAd.MacroEmptyMode == EmptyModes.Confirm)
                                                {
                                                    bool del = ConfirmDelete("コードデータがありません。");
                                                    if (del)
                                                    {
                                                        deleteParts.Add(parts);
                                                    }
                                                    else
                                                    {
                                                        fBarcodeAd.MacroEmptyMode = EmptyModes.Fixed;
                                                    }
                                                    isEmptyConfirm = true;
                                                }
                                            }
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            // Each collected part is removed from the current layout's list. No handle rebuild
            // happens here.
            if (deleteParts.Count > 0)
            {
                foreach (PartsBase parts in deleteParts)
                {
                    PartsCollection partsList = this.PartsList;
                    partsList.Remove(parts);
                }
            }

            return isEmptyConfirm;
        }

        /// <summary>
        /// Appends the question asking whether to delete the part to the given reason. Returns true
        /// only for Yes.
        /// </summary>
        private bool ConfirmDelete(string msgText)
        {
            string msg = msgText;
            msg += "\nこの部品を削除しますか？";
            return (DialogResult.Yes == MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question));
        }

        /// <summary>
        /// The four z-order commands repaint through OnToolPartsChanged before raising
        /// EditStateChanged. Rotation, flip and alignment commands only raise EditStateChanged.
        /// </summary>
        public void DoLayoutZOrderFront()
        {
            if (this._tool is Editing)
            {
                this._toolEditing.ZOrderFront();
                this.OnToolPartsChanged(this);
                this.OnEditStateChanged();
            }
        }
        public void DoLayoutZOrderForward()
        {
            if (this._tool is Editing)
            {
                this._toolEditing.ZOrderForward();
                this.OnToolPartsChanged(this);
                this.OnEditStateChanged();
            }
        }
        public void DoLayoutZOrderBackward()
        {
            if (this._tool is Editing)
            {
                this._toolEditing.ZOrderBackward();
                this.OnToolPartsChanged(this);
                this.OnEditStateChanged();
            }
        }
        public void DoLayoutZOrderBack()
        {
            if (this._tool is Editing)
            {
                this._toolEditing.ZOrderBack();
                this.OnToolPartsChanged(this);
                this.OnEditStateChanged();
            }
        }

        /// <summary>
        /// Rotation and flip are delegated to the Editing tool, and only when it is active.
        /// </summary>
        public void DoLayoutRotateRight()
        {
            if (this._tool is Editing)
            {
                this._toolEditing.RotateRight();
                this.OnEditStateChanged();
            }
        }
        public void DoLayoutRotateLeft()
        {
            if (this._tool is Editing)
            {
                this._toolEditing.RotateLeft();
                this.OnEditStateChanged();
            }
        }
        public void DoLayoutRotateCancel()
        {
            if (this._tool is Editing)
            {
                this._toolEditing.RotateCancel();
                this.OnEditStateChanged();
            }
        }

        public void DoLayoutFlipX()
        {
            if (this._tool is Editing)
            {
                this._toolEditing.FlipX();
                this.OnEditStateChanged();
            }
        }
        public void DoLayoutFlipY()
        {
            if (this._tool is Editing)
            {
                this._toolEditing.FlipY();
                this.OnEditStateChanged();
            }
        }
        /// <summary>
        /// The Reverse variant is used when the paper's surfaces type equals 1 and the page is
        /// landscape. CenterY and CenterXY apply the same test.
        /// </summary>
        public void DoLayoutCenterX(RectD rect)
        {
            if (this._tool is Editing)
            {
                //横表示　判別
                if (this.Page.Paper.SurfacesType == 1 && this.Page.Landscape)
                {
                    this._toolEditing.CenterXReverse(rect);
                }
                else
                {
                    this._toolEditing.CenterX(rect);
                }
                this.OnEditStateChanged();
            }
        }
        public void DoLayoutCenterY(RectD rect)
        {
            if (this._tool is Editing)
            {
                //横表示　判別
                if (this.Page.Paper.SurfacesType == 1 && this.Page.Landscape)
                {
                    this._toolEditing.CenterYReverse(rect);
                }
                else
                {
                    this._toolEditing.CenterY(rect);
                }
                this.OnEditStateChanged();
            }
        }
        /// <summary>
        /// Internal counterpart that centres on both axes with the same landscape switch.
        /// </summary>
        internal void DoLayoutCenterXY(RectD rect)
        {
            if (this._tool is Editing)
            {
                //横表示　判別
                if (this.Page.Paper.SurfacesType == 1 && this.Page.Landscape)
                {
                    this._toolEditing.CenterXYReverse(rect);
                }
                else
                {
                    this._toolEditing.CenterXY(rect);
                }
                this.OnEditStateChanged();
            }
        }
        #region ツールバーなしで整列追加
        /// <summary>
        /// Alignment commands for the selected parts, each a no-op unless the Editing tool is
        /// active.
        /// </summary>
        public void DoLayoutMoveLeft()
        {
            if (this._tool is Editing)
            {
                this._toolEditing.MoveLeft();
                this.OnEditStateChanged();
            }
        }
        public void DoLayoutMoveCenter()
        {
            if (this._tool is Editing)
            {
                this._toolEditing.MoveCenter();
                this.OnEditStateChanged();
            }
        }
        public void DoLayoutMoveRight()
        {
            if (this._tool is Editing)
            {
                this._toolEditing.MoveRight();
                this.OnEditStateChanged();
            }
        }
        /// <summary>
        /// Spacing commands. Their Can* properties require at least three selected editable parts.
        /// </summary>
        public void DoLayoutMoveSpaceX()
        {
            if (this._tool is Editing)
            {
                this._toolEditing.MoveSpaceX();
                this.OnEditStateChanged();
            }
        }
        public void DoLayoutMoveTop()
        {
            if (this._tool is Editing)
            {
                this._toolEditing.MoveTop();
                this.OnEditStateChanged();
            }
        }
        public void DoLayoutMoveMiddle()
        {
            if (this._tool is Editing)
            {
                this._toolEditing.MoveMiddle();
                this.OnEditStateChanged();
            }
        }
        public void DoLayoutMoveBottom()
        {
            if (this._tool is Editing)
            {
                this._toolEditing.MoveBottom();
                this.OnEditStateChanged();
            }
        }
        public void DoLayoutMoveSpaceY()
        {
            if (this._tool is Editing)
            {
                this._toolEditing.MoveSpaceY();
                this.OnEditStateChanged();
            }
        }
        #endregion
        /// <summary>
        /// Grouping commands go to the Editing tool. Group IDs for new groups come from GetGroupID
        /// on the page.
        /// </summary>
        public void DoLayoutGroup()
        {
            if (this._tool is Editing)
            {
                this._toolEditing.Grouping();
                this.OnEditStateChanged();
            }
        }
        public void DoLayoutUngroup()
        {
            if (this._tool is Editing)
            {
                this._toolEditing.Ungrouping();
                this.OnEditStateChanged();
            }
        }
        public void DoLayoutRegroup()
        {
            if (this._tool is Editing)
            {
                this._toolEditing.ReGrouping();
                this.OnEditStateChanged();
            }
        }
        /// <summary>
        /// Lock and unlock are delegated as they are. Their Can* rules differ, see CanLayoutLock
        /// and CanLayoutUnlock.
        /// </summary>
        public void DoLayoutLock()
        {
            if (this._tool is Editing)
            {
                this._toolEditing.Lock();
                this.OnEditStateChanged();
            }
        }
        public void DoLayoutUnlock()
        {
            if (this._tool is Editing)
            {
                this._toolEditing.Unlock();
                this.OnEditStateChanged();
            }
        }

        /// <summary>
        /// True unless the sheet-editing tool is active, the background tool is active in sheet
        /// view, or IsAuthority is false.
        /// </summary>
        public bool CanImportParts
        {
            get
            {
                bool flag = true;
                if (this._tool is EditingSheet)
                {
                    flag = false;
                }
                if (this.IsSheet && (this._tool is ImportBackGround))
                {
                    flag = false;
                }
                if (IsAuthority == false) //表示状態
                {
                    flag = false;
                }
                return flag;
            }
        }
        /// <summary>
        /// The four z-order properties share one rule: at least two parts, a selection that is not
        /// every part, and no non-editable part selected. With 3 parts, selecting all 3 gives false
        /// and selecting 1 gives true.
        /// </summary>
        public bool CanLayoutZOrderFront
        {
            get
            {
                bool flag = false;
                if (this._tool is Editing && this._toolEditing.PartsCount >= 2 && this._toolEditing.IsSelectingParts && this._toolEditing.SelectingPartsCount < this._toolEditing.PartsCount)
                {
                    flag = !this._toolEditing.IsSelectUneditableParts;
                }
                return flag;
            }
        }
        public bool CanLayoutZOrderForward
        {
            get
            {
                bool flag = false;
                if (this._tool is Editing && this._toolEditing.PartsCount >= 2 && this._toolEditing.IsSelectingParts && this._toolEditing.SelectingPartsCount < this._toolEditing.PartsCount)
                {
                    flag = !this._toolEditing.IsSelectUneditableParts;
                }
                return flag;
            }
        }
        public bool CanLayoutZOrderBackward
        {
            get
            {
                bool flag = false;
                if (this._tool is Editing && this._toolEditing.PartsCount >= 2 && this._toolEditing.IsSelectingParts && this._toolEditing.SelectingPartsCount < this._toolEditing.PartsCount)
                {
                    flag = !this._toolEditing.IsSelectUneditableParts;
                }
                return flag;
            }
        }
        public bool CanLayoutZOrderBack
        {
            get
            {
                bool flag = false;
                if (this._tool is Editing && this._toolEditing.PartsCount >= 2 && this._toolEditing.IsSelectingParts && this._toolEditing.SelectingPartsCount < this._toolEditing.PartsCount)
                {
                    flag = !this._toolEditing.IsSelectUneditableParts;
                }
                return flag;
            }
        }

        /// <summary>
        /// Rotate and flip follow the same editable-selection rule as cut and copy.
        /// </summary>
        public bool CanLayoutRotateRight
        {
            get
            {
                bool result = false;
                if (this._tool is Editing && this._toolEditing.IsSelectEditableParts && !this._toolEditing.IsSelectUneditableParts)
                {
                    result = true;
                }
                return result;
            }
        }
        public bool CanLayoutRotateLeft
        {
            get
            {
                bool result = false;
                if (this._tool is Editing && this._toolEditing.IsSelectEditableParts && !this._toolEditing.IsSelectUneditableParts)
                {
                    result = true;
                }
                return result;
            }
        }
        /// <summary>
        /// Needs IsSelectRotatedParts instead of the editable test, still with no non-editable part
        /// selected.
        /// </summary>
        public bool CanLayoutRotateCancel
        {
            get
            {
                bool result = false;
                if (this._tool is Editing && this._toolEditing.IsSelectRotatedParts && !this._toolEditing.IsSelectUneditableParts)
                {
                    result = true;
                }
                return result;
            }
        }
        public bool CanLayoutFlipX
        {
            get
            {
                bool result = false;
                if (this._tool is Editing && this._toolEditing.IsSelectEditableParts && !this._toolEditing.IsSelectUneditableParts)
                {
                    result = true;
                }
                return result;
            }
        }

        public bool CanLayoutFlipY
        {
            get
            {
                bool result = false;
                if (this._tool is Editing && this._toolEditing.IsSelectEditableParts && !this._toolEditing.IsSelectUneditableParts)
                {
                    result = true;
                }
                return result;
            }
        }

        public bool CanLayoutCenterX
        {
            get
            {
                bool result = false;
                if (this._tool is Editing && this._toolEditing.IsSelectEditableParts && !this._toolEditing.IsSelectUneditableParts)
                {
                    result = true;
                }
                return result;
            }
        }

        public bool CanLayoutCenterY
        {
            get
            {
                bool result = false;
                if (this._tool is Editing && this._toolEditing.IsSelectEditableParts && !this._toolEditing.IsSelectUneditableParts)
                {
                    result = true;
                }
                return result;
            }
        }
        #region ツールバーなし
        /// <summary>
        /// Alignment requires at least two selected editable parts and no non-editable one.
        /// </summary>
        public bool CanLayoutMoveLeft
        {
            get
            {
                bool result = false;
                if (this._tool is Editing && this._toolEditing.SelectingEditablePartsCount >= 2 && !this._toolEditing.IsSelectUneditableParts)
                {
                    result = true;
                }
                return result;
            }
        }

        public bool CanLayoutMoveCenter
        {
            get
            {
                bool result = false;
                if (this._tool is Editing && this._toolEditing.SelectingEditablePartsCount >= 2 && !this._toolEditing.IsSelectUneditableParts)
                {
                    result = true;
                }
                return result;
            }
        }

        public bool CanLayoutMoveRight
        {
            get
            {
                bool result = false;
                if (this._tool is Editing && this._toolEditing.SelectingEditablePartsCount >= 2 && !this._toolEditing.IsSelectUneditableParts)
                {
                    result = true;
                }
                return result;
            }
        }

        /// <summary>
        /// Spacing requires at least three selected editable parts; the vertical version uses the
        /// same count.
        /// </summary>
        public bool CanLayoutMoveSpaceX
        {
            get
            {
                bool result = false;
                if (this._tool is Editing && this._toolEditing.SelectingEditablePartsCount >= 3 && !this._toolEditing.IsSelectUneditableParts)
                {
                    result = true;
                }
                return result;
            }
        }

        public bool CanLayoutMoveTop
        {
            get
            {
                bool result = false;
                if (this._tool is Editing && this._toolEditing.SelectingEditablePartsCount >= 2 && !this._toolEditing.IsSelectUneditableParts)
                {
                    result = true;
                }
                return result;
            }
        }

        public bool CanLayoutMoveMiddle
        {
            get
            {
                bool result = false;
                if (this._tool is Editing && this._toolEditing.SelectingEditablePartsCount >= 2 && !this._toolEditing.IsSelectUneditableParts)
                {
                    result = true;
                }
                return result;
            }
        }

        public bool CanLayoutMoveBottom
        {
            get
            {
                bool result = false;
                if (this._tool is Editing && this._toolEditing.SelectingEditablePartsCount >= 2 && !this._toolEditing.IsSelectUneditableParts)
                {
                    result = true;
                }
                return result;
            }
        }

        public bool CanLayoutMoveSpaceY
        {
            get
            {
                bool result = false;
                if (this._tool is Editing && this._toolEditing.SelectingEditablePartsCount >= 3 && !this._toolEditing.IsSelectUneditableParts)
                {
                    result = true;
                }
                return result;
            }
        }
        #endregion
        /// <summary>
        /// Grouping requires at least two selected parts on top of the editable-selection rule.
        /// </summary>
        public bool CanLayoutGroup
        {
            get
            {
                bool result = false;
                if (this._tool is Editing && this._toolEditing.IsSelectEditableParts && !this._toolEditing.IsSelectUneditableParts && this._toolEditing.SelectingPartsCount >= 2)
                {
                    result = true;
                }
                return result;
            }
        }

        /// <summary>
        /// Ungrouping additionally requires a group among the selected parts.
        /// </summary>
        public bool CanLayoutUngroup
        {
            get
            {
                bool result = false;
                if (this._tool is Editing && this._toolEditing.IsSelectEditableParts && !this._toolEditing.IsSelectUneditableParts && this._toolEditing.IsSelectGroupParts)
                {
                    result = true;
                }
                return result;
            }
        }
        /// <summary>再グループ化</summary>
        public bool CanLayoutRegroup
        {
            // Regrouping needs a non-zero ReGroupID on the Editing tool, plus the
            // editable-selection rule.
            get
            {
                bool result = false;
                if (this._tool is Editing && this._toolEditing.ReGroupID > 0u && this._toolEditing.IsSelectEditableParts && !this._toolEditing.IsSelectUneditableParts)
                {
                    result = true;
                }
                return result;
            }
        }

        /// <summary>
        /// Locking only needs some editable part selected, so it is allowed even when non-editable
        /// parts are selected too.
        /// </summary>
        public bool CanLayoutLock
        {
            get
            {
                bool result = false;
                if (this._tool is Editing && this._toolEditing.IsSelectEditableParts)
                {
                    result = true;
                }
                return result;
            }
        }
        /// <summary>
        /// Unlocking is enabled as soon as any selected part is non-editable.
        /// </summary>
        public bool CanLayoutUnlock
        {
            get
            {
                bool result = false;
                if (this._tool is Editing && this._toolEditing.IsSelectUneditableParts)
                {
                    result = true;
                }
                return result;
            }
        }

        /// <summary>
        /// SetPastePoint and GetPastePoint pass straight through to the host.
        /// </summary>
        public void SetPastePoint(PointD point, bool isPastePoint)
        {
            this._viewHost.SetPastePoint(point, isPastePoint);
        }
        public bool GetPastePoint(ref PointD point)
        {
            return this._viewHost.GetPastePoint(ref point);
        }
        /// <summary>
        /// outSide scroll
        /// </summary>
        public void TrackMouseMove(PointF point)
        {
            // Takes a point in output units during a drag. Outside the visible area, ScrollView is
            // called once for the horizontal edge crossed and once for the vertical one, and the
            // auto-scroll timer starts. Back inside, the timer stops.
            Control control = this.ViewControl;
            RectangleF clientRect = this.TransformRectangleToOutputUnit(control, control.ClientRectangle);

            if (!clientRect.Contains(point))
            {
                // With ViewFrameOnly on, the moving-parts frame is redrawn before scrolling
                // whenever the view reports a non-zero scroll size for a crossed edge.
                PageView pageView = control as PageView;

                //外枠変形方式のときは、四辺ドラッグ時に表示を四角表示に変更
                if (UserSettings.Current.ViewFrameOnly)
                {
                    Size scrollSize = Size.Empty;
                    if (point.X <= clientRect.Left)
                    {
                        Size _size = pageView.GetScrollSize(Keys.Left, false);
                        scrollSize.Width = _size.Width;
                    }
                    else if (point.X >= clientRect.Right)
                    {
                        Size _size = pageView.GetScrollSize(Keys.Right, false);
                        scrollSize.Width = _size.Width;
                    }
                    if (point.Y <= clientRect.Top)
                    {
                        Size _size = pageView.GetScrollSize(Keys.Up, false);
                        scrollSize.Height = _size.Height;
                    }
                    else if (point.Y >= clientRect.Bottom)
                    {
                        Size _size = pageView.GetScrollSize(Keys.Down, false);
                        scrollSize.Height = _size.Height;
                    }
                    if (scrollSize.Width != 0 || scrollSize.Height != 0)
                    {
                        this._toolEditing.DrawMovingPartsFrame();
                    }
                }

                if (point.X <= clientRect.Left)
                {
                    pageView.ScrollView(Keys.Left, false);
                }
                else if (point.X >= clientRect.Right)
                {
                    pageView.ScrollView(Keys.Right, false);
                }
                if (point.Y <= clientRect.Top)
                {
                    pageView.ScrollView(Keys.Up, false);
                }
                else if (point.Y >= clientRect.Bottom)
                {
                    pageView.ScrollView(Keys.Down, false);
                }

                AutoScroll(true);
            }
            else
            {
                AutoScroll(false);
            }
        }
        /// <summary>
        /// Starts or stops the PageView's scroll timer. The view control must be a PageView.
        /// </summary>
        private void AutoScroll(bool start)
        {
            PageView pageView = this.ViewControl as PageView;
            pageView.SetScrollTimer(start);
        }
        /// <summary>
        /// Forwards a mouse move to the active tool without the authority check of
        /// ViewControl_MouseMove. The sender still has to be the current view control, or the
        /// conversion throws.
        /// </summary>
        public void MousePotionChanged(object sender, MouseEventArgs e)
        {
            PointF point = this.TransformPointToOutputUnit(sender, e.Location);

            this._tool.MouseMove(sender, new MousePointFEventArgs(e.Button, e.Clicks, point.X, point.Y, e.Delta));
        }

        /// <summary>
        /// テーブルの時だけ使うつもり。マウスイベントが受け取り出来ないからviewhostになって初回テーブルロード時でも処理出来るように
        /// </summary>
        public void DoDoubleClickInParts()
        {
            // Delegates the double-click handling to the PageView.
            PageView pageView = this.ViewControl as PageView;
            pageView.DoDoubleClickInParts();
        }

        /// <summary>
        /// 選択ツールのレイアウト面を変更
        /// </summary>
        /// <param name="pos">クリック位置（出力先単位）</param>
        /// <param name="toLabelView">レイアウト面を切り替えた後で、ラベル表示に切り替えるか。</param>
        public void ChangeLabelSelection(PointF pos, bool toLabelView)
        {
            // ラベル表示ではレイアウト面の切り替えを行わない
            if (!IsSheet)
            {
                return;
            }

            // シート
            if (Page.Paper.SurfacesType != SurfacesType.Ordinary)
            {
                // 印刷選択位置取得
                int labelCountByPage = this.Page.Paper.GetLabelCount(false);
                // Applies only in sheet view and to non-Ordinary papers. The current position is
                // split into a sheet index and a label index within that sheet; with 10 labels per
                // sheet, position 23 gives sheet 2 and label 3.
                int pageOffset = this.SelectionLabelPos / labelCountByPage;
                int nextPosition = this.SelectionLabelPos % labelCountByPage;

                // クローン
                Paper cloneSheet = Page.Paper.Clone();
                // Landscape pages are hit-tested against a portrait clone, turned according to
                // LandscapeCCW, so the real paper is untouched. The clone is disposed after the
                // scan.
                if (Page.Landscape)
                {
                    cloneSheet.ChangePortrait(UserSettings.Current.LandscapeCCW);
                }

                // クリックしているレイアウト面を取得
                PointD clickPos = EvvoDex.Core.Common.Drawing.ToSpecifiedUnit(cloneSheet.Unit, new PointD(pos.X, pos.Y));
                // Labels are numbered in LabelList order across every location of each label area,
                // and the first rectangle that contains the click gives the index.
                int no = 0;
                int layoutAreaIndex = -1;
                foreach (SheetLabel sheetArea in cloneSheet.LabelList)
                {
                    foreach (PointD layoutPos in sheetArea.Locations)
                    {
                        RectD layoutRect = new RectD(layoutPos, sheetArea.Size);
                        if (layoutRect.Contains(clickPos))
                        {
                            layoutAreaIndex = no;
                            break;
                        }
                        no++;
                    }
                    if (layoutAreaIndex >= 0)
                        break;
                }
                cloneSheet.Dispose();

                // 選択しているレイアウト面が無い場合、ページは変えない
                if (layoutAreaIndex >= 0)
                {
                    // A hit on a different label selects it within the same sheet and raises
                    // SelectedLabelChanged; clicking label 7 from position 23 selects 2*10+7 = 27.
                    // With toLabelView, any hit switches to label view, even on the label already
                    // selected.
                    if (layoutAreaIndex != nextPosition)
                    {
                        this.SelectionLabelPos = pageOffset * labelCountByPage + layoutAreaIndex;
                        OnSelectedLabelChanged(EventArgs.Empty);
                    }

                    if (toLabelView)
                        IsSheet = false;
                }
            }
        }

        /// <summary>
        /// 選択ツールのレイアウト面を変更
        /// </summary>
        /// <param name="toNext">現在の面から次の面へ切り替える場合TRUE</param>
        public void ChangeLabelSelection(bool toNext)
        {
            // ラベル表示ではレイアウト面の切り替えを行わない
            if (!IsSheet)
            {
                return;
            }

            // シート
            if (Page.Paper.SurfacesType != SurfacesType.Ordinary)
            {
                // Steps to the neighbouring label within the same sheet and wraps at its ends.
                // With 10 per sheet, going back from 20 gives 29 and going forward from 29 gives
                // 20. With one label per sheet the index wraps to itself, so nothing changes and
                // no event is raised.
                int labelCountByPage = this.Page.Paper.GetLabelCount(false);
                int pageOffset = this.SelectionLabelPos / labelCountByPage;
                int nextPosition = this.SelectionLabelPos % labelCountByPage;
                nextPosition += toNext ? 1 : -1;
                if (nextPosition < 0)
                {
                    nextPosition = labelCountByPage - 1;
                }
                else if (nextPosition >= labelCountByPage)
                {
                    nextPosition = 0;
                }
                if (nextPosition != this.SelectionLabelPos % labelCountByPage)
                {
                    this.SelectionLabelPos = pageOffset * labelCountByPage + nextPosition;
                    OnSelectedLabelChanged(EventArgs.Empty);
                }
            }
        }
        /// <summary>ツールバーの選択レイアウト面が変更したことを通知</summary>
        public event EventHandler SelectedLabelChanged;

        /// <summary>
        /// Raised only by the two ChangeLabelSelection overloads, after SelectionLabelPos has
        /// changed.
        /// </summary>
        protected void OnSelectedLabelChanged(System.EventArgs e)
        {
            if (SelectedLabelChanged != null)
            {
                SelectedLabelChanged(this, e);
            }
        }
        /// <summary>メニューの用紙設定が変更したことを通知</summary>
        public event EventHandler PaperChanged;

        /// <summary>
        /// Raised by Page_PaperChanged after label 0 has been reselected.
        /// </summary>
        protected void OnPaperChanged(System.EventArgs e)
        {
            if (PaperChanged != null)
            {
                PaperChanged(this, e);
            }
        }
        /// <summary>メニューの表示形式一覧が変更したことを通知</summary>
        public event EventHandler ViewModeChanged;

        /// <summary>
        /// Raised by the IsSheet setter after the tool switch and layout resize.
        /// </summary>
        protected void OnViewModeChanged()
        {
            if (ViewModeChanged != null)
            {
                ViewModeChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Sets a guide's output position from a typed value. The bar's current client location is
        /// converted through the host, and only the coordinate across the bar is replaced: Y for
        /// horizontal bars, X for vertical ones.
        /// </summary>
        internal void MoveGuide(float value, GuideBar guide) {
            PointF point = ViewHost.GetPF(guide.ClientLocation);
            if (guide.Orientation == Orientation.Horizontal)
            {
                guide.Location = new PointF(point.X, value);
            }
            else if (guide.Orientation == Orientation.Vertical)
            {
                guide.Location = new PointF(value, point.Y);
            }
        }
        /// <summary>
        /// Adds a bar at client origin (0,0) for each requested orientation through AddGuideBar
        /// with the active tool, so the bars pass its check. The document is marked modified and
        /// the view repaints.
        /// </summary>
        public void GuideAdd(bool horz, bool vert)
        {
            Size sSize = ViewControl.ClientRectangle.Size;
            Point loc = new Point(0, 0);
            if (horz)
            {
                GuideBar hGuide = new GuideBar(Orientation.Horizontal);
                hGuide.ClientLocation = loc;
                this.AddGuideBar(this._tool, hGuide);
            }
            if (vert)
            {
                GuideBar vGuide = new GuideBar(Orientation.Vertical);
                vGuide.ClientLocation = loc;
                this.AddGuideBar(this._tool, vGuide);
            }
            this.isModified = true;
            ViewControl.Refresh();
        }
        /// <summary>
        /// Marks the document modified only when modifiOn is true and bars existed. The repaint is
        /// skipped when there is no view control.
        /// </summary>
        public void GuideClear(bool modifiOn)
        {
            if (modifiOn && this._guideBars.Count > 0)
            {
                this.isModified = true;
            }
            this._guideBars.Clear();
            if (this.ViewControl != null)
                this.ViewControl.Refresh();
        }
        /// <summary>
        /// Sets the handles' focus flag and rebuilds them, which also repaints the view.
        /// </summary>
        internal void HandleFocusRender(bool focus) {
            _handles.Focus = focus;
            UpdateHandles();
        }
	}
}
