/*
 * A Windows Forms panel that edits an image brush used as a background. Initialize copies the
 * brush's tile mode, tile counts, stretch and alignment into radio buttons and numeric boxes. The
 * change handlers then write the user's choice back to the brush. The _initializing flag silences
 * those handlers while Initialize sets the controls, and Initialize must run before any handler
 * because they all dereference _brush. The browse button loads a chosen file into the brush source
 * and refreshes the background thumbnail. After each change that affects layout, maskedControls
 * recomputes which controls are enabled.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Template.Common;
using EvvoDex.Template.Parts;
using EvvoDex.Template.Tools;

namespace EvvoDex.Template
{

	/// <summary>
	/// ImageBrushで使用するプロパティパネル
	/// </summary>
	public class BackImageBrushPanel : System.Windows.Forms.UserControl
	{
		#region Constructors

		public BackImageBrushPanel()
		{
			InitializeComponent();
			// Set after InitializeComponent, because InitializeComponent assigns
			// SystemColors.Control and would otherwise overwrite this color.
			BackColor = PropertyManager.InnerPanelBackColor;
			SetImeMode();
		}

		#endregion Constructors

		#region Initialize

		/// <summary>
		/// bounds is kept only for the aspect-ratio test in maskedControls; bg supplies and
		/// receives the background thumbnail information.
		/// </summary>
		public void Initialize(ImageBrush brush, RectD bounds, BackGround bg)
		{
			// Setting Checked and Value below raises CheckedChanged and ValueChanged; the flag
			// makes those handlers return instead of writing the same values back into the brush.
			_initializing = true;
			_brush = brush;
			_bounds = bounds;
			_bg = bg;

			TileMode tm = _brush.TileMode;
			tileModeNone.Checked = (tm == TileMode.None);
			tileModeTile.Checked = (tm == TileMode.Tile);
			tileModeFlipX.Checked = (tm == TileMode.FlipX);
			tileModeFlipY.Checked = (tm == TileMode.FlipY);
			tileModeFlipXY.Checked = (tm == TileMode.FlipXY);

			// NumericUpDown throws if the value lies outside its Minimum..Maximum, which
			// InitializeComponent sets to 1..10, so the brush's tile counts must already be in
			// that range.
			tileNumberX.Value = (decimal)_brush.TileX;
			tileNumberY.Value = (decimal)_brush.TileY;

			ImageStretch st = _brush.Stretch;
			stretchNone.Checked = (st == ImageStretch.None);
			stretchUniform.Checked = (st == ImageStretch.Uniform);
			stretchUniformToFill.Checked = (st == ImageStretch.UniformToFill);
			stretchFill.Checked = (st == ImageStretch.Fill);

			ImageAlignmentX ax = _brush.AlignmentX;
			alignmentXLeft.Checked = (ax == ImageAlignmentX.Left);
			alignmentXCenter.Checked = (ax == ImageAlignmentX.Center);
			alignmentXRight.Checked = (ax == ImageAlignmentX.Right);

			ImageAlignmentY ay = _brush.AlignmentY;
			alignmentYTop.Checked = (ay == ImageAlignmentY.Top);
			alignmentYCenter.Checked = (ay == ImageAlignmentY.Center);
			alignmentYBottom.Checked = (ay == ImageAlignmentY.Bottom);

			// Runs after all checks are set, since the enable rules read the Checked states of the
			// radio buttons.
			maskedControls();

			_initializing = false;
		}

		#endregion Initialize

		#region Event Handlers

		/// <summary>
		/// 画像ボタンクリック
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void browseButton_Click(object sender, EventArgs e)
		{
			if (_initializing)
				return;

			// A null or empty path skips loading but still falls through to refresh the enable
			// states.
			string pathName = PropertyManager.OpenImageFileDialog(string.Empty);
			if (!string.IsNullOrEmpty(pathName))
			{
				#region 対応した形式かチェックする

				// An unsupported file type returns before maskedControls, leaving the controls as
				// they were.
				if (AppShareCommand.Checkfiletype(pathName) == false)
				{
					return;
				}

				#endregion

				SetBackGroundImage(pathName);
			}
			// The source may have become usable after a load, so the enable states are recomputed
			// here.
			maskedControls();
		}

		/// <summary>
		/// 背景画像を適用
		/// </summary>
		private void SetBackGroundImage(string pathName)
		{
			// The previous cursor is saved so the line after the empty catch can restore it even
			// when loading throws.
			System.Windows.Forms.Cursor preCursor = System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			bool ret = false;
			try
			{
				// A false result leads to the warning message box below, and no thumbnail or
				// stream update is made.
				ret = _brush.Source.Load(pathName);
				if (ret == true)
				{
					ImageSourceParam ip = _bg.GetThumbInfo(ImageTarget.BackGround);
					AppShareCommand.SetImageData(ip, pathName);
					// The stored thumbnail is replaced only when creation succeeds, but ip is
					// passed on to SetImageStream either way.
					bool b = ImageSourceOperator.CreateThumbnail(ref ip);
					if (b == true)
					{
						_bg.ReplaceThumbInfo(ip);
					}

					bool undo = false;
					// Undo recording is switched off while the stream is written to the brush and
					// then set back to its earlier value; without a manager the stream is written
					// directly.
					if (manager != null)
					{
						undo = manager.DoUndo;
						manager.DoUndo = false;

						AppShareCommand.SetImageStream(ip, _brush);

						manager.DoUndo = undo;
					}
					else
					{
						AppShareCommand.SetImageStream(ip, _brush);
					}

				}
				else
				{
					System.Windows.Forms.MessageBox.Show("メモリ不足のため、画像の読み込みに失敗しました。", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
			}
			catch { }

			System.Windows.Forms.Cursor.Current = preCursor;
		}

		/// <summary>
		/// イメージデータ設定
		/// </summary>
		/// <param name="pathName"></param>
		/// <returns></returns>
		private bool SetImageData(string pathName)
		{
			ImageSourceParam ip = new ImageSourceParam();

			ip = _bg.GetThumbInfo(ImageTarget.BackGround);

			string type = string.Empty;
			string ext = System.IO.Path.GetExtension(pathName);
			// The extension is upper-cased before lookup; if it is not in the dictionary, FileType
			// keeps its earlier value.
			bool b = AppShareCommand.fileTypeDic.TryGetValue(ext.ToUpper(), out type);
			if (b == true)
			{
				ip.FileType = type;
			}

			
			byte[] bytedata = null;
			byte[] bmpdata = null;

			//ファイルの読み込み
			try
			{
				bytedata = System.IO.File.ReadAllBytes(pathName);
			}
			catch
			{
				// Only a WMF file that fails a plain read gets the fallback, which can fill
				// bmpdata, ip and bytedata.
				if (type == "WMF")
				{
					ImageSourceOperator.WMFImageOperation(pathName, ref bmpdata, ref ip, ref bytedata);
				}
			}

			bool bmpconvert = ImageSourceOperator.BmpConvertPossible(type);

			// bmpdata is still null on every path except a successful WMF fallback.
			if (bmpdata == null)//取得できていない時
			{
				if (bmpconvert)//Bitmap変換が可能である場合
				{
					//変換を試みて、変換したBitmapを利用する
					try
					{
						// If conversion throws ImageOperationException, bmpdata stays null and
						// AppBaseImage is set to null.
						bmpdata = ImageSourceOperator.BmpConverter(bytedata);
					}
					catch (ImageOperationException) { }

					ip.AppBaseImage = bmpdata;

					ip.OrgBaseImage = bytedata;
				}
				else
				{
					ip.AppBaseImage = bytedata;
					ip.OrgBaseImage = null;
				}
			}
			else//取得できたとき
			{
				if (!bmpconvert)//WMF,EMFファイルのときはオリジナル画像を利用しない
				{
					ip.OrgBaseImage = null;
				}
			}

			//サムネイル生成
			bool ret = ImageSourceOperator.CreateThumbnail(ref ip);
			if (ret == true)
			{
				_bg.ReplaceThumbInfo(ip);
			}

			System.IO.Stream st = null;

			try
			{
				// The brush is loaded from the image that matches the quality setting: thumbnail
				// for Low, print image for Default, and base image otherwise. A null or empty
				// array leaves st null.
				if (ImageSourceOperator.imageQuality == ThumbnailQuality.Low)
				{
					if (ip.ThumbImage != null && ip.ThumbImage.Length > 0)
					{
						st = new System.IO.MemoryStream(ip.ThumbImage);
					}
				}
				else if (ImageSourceOperator.imageQuality == ThumbnailQuality.Default)
				{
					if (ip.PrintImage != null && ip.PrintImage.Length > 0)
					{
						st = new System.IO.MemoryStream(ip.PrintImage);
					}
				}
				else
				{
					if (ip.AppBaseImage != null && ip.AppBaseImage.Length > 0)
					{
						st = new System.IO.MemoryStream(ip.AppBaseImage);
					}
				}
			}
			catch{}

			if (st != null)
			{
				try
				{
					_brush.Source.Load(st);
				}
				catch{}
			}

			if (st != null)
			{
				st.Close();
				st.Dispose();
			}

			bool result = true;

			// If the stream gave the source no data, loading falls back to the file itself;
			// otherwise the result stays true.
			if (_brush.Source.Data == null || _brush.Source.Data.Length == 0)
			{
				result = _brush.Source.Load(pathName);
			}

			return result;
		}

		private void stretch_CheckedChanged(object sender, EventArgs e)
		{
			if (_initializing)
				return;

			// CheckedChanged fires both for the button being unchecked and for the one being
			// checked, so only the sender that is now checked updates the brush.
			if (sender == stretchNone && stretchNone.Checked)
			{
				_brush.Stretch = ImageStretch.None;
			}
			else if (sender == stretchUniform && stretchUniform.Checked)
			{
				_brush.Stretch = ImageStretch.Uniform;
			}
			else if (sender == stretchUniformToFill && stretchUniformToFill.Checked)
			{
				_brush.Stretch = ImageStretch.UniformToFill;
			}
			else if (sender == stretchFill && stretchFill.Checked)
			{
				_brush.Stretch = ImageStretch.Fill;
			}
			maskedControls();
		}

		/// <summary>
		/// Alignment does not affect which controls are enabled, so unlike the stretch and tile
		/// handlers this one does not call maskedControls.
		/// </summary>
		private void alignmentX_CheckedChanged(object sender, EventArgs e)
		{
			if (_initializing)
				return;
			if (sender == alignmentXLeft && alignmentXLeft.Checked)
			{
				_brush.AlignmentX = ImageAlignmentX.Left;
			}
			else if (sender == alignmentXCenter && alignmentXCenter.Checked)
			{
				_brush.AlignmentX = ImageAlignmentX.Center;
			}
			else if (sender == alignmentXRight && alignmentXRight.Checked)
			{
				_brush.AlignmentX = ImageAlignmentX.Right;
			}
		}

		private void alignmentY_CheckedChanged(object sender, EventArgs e)
		{
			if (_initializing)
				return;
			if (sender == alignmentYTop && alignmentYTop.Checked)
			{
				_brush.AlignmentY = ImageAlignmentY.Top;
			}
			else if (sender == alignmentYCenter && alignmentYCenter.Checked)
			{
				_brush.AlignmentY = ImageAlignmentY.Center;
			}
			else if (sender == alignmentYBottom && alignmentYBottom.Checked)
			{
				_brush.AlignmentY = ImageAlignmentY.Bottom;
			}
		}



		private void tileMode_CheckedChanged(object sender, EventArgs e)
		{
			if (_initializing)
				return;
			
			if (sender == tileModeNone && tileModeNone.Checked)
			{
				// The mode change and the tile-count reset are grouped between BeginUpdate and
				// EndUpdate. Setting the numeric values also raises viewport_ValueChanged, which
				// writes the same count of 1 to the brush again.
				_brush.BeginUpdate();
				_brush.TileMode = TileMode.None;
				_brush.TileX = _brush.TileY = 1;
				tileNumberX.Value = 1;
				tileNumberY.Value = 1;
				_brush.EndUpdate(false);
			}
			else if (sender == tileModeTile && tileModeTile.Checked)
			{
				_brush.TileMode = TileMode.Tile;
			}
			else if (sender == tileModeFlipX && tileModeFlipX.Checked)
			{
				_brush.TileMode = TileMode.FlipX;
			}
			else if (sender == tileModeFlipY && tileModeFlipY.Checked)
			{
				_brush.TileMode = TileMode.FlipY;
			}
			else if (sender == tileModeFlipXY && tileModeFlipXY.Checked)
			{
				_brush.TileMode = TileMode.FlipXY;
			}
			maskedControls();
		}

		private void viewbox_ValueChanged(object sender, EventArgs e)
		{
			if (_initializing)
				return;

		}

		private void viewport_ValueChanged(object sender, EventArgs e)
		{
			if (_initializing)
				return;
			if (sender == tileNumberX)
			{
				_brush.TileX = Convert.ToInt32(tileNumberX.Value);
			}
			else if (sender == tileNumberY)
			{
				_brush.TileY = Convert.ToInt32(tileNumberY.Value);
			}
		}

		private void tileNumber_Enter(object sender, EventArgs e)
		{
			if (sender == tileNumberX)
			{
				// Selecting the whole text on entry lets typing replace the current count.
				tileNumberX.Select(0, tileNumberX.Text.Length);
			}
			else if (sender == tileNumberY)
			{
				tileNumberY.Select(0, tileNumberY.Text.Length);
			}
		}

		#endregion Event Handlers

		#region Private Methods

		/// <summary>
		/// コントロールの有効無効の設定
		/// </summary>
		private void maskedControls()
		{
			// When the source cannot be used, every tile, stretch, count and alignment control is
			// disabled.
			bool canUse = _brush.Source.CanUse;

			tileModeNone.Enabled = canUse;
			tileModeTile.Enabled = canUse;
			tileModeFlipX.Enabled = canUse;
			tileModeFlipY.Enabled = canUse;
			tileModeFlipXY.Enabled = canUse;

			stretchNone.Enabled = canUse;
			stretchUniform.Enabled = canUse;
			stretchUniformToFill.Enabled = canUse;
			stretchFill.Enabled = canUse;

			// Tile counts apply only when a tiling mode is chosen, so None disables them and their
			// labels.
			bool canUseTileNumber = (canUse && !tileModeNone.Checked);
			tileNumberX.Enabled = canUseTileNumber;
			tileNumberY.Enabled = canUseTileNumber;
			label1.Enabled = tileNumberX.Enabled;
			label2.Enabled = tileNumberY.Enabled;

			bool uniformX = stretchUniform.Checked as bool? ?? false;
			bool uniformToFillX = stretchUniformToFill.Checked as bool? ?? false;
			// With stretch None the bounds and image aspect ratios are compared. For example,
			// bounds 200x100 give 2.0 and a 300x300 image gives 1.0, so uniformX is true, X
			// alignment is disabled and Y alignment stays enabled.
			if (canUse && stretchNone.Checked)
			{
				double sizeRatio = _bounds.Width / _bounds.Height;
				double srcRatio = (double)(_brush.Source.Width) / (double)(_brush.Source.Height);
				bool stretchX = (sizeRatio >= srcRatio) as bool? ?? false;
				uniformX = stretchX;
				uniformToFillX = !uniformX;
			}

			// Uniform disables X alignment, UniformToFill disables Y alignment, and Fill disables
			// both.
			bool canUseAlignmentYX = (canUse && (!uniformX && !stretchFill.Checked));
			bool canUseAlignmentYY = (canUse && (!uniformToFillX && !stretchFill.Checked));
			alignmentXLeft.Enabled = canUseAlignmentYX;
			alignmentXCenter.Enabled = canUseAlignmentYX;
			alignmentXRight.Enabled = canUseAlignmentYX;
			
			alignmentYTop.Enabled = canUseAlignmentYY;
			alignmentYCenter.Enabled = canUseAlignmentYY;
			alignmentYBottom.Enabled = canUseAlignmentYY;
		}

		private void SetImeMode()
		{
			// The numeric boxes take digits, so IME input is set to alphanumeric.
			tileNumberX.ImeMode = ImeMode.Alpha;
			tileNumberY.ImeMode = ImeMode.Alpha;
		}

		#endregion Private Methods

		#region Private Members

		/// <summary>
		/// The designer container is disposed in Dispose when it is non-null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		RectD _bounds = RectD.Empty;
		private System.Windows.Forms.Button browseButton;
		private System.Windows.Forms.RadioButton tileModeFlipXY;
		private System.Windows.Forms.RadioButton tileModeFlipY;
		private System.Windows.Forms.RadioButton tileModeFlipX;
		private System.Windows.Forms.RadioButton tileModeTile;
		private System.Windows.Forms.RadioButton tileModeNone;
		private System.Windows.Forms.RadioButton stretchFill;
		private System.Windows.Forms.RadioButton stretchUniformToFill;
		private System.Windows.Forms.RadioButton stretchUniform;
		private System.Windows.Forms.RadioButton stretchNone;
		private System.Windows.Forms.RadioButton alignmentYBottom;
		private System.Windows.Forms.RadioButton alignmentYCenter;
		private System.Windows.Forms.RadioButton alignmentYTop;
		private System.Windows.Forms.RadioButton alignmentXRight;
		private System.Windows.Forms.RadioButton alignmentXCenter;
		private System.Windows.Forms.RadioButton alignmentXLeft;
		private System.Windows.Forms.NumericUpDown tileNumberX;
		private System.Windows.Forms.NumericUpDown tileNumberY;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;

		private bool _initializing = false;
		private ImageBrush _brush;

		private BackGround _bg = null;

		/// <summary>
		/// This field is optional; when it is null, the image stream is written without touching
		/// undo recording.
		/// </summary>
		public ToolManager manager = null;

		#endregion Private Members

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit Dispose, not on a finalizer
			// call.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the designer layout. Text and positions come from resources, tile counts are
		/// limited to 1..10, and every radio button and numeric box is wired to the handlers above.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.GroupBox groupBox1;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackImageBrushPanel));
			this.tileModeFlipXY = new System.Windows.Forms.RadioButton();
			this.tileModeFlipY = new System.Windows.Forms.RadioButton();
			this.tileModeFlipX = new System.Windows.Forms.RadioButton();
			this.tileModeTile = new System.Windows.Forms.RadioButton();
			this.tileModeNone = new System.Windows.Forms.RadioButton();
			this.tileNumberX = new System.Windows.Forms.NumericUpDown();
			this.tileNumberY = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.stretchFill = new System.Windows.Forms.RadioButton();
			this.stretchUniformToFill = new System.Windows.Forms.RadioButton();
			this.stretchUniform = new System.Windows.Forms.RadioButton();
			this.stretchNone = new System.Windows.Forms.RadioButton();
			this.alignmentYBottom = new System.Windows.Forms.RadioButton();
			this.alignmentYCenter = new System.Windows.Forms.RadioButton();
			this.alignmentYTop = new System.Windows.Forms.RadioButton();
			this.alignmentXRight = new System.Windows.Forms.RadioButton();
			this.alignmentXCenter = new System.Windows.Forms.RadioButton();
			this.alignmentXLeft = new System.Windows.Forms.RadioButton();
			this.browseButton = new System.Windows.Forms.Button();
			groupBox1 = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.GroupBox groupBox2 = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.GroupBox groupBox3 = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.GroupBox groupBox5 = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.GroupBox groupBox4 = new System.Windows.Forms.GroupBox();
			groupBox1.SuspendLayout();
			groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tileNumberX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tileNumberY)).BeginInit();
			groupBox3.SuspendLayout();
			groupBox5.SuspendLayout();
			groupBox4.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(this.tileModeFlipXY);
			groupBox1.Controls.Add(this.tileModeFlipY);
			groupBox1.Controls.Add(this.tileModeFlipX);
			groupBox1.Controls.Add(this.tileModeTile);
			groupBox1.Controls.Add(this.tileModeNone);
			groupBox1.Controls.Add(groupBox2);
			resources.ApplyResources(groupBox1, "groupBox1");
			groupBox1.Name = "groupBox1";
			groupBox1.TabStop = false;
			// 
			// tileModeFlipXY
			// 
			resources.ApplyResources(this.tileModeFlipXY, "tileModeFlipXY");
			this.tileModeFlipXY.Name = "tileModeFlipXY";
			this.tileModeFlipXY.TabStop = true;
			this.tileModeFlipXY.UseVisualStyleBackColor = true;
			this.tileModeFlipXY.CheckedChanged += new System.EventHandler(this.tileMode_CheckedChanged);
			// 
			// tileModeFlipY
			// 
			resources.ApplyResources(this.tileModeFlipY, "tileModeFlipY");
			this.tileModeFlipY.Name = "tileModeFlipY";
			this.tileModeFlipY.TabStop = true;
			this.tileModeFlipY.UseVisualStyleBackColor = true;
			this.tileModeFlipY.CheckedChanged += new System.EventHandler(this.tileMode_CheckedChanged);
			// 
			// tileModeFlipX
			// 
			resources.ApplyResources(this.tileModeFlipX, "tileModeFlipX");
			this.tileModeFlipX.Name = "tileModeFlipX";
			this.tileModeFlipX.TabStop = true;
			this.tileModeFlipX.UseVisualStyleBackColor = true;
			this.tileModeFlipX.CheckedChanged += new System.EventHandler(this.tileMode_CheckedChanged);
			// 
			// tileModeTile
			// 
			resources.ApplyResources(this.tileModeTile, "tileModeTile");
			this.tileModeTile.Name = "tileModeTile";
			this.tileModeTile.TabStop = true;
			this.tileModeTile.UseVisualStyleBackColor = true;
			this.tileModeTile.CheckedChanged += new System.EventHandler(this.tileMode_CheckedChanged);
			// 
			// tileModeNone
			// 
			resources.ApplyResources(this.tileModeNone, "tileModeNone");
			this.tileModeNone.Name = "tileModeNone";
			this.tileModeNone.TabStop = true;
			this.tileModeNone.UseVisualStyleBackColor = true;
			this.tileModeNone.CheckedChanged += new System.EventHandler(this.tileMode_CheckedChanged);
			// 
			// groupBox2
			// 
			groupBox2.Controls.Add(this.tileNumberX);
			groupBox2.Controls.Add(this.tileNumberY);
			groupBox2.Controls.Add(this.label1);
			groupBox2.Controls.Add(this.label2);
			resources.ApplyResources(groupBox2, "groupBox2");
			groupBox2.Name = "groupBox2";
			groupBox2.TabStop = false;
			// 
			// tileNumberX
			// 
			resources.ApplyResources(this.tileNumberX, "tileNumberX");
			this.tileNumberX.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.tileNumberX.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.tileNumberX.Name = "tileNumberX";
			this.tileNumberX.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.tileNumberX.ValueChanged += new System.EventHandler(this.viewport_ValueChanged);
			this.tileNumberX.Enter += new System.EventHandler(this.tileNumber_Enter);
			// 
			// tileNumberY
			// 
			resources.ApplyResources(this.tileNumberY, "tileNumberY");
			this.tileNumberY.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.tileNumberY.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.tileNumberY.Name = "tileNumberY";
			this.tileNumberY.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.tileNumberY.ValueChanged += new System.EventHandler(this.viewport_ValueChanged);
			this.tileNumberY.Enter += new System.EventHandler(this.tileNumber_Enter);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// groupBox3
			// 
			groupBox3.Controls.Add(this.stretchFill);
			groupBox3.Controls.Add(this.stretchUniformToFill);
			groupBox3.Controls.Add(this.stretchUniform);
			groupBox3.Controls.Add(this.stretchNone);
			resources.ApplyResources(groupBox3, "groupBox3");
			groupBox3.Name = "groupBox3";
			groupBox3.TabStop = false;
			// 
			// stretchFill
			// 
			resources.ApplyResources(this.stretchFill, "stretchFill");
			this.stretchFill.Name = "stretchFill";
			this.stretchFill.TabStop = true;
			this.stretchFill.UseVisualStyleBackColor = true;
			this.stretchFill.CheckedChanged += new System.EventHandler(this.stretch_CheckedChanged);
			// 
			// stretchUniformToFill
			// 
			resources.ApplyResources(this.stretchUniformToFill, "stretchUniformToFill");
			this.stretchUniformToFill.Name = "stretchUniformToFill";
			this.stretchUniformToFill.TabStop = true;
			this.stretchUniformToFill.UseVisualStyleBackColor = true;
			this.stretchUniformToFill.CheckedChanged += new System.EventHandler(this.stretch_CheckedChanged);
			// 
			// stretchUniform
			// 
			resources.ApplyResources(this.stretchUniform, "stretchUniform");
			this.stretchUniform.Name = "stretchUniform";
			this.stretchUniform.TabStop = true;
			this.stretchUniform.UseVisualStyleBackColor = true;
			this.stretchUniform.CheckedChanged += new System.EventHandler(this.stretch_CheckedChanged);
			// 
			// stretchNone
			// 
			resources.ApplyResources(this.stretchNone, "stretchNone");
			this.stretchNone.Name = "stretchNone";
			this.stretchNone.TabStop = true;
			this.stretchNone.UseVisualStyleBackColor = true;
			this.stretchNone.CheckedChanged += new System.EventHandler(this.stretch_CheckedChanged);
			// 
			// groupBox5
			// 
			groupBox5.Controls.Add(this.alignmentYBottom);
			groupBox5.Controls.Add(this.alignmentYCenter);
			groupBox5.Controls.Add(this.alignmentYTop);
			resources.ApplyResources(groupBox5, "groupBox5");
			groupBox5.Name = "groupBox5";
			groupBox5.TabStop = false;
			// 
			// alignmentYBottom
			// 
			resources.ApplyResources(this.alignmentYBottom, "alignmentYBottom");
			this.alignmentYBottom.Name = "alignmentYBottom";
			this.alignmentYBottom.TabStop = true;
			this.alignmentYBottom.UseVisualStyleBackColor = true;
			this.alignmentYBottom.CheckedChanged += new System.EventHandler(this.alignmentY_CheckedChanged);
			// 
			// alignmentYCenter
			// 
			resources.ApplyResources(this.alignmentYCenter, "alignmentYCenter");
			this.alignmentYCenter.Name = "alignmentYCenter";
			this.alignmentYCenter.TabStop = true;
			this.alignmentYCenter.UseVisualStyleBackColor = true;
			this.alignmentYCenter.CheckedChanged += new System.EventHandler(this.alignmentY_CheckedChanged);
			// 
			// alignmentYTop
			// 
			resources.ApplyResources(this.alignmentYTop, "alignmentYTop");
			this.alignmentYTop.Name = "alignmentYTop";
			this.alignmentYTop.TabStop = true;
			this.alignmentYTop.UseVisualStyleBackColor = true;
			this.alignmentYTop.CheckedChanged += new System.EventHandler(this.alignmentY_CheckedChanged);
			// 
			// groupBox4
			// 
			groupBox4.Controls.Add(this.alignmentXRight);
			groupBox4.Controls.Add(this.alignmentXCenter);
			groupBox4.Controls.Add(this.alignmentXLeft);
			resources.ApplyResources(groupBox4, "groupBox4");
			groupBox4.Name = "groupBox4";
			groupBox4.TabStop = false;
			// 
			// alignmentXRight
			// 
			resources.ApplyResources(this.alignmentXRight, "alignmentXRight");
			this.alignmentXRight.Name = "alignmentXRight";
			this.alignmentXRight.TabStop = true;
			this.alignmentXRight.UseVisualStyleBackColor = true;
			this.alignmentXRight.CheckedChanged += new System.EventHandler(this.alignmentX_CheckedChanged);
			// 
			// alignmentXCenter
			// 
			resources.ApplyResources(this.alignmentXCenter, "alignmentXCenter");
			this.alignmentXCenter.Name = "alignmentXCenter";
			this.alignmentXCenter.TabStop = true;
			this.alignmentXCenter.UseVisualStyleBackColor = true;
			this.alignmentXCenter.CheckedChanged += new System.EventHandler(this.alignmentX_CheckedChanged);
			// 
			// alignmentXLeft
			// 
			resources.ApplyResources(this.alignmentXLeft, "alignmentXLeft");
			this.alignmentXLeft.Name = "alignmentXLeft";
			this.alignmentXLeft.TabStop = true;
			this.alignmentXLeft.UseVisualStyleBackColor = true;
			this.alignmentXLeft.CheckedChanged += new System.EventHandler(this.alignmentX_CheckedChanged);
			// 
			// browseButton
			// 
			resources.ApplyResources(this.browseButton, "browseButton");
			this.browseButton.Name = "browseButton";
			this.browseButton.UseVisualStyleBackColor = true;
			this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
			// 
			// BackImageBrushPanel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.browseButton);
			this.Controls.Add(groupBox1);
			this.Controls.Add(groupBox3);
			this.Controls.Add(groupBox5);
			this.Controls.Add(groupBox4);
			this.Name = "BackImageBrushPanel";
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tileNumberX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tileNumberY)).EndInit();
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			groupBox5.ResumeLayout(false);
			groupBox5.PerformLayout();
			groupBox4.ResumeLayout(false);
			groupBox4.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
