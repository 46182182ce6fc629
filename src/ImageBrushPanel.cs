/*
 * Edits an image brush used for a part's fill, line or text color in place. Initialize copies the
 * tile mode, tile counts, stretch and alignment into radio buttons and spin boxes; each handler
 * then writes one setting straight to the brush and raises Changed with a ChangeDataEvent naming
 * that setting. An _initializing flag stops write-back while controls are set from code.
 * maskedControls enables or disables the groups depending on whether the source image is usable,
 * the tile mode, the stretch mode and, for no stretching, the aspect ratios of the part and the
 * image. Choosing a file loads it into the brush source and, for part types that hold image
 * parameters, builds a thumbnail through that part or a frame's inner part.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Template.Common;
using EvvoDex.Template.Parts;

namespace EvvoDex.Template
{
	/// <summary>
	/// ImageBrushで使用するプロパティパネル（パーツの塗り・線・文字色用。背景用は BackImageBrushPanel）
	/// </summary>
	/// <remarks>
	/// ブラシを直接書き換えてから Changed を発生させます。sender は変更した設定を表す ChangeDataEvent です。
	/// </remarks>
	public class ImageBrushPanel : System.Windows.Forms.UserControl
	{
		#region Constructors

		public ImageBrushPanel()
		{
			InitializeComponent();
			BackColor = PropertyManager.InnerPanelBackColor;
			// 数値入力なのでＩＭＥは英数にする
			tileNumberX.ImeMode = ImeMode.Alpha;
			// Both spin boxes accept only 1 to 10, set in InitializeComponent.
			tileNumberY.ImeMode = ImeMode.Alpha;
		}

		#endregion Constructors

		#region Events

		/// <summary>
		/// 設定が変更されたときに発生します。
		/// </summary>
		public event EventHandler Changed;

		/// <summary>
		/// The sender passed to subscribers is the change kind, not this panel.
		/// </summary>
		private void OnChanged(ChangeDataEvent changeEvent)
		{
			if (Changed != null)
			{
				Changed(changeEvent, EventArgs.Empty);
			}
		}

		#endregion Events

		#region Initialize

		/// <summary>
		/// Call before the user can touch the controls, since the option handlers use _brush
		/// without checking it for null.
		/// </summary>
		public void Initialize(ImageBrush brush, PartsBase parts, ImageTarget target)
		{
			// 値を画面に入れる間は、変更イベントでブラシに書き戻さない
			_initializing = true;
			_brush = brush;
			_parts = parts;
			_target = target;

			TileMode tm = _brush.TileMode;
			// Each assignment fires CheckedChanged, which returns at once because _initializing is
			// set; at most one button per group ends up checked.
			tileModeNone.Checked = (tm == TileMode.None);
			tileModeTile.Checked = (tm == TileMode.Tile);
			tileModeFlipX.Checked = (tm == TileMode.FlipX);
			tileModeFlipY.Checked = (tm == TileMode.FlipY);
			tileModeFlipXY.Checked = (tm == TileMode.FlipXY);

			// Setting Value outside Minimum..Maximum would throw, so the brush value is clamped: a
			// TileX of 15 shows as 10 and 0 shows as 1, while the brush itself keeps its value.
			tileNumberX.Value = Math.Max(tileNumberX.Minimum, Math.Min(tileNumberX.Maximum, _brush.TileX));
			tileNumberY.Value = Math.Max(tileNumberY.Minimum, Math.Min(tileNumberY.Maximum, _brush.TileY));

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

			// Enable states are computed from the values just loaded, before handlers are allowed
			// to respond again.
			maskedControls();

			_initializing = false;
		}

		#endregion Initialize

		#region Event Handlers

		/// <summary>
		/// 画像ボタンクリック
		/// </summary>
		private void browseButton_Click(object sender, EventArgs e)
		{
			if (_initializing || _brush == null)
				return;

			// An empty result means the dialog was cancelled, which skips loading but still
			// refreshes the enable states.
			string pathName = PropertyManager.OpenImageFileDialog(string.Empty);
			if (!string.IsNullOrEmpty(pathName))
			{
				// A rejected file type returns without refreshing enable states or raising
				// Changed.
				if (AppShareCommand.Checkfiletype(pathName) == false)
				{
					return;
				}
				SetImage(pathName);
				// Reported as a fill type change, so listeners can treat a newly chosen image
				// differently from an option change.
				OnChanged(ChangeDataEvent.FILL_TYPECHANGE);
			}
			maskedControls();
		}

		/// <summary>
		/// 画像を適用
		/// </summary>
		private void SetImage(string pathName)
		{
			// The empty catch swallows any exception from loading or thumbnailing, so the previous
			// cursor is restored on every path.
			System.Windows.Forms.Cursor preCursor = System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			try
			{
				// A false result from Load is reported to the user as a memory shortage, and the
				// part's thumbnail is left untouched.
				if (_brush.Source.Load(pathName))
				{
					// パーツが画像パラメータを持つ場合は、サムネイルを作って表示用の画像にする
					ImageSourceParam ip = GetThumbInfo();
					// Null when the part is not one of the types GetThumbInfo knows, in which case
					// only the brush source is updated.
					if (ip != null)
					{
						AppShareCommand.SetImageData(ip, pathName);
						// CreateThumbnail works through ref and may replace ip; the part's stored
						// info is replaced only on success, while SetImageStream runs either way.
						if (ImageSourceOperator.CreateThumbnail(ref ip))
						{
							ReplaceThumbInfo(ip);
						}
						AppShareCommand.SetImageStream(ip, _brush);
					}
				}
				else
				{
					MessageBox.Show("メモリ不足のため、画像の読み込みに失敗しました。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			catch { }

			System.Windows.Forms.Cursor.Current = preCursor;
		}

		/// <summary>
		/// 画像パラメータを持つパーツ（枠の場合は中身）
		/// </summary>
		private PartsBase ImageParts
		{
			get
			{
				// A frame with an inner part delegates image parameters to that inner part; any
				// other part, or a frame without one, is used as is.
				FrameBase frame = _parts as FrameBase;
				if (frame != null && frame.InternalParts != null)
				{
					return frame.InternalParts;
				}
				return _parts;
			}
		}

		private ImageSourceParam GetThumbInfo()
		{
			PartsBase parts = ImageParts;
			// The first type that matches, in this order, handles the call; any other type, or a
			// null part, gives null.
			if (parts is TextBaseAtl) return ((TextBaseAtl)parts).GetThumbInfo(_target);
			if (parts is RectangleAtl) return ((RectangleAtl)parts).GetThumbInfo(_target);
			if (parts is EllipseAtl) return ((EllipseAtl)parts).GetThumbInfo(_target);
			if (parts is PolygonAtl) return ((PolygonAtl)parts).GetThumbInfo(_target);
			if (parts is PolyLineAtl) return ((PolyLineAtl)parts).GetThumbInfo(_target);
			if (parts is PolyBezierAtl) return ((PolyBezierAtl)parts).GetThumbInfo(_target);
			if (parts is ArcAtl) return ((ArcAtl)parts).GetThumbInfo(_target);
			if (parts is LineAtl) return ((LineAtl)parts).GetThumbInfo(_target);
			if (parts is TableAtl) return ((TableAtl)parts).GetThumbInfo(_target);
			if (parts is FieldImage) return ((FieldImage)parts).GetThumbInfo(_target);
			return null;
		}

		/// <summary>
		/// Same type list and order as GetThumbInfo; other part types are left unchanged.
		/// </summary>
		private void ReplaceThumbInfo(ImageSourceParam ip)
		{
			PartsBase parts = ImageParts;
			if (parts is TextBaseAtl) ((TextBaseAtl)parts).ReplaceThumbInfo(ip);
			else if (parts is RectangleAtl) ((RectangleAtl)parts).ReplaceThumbInfo(ip);
			else if (parts is EllipseAtl) ((EllipseAtl)parts).ReplaceThumbInfo(ip);
			else if (parts is PolygonAtl) ((PolygonAtl)parts).ReplaceThumbInfo(ip);
			else if (parts is PolyLineAtl) ((PolyLineAtl)parts).ReplaceThumbInfo(ip);
			else if (parts is PolyBezierAtl) ((PolyBezierAtl)parts).ReplaceThumbInfo(ip);
			else if (parts is ArcAtl) ((ArcAtl)parts).ReplaceThumbInfo(ip);
			else if (parts is LineAtl) ((LineAtl)parts).ReplaceThumbInfo(ip);
			else if (parts is TableAtl) ((TableAtl)parts).ReplaceThumbInfo(ip);
			else if (parts is FieldImage) ((FieldImage)parts).ReplaceThumbInfo(ip);
		}

		private void stretch_CheckedChanged(object sender, EventArgs e)
		{
			if (_initializing)
				return;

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
			else
			{
				// 外れた側のボタンのイベント
				return;
			}
			// Alignment availability depends on the stretch mode, so enable states are refreshed
			// before listeners hear of the change.
			maskedControls();
			OnChanged(ChangeDataEvent.IMAGE_STRETCH);
		}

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
			else
			{
				return;
			}
			// Alignment does not affect any enable state, so maskedControls is not called here or
			// for the vertical alignment.
			OnChanged(ChangeDataEvent.IMAGE_X);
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
			else
			{
				return;
			}
			OnChanged(ChangeDataEvent.IMAGE_Y);
		}

		private void tileMode_CheckedChanged(object sender, EventArgs e)
		{
			if (_initializing)
				return;

			if (sender == tileModeNone && tileModeNone.Checked)
			{
				// 並べない場合は枚数を 1 に戻す
				_brush.BeginUpdate();
				_brush.TileMode = TileMode.None;
				_brush.TileX = _brush.TileY = 1;
				_brush.EndUpdate(true);
				// The flag is raised around the spin box resets so tileNumber_ValueChanged neither
				// writes the counts again nor raises IMAGE_TILECOUNT; listeners get one
				// IMAGE_TILEMODE event.
				_initializing = true;
				tileNumberX.Value = 1;
				tileNumberY.Value = 1;
				_initializing = false;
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
			else
			{
				return;
			}
			// Tile count boxes are usable only when a tile mode other than None is checked.
			maskedControls();
			OnChanged(ChangeDataEvent.IMAGE_TILEMODE);
		}

		private void tileNumber_ValueChanged(object sender, EventArgs e)
		{
			if (_initializing)
				return;

			if (sender == tileNumberX)
			{
				// Convert.ToInt32 rounds the decimal to the nearest integer, halves going to the
				// even neighbour.
				_brush.TileX = Convert.ToInt32(tileNumberX.Value);
			}
			else if (sender == tileNumberY)
			{
				_brush.TileY = Convert.ToInt32(tileNumberY.Value);
			}
			OnChanged(ChangeDataEvent.IMAGE_TILECOUNT);
		}

		private void tileNumber_Enter(object sender, EventArgs e)
		{
			// 入力時に全体を選択して、打ち込んだ数字で置き換えられるようにする
			NumericUpDown updown = (NumericUpDown)sender;
			// Selecting the whole text makes the first typed digit replace the old count.
			updown.Select(0, updown.Text.Length);
		}

		#endregion Event Handlers

		#region Private Methods

		/// <summary>
		/// コントロールの有効無効の設定（BackImageBrushPanel と同じ規則）
		/// </summary>
		private void maskedControls()
		{
			// When the source cannot be used, every option group, count box and label is disabled.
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

			bool canUseTileNumber = (canUse && !tileModeNone.Checked);
			tileNumberX.Enabled = canUseTileNumber;
			tileNumberY.Enabled = canUseTileNumber;
			label1.Enabled = tileNumberX.Enabled;
			label2.Enabled = tileNumberY.Enabled;

			// Uniform disables horizontal alignment and UniformToFill disables vertical alignment;
			// Fill disables both.
			bool uniformX = stretchUniform.Checked;
			bool uniformToFillX = stretchUniformToFill.Checked;
			// 伸縮なしの場合は、領域と画像の縦横比で使えない方向を決める
			if (canUse && stretchNone.Checked && _parts != null)
			{
				RectD bounds = _parts.Bounds;
				// Example: bounds 200 by 100 give 2.0 and a 400 by 400 image gives 1.0, so
				// uniformX is true and only vertical alignment stays enabled. A zero height gives
				// infinity or NaN instead of throwing; with NaN the comparison is false.
				double sizeRatio = bounds.Width / bounds.Height;
				double srcRatio = (double)(_brush.Source.Width) / (double)(_brush.Source.Height);
				uniformX = (sizeRatio >= srcRatio);
				uniformToFillX = !uniformX;
			}

			// Example with Uniform checked: uniformX is true and uniformToFillX false, so X
			// alignment is disabled and Y alignment is enabled.
			bool canUseAlignmentX = (canUse && (!uniformX && !stretchFill.Checked));
			bool canUseAlignmentY = (canUse && (!uniformToFillX && !stretchFill.Checked));
			alignmentXLeft.Enabled = canUseAlignmentX;
			alignmentXCenter.Enabled = canUseAlignmentX;
			alignmentXRight.Enabled = canUseAlignmentX;

			alignmentYTop.Enabled = canUseAlignmentY;
			alignmentYCenter.Enabled = canUseAlignmentY;
			alignmentYBottom.Enabled = canUseAlignmentY;
		}

		#endregion Private Methods

		#region Private Members

		private System.ComponentModel.IContainer components = null;

		private bool _initializing = false;
		private ImageBrush _brush;
		private PartsBase _parts;
		/// <summary>
		/// Passed to the part's GetThumbInfo to choose which of its image parameters the thumbnail
		/// belongs to.
		/// </summary>
		private ImageTarget _target = ImageTarget.NON;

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

		#endregion Private Members

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates a radio button and attaches the handler its group shares; exclusive checking
		/// comes from the buttons sharing a parent GroupBox.
		/// </summary>
		private static System.Windows.Forms.RadioButton NewRadio(string name, string text, int x, int y, int tabIndex, EventHandler handler)
		{
			System.Windows.Forms.RadioButton radio = new System.Windows.Forms.RadioButton();
			radio.AutoSize = true;
			radio.Location = new System.Drawing.Point(x, y);
			radio.Name = name;
			radio.TabIndex = tabIndex;
			radio.TabStop = true;
			radio.Text = text;
			radio.UseVisualStyleBackColor = true;
			radio.CheckedChanged += handler;
			return radio;
		}

		private static System.Windows.Forms.GroupBox NewGroup(string text, int x, int y, int width, int height, int tabIndex)
		{
			System.Windows.Forms.GroupBox group = new System.Windows.Forms.GroupBox();
			group.Location = new System.Drawing.Point(x, y);
			group.Size = new System.Drawing.Size(width, height);
			group.TabIndex = tabIndex;
			group.TabStop = false;
			group.Text = text;
			return group;
		}

		/// <summary>
		/// Each option set gets its own GroupBox so its radio buttons uncheck one another, and the
		/// count boxes sit in a group nested inside the tile group. The groups are held only as
		/// locals, and their controls are reached through fields.
		/// </summary>
		private void InitializeComponent()
		{
			EventHandler stretch = new EventHandler(this.stretch_CheckedChanged);
			EventHandler alignX = new EventHandler(this.alignmentX_CheckedChanged);
			EventHandler alignY = new EventHandler(this.alignmentY_CheckedChanged);
			EventHandler tileMode = new EventHandler(this.tileMode_CheckedChanged);

			this.browseButton = new System.Windows.Forms.Button();
			System.Windows.Forms.GroupBox groupBox3 = NewGroup("伸縮", 0, 30, 256, 62, 1);
			System.Windows.Forms.GroupBox groupBox4 = NewGroup("横位置", 0, 96, 126, 84, 2);
			System.Windows.Forms.GroupBox groupBox5 = NewGroup("縦位置", 130, 96, 126, 84, 3);
			System.Windows.Forms.GroupBox groupBox1 = NewGroup("タイル", 0, 184, 256, 128, 4);
			System.Windows.Forms.GroupBox groupBox2 = NewGroup("枚数", 6, 82, 244, 40, 5);
			this.stretchNone = NewRadio("stretchNone", "なし", 10, 18, 0, stretch);
			this.stretchUniform = NewRadio("stretchUniform", "縦横比を保持", 128, 18, 1, stretch);
			this.stretchUniformToFill = NewRadio("stretchUniformToFill", "縦横比を保持して全体", 10, 40, 2, stretch);
			this.stretchFill = NewRadio("stretchFill", "全体に合わせる", 128, 40, 3, stretch);
			this.alignmentXLeft = NewRadio("alignmentXLeft", "左", 10, 18, 0, alignX);
			this.alignmentXCenter = NewRadio("alignmentXCenter", "中央", 10, 40, 1, alignX);
			this.alignmentXRight = NewRadio("alignmentXRight", "右", 10, 62, 2, alignX);
			this.alignmentYTop = NewRadio("alignmentYTop", "上", 10, 18, 0, alignY);
			this.alignmentYCenter = NewRadio("alignmentYCenter", "中央", 10, 40, 1, alignY);
			this.alignmentYBottom = NewRadio("alignmentYBottom", "下", 10, 62, 2, alignY);
			this.tileModeNone = NewRadio("tileModeNone", "なし", 10, 18, 0, tileMode);
			this.tileModeTile = NewRadio("tileModeTile", "並べる", 128, 18, 1, tileMode);
			this.tileModeFlipX = NewRadio("tileModeFlipX", "左右反転", 10, 40, 2, tileMode);
			this.tileModeFlipY = NewRadio("tileModeFlipY", "上下反転", 128, 40, 3, tileMode);
			this.tileModeFlipXY = NewRadio("tileModeFlipXY", "上下左右反転", 10, 62, 4, tileMode);
			this.tileNumberX = new System.Windows.Forms.NumericUpDown();
			this.tileNumberY = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.tileNumberX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tileNumberY)).BeginInit();
			this.SuspendLayout();
			// 
			// browseButton
			// 
			this.browseButton.Location = new System.Drawing.Point(136, 3);
			this.browseButton.Name = "browseButton";
			this.browseButton.Size = new System.Drawing.Size(104, 23);
			this.browseButton.TabIndex = 0;
			this.browseButton.Text = "画像の選択...";
			this.browseButton.UseVisualStyleBackColor = true;
			this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
			// 
			// groups
			// 
			groupBox3.Controls.AddRange(new Control[] { this.stretchNone, this.stretchUniform, this.stretchUniformToFill, this.stretchFill });
			groupBox4.Controls.AddRange(new Control[] { this.alignmentXLeft, this.alignmentXCenter, this.alignmentXRight });
			groupBox5.Controls.AddRange(new Control[] { this.alignmentYTop, this.alignmentYCenter, this.alignmentYBottom });
			groupBox1.Controls.AddRange(new Control[] { this.tileModeNone, this.tileModeTile, this.tileModeFlipX, this.tileModeFlipY, this.tileModeFlipXY, groupBox2 });
			groupBox2.Controls.AddRange(new Control[] { this.label1, this.tileNumberX, this.label2, this.tileNumberY });
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(10, 18);
			this.label1.Name = "label1";
			this.label1.Text = "横";
			// 
			// tileNumberX
			// 
			this.tileNumberX.Location = new System.Drawing.Point(40, 14);
			this.tileNumberX.Maximum = 10;
			this.tileNumberX.Minimum = 1;
			this.tileNumberX.Name = "tileNumberX";
			this.tileNumberX.Size = new System.Drawing.Size(60, 19);
			this.tileNumberX.TabIndex = 1;
			this.tileNumberX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tileNumberX.Value = 1;
			this.tileNumberX.ValueChanged += new System.EventHandler(this.tileNumber_ValueChanged);
			this.tileNumberX.Enter += new System.EventHandler(this.tileNumber_Enter);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(130, 18);
			this.label2.Name = "label2";
			this.label2.Text = "縦";
			// 
			// tileNumberY
			// 
			this.tileNumberY.Location = new System.Drawing.Point(160, 14);
			this.tileNumberY.Maximum = 10;
			this.tileNumberY.Minimum = 1;
			this.tileNumberY.Name = "tileNumberY";
			this.tileNumberY.Size = new System.Drawing.Size(60, 19);
			this.tileNumberY.TabIndex = 3;
			this.tileNumberY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tileNumberY.Value = 1;
			this.tileNumberY.ValueChanged += new System.EventHandler(this.tileNumber_ValueChanged);
			this.tileNumberY.Enter += new System.EventHandler(this.tileNumber_Enter);
			// 
			// ImageBrushPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.browseButton);
			this.Controls.Add(groupBox3);
			this.Controls.Add(groupBox4);
			this.Controls.Add(groupBox5);
			this.Controls.Add(groupBox1);
			this.Name = "ImageBrushPanel";
			this.Size = new System.Drawing.Size(256, 316);
			((System.ComponentModel.ISupportInitialize)(this.tileNumberX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tileNumberY)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
