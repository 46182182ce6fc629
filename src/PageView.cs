/*
 * Shows a page on a zoomable, scrollable desk and keeps one matrix that maps page coordinates to
 * client coordinates. Zoom, origin and page-size changes all go through UpdateViewSettings. That
 * method rebuilds the matrix from the zoom mode and the origin, sets the auto-scroll range and
 * position, and repaints. Scrolling by wheel, keyboard or ScrollWindow goes through OnScroll.
 * OnScroll records the pixel scroll position in _scrollPosition and shifts the matrix by the
 * scrolled distance, so the drawing and the scroll bars stay in step. The Transform* helpers
 * convert points between pixels and output units through the matrix, and OnPaint applies the same
 * matrix to the Graphics before the base paint runs.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using Matrix = EvvoDex.Core.Common.Matrix;

namespace EvvoDex.Template
{
    /// <summary>
    /// Pw接続ユーザコントロールです。
    /// </summary>
    public partial class PageView : UserControl
    {

        /// <summary>
        /// Selects the page point that the matrix treats as the coordinate origin: one of the four
        /// corners or the centre.
        /// </summary>
        private OriginType _originType = OriginType.TopLeft;
        /// <summary>
        /// Starts in FitBoth, so the first UpdateViewSettings picks whatever ratio fits the page
        /// into the client.
        /// </summary>
        private ZoomType _zoomType = ZoomType.FitBoth;
        /// <summary>
        /// Zoom in percent, where 100 means scale 1.0; in the Fit modes UpdateViewSettings
        /// overwrites it with the fitted ratio.
        /// </summary>
        private double _zoomRatio = 100.0;
        private double _minZoomRatio = Properties.Settings.Default.ZoomRatio_Minimum;
        private double _maxZoomRatio = Properties.Settings.Default.ZoomRatio_Maximum;
        private double _deltaZoomRatio = Properties.Settings.Default.ZoomRatio_Delta;
        /// <summary>
        /// These raw defaults are converted from millimetres into output units in the constructor.
        /// </summary>
        private SizeD _pageSize = new SizeD(100, 100);
        private SizeD _deskSize = new SizeD(120, 120);
        /// <summary>
        /// Page-to-client transform in output units, rebuilt by UpdateViewSettings and shifted by
        /// OnScroll.
        /// </summary>
        private Matrix _matrix = new Matrix();

        public OriginType OriginType
        {
            get
            {
                return _originType;
            }
            set
            {
                // Refreshes only on a real change, unlike ZoomType, which refreshes every time it
                // is set.
                if (value != _originType)
                {
                    _originType = value;
                    UpdateViewSettings();
                }
            }
        }
        public ZoomType ZoomType
        {
            get
            {
                return _zoomType;
            }
            set
            {
                // No equality check here, so setting the same mode still forces a full view
                // refresh.
                _zoomType = value;
                UpdateViewSettings();
            }
        }
        public double ZoomRatio
        {
            get
            {
                return _zoomRatio;
            }
            set
            {
                // The value is clamped and rounded first, so a request outside the range, or one
                // that rounds to the current value, may cause no refresh.
                double zoomRatio = NormalizeZoomRatio(value);
                if (zoomRatio != _zoomRatio)
                {
                    _zoomRatio = zoomRatio;
                    UpdateViewSettings();
                }
            }
        }
        protected double NormalizeZoomRatio(double ratio)
        {
            // Clamps to [MinimumZoomRatio, MaximumZoomRatio] and then rounds to two decimals, e.g.
            // 123.456 becomes 123.46, and 5 with a minimum of 10 becomes 10.
            ratio = Math.Max(ratio, MinimumZoomRatio);
            ratio = Math.Min(ratio, MaximumZoomRatio);
            ratio = Math.Round(ratio, 2);
            return ratio;
        }
        public double MinimumZoomRatio
        {
            get
            {
                return _minZoomRatio;
            }
            set
            {
                // The minimum may not go below the configured minimum or above the current
                // maximum, so when you widen the range, raise the maximum before the minimum.
                if (value < Properties.Settings.Default.ZoomRatio_Minimum
                    || value > MaximumZoomRatio)
                {
                    throw new ArgumentOutOfRangeException();
                }
                if (value != _minZoomRatio)
                {
                    _minZoomRatio = value;
                    // Goes through the ZoomRatio setter, so the current ratio is clamped up to the
                    // new minimum and the view refreshes if it changed.
                    ZoomRatio = Math.Max(ZoomRatio, MinimumZoomRatio);
                }
            }
        }
        public double MaximumZoomRatio
        {
            get
            {
                return _maxZoomRatio;
            }
            set
            {
                // Only the lower bound is checked; the maximum has no configured ceiling here.
                if (value < MinimumZoomRatio)
                {
                    throw new ArgumentOutOfRangeException();
                }
                if (value != _maxZoomRatio)
                {
                    _maxZoomRatio = value;
                    // Lowers the current ratio to the new maximum through the setter, which
                    // refreshes the view when the value changes.
                    ZoomRatio = Math.Min(ZoomRatio, MaximumZoomRatio);
                }
            }
        }
        /// <summary>
        /// Step in percent per wheel notch or zoom level; no range check is applied, and a zero or
        /// negative step is accepted as is.
        /// </summary>
        public double DeltaZoomRatio
        {
            get
            {
                return _deltaZoomRatio;
            }
            set
            {
                if (value != _deltaZoomRatio)
                {
                    _deltaZoomRatio = value;
                }
            }
        }
        /// <summary>
        /// Switches to Ratio mode, then adds DeltaZoomRatio times level percent; with a delta of 10
        /// and level 2, 100 becomes 120.
        /// </summary>
        public void IncrementZoomRatio(int level)
        {
            if (ZoomType != ZoomType.Ratio)
            {
                // Writes the field rather than the property so that the mode switch itself does
                // not trigger a separate refresh; the ZoomRatio setter below does the single
                // refresh.
                _zoomType = ZoomType.Ratio;
            }
            // If the result clamps to the current ratio, the setter does nothing and the mode
            // switch takes effect only on the next refresh.
            ZoomRatio = ZoomRatio + DeltaZoomRatio * level;
        }
        public void DecrementZoomRatio(int level)
        {
            if (ZoomType != ZoomType.Ratio)
            {
                _zoomType = ZoomType.Ratio;
            }
            ZoomRatio = ZoomRatio - DeltaZoomRatio * level;
        }
        /// <summary>
        /// Zooms about the centre of the client area, keeping the page point under that centre
        /// fixed on screen.
        /// </summary>
        public void IncrementZoomRatioThis(int level)
        {
            Point oldLocation = new Point(this.ClientRectangle.Left + this.ClientRectangle.Width / 2,
                                                                  this.ClientRectangle.Top + this.ClientRectangle.Height / 2);
            // Page position under the client centre before the zoom, in output units.
            PointF oldPoint = TransformPointToOutputUnit(oldLocation);

            if (ZoomType != ZoomType.Ratio)
            {
                _zoomType = ZoomType.Ratio;
            }

            // Invalidate without children and the Update at the end make the zoom and the
            // corrective scroll appear as a single repaint.
            this.Invalidate(false);

            ZoomRatio = ZoomRatio + DeltaZoomRatio * level;

            Point changedLocation = new Point(this.ClientRectangle.Left + this.ClientRectangle.Width / 2,
                                                                  this.ClientRectangle.Top + this.ClientRectangle.Height / 2);
            PointF changedPoint = TransformPointToOutputUnit(changedLocation);

            // The difference between the page points under the same pixel before and after the
            // zoom is the distance to scroll back so that the point stays put.
            SizeD offset = new SizeD(oldPoint.X - changedPoint.X, oldPoint.Y - changedPoint.Y);
            ScrollWindow(offset);

            this.Update();
        }

        /// <summary>
        /// Mirror of IncrementZoomRatioThis that zooms out by DeltaZoomRatio times level, keeping
        /// the page point under the client centre fixed.
        /// </summary>
        public void DecrementZoomRatioThis(int level)
        {
            Point oldLocation = new Point(this.ClientRectangle.Left + this.ClientRectangle.Width / 2,
                                                                  this.ClientRectangle.Top + this.ClientRectangle.Height / 2);
            PointF oldPoint = TransformPointToOutputUnit(oldLocation);

            if (ZoomType != ZoomType.Ratio)
            {
                _zoomType = ZoomType.Ratio;
            }

            this.Invalidate(false);

            ZoomRatio = ZoomRatio - DeltaZoomRatio * level;

            Point changedLocation = new Point(this.ClientRectangle.Left + this.ClientRectangle.Width / 2,
                                                                  this.ClientRectangle.Top + this.ClientRectangle.Height / 2);
            PointF changedPoint = TransformPointToOutputUnit(changedLocation);

            SizeD offset = new SizeD(oldPoint.X - changedPoint.X, oldPoint.Y - changedPoint.Y);
            ScrollWindow(offset);

            this.Update();
        }

        public void SetPageSize(UnitType unit, SizeD size)
        {
            // The size is converted from the given unit into output units before the comparison,
            // so the same size given in another unit counts as no change.
            SizeD pageSize = Drawing.ToOutputUnit(unit, size);
            if (pageSize != _pageSize)
            {
                _pageSize = pageSize;
                // The desk adds ten times the longer page side to each dimension; a 210 by 297
                // page gives a margin of 2970 and a desk of 3180 by 3267.
                double deskMargin = Math.Max(pageSize.Width, pageSize.Height) * 10;
                SizeD deskSize = pageSize;
                deskSize.Width += deskMargin;
                deskSize.Height += deskMargin;
                _deskSize = deskSize;
                UpdateViewSettings();
            }
        }
        /// <summary>
        /// Desk rectangle in page coordinates, centred on the page centre wherever the origin lies.
        /// </summary>
        public RectD DeskBounds
        {
            get
            {
                // The rectangle starts at the negated RadiusX and RadiusY of the desk and is then
                // shifted by half the page size according to the origin.
                RectD deskBounds = new RectD(0, 0, _deskSize.Width, _deskSize.Height);
                double rectX = -deskBounds.RadiusX;
                double rectY = -deskBounds.RadiusY;

                SizeD size = new SizeD(_pageSize.Width / 2, _pageSize.Height / 2);
                switch (OriginType)
                {
                    case OriginType.TopLeft:
                        // With a top-left origin the page centre sits at plus half the page size,
                        // so the desk moves by that amount to stay centred on the page.
                        rectX += size.Width;
                        rectY += size.Height;
                        break;
                    case OriginType.TopRight:
                        rectX -= size.Width;
                        rectY += size.Height;
                        break;
                    case OriginType.BottomLeft:
                        rectX += size.Width;
                        rectY -= size.Height;
                        break;
                    case OriginType.BottomRight:
                        rectX -= size.Width;
                        rectY -= size.Height;
                        break;
                    case OriginType.Center:
                        break;
                    default:
                        throw new NotSupportedException(ZoomType.ToString());
                }
                deskBounds.Offset(rectX, rectY);

                return deskBounds;
            }
        }
        /// <summary>
        /// Maps the control's Bounds rectangle from pixels into page coordinates through the
        /// inverse of the view matrix.
        /// </summary>
        public RectangleF DisplayBounds
        {
            get
            {
                return TransformRectangleToOutputUnit(this.Bounds);
            }
        }

        /// <summary>
        /// マトリックスの値が変更された際に発生します。
        /// </summary>
        public event EventHandler MatrixChanged;
        /// <summary>
        /// マトリクスが変更された際に発生するイベントを発生させます。
        /// </summary>
        protected void OnMatrixChanged()
        {
            // Invalidates before notifying listeners so that the next paint uses the new matrix.
            this.Invalidate();
            if (MatrixChanged != null)
            {
                MatrixChanged(this, EventArgs.Empty);
            }
        }

        private bool _isPastePoint = false;
        public bool IsPastePoint
        {
            get
            {
                return _isPastePoint;
            }
            set
            {
                _isPastePoint = value;
            }
        }
        private PointD _pastePoint = PointD.Empty;
        public PointD PastePoint
        {
            get
            {
                return _pastePoint;
            }
            set
            {
                _pastePoint = value;
            }
        }

        /// <summary>
        /// PageViewの更新で、StatusBarの表示がずれた際に発生します。
        /// </summary>
        public event EventHandler ShowUpdate;
        /// <summary>
        /// ShowUpdateイベントを発生させます。
        /// </summary>
        protected void OnShowUpdate()
        {
            if (ShowUpdate != null)
            {
                ShowUpdate(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The location and the size are mapped separately, so the size goes through the size
        /// transform rather than through a second corner point.
        /// </summary>
        public RectangleF TransformRectangleToOutputUnit(Rectangle rect)
        {
            return new RectangleF(TransformPointToOutputUnit(rect.Location), TransformSizeToOutputUnit(rect.Size));
        }
        /// <summary>
        /// Converts a client pixel point to page coordinates: first pixels to output units at the
        /// current DPI, then the inverse of the view matrix.
        /// </summary>
        public PointF TransformPointToOutputUnit(Point point)
        {
            // A Graphics is created only to read the screen DPI and is disposed straight away;
            // every conversion helper does this on each call.
            Graphics g = this.CreateGraphics();
            double dpiX = g.DpiX;
            double dpiY = g.DpiY;
            g.Dispose();

            Matrix matrix = _matrix;
            matrix.Invert();
            PointD value = matrix.Transform(Drawing.ToOutputUnit(dpiX, dpiY, new PointD(point.X, point.Y)));
            return new PointF(Convert.ToSingle(value.X), Convert.ToSingle(value.Y));
        }
        /// <summary>
        /// Maps a pixel size through the same DPI conversion and the inverted matrix as
        /// TransformPointToOutputUnit, so it is usable as a page-coordinate extent.
        /// </summary>
        public SizeF TransformSizeToOutputUnit(Size size)
        {
            Graphics g = this.CreateGraphics();
            double dpiX = g.DpiX;
            double dpiY = g.DpiY;
            g.Dispose();

            Matrix matrix = _matrix;
            matrix.Invert();
            SizeD value = matrix.Transform(Drawing.ToOutputUnit(dpiX, dpiY, new SizeD(size.Width, size.Height)));
            return new SizeF(Convert.ToSingle(value.Width), Convert.ToSingle(value.Height));
        }
        /// <summary>
        /// Page-to-pixel direction: applies the forward matrix in output units, then converts to
        /// pixels at the current DPI.
        /// </summary>
        public Rectangle TransformRectangleToClient(RectangleF rect)
        {
            Graphics g = this.CreateGraphics();
            double dpiX = g.DpiX;
            double dpiY = g.DpiY;
            g.Dispose();

            Matrix matrix = _matrix;
            RectD value = Drawing.ToSpecifiedUnit(dpiX, dpiY, matrix.Transform(new RectD(rect.X, rect.Y, rect.Width, rect.Height)));
            // Convert.ToInt32 rounds half to even, so 2.5 becomes 2 and 3.5 becomes 4.
            return new Rectangle(Convert.ToInt32(value.X), Convert.ToInt32(value.Y), Convert.ToInt32(value.Width), Convert.ToInt32(value.Height));
        }
        /// <summary>
        /// Maps a page point to a client pixel point, the inverse of TransformPointToOutputUnit.
        /// </summary>
        public Point TransformPointToClient(PointF point)
        {
            Graphics g = this.CreateGraphics();
            double dpiX = g.DpiX;
            double dpiY = g.DpiY;
            g.Dispose();

            Matrix matrix = _matrix;
            PointD value = Drawing.ToSpecifiedUnit(dpiX, dpiY, matrix.Transform(new PointD(point.X, point.Y)));
            return new Point(Convert.ToInt32(value.X), Convert.ToInt32(value.Y));
        }
        /// <summary>
        /// Maps a page-coordinate size to a pixel size with the forward matrix and the DPI
        /// conversion.
        /// </summary>
        public Size TransformSizeToClient(SizeF size)
        {
            Graphics g = this.CreateGraphics();
            double dpiX = g.DpiX;
            double dpiY = g.DpiY;
            g.Dispose();

            Matrix matrix = _matrix;
            SizeD value = Drawing.ToSpecifiedUnit(dpiX, dpiY, matrix.Transform(new SizeD(size.Width, size.Height)));
            return new Size(Convert.ToInt32(value.Width), Convert.ToInt32(value.Height));
        }

        /// <summary>
        /// ツールでマウスホイールを行ったときに起きる
        /// </summary>
        public event EventHandler ToolMouseWheel;
        /// <summary>
        /// ツールでマウスホイールを行ったときに起きるイベントを発生させます
        /// </summary>
        protected void OnToolMouseWheel()
        {
            // The event is raised only in ViewFrameOnly mode; otherwise the call does nothing.
            if (UserSettings.Current.ViewFrameOnly)
            {
                if (ToolMouseWheel != null)
                {
                    ToolMouseWheel(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Page point at the client origin as recorded by OnLayout on each bounds change;
        /// OnClientSizeChanged uses it to keep that point in place.
        /// </summary>
        private PointF beforePoint = PointF.Empty;
        /// <summary>
        /// Set when the first bounds layout records beforePoint, so that the next client-size
        /// change does not scroll by a difference measured from an empty point.
        /// </summary>
        private bool prohibitScroll = false;
        public PageView()
        {
            InitializeComponent();

            this.Disposed += new EventHandler(PageView_Disposed);
            this.MouseWheel += new MouseEventHandler(PageView_MouseWheel);

            // The timer calls SimulateMouseMove every 50 ms while it runs; it starts stopped and
            // is controlled through SetScrollTimer.
            _scrollTimer = new Timer();
            this._scrollTimer.Tick += new EventHandler(PageView_TimerTick);
            this._scrollTimer.Interval = 50;
            this._scrollTimer.Enabled = false;

            // The field defaults are treated as millimetres here, giving a 100 by 100 page on a
            // 120 by 120 desk in output units.
            _pageSize = Drawing.ToOutputUnit(UnitType.Mm, _pageSize);
            _deskSize = Drawing.ToOutputUnit(UnitType.Mm, _deskSize);
        }

        private void PageView_Disposed(object sender, EventArgs e)
        {
            // Stops the timer so that no tick arrives after disposal.
            SetScrollTimer(false);
        }

        /// <summary>
        /// PageView上でマウスホイールが動いた際に処理を行います
        /// </summary>
        /// <param name="sender">送信元 object</param>
        /// <param name="e">イベント</param>
        private void PageView_MouseWheel(object sender, MouseEventArgs e)
        {
            // Runs from the MouseWheel event that base.OnMouseWheel raises; Ctrl zooms, Shift
            // syncs horizontal scrolling, and any other state syncs vertical scrolling.
            if (ModifierKeys == Keys.Control)
            {
                // Page point under the cursor before the zoom, so that the zoom can be anchored at
                // the cursor.
                PointF oldPoint = TransformPointToOutputUnit(e.Location);

                if (e.Delta > 0)
                {
                    IncrementZoomRatio(1);
                }
                else
                {
                    DecrementZoomRatio(1);
                }

                PointF changedPoint = TransformPointToOutputUnit(e.Location);
                // Scrolling by the change in the page point under the cursor keeps that point
                // under the cursor. For example, if the cursor's page point moves from 50 to 40,
                // the view scrolls by 10 output units.
                SizeD offset = new SizeD(oldPoint.X - changedPoint.X, oldPoint.Y - changedPoint.Y);

                if (UserSettings.Current.ViewFrameOnly)
                {
                    OnToolMouseWheel();
                }

                ScrollWindow(offset);

                if (UserSettings.Current.ViewFrameOnly)
                {
                    // After the view has moved, listeners get a synthetic mouse move so that
                    // cursor-dependent state follows the new view.
                    SimulateMouseMove();
                }
            }
            else if (ModifierKeys == Keys.Shift)
            {
                HScrollProperties horizontalScrollProperties = this.HorizontalScroll;
                if (horizontalScrollProperties.Visible)
                {
                    // Old value from the recorded position and new value from the bar; replaying
                    // the difference through OnScroll moves the matrix to match the bar.
                    int prevValue = (int)_scrollPosition.X;
                    int nextValue = horizontalScrollProperties.Value;

                    OnScroll(new ScrollEventArgs(ScrollEventType.ThumbPosition, prevValue, nextValue, ScrollOrientation.HorizontalScroll));

                    if (UserSettings.Current.ViewFrameOnly)
                    {
                        OnToolMouseWheel();
                        SimulateMouseMove();
                    }
                }
            }
            else
            {
                VScrollProperties verticalScrollProperties = this.VerticalScroll;
                if (verticalScrollProperties.Visible)
                {
                    int prevValue = (int)_scrollPosition.Y;
                    int nextValue = verticalScrollProperties.Value;

                    OnScroll(new ScrollEventArgs(ScrollEventType.ThumbPosition, prevValue, nextValue, ScrollOrientation.VerticalScroll));

                    if (UserSettings.Current.ViewFrameOnly)
                    {
                        OnToolMouseWheel();
                        SimulateMouseMove();
                    }
                }
            }
        }

        /// <summary>
        /// PageViewのレイアウトが変更された時に処理を行います
        /// </summary>
        /// <param name="e">イベント</param>
        protected override void OnLayout(LayoutEventArgs e)
        {
            // Records where the client origin falls on the page whenever a layout is caused by a
            // bounds change, before the base layout runs.
            if (e.AffectedControl != null && e.AffectedProperty != null && e.AffectedProperty.ToString() == "Bounds")
            {
                PointF tempPoint = beforePoint;
                beforePoint = TransformPointToOutputUnit(Point.Empty);

                // Marks only the first recorded point, which has no earlier point to compare
                // against.
                if (beforePoint != PointF.Empty && tempPoint == PointF.Empty)
                {
                    prohibitScroll = true;
                }
            }

            base.OnLayout(e);

            // A layout caused by Visible only notifies listeners; every other layout rebuilds the
            // view settings.
            if (e.AffectedControl != null && e.AffectedProperty != null && e.AffectedProperty.ToString() == "Visible")
            {
                OnShowUpdate();
            }
            else
            {
                UpdateViewSettings();
            }
        }

        /// <summary>
        /// PageViewの大きさが変更された際に動作します
        /// </summary>
        /// <param name="e">イベント</param>
        protected override void OnClientSizeChanged(EventArgs e)
        {
            base.OnClientSizeChanged(e);

            // Finds where the client origin lies on the page after the resize and scrolls back by
            // the difference from the point recorded in OnLayout, so the visible area does not
            // jump.
            PointF newPoint = TransformPointToOutputUnit(Point.Empty);
            SizeD size = new SizeD(beforePoint.X - newPoint.X, beforePoint.Y - newPoint.Y);

            // Only Ratio mode compensates, since the Fit modes recompute the whole view; the flag
            // is cleared afterwards so only one resize is skipped.
            if (!prohibitScroll && ZoomType == ZoomType.Ratio)
            {
                this.ScrollWindow(size);
            }

            prohibitScroll = false;

            AdjustFormScrollbars(true);
        }

        /// <summary>
        /// ビュー設定を最新の状態に更新します。
        /// </summary>
        protected void UpdateViewSettings()
        {
            // Recomputes the zoom for the current mode, rebuilds the matrix, centres the
            // auto-scroll range and raises MatrixChanged.
            Graphics g = this.CreateGraphics();
            double dpiX = g.DpiX;
            double dpiY = g.DpiY;
            g.Dispose();

            SizeD pageSize = _pageSize;
            SizeD deskSize = _deskSize;

            SizeD clientSize = new SizeD(this.ClientSize.Width, this.ClientSize.Height);
            clientSize = Drawing.ToOutputUnit(dpiX, dpiY, clientSize);

            // A fifth of the shorter page side is added as margin: a 210 by 297 page gives a
            // margin of 42 and a view of 252 by 339.
            double pageMargin = Math.Min(pageSize.Width, pageSize.Height) / 5;
            SizeD viewSize = pageSize;
            viewSize.Width += pageMargin;
            viewSize.Height += pageMargin;

            double ratio = _zoomRatio;
            // Percent ratio at which the view exactly fits each dimension; a client of 504 by 339
            // gives w = 200 and h = 100, so FitBoth picks 100.
            double w = clientSize.Width * 100.0 / viewSize.Width;
            double h = clientSize.Height * 100.0 / viewSize.Height;
            switch (ZoomType)
            {
                case ZoomType.FitWidth:
                    if (h < w)
                    {
                        // 垂直スクロールバーがない場合のみ
                        w = clientSize.Width * 100.0 / viewSize.Width;
                    }
                    ratio = w;
                    // Each Fit mode only picks a ratio and then falls through to Ratio, which
                    // clamps and rounds it and builds the view.
                    goto case ZoomType.Ratio;
                case ZoomType.FitHeight:
                    if (w < h)
                    {
                        // 水平スクロールバーがない場合のみ
                        h = clientSize.Height * 100.0 / viewSize.Height;
                    }
                    ratio = h;
                    goto case ZoomType.Ratio;
                case ZoomType.FitBoth:
                    ratio = Math.Min(w, h);
                    goto case ZoomType.Ratio;
                case ZoomType.Ratio:
                    // Writes the field directly to avoid the setter's own refresh call, which
                    // would recurse into this method.
                    _zoomRatio = NormalizeZoomRatio(ratio);

                    double scaleRatio = ZoomRatio / 100.0;
                    double scaleTransX = clientSize.Width / 2.0;
                    double scaleTransY = clientSize.Height / 2.0;
                    double translateX = pageSize.Width / 2.0;
                    double translateY = pageSize.Height / 2.0;
                    // The origin only changes the page offset: ±half the page size for the
                    // corners, zero for the centre, and all cases then share the BottomRight body.
                    switch (OriginType)
                    {
                        case OriginType.Center:
                            translateX = 0;
                            translateY = 0;
                            goto case OriginType.BottomRight;
                        case OriginType.TopLeft:
                            translateX = -translateX;
                            translateY = -translateY;
                            goto case OriginType.BottomRight;
                        case OriginType.TopRight:
                            translateY = -translateY;
                            goto case OriginType.BottomRight;
                        case OriginType.BottomLeft:
                            translateX = -translateX;
                            goto case OriginType.BottomRight;
                        case OriginType.BottomRight:
                            // Page offset, zoom scale and client-centre offset are combined in
                            // this order, so the chosen origin point and the page centre line up
                            // with the client centre.
                            _matrix.SetIdentity();
                            _matrix.Translate(translateX, translateY);
                            _matrix.Scale(scaleRatio, scaleRatio);
                            _matrix.Translate(scaleTransX, scaleTransY);

                            // The scroll range is the whole desk at the current scale.
                            SizeD autoScrollSize = deskSize;
                            autoScrollSize.Width *= scaleRatio;
                            autoScrollSize.Height *= scaleRatio;

                            PointD position = (PointD)autoScrollSize;
                            // Half the overflow of the desk past the client, floored at 0, centres
                            // the desk; a desk 2000 wide at scale 1 in a client 500 wide gives
                            // 750.
                            position -= clientSize;
                            position.X = position.X / 2.0;
                            position.Y = position.Y / 2.0;
                            position.X = Math.Max(position.X, 0);
                            position.Y = Math.Max(position.Y, 0);

                            // The range and position are converted from output units to pixels and
                            // rounded half away from zero before being used as integers.
                            autoScrollSize = Drawing.ToSpecifiedUnit(dpiX, dpiY, autoScrollSize);
                            position = Drawing.ToSpecifiedUnit(dpiX, dpiY, position);

                            autoScrollSize.Width = Math.Round(autoScrollSize.Width, MidpointRounding.AwayFromZero);
                            autoScrollSize.Height = Math.Round(autoScrollSize.Height, MidpointRounding.AwayFromZero);
                            position.X = Math.Round(position.X, MidpointRounding.AwayFromZero);
                            position.Y = Math.Round(position.Y, MidpointRounding.AwayFromZero);

                            // Keeps the pixel scroll offset that OnScroll, ScrollView and
                            // ScrollWindow use as their starting value.
                            _scrollPosition.X = (int)position.X;
                            _scrollPosition.Y = (int)position.Y;

                            switch (this.ZoomType)
                            {
                                case ZoomType.Ratio:
                                    this.AutoScrollMinSize = new Size((int)autoScrollSize.Width, (int)autoScrollSize.Height);
                                    break;
                                case ZoomType.FitWidth:
                                case ZoomType.FitHeight:
                                case ZoomType.FitBoth:
                                    // UserControlの場合、縮小した際AutoScrollが残ってしまう不具合を解決
                                    this.AutoScrollMinSize = new Size((int)autoScrollSize.Width, (int)autoScrollSize.Height);
                                    break;
                            }

                            this.AutoScrollPosition = new Point((int)position.X, (int)position.Y);
                            // Turning AutoScroll off and on again makes the control re-evaluate
                            // its scroll bars against the new minimum size and position.
                            this.AutoScroll = false;
                            this.AutoScroll = true;

                            OnMatrixChanged();

                            break;
                        default:
                            throw new NotSupportedException(OriginType.ToString());
                    }
                    break;
                default:
                    throw new NotSupportedException(ZoomType.ToString());
            }
        }

        /// <summary>
        /// スクロールが発生した際に処理を行います
        /// </summary>
        /// <param name="e">イベント</param>
        protected override void OnScroll(ScrollEventArgs e)
        {
            base.OnScroll(e);

            // Each scroll is applied only once: the recorded position is updated and the matrix is
            // shifted by the pixel difference.
            if (e.NewValue != e.OldValue)
            {
                Point position = this.AutoScrollPosition;
                PointD offset = PointD.Empty;

                if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
                {
                    // Scrolling forward by 10 px gives an offset of -10, moving the content left
                    // or up by that amount in output units.
                    offset.X = e.OldValue - e.NewValue;
                    _scrollPosition.X = e.NewValue;
                    // AutoScrollPosition reads back negated, hence the minus signs; it is written
                    // only when it differs, to avoid a redundant scroll.
                    if (e.NewValue != -position.X)
                    {
                        this.AutoScrollPosition = new Point(e.NewValue, -position.Y);
                    }
                }
                else if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
                {
                    offset.Y = e.OldValue - e.NewValue;
                    _scrollPosition.Y = e.NewValue;
                    if (e.NewValue != -position.Y)
                    {
                        this.AutoScrollPosition = new Point(-position.X, e.NewValue);
                    }
                }

                if (!offset.IsEmpty)
                {
                    Graphics g = this.CreateGraphics();
                    double dpiX = g.DpiX;
                    double dpiY = g.DpiY;
                    g.Dispose();

                    offset = Drawing.ToOutputUnit(dpiX, dpiY, offset);
                    // Shifts the matrix in output units so that page drawing follows the scroll
                    // bars without a full UpdateViewSettings.
                    _matrix.Translate((float)offset.X, (float)offset.Y);

                    OnShowUpdate();
                }
            }
        }

        /// <summary>
        /// PageView上で再描画が要求された際に処理を行います
        /// </summary>
        /// <param name="e">イベント</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // The state is saved so that the quality settings and the transform apply only to
            // drawing done during base.OnPaint, including the Paint event.
            GraphicsState backup = g.Save();
            g.PixelOffsetMode = PixelOffsetMode.HighQuality;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.InterpolationMode = InterpolationMode.High;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            // Copies the six affine values of the view matrix, so Paint handlers draw directly in
            // page coordinates.
            g.Transform = new System.Drawing.Drawing2D.Matrix((float)_matrix.M11, (float)_matrix.M12, (float)_matrix.M21, (float)_matrix.M22, (float)_matrix.OffsetX, (float)_matrix.OffsetY);

            base.OnPaint(e);

            g.Restore(backup);
        }

        /// <summary>
        /// コントロール上でマウスホイールが動いた際に処理を行います
        /// </summary>
        /// <param name="e">イベント</param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Control押しながらズーム
            if (ModifierKeys == Keys.Control)
            {
                // With Ctrl the base only raises the MouseWheel event, which PageView_MouseWheel
                // turns into a zoom.
                base.OnMouseWheel(e);
                return;
            }
            // The scroll flags are restored after the base call; while it runs only one direction
            // is enabled, so Shift scrolls horizontally and a plain wheel scrolls vertically.
            bool hscroll = this.HScroll;
            bool vscroll = this.VScroll;
            if (ModifierKeys == Keys.Shift)
            {
                this.VScroll = false;
            }
            else
            {
                this.HScroll = false;
            }

            base.OnMouseWheel(e);

            this.HScroll = hscroll;
            this.VScroll = vscroll;
        }

        /// <summary>
        /// スクロール関係の処理を行います
        /// </summary>
        /// <param name="keyCode">キー情報</param>
        /// <param name="isSelectedParts">パーツの選択があるかどうか？</param>
        public void ScrollView(Keys keyCode, bool isSelectedParts)
        {
            // Arrow keys scroll by 5 px, but only when no parts are selected; PageUp and PageDown
            // scroll by half the client height.
            ScrollEventType scrollEventType = ScrollEventType.ThumbPosition;
            bool isHorizontal = true;
            int prevValue = 0;
            int nextValue = 0;

            switch (keyCode)
            {
                case Keys.Up: // 上移動
                    if (!isSelectedParts)
                    {
                        prevValue = (int)Math.Round(_scrollPosition.Y, 0, MidpointRounding.AwayFromZero);
                        nextValue = prevValue - 5;
                        isHorizontal = false;
                    }
                    break;
                case Keys.Left: // 左移動
                    if (!isSelectedParts)
                    {
                        prevValue = (int)Math.Round(_scrollPosition.X, 0, MidpointRounding.AwayFromZero);
                        nextValue = prevValue - 5;
                    }
                    break;
                case Keys.Right: // 右移動
                    if (!isSelectedParts)
                    {
                        prevValue = (int)Math.Round(_scrollPosition.X, 0, MidpointRounding.AwayFromZero);
                        nextValue = prevValue + 5;
                    }
                    break;
                case Keys.Down: // 下移動
                    if (!isSelectedParts)
                    {
                        prevValue = (int)Math.Round(_scrollPosition.Y, 0, MidpointRounding.AwayFromZero);
                        nextValue = prevValue + 5;
                        isHorizontal = false;
                    }
                    break;
                case Keys.Prior: // Pageup押下
                    prevValue = (int)Math.Round(_scrollPosition.Y, 0, MidpointRounding.AwayFromZero);
                    nextValue = prevValue - ClientSize.Height / 2;
                    isHorizontal = false;
                    break;
                case Keys.Next: // PageDown押下
                    prevValue = (int)Math.Round(_scrollPosition.Y, 0, MidpointRounding.AwayFromZero);
                    nextValue = prevValue + ClientSize.Height / 2;
                    isHorizontal = false;
                    break;
                // Home and End leave both values at 0, so the equality check below makes them do
                // nothing.
                case Keys.Home:
                    break;
                case Keys.End:
                    break;
                default:
                    return;
            }
            // Also catches arrow keys with parts selected, where both values stay 0.
            if (prevValue == nextValue)
            {
                return;
            }

            if (isHorizontal && this.HScroll)
            {
                // The target is clamped to [0, content width - client width], e.g. a width of 1000
                // in a 400 px client allows 0 to 600.
                int limit = this.AutoScrollMinSize.Width - this.ClientSize.Width;
                if (nextValue < 0)
                {
                    nextValue = 0;
                }
                else if (nextValue > limit)
                {
                    nextValue = limit;
                }

                // In ViewFrameOnly mode, a scroll the clamp has cancelled is not replayed through
                // OnScroll.
                if (UserSettings.Current.ViewFrameOnly && prevValue == nextValue)
                {
                    return;
                }

                // OnScroll updates _scrollPosition and the matrix; the bar is then set from that
                // recorded value.
                OnScroll(new ScrollEventArgs(scrollEventType, prevValue, nextValue, ScrollOrientation.HorizontalScroll));
                Point position = this.AutoScrollPosition;
                this.AutoScrollPosition = new Point((int)_scrollPosition.X, -position.Y);
            }
            else if ((!isHorizontal) && this.VScroll)
            {
                int limit = this.AutoScrollMinSize.Height - this.ClientSize.Height;
                if (nextValue < 0)
                {
                    nextValue = 0;
                }
                else if (nextValue > limit)
                {
                    nextValue = limit;
                }

                if (UserSettings.Current.ViewFrameOnly && prevValue == nextValue)
                {
                    return;
                }

                OnScroll(new ScrollEventArgs(scrollEventType, prevValue, nextValue, ScrollOrientation.VerticalScroll));
                Point position = this.AutoScrollPosition;
                this.AutoScrollPosition = new Point(-position.X, (int)_scrollPosition.Y);
            }
        }

        /// <summary>
        /// スクロールの差を返します
        /// </summary>
        /// <param name="keyCode">キー情報</param>
        /// <param name="isSelectedParts">パーツの選択があるかどうか？</param>
        /// <returns>スクロールの差</returns>
        public Size GetScrollSize(Keys keyCode, bool isSelectedParts)
        {
            bool isHorizontal = true;
            int prevValue = 0;
            int nextValue = 0;
            Size result = System.Drawing.Size.Empty;

            switch (keyCode)
            {
                case Keys.Up: // 上移動
                    if (!isSelectedParts)
                    {
                        prevValue = (int)Math.Round(_scrollPosition.Y, 0, MidpointRounding.AwayFromZero);
                        nextValue = prevValue - 5;
                        isHorizontal = false;
                    }
                    break;
                case Keys.Left: // 左移動
                    if (!isSelectedParts)
                    {
                        prevValue = (int)Math.Round(_scrollPosition.X, 0, MidpointRounding.AwayFromZero);
                        nextValue = prevValue - 5;
                    }
                    break;
                case Keys.Right: // 右移動
                    if (!isSelectedParts)
                    {
                        prevValue = (int)Math.Round(_scrollPosition.X, 0, MidpointRounding.AwayFromZero);
                        nextValue = prevValue + 5;
                    }
                    break;
                case Keys.Down: // 下移動
                    if (!isSelectedParts)
                    {
                        prevValue = (int)Math.Round(_scrollPosition.Y, 0, MidpointRounding.AwayFromZero);
                        nextValue = prevValue + 5;
                        isHorizontal = false;
                    }
                    break;
                case Keys.Prior: // Pageupを押す
                    prevValue = (int)Math.Round(_scrollPosition.Y, 0, MidpointRounding.AwayFromZero);
                    nextValue = prevValue - ClientSize.Height / 2;
                    isHorizontal = false;
                    break;
                case Keys.Next: // PageDownを押す
                    prevValue = (int)Math.Round(_scrollPosition.Y, 0, MidpointRounding.AwayFromZero);
                    nextValue = prevValue + ClientSize.Height / 2;
                    isHorizontal = false;
                    break;
                // Unlike ScrollView, Home and End fall here and return an empty size.
                default:
                    return result;
            }

            if (isHorizontal && this.HScroll)
            {
                int limit = this.AutoScrollMinSize.Width - this.ClientSize.Width;
                if (nextValue < 0)
                {
                    nextValue = 0;
                }
                else if (nextValue > limit)
                {
                    nextValue = limit;
                }

                result.Width = nextValue - prevValue;
            }
            else if ((!isHorizontal) && this.VScroll)
            {
                int limit = this.AutoScrollMinSize.Height - this.ClientSize.Height;
                if (nextValue < 0)
                {
                    nextValue = 0;
                }
                else if (nextValue > limit)
                {
                    nextValue = limit;
                }

                result.Height = nextValue - prevValue;
            }

            return result;
        }

        /// <summary>
        /// Drives SimulateMouseMove while started; _scrollPosition below holds the positive pixel
        /// scroll offset that the scroll methods compare against.
        /// </summary>
        private Timer _scrollTimer;
        // 現在のスクロールポジションを保持
        private PointD _scrollPosition = new PointD(-1, -1);

        /// <summary>
        /// スタートするなら、タイマースタート
        /// その他ならストップします
        /// </summary>
        public void SetScrollTimer(bool start)
        {
            if (start)
            {
                // Start is skipped when the timer already runs, while Stop is always called.
                if (!_scrollTimer.Enabled) { _scrollTimer.Start(); }
            }
            else
            {
                _scrollTimer.Stop();
            }
        }
        /// <summary>
        /// Tickイベントが発生したときに処理を行います
        /// </summary>
        /// <param name="sender">送信元 object</param>
        /// <param name="e">イベント</param>
        private void PageView_TimerTick(object sender, EventArgs e)
        {
            this.SimulateMouseMove();
        }
        /// <summary>
        /// PageViewのMouseMoveイベントを発生させます
        /// </summary>
        public void SimulateMouseMove()
        {
            OnMousePositionChanged();
        }
        /// <summary>
        /// マウスの位置が変更された際に発生します。
        /// </summary>
        public event MouseEventHandler MousePositionChanged;
        /// <summary>
        /// MousePositionChangedイベントを発生させます。
        /// </summary>
        protected void OnMousePositionChanged()
        {
            if (MousePositionChanged != null)
            {
                // Uses the cursor's current screen position in client coordinates, with the left
                // button and no clicks, even when the cursor is outside the control.
                Point mouseLocation = Control.MousePosition;
                mouseLocation = this.PointToClient(mouseLocation);
                MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 0, mouseLocation.X, mouseLocation.Y, 0);
                MousePositionChanged(this, e);
            }
        }

        /// <summary>
        /// パーツ上でダブルクリックが行われたときに起きる
        /// </summary>
        public event EventHandler DoubleClickInParts;
        /// <summary>
        /// ダブルクリックが行われた際に動く処理
        /// </summary>
        public void DoDoubleClickInParts()
        {
            if (DoubleClickInParts != null)
            {
                DoubleClickInParts(this, EventArgs.Empty);
            }
        }


        /// <summary>
        /// コントロールの表示をスクロールさせます。
        /// </summary>
        /// <param name="offset">オフセット。</param>
        private void ScrollWindow(SizeD offset)
        {
            // Converts a page-unit offset through the view matrix into pixels, then scrolls each
            // visible bar by it.
            Graphics g = this.CreateGraphics();
            double dpiX = g.DpiX;
            double dpiY = g.DpiY;
            g.Dispose();

            Matrix matrix = _matrix;
            offset = Drawing.ToSpecifiedUnit(dpiX, dpiY, matrix.Transform(offset));
            if (this.HScroll)
            {
                int prevValue = (int)Math.Round(_scrollPosition.X, 0, MidpointRounding.AwayFromZero);
                // The target is rounded half away from zero and then clamped to the bar's range,
                // as in ScrollView.
                int nextValue = (int)Math.Round(_scrollPosition.X + offset.Width, 0, MidpointRounding.AwayFromZero);
                int limit = this.AutoScrollMinSize.Width - this.ClientSize.Width;
                if (nextValue < 0)
                {
                    nextValue = 0;
                }
                else if (nextValue > limit)
                {
                    nextValue = limit;
                }

                // Each bar goes through OnScroll, so the matrix and _scrollPosition stay in step
                // with the bars.
                OnScroll(new ScrollEventArgs(ScrollEventType.ThumbPosition, prevValue, nextValue, ScrollOrientation.HorizontalScroll));
                Point position = this.AutoScrollPosition;
                this.AutoScrollPosition = new Point((int)_scrollPosition.X, -position.Y);
            }
            if (this.VScroll)
            {
                int prevValue = (int)Math.Round(_scrollPosition.Y, 0, MidpointRounding.AwayFromZero);
                int nextValue = (int)Math.Round(_scrollPosition.Y + offset.Height, 0, MidpointRounding.AwayFromZero);
                int limit = this.AutoScrollMinSize.Height - this.ClientSize.Height;
                if (nextValue < 0)
                {
                    nextValue = 0;
                }
                else if (nextValue > limit)
                {
                    nextValue = limit;
                }

                OnScroll(new ScrollEventArgs(ScrollEventType.ThumbPosition, prevValue, nextValue, ScrollOrientation.VerticalScroll));
                Point position = this.AutoScrollPosition;
                this.AutoScrollPosition = new Point(-position.X, (int)_scrollPosition.Y);
            }
        }

		/// <summary>
		/// Returns a new Graphics for this control; the caller owns it and should release it
		/// through DisposeGraphics or Dispose.
		/// </summary>
		public Graphics GetGraphics()
		{
			return this.CreateGraphics();
		}

		public void DisposeGraphics(Graphics g)
		{
			g.Dispose();
		}
	}
}
