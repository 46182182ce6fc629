/*
 * Lets the user view and edit one part's placement and attributes. Initialize loads a PartsBase
 * into numeric boxes, checkboxes and a rotation combo box, and the change handlers write each edit
 * straight back to that same part. The _initializing flag is raised for the whole load so that the
 * value, flip and rotation-combo handlers ignore the values Initialize itself writes; the target
 * checkboxes have no such guard. Location is shown as the top-left of the part's axis-aligned box
 * after rotation, so the location and size handlers convert between that box and the unrotated
 * bounds. The handlers that write to the part dereference _parts, which is null until Initialize
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using ConfigSettings = EvvoDex.Core.Common.ConfigSettings;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Figures;

using EvvoDex.Template.Common;
using EvvoDex.Template.Parts;



namespace EvvoDex.Template
{
	/// <summary>
	/// ブロック情報表示用パネルクラス
	/// </summary>
	public partial class BlockPanel : UserControl
	{
		#region フィールド

		///<summary>初期化中フラグ</summary>
		private bool _initializing = false;
		///<summary>部品オブジェクト</summary>
		private PartsBase _parts = null;
		///<summary>デフォルト単位</summary>
		private readonly UnitType _defaultUnit = Drawing.Instance.OutputUnit;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// 構築
		/// </summary>
		public BlockPanel()
		{
			InitializeComponent();
			
			// The original Y positions are taken here, before Initialize can shift the boxes up,
			// so every later Initialize can restore them. With the designer layout,
			// groupBox3_6_Y_Diff is 213 - 162 = 51 pixels, the gap the skew group occupies.
			groupBox6_Y_Org = groupBox6.Location.Y;
			groupBox7_Y_Org = targetGroup.Location.Y;
			liteEditableCheckBox_Y_Org = this.liteEditableCheckBox.Location.Y;
			groupBox3_6_Y_Diff = groupBox6.Location.Y - groupBox3.Location.Y;
			// Switches the six numeric inputs to alphanumeric IME input.
			SetImeMode();
		}

        /// <summary>
		/// 初期化
		/// </summary>
		/// <param name="bounds">描画範囲</param>
		public void Initialize(PartsBase parts, RectD bounds)
		{
			// Raised until the end of the method so the guarded handlers treat every control value
			// set below as a load, not a user edit. It is cleared after both catch blocks, so a
			// caught exception still leaves the panel responsive.
			_initializing = true;
			_parts = parts;
			// 機能制限は解除済みなので、最大範囲は筺体サイズとした
			RectD bounds2 = Drawing.ToSpecifiedUnit(_defaultUnit, bounds);
			// The desk rectangle, stored in DeskSizeUnit, is converted to the panel's output unit,
			// then centred on the origin by the next line. For a 100 x 60 desk the location limits
			// become X -50..50 and Y -30..30.
			RectD pageBounds = UnitTypeConverter.ToRect(_defaultUnit, Properties.Settings.Default.DeskSizeUnit, new RectD(0, 0, Properties.Settings.Default.DeskWidth , Properties.Settings.Default.DeskHeight));
			pageBounds.Offset(-pageBounds.Width/2, -pageBounds.Height/2);
			// The maximum part size is converted the same way and only caps width and height;
			// their minimum stays at the designer's 0.1.
			SizeD partsSizeBounds = UnitTypeConverter.ToSize(_defaultUnit, Properties.Settings.Default.DeskSizeUnit, new SizeD(Properties.Settings.Default.PartsWidth_Maximum, Properties.Settings.Default.PartsHeight_Maximum));
            locationX.Minimum = Convert.ToDecimal(pageBounds.Left);
            locationX.Maximum = Convert.ToDecimal(pageBounds.Right);
            locationY.Minimum = Convert.ToDecimal(pageBounds.Top);
            locationY.Maximum = Convert.ToDecimal(pageBounds.Bottom);

			sizeWidth.Maximum = Convert.ToDecimal(partsSizeBounds.Width);
            sizeHeight.Maximum = Convert.ToDecimal(partsSizeBounds.Height);

            // Rotation steps in quarter turns; the 0 to 360 range set further down replaces the
            // designer's 359.9 maximum.
            rotateAngle.Increment = 90;

			// 位置とサイズを設定
			RectD partsBounds = _parts.GetPartsBounds(_defaultUnit);
			try
			{
				// The location boxes show the top-left of the rotated part's axis-aligned bounding
				// box, not of the unrotated bounds; blockInfo_ValueChanged uses the same
				// convention when converting back.
				RectD DispLocationBounds = partsBounds;
				{
					if (_parts.RotationAngle != 0)
					{
						DispLocationBounds = MathLib.GetBounds(MathLib.RotateRect(partsBounds, partsBounds.Center, _parts.RotationAngle));
					}
				}
				double X = DispLocationBounds.X;
				// A box left of or above the desk is shown at the desk edge instead, keeping the
				// value at or above the Minimum set above.
				if (X < pageBounds.Left)    X = pageBounds.Left;

				double Y = DispLocationBounds.Y;
				if (Y < pageBounds.Top) Y = pageBounds.Top;
				locationX.Text = Convert.ToDecimal(X).ToString();
				locationY.Text = Convert.ToDecimal(Y).ToString();
				//筺体を小さくすると0がはじけない為対策
				try{
				// If the width assignment throws, the box falls back to 0.1, the designer minimum;
				// the height below does the same.
				sizeWidth.Text = Convert.ToDecimal(partsBounds.Width).ToString();
				}catch{
					sizeWidth.Text = Convert.ToDecimal(0.1).ToString(); 
				}
				try{
				sizeHeight.Text = Convert.ToDecimal(partsBounds.Height).ToString();
				}catch{
					sizeHeight.Text = Convert.ToDecimal(0.1).ToString(); 
				}


                // The skew boxes first get the full configured range. UpdateSkewAngleRange then
                // narrows each by the other's value once both values are loaded.
                skewAngleX.Minimum = Convert.ToDecimal(ConfigSettings.Transform.MinimumSkewAngle);
                skewAngleX.Maximum = Convert.ToDecimal(ConfigSettings.Transform.MaximumSkewAngle);
                skewAngleX.Text = Convert.ToDecimal(_parts.SkewAngleX).ToString();
                skewAngleY.Minimum = Convert.ToDecimal(ConfigSettings.Transform.MinimumSkewAngle);
                skewAngleY.Maximum = Convert.ToDecimal(ConfigSettings.Transform.MaximumSkewAngle);
                skewAngleY.Text = Convert.ToDecimal(_parts.SkewAngleY).ToString();
                UpdateSkewAngleRange();

                rotateAngle.Minimum = Convert.ToDecimal(0);
                rotateAngle.Maximum = Convert.ToDecimal(360);
                // Value is assigned directly, so a RotationAngle outside 0..360 throws here and
                // lands in the ArgumentOutOfRangeException catch, which skips the rest of the load
                // without a message.
                rotateAngle.Value = Convert.ToDecimal(_parts.RotationAngle);
				
				// The combo text gets 度 appended here, but rotateAngleComboUISetting below clears
				// and refills the list and sets the selection from the angle.
				string DisplayData = rotateAngle.Value.ToString();
				DisplayData = DisplayData + "度";
				rotateAngleComboBox.Text = DisplayData;

                // 部品の反転属性を取る
                flipHorizontal.Checked = (((int)_parts.FlipType & 1) > 0);
                // Bit 1 of FlipType drives the horizontal box and bit 2 the vertical one;
                // blockFlip_CheckedChanged writes back through FlipX and FlipY.
                flipVertical.Checked = (((int)_parts.FlipType & 2) > 0);
                // 部品の動作対象属性を取る
                editable.Checked = _parts.Editable;
                // Setting these Checked values runs blockTarget_CheckedChanged, which has no
                // _initializing guard, but it only writes back the value just read from the part.
                printable.Checked = _parts.Printable;
                visible.Checked = _parts.Visible;
                // Only a text DataFrame carries the LITE-edit flag; for other parts the checkbox
                // keeps whatever state it had.
                if(_parts is DataFrame && ((FrameBase)_parts).FrameType == FrameTypes.Text)
	            {
	                FieldText ftParts = (FieldText)((FrameBase)_parts).InternalParts;
	                this.liteEditableCheckBox.Checked = ftParts.BLiteEditable;
	            }

				// 有効・無効
				bool enabled = _parts.Editable;
				// Parts that are not editable get their position, size and rotation groups greyed
				// out; skew and flip follow the same flag below.
				groupBox1.Enabled = enabled;
				groupBox2.Enabled = enabled;
				groupBox4.Enabled = enabled;
                liteEditableCheckBox.Enabled = enabled;
				
				if( _parts is DataFrame )
				{
					DataFrame dtf = _parts as DataFrame;
					if( dtf.FrameType == FrameTypes.FieldBarcodeAd||
					   dtf.FrameType == FrameTypes.FieldBarcodeCft || 
					   dtf.FrameType == FrameTypes.FieldBarcodeAd )
					{
						// For the listed barcode frame types, the skew group is hidden. The flip
						// group, target group and LITE checkbox move up by the gap it leaves,
						// measured from the saved origins, so repeated calls don't accumulate the
						// shift.
						groupBox3.Visible = false;
						this.groupBox6.Location = new Point(this.groupBox6.Location.X, groupBox6_Y_Org - groupBox3_6_Y_Diff);
						this.targetGroup.Location = new Point(this.targetGroup.Location.X, groupBox7_Y_Org - groupBox3_6_Y_Diff);
						this.liteEditableCheckBox.Location = new Point(this.liteEditableCheckBox.Location.X, liteEditableCheckBox_Y_Org - groupBox3_6_Y_Diff);//移行
						
					}
					else
					{
						// Other DataFrames restore the saved positions, undoing a shift left by a
						// previous barcode part, and show the skew group again.
						this.groupBox6.Location = new Point(this.groupBox6.Location.X, groupBox6_Y_Org);
						this.targetGroup.Location = new Point(this.targetGroup.Location.X, groupBox7_Y_Org);
						this.liteEditableCheckBox.Location = new Point(this.liteEditableCheckBox.Location.X,liteEditableCheckBox_Y_Org);
						groupBox3.Visible = true;
						groupBox3.Enabled = enabled;
					}
				}
				else
				{
					// Non-DataFrame parts get the same restored layout and visible skew group.
					groupBox6.Location =new System.Drawing.Point(groupBox6.Location.X, groupBox6_Y_Org);
					this.targetGroup.Location = new Point(this.targetGroup.Location.X, groupBox7_Y_Org);
					this.liteEditableCheckBox.Location = new Point(this.liteEditableCheckBox.Location.X,liteEditableCheckBox_Y_Org);
					groupBox3.Visible = true;
					groupBox3.Enabled = enabled;
				}
				groupBox6.Enabled = enabled;
				// 30370_画像の欠け
				SizeCtrlEnable(parts);
				// rotateAngleComboBox_SelectedIndexChanged returns while _initializing is set, so
				// setting the index here writes neither RotationAngle nor DmOrientation.
				rotateAngleComboUISetting();
				
				// Selects the text of whichever numeric box has focus so its new value can be
				// typed over; any other active control is ignored.
				blockNumericUpDowns_Enter(this.ActiveControl, null);
			}
			catch (ArgumentOutOfRangeException)
			{
			}
			catch (Exception ex)
			{
				// Any other failure is reported to the user as a warning and traced, and loading
				// stops at the failing step.
				MessageBox.Show("範囲が選択されていません", Properties.Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				Trace.Template.TraceData( TraceEventType.Warning, 0, ex );
			}
			_initializing = false;
		}

		/// <summary>
		/// Disables width and height entry when the part's size follows its character size. This
		/// applies to fixed-data text and barcode frames with FrameSizeToCharaSize set, and to a
		/// CftNumberFrame whose internal part has it set. All other parts keep both inputs enabled.
		/// </summary>
		private void SizeCtrlEnable(PartsBase parts)
		{
			try
			{
				bool enableSize1 = true; // 30370 サイズ変更を有効とするしない
				bool enableSize2 = true; // 30370 サイズ変更を有効とするしない

				// 30370 文字、ＢａｒＣＯｄｅ、ＤａｔａＭａｔｒｉｘは文字サイズ合わせON／OFFに従う
				if (parts is DataFrame)
				{
					DataFrame dataFrame = (DataFrame)parts;

					switch (dataFrame.FrameType)
					{
						case FrameTypes.Text:
							{
								FieldText fieldText = (FieldText)dataFrame.InternalParts;
								if (fieldText.DataType == DataTypes.Fix)
								{
									enableSize1 = (fieldText.FrameSizeToCharaSize) ? false : true;
									enableSize2 = (fieldText.FrameSizeToCharaSize) ? false : true;
								}
							}
							break;
						case FrameTypes.FieldBarcodeCft:
							{
								FieldBarcodeCft fieldBarcodeCft = (FieldBarcodeCft)dataFrame.InternalParts;
								if (fieldBarcodeCft.DataType == DataTypes.Fix)
								{
									enableSize1 = (fieldBarcodeCft.FrameSizeToCharaSize) ? false : true;
									enableSize2 = (fieldBarcodeCft.FrameSizeToCharaSize) ? false : true;
								}
							}
							break;
						case FrameTypes.FieldBarcodeAd:
							{
								FieldBarcodeAd fieldBarcodeAd = (FieldBarcodeAd)dataFrame.InternalParts;
								if (fieldBarcodeAd.DataType == DataTypes.Fix)
								{
									enableSize1 = (fieldBarcodeAd.FrameSizeToCharaSize) ? false : true;
									enableSize2 = (fieldBarcodeAd.FrameSizeToCharaSize) ? false : true;
								}
							}
							break;
					}
				}
				else if (parts is CftNumberFrame)
				{
					CftNumberFrame cftNumberFrame = (CftNumberFrame)parts;
					TextBaseAtl textBaseAtl = (TextBaseAtl)cftNumberFrame.InternalParts;
					
					enableSize1 = (textBaseAtl.FrameSizeToCharaSize) ? false : true;
					enableSize2 = (textBaseAtl.FrameSizeToCharaSize) ? false : true;
				}

				this.sizeWidth.Enabled = enableSize1;
				this.sizeHeight.Enabled = enableSize2;

				// The labels and unit texts follow their input's state. An exception anywhere
				// above, such as a failed cast, skips all of these and leaves the previous states
				// in place.
				this.label3.Enabled = this.sizeWidth.Enabled;
				this.unitSizeWidth.Enabled = this.sizeWidth.Enabled;
				this.label4.Enabled = this.sizeHeight.Enabled;
				this.unitSizeHeight.Enabled = this.sizeHeight.Enabled;
			}
			catch { }
		}

		#endregion

		#region 内部秘匿メソッド

        #region ■公開イベントハンドラ

        /// <summary>
        /// 数値入力表示コントロール の値が変わった時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void blockInfo_ValueChanged(object sender, EventArgs e)
        {
            // Records whether a size edit really changed the value beyond rounding; only line
            // parts use it, at the end.
            bool IsChanged = false;
            if (_initializing) return;

            // Skew edits go straight to the part and then re-narrow both skew ranges; they never
            // touch the bounds.
            if (sender == skewAngleX)
            {
                _parts.SkewAngleX = Convert.ToDouble(skewAngleX.Value);
                UpdateSkewAngleRange();
                return;
            }
            else if (sender == skewAngleY)
            {
                _parts.SkewAngleY = Convert.ToDouble(skewAngleY.Value);
                UpdateSkewAngleRange();
                return;
            }
            if (sender == rotateAngle)
            {
                // Snaps the angle to the nearest quarter turn. For 130, (130 + 45) / 90 truncates
                // to 1, giving 90; for 350, 395 / 90 truncates to 4 and 4 % 4 = 0, giving 0. The
                // Minimum/Maximum checks then keep the result inside the box's range.
                int Offset = 45;
                int Div = 90;
                int Num = 4;
                //部品の回転　値取得
                int AngleOffset = (int)((rotateAngle.Value + Offset) / Div);
                int Angle = AngleOffset % Num;
                decimal DispAngle = Angle * Div;
                //表示座標設定
                if (rotateAngle.Minimum > DispAngle)
                {
                    DispAngle = rotateAngle.Minimum;
                }
                else if (rotateAngle.Maximum < DispAngle)
                {
                    DispAngle = rotateAngle.Maximum;
                }
                rotateAngle.Value = DispAngle;

                //部品オブジェクトを置換える
                _parts.RotationAngle = Convert.ToDouble(rotateAngle.Value);
                return;
            }

            // Bounds are read in the output unit, adjusted for the one edited box, and written
            // back once at the end.
            RectD partsBounds = _parts.GetPartsBounds(_defaultUnit);

            if (sender == locationX)
            {
                // X座標が入力されたとき
                double X = Convert.ToDouble(locationX.Value);
                // The entered X is the rotated box's left edge, so the unrotated bounds shift by
                // the difference. With bounds X 12, rotated box X 10 and entry 15, the new X is 12
                // + (15 - 10) = 17.
                RectD LocationBounds = partsBounds;
                {
                    if (_parts.RotationAngle != 0)
                    {
                        LocationBounds = MathLib.GetBounds(MathLib.RotateRect(partsBounds, partsBounds.Center, _parts.RotationAngle));
                    }
                }
                partsBounds.X += X - LocationBounds.X;
            }
            else if (sender == locationY)
            {
                // Y座標が入力されたとき
                double Y = Convert.ToDouble(locationY.Value);
                // Same conversion for the top edge.
                RectD LocationBounds = partsBounds;
                {
                    if (_parts.RotationAngle != 0)
                    {
                        LocationBounds = MathLib.GetBounds(MathLib.RotateRect(partsBounds, partsBounds.Center, _parts.RotationAngle));
                    }
                }
                partsBounds.Y += Y - LocationBounds.Y;
            }
            else if (sender == sizeWidth || sender == sizeHeight)
            {
                // サイズが入力されたとき
                RectD pBounds = partsBounds;
                {
                    // pBounds keeps the rotated box as it was before the resize, to anchor its
                    // top-left afterwards.
                    if (_parts.RotationAngle != 0)
                    {
                        pBounds = MathLib.GetBounds(MathLib.RotateRect(partsBounds, partsBounds.Center, _parts.RotationAngle));
                    }
                }

                if (sender == sizeWidth)
                {
                    // Image frames with FitFrame on resize both sides from the source aspect ratio
                    // instead of taking the entered width alone.
                    if (CheckFitFrame())
                    {
                        SetFitFrameSize(_parts, FitFrameMode.horizontally, sizeWidth.Value, ref partsBounds);
                    }
                    else
                    {
                        double doubleValue = Convert.ToDouble(sizeWidth.Value);
                        // Compared at three decimals so that a value differing only by
                        // floating-point noise does not count as a change.
                        if (Math.Round(partsBounds.Width, 3, MidpointRounding.ToEven) != Math.Round(doubleValue, 3, MidpointRounding.ToEven))
                        {
                            IsChanged = true;    						
                        }
                        partsBounds.Width = doubleValue;
                    }
                }
                else if (sender == sizeHeight)
                {
                    if (CheckFitFrame())
                    {
                        SetFitFrameSize(_parts, FitFrameMode.vertically, sizeHeight.Value, ref partsBounds);
                    }
                    else
                    {
                        //小数点第２位以降が一致しない場合は補正しない
                        double doubleValue = Convert.ToDouble(sizeHeight.Value);
                        if (Math.Round(partsBounds.Height, 3, MidpointRounding.ToEven) != Math.Round(doubleValue, 3, MidpointRounding.ToEven))
                        {
                            IsChanged = true;
                        }
                        partsBounds.Height = doubleValue;
                    }
                }

                // Resizing the unrotated bounds moves the rotated box. Shifting by the difference
                // of the two top-left corners keeps that box's top-left where the user saw it.
                RectD ppBounds = partsBounds;
                if (_parts.RotationAngle != 0)
                {
                    ppBounds = MathLib.GetBounds(MathLib.RotateRect(partsBounds, partsBounds.Center, _parts.RotationAngle));
                }
                partsBounds.Offset(pBounds.TopLeft - ppBounds.TopLeft);

                // サイズ変更時、FitFrame の方向を決定する
                FitFrameSetDirection(sender);
            }

            // The line's end point is recorded before SetPartsBounds so AssistSetPartsBounds can
            // tell whether it moved.
            PointD InitialEndPoint = new PointD();
            if (_parts is LineAtl)
            {
                LineAtl lparts = _parts as LineAtl;
                InitialEndPoint = lparts.Points[1];
            }
            // 位置やサイズを変更する
            _parts.SetPartsBounds(_defaultUnit, partsBounds);
            // 線分画像包含時変更対応
            if (IsChanged && _parts is LineAtl ) AssistSetPartsBounds(sender, _parts, InitialEndPoint, partsBounds);
        }
        
        
        
        /// <summary>
        /// After a real width or height change of a line, if SetPartsBounds left the end point
        /// unchanged on that axis, adds the new width or height to it. The sender picks the axis;
        /// the caller passes _parts as parts, so both names refer to the same line.
        /// </summary>
        private void AssistSetPartsBounds(object sender,PartsBase parts, PointD beforPoint, RectD bounds)
        {
        	LineAtl lparts = _parts as LineAtl;
        	PointD CurrentPoint = lparts.Points[1];
        	if(sender == sizeWidth && beforPoint.X == CurrentPoint.X)
        	{
        		PointD EndPoint = (parts as LineAtl).Points[1];
        		EndPoint.X += bounds.Width;
        		lparts.Points[1] = EndPoint;
        	}
        	if(sender == sizeHeight && beforPoint.Y == CurrentPoint.Y)
        	{
        		PointD EndPoint = (parts as LineAtl).Points[1];
        		EndPoint.Y += bounds.Height;
        		
        		lparts.Points[1] = EndPoint;
        	}
        }

        /// <summary>
        /// True only for a DataFrame holding a FieldImage whose FitFrame is not off.
        /// </summary>
        private bool CheckFitFrame()
        {
            bool ret = false;

            if (_parts is DataFrame)
            {
                DataFrame dataFrame = _parts as DataFrame;
                if (dataFrame.InternalParts is FieldImage)
                {
                    FieldImage fieldImage = dataFrame.InternalParts as FieldImage;
                    if (fieldImage.FitFrame != FitFrameMode.off) ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Sets the edited side from the entered value and derives the other side from the source
        /// image in float precision. For a 200 x 100 source and width 40, the ratio 100 / 200 = 0.5
        /// gives height 20. The casts rely on CheckFitFrame having confirmed a DataFrame with a
        /// FieldImage.
        /// </summary>
        private void SetFitFrameSize(PartsBase parts, FitFrameMode Mode, decimal size, ref RectD bounds)
        {
            DataFrame dataFrame = parts as DataFrame;
            FieldImage fieldImage = dataFrame.InternalParts as FieldImage;

            if (Mode == FitFrameMode.horizontally)
            {
                bounds.Width = Convert.ToDouble(size);
                if (fieldImage.FitFrame != FitFrameMode.off)
                {
                    // FitFrame で bounds の縦幅を設定
                    float ratio = (float)fieldImage.Source.Height / (float)fieldImage.Source.Width;
                    bounds.Height = bounds.Width * ratio;
                }
            }
            else
            {
                bounds.Height = Convert.ToDouble(size);
                if (fieldImage.FitFrame != FitFrameMode.off)
                {
                    // FitFrame で bounds の横幅を設定
                    float ratio = (float)fieldImage.Source.Width / (float)fieldImage.Source.Height;
                    bounds.Width = bounds.Height * ratio;
                }
            }
        }

        /// <summary>
        /// Records the side the user edited last as the FitFrame mode, but only when fitting is
        /// already on; off stays off.
        /// </summary>
        private void FitFrameSetDirection(object sender)
        {
            if (_parts is DataFrame)
            {
                DataFrame dataFrame = _parts as DataFrame;
                if (dataFrame.InternalParts is FieldImage)
                {
                    FieldImage fieldImage = dataFrame.InternalParts as FieldImage;
                    if (fieldImage.FitFrame != FitFrameMode.off)
                    {
                        if (sender == sizeWidth)
                        {
                            fieldImage.FitFrame = FitFrameMode.horizontally;
                        }
                        else
                        {
                            fieldImage.FitFrame = FitFrameMode.vertically;
                        }
                    }
                }
            }
        }

		/// <summary>
		/// 数値入力型表示コントロールフォーカス取得時の値表示
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void blockNumericUpDowns_Enter(object sender, EventArgs e)
		{
			// Selects the whole text of the entered box so typing replaces it. Senders other than
			// the six numeric boxes are ignored, including whatever active control Initialize
			// passes.
			if (sender == locationX)
			{
				locationX.Select(0, locationX.Text.Length);
			}
			else if (sender == locationY)
			{
				locationY.Select(0, locationY.Text.Length);
			}
			else if (sender == sizeHeight)
			{
				sizeHeight.Select(0, sizeHeight.Text.Length);
			}
			else if (sender == sizeWidth)
			{
				sizeWidth.Select(0, sizeWidth.Text.Length);
			}
            else if (sender == skewAngleX)
			{
                skewAngleX.Select(0, skewAngleX.Text.Length);
			}
            else if (sender == skewAngleY)
			{
                skewAngleY.Select(0, skewAngleY.Text.Length);
			}
		}

		/// <summary>
		/// 数値入力パースコントロールの入力モード切替
		/// </summary>
		private void SetImeMode()
		{
			locationX.ImeMode = ImeMode.Alpha;
			locationY.ImeMode = ImeMode.Alpha;
			sizeWidth.ImeMode = ImeMode.Alpha;
			sizeHeight.ImeMode = ImeMode.Alpha;
			skewAngleX.ImeMode = ImeMode.Alpha;
			skewAngleY.ImeMode = ImeMode.Alpha;
		}

		/// <summary>
		/// Sets or clears only the matching flag, so both flips can be on together; skipped during
		/// Initialize.
		/// </summary>
		private void blockFlip_CheckedChanged(object sender, EventArgs e)
		{
			if (_initializing) return;

			if (sender == flipHorizontal)
			{
				if (flipHorizontal.Checked)
				{
					_parts.FlipType |= FlipType.FlipX;
				}
				else
				{
					_parts.FlipType &= ~(FlipType.FlipX);
				}
			}
			else if (sender == flipVertical)
			{
				if (flipVertical.Checked)
				{
					_parts.FlipType |= FlipType.FlipY;
				}
				else
				{
					_parts.FlipType &= ~(FlipType.FlipY);
				}
			}
		}

		/// <summary>
		/// Each checkbox writes its own part property. The LITE flag is stored only for a text
		/// DataFrame and is ignored for other parts.
		/// </summary>
		private void blockTarget_CheckedChanged(object sender, EventArgs e)
		{
			// チェックボックス変更されるとき値を設定
			if (sender == editable)
			{
				// 編集対象
				_parts.Editable = editable.Checked;
			}
			if (sender == printable)
			{
				// 印刷対象
				_parts.Printable = printable.Checked;
			}
			if (sender == visible)
			{
				// 表示対象
				_parts.Visible = visible.Checked;
			}
            if (sender == liteEditableCheckBox)
            {
                // LITE編集対象
                if (_parts is DataFrame)
                {
                    DataFrame dataFrame = (DataFrame)_parts;

                    switch (((FrameBase)dataFrame).FrameType)
                    {
                        case FrameTypes.Text:
                            {
                                FieldText fieldText = (FieldText)dataFrame.InternalParts;
                                fieldText.BLiteEditable = liteEditableCheckBox.Checked;
                            }
                            break;
                    }
                }

            }
		}

        /// <summary>
        /// Shows or hides the LITE checkbox unless the product type is CARD_SE, where its
        /// visibility is left as it is.
        /// </summary>
        internal void LiteFixedView(bool state)
        {
            if (Program.pType != PRODUCT_TYPE.CARD_SE)
            {
                liteEditableCheckBox.Visible = state;
            }
        }
        /// <summary>
		/// 回転角度設定
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void rotateAngleComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
			// Reads the selected item's text, one of "0", "90", "180" or "270". Text that does not
			// parse as an integer leaves the part unchanged.
			if (_initializing) return;
			string DispAngle = rotateAngleComboBox.Text;
			int rotationAngle = 0;
			try
			{
				rotationAngle = int.Parse(DispAngle);
			}
			catch
			{
				return;
			}
			
	        //部品の回転角設定
	        _parts.RotationAngle = Convert.ToDouble(rotationAngle);
	        
			// For a DataFrame, 0 and 180 set Resulution.DmOrientation to true; any other angle
			// sets it to false and recentres the part through AppShareCommand.SetCenterPosition.
			if( _parts is DataFrame )
			{
				if( (_parts.RotationAngle == 0) ||(_parts.RotationAngle == 180 ))
				{
					Resulution.DmOrientation=true;
				}else {
					Resulution.DmOrientation=false;
					AppShareCommand.SetCenterPosition(_parts);
				}
			}}
		/// <summary>
		/// Keeps the sum of the two skew angles within -75..75. Each box's range is -75 to 75 minus
		/// the other box's value, then clipped to the configured limits; with X at 30, Y may go
		/// from -105 to 45 before clipping. Narrowing a range can move a box's Value into it, which
		/// raises ValueChanged for that box again.
		/// </summary>
		private void UpdateSkewAngleRange()
        {
            double SkewAngleX = Convert.ToDouble(skewAngleX.Value);
            double SkewAngleY = Convert.ToDouble(skewAngleY.Value);
			double skewYMinimum = -75 - SkewAngleX;
            if (skewYMinimum < ConfigSettings.Transform.MinimumSkewAngle) skewYMinimum = ConfigSettings.Transform.MinimumSkewAngle;
			
			double skewYMaximum = 75 - SkewAngleX;
            if (skewYMaximum > ConfigSettings.Transform.MaximumSkewAngle) skewYMaximum = ConfigSettings.Transform.MaximumSkewAngle;
            
			double skewXMinimum = -75 - SkewAngleY;
            if (skewXMinimum < ConfigSettings.Transform.MinimumSkewAngle) skewXMinimum = ConfigSettings.Transform.MinimumSkewAngle;

			double skewXMaximum = 75 - SkewAngleY;
            if (skewXMaximum > ConfigSettings.Transform.MaximumSkewAngle) skewXMaximum = ConfigSettings.Transform.MaximumSkewAngle;

            skewAngleX.Minimum = Convert.ToDecimal(skewXMinimum);
            skewAngleX.Maximum = Convert.ToDecimal(skewXMaximum);
            skewAngleY.Minimum = Convert.ToDecimal(skewYMinimum);
            skewAngleY.Maximum = Convert.ToDecimal(skewYMaximum);
        }

        #endregion

        #region ■パブリックメソッド

        #region 情報表示コントロールの有効無効を切り替える
        /// <summary>
        /// 情報表示コントロールの有効無効を切り替える
        /// </summary>
        /// <param name="state">情報表示コントロールの有効無効（true:有効^true)</param>
        internal void TagretGroupEnable(bool state)
        {
            // Enables or disables the edit, print and visible target checkboxes together.
            targetGroup.Enabled = state;
        }
        #endregion

        #region 回転角設定
        /// <summary>
        /// 回転角設定
        /// </summary>
        public void rotateAngleComboUISetting()
        {
            // Refills the rotation list and selects the entry matching the part's angle. Every
            // part kind gets the same four entries, so the type checks only decide which branch
            // loads them.
            DataFrame dtf = _parts as DataFrame;
            NumberFrame nf = _parts as NumberFrame;
            FieldText ftp = null;
            FieldBarcodeCft fbc = null;
            FieldBarcodeAd fba = null;

            if (dtf != null)
            {
                if ((((FrameBase)dtf).FrameType == FrameTypes.Text))
                {
                    ftp = ((FrameBase)dtf).InternalParts as FieldText;
                }
                else if ((((FrameBase)dtf).FrameType == FrameTypes.FieldBarcodeCft))
                {
                    fbc = ((FrameBase)dtf).InternalParts as FieldBarcodeCft;
                }
                else if ((((FrameBase)dtf).FrameType == FrameTypes.FieldBarcodeAd))
                {
                    fba = ((FrameBase)dtf).InternalParts as FieldBarcodeAd;
                }
            }
            else if (nf != null)
            {
                CftNumberFrame cNum = nf as CftNumberFrame;
                if (cNum != null)
                {
                    ftp = ((FrameBase)cNum).InternalParts as FieldText;
                }
            }

            if (ftp != null)
            {
                rotateAngleComboBox.Items.Clear();
                rotateAngleComboBox.Items.AddRange(new object[] { "0", "90", "180", "270" });
            }
            else if (fbc != null)
            {
                rotateAngleComboBox.Items.Clear();
                rotateAngleComboBox.Items.AddRange(new object[] { "0", "90", "180", "270" });
            }
            else if (fba != null)
            {
                rotateAngleComboBox.Items.Clear();
                rotateAngleComboBox.Items.AddRange(new object[] { "0", "90", "180", "270" });
            }
            else
            {
                rotateAngleComboBox.Items.Clear();
                rotateAngleComboBox.Items.AddRange(new object[] { "0", "90", "180", "270" });
            }

            // Only exact angles of 0, 90, 180 and 270 are matched; any other angle leaves no entry
            // selected after Clear. Outside Initialize, the selection change runs
            // rotateAngleComboBox_SelectedIndexChanged, which writes the same angle back and
            // updates DmOrientation for a DataFrame.
            if (_parts.RotationAngle == 0)
            {
                rotateAngleComboBox.SelectedIndex = 0;
                return;
            }
            else if (_parts.RotationAngle == 90)
            {
                rotateAngleComboBox.SelectedIndex = 1;
                return;
            }
            else if (_parts.RotationAngle == 180)
            {
                rotateAngleComboBox.SelectedIndex = 2;
                return;
            }
            else if (_parts.RotationAngle == 270)
            {
                rotateAngleComboBox.SelectedIndex = 3;
                return;
            }
            
        }
		
        #endregion

        #region 部品メソッド

		/// <summary>
		/// コンポーネントを使用しているすべてのアンマネージ リソースを解放します。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			// Releases the designer container's components before the base control disposes itself
			// and its child controls.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.locationY = new System.Windows.Forms.NumericUpDown();
			this.unitLocationY = new System.Windows.Forms.Label();
			this.unitLocationX = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label2_ = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label1_ = new System.Windows.Forms.Label();
			this.locationX = new System.Windows.Forms.NumericUpDown();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.sizeHeight = new System.Windows.Forms.NumericUpDown();
			this.unitSizeHeight = new System.Windows.Forms.Label();
			this.sizeWidth = new System.Windows.Forms.NumericUpDown();
			this.unitSizeWidth = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.Label label10_ = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label9_ = new System.Windows.Forms.Label();
			this.rotateAngle = new System.Windows.Forms.NumericUpDown();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.Label label8_ = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label6_ = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label7_ = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label5_ = new System.Windows.Forms.Label();
			this.skewAngleY = new System.Windows.Forms.NumericUpDown();
			this.skewAngleX = new System.Windows.Forms.NumericUpDown();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.flipVertical = new System.Windows.Forms.CheckBox();
			this.flipHorizontal = new System.Windows.Forms.CheckBox();
			this.targetGroup = new System.Windows.Forms.GroupBox();
			this.visible = new System.Windows.Forms.CheckBox();
			this.printable = new System.Windows.Forms.CheckBox();
			this.editable = new System.Windows.Forms.CheckBox();
			this.liteEditableCheckBox = new System.Windows.Forms.CheckBox();
			this.rotateAngleComboBox = new System.Windows.Forms.ComboBox();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.locationY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.locationX)).BeginInit();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sizeHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sizeWidth)).BeginInit();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rotateAngle)).BeginInit();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.skewAngleY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.skewAngleX)).BeginInit();
			this.groupBox6.SuspendLayout();
			this.targetGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// label2_
			// 
			label2_.AutoSize = true;
			label2_.Location = new System.Drawing.Point(133, 18);
			label2_.Name = "label2";
			label2_.Size = new System.Drawing.Size(17, 12);
			label2_.TabIndex = 3;
			label2_.Text = "上";
			// 
			// label1_
			// 
			label1_.AutoSize = true;
			label1_.Location = new System.Drawing.Point(22, 18);
			label1_.Name = "label1";
			label1_.Size = new System.Drawing.Size(17, 12);
			label1_.TabIndex = 0;
			label1_.Text = "左";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(22, 18);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(17, 12);
			this.label3.TabIndex = 0;
			this.label3.Text = "幅";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(125, 18);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(25, 12);
			this.label4.TabIndex = 3;
			this.label4.Text = "高さ";
			// 
			// label10_
			// 
			label10_.AutoSize = true;
			label10_.Location = new System.Drawing.Point(99, 19);
			label10_.Name = "label10";
			label10_.Size = new System.Drawing.Size(17, 12);
			label10_.TabIndex = 9;
			label10_.Text = "度";
			// 
			// label9_
			// 
			label9_.AutoSize = true;
			label9_.Location = new System.Drawing.Point(10, 19);
			label9_.Name = "label9";
			label9_.Size = new System.Drawing.Size(29, 12);
			label9_.TabIndex = 0;
			label9_.Text = "角度";
			// 
			// label8_
			// 
			label8_.AutoSize = true;
			label8_.Location = new System.Drawing.Point(220, 18);
			label8_.Name = "label8";
			label8_.Size = new System.Drawing.Size(17, 12);
			label8_.TabIndex = 5;
			label8_.Text = "度";
			// 
			// label6_
			// 
			label6_.AutoSize = true;
			label6_.Location = new System.Drawing.Point(99, 18);
			label6_.Name = "label6";
			label6_.Size = new System.Drawing.Size(17, 12);
			label6_.TabIndex = 2;
			label6_.Text = "度";
			// 
			// label7_
			// 
			label7_.AutoSize = true;
			label7_.Location = new System.Drawing.Point(121, 18);
			label7_.Name = "label7";
			label7_.Size = new System.Drawing.Size(36, 12);
			label7_.TabIndex = 3;
			label7_.Text = "Y方向";
			// 
			// label5_
			// 
			label5_.AutoSize = true;
			label5_.Location = new System.Drawing.Point(3, 18);
			label5_.Name = "label5";
			label5_.Size = new System.Drawing.Size(36, 12);
			label5_.TabIndex = 0;
			label5_.Text = "X方向";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.locationY);
			this.groupBox1.Controls.Add(this.unitLocationY);
			this.groupBox1.Controls.Add(this.unitLocationX);
			this.groupBox1.Controls.Add(label1_);
			this.groupBox1.Controls.Add(label2_);
			this.groupBox1.Controls.Add(this.locationX);
			this.groupBox1.Location = new System.Drawing.Point(3, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(256, 42);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "位置";
			// 
			// locationY
			// 
			this.locationY.DecimalPlaces = 2;
			this.locationY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.locationY.Location = new System.Drawing.Point(153, 16);
			this.locationY.Name = "locationY";
			this.locationY.Size = new System.Drawing.Size(54, 19);
			this.locationY.TabIndex = 4;
			this.locationY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.locationY.ValueChanged += new System.EventHandler(this.blockInfo_ValueChanged);
			this.locationY.Enter += new System.EventHandler(this.blockNumericUpDowns_Enter);
			// 
			// unitLocationY
			// 
			this.unitLocationY.AutoSize = true;
			this.unitLocationY.Location = new System.Drawing.Point(213, 23);
			this.unitLocationY.Name = "unitLocationY";
			this.unitLocationY.Size = new System.Drawing.Size(23, 12);
			this.unitLocationY.TabIndex = 5;
			this.unitLocationY.Text = "mm";
			// 
			// unitLocationX
			// 
			this.unitLocationX.AutoSize = true;
			this.unitLocationX.Location = new System.Drawing.Point(99, 23);
			this.unitLocationX.Name = "unitLocationX";
			this.unitLocationX.Size = new System.Drawing.Size(23, 12);
			this.unitLocationX.TabIndex = 2;
			this.unitLocationX.Text = "mm";
			// 
			// locationX
			// 
			this.locationX.DecimalPlaces = 2;
			this.locationX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.locationX.Location = new System.Drawing.Point(41, 16);
			this.locationX.Name = "locationX";
			this.locationX.Size = new System.Drawing.Size(53, 19);
			this.locationX.TabIndex = 1;
			this.locationX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.locationX.ValueChanged += new System.EventHandler(this.blockInfo_ValueChanged);
			this.locationX.Enter += new System.EventHandler(this.blockNumericUpDowns_Enter);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.sizeHeight);
			this.groupBox2.Controls.Add(this.unitSizeHeight);
			this.groupBox2.Controls.Add(this.sizeWidth);
			this.groupBox2.Controls.Add(this.unitSizeWidth);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Location = new System.Drawing.Point(3, 57);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(256, 42);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "サイズ";
			// 
			// sizeHeight
			// 
			this.sizeHeight.DecimalPlaces = 2;
			this.sizeHeight.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.sizeHeight.Location = new System.Drawing.Point(153, 16);
			this.sizeHeight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.sizeHeight.Name = "sizeHeight";
			this.sizeHeight.Size = new System.Drawing.Size(54, 19);
			this.sizeHeight.TabIndex = 4;
			this.sizeHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.sizeHeight.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.sizeHeight.ValueChanged += new System.EventHandler(this.blockInfo_ValueChanged);
			this.sizeHeight.Enter += new System.EventHandler(this.blockNumericUpDowns_Enter);
			// 
			// unitSizeHeight
			// 
			this.unitSizeHeight.AutoSize = true;
			this.unitSizeHeight.Location = new System.Drawing.Point(213, 23);
			this.unitSizeHeight.Name = "unitSizeHeight";
			this.unitSizeHeight.Size = new System.Drawing.Size(23, 12);
			this.unitSizeHeight.TabIndex = 5;
			this.unitSizeHeight.Text = "mm";
			// 
			// sizeWidth
			// 
			this.sizeWidth.DecimalPlaces = 2;
			this.sizeWidth.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.sizeWidth.Location = new System.Drawing.Point(41, 16);
			this.sizeWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.sizeWidth.Name = "sizeWidth";
			this.sizeWidth.Size = new System.Drawing.Size(52, 19);
			this.sizeWidth.TabIndex = 1;
			this.sizeWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.sizeWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.sizeWidth.ValueChanged += new System.EventHandler(this.blockInfo_ValueChanged);
			this.sizeWidth.Enter += new System.EventHandler(this.blockNumericUpDowns_Enter);
			// 
			// unitSizeWidth
			// 
			this.unitSizeWidth.AutoSize = true;
			this.unitSizeWidth.Location = new System.Drawing.Point(99, 23);
			this.unitSizeWidth.Name = "unitSizeWidth";
			this.unitSizeWidth.Size = new System.Drawing.Size(23, 12);
			this.unitSizeWidth.TabIndex = 2;
			this.unitSizeWidth.Text = "mm";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(label10_);
			this.groupBox4.Controls.Add(label9_);
			this.groupBox4.Controls.Add(this.rotateAngleComboBox);
			this.groupBox4.Controls.Add(this.rotateAngle);
			this.groupBox4.Location = new System.Drawing.Point(3, 111);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(256, 42);
			this.groupBox4.TabIndex = 2;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "回転角度";
			// 
			// rotateAngle
			// 
			this.rotateAngle.DecimalPlaces = 1;
			this.rotateAngle.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.rotateAngle.Location = new System.Drawing.Point(43, 16);
			this.rotateAngle.Maximum = new decimal(new int[] {
            3599,
            0,
            0,
            65536});
			this.rotateAngle.Name = "rotateAngle";
			this.rotateAngle.Size = new System.Drawing.Size(51, 19);
			this.rotateAngle.TabIndex = 8;
			this.rotateAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.rotateAngle.Visible = false;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.skewAngleY);
			this.groupBox3.Controls.Add(label8_);
			this.groupBox3.Controls.Add(this.skewAngleX);
			this.groupBox3.Controls.Add(label6_);
			this.groupBox3.Controls.Add(label7_);
			this.groupBox3.Controls.Add(label5_);
			this.groupBox3.Location = new System.Drawing.Point(3, 162);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(256, 42);
			this.groupBox3.TabIndex = 3;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "傾斜角度";
			// 
			// skewAngleY
			// 
			this.skewAngleY.DecimalPlaces = 1;
			this.skewAngleY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.skewAngleY.Location = new System.Drawing.Point(160, 16);
			this.skewAngleY.Maximum = new decimal(new int[] {
            359,
            0,
            0,
            0});
			this.skewAngleY.Name = "skewAngleY";
			this.skewAngleY.Size = new System.Drawing.Size(54, 19);
			this.skewAngleY.TabIndex = 4;
			this.skewAngleY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.skewAngleY.ValueChanged += new System.EventHandler(this.blockInfo_ValueChanged);
			this.skewAngleY.Enter += new System.EventHandler(this.blockNumericUpDowns_Enter);
			// 
			// skewAngleX
			// 
			this.skewAngleX.DecimalPlaces = 1;
			this.skewAngleX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.skewAngleX.Location = new System.Drawing.Point(41, 16);
			this.skewAngleX.Maximum = new decimal(new int[] {
            359,
            0,
            0,
            0});
			this.skewAngleX.Name = "skewAngleX";
			this.skewAngleX.Size = new System.Drawing.Size(53, 19);
			this.skewAngleX.TabIndex = 1;
			this.skewAngleX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.skewAngleX.ValueChanged += new System.EventHandler(this.blockInfo_ValueChanged);
			this.skewAngleX.Enter += new System.EventHandler(this.blockNumericUpDowns_Enter);
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.flipVertical);
			this.groupBox6.Controls.Add(this.flipHorizontal);
			this.groupBox6.Location = new System.Drawing.Point(3, 213);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(256, 42);
			this.groupBox6.TabIndex = 4;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "反転";
			// 
			// flipVertical
			// 
			this.flipVertical.AutoSize = true;
			this.flipVertical.Location = new System.Drawing.Point(153, 18);
			this.flipVertical.Name = "flipVertical";
			this.flipVertical.Size = new System.Drawing.Size(48, 16);
			this.flipVertical.TabIndex = 1;
			this.flipVertical.Text = "垂直";
			this.flipVertical.UseVisualStyleBackColor = true;
			this.flipVertical.CheckedChanged += new System.EventHandler(this.blockFlip_CheckedChanged);
			// 
			// flipHorizontal
			// 
			this.flipHorizontal.AutoSize = true;
			this.flipHorizontal.Location = new System.Drawing.Point(41, 18);
			this.flipHorizontal.Name = "flipHorizontal";
			this.flipHorizontal.Size = new System.Drawing.Size(48, 16);
			this.flipHorizontal.TabIndex = 0;
			this.flipHorizontal.Text = "水平";
			this.flipHorizontal.UseVisualStyleBackColor = true;
			this.flipHorizontal.CheckedChanged += new System.EventHandler(this.blockFlip_CheckedChanged);
			// 
			// targetGroup
			// 
			this.targetGroup.Controls.Add(this.visible);
			this.targetGroup.Controls.Add(this.printable);
			this.targetGroup.Controls.Add(this.editable);
			this.targetGroup.Location = new System.Drawing.Point(3, 264);
			this.targetGroup.Name = "targetGroup";
			this.targetGroup.Size = new System.Drawing.Size(256, 42);
			this.targetGroup.TabIndex = 5;
			this.targetGroup.TabStop = false;
			this.targetGroup.Text = "対象";
			// 
			// visible
			// 
			this.visible.AutoSize = true;
			this.visible.Location = new System.Drawing.Point(153, 18);
			this.visible.Name = "visible";
			this.visible.Size = new System.Drawing.Size(72, 16);
			this.visible.TabIndex = 2;
			this.visible.Text = "表示対象";
			this.visible.UseVisualStyleBackColor = true;
			this.visible.CheckedChanged += new System.EventHandler(this.blockTarget_CheckedChanged);
			// 
			// printable
			// 
			this.printable.AutoSize = true;
			this.printable.Location = new System.Drawing.Point(41, 18);
			this.printable.Name = "printable";
			this.printable.Size = new System.Drawing.Size(72, 16);
			this.printable.TabIndex = 1;
			this.printable.Text = "印刷対象";
			this.printable.UseVisualStyleBackColor = true;
			this.printable.CheckedChanged += new System.EventHandler(this.blockTarget_CheckedChanged);
			// 
			// editable
			// 
			this.editable.AutoSize = true;
			this.editable.Location = new System.Drawing.Point(6, 18);
			this.editable.Name = "editable";
			this.editable.Size = new System.Drawing.Size(72, 16);
			this.editable.TabIndex = 0;
			this.editable.Text = "編集対象";
			this.editable.UseVisualStyleBackColor = true;
			this.editable.Visible = false;
			this.editable.CheckedChanged += new System.EventHandler(this.blockTarget_CheckedChanged);
			// 
			// liteEditableCheckBox
			// 
			this.liteEditableCheckBox.AutoSize = true;
			this.liteEditableCheckBox.Location = new System.Drawing.Point(8, 313);
			this.liteEditableCheckBox.Name = "liteEditableCheckBox";
			this.liteEditableCheckBox.Size = new System.Drawing.Size(131, 16);
			this.liteEditableCheckBox.TabIndex = 6;
			this.liteEditableCheckBox.Text = "LITE用編集可能項目";
			this.liteEditableCheckBox.UseVisualStyleBackColor = true;
			this.liteEditableCheckBox.Visible = false;
			this.liteEditableCheckBox.CheckedChanged += new System.EventHandler(this.blockTarget_CheckedChanged);
			// 
			// rotateAngleComboBox
			// 
			this.rotateAngleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.rotateAngleComboBox.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.rotateAngleComboBox.FormattingEnabled = true;
			this.rotateAngleComboBox.Items.AddRange(new object[] {
            "0",
            "90",
            "180",
            "270"});
			this.rotateAngleComboBox.Location = new System.Drawing.Point(41, 16);
			this.rotateAngleComboBox.Name = "rotateAngleComboBox";
			this.rotateAngleComboBox.Size = new System.Drawing.Size(53, 20);
			this.rotateAngleComboBox.TabIndex = 7;
			this.rotateAngleComboBox.SelectedIndexChanged += new System.EventHandler(this.rotateAngleComboBox_SelectedIndexChanged);
			// 
			// BlockPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.liteEditableCheckBox);
			this.Controls.Add(this.targetGroup);
			this.Controls.Add(this.groupBox6);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "BlockPanel";
			this.Padding = new System.Windows.Forms.Padding(3);
			this.Size = new System.Drawing.Size(265, 335);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.locationY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.locationX)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sizeHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sizeWidth)).EndInit();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.rotateAngle)).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.skewAngleY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.skewAngleX)).EndInit();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.targetGroup.ResumeLayout(false);
			this.targetGroup.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		#region コンポーネント定義

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.NumericUpDown locationX;
		private System.Windows.Forms.Label unitLocationX;
		private System.Windows.Forms.Label unitLocationY;
		private System.Windows.Forms.NumericUpDown locationY;
		private System.Windows.Forms.NumericUpDown sizeWidth;
		private System.Windows.Forms.NumericUpDown sizeHeight;
		private System.Windows.Forms.NumericUpDown skewAngleX;
		private System.Windows.Forms.NumericUpDown skewAngleY;
		/// <summary>
		/// Hidden in the designer; Initialize still sets its range and value, while the combo box
		/// is the rotation input shown.
		/// </summary>
		private System.Windows.Forms.NumericUpDown rotateAngle;
		private System.Windows.Forms.CheckBox flipHorizontal;
		private System.Windows.Forms.CheckBox flipVertical;
		private System.Windows.Forms.CheckBox printable;
		private System.Windows.Forms.CheckBox editable;
		private System.Windows.Forms.CheckBox visible;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.GroupBox targetGroup;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label unitSizeHeight;
		private System.Windows.Forms.Label unitSizeWidth;
		private System.Windows.Forms.CheckBox liteEditableCheckBox;
        private System.Windows.Forms.ComboBox rotateAngleComboBox;
        /// <summary>
        /// Designer Y of the flip group, captured in the constructor.
        /// </summary>
        private int groupBox6_Y_Org;
        /// <summary>
        /// Designer Y of targetGroup, restored or shifted up by Initialize.
        /// </summary>
        private int groupBox7_Y_Org;
        /// <summary>
        /// Designer Y of the LITE checkbox, restored or shifted up by Initialize.
        /// </summary>
        private int liteEditableCheckBox_Y_Org;
        /// <summary>
        /// Vertical distance from the skew group to the flip group; subtracted from the saved
        /// positions when the skew group is hidden.
        /// </summary>
        private int groupBox3_6_Y_Diff;
        #endregion

		#endregion

		#endregion

		#endregion

	}
}
