/*
 * Models one sheet of labels: a label shape (style, width, length, corner radius, caliber)
 * repeated at every position in a list of top-left points. It also holds decoration shapes and a
 * shell-shaped Bezier point list, both in label-local coordinates. The sheet can be rotated
 * between orientations, converted between measurement units, drawn, copied, binary-serialized and
 * compared field by field. Rotation and unit conversion write the fields directly and rebuild the
 * lists, while the public setters wrap each real change in BeginUpdate/EndUpdate(true). Each
 * SheetLabel owns its three lists, and assigning a list copies its contents rather than sharing
 * the instance.
 */
using System;
using System.Collections.Generic;

using EvvoDex.Core.Common;


namespace EvvoDex.Template.Documents
{
	/// <summary>枠線装飾構造体</summary>
	[Serializable]
	public struct FormdataDeco
	{	//==========================================================================================
		//	データメンバ
		//==========================================================================================
		/// <summary>装飾タイプ（枠線タイプに従う）</summary>
		public int type;

		/// <summary>開始座標</summary>
		public PointD start;

		/// <summary>終了座標</summary>
		public PointD end;

		/// <summary>曲線の半径（ミリ）</summary>
		public double radius;

		//==========================================================================================
		//	モデル管理メソッド
		//==========================================================================================
		/// <summary>枠線装飾の縦横を交換します。</summary>
		/// <param name="deco">枠線装飾</param>
		/// <param name="baseSize">シートのサイズ</param>
		/// <param name="reverse">縦横を戻す場合はtrue／設定 = false</param>
		public static FormdataDeco ChangePortrait(FormdataDeco deco, SizeD baseSize, bool reverse)
		{	FormdataDeco fd = new FormdataDeco();

			// Only the two corner points move during rotation; the shape type and corner radius
			// carry over unchanged.
			fd.type = deco.type;
			fd.radius = deco.radius;

			// Rotates the points into the other orientation, using the height of the pre-rotation
			// size. Example: with baseSize 50×30, a start of (10,5) becomes (30−5, 10) = (25,10).
			if (!reverse)
			{	fd.start.X = baseSize.Height - deco.start.Y;
				fd.start.Y = deco.start.X;
				fd.end.X = baseSize.Height - deco.end.Y;
				fd.end.Y = deco.end.X;
			}
			else
			{	fd.start.X = deco.start.Y;
				// Inverse of the branch above when baseSize is the pre-rotation size of the
				// rotated shape. Example: with baseSize 30×50, the point (25,10) becomes (10,
				// 30−25) = (10,5), which restores the earlier value.
				fd.start.Y = baseSize.Width - deco.start.X;
				fd.end.X = deco.end.Y;
				fd.end.Y = baseSize.Width - deco.end.X;
			}
			return fd;
		}
		/// <summary>枠線装飾の単位を指定の単位に変換します</summary>
		/// <param name="deco">枠線装飾</param>
		/// <param name="afterUnit">変換後単位値</param>
		/// <param name="beforeUnit">変換前単位値</param>
		public static FormdataDeco ChangeUnit(FormdataDeco deco, UnitType afterUnit, UnitType beforeUnit)
		{	FormdataDeco fd = new FormdataDeco();

			// Whole-struct copy keeps type; the lines below then overwrite each coordinate and the
			// radius with its converted value.
			fd = deco;
			fd.start.X = UnitTypeConverter.ToValue(afterUnit, beforeUnit, deco.start.X);
			fd.start.Y = UnitTypeConverter.ToValue(afterUnit, beforeUnit, deco.start.Y);
			fd.end.X = UnitTypeConverter.ToValue(afterUnit, beforeUnit, deco.end.X);
			fd.end.Y = UnitTypeConverter.ToValue(afterUnit, beforeUnit, deco.end.Y);
			fd.radius = UnitTypeConverter.ToValue(afterUnit, beforeUnit, deco.radius);
			return fd;
		}

		//==========================================================================================
		//	その他メソッド
		//==========================================================================================
		/// <summary>枠線装飾を描画します</summary>
		/// <param name="drawing">描画対象オブジェクト</param>
		/// <param name="offset">描画位置</param>
		/// <param name="linePen">文字列色</param>
		public void Render(Drawing drawing, PointD offset, Pen linePen)
		{	Pen formPen = new Pen(Colors.LightGray);
			// A null pen falls back to light gray, so callers that pass null get a faint outline.
			if (linePen != null)
			{	formPen = linePen;
			}

			// Decoration points are relative to the label's top-left corner; adding offset places
			// them on the sheet.
			PointD startPoint = new PointD(start.X+offset.X, start.Y+offset.Y);
			PointD endPoint = new PointD(end.X+offset.X, end.Y+offset.Y);
			// The rectangle spanned by the two points is the bounding box for every shape type
			// below.
			RectD bounds = new RectD(startPoint, endPoint);

			// type is cast to FormStyle; any value not listed here, Bezier included, draws
			// nothing.
			switch((FormStyle)type)
			{
				case FormStyle.Rect:
					//矩形
					drawing.DrawRectangle(null, formPen, bounds);
					break;
				case FormStyle.Circle:
					//円
					drawing.DrawEllipse(null, formPen, bounds);
					break;
				// A line receives the bounds as well as its two endpoints.
				case FormStyle.Line:
					//線
					drawing.DrawLine(formPen, bounds, startPoint, endPoint);
					break;
				// The single radius is used for both the horizontal and vertical corner radii.
				case FormStyle.RoundRect:
					//角丸
					drawing.DrawRoundRectangle(null, formPen, bounds, radius, radius);
					break;
			}
		}
	
		/// <summary>枠線装飾のデータを比較します。</summary>
		public bool IsEqual(FormdataDeco deco)
		{	bool IsEqual = true;

			// Exact comparisons: doubles are compared with ==, so values that differ only by
			// rounding, for example after a unit conversion, count as different.
			IsEqual = IsEqual && this.type == deco.type;
			IsEqual = IsEqual && this.start == deco.start;
			IsEqual = IsEqual && this.end == deco.end;
			IsEqual = IsEqual && this.radius == deco.radius;

			return IsEqual;
		}
	}

	//==========================================================================================
	//	クラス定義
	//==========================================================================================
	/// <summary>シートラベルクラス</summary>
	[Serializable]
	public class SheetLabel : ObjectBase
	{	//==========================================================================================
		//	データメンバ
		//==========================================================================================
		/// <summary>シート形式</summary>
		private int _style = Template.Properties.Settings.Default.FormStyle;

		/// <summary>ラベルサイズ（横幅）</summary>
		private double _width = 0;

		/// <summary>ラベルサイズ（縦幅）</summary>
		private double _length = 0;

		/// <summary>座標位置</summary>
		private List<PointD> _locations = new List<PointD>();

		/// <summary>ラベル口径</summary>
		private double _caliber = 0;

		/// <summary>半径</summary>
		private double _radius = 0;

		/// <summary>枠線装飾</summary>
		private List<FormdataDeco> _decos = new List<FormdataDeco>();

		/// <summary>貝形ベジエ曲線座標</summary>
		private List<PointD> _bezierData = new List<PointD>();

		//==========================================================================================
		//	公開プロパティ
		//==========================================================================================
		/// <summary>シート形式を取得または設定します。</summary>
		public int Style
		{	get
			{	return _style;
			}
			// Each scalar setter follows this pattern: nothing happens for an equal value,
			// otherwise the assignment is wrapped in BeginUpdate and EndUpdate(true).
			set
			{	if (value != _style)
				{	BeginUpdate();
					_style = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>ラベルサイズ（横幅）を取得または設定します。</summary>
		public double Width
		{	get
			{	return _width;
			}
			set
			{	if (value != _width)
				{	BeginUpdate();
					_width = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>ラベルサイズ（縦幅）を取得または設定します。</summary>
		public double Length
		{	get
			{	return _length;
			}
			set
			{	if (value != _length)
				{	BeginUpdate();
					_length = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>ラベルサイズを取得します。</summary>
		public SizeD Size
		{	get
			{	return new SizeD(_width, _length);
			}
		}

		/// <summary>座標位置リストを取得または設定します。</summary>
		public List<PointD> Locations
		{	get
			{	return _locations;
			}
			// Reference check: assigning the held list to itself is skipped, which matters because
			// Clear would otherwise empty it before AddRange copies it. Other lists have their
			// contents copied into the existing instance, so the field never shares the caller's
			// list, and a null value throws. Changes made through the getter's live list bypass
			// BeginUpdate/EndUpdate.
			set
			{	if (value != _locations)
				{	BeginUpdate();
					_locations.Clear();
					_locations.AddRange(value.ToArray());
					EndUpdate(true);
				}
			}
		}

		/// <summary>ラベル口径を取得または設定します。</summary>
		public double Caliber
		{	get
			{	return _caliber;
			}
			set
			{	if (value != _caliber)
				{	BeginUpdate();
					_caliber = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>半径を取得または設定します。</summary>
		///	<remarks>
		///	枠線装飾の角丸形・円形および、シート形式の角丸に用います
		///	</remarks>
		public double Radius
		{	get
			{	return _radius;
			}
			set
			{	if (value != _radius)
				{	BeginUpdate();
					_radius = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>枠線装飾を取得または設定します。</summary>
		public List<FormdataDeco> Decos
		{	get
			{	return _decos;
			}
			// Same copy-into-own-list behaviour as Locations; decorations are structs, so entries
			// are copied by value.
			set
			{	if (value != _decos)
				{	BeginUpdate();
					_decos.Clear();
					_decos.AddRange(value.ToArray());
					EndUpdate(true);
				}
			}
		}

		/// <summary>貝形ベジエ曲線座標を取得または設定します。</summary>
		public List<PointD> BezierData
		{	get
			{	return _bezierData;
			}
			// Same copy-into-own-list behaviour as Locations.
			set
			{	if (value != _bezierData)
				{	BeginUpdate();
					_bezierData.Clear();
					_bezierData.AddRange(value.ToArray());
					EndUpdate(true);
				}
			}
		}

		//==========================================================================================
		//	モデル管理コンストラクタ
		//==========================================================================================
		/// <summary>SheetLabel クラスの新しいインスタンスを初期化します。</summary>
		public SheetLabel()
		{
		}
		/// <summary>SheetLabelクラスのコピーコンストラクタ</summary>
		/// <param name="source">参照するインスタンス</param>
		protected SheetLabel(SheetLabel source)
			: base(source)
		{	//シート形式
			// Values go through the public setters, so each one that differs from the defaults
			// triggers BeginUpdate/EndUpdate. The lists are then refilled element by element, so
			// the copy never shares a list instance with the source.
			this.Style = source.Style;
			//横幅
			this.Width = source.Width;
			//縦幅
			this.Length = source.Length;
			//ラベル口径
			this.Caliber = source.Caliber;
			//角丸半径
			this.Radius = source.Radius;
			//配置座標リスト
			this.Locations.Clear();
			foreach (PointD pos in source.Locations)
			{	this.Locations.Add(pos);
			}
			//枠線装飾リスト
			this.Decos.Clear();
			// Each decoration is rebuilt field by field, which for this struct gives the same
			// result as a plain value copy.
			foreach (FormdataDeco deco in source.Decos)
			{	FormdataDeco d = new FormdataDeco();
					d.type = deco.type;
					d.start = deco.start;
					d.end = deco.end;
					d.radius = deco.radius;
				this.Decos.Add(d);
			}
			//貝形ベジエ曲線リスト
			this.BezierData.Clear();
			foreach (PointD pos in source.BezierData)
			{	this.BezierData.Add(pos);
			}
		}
		/// <summary>自己のコピーを生成します。</summary>
		public SheetLabel Clone()
		{	return new SheetLabel(this);
		}

		/// <summary>自己のバージョンを取得します。</summary>
		public Version CurrentVersion
		{	get
			{	return new Version(1, 0);
			}
		}

		/// <summary>SheetLabelクラスのシリアライザ用コンストラクタ</summary>
		/// <param name="info">シリアル化したデータを保持している <see cref="SerializationInfo" />。</param>
		/// <param name="context">格納先および転送元についてのコンテキスト情報を含む<see cref="StreamingContext" />。</param>
		protected SheetLabel(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{	Version version = (Version)info.GetValue("SheetLabel_Version", typeof(Version));

			// Fields are read only when the stored version is 1.0 or later; otherwise every field
			// keeps its initializer default. The key names must match those written in
			// GetObjectData.
			if (version >= new Version(1, 0))
			{	//シート形式
				this.Style = (int)info.GetValue("Style", typeof(int));
				//横幅
				this.Width = (double)info.GetValue("Width", typeof(double));
				//縦幅
				this.Length = (double)info.GetValue("Length", typeof(double));
				//ラベル口径
				this.Caliber = (double)info.GetValue("Caliber", typeof(double));
				//角丸半径
				this.Radius = (double)info.GetValue("Radius", typeof(double));
				//配置座標リスト
				this.Locations.Clear();
				// The lists were stored as arrays and are appended to the freshly cleared lists
				// this instance already owns.
				this.Locations.AddRange((PointD[])info.GetValue("Locations", typeof(PointD[])));
				//枠線装飾リスト
				this.Decos.Clear();
				this.Decos.AddRange((FormdataDeco[])info.GetValue("Decos", typeof(FormdataDeco[])));
				//貝形ベジエ曲線リスト
				this.BezierData.Clear();
				this.BezierData.AddRange((PointD[])info.GetValue("BezierData", typeof(PointD[])));
			}
		}
		/// <summary>オブジェクトのデータをSerializationInfoで指定した直列化できる値に設定します。</summary>
		/// <param name="info">シリアル化したデータを保持している SerializationInfo。</param>
		/// <param name="context">格納先と転送元についてのコンテキスト情報を含む StreamingContext。</param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{	
			// The version goes in under the key the serialization constructor reads first;
			// CurrentVersion is 1.0, so that constructor's loading branch is taken.
			info.AddValue("SheetLabel_Version", this.CurrentVersion);
			//シート形式
			info.AddValue("Style", this.Style);
			//横幅
			info.AddValue("Width", this.Width);
			//縦幅
			info.AddValue("Length", this.Length);
			//ラベル口径
			info.AddValue("Caliber", this.Caliber);
			//角丸半径
			info.AddValue("Radius", this.Radius);
			//配置座標リスト
			info.AddValue("Locations", this.Locations.ToArray());
			//枠線装飾リスト
			info.AddValue("Decos", this.Decos.ToArray());
			//貝形ベジエ曲線リスト
			info.AddValue("BezierData", this.BezierData.ToArray());
		}

		//==========================================================================================
		//	モデル管理メソッド
		//==========================================================================================
		/// <summary>現在のラベルサイズを縦横交換します。</summary>
		/// <param name="baseSize">シートサイズ</param>
		/// <param name="reverse">縦横を戻す場合はtrue／設定 = false</param>
		public void ChangePortrait(SizeD baseSize, bool reverse)
		{	//現在のラベルサイズを取得
			// The pre-rotation size feeds the position math, the decoration rotation and the
			// Bezier rotation below, so it is captured before the swap.
			SizeD orgSIZE = this.Size;
			//ラベルサイズ交換
			this._width = orgSIZE.Height;
			// The fields are written directly, bypassing the setters and their update
			// notifications.
			this._length = orgSIZE.Width;
			//元サイズの配置座標リストを保持
			List<PointD> orgLocs = new List<PointD>();
			// Positions are snapshotted because Locations is cleared and rebuilt from this copy.
			orgLocs.AddRange(Locations.ToArray());
			//配置座標リストをクリア
			Locations.Clear();
			//元配置座標リスト分ループ
			if (!reverse)
			{	foreach (PointD orgLoc in orgLocs)
				{	//縦横交換した配置場所を作成
					// The label's far edge in the old layout becomes its new left edge. Example:
					// on a 210×297 sheet, a 50×30 label at (10,20) moves to (297−(20+30), 10) =
					// (247,10) and becomes 30×50.
					PointD loc = new PointD(baseSize.Height - (orgLoc.Y + orgSIZE.Height), orgLoc.X);
					//配置座標リストを更新
					Locations.Add(loc);
				}
			}
			else
			{	orgSIZE = FixPaperChangePortrait(orgSIZE, orgLocs);
			}
			// In the reverse branch baseSize is not used; positions come from the grid rebuilt by
			// FixPaperChangePortrait, which returns orgSIZE unchanged.
			orgLocs.Clear();	//元配置座標リストを解放

			// Decorations rotate within the label, so they take the pre-rotation label size, not
			// the sheet size.
			for (int cnt=0; cnt < Decos.Count; cnt++)
			{	Decos[cnt] = FormdataDeco.ChangePortrait(Decos[cnt], orgSIZE, reverse);
			}

			//現在の貝形ベジエ曲線リストを保持
			List<PointD> orgData = new List<PointD>();
			orgData.AddRange(BezierData.ToArray());
			//貝形ベジエ曲線リストをクリア
			BezierData.Clear();
			if (!reverse)
			{	foreach (PointD wk in orgData)
				{	//縦横交換した貝形ベジエ曲線を作成
					// Bezier points rotate inside the label: with an old label 50×30, (10,5)
					// becomes (30−5, 10) = (25,10).
					PointD one = new PointD(orgSIZE.Height - wk.Y, wk.X);
					//貝形ベジエ曲線リストを更新
					BezierData.Add(one);
				}
			}
			else
			{	foreach (PointD wk in orgData)
				{	//縦横交換した貝形ベジエ曲線を作成
					// Inverse of the forward rotation: with an old size of 30×50, (25,10) returns
					// to (10, 30−25) = (10,5).
					PointD one = new PointD(wk.Y, orgSIZE.Width - wk.X);
					//貝形ベジエ曲線リストを更新
					BezierData.Add(one);
				}
			}
			orgData.Clear();	//貝形ベジエ曲線リストを解放
		}

		/// <summary>作成した縦横近似オブジェクトからラベルを割り当てるのに必要なサイズを計算し、返します</summary>
		/// <param name="orgSize">ラベルサイズ（ラベルサイズ近似オブジェクト）</param>
		/// <param name="orgLocations">PointD列挙型（ラベル配置座標の位置情報）</param>
		/// <returns>必要な紙サイズ（ラベルサイズ近似オブジェクト）</returns>
		private SizeD FixPaperChangePortrait(SizeD orgSize, List<PointD> orgLocations)
		{	int nMatrixN = 0, wSize = 0;	//列数
			// With no positions, nothing is added and Locations stays empty after the caller's
			// Clear.
			if (orgLocations.Count == 0)
			{	return orgSize;
			}
			//行数
			double dLMarB = orgLocations[0].Y, dMarX0 = orgLocations[0].X;	//ラベル左余白
			// wSize counts how often X rises above the largest X seen so far, and nMatrixN does
			// the same for Y. Example: (25,10),(25,70),(85,10),(85,70) gives nMatrixN = 1 and
			// wSize = 1.
			for (int i=1; i<orgLocations.Count; i++)
			{	PointD wkPoint = orgLocations[i];
				if (dMarX0 < wkPoint.X)
				{	wSize++;	//行数カウント
					dMarX0 = wkPoint.X;
				}
				if (dLMarB < wkPoint.Y)
				{	nMatrixN++;	//列数カウント
					dLMarB = wkPoint.Y;
				}
			}

			//ラベル配置行カウント番号、ラベル配置段カウント番号、
			//倍角高さのみ、倍角幅のみ、
			//Y0（ラベル上端座標）、X0（ラベル左端座標）
			int nYLineN = 0, nXLineN = 0;
			double HH = 0, WW = 0;
			double dLMarT = orgLocations[0].Y;		//ラベル上部余白
			double X0 = orgLocations[0].X;
			// The spacing HH is the Y of entry wSize+1 minus the bottom of the first label (first
			// Y + height), clamped at zero.
			if (wSize > 0)
			{	//倍角高さあり段数
				HH = orgLocations[wSize+1].Y - (dLMarT + orgSize.Height);
				if (HH < 0)
				{	HH = 0;
				}
			}
			if (nMatrixN > 0)
			{	//倍角幅あり段数
				// The spacing WW is the X of the second entry minus the right edge of the first
				// label (first X + width), clamped at zero.
				WW = orgLocations[1].X - (X0 + orgSize.Width);
				if (WW < 0)
				{	WW = 0;
				}
			}

			double dLMarY = 0, dLMarX = 0;
			//ラベル配置をループ
			foreach (PointD Q1 in orgLocations)
			{	//ラベル配置位置Q1とラベル配置位置P0の位置調整
				// Only the count of the old positions is used; each one's value is ignored. The
				// grid's new X steps by height+HH from the first Y, and the new Y steps by
				// width+WW from the first X. Example: first point (25,10), size 30×50, nMatrixN =
				// 1 and HH = WW = 0 give (10,25),(60,25),(10,55),(60,55).
				PointD Q0 = new PointD((orgSize.Height + dLMarY) * nXLineN + dLMarT, (orgSize.Width + dLMarX) * nYLineN + X0);
				//ラベルX段数行数カウントアップ
				if (nXLineN < nMatrixN)
				{	nXLineN++;
					dLMarY = HH;
				}
				else
				{	//ラベルX段数行数カウント解除
					nXLineN = 0;
					nYLineN = nYLineN + 1;	//ラベルY段数行数カウントアップ
					dLMarX = WW;
					dLMarY = 0;
				}
				Locations.Add(Q0);
			}
			return orgSize;
		}

		/// <summary>単位を指定の単位に変換します。</summary>
		/// <param name="afterUnit">変換後単位値</param>
		/// <param name="beforeUnit">変換前単位値</param>
		public void ChangeUnit(UnitType afterUnit, UnitType beforeUnit)
		{	//ラベルサイズ変更
			// Fields are converted directly, without update notifications.
			this._width = UnitTypeConverter.ToValue(afterUnit, beforeUnit, this._width);
			this._length = UnitTypeConverter.ToValue(afterUnit, beforeUnit, this._length);
			//ラベル座標変更
			List<PointD> wkLocs = new List<PointD>();
			foreach (PointD item in _locations)
			{	PointD point = new PointD(
					UnitTypeConverter.ToValue(afterUnit, beforeUnit, item.X),
					UnitTypeConverter.ToValue(afterUnit, beforeUnit, item.Y));
				wkLocs.Add(point);
			}
			_locations.Clear();
			_locations.AddRange(wkLocs.ToArray());
			// The scratch list must be emptied here because the Bezier loop below reuses it;
			// otherwise the converted positions would be copied into BezierData too.
			wkLocs.Clear();
			//ラベル口径変更
			this._caliber = UnitTypeConverter.ToValue(afterUnit, beforeUnit, this._caliber);
			//角Ｒ変更
			this._radius = UnitTypeConverter.ToValue(afterUnit, beforeUnit, this._radius);
			//枠線装飾変更
			for (int cnt=0; cnt<_decos.Count; cnt++)
			{	_decos[cnt] = FormdataDeco.ChangeUnit(_decos[cnt], afterUnit, beforeUnit);
			}
			//貝形ベジエ曲線変更
			foreach (PointD item in _bezierData)
			{	PointD point = new PointD(
					UnitTypeConverter.ToValue(afterUnit, beforeUnit, item.X),
					UnitTypeConverter.ToValue(afterUnit, beforeUnit, item.Y));
				wkLocs.Add(point);
			}
			_bezierData.Clear();
			_bezierData.AddRange(wkLocs.ToArray());
			wkLocs.Clear();
		}

		//==========================================================================================
		//	その他メソッド
		//==========================================================================================
		/// <summary>描画します。</summary>
		/// <param name="drawing">描画対象オブジェクト</param>
		public virtual void Render (Drawing drawing)
		{	DrawLabel(drawing, false, PointD.Empty, null, false, true);
		}
		/// <summary>
		/// With bPoint true, a single label is drawn at basePoint; otherwise one label is drawn at
		/// every entry in Locations, and an empty list draws nothing. linePen defaults to black,
		/// and paintSurface fills with white.
		/// </summary>
		public void DrawLabel (Drawing drawing, bool bPoint, PointD basePoint, Pen linePen, bool paintSurface, bool drawDeco)
		{	Pen labelPen = new Pen(Colors.Black);
			if (linePen != null)
			{	labelPen = linePen;
			}

			Brush brush = null;
			if (paintSurface)
			{	brush = Brushes.White;
			}

			// The rectangle starts at the origin with the label's size (Width across, Length down)
			// and is then moved to each drawing position.
			RectD rect = new RectD(PointD.Empty, Size);
			if (bPoint)
			{	rect.Offset(basePoint);
				// Decorations are drawn with a null pen, so they use light gray whatever linePen
				// is.
				LabelDraw(drawing, brush, labelPen, rect, Style);	//ラベルを描画

				//枠線装飾を描画
				if (drawDeco)
				{	foreach (FormdataDeco deco1 in Decos)
					{	deco1.Render(drawing, rect.TopLeft, null);
					}
				}
			}
			else
			{	foreach (PointD item in Locations)
				{	rect.Location = item;
					LabelDraw(drawing, brush, labelPen, rect, Style);	//ラベルを描画

					//枠線装飾を描画
					if (drawDeco)
					{	foreach (FormdataDeco deco1 in Decos)
						{	deco1.Render(drawing, rect.TopLeft, null);
						}
					}
				}
			}
		}
		/// <summary>ラベルオブジェクトのデータを比較します。</summary>
		public bool IsEqual(SheetLabel sheetLabel)
		{	bool IsEqual = true;

			// Once any check fails, the && chain keeps IsEqual false for the rest; the lists are
			// compared in order, element by element.
			IsEqual = IsEqual && this.Style == sheetLabel.Style;
			IsEqual = IsEqual && this.Width == sheetLabel.Width;
			IsEqual = IsEqual && this.Length == sheetLabel.Length;
			if (IsEqual)
			{	IsEqual = IsEqual && this.Locations.Count == sheetLabel.Locations.Count;
				if (IsEqual)
				{	for (int cnt = 0; cnt < this.Locations.Count; cnt++)
					{	IsEqual = IsEqual && this.Locations[cnt] == sheetLabel.Locations[cnt];
					}
				}
			}
			IsEqual = IsEqual && this.Caliber == sheetLabel.Caliber;
			IsEqual = IsEqual && this.Radius == sheetLabel.Radius;
			if (IsEqual)
			{	IsEqual = IsEqual && this.Decos.Count == sheetLabel.Decos.Count;
				if (IsEqual)
				{	for (int cnt = 0; cnt < this.Decos.Count; cnt++)
					{	IsEqual = IsEqual && this.Decos[cnt].IsEqual(sheetLabel.Decos[cnt]);
					}
				}
			}

			//貝形の場合には、貝形ベジエ曲線もチェックする
			if (IsEqual)
			{	if (this.Style == (int)FormStyle.Bezier)
				{	//貝形ベジエ曲線リスト
					// Bezier points are compared only when both the fields so far match and the
					// style is Bezier; for other styles they do not affect the result.
					IsEqual = IsEqual && this.BezierData.Count == sheetLabel.BezierData.Count;
					if (IsEqual)
					{	for (int cnt = 0; cnt < this.BezierData.Count; cnt++)
						{	IsEqual = IsEqual && this.BezierData[cnt] == sheetLabel.BezierData[cnt];
						}
					}
				}
			}
			
			return IsEqual;
		}

		/// <summary>
		/// Only Rect, Circle and RoundRect are drawn here, with RoundRect using Radius for both
		/// corner radii; Line, Bezier and any other style draw nothing.
		/// </summary>
		private void LabelDraw
			(Drawing drawing, Brush brush, Pen pen, RectD bounds, int style)
		{	switch((FormStyle)style)
			{
				case FormStyle.Rect:
					//矩形
					drawing.DrawRectangle(brush, pen, bounds);
					break;
				case FormStyle.Circle:
					//円
					drawing.DrawEllipse(brush, pen, bounds);
					break;
				case FormStyle.RoundRect:
					//角丸
					drawing.DrawRoundRectangle(brush, pen, bounds, Radius, Radius);
					break;
			}
		}
	}
}
