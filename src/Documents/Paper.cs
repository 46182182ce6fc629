/*
 * Holds the description of one print sheet: its text and type fields, its size, unit and margins,
 * a list of decorations (Decos), and the label layouts placed on it (LabelList). Every property
 * setter except Edgeless wraps a real change in ObjectBase's BeginUpdate/EndUpdate(true) pair.
 * SurfacesType decides whether Decos or LabelList carries the layout. That choice steers
 * serialization, rotation, unit conversion, label counting and comparison. Drawing goes through
 * the shared Drawing.Instance, each render between a BeginDraw and an EndDraw call. Size limits
 * come from application settings and from the product type in Program.pType.
 */
using System;
using System.Collections.Generic;
using EvvoDex.Core.Common;
using System.Runtime.Serialization;

namespace EvvoDex.Template.Documents
{
	using EvvoDex.Template.Common;
	/// <summary>
	/// Summary description for Paper.
	/// </summary>
	[Serializable]
	public class Paper :	ObjectBase
	{
		/// <summary>
		/// 分類を識別します．
		/// </summary>
		public string GroupName
		{
			get{ return this._groupName; }
			set
			{
				// Every bracketed setter in this class follows this pattern. Assigning the current
				// value does nothing, and only an actual change passes through the
				// BeginUpdate/EndUpdate(true) bracket. For strings, == compares content, so an
				// equal but separate string is not a change.
				if( value != this._groupName )
				{
					this.BeginUpdate();
					this._groupName = value;
					this.EndUpdate(true);
				}
			}
		}
		/// <summary>
		/// メーカーを識別します．
		/// </summary>
		public string CompanyName
		{
			get{ return this._companyName; }
			set
			{
				if( value != this._companyName )
				{
					this.BeginUpdate();
					this._companyName = value;
					this.EndUpdate(true);
				}
			}
		}
		/// <summary>
		/// 型番を識別します．
		/// </summary>
		public string ProductName
		{
			get{ return this._productName; }
			set
			{
				if( value != this._productName )
				{
					this.BeginUpdate();
					this._productName = value;
					this.EndUpdate(true);
				}
			}
		}
		/// <summary>
		/// シートの使用用途を識別します．
		/// </summary>
		public string SheetUse
		{
			get{ return this._sheetUse; }
			set
			{
				if( value != this._sheetUse )
				{
					this.BeginUpdate();
					this._sheetUse = value;
					this.EndUpdate(true);
				}
			}
		}
		/// <summary>
		/// 用紙仕様を識別します．
		/// </summary>
		public string SheetSurfaces
		{
			get{ return this._sheetSurfaces; }
			set
			{
				if( value != this._sheetSurfaces )
				{
					this.BeginUpdate();
					this._sheetSurfaces = value;
					this.EndUpdate(true);
				}
			}
		}
		/// <summary>
		/// 用紙仕様種別を識別します．
		///		0 主に連続帳票で使用されます．
		///		1 主にラベルシート
		///	　　2	主に回転ラベル状ラベルで使用されます．
		/// </summary>
		public int SurfacesType
		{
			// Value 0 means the layout is in Decos. Serialization and IsEqual treat any nonzero
			// value as a label sheet. ChangePortrait and ChangeUnit send only 1 and 2 to
			// LabelList, and everything else to Decos.
			get{ return this._surfacesType; }
			set
			{
				if( value != this._surfacesType )
				{
					this.BeginUpdate();
					this._surfacesType = value;
					this.EndUpdate(true);
				}
			}
		}
		/// <summary>
		/// 用紙の標準向きを識別します．
		///		true						横
		///		false					縦
		/// </summary>
		public bool DefaultLandscape
		{
			get{ return this._defaultLandscape; }
			set
			{
				if( value != this._defaultLandscape )
				{
					this.BeginUpdate();
					this._defaultLandscape = value;
					this.EndUpdate(true);
				}
			}
		}
		/// <summary>
		/// 用紙の詳細用途を識別します．
		/// </summary>
		public int SheetUseDetail
		{
			get{ return this._sheetUseDetail; }
			set
			{
				if( value != this._sheetUseDetail )
				{
					this.BeginUpdate();
					this._sheetUseDetail = value;
					this.EndUpdate(true);
				}
			}
		}
		/// <summary>
		/// 用紙の反転情報が利用可能かどうかを判定します．
		///		true						利用可能
		///		false					利用不可能
		/// </summary>
		public bool Reversible
		{
			get{ return this._reversible; }
			set
			{
				if( value != this._reversible )
				{
					this.BeginUpdate();
					this._reversible = value;
					this.EndUpdate(true);
				}
			}
		}
		/// <summary>
		/// 反転印刷で出力するかどうかを判定します．
		///		true						反転
		///		false					非反転
		/// </summary>
		public bool ReversiblePrint
		{
			get{ return this._reversiblePrint; }
			set
			{
				if( value != this._reversiblePrint )
				{
					this.BeginUpdate();
					this._reversiblePrint = value;
					this.EndUpdate(true);
				}
			}
		}
		/// <summary>
		/// 用紙の識別IDを取得／変更します．
		/// </summary>
		public int Identity
		{
			get{ return this._identity; }
			set
			{
				if( value != this._identity )
				{
					this.BeginUpdate();
					this._identity = value;
					this.EndUpdate(true);
				}
			}
		}
		/// <summary>
		/// シートの種類
		/// </summary>
		private SheetGenre _sheetGenre;
		public SheetGenre SheetGenre
  {
			// The genre is written to the serialized form as an int and cast back on load.
			get{ return this._sheetGenre; }
			set
			{
				if( value != this._sheetGenre )
				{
					this.BeginUpdate();
					this._sheetGenre = value;
					this.EndUpdate(true);
				}
			}
  }
		/// <summary>
		/// 座標系の単位を取得／変更します．
		/// </summary>
		public UnitType Unit
		{
			get{ return this._unit; }
			set
			{
				if( value != this._unit )
				{
					this.BeginUpdate();
					this._unit = value;
					this.EndUpdate(true);
				}
			}
		}
		/// <summary>
		/// 用紙幅を取得／変更します．単位はPageUnitプロパティで指定されます．
		/// 半角10～端末に下限，上限が設定されています。
		/// </summary>
		public double Width
		{
			get{ return this._width; }
			set
			{
				// The range check runs before the equality check, so reassigning the current value
				// still throws if it lies outside the limits. The limits are read on every call
				// and depend on the product type, so a width accepted earlier can be rejected
				// later.
				if(	( value < PaperWidthMinimum )
						||
						( value > PaperWidthMaximum ) )
				{
					throw new ArgumentOutOfRangeException();
				}

				if( value != this._width )
				{
					this.BeginUpdate();
					this._width = value;
					this.EndUpdate(true);
				}
			}
		}
		/// <summary>
		/// 用紙幅の最小値を返します
		/// </summary>
		public static double PaperWidthMinimum
		{
			get
			{
				return Properties.Settings.Default.PaperWidth_Minimum;
			}
		}
		/// <summary>
		/// 用紙幅の最大値を返します
		/// </summary>
		public static double PaperWidthMaximum
		{
			get
			{
				// Only the CARD_SE product uses the card maximum; every other product type gets
				// the label maximum. PaperLengthMaximum makes the same choice for length.
				if( Program.pType != PRODUCT_TYPE.CARD_SE )
				{
					return Properties.Settings.Default.PaperWidth_Maximum_Label;
				}
				else
				{
					return Properties.Settings.Default.PaperWidth_Maximum_Card;
				}
			}
		}

		/// <summary>
		/// 用紙長を取得／変更します．単位はPageUnitプロパティで指定されます．
		/// 半角10～端末に下限，上限が設定されています。
		/// </summary>
		public double Length
		{
			get{ return this._length; }
			set
			{
				if(	( value < PaperLengthMinimum )
						||
						( value > PaperLengthMaximum ) )
				{
					throw new ArgumentOutOfRangeException();
				}

				if( value != this._length )
				{
					this.BeginUpdate();
					this._length = value;
					this.EndUpdate(true);
				}
			}
		}
		/// <summary>
		/// 用紙長の最小値を返します
		/// </summary>
		public static double PaperLengthMinimum
		{
			get
			{
				return Properties.Settings.Default.PaperLength_Minimum;
			}
		}
		/// <summary>
		/// 用紙長の最大値を返します
		/// </summary>
		public static double PaperLengthMaximum
		{
			get
			{
				if( Program.pType != PRODUCT_TYPE.CARD_SE )
				{
					return Properties.Settings.Default.PaperLength_Maximum_Label;
				}
				else
				{
					return Properties.Settings.Default.PaperLength_Maximum_Card;
				}
			}
		}


		///	<summary>
		///	面付け用紙の幅を取得されます．
		///	</summary>
		public double SheetWidth
		{
			get
			{
				// Reads the same backing field as Width, read-only, so both always report the same
				// number.
				return this._width;
			}
		}
		///	<summary>
		///	面付け用紙の長さを取得されます．
		///	</summary>
		public double SheetLength
		{
			get
			{
				return _length;
			}
		}
		// MultiLabel エッジレス判定追加
		private EDGELESS _edgeless;
		/// <summary>
		/// エッジレスかの判定
		/// </summary>
		public EDGELESS Edgeless
		{
			// Unlike the other properties, this one assigns directly, with no change check and no
			// update bracket.
			set { _edgeless = value; }
			get { return _edgeless; }
		}

		/// <summary>
		/// 用紙の余白の取得／変更を行います．単位はPageUnitプロパティで指定されます．
		/// </summary>
		public virtual double[] Margins
		{
			get{ return this._margins; }
			set
			{
				// The array order is left, top, right, bottom, as in the defaults and in
				// RenderMargin. Only a different array object counts as a change, so editing
				// elements of the returned array alters this paper with no update bracket. The
				// array passed in is stored, not copied, so the caller shares it and sees
				// ChangeUnit's in-place conversion.
				if( value != this._margins /* 参照の違いだけ判定する */ )
				{
					this.BeginUpdate();
					this._margins = value;
					this.EndUpdate(true);
				}
			}
		}
		/// <summary>
		/// ミシン線情報の取得／変更を行います．
		/// </summary>
		public List<FormdataDeco> Decos
		{
			get{ return this._decos; }
			set
			{
				if( value != this._decos /* 参照の違いだけ判定する */ )
				{
					this.BeginUpdate();
					// ToArray snapshots value before the list is cleared. The list object itself
					// is kept, so a reference taken from the getter stays current. value must not
					// be null. LabelList's setter below works the same way.
					this._decos.Clear();
					this._decos.AddRange( value.ToArray() );
					this.EndUpdate(true);
				}
			}
		}
// フォーム情報にサイズ情報を保存 用紙の標準向きを追加
		string	_groupName = Properties.Settings.Default.PaperGroupName;
		string	_companyName = Properties.Settings.Default.PaperCompanyName;
		string	_productName = Properties.Settings.Default.PaperProductName_Label;
		string	_sheetUse = Properties.Settings.Default.SheetUse;
		string	_sheetSurfaces = Properties.Settings.Default.SheetSurfaces;
		int		_surfacesType = Properties.Settings.Default.SurfacesType;
		bool	_defaultLandscape = Properties.Settings.Default.DefaultLandscape;
		int		_sheetUseDetail = Properties.Settings.Default.SheetUseDetail;
		bool	_reversible = Properties.Settings.Default.Reversible;
		bool	_reversiblePrint = Properties.Settings.Default.ReversiblePrint;
		int		_identity = (int)Properties.Settings.Default.PaperKind;
		UnitType	_unit = Properties.Settings.Default.PaperUnit;
		/// <summary>
		/// These starting sizes are set by field initializers, which do not pass through the Width
		/// and Length range check.
		/// </summary>
		double	_width = 101.6;
		double	_length = 127;
		double[]	_margins = {	Properties.Settings.Default.MarginLeft_Default,
														Properties.Settings.Default.MarginTop_Default,
														Properties.Settings.Default.MarginRight_Default,
														Properties.Settings.Default.MarginBottom_Default};
		List<FormdataDeco>	_decos = new List<FormdataDeco>();
		/// <summary>
		/// 印刷ラベル情報の取得／変更を行います．
		/// </summary>
		public List<SheetLabel> LabelList
		{
			get{ return this._labelList; }
			set
			{
				if( value != this._labelList )
				{
					this.BeginUpdate();
					this._labelList.Clear();
					this._labelList.AddRange( value.ToArray() );
					this.EndUpdate(true);
				}
			}
		}
		List<SheetLabel>	_labelList = new List<SheetLabel>();
		/// <summary>
		/// 用紙を生成します．
		/// </summary>
		public Paper()
		{
		}
		/// <summary>
		/// 指定されたモデルから用紙を複製します．
		/// </summary>
		/// <param name="source"></param>
		protected Paper( Paper source ) : base(source)
		{
			// Each value goes through its setter, so Width and Length are checked against the
			// limits in force now and can throw ArgumentOutOfRangeException. Edgeless is copied
			// without the update bracket.
			Identity		= source.Identity;
			GroupName		= source.GroupName;
			CompanyName		= source.CompanyName;
			ProductName		= source.ProductName;
			SheetUse		= source.SheetUse;
			SheetSurfaces	= source.SheetSurfaces;
			SurfacesType	= source.SurfacesType;
			DefaultLandscape	= source.DefaultLandscape;
			SheetUseDetail	= source.SheetUseDetail;
			Reversible		= source.Reversible;
			ReversiblePrint	= source.ReversiblePrint;
			SheetGenre		= source.SheetGenre;

			Edgeless		= source.Edgeless;

			Unit			= source.Unit;
			Width			= source.Width;
			Length			= source.Length;
			// A fresh four-element array keeps the clone from sharing the source's margins. The
			// source must hold at least four margins.
			this.Margins	= new double[4];
			for( int i = 0 ; i < 4 ; i++ )
			{
				this.Margins[i] = source.Margins[i];
			}
			this._decos.Clear();
			// Each decoration is rebuilt by copying type, start, end and radius into a new
			// FormdataDeco. Each label comes from SheetLabel.Clone. Adding or removing items in
			// the clone's lists leaves the source's lists untouched.
			foreach( FormdataDeco decoSrc in source._decos )
			{
				FormdataDeco	decoDest = new FormdataDeco();
				decoDest.type	= decoSrc.type;
				decoDest.start	= decoSrc.start;
				decoDest.end	= decoSrc.end;
				decoDest.radius	= decoSrc.radius;
				this._decos.Add( decoDest );
			}
			this._labelList.Clear();
			foreach( SheetLabel labelSrc in source._labelList )
			{
				this._labelList.Add( labelSrc.Clone() );
			}
		}
		/// <summary>
		/// 用紙の複製を行います．
		/// </summary>
		/// <returns></returns>
		public Paper Clone()
		{
			return new Paper( this );
		}
		/// <summary>
		/// Serialize／Deserialize用のバージョンを返します．
		/// </summary>
		public Version	CurrentVersion
		{
			get
			{
				// Written as Paper_Version; the deserialization constructor reads the fields only
				// when the stored version is 1.0 or later.
				return new Version(1,0);
			}
		}
		/// <summary>
		/// デシリアライズを行います．
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected Paper(SerializationInfo info, StreamingContext context)
		{
			// A stream whose version is below 1.0 reads nothing more, leaving every field at its
			// initializer value.
			Version	paperVersion = (Version)info.GetValue("Paper_Version", typeof(System.Version) );
			if( paperVersion >= new Version(1,0) )
			{
				int		id = (int)info.GetValue("Identity", typeof(int) );
				Identity = id;
				GroupName = (string)info.GetValue("GroupName", typeof(string) );
				CompanyName = (string)info.GetValue("CompanyName", typeof(string) );
				ProductName = (string)info.GetValue("ProductName", typeof(string) );
				SheetUse = (string)info.GetValue("SheetUse", typeof(string) );
				SheetSurfaces = (string)info.GetValue("SheetSurfaces", typeof(string) );
				SurfacesType = (int)info.GetValue("SurfacesType", typeof(int) );
				DefaultLandscape = (bool)info.GetValue("DefaultLandscape", typeof(bool) );
				SheetUseDetail = (int)info.GetValue("SheetUseDetail", typeof(int) );
				Reversible = (bool)info.GetValue("Reversible", typeof(bool) );
				ReversiblePrint = (bool)info.GetValue("ReversiblePrint", typeof(bool) );
				SheetGenre = (SheetGenre)info.GetInt32("SheetGenre");
				try
				{
					// A stream without an Edgeless entry makes GetInt32 throw. The catch then
					// falls back to PAPER_EDGELESS_NO, as it does for any other failure on this
					// entry.
					Edgeless = (EDGELESS)info.GetInt32("Edgeless");
				}
				catch
				{
					Edgeless = EDGELESS.PAPER_EDGELESS_NO;
				}
				Unit = (UnitType)info.GetInt32("Unit");
				// Width and Length pass through their setters, so stored values outside the
				// current limits throw ArgumentOutOfRangeException and stop the load.
				Width = (double)info.GetValue("Width", typeof(double) );
				Length = (double)info.GetValue("Length", typeof(double) );
				Margins = (double[])info.GetValue("Margins", typeof(double[]) );

				this.Decos.Clear();
				// Decorations are stored as a count followed by 1-based keys: with a count of 2,
				// items come from Decos-1 and Decos-2.
				int		decosCount = (int)info.GetValue("Decos_Count", typeof(int) );
				for( int i = 0 ; i < decosCount ; i++ )
				{
					this.Decos.Add((FormdataDeco)info.GetValue( String.Format("Decos-{0}",i+1), typeof(FormdataDeco) ));
				}
				this.LabelList.Clear();
				// SurfacesType must already be loaded at this point. This mirrors GetObjectData,
				// which writes no LabelList_Count for type 0 sheets, so reading it there would
				// fail.
				if( this.SurfacesType != 0 )
				{
					int		labelListCount = (int)info.GetValue("LabelList_Count", typeof(int) );
					for( int i = 0 ; i < labelListCount ; i++ )
					{
						this.LabelList.Add((SheetLabel)info.GetValue( string.Format("SheetLabel-{0}",i+1), typeof(SheetLabel) ));
					}
				}
			}
		}
		/// <summary>
		/// シリアライズを行います．
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		/// <exception cref="System.Security.SecurityException">このメソッドを直接実行する権限がありません．</exception>
		[System.Security.Permissions.SecurityPermission(
			System.Security.Permissions.SecurityAction.LinkDemand,
			Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Enums are written as int and read back with GetInt32 and a cast. Key names and the
			// 1-based numbering must stay in step with the deserialization constructor.
			info.AddValue( "Paper_Version", this.CurrentVersion );

			info.AddValue( "Identity", this.Identity );
			info.AddValue( "GroupName", this.GroupName );
			info.AddValue( "CompanyName", this.CompanyName );
			info.AddValue( "ProductName", this.ProductName );
			info.AddValue( "SheetUse", this.SheetUse );
			info.AddValue( "SheetSurfaces", this.SheetSurfaces );
			info.AddValue( "SurfacesType", this.SurfacesType );
			info.AddValue( "DefaultLandscape", this.DefaultLandscape );
			info.AddValue( "SheetUseDetail", this.SheetUseDetail );
			info.AddValue( "Reversible", this.Reversible );
			info.AddValue( "ReversiblePrint", this.ReversiblePrint );
			info.AddValue( "SheetGenre", (int)this.SheetGenre );
			info.AddValue( "Edgeless", (int)this.Edgeless );
			
			info.AddValue( "Unit", (int)this.Unit );
			info.AddValue( "Width", this.Width );
			info.AddValue( "Length", this.Length );
			info.AddValue( "Margins", this.Margins );
			info.AddValue( "Decos_Count", this._decos.Count );
			for( int i = 0 ; i < this._decos.Count ; i++ )
			{
				info.AddValue( string.Format("Decos-{0}",i+1), this._decos[i] );
			}
			// On a type 0 sheet the label list is not written, so any labels it holds are gone
			// after a save and load.
			if( this.SurfacesType != 0 )
			{
				info.AddValue( "LabelList_Count", this._labelList.Count );
				for( int i = 0 ; i < this._labelList.Count ; i++ )
				{
					info.AddValue( string.Format("SheetLabel-{0}",i+1), this._labelList[i] );
				}
			}
		}
		/// <summary>
		/// 用紙を出力する設備に転送します．
		/// </summary>
		/// <param name="drawingObject"></param>
		public virtual void	Render( object drawingObject )
		{
			// The order of the drawing steps matters. The white fill comes first so it cannot
			// cover later output, then the decorations, then the black page outline over them, and
			// the labels last on top. All coordinates are in this.Unit, which is handed to
			// BeginDraw.
			Drawing	dr = Drawing.Instance;
			dr.BeginDraw( drawingObject, this.Unit );
			RectD	rcPage = new RectD( 0, 0, this.Width, this.Length );

			dr.DrawRectangle( Brushes.White, Pens.Transparent, rcPage );
			if( this.Decos.Count > 0 )
			{
				foreach( FormdataDeco deco in this.Decos )
				{
					deco.Render( dr, rcPage.TopLeft, null );
				}
			}
			dr.DrawRectangle( null, Pens.Black , rcPage );
			foreach( SheetLabel label in LabelList )
			{
				label.Render( dr );
			}
			dr.EndDraw( /* drawingObject */);

		}
		/// <summary>
		/// 用紙を出力する設備に転送します．
		/// </summary>
		/// <param name="drawingObject"></param>
		public virtual void	Render( object drawingObject, int noDrawLabelIndex )
		{
			Drawing	dr = Drawing.Instance;
			dr.BeginDraw( drawingObject, this.Unit );
			RectD	rcPage = new RectD( 0, 0, this.Width, this.Length );

			dr.DrawRectangle( Brushes.White, Pens.Transparent, rcPage );
			if( this.Decos.Count > 0 )
			{
				foreach( FormdataDeco deco in this.Decos )
				{
					deco.Render( dr, rcPage.TopLeft, null );
				}
			}
			dr.DrawRectangle( null, Pens.Black , rcPage );
			// noDrawLabelIndex is matched against positions in LabelList. A negative or
			// out-of-range value skips nothing, and every label is drawn.
			for( int i = 0 ; i < LabelList.Count ; i++ )
			{
				if( i != noDrawLabelIndex )
				{
					LabelList[i].Render( dr );
				}
			}
			dr.EndDraw( /* drawingObject */);

		}
		/// <summary>
		/// 面付けを出力する設備に転送します．
		/// </summary>
		/// <param name="drawingObject"></param>
		public virtual void	RenderMargin( object drawingObject )
		{
			Drawing	dr = Drawing.Instance;
			dr.BeginDraw( drawingObject, this.Unit );
			// The frame is the page inset by the margins. With width 101.6 and left and right
			// margins of 5, X becomes 5 and Width becomes 91.6. Top and bottom margins shrink Y
			// and Height the same way.
			RectD	rcMargin = new RectD( 0, 0, this.Width, this.Length );
			rcMargin.X		+= this.Margins[0];
			rcMargin.Y		+= this.Margins[1];
			rcMargin.Width	-= this.Margins[0] + this.Margins[2];
			rcMargin.Height	-= this.Margins[1] + this.Margins[3];

			Pen pen = Pens.PaleVioletRed;
			// Pens.PaleVioletRed returns a new pen, so the dash style applies to this copy only.
			pen.DashStyle = DashStyle.Dash;
			// Any edgeless setting other than PAPER_EDGELESS_NO swaps the dashed frame pen for
			// blue.
			if( this.Edgeless != EDGELESS.PAPER_EDGELESS_NO )
			{
				pen = Pens.Blue;	//青色
			}
			dr.DrawLine( pen, RectD.Empty, rcMargin.TopLeft,		rcMargin.TopRight );
			dr.DrawLine( pen, RectD.Empty, rcMargin.TopRight,		rcMargin.BottomRight );
			dr.DrawLine( pen, RectD.Empty, rcMargin.BottomRight,	rcMargin.BottomLeft );
			dr.DrawLine( pen, RectD.Empty, rcMargin.BottomLeft,	rcMargin.TopLeft );
			dr.EndDraw( /* drawingObject */);
		}
		/// <summary>
		/// 用紙の向きを変更します．
		/// </summary>
		/// <param name="reverse">true:回転方向を逆の向きにして行います．</param>
		public void	ChangePortrait( bool reverse )
		{
			// sizePaper keeps the size from before the swap, and that is what the decoration and
			// label transforms receive. Width and length are swapped on the fields, skipping the
			// range check and update bracket: 101.6 by 127 becomes 127 by 101.6.
			SizeD	sizePaper = new SizeD( this._width, this._length );
			this._width		= sizePaper.Height;
			this._length	= sizePaper.Width;

			// Margins and Unit are not touched here. Types 1 and 2 rotate each label in place,
			// while type 0 and any other value replace each decoration with its rotated copy.
			switch( this.SurfacesType )
			{
			case 0:
			default:
				for( int i = 0 ; i < this.Decos.Count ; i++ )
				{
					this.Decos[i] = FormdataDeco.ChangePortrait( this.Decos[i], sizePaper, reverse );
				}
				break;
			case 1:
			case 2:
				for( int i = 0 ; i < this.LabelList.Count ; i++ )
				{
					this.LabelList[i].ChangePortrait( sizePaper, reverse );
				}
				break;
			}
		}
		/// <summary>
		/// 内部で使用している全てのリソースを破棄します．
		/// </summary>
		public virtual void	Dispose()
		{
			// Empties the decoration list, then each label's Locations, BezierData and Decos,
			// before dropping the labels. The size, margins and text fields stay as they were.
			this._decos.Clear();
			foreach( SheetLabel label in this.LabelList )
			{
				label.Locations.Clear();
				label.BezierData.Clear();
				label.Decos.Clear();
			}
			this.LabelList.Clear();
		}
		/// <summary>
		/// 面付け印刷ラベル総数を返します
		/// </summary>
		/// <param name="sameLayout">True: 同じ種類のラベルレイアウトの数だけ返す</param>
		/// <returns></returns>
		public virtual int GetLabelCount( bool sameLayout )
		{
			// count starts at 1, and that stays the result for type 0 and any type other than 1 or
			// 2. For type 1, two labels with 3 and 4 Locations give 2 when sameLayout is true and
			// 7 when false. Type 2 counts labels whatever sameLayout is.
			int	count = 1;
			switch( this.SurfacesType )
			{
			case 1:
				if( sameLayout )
				{
					count = this.LabelList.Count;
				}
				else
				{
					count = 0;
					foreach( SheetLabel label in this.LabelList )
					{
						count +=label.Locations.Count;
					}
				}
				break;
			case 2:
				count = this.LabelList.Count;
				break;
			case 0:
				break;
			}
			return count;
		}
		/// <summary>
		/// 面付け印刷ラベル総数から，全ラベルのうち何番目かを取得します．
		/// 通常の面付けラベル印刷では，SheetLabel.Devideが１より大きい場合は
		/// ラベルバラバラで印刷されるので，面付け印刷ラベル位置がSheetLabel.Index
		/// とは必ずしも一致しません．
		/// </summary>
		/// <param name="labelPos"></param>
		/// <returns></returns>
		public int GetLabelIndexFromPosition( int labelPos )
		{
			// Positions wrap around the total printed label count: with 7 in total, position 9
			// gives index 2. A total of 0, as on a type 1 sheet with no locations, throws
			// DivideByZeroException, and a negative position yields a negative result.
			int		labelMaxPos = this.GetLabelCount( false );
			return	labelPos % labelMaxPos;
		}
		/// <summary>
		/// 用紙をチェンジユニット
		/// Width Length Margins LabelList
		/// </summary>
		/// <param name="afterUnit">座標系変更後の単位</param>
		/// <param name="beforeUnit">座標系変更前の単位</param>
		/// <returns></returns>
		public void ChangeUnit( UnitType afterUnit, UnitType beforeUnit )
		{
			// Width
			_width 	= UnitTypeConverter.ToValue( afterUnit, beforeUnit, _width );
			// Length
			_length	= UnitTypeConverter.ToValue( afterUnit, beforeUnit, _length );

			// Width and length above are converted on the fields, skipping the range check and
			// update bracket. The Unit property itself is not changed here. Types 1 and 2 convert
			// each label, while any other type replaces each decoration with its converted copy.
			switch( this.SurfacesType )
			{
			case 0:	//Decos
			default:
				for( int i = 0 ; i < this.Decos.Count ; i++ )
				{
					this.Decos[i] = FormdataDeco.ChangeUnit( this.Decos[i], afterUnit, beforeUnit );
				}
				break;
			case 1:	//LabelList
			case 2:	//LabelList
				foreach( SheetLabel label in this.LabelList )
				{
					label.ChangeUnit( afterUnit, beforeUnit );
				}
				break;
			}

			// Margins
			for( int i = 0 ; i < this._margins.Length ; i++ )
			{
				// Converted in place, so a caller that passed this array to the Margins setter
				// sees the new values too.
				this._margins[i] = UnitTypeConverter.ToValue( afterUnit, beforeUnit, this._margins[i] );
			}
		}

		/// <summary>
		///	同じ内容かどうかを判定します．
		/// </summary>
		/// <param name="paper"></param>
		/// <returns></returns>
		public bool IsEqual( Paper paper )
		{
			// Every comparison must hold for true. Doubles are compared exactly, so values that
			// differ only through rounding count as different. paper must not be null, and its
			// Margins array must be at least as long as this one's.
			Boolean	result = true;

			result = result && (GroupName == paper.GroupName);
			result = result && (CompanyName == paper.CompanyName);
			result = result && (ProductName == paper.ProductName);
			result = result && (SheetUse == paper.SheetUse);
			result = result && (SheetSurfaces == paper.SheetSurfaces);
			result = result && (SurfacesType == paper.SurfacesType);
			result = result && (DefaultLandscape == paper.DefaultLandscape);
			result = result && (SheetUseDetail == paper.SheetUseDetail);
			result = result && (Reversible == paper.Reversible);
			result = result && (ReversiblePrint == paper.ReversiblePrint);
			result = result && (Identity == paper.Identity);
			result = result && (SheetGenre == paper.SheetGenre);
			result = result && (Unit == paper.Unit);
			result = result && (Width == paper.Width);
			result = result && (Length == paper.Length);

			result = result && (Edgeless == paper.Edgeless);

			for( int i = 0 ; i < Margins.Length ; i++ )
			{
				result = result && (Margins[i] == paper.Margins[i]);
			}
			if( result )
			{
				// By now SurfacesType is known to match. Type 0 compares Decos and any other type
				// compares LabelList, both item by item in list order, so the same items in
				// another order are unequal.
				if( this.SurfacesType == 0 )
				{
					result = result && (
							this.Decos.Count == paper.Decos.Count);
					if( result )
					{
						for( int i = 0 ; i < Decos.Count ; i++ )
						{
							result = result && Decos[i].IsEqual( paper.Decos[i] );
						}
					}
				}
				else
				{
					result = result && (
							this.LabelList.Count == paper.LabelList.Count);
					if( result )
					{
						for( int i = 0 ; i < LabelList.Count ; i++ )
						{
							result = result && LabelList[i].IsEqual( paper.LabelList[i] );
						}
					}
				}
			}
			return result;
		}
	}
}
