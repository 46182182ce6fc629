/*
 * Hosts an editable page view with a corner, horizontal and vertical ruler, and keeps bounded undo
 * and redo stacks of cloned pages. The control is laid out in three nested split containers. The
 * page view's mouse, drag, double-click and zoom events are converted or forwarded to this
 * control's own events. On the way, the rulers' scale, origin and mouse marker are kept in step
 * with the view. Callers set Page (and CurLayout for SetLayoutSize) before using layout or undo
 * methods. They call MakeUndo before an edit, and DoEditUndo or DoEditRedo to get a stored
 * snapshot back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Group;
using EvvoDex.Template.Parts;
using EvvoDex.Template.Tools;
using EvvoDex.Template.Documents;
using EvvoDex.Library.Database;
using EvvoDex.Library.Controls;
using EvvoDex.Template.Properties;

namespace EvvoDex.Template
{
	/// <summary>
	/// ページビュー管理ユーザコントロールクラスです。
	/// </summary>
	public class ViewHost : UserControl
	{
		#region SetROP2
		/// <summary>
		/// Declares the GDI calls used by DrawReversibleFrame: SetROP2 sets the drawing mode on the
		/// view's device context, then MoveToEx and LineTo draw each edge.
		/// </summary>
		[DllImport("gdi32.dll")] 
		private static extern int SetROP2( IntPtr hdc, int fnDrawMode );

		[DllImport("gdi32.dll")] 
		private static extern bool MoveToEx( IntPtr hdc, int X, int Y, IntPtr lprect ); 
		
		[DllImport("gdi32.dll")] 
		private static extern bool LineTo( IntPtr hdc, int X, int Y );
		#endregion

		#region Undo処理に使用

		/// <summary>
		/// Backs IsModified; inside this class it is only set to true, when a guide bar drag starts
		/// from a ruler.
		/// </summary>
		bool isModified;

		/// <summary>
		///	変更フラグ
		/// </summary>
		public bool IsModified
		{
			get{ return this.isModified; }
			set{ this.isModified = value; }
		}

		/// <summary>
		/// Undo snapshots, oldest at index 0 and newest at the end; each entry is a page clone
		/// owned and disposed by this class until it is popped.
		/// </summary>
		Documents.PageCollection _undoList = new Documents.PageCollection();
		Documents.PageCollection _redoList = new Documents.PageCollection();
		/// <summary>
		/// Read once when the instance is created. With a maximum of 3 and three entries stored, a
		/// fourth MakeUndo grows the list to 4, and the loop disposes and removes index 0, leaving
		/// 3.
		/// </summary>
		int _maxUndoCount = UserSettings.UndoTimesMaximum;

		#endregion

		private PageView _pageView;
		private RulerControl _tempRuler;
		private RulerControl _horzRuler;
		private RulerControl _vertRuler;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ViewHost( System.Windows.Forms.ContextMenuStrip contextMenuStrip )
		{
			// Must run first, because the split containers and contextMenuStrip1 used below are
			// created there.
			this.InitializeComponent();
			this.TabStop = false;

			// Pageビューを生成する。
			this._pageView = new PageView();
			this._pageView.Dock = DockStyle.Fill;
			this._pageView.AllowDrop = true;
			// The page view gets the caller's menu, while the rulers below get the control's own
			// contextMenuStrip1.
			this._pageView.ContextMenuStrip = contextMenuStrip;

			// ズーム制限値入力
			this._pageView.MinimumZoomRatio = Settings.Default.ZoomRatio_Minimum;
			this._pageView.MaximumZoomRatio = Settings.Default.ZoomRatio_Maximum;
			this._pageView.DeltaZoomRatio = Settings.Default.ZoomRatio_Delta;

			// ルーラビューを生成する。
			this._tempRuler = new RulerControl( RulerType.Temp );
			this._tempRuler.Dock = DockStyle.Fill;
			this._horzRuler = new RulerControl( RulerType.Horizontal ); 
			this._horzRuler.Dock = DockStyle.Fill;
			this._vertRuler = new RulerControl( RulerType.Vertical ); 
			this._vertRuler.Dock = DockStyle.Fill;

			this._tempRuler.ContextMenuStrip = this.contextMenuStrip1;
			this._horzRuler.ContextMenuStrip = this.contextMenuStrip1;
			this._vertRuler.ContextMenuStrip = this.contextMenuStrip1;

			// ルーラーの状態(ON/OFF)
			this.RulerVisible = UserSettings.Current.RulerVisible;

			// スプリットコンテナにビューを登録する。
			this.splitContainer2.Panel1.Controls.Add( this._tempRuler );
			// splitContainer1 splits left and right, and the other two split top and bottom. The
			// corner ruler sits over the vertical ruler on the left, and the horizontal ruler sits
			// over the page view on the right.
			this.splitContainer2.Panel2.Controls.Add( this._vertRuler );
			this.splitContainer3.Panel1.Controls.Add( this._horzRuler );
			this.splitContainer3.Panel2.Controls.Add( this._pageView );

			// イベントをフックする。
			this._pageView.MatrixChanged       += new EventHandler( this._pageView_MatrixChanged );
			this._pageView.MouseMove           += new MouseEventHandler( this._pageView_MouseMove );
			this._pageView.DragOver            += new DragEventHandler( this._pageView_MouseDragOver ); 
			this._pageView.DragEnter           += new DragEventHandler( this._pageView_DragEnter );
			this._pageView.DragDrop            += new DragEventHandler( this._pageView_DragDrop );
			this._pageView.MousePositionChanged+= new MouseEventHandler( this._pageView_MousePositionChanged );
			this._pageView.DoubleClickInParts  += new EventHandler( this._pageView_DoubleClickInParts );
			this._pageView.ShowUpdate          += new EventHandler( this._pageView_ShowUpdate );
			// Only the horizontal and vertical rulers start guide drags; the corner ruler has no
			// MouseMove handler.
			this._horzRuler.MouseMove          += new MouseEventHandler( RulerControl_MouseMove );
			this._vertRuler.MouseMove          += new MouseEventHandler( RulerControl_MouseMove );
		}

		#region Undo Redo
		/// <summary>
		/// Undo実行の原本を保存
		/// </summary>
		public void MakeUndo()
		{
			// With no page there is nothing to snapshot, so the call does nothing.
			if( this.Page == null ) return;

			try
			{
				// Image fields, including those inside nested groups, are marked IsUndo only while
				// the clone is taken and are unmarked straight afterwards.
				this.SetUndoProperty( this.Page, true );
				this._undoList.Add( this.Page.Clone() );
				this.SetUndoProperty( this.Page, false );
			}
			catch
			{
				// If flagging or cloning throws, no entry is added, no trimming happens, and the
				// caller is not told.
				return;
			}
			while( this._undoList.Count > this._maxUndoCount )
			{
				Documents.Page page = this._undoList[0]; 
				page.Dispose();
				this._undoList.RemoveAt( 0 );
			}
		}

		/// <summary>
		/// 最後にMakeUndo(Undo元)したオブジェクトをキャンセルする
		/// </summary>
		public void CancelUndo()
		{
			// An empty stack makes this a no-op; otherwise the newest snapshot is disposed and
			// dropped without being restored.
			int last = this._undoList.LastIndex;
			if( last >= 0 )
			{
				Documents.Page page = this._undoList[last]; 
				page.Dispose();
				this._undoList.RemoveAt( last );
			}
		}

		/// <summary>
		/// Redo実行の原本を保存
		/// </summary>
		public void MakeRedo()
		{
			// There is no null check here. If Page is null, the flagging step throws inside the
			// try, and nothing is stored.
			try
			{
				this.SetUndoProperty( this.Page, true );
				this._redoList.Add( this.Page.Clone() );
				this.SetUndoProperty( this.Page, false );
			}
			catch
			{
				return;
			}
			while( this._redoList.Count > this._maxUndoCount )
			{
				Documents.Page page = this._redoList[0]; 
				page.Dispose();
				this._redoList.RemoveAt( 0 );
			}
		}

		/// <summary>
		/// Undo と Redo　の原本を削除
		/// </summary>
		public void ResetUndoRedo()
		{
			System.GC.Collect();
			// Every stored snapshot in both stacks is disposed and cleared, so CanUndo and CanRedo
			// both return false afterwards.
			this.ResetUndo();
			this.ResetRedo();
		}

		/// <summary>
		/// Undo　の原本を削除
		/// </summary>
		public void ResetUndo()
		{
			foreach( Documents.Page page in this._undoList )
			{
				page.Dispose();
			}
			this._undoList.Clear();
		}	
	
		/// <summary>
		/// Redo　の原本を削除
		/// </summary>
		public void ResetRedo()
		{
			foreach( Documents.Page page in this._redoList )
			{
				page.Dispose();
			}
			this._redoList.Clear();
		}	

		/// <summary>
		/// Undoを実行する。
		/// </summary>
		public Documents.Page DoEditUndo()
		{
			// The current page is saved to redo even when the undo stack is empty, and in that
			// case null is returned. With undo [A,B] and current page C, redo gains a clone of C,
			// B is returned, and undo becomes [A].
			this.MakeRedo(); //現在のページをredoに保存する。

			//undoされたページを取得する。
			Documents.Page workPage = null;
			if( this._undoList.Count > 0 )
			{
				int idx = this._undoList.LastIndex;
				workPage = this._undoList[ idx ];
				// The popped page is removed without being disposed, so it now belongs to the
				// caller.
				this._undoList.RemoveAt( idx );
			}
			return workPage;
		}

		/// <summary>
		/// Redoを実行する。
		/// </summary>
		public Documents.Page DoEditRedo()
		{
			// This mirrors DoEditUndo. Saving through MakeUndo also trims the undo stack to its
			// maximum.
			this.MakeUndo(); //現在のページをundoに保存する。

			//redoされたページを取得する。
			Documents.Page workPage = null;
			if( this._redoList.Count > 0 )
			{
				int idx = this._redoList.LastIndex;
				workPage = this._redoList[ idx ];
				this._redoList.RemoveAt( idx );
			}
			return workPage;
		}

		/// <summary>
		/// Undoが実行できるかを返す。
		/// </summary>
		public bool CanUndo
		{
			get{ return this._undoList.Count > 0; }
		}

		/// <summary>
		/// Redoが実行できるかを返す。
		/// </summary>
		public bool CanRedo
		{
			get{ return this._redoList.Count > 0; }						
		}

		/// <summary>
		/// Walks each layout's top-level parts. An image-type DataFrame gets the flag directly, and
		/// a group is handed to GroupUndoProperty.
		/// </summary>
		private void SetUndoProperty( Documents.Page page, bool isUndo )
		{
			foreach( Documents.Layout layout in page.LayoutList )
            {
				foreach( PartsBase parts in layout.PartsList )
                {
					DataFrame frame = parts as DataFrame;
					if( frame != null )
					{
						if( frame.FrameType == FrameTypes.Image )
						{
							// Relies on every image-type frame holding a FieldImage as its
							// internal parts.
							FieldImage fieldParts = frame.InternalParts as FieldImage;
							fieldParts.IsUndo = isUndo;
						}
					}
					else if( parts is GroupBase )
					{
						this.GroupUndoProperty( parts, isUndo );
					}
                }
            }
		}
		/// <summary>
		/// Recurses through nested groups to any depth and flags image frames at every level.
		/// </summary>
		private void GroupUndoProperty( PartsBase parts, bool isUndo )
		{
			GroupBase group = parts as GroupBase;
			foreach( PartsBase childParts in group.PartsList )
			{
				if( childParts is GroupBase )
				{
					this.GroupUndoProperty( childParts, isUndo );
				}
				else if( childParts is DataFrame )
				{
					DataFrame frame = childParts as DataFrame;
					if( frame != null && frame.FrameType == FrameTypes.Image )
					{
						FieldImage fieldParts = frame.InternalParts as FieldImage;
						fieldParts.IsUndo = isUndo;
					}
				}
			}

		}
		#endregion

		#region Page management
		private Documents.Page _page;

		/// <summary>
		/// 編集対象となるPageオブジェクトを取得/設定する
		/// </summary>
		public EvvoDex.Template.Documents.Page Page
		{
			get{ return this._page; }
			set{ this._page = value; }
		}

		private Documents.PageCollection _pages;
		/// <summary>
		/// 編集対象となるPageCollectionオブジェクトを取得/設定する
		/// </summary>
		public Documents.PageCollection Pages
		{
			get{ return this._pages; }
			set{ this._pages = value; }
		}

		private Documents.Layout _layout;
		/// <summary>
		/// 表示対象となるLayoutオブジェクト取得/設定する
		/// </summary>
		public Documents.Layout CurLayout
		{
			get{ return this._layout; }
			set
			{
				if( value != this._layout )
				{
					this._layout = value;
				}
			}
		}

		/// <summary>
		/// Pageのサイズに基づき、PageViewの寸法をセットアップする
		/// </summary>
		/// <param name="isSheet">
		/// true:用紙　false:有効枠
		/// </param>
		public void SetLayoutSize(bool isSheet)
		{
			// The label size is always computed first, and is then replaced by the paper size when
			// isSheet is true. Both cases use the page's paper unit and need a non-null page.
			UnitType unit = this._page.PaperUnit;
			SizeD size = this._page.GetLabelSize( this.CurLayout, null );
			if(isSheet)
			{
				size = this._page.PaperSize;
			}
			this._pageView.SetPageSize( unit, size );
		}
		#endregion

		#region getter
		/// <summary>
		/// ビューコントロールインスタンスを取得する
		/// </summary>
		public Control ViewControl
		{
			get{ return this._pageView; }
		}

		/// <summary>
		/// 現在のOriginをOriginType型で取得する
		/// </summary>
		public OriginType OriginType
		{
			get{ return this._pageView.OriginType; }
		}

		/// <summary>
		/// Deskの座標を取得する
		/// </summary>
		public RectD DeskBounds
		{
			get{ return this._pageView.DeskBounds; }
		}
		#endregion

		#region PageView events
		private void _pageView_MatrixChanged(object sender, System.EventArgs e)
		{
			this.OnZoomRatioChanged();
		}
		private void _pageView_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Converts the client pixel location into output units before passing it on, so the
			// rulers and subscribers see document coordinates.
			OnMouseLocationChanged(
				new MouseLocationChangedEventArgs( this._pageView.TransformPointToOutputUnit( e.Location ) ) );
		}
		private void _pageView_MouseDragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{ 
			Control ctrl = sender as Control; 
			// Drag coordinates arrive in screen space, so they are first mapped to the sender's
			// client area and then transformed.
			Point location = ctrl.PointToClient( new Point(e.X, e.Y) );
			OnMouseLocationChanged( 
				new MouseLocationChangedEventArgs( this._pageView.TransformPointToOutputUnit( location ) ) );
		}
		private void _pageView_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if( this.ViewDragEnter != null )
			{
				this.ViewDragEnter( sender, e );
			}
		}
		private void _pageView_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if( this.ViewDragDrop != null )
			{
				this.ViewDragDrop( sender, e );
			}
		}
		private void _pageView_MousePositionChanged(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The ruler marker and MouseLocationChanged update only happen when something is
			// subscribed to MousePositionChanged.
			if( this.MousePositionChanged != null )
			{
				this.MousePositionChanged( sender, e );
				this._pageView_MouseMove( sender, e );
			}
		}
		private void _pageView_DoubleClickInParts(object sender, System.EventArgs e)
		{
			if( this.DoubleClickInParts != null )
			{
				this.DoubleClickInParts( sender, e );
			}
		}
		#endregion

		#region Zoom management
		/// <summary>
		/// Zoomの種類を取得/設定します
		/// </summary>
		public ZoomType ZoomType
		{
			get{ return this._pageView.ZoomType; }
			set{ this._pageView.ZoomType = value; }
		}

		/// <summary>
		/// Zoomの倍率を取得/設定します
		/// </summary>
		public double ZoomRatio
		{
			get{ return this._pageView.ZoomRatio; }
			set{ this._pageView.ZoomRatio = value; }
		}

		/// <summary>
		/// Zoomの倍率を整数単位で大きくする(v4)
		/// </summary>
		/// <param name="level">
		/// 値´上げるZoomレベルを指定(1-10)
		/// </param>
		public void IncrementZoomRatio( int level )
		{
			this._pageView.IncrementZoomRatioThis( level );
		}

		/// <summary>
		/// Zoomの倍率を整数単位で小さくする(v4)
		/// </summary>
		/// <param name="level">
		/// 値´下げるZoomレベルを指定(1-10)
		/// </param>
		public void DecrementZoomRatio( int level )
		{
			this._pageView.DecrementZoomRatioThis( level );
		}

		/// <summary>
		/// Repeats the ruler sync done on matrix changes, then raises ZoomShowUpdate.
		/// </summary>
		private void _pageView_ShowUpdate(object sender, System.EventArgs e)
		{
			if( this.RulerVisible )
			{
				// The display bounds' width and height become the ruler scales, and their X and Y
				// become the ruler origins. Hidden rulers are skipped, so they show stale values
				// until the next update after they are made visible.
				RectangleF rect = this._pageView.DisplayBounds;
				this._horzRuler.RulerScale    = rect.Width;
				this._horzRuler.RulerPosition = rect.X;

				this._vertRuler.RulerScale    = rect.Height;
				this._vertRuler.RulerPosition = rect.Y;
			}
			this.OnZoomShowUpdate();
		}

		/// <summary>
		/// ZoomRatioが変化後の数値が更新されたタイミングで発生します 
		/// </summary>
		public event EventHandler ZoomShowUpdate;

		/// <summary>
		/// ZoomShowUpdateイベントの発生のきっかけとなる、方方向へのデリゲートメソッドです
		/// </summary>
		protected void OnZoomShowUpdate()
		{
			if( this.ZoomShowUpdate != null )
			{
				this.ZoomShowUpdate( this, System.EventArgs.Empty );
			}
		}
		#endregion

		#region Ruler management
		/// <summary>
		/// ルーラーの表示/非表示の状態を設定する
		/// </summary>
		public bool RulerVisible
		{
			get
			{ 
				// Only the corner ruler is read; the setter keeps all three rulers at the same
				// visibility.
				return this._tempRuler.Visible; 
			}
			set
			{
				this._tempRuler.Visible = value;
				this._horzRuler.Visible = value;
				this._vertRuler.Visible = value; 

				// The corner ruler's size sets the left column's width and the height of the top
				// row on both sides, so the corner matches both rulers.
				Size size = this._tempRuler.CurrentSize;
				this.splitContainer1.SplitterDistance = size.Width; 
				this.splitContainer2.SplitterDistance = size.Height;
				this.splitContainer3.SplitterDistance = size.Height;
			}
		}

		/// <summary>
		/// ルーラ上でマウスドラッグした時に発生するイベント
		/// </summary>
		private void RulerControl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only a left-button move starts a drag. A horizontal ruler yields a horizontal guide
			// bar, and a vertical ruler yields a vertical one.
			if( e.Button == MouseButtons.Left )  
			{
				GuideBar guideBar = null;
				if( sender == this._horzRuler ) guideBar = new GuideBar( Orientation.Horizontal );
				if( sender == this._vertRuler ) guideBar = new GuideBar( Orientation.Vertical   );
				if( guideBar != null )
				{
					// DoDragDrop does not return until the drag ends, so the page is marked
					// modified after every guide drag, whether or not it was dropped.
					this._pageView.DoDragDrop( guideBar, DragDropEffects.Move ); 
					this.isModified = true;
				}
			}
		}
		#endregion

		#region Event propagation

		/// <summary>
		/// Zoomの倍率が変更されたタイミングで発生する 
		/// </summary>
		public event EventHandler ZoomRatioChanged;

		/// <summary>
		/// ZoomRatioChangedイベント発生のきっかけとなる方向へのデリゲートメソッドです
		/// </summary>
		protected void OnZoomRatioChanged()
		{
			// Keeps the rulers aligned with the view before subscribers learn of the zoom change.
			if( this.RulerVisible )
			{
				RectangleF rect = this._pageView.DisplayBounds;
				this._horzRuler.RulerScale    = rect.Width;
				this._horzRuler.RulerPosition = rect.X;

				this._vertRuler.RulerScale    = rect.Height;
				this._vertRuler.RulerPosition = rect.Y;
			}
			if( this.ZoomRatioChanged != null )
			{
				this.ZoomRatioChanged( this, System.EventArgs.Empty );
			}
		}
 
		#region MouseCodinateChangedイベント(マウス座標の変更で発生する)
		/// <summary>
		/// マウス座標の変更で発生し、変更後のマウス座標を引数に持ちます
		/// </summary>
		public event MouseLocationChangedEventHandler MouseLocationChanged;

		/// <summary>
		/// MouseLocationChangedイベント発生のきっかけとなる方向へのデリゲートメソッドです
		/// </summary>
		/// <param name="e">変更後のマウス座標</param>
		protected void OnMouseLocationChanged( MouseLocationChangedEventArgs e )
		{
			// The ruler markers take the output-unit coordinates, X on the horizontal ruler and Y
			// on the vertical one.
			if( this.RulerVisible )
			{
				this._horzRuler.MousePos = e.X;
				this._vertRuler.MousePos = e.Y;
			}
			if( this.MouseLocationChanged != null )
			{
				this.MouseLocationChanged( this, e );
			}
		}
		#endregion


		#region ViewDragEnterイベント(ビュー上でドラッグイベントが発生すると発生する)
		/// <summary>
		/// ビュー上でドラッグイベントが発生すると発生し、イベント引数にドラッグ情報を持っています
		/// </summary>
		public event System.Windows.Forms.DragEventHandler ViewDragEnter;
		#endregion

		#region ViewDragDropイベント(ビュー上でドロップイベントが発生すると発生する)
		/// <summary>
		/// ビュー上でドロップイベントが発生すると発生し、イベント引数にドロップ情報を持っています
		/// </summary>
		public event System.Windows.Forms.DragEventHandler ViewDragDrop;
		#endregion

		#region MousePositionChangedイベント(マウスの位置の変更で発生する)
		/// <summary>
		/// マウスの位置の変更で発生し、変更後のマウスの位置を引数に持ちます
		/// </summary>
		public event System.Windows.Forms.MouseEventHandler MousePositionChanged;
		#endregion

		#region DoubleClickInPartsイベント(Partsをダブルクリック時に発生する)
		/// <summary>
		/// Partsをダブルクリック時に発生します
		/// </summary>
		public event System.EventHandler DoubleClickInParts;
		#endregion
		#endregion
		
		#region public methods
		/// <summary>
		/// ペーストポイントを解除する
		/// </summary>
		public void DeletePastePoint()
		{
			// Clears only the flag; the stored point stays in the page view.
			this._pageView.IsPastePoint = false;
		}

		/// <summary>
		/// ペーストポイントを指定する
		/// </summary>
		/// <param name="point">指定する位置情報</param>
		public void SetPastePoint( PointD point, bool isPastePoint )
		{
			// The flag and the point are stored separately, so a point can be kept while the flag
			// is false.
			this._pageView.IsPastePoint = isPastePoint;
			this._pageView.PastePoint = point;
		}

		/// <summary>
		/// ペーストポイントを取得する（true:ペーストポイント指定あり false:ペーストポイント指定なし）
		/// </summary>
		public bool GetPastePoint( ref PointD point )
		{
			// The point is written out even when no paste point is set, so callers should check
			// the return value first.
			point = this._pageView.PastePoint;
			return this._pageView.IsPastePoint;
		}

		/// <summary>
		/// 反転線で矩形を描く
		/// </summary>
		/// <param name="rect">矩形</param>
		public void DrawReversibleFrame( RectD rect )
		{
			// The document-space rectangle is narrowed to float and then mapped to client pixels.
			RectangleF tmpRect = new RectangleF( 
				(float)rect.Left, (float)rect.Top, (float)rect.Width, (float)rect.Height );
			Rectangle r = this._pageView.TransformRectangleToClient( tmpRect );

			System.Drawing.Graphics g = this._pageView.GetGraphics();
			IntPtr hDC = g.GetHdc();
			try
			{
			// The drawing mode set here controls how the four edges below mix with the pixels
			// already on screen.
			SetROP2( hDC, 6 ); 
			MoveToEx( hDC, r.Left , r.Top, IntPtr.Zero );
			LineTo( hDC, r.Right, r.Top );
			MoveToEx( hDC, r.Right, r.Top, IntPtr.Zero );
			LineTo( hDC, r.Right, r.Bottom );
			MoveToEx( hDC, r.Right, r.Bottom, IntPtr.Zero );
			LineTo( hDC, r.Left, r.Bottom );
			MoveToEx( hDC, r.Left, r.Bottom, IntPtr.Zero );
			LineTo( hDC, r.Left, r.Top );
			}
			catch( TypeLoadException )
			{
				// Without gdi32 (Mono) the desktop inverts the frame; drawn twice it is erased the same way.
				ControlPaint.DrawReversibleFrame( this._pageView.RectangleToScreen( r ), System.Drawing.Color.White, FrameStyle.Thick );
			}

			// The device context is released before the Graphics goes back to the page view, since
			// that Graphics cannot be used while the context is held.
			g.ReleaseHdc( hDC );
			this._pageView.DisposeGraphics( g );
		}

		#endregion

		internal PointF GetPF( Point point ) 
		{
			// Uses the same client-to-output-unit transform as the mouse events.
			return this._pageView.TransformPointToOutputUnit( point );
		}

        protected override void Dispose(bool disposing)
		{
			// Disposes only the designer components; the page view, rulers and undo snapshots are
			// not handled here.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each split container fixes Panel1 with a 1-pixel splitter. Resizing therefore goes
		/// entirely to the page view side, while the ruler row and column keep the sizes set by
		/// RulerVisible.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.splitContainer3 = new System.Windows.Forms.SplitContainer();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip( this.components );
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.splitContainer3.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.IsSplitterFixed = true;
			this.splitContainer1.Location = new System.Drawing.Point( 0, 0 );
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add( this.splitContainer2 );
			this.splitContainer1.Panel1MinSize = 0;
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add( this.splitContainer3 );
			this.splitContainer1.Size = new System.Drawing.Size( 400, 300 );
			this.splitContainer1.SplitterWidth = 1;
			this.splitContainer1.TabIndex = 0;
			this.splitContainer1.TabStop = false;
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer2.IsSplitterFixed = true;
			this.splitContainer2.Location = new System.Drawing.Point( 0, 0 );
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.AutoScroll = true;
			this.splitContainer2.Panel1MinSize = 0;
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.AutoScroll = true;
			this.splitContainer2.Size = new System.Drawing.Size( 50, 300 );
			this.splitContainer2.SplitterWidth = 1;
			this.splitContainer2.TabIndex = 0;
			this.splitContainer2.TabStop = false;
			// 
			// splitContainer3
			// 
			this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer3.IsSplitterFixed = true;
			this.splitContainer3.Location = new System.Drawing.Point( 0, 0 );
			this.splitContainer3.Name = "splitContainer3";
			this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer3.Panel1
			// 
			this.splitContainer3.Panel1.AutoScroll = true;
			this.splitContainer3.Panel1MinSize = 0;
			// 
			// splitContainer3.Panel2
			// 
			this.splitContainer3.Panel2.AutoScroll = true;
			this.splitContainer3.Size = new System.Drawing.Size( 349, 300 );
			this.splitContainer3.SplitterWidth = 1;
			this.splitContainer3.TabIndex = 0;
			this.splitContainer3.TabStop = false;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size( 61, 4 );
			// 
			// ViewHost
			// 
			this.Controls.Add( this.splitContainer1 );
			this.Name = "ViewHost";
			this.Size = new System.Drawing.Size( 400, 300 );
			this.splitContainer1.Panel1.ResumeLayout( false );
			this.splitContainer1.Panel2.ResumeLayout( false );
			this.splitContainer1.ResumeLayout( false );
			this.splitContainer2.ResumeLayout( false );
			this.splitContainer3.ResumeLayout( false );
			this.ResumeLayout( false );

		}

		private IContainer components;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.SplitContainer splitContainer3;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
	}

	#region MouseLocationChangedEventArgsクラス

	/// <summary>
	/// MouseLocationChangedイベントのイベントデータを提供するクラスです
	/// </summary>
	public class MouseLocationChangedEventArgs : System.EventArgs
	{
		#region 公開プロパティ

		/// <summary>
		/// 変更後のマウス座標を取得します
		/// </summary>
		public float X
		{
			get{ return this._location.X; }
		}
		/// <summary>
		/// 変更後のマウス座標を取得します
		/// </summary>
		public float Y
		{
			get{ return this._location.Y; }
		}
		#endregion

		#region private フィールド

		/// <summary>
		/// Set once by the constructor and exposed read-only through X and Y.
		/// </summary>
		private PointF _location = PointF.Empty;

		#endregion

		#region 生成子
		public MouseLocationChangedEventArgs( PointF point )
		{
			this._location = point;
		}
		#endregion
	}
	#endregion

}
