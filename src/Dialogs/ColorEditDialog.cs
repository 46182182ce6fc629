/*
 * Lets the user edit a colour as hue/saturation/lightness or as red/green/blue, and keeps six
 * numeric controls, a hue–saturation picture, a lightness gradient with a triangle slider and a
 * preview in step. The caller sets Color, the Load handler splits it into the six int fields and
 * fills the controls, and OK writes the RGB fields back into Color with full alpha. Each
 * ValueChanged handler stores its field, converts to the other model through Rgb2Hsl or Hsl2Rgb,
 * and writes the result into the other three controls with their handlers detached so the update
 * does not echo back. Hue is an integer 0–359 and the other five values are 0–255; conversion goes
 * through rgb2hsl and hsl2rgb, which take hue in radians and the rest in 0–1.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace EvvoDex.Template.Dialogs {
	/// <summary>
	/// 色編集ダイアログです。
	/// </summary>
	public class ColorEditDialog : Form {

		#region 変数
		/// <summary>
		/// 色
		/// </summary>
		private Color _color = Color.Black;
		/// <summary>
		/// 色
		/// </summary>
		public Color Color {
			// Keeps the colour passed in until buttonOK_Click rebuilds it from the RGB fields, so
			// after Cancel it still returns the caller's value.
			get {
				return this._color;
			}
			// Read only by ColorEditDialog_Load, so it must be set before the dialog is shown;
			// setting it later does not refresh the controls.
			set {
				this._color = value;
			}
		}

		/// <summary>
		/// 色相
		/// </summary>
		private int _hue;
		/// <summary>
		/// 彩度
		/// </summary>
		private int _saturation;
		/// <summary>
		/// 明度
		/// </summary>
		private int _lightness;
		/// <summary>
		/// 赤
		/// </summary>
		private int _red;
		/// <summary>
		/// 緑
		/// </summary>
		private int _green;
		/// <summary>
		/// 青
		/// </summary>
		private int _blue;

		/// <summary>
		/// 色相数値コントロールの値変更イベントハンドラ
		/// </summary>
		private EventHandler _numericUpDown1ValueChanged;
		/// <summary>
		/// 彩度数値コントロールの値変更イベントハンドラ
		/// </summary>
		private EventHandler _numericUpDown2ValueChanged;
		/// <summary>
		/// 明度数値コントロールの値変更イベントハンドラ
		/// </summary>
		private EventHandler _numericUpDown3ValueChanged;
		/// <summary>
		/// 赤数値コントロールの値変更イベントハンドラ
		/// </summary>
		private EventHandler _numericUpDown4ValueChanged;
		/// <summary>
		/// 緑数値コントロールの値変更イベントハンドラ
		/// </summary>
		private EventHandler _numericUpDown5ValueChanged;
		/// <summary>
		/// 青数値コントロールの値変更イベントハンドラ
		/// </summary>
		private EventHandler _numericUpDown6ValueChanged;
		#endregion

		#region キャプチャ

		/// <summary>
		/// 三角ポインタのキャプチャ状態
		/// </summary>
		private bool trianglePointerCapture = false;
		/// <summary>
		/// 三角ポインタのキャプチャ開始の起点
		/// </summary>
		private Point triangleFirstPoint = new Point( 0, 0 );

		/// <summary>
		/// 色相・彩度ポインタのキャプチャ状態
		/// </summary>
		private bool hsPointerCapture = false;

		/// <summary>
		/// 初期化状態
		/// </summary>
		private bool initializing = false;

		#endregion

		#region 生成メソッド

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ColorEditDialog() {
			// Creates the controls and wires the designer handlers, including Load and the paint
			// and mouse handlers; the six ValueChanged handlers are attached below instead, since
			// they are detached and reattached at runtime.
			InitializeComponent();

			// EventHandlerの作成
			this._numericUpDown1ValueChanged = new EventHandler( numericUpDown1_ValueChanged );
			// The delegates are kept in fields so EventHandlerConnectHsl and
			// EventHandlerConnectRgb can remove and re-add the same handlers.
			this._numericUpDown2ValueChanged = new EventHandler( numericUpDown2_ValueChanged );
			this._numericUpDown3ValueChanged = new EventHandler( numericUpDown3_ValueChanged );
			this._numericUpDown4ValueChanged = new EventHandler( numericUpDown4_ValueChanged );
			this._numericUpDown5ValueChanged = new EventHandler( numericUpDown5_ValueChanged );
			this._numericUpDown6ValueChanged = new EventHandler( numericUpDown6_ValueChanged );

			// EventHandlerの登録
			numericUpDown1.ValueChanged += this._numericUpDown1ValueChanged;
			numericUpDown2.ValueChanged += this._numericUpDown2ValueChanged;
			numericUpDown3.ValueChanged += this._numericUpDown3ValueChanged;
			numericUpDown4.ValueChanged += this._numericUpDown4ValueChanged;
			numericUpDown5.ValueChanged += this._numericUpDown5ValueChanged;
			numericUpDown6.ValueChanged += this._numericUpDown6ValueChanged;

			//Icon適用
			UtilityResource.SetIcon( this );

			//ＩＭＥの設定
			SetImeMode();
		}

		#endregion

		#region ウインドウハンドラ

		/// <summary>
		/// 読み込みイベントハンドラです。
		/// </summary>
		/// <param name="sender">イベントの送信者</param>
		/// <param name="e">イベントデータ</param>
		private void ColorEditDialog_Load( object sender, EventArgs e ) {
			//初期化開始
			this.initializing = true;

			//色の設定
			this._red = this._color.R;
			this._green = this._color.G;
			this._blue = this._color.B;

			//ＨＳＬ変換
			double dHue, dSat, dLight;
			// The incoming colour is converted to HSL directly rather than through a numeric
			// control, so the integer HSL values come from the exact RGB bytes.
			this.rgb2hsl( this.conv255To1( this._red ), this.conv255To1( this._green ), this.conv255To1( this._blue ), out dHue, out dSat, out dLight );
			this._hue = this.conv2PaiTo360( dHue );
			this._saturation = this.conv1To255( dSat );
			this._lightness = this.conv1To255( dLight );

			//コンポーネントの設定
			this.numericUpDown1.Value = this._hue;
			// While initializing is set every ValueChanged handler returns early, so filling the
			// HSL controls does not recompute RGB from the rounded HSL and alter the incoming
			// colour before the RGB controls are filled.
			this.numericUpDown2.Value = this._saturation;
			this.numericUpDown3.Value = this._lightness;
			this.numericUpDown4.Value = this._red;
			this.numericUpDown5.Value = this._green;
			this.numericUpDown6.Value = this._blue;

			//Ｌポインタの更新
			this.UpdateLPointer();

			//描画の更新
			this.pictureBoxHS.Refresh();
			// pictureBoxL paints its gradient from the hue and saturation controls, so it is
			// refreshed only after all controls are filled.
			this.pictureBoxL.Refresh();

			//キャプチャ解除
			this.trianglePointerCapture = false;
			// Starts with no drag in progress on either the slider or the hue–saturation picture.
			this.hsPointerCapture = false;

			//初期化終了
			this.initializing = false;
		}

		/// <summary>
		/// 色相数値コントロールの値変更イベントハンドラです。
		/// </summary>
		/// <param name="sender">イベントの送信者</param>
		/// <param name="e">イベントデータ</param>
		private void numericUpDown1_ValueChanged( object sender, EventArgs e ) {
			//初期化中？
			if( this.initializing ) {
				// Returning here also skips RefreshPictures; Load refreshes the pictures itself
				// once all six controls are filled.
				return;
			}

			//色相の取得
			this._hue = decimal.ToInt32( this.numericUpDown1.Value );

			//ＲＧＢ値に反映
			this.UpdateNumericUpDownRgb();

			//さまざまな更新
			this.RefreshPictures();
		}

		/// <summary>
		/// 彩度数値コントロールの値変更イベントハンドラです。
		/// </summary>
		/// <param name="sender">イベントの送信者</param>
		/// <param name="e">イベントデータ</param>
		private void numericUpDown2_ValueChanged( object sender, EventArgs e ) {
			//初期化中？
			if( this.initializing ) {
				return;
			}

			//彩度の取得
			this._saturation = decimal.ToInt32( this.numericUpDown2.Value );

			//ＲＧＢ値に反映
			this.UpdateNumericUpDownRgb();

			//さまざまな更新
			this.RefreshPictures();
		}

		/// <summary>
		/// 明度数値コントロールの値変更イベントハンドラです。
		/// </summary>
		/// <param name="sender">イベントの送信者</param>
		/// <param name="e">イベントデータ</param>
		private void numericUpDown3_ValueChanged( object sender, EventArgs e ) {
			//初期化中？
			if( this.initializing ) {
				// This handler also runs when the triangle slider is dragged, because
				// trianglePointer_MouseMove sets this control's Value; RefreshPictures then
				// repositions the slider from the stored lightness.
				return;
			}

			//明度の取得
			this._lightness = decimal.ToInt32( this.numericUpDown3.Value );

			//ＲＧＢ値に反映
			this.UpdateNumericUpDownRgb();

			//さまざまな更新
			this.RefreshPictures();
		}

		/// <summary>
		/// 赤数値コントロールの値変更イベントハンドラです。
		/// </summary>
		/// <param name="sender">イベントの送信者</param>
		/// <param name="e">イベントデータ</param>
		private void numericUpDown4_ValueChanged( object sender, EventArgs e ) {
			//初期化中？
			if( this.initializing ) {
				// Every RGB edit recomputes all three HSL fields from the three RGB fields, not
				// only from the channel that changed.
				return;
			}

			//赤の取得
			this._red = decimal.ToInt32( this.numericUpDown4.Value );

			//ＨＳＬ値に反映
			this.UpdateNumericUpDownHsl();

			//さまざまな更新
			this.RefreshPictures();
		}

		/// <summary>
		/// 緑数値コントロールの値変更イベントハンドラです。
		/// </summary>
		/// <param name="sender">イベントの送信者</param>
		/// <param name="e">イベントデータ</param>
		private void numericUpDown5_ValueChanged( object sender, EventArgs e ) {
			//初期化中？
			if( this.initializing ) {
				return;
			}

			//緑の取得
			this._green = decimal.ToInt32( this.numericUpDown5.Value );

			//ＨＳＬ値に反映
			this.UpdateNumericUpDownHsl();

			//さまざまな更新
			this.RefreshPictures();
		}

		/// <summary>
		/// 青数値コントロールの値変更イベントハンドラです。
		/// </summary>
		/// <param name="sender">イベントの送信者</param>
		/// <param name="e">イベントデータ</param>
		private void numericUpDown6_ValueChanged( object sender, EventArgs e ) {
			//初期化中？
			if( this.initializing ) {
				return;
			}

			//青の取得
			this._blue = decimal.ToInt32( this.numericUpDown6.Value );

			//ＨＳＬ値に反映
			this.UpdateNumericUpDownHsl();

			//さまざまな更新
			this.RefreshPictures();
		}

		/// <summary>
		/// ＯＫボタンのクリック時イベントハンドラです。
		/// </summary>
		/// <param name="sender">イベントの送信者</param>
		/// <param name="e">イベントデータ</param>
		private void buttonOK_Click( object sender, EventArgs e ) {
			//色をセットする
			this._color = Color.FromArgb( 255, this._red, this._green, this._blue );
		}

		/// <summary>
		/// キャンセルボタンのクリック時イベントハンドラです。
		/// </summary>
		/// <param name="sender">イベントの送信者</param>
		/// <param name="e">イベントデータ</param>
		private void buttonCancel_Click( object sender, EventArgs e ) {
		}

		/// <summary>
		/// ＨＥＬＰボタンのクリック時イベントハンドラです。
		/// </summary>
		/// <param name="sender">イベントの送信者</param>
		/// <param name="e">イベントデータ</param>
		private void buttonHELP_Click( object sender, EventArgs e ) {
		}

		/// <summary>
		/// 色相彩度表示コントロールのマウスダウンイベントハンドラです。
		/// </summary>
		/// <param name="sender">イベントの送信者</param>
		/// <param name="e">イベントデータ</param>
		private void pictureBoxHS_MouseDown( object sender, MouseEventArgs e ) {
			//左クリック？
			if( e.Button != MouseButtons.Left ) {
				return;
			}

			//クリックした位置の座標の取得
			this._hue = (int)( ( (double)e.X * 359d/*値の範囲*/ / (double)( this.pictureBoxHS.Bounds.Width - 1/*ピクセルのインデックス*/ ) ) + .5/*四捨五入*/ );
			// Maps the press to hue 0–359 across and saturation 255–0 down, dividing by the last
			// pixel index so both ends are reachable: with the 205×172 picture, x = 102 gives
			// 102×359/204 + 0.5 → 180 and y = 171 gives 255 − 255 = 0.
			this._saturation = 255 - (int)( ( (double)e.Y * 255d/*値の範囲*/ / (double)( this.pictureBoxHS.Bounds.Height - 1/*ピクセルのインデックス*/ ) ) + .5/*四捨五入*/ );

			//コンポーネントの設定
			this.numericUpDown1.Value = this._hue;
			// Setting each control runs its ValueChanged handler when the value differs; the hue
			// handler recomputes RGB with the old saturation, then the saturation handler
			// recomputes it with both new values. After hsPointerCapture is set, the refresh below
			// repaints without the pointer, because pictureBoxHS_Paint skips it while dragging.
			this.numericUpDown2.Value = this._saturation;

			//色相彩度ポインタのキャプチャ開始
			this.hsPointerCapture = true;

			//マウスのキャプチャ開始
			this.pictureBoxHS.Capture = true;

			//色相彩度ポインタの再描画
			this.pictureBoxHS.Refresh();
		}

		/// <summary>
		/// 色相彩度表示コントロールのマウス移動時イベントハンドラです。
		/// </summary>
		/// <param name="sender">イベントの送信者</param>
		/// <param name="e">イベントデータ</param>
		private void pictureBoxHS_MouseMove( object sender, MouseEventArgs e ) {
			//キャプチャ中？
			if( this.hsPointerCapture == false ) {
				// Only a drag started by pictureBoxHS_MouseDown updates values; plain hovering
				// returns here.
				return;
			}

			//座標の取得
			bool bIsOut = false;
			// With mouse capture, e can lie outside the box; the point is clamped to the last
			// pixel index on each axis and the cursor is pulled back onto the clamped point.
			int nX = e.X;
			int nY = e.Y;
			Point ptScr;

			//表示領域からはみ出ている？
			if(
				( nX < 0 ) ||
				( nX > ( this.pictureBoxHS.Bounds.Width - 1 ) ) ||
				( nY < 0 ) ||
				( nY > ( this.pictureBoxHS.Bounds.Height - 1 ) )
			) {
				if( nX < 0 ) {
					nX = 0;
				}
				if( nX > ( this.pictureBoxHS.Bounds.Width - 1 ) ) {
					nX = this.pictureBoxHS.Bounds.Width - 1;
				}
				if( nY < 0 ) {
					nY = 0;
				}
				if( nY > ( this.pictureBoxHS.Bounds.Height - 1 ) ) {
					nY = this.pictureBoxHS.Bounds.Height - 1;
				}
				bIsOut = true;
			}

			//移動先にカーソルを合わせる
			if( bIsOut ) {
				// PointToScreen is called on the form, so the point is first shifted by panelHS's
				// position on the form and pictureBoxHS's position inside panelHS to turn box
				// coordinates into form coordinates.
				ptScr = this.PointToScreen( new Point( nX, nY ) );
				ptScr.Offset( this.panelHS.Bounds.Location );
				ptScr.Offset( this.pictureBoxHS.Bounds.Location );
				Cursor.Position = ptScr;
			}

			//色相彩度の取得
			this._hue = (int)( ( (double)nX * 359d/*値の範囲*/ / (double)( this.pictureBoxHS.Bounds.Width - 1/*ピクセルのインデックス*/ ) ) + .5/*四捨五入*/ );
			// Same mapping as in pictureBoxHS_MouseDown, applied to the clamped point.
			this._saturation = 255 - (int)( ( (double)nY * 255d/*値の範囲*/ / (double)( this.pictureBoxHS.Bounds.Height - 1/*ピクセルのインデックス*/ ) ) + .5/*四捨五入*/ );

			//コンポーネントの設定
			this.numericUpDown1.Value = this._hue;
			// No Refresh here: the ValueChanged handlers call RefreshPictures, and
			// pictureBoxHS_Paint leaves the pointer out until the drag ends.
			this.numericUpDown2.Value = this._saturation;

		}

		/// <summary>
		/// 色相彩度表示コントロールのマウスアップイベントハンドラです。
		/// </summary>
		/// <param name="sender">イベントの送信者</param>
		/// <param name="e">イベントデータ</param>
		private void pictureBoxHS_MouseUp( object sender, MouseEventArgs e ) {
			//キャプチャ中だった？
			bool bCaptureBak = this.hsPointerCapture;

			//キャプチャを解除
			this.hsPointerCapture = false;
			// Capture is released even when no drag was running; the refresh is skipped in that
			// case because the pointer was never hidden.
			this.pictureBoxHS.Capture = false;

			//キャプチャ中だった？
			if( bCaptureBak ) {
				//描画を更新
				this.pictureBoxHS.Refresh();
			}
		}

		/// <summary>
		/// Ｌ表示コントロールのマウスダウンイベントハンドラです。
		/// </summary>
		/// <param name="sender">イベントの送信者</param>
		/// <param name="e">イベントデータ</param>
		private void panelL_MouseDown( object sender, MouseEventArgs e ) {
			//左クリック？
			if( e.Button != MouseButtons.Left ) {
				return;
			}

			//座標の取得
			int nY = e.Y + this.panelL.Bounds.Y;

			//指定した座標よりも上にある？
			if( nY < ( this.panelL.Bounds.Y + this.pictureBoxL.Bounds.Y ) ) {
				//Yz座標を一番上に移動させる
				nY = this.panelL.Bounds.Y + this.pictureBoxL.Bounds.Y;
			}
			//指定した座標よりも下にある？
			else if( nY > ( this.panelL.Bounds.Y + this.pictureBoxL.Bounds.Bottom ) ) {
				//Yz座標を一番下に移動させる
				nY = this.panelL.Bounds.Y + this.pictureBoxL.Bounds.Bottom;
			}

			//カーソルの位置を変更
			int nX = this.trianglePointer.Bounds.X;
			// nY is now a form coordinate clamped to pictureBoxL's span, 12+3 = 15 to 12+175 = 187
			// with the designer layout, and the cursor is moved there at the slider's left edge.
			Point ptScr = this.PointToScreen( new Point( nX, nY ) );
			Cursor.Position = ptScr;

			//三角ポインタの位置変更
			nY = nY - this.trianglePointer.Bounds.Height / 2;
			// Centres the 16-px slider on nY by moving it up 8 px; under BoundsSpecified.Y only
			// the Y argument is used.
			this.trianglePointer.SetBounds( 0, nY, 0, 0, BoundsSpecified.Y );

			//キャプチャ開始
			this.trianglePointerCapture = true;
			// The grab point is the slider's vertical centre, so trianglePointer_MouseMove, which
			// now receives the captured mouse, keeps the centre under the cursor; lightness is not
			// changed here, only by the following moves.
			this.triangleFirstPoint = new Point( 0, this.trianglePointer.Bounds.Height / 2 );

			//マウスのキャプチャ開始
			this.trianglePointer.Capture = true;
		}

		/// <summary>
		/// Ｌ表示コントロールのマウスアップイベントハンドラです。
		/// </summary>
		/// <param name="sender">イベントの送信者</param>
		/// <param name="e">イベントデータ</param>
		private void panelL_MouseUp( object sender, MouseEventArgs e ) {
			//マウスキャプチャ解除
			this.trianglePointer.Capture = false;
			this.trianglePointerCapture = false;
		}

		/// <summary>
		/// Ｌ表示コントロールのマウスダウンイベントハンドラです。
		/// </summary>
		/// <param name="sender">イベントの送信者</param>
		/// <param name="e">イベントデータ</param>
		private void pictureBoxL_MouseDown( object sender, MouseEventArgs e ) {
			//左クリック？
			if( e.Button != MouseButtons.Left ) {
				return;
			}

			//座標の取得
			int nY = e.Y + this.panelL.Bounds.Y + this.pictureBoxL.Bounds.Y;

			//カーソルの位置を変更
			int nX = this.trianglePointer.Bounds.X;
			// e.Y is relative to pictureBoxL, so its offset inside panelL and panelL's offset on
			// the form are both added to reach form coordinates.
			Point ptScr = this.PointToScreen( new Point( nX, nY ) );
			Cursor.Position = ptScr;

			//三角ポインタの位置変更
			nY = nY - this.trianglePointer.Bounds.Height / 2;
			this.trianglePointer.SetBounds( 0, nY, 0, 0, BoundsSpecified.Y );

			//キャプチャ開始
			this.trianglePointerCapture = true;
			this.triangleFirstPoint = new Point( 0, this.trianglePointer.Bounds.Height / 2 );

			//マウスのキャプチャ開始
			this.trianglePointer.Capture = true;
		}

		/// <summary>
		/// Ｌ表示コントロールのマウスアップイベントハンドラです。
		/// </summary>
		/// <param name="sender">イベントの送信者</param>
		/// <param name="e">イベントデータ</param>
		private void pictureBoxL_MouseUp( object sender, MouseEventArgs e ) {
			//マウスキャプチャ解除
			this.trianglePointer.Capture = false;
			this.trianglePointerCapture = false;
		}

		/// <summary>
		/// ウインドウのマウスダウンイベントハンドラです。
		/// </summary>
		/// <param name="sender">イベントの送信者</param>
		/// <param name="e">イベントデータ</param>
		private void ColorEditDialog_MouseDown( object sender, MouseEventArgs e ) {
			//左クリック？
			if( e.Button != MouseButtons.Left ) {
				return;
			}

			//Ｌ表示領域の取得
			Rectangle rcL = new Rectangle( this.panelL.Bounds.Right, this.panelL.Bounds.Y + this.pictureBoxL.Bounds.Y, this.trianglePointer.Bounds.Right - this.panelL.Bounds.Right + 1, this.pictureBoxL.Bounds.Height );

			//指定した領域にはいっている？
			if( rcL.Contains( e.Location ) ) {
				//座標の取得
				int nY = e.Y;
				// rcL covers, in form coordinates, the strip from panelL's right edge to one pixel
				// past the slider's right edge over pictureBoxL's height, x 245–254 and y 15–186
				// with the designer sizes; a press there starts a slider drag.
				int nX = e.X;
				if( e.X < this.trianglePointer.Bounds.X ) {
					// Presses between panelL and the slider are moved right onto the slider's left
					// edge.
					nX = this.trianglePointer.Bounds.X;
				}

				//カーソルの位置を変更
				Point ptScr = this.PointToScreen( new Point( nX, nY ) );
				Cursor.Position = ptScr;

				//三角ポインタの位置変更
				nY = nY - this.trianglePointer.Bounds.Height / 2;
				this.trianglePointer.SetBounds( 0, nY, 0, 0, BoundsSpecified.Y );

				//キャプチャ開始
				this.trianglePointerCapture = true;
				// Unlike the other press handlers, the grab point keeps the cursor's horizontal
				// offset within the slider.
				this.triangleFirstPoint = new Point( nX - this.trianglePointer.Bounds.X, this.trianglePointer.Bounds.Height / 2 );

				//マウスのキャプチャ開始
				this.trianglePointer.Capture = true;

			}
		}

		/// <summary>
		/// ウインドウのマウスアップイベントハンドラです。
		/// </summary>
		/// <param name="sender">イベントの送信者</param>
		/// <param name="e">イベントデータ</param>
		private void ColorEditDialog_MouseUp( object sender, MouseEventArgs e ) {
			//マウスキャプチャ解除
			this.trianglePointer.Capture = false;
			this.trianglePointerCapture = false;
		}

		/// <summary>
		/// 三角ポインタのマウスダウンイベントハンドラです。
		/// </summary>
		/// <param name="sender">イベントの送信者</param>
		/// <param name="e">イベントデータ</param>
		private void trianglePointer_MouseDown( object sender, MouseEventArgs e ) {
			//左クリック？
			if( e.Button != MouseButtons.Left ) {
				return;
			}

			//キャプチャ開始
			this.trianglePointerCapture = true;
			// Pressing the slider itself keeps the exact point grabbed, so the drag moves it by
			// the cursor's change in Y without a jump.
			this.triangleFirstPoint = e.Location;

			//マウスのキャプチャ開始
			this.trianglePointer.Capture = true;
		}

		/// <summary>
		/// 三角ポインタのマウス移動イベントハンドラです。
		/// </summary>
		/// <param name="sender">イベントの送信者</param>
		/// <param name="e">イベントデータ</param>
		private void trianglePointer_MouseMove( object sender, MouseEventArgs e ) {
			//キャプチャ中？
			if( this.trianglePointerCapture == false ) {
				return;
			}

			// rc is the slider's current bounds in form coordinates; ptScr is the cursor turned
			// from slider-relative into form coordinates so it can be moved back when clamped.
			Rectangle rc = this.trianglePointer.Bounds;
			Point ptScr = e.Location;
			ptScr.Offset( rc.Location );

			//調整
			bool bIsMove = false;
			// Keeps the cursor within the slider's horizontal span; any clamp sets bIsMove so the
			// cursor is repositioned at the end.
			if( ptScr.X < rc.Left ) {
				ptScr.X = rc.Left;
				bIsMove = true;
			}
			if( ptScr.X > rc.Right ) {
				ptScr.X = rc.Right;
				bIsMove = true;
			}

			//差分
			int nDiffY = e.Location.Y - this.triangleFirstPoint.Y;

			//座標の移動
			rc.Offset( 0, nDiffY );

			//有効範囲
			int nMinY = this.panelL.Bounds.Top + this.pictureBoxL.Bounds.Top - rc.Height / 2;
			int nMaxY = this.panelL.Bounds.Top + this.pictureBoxL.Bounds.Bottom - rc.Height / 2;

			//チェック
			if( rc.Top < nMinY ) {
				nDiffY += nMinY - rc.Top;
				ptScr.Y += nDiffY;
				if( ptScr.Y < nMinY ) {
					ptScr.Y = nMinY;
				}
				bIsMove = true;
				rc.Y = nMinY;
			}
			if( rc.Top > nMaxY ) {
				nDiffY -= rc.Top - nMaxY;
				ptScr.Y += nDiffY;
				if( ptScr.Y > ( nMaxY + rc.Height ) ) {
					ptScr.Y = nMaxY + rc.Height;
				}
				bIsMove = true;
				rc.Y = nMaxY;
			}

			//調整があった？
			if( bIsMove ) {
				//調整した位置にカーソルを合わせる
				Point pt = this.PointToScreen( ptScr );
				Cursor.Position = pt;
			}

			//三角ポインタの位置変更
			this.trianglePointer.SetBounds( 0, rc.Y, 0, 0, BoundsSpecified.Y );

			// Lightness is the slider centre's distance above pictureBoxL's bottom scaled to 0–255
			// and truncated: top 7 gives 187−15 = 172 → 255, top 179 gives 0, and top 93 gives
			// 86/172×255 = 127.5 → 127.
			int nL = this.panelL.Bounds.Top + this.pictureBoxL.Bounds.Bottom - ( rc.Y + rc.Height / 2 );
			nL = (int)( (double)nL / (double)this.pictureBoxL.Bounds.Height * 255d );
			// Setting numericUpDown3 runs numericUpDown3_ValueChanged, which recomputes RGB and
			// calls UpdateLPointer, so the slider snaps to the position derived from the stored
			// lightness. EventHandlerConnectRgb removes before adding, so the nested detach and
			// reattach inside UpdateNumericUpDownRgb still leaves one subscription per control.
			this._lightness = nL;

			//イベントハンドラを無効にする
			this.EventHandlerConnectRgb( false );

			//コンポーネントの設定
			this.numericUpDown3.Value = this._lightness;

			//イベントハンドラを有効にする
			this.EventHandlerConnectRgb( true );
		}

		/// <summary>
		/// 三角ポインタのマウスアップイベントハンドラです。
		/// </summary>
		/// <param name="sender">イベントの送信者</param>
		/// <param name="e">イベントデータ</param>
		private void trianglePointer_MouseUp( object sender, MouseEventArgs e ) {
			//マウスキャプチャ解除
			this.trianglePointer.Capture = false;
			this.trianglePointerCapture = false;
		}

		/// <summary>
		/// 色相彩度表示コントロールの描画イベントハンドラです。
		/// </summary>
		/// <param name="sender">イベントの送信者</param>
		/// <param name="e">イベントデータ</param>
		private void pictureBoxHS_Paint( object sender, PaintEventArgs e ) {
			//キャプチャ中？
			if( this.hsPointerCapture ) {
				//ポインタは描画しない
				return;
			}

			// Only the pointer is drawn here; the hue–saturation image is the PictureBox Image,
			// which the control paints before raising Paint.
			Graphics g = e.Graphics;
			System.Drawing.Drawing2D.GraphicsState gs = g.Save();

			//色相彩度ポインタ
			Point ptHS = new Point( (int)( (double)this.pictureBoxHS.Bounds.Width * (double)this._hue / 359d + .5 ), (int)( (double)this.pictureBoxHS.Bounds.Height * (double)( 255 - this._saturation ) / 255d + .5 ) );
			Rectangle[] rc = new Rectangle[4];
			// Four small bars, one on each side of the point with a 4-px gap around it, form a
			// crosshair that leaves the chosen colour uncovered.
			rc[0] = new Rectangle(ptHS.X - 1, ptHS.Y - 9, 3, 5 );
			rc[1] = new Rectangle(ptHS.X + 5, ptHS.Y - 1, 5, 3 );
			rc[2] = new Rectangle(ptHS.X - 1, ptHS.Y + 5, 3, 5 );
			rc[3] = new Rectangle(ptHS.X - 9, ptHS.Y - 1, 5, 3 );
			SolidBrush sb = new SolidBrush( Color.Black );
			foreach( Rectangle r in rc ) {
				g.FillRectangle( sb, r );
			}

			g.Restore( gs );
		}

		/// <summary>
		/// Ｌ表示コントロールの描画イベントハンドラです。
		/// </summary>
		/// <param name="sender">イベントの送信者</param>
		/// <param name="e">イベントデータ</param>
		private void pictureBoxL_Paint( object sender, PaintEventArgs e ) {
			Graphics g = e.Graphics;
			System.Drawing.Drawing2D.GraphicsState gs = g.Save();

			Rectangle rc = this.pictureBoxL.ClientRectangle;
			Point pt1, pt2;

			// The gradient shows every lightness at the current hue and saturation, taken from the
			// numeric controls.
			double dH = this.conv360To2Pai( decimal.ToInt32( this.numericUpDown1.Value ) );
			double dS = this.conv255To1( decimal.ToInt32( this.numericUpDown2.Value ) );

			//描画するカラーの配列
			Color[] clrArray = new Color[256];
			// Entry 0 is lightness 255 and entry 255 is lightness 0, so the top of the strip is
			// the lightest.
			for( int i = 255; i >= 0; i-- ) {
				double dR, dG, dB;
				this.hsl2rgb( dH, dS, this.conv255To1( i ), out dR, out dG, out dB );
				clrArray[255 - i] = Color.FromArgb( 255, (byte)this.conv1To255( dR ), (byte)this.conv1To255(dG), (byte)this.conv1To255( dB ) );
			}

			//描画
			for( int i = 0; i < rc.Height; i++ ) {
				//描画する座標の取得
				pt1 = new Point( rc.X, rc.Y + i );
				pt2 = new Point( rc.Right, rc.Y + i );

				//線の作成と描画
				Pen p = new Pen( clrArray[(int)( (double)( 255 * i/*描画領域の割合*/ ) / (double)( rc.Height - 1/*ピクセルのインデックス終端の取得*/ ) )], 1 );
				g.DrawLine( p, pt1, pt2 );
				p.Dispose();
			}

			g.Restore( gs );
		}

		/// <summary>
		/// プレビューコントロールの描画イベントハンドラです。
		/// </summary>
		/// <param name="sender">イベントの送信者</param>
		/// <param name="e">イベントデータ</param>
		private void pictureBoxPreview_Paint( object sender, PaintEventArgs e ) {
			Graphics g = e.Graphics;
			System.Drawing.Drawing2D.GraphicsState gs = g.Save();

			Rectangle rc = this.pictureBoxPreview.ClientRectangle;

			//色を塗る
			SolidBrush sb = new SolidBrush( Color.FromArgb( 255, this._red, this._green, this._blue ) );
			// Fills the whole client area with the current RGB fields; RefreshPictures repaints it
			// after every change.
			g.FillRectangle( sb, rc );

			g.Restore( gs );
		}
		#endregion

		#region 動作メソッド

		/// <summary>
		/// ＲＧＢを更新する
		/// </summary>
		private void UpdateNumericUpDownRgb() {
			//ＲＧＢ変換
			this.Hsl2Rgb( this._hue, this._saturation, this._lightness, out this._red, out this._green, out this._blue );

			//イベントハンドラを無効にする
			this.EventHandlerConnectRgb( false );
			//コンポーネントの設定
			this.numericUpDown4.Value = this._red;
			// These writes happen with the RGB handlers detached; otherwise each would run
			// UpdateNumericUpDownHsl and overwrite the HSL just chosen with values rounded through
			// RGB.
			this.numericUpDown5.Value = this._green;
			this.numericUpDown6.Value = this._blue;
			//イベントハンドラを有効にする
			this.EventHandlerConnectRgb( true );

		}
		/// <summary>
		/// ＨＳＬを更新する
		/// </summary>
		private void UpdateNumericUpDownHsl() {
			//ＨＳＬ変換
			this.Rgb2Hsl( this._red, this._green, this._blue, out this._hue, out this._saturation, out this._lightness );

			//イベントハンドラを無効にする
			this.EventHandlerConnectHsl( false );
			//コンポーネントの設定
			this.numericUpDown1.Value = this._hue;
			// Written with the HSL handlers detached, so they do not run Hsl2Rgb and replace the
			// RGB values the user entered.
			this.numericUpDown2.Value = this._saturation;
			this.numericUpDown3.Value = this._lightness;
			//イベントハンドラを有効にする
			this.EventHandlerConnectHsl( true );
		}

		/// <summary>
		/// ＨＳＬ数値の変化時イベントハンドラをコネクションする
		/// </summary>
		/// <param name="connectCase">true:接続,false:切断</param>
		private void EventHandlerConnectHsl( bool connectCase ) {
			//切断
			if( connectCase == false ) {
				// Removing a delegate that is not subscribed leaves the event unchanged, so a
				// repeated detach has no effect.
				this.numericUpDown1.ValueChanged -= this._numericUpDown1ValueChanged;
				this.numericUpDown2.ValueChanged -= this._numericUpDown2ValueChanged;
				this.numericUpDown3.ValueChanged -= this._numericUpDown3ValueChanged;
				return;
			}
			//接続
			this.numericUpDown1.ValueChanged += this._numericUpDown1ValueChanged;
			this.numericUpDown2.ValueChanged += this._numericUpDown2ValueChanged;
			this.numericUpDown3.ValueChanged += this._numericUpDown3ValueChanged;
		}
		/// <summary>
		/// ＲＧＢ数値の変化時イベントハンドラをコネクションする
		/// </summary>
		/// <param name="connectCase">true:接続,false:切断</param>
		private void EventHandlerConnectRgb( bool connectCase ) {
			//切断
			if( connectCase == false ) {
				this.numericUpDown4.ValueChanged -= this._numericUpDown4ValueChanged;
				this.numericUpDown5.ValueChanged -= this._numericUpDown5ValueChanged;
				this.numericUpDown6.ValueChanged -= this._numericUpDown6ValueChanged;
				return;
			}
			//接続
			this.numericUpDown4.ValueChanged -= this._numericUpDown4ValueChanged;
			this.numericUpDown5.ValueChanged -= this._numericUpDown5ValueChanged;
			this.numericUpDown6.ValueChanged -= this._numericUpDown6ValueChanged;
			this.numericUpDown4.ValueChanged += this._numericUpDown4ValueChanged;
			this.numericUpDown5.ValueChanged += this._numericUpDown5ValueChanged;
			this.numericUpDown6.ValueChanged += this._numericUpDown6ValueChanged;
		}


		/// <summary>
		/// 色の表示を更新する
		/// </summary>
		private void RefreshPictures() {
			//プレビュー
			this.pictureBoxPreview.Refresh();
			//色相・彩度表示
			this.pictureBoxHS.Refresh();
			//Ｌ表示
			this.pictureBoxL.Refresh();
			//Ｌポインタ
			this.UpdateLPointer();
		}

		/// <summary>
		/// Ｌポインタを更新する
		/// </summary>
		private void UpdateLPointer() {
			// Inverse of the drag mapping, rounded: lightness 255 puts the slider top at 187−172−8
			// = 7, lightness 0 at 179, and lightness 128 at 187−86−8 = 93.
			int nY;
			nY = this.panelL.Bounds.Top + this.pictureBoxL.Bounds.Bottom;
			nY -= (int)( (double)this.pictureBoxL.Bounds.Height * (double)this._lightness / 255d + .5 );
			nY -= this.trianglePointer.Bounds.Height / 2;
			this.trianglePointer.SetBounds( 0, nY, 0, 0, BoundsSpecified.Y );
		}

		/// <summary>
		/// RGB >>> HSL
		/// </summary>
		/// <param name="nR">R</param>
		/// <param name="nG">G</param>
		/// <param name="nB">B</param>
		/// <param name="nH">H</param>
		/// <param name="nS">S</param>
		/// <param name="nL">L</param>
		private void Rgb2Hsl( int nR, int nG, int nB, out int nH, out int nS, out int nL ) {
			//変換
			double dH, dS, dL;
			// Clamps each channel to 0–255, converts through radians and 0–1, then rounds back;
			// pure red (255,0,0) gives hue 0, saturation 255, lightness 128.
			this.rgb2hsl( this.conv255To1( nR ), this.conv255To1( nG ), this.conv255To1( nB ), out dH, out dS, out dL );

			//戻り値の設定
			nH = this.conv2PaiTo360( dH );
			nS = this.conv1To255( dS );
			nL = this.conv1To255( dL );
		}

		/// <summary>
		/// RGB >>> HSL
		///	R,G,B from 0 to 1	(floating point)
		///	H from 0 to 2π (radian)
		///	S,L from 0 to 1
		/// </summary>
		/// <param name="R"></param>
		/// <param name="G"></param>
		/// <param name="B"></param>
		/// <param name="H"></param>
		/// <param name="S"></param>
		/// <param name="L"></param>
		private void rgb2hsl( double R, double G, double B, out double H, out double S, out double L ) {
			// Max and min are found by comparison; on ties the earlier channel wins for max and
			// the later for min, which yields the same value either way.
			double max, min;

			// Get variables
			if( R >= G && R >= B ) {
				max = R;
			}
			else if( G >= B ) {
				max = G;
			}
			else {
				max = B;
			}

			if( R < G && R < B ) {
				min = R;
			}
			else if( G < B ) {
				min = G;
			}
			else {
				min = B;
			}

			// Lightness is the midpoint of max and min; equal channels, any grey including black
			// and white, give hue and saturation 0.
			double h = 0.0;
			double s;
			double l = ( max + min ) / 2.0;

			// Calculate

			if( max == min ) {
				s = h = 0.0;
			}
			else {
				// Saturation divides the range by max+min up to l = 0.5 and by 2−(max+min) above
				// it, so it stays within 0–1 and neither divisor is zero once max ≠ min.
				if( l <= 0.5 ) {
					s = ( max - min ) / ( max + min );
				}
				else {
					s = ( max - min ) / ( 2.0 - ( max + min ) );
				}

				// Each Cx is how far a channel lies below max as a fraction of the range; the
				// channel at max selects a sector starting at 0, 2π/3 or 4π/3.
				double Cr = ( max - R ) / ( max - min );
				double Cg = ( max - G ) / ( max - min );
				double Cb = ( max - B ) / ( max - min );

				// Green-max example: (0,1,0) gives Cr = 1, Cb = 1 and h = π/3×(2+1−1) = 2π/3.
				if( R == max ) {
					h = ( Math.PI / 3 ) * ( Cb - Cg );
				}
				else if( G == max ) {
					h = ( Math.PI / 3 ) * ( 2 + Cr - Cb );
				}
				else if( B == max ) {
					h = ( Math.PI / 3 ) * ( 4 + Cg - Cr );
				}

				// Red-max colours with blue above green come out negative and are wrapped:
				// (1,0,0.5) gives π/3×(0.5−1) = −π/6, stored as 11π/6.
				if( h < 0 ) {
					h += ( 2 * Math.PI );
				}
			}

			// Check values
			H = h;
			S = s;
			L = l;
		}

		/// <summary>
		/// HSL >>> RGB
		/// </summary>
		/// <param name="nH"></param>
		/// <param name="nS"></param>
		/// <param name="nL"></param>
		/// <param name="nR"></param>
		/// <param name="nG"></param>
		/// <param name="nB"></param>
		private void Hsl2Rgb( int nH, int nS, int nL, out int nR, out int nG, out int nB ) {
			//変換
			double dR, dG, dB;
			// Hue goes through conv360To2Pai, so 359 maps to a full 2π turn; the channels are then
			// clamped and rounded to 0–255.
			this.hsl2rgb( this.conv360To2Pai( nH ), this.conv255To1( nS ), this.conv255To1( nL ), out dR, out dG, out dB );

			//戻り値の設定
			nR = this.conv1To255( dR );
			nG = this.conv1To255( dG );
			nB = this.conv1To255( dB );
		}

		/// <summary>
		/// HSL >>> RGB
		///	R,G,B from 0 to 1	(floating point)
		///	H from 0 to 2π (radian)
		///	S,L from 0 to 1
		/// </summary>
		/// <param name="H"></param>
		/// <param name="S"></param>
		/// <param name="L"></param>
		/// <param name="R"></param>
		/// <param name="G"></param>
		/// <param name="B"></param>
		private void hsl2rgb( double H, double S, double L, out double R, out double G, out double B ) {
			double M1, M2;

			// Calculate

			if( L <= 0.5 ) {
				// M2 is the highest channel value and M1 = 2L − M2 the lowest; for H = 0, S = 1, L
				// = 0.5 these are 1 and 0.
				M2 = L * ( 1 + S );
			}
			else {
				M2 = L + S - ( L * S );
			}

			M1 = 2 * L - M2;

			double r, g, b;
			// With no saturation all three channels equal the lightness and the hue is ignored.
			if( S == 0 ) {
				r = g = b = L;
			}
			else {
				// Red and blue sample the same curve 120° either side of the hue; for pure red, r
				// samples 2π/3 (plateau, M2 = 1), g samples 0 (start of the rise, M1 = 0) and b
				// samples −2π/3 wrapped to 4π/3 (M1 = 0).
				r = hsl2rgbSub( M1, M2, H + 2.0 * Math.PI / 3.0/*H + 120 degrees*/ );
				g = hsl2rgbSub( M1, M2, H );
				b = hsl2rgbSub( M1, M2, H - 2.0 * Math.PI / 3.0/*H - 120 degrees*/ );
			}

			// Check values
			R = r;
			G = g;
			B = b;
		}

		/// <summary>
		/// HSL >>> RGB 補助処理
		/// </summary>
		/// <param name="M1"></param>
		/// <param name="M2"></param>
		/// <param name="h"></param>
		/// <returns></returns>
		private double hsl2rgbSub( double M1, double M2, double h ) {
			// Set hue between 0 and 2PI
			if( h < 0 ) {
				// A single wrap suffices because callers pass H within 0–2π shifted by at most
				// 2π/3.
				h = h + 2.0 * Math.PI;
			}
			else if( h > 2.0 * Math.PI ) {
				h = h - 2.0 * Math.PI;
			}

			// Calculate value
			double v;
			// Piecewise curve over one turn: rises from M1 to M2 over the first 60°, holds M2 to
			// 180°, falls back to M1 by 240° and stays at M1 for the rest.
			if( h < ( Math.PI / 3.0 ) ) {
				v = M1 + ( M2 - M1 ) * h / ( Math.PI / 3.0 );
			}
			else if( h < Math.PI ) {
				v = M2;
			}
			else if( h < ( 4 * Math.PI / 3.0 ) ) {
				v = M1 + ( M2 - M1 ) * ( 4.0 * Math.PI / 3.0 - h ) / ( Math.PI / 3.0 );
			}
			else {
				v = M1;
			}

			return v;
		}

		/// <summary>
		/// 0-255 >>> 0-1
		/// </summary>
		/// <param name="nValue"></param>
		/// <returns></returns>
		private double conv255To1( int nValue ) {

			//判定
			if( nValue < 0 ) {
				// Out-of-range input is clamped first, so the result is always 0–1; 128 gives
				// 0.50196.
				nValue = 0;
			}
			else if( nValue > 255 ) {
				nValue = 255;
			}

			//算出して返す
			return (double)nValue / 255d;
		}
		/// <summary>
		/// 0-1 >>> 0-255
		/// </summary>
		/// <param name="dValue"></param>
		/// <returns></returns>
		private int conv1To255( double dValue ) {

			//判定
			if( dValue < 0 ) {
				// Clamps to 0–1, then rounds half up: 0.5 gives 127.5+0.5 → 128.
				dValue = 0;
			}
			else if( dValue > 1 ) {
				dValue = 1;
			}

			//算出して返す
			return (int)( dValue * 255d + .5 );
		}

		/// <summary>
		/// 0-359 >>> 0-2π
		/// </summary>
		/// <param name="nValue"></param>
		/// <returns></returns>
		private double conv360To2Pai( int nValue ) {

			//判定
			if( nValue < 0 ) {
				// The 0–359 scale is stretched over the full 360°, so 359 maps to 2π, the same hue
				// as 0; 180 gives 180.5° ≈ 3.150 rad.
				nValue = 0;
			}
			else if( nValue > 359 ) {
				nValue = 359;
			}

			//算出
			double nRet = (double)nValue * 360d / 359d;
			nRet = nRet / 180d * Math.PI;

			//戻り値を返す
			return nRet;
		}
		/// <summary>
		/// 0-2π >>> 0-359
		/// </summary>
		/// <param name="dValue"></param>
		/// <returns></returns>
		private int conv2PaiTo360( double dValue ) {

			//判定
			if( dValue < 0 ) {
				dValue = 0;
			}
			else if( dValue > 2 * Math.PI ) {
				dValue = 2 * Math.PI;
			}

			//算出
			dValue = dValue / Math.PI * 180d;
			// Inverse of conv360To2Pai with rounding: π gives 180×359/360 = 179.5 → 180, and 2π
			// gives 359.
			int nRet = (int)( dValue * ( 359d / 360d ) + .5 );

			//戻り値を返す
			return nRet;
		}

		/// <summary>
		/// 色数値コントロールの設定
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void colorNumericUpDowns_Enter( object sender, EventArgs e ) {
			// All six numeric controls share this Enter handler; it selects the whole text on
			// focus, so typing replaces the value.
			if( sender == this.numericUpDown1 ) {
				numericUpDown1.Select( 0, numericUpDown1.Text.Length );
			}
			else if( sender == this.numericUpDown2 ) {
				numericUpDown2.Select( 0, numericUpDown2.Text.Length );
			}
			else if( sender == this.numericUpDown3 ) {
				numericUpDown3.Select( 0, numericUpDown3.Text.Length );
			}
			else if( sender == this.numericUpDown4 ) {
				numericUpDown4.Select( 0, numericUpDown4.Text.Length );
			}
			else if( sender == this.numericUpDown5 ) {
				numericUpDown5.Select( 0, numericUpDown5.Text.Length );
			}
			else if( sender == this.numericUpDown6 ) {
				numericUpDown6.Select( 0, numericUpDown6.Text.Length );
			}
		}

		/// <summary>
		/// 色数値コントロールのＩＭＥ設定
		/// </summary>
		private void SetImeMode() {
			// Puts the IME into alphanumeric mode for each numeric control, so digits are entered
			// directly.
			this.numericUpDown1.ImeMode = ImeMode.Alpha;
			this.numericUpDown2.ImeMode = ImeMode.Alpha;
			this.numericUpDown3.ImeMode = ImeMode.Alpha;
			this.numericUpDown4.ImeMode = ImeMode.Alpha;
			this.numericUpDown5.ImeMode = ImeMode.Alpha;
			this.numericUpDown6.ImeMode = ImeMode.Alpha;
		}

		#endregion

		#region Windows フォーム デザイナによって生成されたコード
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// trianglePointer is added to the form itself, so its Bounds are form coordinates; the
		/// slider code combines them with panelL's Bounds plus pictureBoxL's Bounds, which are
		/// relative to panelL.
		/// </summary>
		private PictureBox trianglePointer;
		private PictureBox pictureBoxPreview;
		private Label label1;
		private Label label2;
		private Label label3;
		/// <summary>
		/// Hue control; InitializeComponent sets its Maximum to 359, while the other five stop at
		/// 255.
		/// </summary>
		private CustomControls.NumericUpDownEx numericUpDown1;
		private CustomControls.NumericUpDownEx numericUpDown2;
		private CustomControls.NumericUpDownEx numericUpDown3;
		private Label label4;
		private Label label5;
		private Label label6;
		private CustomControls.NumericUpDownEx numericUpDown4;
		private CustomControls.NumericUpDownEx numericUpDown5;
		private CustomControls.NumericUpDownEx numericUpDown6;
		private Button buttonOK;
		private Button buttonCancel;
		private Panel panelHS;
		/// <summary>
		/// pictureBoxHS sits inside panelHS, so its Bounds are relative to panelHS, which
		/// pictureBoxHS_MouseMove accounts for when moving the cursor.
		/// </summary>
		private PictureBox pictureBoxHS;
		private Panel panelL;
		private PictureBox pictureBoxL;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose( bool disposing ) {
			if( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ColorEditDialog ) );
			this.trianglePointer = new System.Windows.Forms.PictureBox();
			this.pictureBoxPreview = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.numericUpDown1 = new EvvoDex.Template.CustomControls.NumericUpDownEx();
			this.numericUpDown2 = new EvvoDex.Template.CustomControls.NumericUpDownEx();
			this.numericUpDown3 = new EvvoDex.Template.CustomControls.NumericUpDownEx();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.numericUpDown4 = new EvvoDex.Template.CustomControls.NumericUpDownEx();
			this.numericUpDown5 = new EvvoDex.Template.CustomControls.NumericUpDownEx();
			this.numericUpDown6 = new EvvoDex.Template.CustomControls.NumericUpDownEx();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.panelHS = new System.Windows.Forms.Panel();
			this.pictureBoxHS = new System.Windows.Forms.PictureBox();
			this.panelL = new System.Windows.Forms.Panel();
			this.pictureBoxL = new System.Windows.Forms.PictureBox();
			( (System.ComponentModel.ISupportInitialize)( this.trianglePointer ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.pictureBoxPreview ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.numericUpDown1 ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.numericUpDown2 ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.numericUpDown3 ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.numericUpDown4 ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.numericUpDown5 ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.numericUpDown6 ) ).BeginInit();
			this.panelHS.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.pictureBoxHS ) ).BeginInit();
			this.panelL.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.pictureBoxL ) ).BeginInit();
			this.SuspendLayout();
			// 
			// trianglePointer
			// 
			this.trianglePointer.Image = ( (System.Drawing.Image)( resources.GetObject( "trianglePointer.Image" ) ) );
			this.trianglePointer.Location = new System.Drawing.Point( 243, 9 );
			this.trianglePointer.Margin = new System.Windows.Forms.Padding( 0 );
			this.trianglePointer.Name = "trianglePointer";
			this.trianglePointer.Size = new System.Drawing.Size( 11, 16 );
			this.trianglePointer.TabIndex = 2;
			this.trianglePointer.TabStop = false;
			this.trianglePointer.MouseMove += new System.Windows.Forms.MouseEventHandler( this.trianglePointer_MouseMove );
			this.trianglePointer.MouseDown += new System.Windows.Forms.MouseEventHandler( this.trianglePointer_MouseDown );
			this.trianglePointer.MouseUp += new System.Windows.Forms.MouseEventHandler( this.trianglePointer_MouseUp );
			// 
			// pictureBoxPreview
			// 
			this.pictureBoxPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBoxPreview.Location = new System.Drawing.Point( 11, 205 );
			this.pictureBoxPreview.Name = "pictureBoxPreview";
			this.pictureBoxPreview.Size = new System.Drawing.Size( 77, 74 );
			this.pictureBoxPreview.TabIndex = 3;
			this.pictureBoxPreview.TabStop = false;
			this.pictureBoxPreview.Paint += new System.Windows.Forms.PaintEventHandler( this.pictureBoxPreview_Paint );
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point( 111, 209 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 45, 12 );
			this.label1.TabIndex = 3;
			this.label1.Text = "色相(&U)";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point( 111, 232 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 44, 12 );
			this.label2.TabIndex = 5;
			this.label2.Text = "彩度(&S)";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point( 111, 255 );
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size( 43, 12 );
			this.label3.TabIndex = 7;
			this.label3.Text = "明度(&L)";
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Location = new System.Drawing.Point( 163, 206 );
			this.numericUpDown1.Maximum = new decimal( new int[] {
            359,
            0,
            0,
            0} );
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size( 55, 19 );
			this.numericUpDown1.TabIndex = 4;
			this.numericUpDown1.Tag = "";
			this.numericUpDown1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown1.Enter += new System.EventHandler( this.colorNumericUpDowns_Enter );
			// 
			// numericUpDown2
			// 
			this.numericUpDown2.Location = new System.Drawing.Point( 163, 229 );
			this.numericUpDown2.Maximum = new decimal( new int[] {
            255,
            0,
            0,
            0} );
			this.numericUpDown2.Name = "numericUpDown2";
			this.numericUpDown2.Size = new System.Drawing.Size( 55, 19 );
			this.numericUpDown2.TabIndex = 6;
			this.numericUpDown2.Tag = "";
			this.numericUpDown2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown2.Enter += new System.EventHandler( this.colorNumericUpDowns_Enter );
			// 
			// numericUpDown3
			// 
			this.numericUpDown3.Location = new System.Drawing.Point( 163, 252 );
			this.numericUpDown3.Maximum = new decimal( new int[] {
            255,
            0,
            0,
            0} );
			this.numericUpDown3.Name = "numericUpDown3";
			this.numericUpDown3.Size = new System.Drawing.Size( 55, 19 );
			this.numericUpDown3.TabIndex = 8;
			this.numericUpDown3.Tag = "";
			this.numericUpDown3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown3.Enter += new System.EventHandler( this.colorNumericUpDowns_Enter );
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point( 235, 209 );
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size( 33, 12 );
			this.label4.TabIndex = 9;
			this.label4.Text = "赤(&R)";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point( 235, 232 );
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size( 33, 12 );
			this.label5.TabIndex = 11;
			this.label5.Text = "緑(&G)";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point( 235, 255 );
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size( 33, 12 );
			this.label6.TabIndex = 13;
			this.label6.Text = "青(&B)";
			// 
			// numericUpDown4
			// 
			this.numericUpDown4.Location = new System.Drawing.Point( 277, 206 );
			this.numericUpDown4.Maximum = new decimal( new int[] {
            255,
            0,
            0,
            0} );
			this.numericUpDown4.Name = "numericUpDown4";
			this.numericUpDown4.Size = new System.Drawing.Size( 55, 19 );
			this.numericUpDown4.TabIndex = 10;
			this.numericUpDown4.Tag = "";
			this.numericUpDown4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown4.Enter += new System.EventHandler( this.colorNumericUpDowns_Enter );
			// 
			// numericUpDown5
			// 
			this.numericUpDown5.Location = new System.Drawing.Point( 277, 229 );
			this.numericUpDown5.Maximum = new decimal( new int[] {
            255,
            0,
            0,
            0} );
			this.numericUpDown5.Name = "numericUpDown5";
			this.numericUpDown5.Size = new System.Drawing.Size( 55, 19 );
			this.numericUpDown5.TabIndex = 12;
			this.numericUpDown5.Tag = "";
			this.numericUpDown5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown5.Enter += new System.EventHandler( this.colorNumericUpDowns_Enter );
			// 
			// numericUpDown6
			// 
			this.numericUpDown6.Location = new System.Drawing.Point( 277, 252 );
			this.numericUpDown6.Maximum = new decimal( new int[] {
            255,
            0,
            0,
            0} );
			this.numericUpDown6.Name = "numericUpDown6";
			this.numericUpDown6.Size = new System.Drawing.Size( 55, 19 );
			this.numericUpDown6.TabIndex = 14;
			this.numericUpDown6.Tag = "";
			this.numericUpDown6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown6.Enter += new System.EventHandler( this.colorNumericUpDowns_Enter );
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point( 270, 14 );
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size( 96, 21 );
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler( this.buttonOK_Click );
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point( 270, 38 );
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size( 96, 21 );
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "キャンセル";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler( this.buttonCancel_Click );
			// 
			// panelHS
			// 
			this.panelHS.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.panelHS.Controls.Add( this.pictureBoxHS );
			this.panelHS.Location = new System.Drawing.Point( 11, 12 );
			this.panelHS.Name = "panelHS";
			this.panelHS.Size = new System.Drawing.Size( 211, 178 );
			this.panelHS.TabIndex = 15;
			// 
			// pictureBoxHS
			// 
			this.pictureBoxHS.BackColor = System.Drawing.SystemColors.Control;
			this.pictureBoxHS.Image = ( (System.Drawing.Image)( resources.GetObject( "pictureBoxHS.Image" ) ) );
			this.pictureBoxHS.Location = new System.Drawing.Point( 3, 3 );
			this.pictureBoxHS.Name = "pictureBoxHS";
			this.pictureBoxHS.Size = new System.Drawing.Size( 205, 172 );
			this.pictureBoxHS.TabIndex = 0;
			this.pictureBoxHS.TabStop = false;
			this.pictureBoxHS.MouseMove += new System.Windows.Forms.MouseEventHandler( this.pictureBoxHS_MouseMove );
			this.pictureBoxHS.MouseDown += new System.Windows.Forms.MouseEventHandler( this.pictureBoxHS_MouseDown );
			this.pictureBoxHS.Paint += new System.Windows.Forms.PaintEventHandler( this.pictureBoxHS_Paint );
			this.pictureBoxHS.MouseUp += new System.Windows.Forms.MouseEventHandler( this.pictureBoxHS_MouseUp );
			// 
			// panelL
			// 
			this.panelL.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.panelL.Controls.Add( this.pictureBoxL );
			this.panelL.Location = new System.Drawing.Point( 227, 12 );
			this.panelL.Name = "panelL";
			this.panelL.Size = new System.Drawing.Size( 18, 178 );
			this.panelL.TabIndex = 16;
			this.panelL.MouseDown += new System.Windows.Forms.MouseEventHandler( this.panelL_MouseDown );
			this.panelL.MouseUp += new System.Windows.Forms.MouseEventHandler( this.panelL_MouseUp );
			// 
			// pictureBoxL
			// 
			this.pictureBoxL.BackColor = System.Drawing.SystemColors.Control;
			this.pictureBoxL.Location = new System.Drawing.Point( 3, 3 );
			this.pictureBoxL.Name = "pictureBoxL";
			this.pictureBoxL.Size = new System.Drawing.Size( 12, 172 );
			this.pictureBoxL.TabIndex = 0;
			this.pictureBoxL.TabStop = false;
			this.pictureBoxL.MouseDown += new System.Windows.Forms.MouseEventHandler( this.pictureBoxL_MouseDown );
			this.pictureBoxL.Paint += new System.Windows.Forms.PaintEventHandler( this.pictureBoxL_Paint );
			this.pictureBoxL.MouseUp += new System.Windows.Forms.MouseEventHandler( this.pictureBoxL_MouseUp );
			// 
			// ColorEditDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size( 376, 294 );
			this.Controls.Add( this.panelL );
			this.Controls.Add( this.panelHS );
			this.Controls.Add( this.buttonCancel );
			this.Controls.Add( this.buttonOK );
			this.Controls.Add( this.numericUpDown6 );
			this.Controls.Add( this.numericUpDown5 );
			this.Controls.Add( this.numericUpDown3 );
			this.Controls.Add( this.numericUpDown4 );
			this.Controls.Add( this.numericUpDown2 );
			this.Controls.Add( this.label6 );
			this.Controls.Add( this.numericUpDown1 );
			this.Controls.Add( this.label5 );
			this.Controls.Add( this.label3 );
			this.Controls.Add( this.label4 );
			this.Controls.Add( this.label2 );
			this.Controls.Add( this.label1 );
			this.Controls.Add( this.pictureBoxPreview );
			this.Controls.Add( this.trianglePointer );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ColorEditDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "色の編集";
			this.Load += new System.EventHandler( this.ColorEditDialog_Load );
			this.MouseUp += new System.Windows.Forms.MouseEventHandler( this.ColorEditDialog_MouseUp );
			this.MouseDown += new System.Windows.Forms.MouseEventHandler( this.ColorEditDialog_MouseDown );
			( (System.ComponentModel.ISupportInitialize)( this.trianglePointer ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.pictureBoxPreview ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.numericUpDown1 ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.numericUpDown2 ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.numericUpDown3 ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.numericUpDown4 ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.numericUpDown5 ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.numericUpDown6 ) ).EndInit();
			this.panelHS.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize)( this.pictureBoxHS ) ).EndInit();
			this.panelL.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize)( this.pictureBoxL ) ).EndInit();
			this.ResumeLayout( false );
			this.PerformLayout();

		}

		#endregion
		#endregion

	}
}
