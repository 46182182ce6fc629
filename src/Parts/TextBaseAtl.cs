/*
 * A serializable text part that extends TextBase with a text configuration, a data kind, data
 * parameters, a name conversion table, database field lists, image source parameters and a center
 * position. The part hooks its own handlers to the change events of its TextConfig and
 * TextDataParameter, and the setters move those hooks whenever either object is replaced.
 * Serialization writes a version key first. Loading restores members only for version 1.0 or
 * later, then falls back to the default font when the saved one is not installed. Render draws
 * through the shared Drawing instance and can refit the frame to the drawn text.
 */
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Text;
using EvvoDex.Library.Image;
using EvvoDex.Template.Common;
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using EvvoDex.Library.ExpressionParser;
using System.Collections.Generic;
using System.Security;
using System.Security.Permissions;

using Drawing = EvvoDex.Template.CftDrawing.Fx20.Drawing;
using FontStyle = EvvoDex.Core.Common.FontStyle;



namespace EvvoDex.Template.Parts
{
	[Serializable]
	public class TextBaseAtl : TextBase
	{
		/// <summary>
		/// Backing field for FrameSizeToCharaSize. Render decides whether to fit the frame from
		/// Config.FrameSizeToCharaSize, not from this field.
		/// </summary>
		bool frameSizeToCharaSize; //文字サイズに合わせて枠拡大
		private DataKinds _dataKind;
		private NameBalanceTable _nameBalanceTable;
		private ArrayList _fieldNames;
		private ArrayList _fieldDatas;
        /// <summary>
        /// Public field behind PartsType. It is copied by the copy constructor but not written by
        /// GetObjectData, so a deserialized part holds Text (0).
        /// </summary>
        public PartsTypeID _partsType;

        public RectD CenterPosition
        {
            get
            {
                return this.centerP;
            }
            set
            {
                this.centerP = value;
            }
        }
        /// <summary>
        /// CenterAdjust treats an X or Y of zero in this rectangle as no recorded position.
        /// </summary>
        private RectD centerP = new RectD();

        /// <summary>
        /// 文字サイズに合わせて枠拡大を取得または設定します
        /// </summary>
        public virtual bool FrameSizeToCharaSize
        {
            get
            {
                return frameSizeToCharaSize;
            }
            set
            {
                // Setting the current value does nothing. Only a change from false to true calls
                // AppShareCommand.SetCenterPosition, and that call runs before the flag is stored.
                if (frameSizeToCharaSize != value)
                {
                    if (value == true)
                    {
                        AppShareCommand.SetCenterPosition(this);
                    }
                    frameSizeToCharaSize = value;
                }
            }
        }

        /// <summary>
        /// 設定を取得または設定します。
        /// 値がnullの場合、ArgumentNullExceptionがスローされます。
        /// </summary>
        [Browsable(false)]
		public virtual TextConfig Config
		{
			get
			{
				return _config;
			}
			set
			{
				// The setter dereferences the old _config without a null test, so null is rejected
				// and the field is never null.
				if( value == null )
				{
					throw new ArgumentNullException();
				}
				// Assigning the same instance is ignored. For a different one, the handlers are
				// removed from the old object, so it no longer raises events into this part, and
				// then added to the new one, all inside BeginUpdate and EndUpdate(true).
				if( value != _config )
				{
					BeginUpdate();
					_config.Changing -= this.Changing_EventHandler;
					_config.ChangingCancel -= this.ChangingCancel_EventHandler;
					_config.Changed -= this.Changed_EventHandler;
					_config = value;
					_config.Changing += this.Changing_EventHandler;
					_config.ChangingCancel += this.ChangingCancel_EventHandler;
					_config.Changed += this.Changed_EventHandler;
					EndUpdate( true );
				}
			}
		}

		/// <summary>
		/// Initialized here so the first replacement through Config has an object to unhook from;
		/// the constructors hook its events.
		/// </summary>
		TextConfig _config = new TextConfig();

		/// <summary>
		/// データの種別を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual DataKinds DataKind
		{
			get
			{
				return _dataKind;
			}
			set
			{
				// Only an actual change is wrapped in BeginUpdate and EndUpdate(true).
				if( value != _dataKind )
				{
					BeginUpdate();
					_dataKind = value;
					EndUpdate( true );
				}
			}
		}

		/// <summary>
		/// 各データのパラメータを取得または設定します。
		/// 値がnullの場合、ArgumentNullExceptionがスローされます。
		/// </summary>
		[Browsable(false)]
		public virtual TextDataParameter DataParameter
		{
			get
			{
				return _dataParameter;
			}
			set
			{
				if( value == null )
				{
					throw new ArgumentNullException();
				}
				// Same handler rewiring as Config: the old parameter object is unhooked before the
				// new one is hooked.
				if( value != _dataParameter )
				{
					BeginUpdate();
					_dataParameter.Changing -= this.Changing_EventHandler;
					_dataParameter.ChangingCancel -= this.ChangingCancel_EventHandler;
					_dataParameter.Changed -= this.Changed_EventHandler;
					_dataParameter = value;
					_dataParameter.Changing += this.Changing_EventHandler;
					_dataParameter.ChangingCancel += this.ChangingCancel_EventHandler;
					_dataParameter.Changed += this.Changed_EventHandler;
					EndUpdate( true );
				}
			}
		}

		TextDataParameter _dataParameter = new TextDataParameter();

		/// <summary>
		/// 人名変換テーブルを取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual NameBalanceTable NameBalanceTable
		{
			get
			{
				return _nameBalanceTable;
			}
			set
			{
				// Stored as given and may be null. Copies share the same table instance rather
				// than cloning it.
				_nameBalanceTable = value;
			}
		}

		/// <summary>
		/// データの利用目的を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual string ColumnName
		{
			get
			{
				return _columnname;
			}
			set
			{
				_columnname = value;
			}
		}

		private string _columnname = string.Empty;

		/// <summary>
		/// データベースのフィールド名リストを取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual ArrayList FieldNames
		{
			get
			{
				return _fieldNames;
			}
			set
			{
				_fieldNames = value;
			}
		}

		/// <summary>
		/// データベースのフィールドデータリストを取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual ArrayList FieldDatas
		{
			get
			{
				return _fieldDatas;
			}
			set
			{
				_fieldDatas = value;
			}
		}

        /// <summary>
        /// サムネイルイメージの画質。
        /// </summary>
        public ThumbnailQuality ViewQuality
        {
            get
            {
                return this.viewQuality;
            }
            set
            {
                this.viewQuality = value;
            }
        }

        private ThumbnailQuality viewQuality = ThumbnailQuality.Default;

        /// <summary>
        /// ユーザーパラメータ--
        /// patternimageパス名追加
        /// </summary>
        [Browsable(false)]
        public List<ImageSourceParam> ImgParam
        {
            set
            {
                this.strThumbInfo = value;
            }
            get
            {
                return this.strThumbInfo;
            }
        }

        /// <summary>
        /// Each instance gets its own empty list. GetThumbInfo and ReplaceThumbInfo keep it as one
        /// entry per ImageTarget.
        /// </summary>
        private List<ImageSourceParam> strThumbInfo = new List<ImageSourceParam>();

        /// <summary>
        /// パーツ種別
        /// </summary>
        public PartsTypeID PartsType { get { return _partsType; } set { _partsType = value; } }
        /// <summary>
        /// The values are Text = 0 and NumberText = 1, so an unset PartsType reads as Text.
        /// </summary>
        public enum PartsTypeID
        {
            Text = 0,
            NumberText
        };

        #region TextBaseAtlコンストラクタ

		/// <summary>
		/// TextBaseクラスの新しいインスタンスを初期化します。
		/// </summary>
		public TextBaseAtl()
		{
			// The field-initialized config and parameter objects never pass through their setters
			// here, so their events are hooked directly.
			_config.Changing += this.Changing_EventHandler;
			_config.ChangingCancel += this.ChangingCancel_EventHandler;
			_config.Changed += this.Changed_EventHandler;
			_dataParameter.Changing += this.Changing_EventHandler;
			_dataParameter.ChangingCancel += this.ChangingCancel_EventHandler;
			_dataParameter.Changed += this.Changed_EventHandler;
			_nameBalanceTable = null;

			// The initial font size depends on the product type: 8.0 for CARD_SE, 10.0 for every
			// other type.
			if (Program.pType == PRODUCT_TYPE.CARD_SE)
			{
				Font.Size = 8.0;
			}
			else
			{
				Font.Size = 10.0;
			}
		}

		/// <summary>
		/// 指定したTextBaseのコピーを表すTextBaseクラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="source">コピー元のパーツ。</param>
		protected TextBaseAtl( TextBaseAtl source )
			: base( source )
		{
			// Assigning through the setters hooks the handlers to the cloned Config and
			// DataParameter. NameBalanceTable is shared with the source, not cloned.
			Config = source.Config.Clone();
			DataKind = source.DataKind;
			DataParameter = source.DataParameter.Clone();
			NameBalanceTable = source.NameBalanceTable;
			// The flag goes through its setter, so copying a source with the flag set calls
			// AppShareCommand.SetCenterPosition. CenterPosition is assigned after it, so the
			// source's value is the one kept.
			FrameSizeToCharaSize = source.FrameSizeToCharaSize;
			CenterPosition = source.CenterPosition;
            PartsType = source.PartsType;

            // Refills the copy's own list with the result of Cone for each source entry.
            if (ImgParam != null)
            {
                this.ImgParam.Clear();
                foreach (ImageSourceParam p in source.ImgParam)
                {
                    this.ImgParam.Add(p.Cone());
                }
            }
		}

		public override PartsBase Clone()
		{
			return new TextBaseAtl( this );
		}

		/// <summary>
		/// 指定したパーツの情報で現在のオブジェクトを初期化します。
		/// </summary>
		/// <param name="sender">コピー元のパーツ。</param>
        public override void Copy(object sender)
        {
            // Any sender that is not a TextBaseAtl, null included, throws InvalidCastException
            // before any state changes.
            TextBaseAtl source = sender as TextBaseAtl;
            if (source == null)
            {
                throw new InvalidCastException();
            }

            // BeginUpdate here and EndUpdate(false) at the end group the base copy and every
            // setter below into one update.
            BeginUpdate();
            base.Copy(source);

            Config = source.Config.Clone();
            DataKind = source.DataKind;
            DataParameter = source.DataParameter.Clone();
            NameBalanceTable = source.NameBalanceTable;

            FrameSizeToCharaSize = source.FrameSizeToCharaSize;

            if (ImgParam != null)
            {
                this.ImgParam.Clear();
                foreach (ImageSourceParam i in source.ImgParam)
                {
                    this.ImgParam.Add(i.Cone());
                }
            }

            EndUpdate(false);
        }
        /// <summary>
        /// Written under TextBaseAtl_Version. The serialization constructor loads the fields only
        /// when the stored version is 1.0 or later.
        /// </summary>
        public System.Version CurrentVersion
        {
            get
            {
                return new Version(1, 0);
            }
        }

		/// <summary>
		///  Serializeを実装するオブジェクトを指定した情報を使用して、TextBaseAtlの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="info">Serializationを実装しているオブジェクトに必要な情報が格納されているSerializationInfo。</param>
		/// <param name="context">転送元または転送先を特定するStreamingContext。</param>
        protected TextBaseAtl(SerializationInfo info, StreamingContext context)
			: base( info,
			context )
		{
            // GetValue throws if the version key is absent, so such data fails here rather than
            // loading with defaults.
            System.Version version = (System.Version)info.GetValue("TextBaseAtl_Version", typeof(System.Version));
            // For a stored version below 1.0 the whole block is skipped and every field keeps its
            // initializer.
            if (!(version < new Version(1, 0)))
            {
                // Loading through the setters hooks the change handlers to the deserialized Config
                // and DataParameter.
                Config = (TextConfig)info.GetValue("Config", typeof(TextConfig));
                DataKind = (DataKinds)info.GetInt32("DataKind");
                DataParameter = (TextDataParameter)info.GetValue("DataParameter", typeof(TextDataParameter));
                NameBalanceTable = (NameBalanceTable)info.GetValue("NameBalanceTable", typeof(NameBalanceTable));
                // The try lets data without FrameSizeToCharaSize still load, leaving it false.
                // When it is true, wrapping is switched on if it was None.
                try
                {
                    FrameSizeToCharaSize = (bool)info.GetValue("FrameSizeToCharaSize", typeof(bool));
                    if (FrameSizeToCharaSize && Frame.Wrapping == TextWrapping.None)
                    {
                        Frame.Wrapping = TextWrapping.On;
                    }
                }
                catch
                {
                }
                // The key here is ImgParam, matching this class's GetObjectData. Any read failure
                // leaves an empty list.
                try
                {
                    if (ImgParam != null)
                    {
                        this.ImgParam.Clear();
                    }
                    else
                    {
                        this.ImgParam = new List<ImageSourceParam>();
                    }
                    this.ImgParam.AddRange((ImageSourceParam[])info.GetValue("ImgParam",
                        typeof(ImageSourceParam[])));
                }
                catch
                {
                    this.ImgParam = new List<ImageSourceParam>();
                }
                // Checks that the saved font name is installed. FontType 0 is checked against the
                // system font names, any other type against the OTF font names from OtfSup.
                bool bFind = false;
                string[] names;
                if (Config.FontType == 0)
                {
                    names = EvvoDex.Core.Common.Drawing.Instance.GetFontNames();
                    foreach (string name in names)
                    {
                        if (Font.Name.Equals(name))
                        {
                            bFind = true;
                            break;
                        }
                    }
                }
                else
                {
                    OtfSup otf = new OtfSup();
                    otf.UpdateFontInfo();
                    // With no OTF fonts reported, bFind stays false and the default font is used.
                    if (otf.OtfFontNames.Count > 0)
                    {
                        names = new string[otf.OtfFontNames.Count];
                        otf.OtfFontNames.CopyTo(names);
                        foreach (string name in names)
                        {
                            if (Font.Name.Equals(name))
                            {
                                bFind = true;
                                break;
                            }
                        }

                    }

                }

                // A missing font falls back to the configured default name and FontType 0. So a
                // part saved with an OTF font that is absent on this machine reloads as a normal
                // font with the default name.
                if (!bFind)
                {
                    Font.Name = EvvoDex.Core.Common.ConfigSettings.TextFont.DefaultName;
                    Config.FontType = 0;
                }
            }
		}

		[SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		public override void GetObjectData( SerializationInfo info,
			StreamingContext context )
		{
			// The base writes its data first. The keys added after it must match those read in the
			// serialization constructor.
			base.GetObjectData( info,
				context );    
            info.AddValue("TextBaseAtl_Version", this.CurrentVersion);
			info.AddValue( "Config", Config );
			info.AddValue("DataKind", (int)DataKind);
			info.AddValue( "DataParameter", DataParameter );
			info.AddValue( "NameBalanceTable", NameBalanceTable );
            info.AddValue("FrameSizeToCharaSize", FrameSizeToCharaSize);
            info.AddValue("ImgParam", this.ImgParam.ToArray());
		}

		#endregion

        #region Render
		/// <summary>
		/// 指定したオブジェクトにオブジェクトを描画します。
		/// </summary>
		/// <param name="drawingObject">描画に使用するオブジェクト。</param>
		public override void Render( object drawingObject )
		{
			Drawing drawing = (Drawing)Drawing.Instance;

			// drawingObject must be a Graphics here, since its transform is read before drawing.
			// Elements[0] is the matrix's M11, the horizontal scale when there is no rotation or
			// skew.
			Graphics g = drawingObject as Graphics;
			double globalScaleX = g.Transform.Elements[0];
			drawing.BeginDraw(drawingObject,
				Unit,
				RenderMatrix,
				Opacity);


            //文字列置き換え判定 \n単一ではNG
            // 未変換の場合は置換対象文字を置換する。
            string ReplacedText = this.Text;
            // Only text with no CRLF is changed, and each lone newline then becomes
            // Environment.NewLine. "A\nB" is drawn as A, NewLine, B, while "A\r\nB\nC" is drawn as
            // it is.
            if (ReplacedText.IndexOf("\r\n")<0)
            {
                ReplacedText = ReplacedText.Replace("\n", Environment.NewLine);
            }
            RectD bounds; 
			// Normal fonts use the shorter DrawText overload; any other font type also passes the
			// horizontal scale and the part's Transform.
			if( Config.FontType == FONT_TYPE.NORMAL )
			{
				bounds = drawing.DrawText( this.Bounds,
					ReplacedText,
					DataKind,
					Frame,
					Font,
					Shadow,
					Config,
					DataParameter,
					NameBalanceTable,
					true,
					FieldNames,
					FieldDatas );
			}
			else
			{
				bounds = drawing.DrawText( this.Bounds,
					ReplacedText,
					DataKind,
					Frame,
					Font,
					Shadow,
					Config,
					DataParameter,
					NameBalanceTable,
					true,
					FieldNames,
					FieldDatas,
					globalScaleX,
					Transform );
			}

			// The rectangle returned by DrawText refits the frame before EndDraw when the config
			// asks for it.
			if( Config.FrameSizeToCharaSize )
			{
				FitBounds( bounds );
			}
			drawing.EndDraw();
        }
        #endregion

		/// <summary>
		/// 文字サイズに合わせて枠を調整します。
		/// </summary>
		protected void FitBounds()
		{
			// Unlike FitBounds(RectD), this overload measures through GetTextBounds and always
			// assigns Bounds.
			RectD textBounds = GetTextBounds();

			// Italic text with default or left alignment that is narrower than DefaultSize gets
			// Config.FontWidth added to its width.
			if( ( Font.Style & FontStyle.Italic ) > 0 )
			{ //斜体時はテキスト幅補正
				if( Frame.TextAlignment == TextAlignment.Default ||
					Frame.TextAlignment == TextAlignment.Left)
				{
					if( textBounds.Width < this.DefaultSize.Width )
					{
						textBounds.Width += Config.FontWidth;
					}
				}
			}

			//上下左右のマージンを足しこみ
			textBounds.Width += (float)( Frame.Mergin.Left + Frame.Mergin.Right );
			textBounds.Height += (float)( Frame.Mergin.Top + Frame.Mergin.Bottom );

			// Margins are added on each side; for example, width 40 with left 2 and right 3 gives
			// 45. The current X and Y are kept, so only the size changes.
			textBounds.X = this.Bounds.X;
			textBounds.Y = this.Bounds.Y;
			Bounds = textBounds;
		}
        


		protected void FitBounds( RectD bounds )
		{
			if( ( Font.Style & FontStyle.Italic ) > 0 )
			{ //斜体時はテキスト幅補正
				if( Frame.TextAlignment == TextAlignment.Default ||
					Frame.TextAlignment == TextAlignment.Left )
				{
						if( bounds.Width < this.DefaultSize.Width )
						{
							bounds.Width += Config.FontWidth;
						}
				}
			}

			//上下左右のマージンを足しこみ
			bounds.Width += (float)( Frame.Mergin.Left + Frame.Mergin.Right );
			bounds.Height += (float)( Frame.Mergin.Top + Frame.Mergin.Bottom );

			bounds.X = this.Bounds.X;
			bounds.Y = this.Bounds.Y;
			// A zero width or height leaves Bounds unchanged.
			if( bounds.Width != 0 && bounds.Height != 0 )
			{
				// Sizes are compared after rounding to four decimals away from zero. For example,
				// 12.34561 and 12.34564 both round to 12.3456, so Bounds is not reassigned.
				if( ( Math.Round( this.Bounds.Width, 4, MidpointRounding.AwayFromZero ) != Math.Round( bounds.Width, 4, MidpointRounding.AwayFromZero ) ) ||
					( Math.Round( this.Bounds.Height, 4, MidpointRounding.AwayFromZero ) != Math.Round( bounds.Height, 4, MidpointRounding.AwayFromZero ) ) )
				{
					this.Bounds = bounds;
				}
			}
		}

		/// <summary>
		/// テキストの描画に利用する矩形を計算します。
		/// </summary>
		/// <returns>テキストの描画に利用する矩形。</returns>
		public virtual RectD GetTextBounds()
		{
			// A 1×1 bitmap supplies a Graphics used only for measuring, with its PageUnit set to
			// match the part's Unit. Both objects are disposed afterwards.
			Bitmap bitmap = new Bitmap( 1,
				1 );
			Graphics g = Graphics.FromImage( bitmap );
			Drawing drawing = (Drawing)Drawing.Instance;
			g.PageUnit = drawing.ToGraphicsUnit( Unit );
			drawing.BeginDraw( g,
				Unit,
				RenderMatrix,
				Opacity );
			RectD ret = drawing.GetTextBounds ( Bounds,
				Text,
				DataKind,
				Frame,
				Font,
				Shadow,
				Config,
				DataParameter,
				NameBalanceTable );
			drawing.EndDraw();
			g.Dispose();
			bitmap.Dispose();

			// For TextDirection.VerticalRight the measured rectangle is shifted along X by the
			// part's width.
			if( Frame.Direction == TextDirection.VerticalRight )
			{
				ret.Offset( this.Bounds.Width,
					0 );
			}

			return ret;
		}

		/// <summary>
		/// パーツの中身が人名かどうかを判定します。
		/// </summary>
		/// <param name="text">人名の可能性がある名称</param>
		/// <returns>本クラスが表示する名称が人名かどうかを示す真理値</returns>
		public static bool IsNameString( string text )
		{
			// Trims first, so leading and trailing spaces and line breaks are ignored. Text with a
			// line break followed by more text is not a name.
			bool ret = true;
			text = text.Trim();
            int r = text.IndexOf(Environment.NewLine);
            if (r != -1)
            {
                String s = Environment.NewLine;
                if ((r+s.Length) < text.Length)
                {
                    //１行以上の文字列は人名ではありえない
                    ret = false;
                }
                else
                {
                    text = text.Substring(0, r);
                    text = text.Trim();
                }
            }
            //１行のみの場合、空白がなければ人名でない
            if (ret)
            {
                // A single line counts as a name only if it contains a full-width space (U+3000)
                // or an ASCII space. "AB CD" gives true, while "ABCD" and an empty string give
                // false.
                r = text.IndexOfAny(new char[] { '\u3000', ' ' });
                if (r == -1)
                {
                    ret = false;
                }
            }

			return ret;
		}

        /// <summary>
        /// 中心点を保ちつつ、オブジェクトのサイズを調整します。
        /// </summary>
        /// <returns>中心点の移動有無。</returns>
        internal bool CenterAdjust()
        {
            double dx, dy;
            RectD bounds;
            // Runs only when CenterPosition has non-zero X and Y, and returns true only when
            // Bounds was rewritten.
            if (CenterPosition.X != 0 && CenterPosition.Y != 0)
            {
                dx = this.Bounds.Center.X - CenterPosition.Center.X;
                dy = this.Bounds.Center.Y - CenterPosition.Center.Y;
                if (dx != 0 || dy != 0)
                {
                    bounds = this.Bounds;
                    // When the size differs, the position is moved back by the center offset and
                    // then shifted by half of the width and height changes. When only the position
                    // moved, the current bounds become the new CenterPosition and false is
                    // returned.
                    if (this.Bounds.Width != CenterPosition.Width || this.Bounds.Height != CenterPosition.Height)
                    {
                        //中心点を元のサイズに戻し、中心点を現在のパーツの中心に合わせて移動する.
                        bounds.X -= dx;
                        bounds.Y -= dy;
                        bounds.Y += (this.Bounds.Width - this.CenterPosition.Width) / 2;
                        bounds.X += (this.Bounds.Height - this.CenterPosition.Height) / 2;

                        this.Bounds = bounds;
                        return true;
                    }
                    else
                    {
                        CenterPosition = bounds;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 指定した対象の画像パラメータを返します。存在しない場合は新たに追加します。
        /// </summary>
        /// <param name="imageTarget">画像の対象</param>
        #region ユーザーパラメータ
        internal ImageSourceParam GetThumbInfo(ImageTarget imageTarget)
        {
            // Returns the first entry with a matching Target. A miss appends a new entry, so the
            // lookup itself changes the list.
            foreach (ImageSourceParam p in this.ImgParam)
            {
                if (p.Target == imageTarget)
                {
                    return p;
                }
            }
            ImageSourceParam thumb = new ImageSourceParam();
            thumb.Target = imageTarget;
            
            this.ImgParam.Add(thumb);
            return thumb;
        }

        /// <summary>
        /// 同じ対象の画像パラメータを置き換えます。存在しない場合は追加します。
        /// </summary>
        /// <param name="strThumb">画像パラメータ</param>
        internal void ReplaceThumbInfo(ImageSourceParam strThumb)
        {
            // Only the first matching entry is replaced; later ones with the same Target stay.
            for (int i = 0; i < this.ImgParam.Count; i++)
            {
                if (strThumb.Target == this.ImgParam[i].Target)
                {
                    this.ImgParam[i] = strThumb;
                    return;
                }
            }
            //該当パラメータなし。追加する。
            this.ImgParam.Add(strThumb);
        }
        #endregion
	}
}
