/*
 * Keeps a collection of parts and applies group-level moves, scaling, rotation and flips directly
 * to each child's bounds, angle and flip. Before any geometry is compared, each child's rectangle
 * is converted between the child's unit and the group's unit. CalculateBounds fits the group to
 * its children's drawn extent and clears the group's own transform. Release only clears that
 * transform. Each constructor ends by wiring the collection's change events to the group's
 * handlers. Rendering, copying, serialization and disposal all walk the children in list order.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Group
{
	/// <summary>
	/// 複数のパーツをまとめるグループです。
	/// 子パーツは常に用紙上の位置・回転・反転を自分で持ちます。グループを動かす、拡大縮小する、
	/// 回転する、反転すると、その変化は子パーツへそのまま移されます。
	/// </summary>
	[Serializable]
	public class GroupBase : PartsBase
	{
		private PartsCollection _partsList = new PartsCollection();

		/// <summary>
		/// GroupBase クラスの新しいインスタンスを初期化します。
		/// </summary>
		public GroupBase()
		{
			// Every constructor, including the deserializing one, ends with this, so each instance
			// forwards its children's changes.
			this.AttachList();
		}

		/// <summary>
		/// 指定したグループのコピー (子パーツも複製) を表す新しいインスタンスを初期化します。
		/// </summary>
		protected GroupBase(GroupBase source)
			: base(source)
		{
			_partsList.CloneCopy(source._partsList);
			this.AttachList();
		}

		/// <summary>
		/// シリアル化したデータから新しいインスタンスを初期化します。
		/// </summary>
		protected GroupBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// 子パーツは一つずつのキーで保存します (配列に入れた ISerializable の要素は、
			// このコンストラクタの時点ではまだ埋まっていないことがあるため)。
			int count = info.GetInt32("GroupBase_Count");
			for (int i = 0; i < count; i++)
			{
				// The count and the "GroupBase_Item-{i}" keys must match what GetObjectData
				// writes.
				_partsList.Add((PartsBase)info.GetValue(string.Format("GroupBase_Item-{0}", i), typeof(PartsBase)));
			}
			this.AttachList();
		}

		/// <summary>
		/// グループに含まれるパーツを取得します。
		/// </summary>
		[Browsable(false)]
		public PartsCollection PartsList
		{
			get { return _partsList; }
		}

		private void AttachList()
		{
			_partsList.PartsChanging += this.Changing_EventHandler;
			_partsList.PartsChangingCancel += this.ChangingCancel_EventHandler;
			_partsList.PartsChanged += this.Changed_EventHandler;
		}

		/// <summary>
		/// 子パーツの描画後の外接矩形を境界とし、グループ自身の回転・傾斜・反転を 0 に戻します。
		/// </summary>
		public void CalculateBounds()
		{
			// With no children, the bounds stay RectD.Empty.
			RectD bounds = RectD.Empty;
			bool first = true;
			foreach (PartsBase parts in _partsList)
			{
				// Each child's drawn bounds are converted from the child's unit into the group's
				// unit before the union.
				RectD rect = UnitTypeConverter.ToRect(this.Unit, parts.Unit, parts.RenderBounds);
				if (first)
				{
					bounds = rect;
					first = false;
				}
				else
				{
					bounds = RectD.Union(bounds, rect);
				}
			}
			BeginUpdate();
			// These calls go to the base setters, bypassing this class's overrides, so clearing
			// the transform and resizing do not rotate, flip or rescale the children again.
			this.SetTransformCore(0, 0, 0, FlipType.None);
			base.SetBoundsCore(bounds);
			EndUpdate(true);
		}

		/// <summary>
		/// グループを解きます。子パーツは用紙上の位置と向きをすでに持っているので、
		/// グループの状態を初期化するだけです。子パーツは PartsList に残ります。
		/// </summary>
		public void Release()
		{
			BeginUpdate();
			// Uses the base setters only, so every child keeps the position and angle it already
			// has.
			this.SetTransformCore(0, 0, 0, FlipType.None);
			EndUpdate(true);
		}

		#region 子パーツへの変形の伝達

		/// <summary>
		/// 子パーツをグループの新しい境界へ移し、拡大縮小します。
		/// </summary>
		protected override void SetBoundsCore(RectD bounds)
		{
			RectD old = base.Bounds;
			// A zero-size side gives a factor of 1 instead of dividing by zero. Example: width 100
			// to 150 gives scaleX 1.5.
			double scaleX = old.Width == 0 ? 1 : bounds.Width / old.Width;
			double scaleY = old.Height == 0 ? 1 : bounds.Height / old.Height;
			Matrix oldMatrix = this.RenderMatrix;
			Matrix inverse = oldMatrix;
			inverse.Invert();
			Matrix newMatrix = PartsBase.CreateMatrix(bounds.Center, this.RotationAngle, this.SkewAngleX, this.SkewAngleY, this.FlipType);

			foreach (PartsBase parts in _partsList)
			{
				RectD rect = UnitTypeConverter.ToRect(this.Unit, parts.Unit, parts.Bounds);
				// 子の中心をグループの回転前の座標へ戻し、新しい境界へ写してから回転し直す
				PointD center = inverse.Transform(rect.Center);
				// Example: an unrotated group going from (0,0,100,50) to (10,0,200,50) has scaleX
				// 2. A child centered at (25,25) moves to (60,25), and a child 20 wide becomes 40
				// wide.
				center = new PointD(bounds.X + (center.X - old.X) * scaleX, bounds.Y + (center.Y - old.Y) * scaleY);
				center = newMatrix.Transform(center);
				SizeD size = new SizeD(rect.Width * scaleX, rect.Height * scaleY);
				RectD moved = new RectD(new PointD(center.X - size.Width / 2, center.Y - size.Height / 2), size);
				parts.Bounds = UnitTypeConverter.ToRect(parts.Unit, this.Unit, moved);
			}
			// The old bounds were read at the top, so the base bounds are replaced only after
			// every child has been placed.
			base.SetBoundsCore(bounds);
		}

		/// <summary>
		/// 回転角を設定します。差分だけ子パーツをグループの中心の周りに回します。
		/// </summary>
		public override double RotationAngle
		{
			get { return base.RotationAngle; }
			set
			{
				double delta = value - base.RotationAngle;
				// Example: a group at 30 set to 45 turns each child 15 degrees about the group
				// center and adds 15 to its angle.
				if (delta == 0)
				{
					return;
				}
				BeginUpdate();
				Matrix rotation = PartsBase.CreateMatrix(this.Bounds.Center, delta, 0, 0, FlipType.None);
				foreach (PartsBase parts in _partsList)
				{
					this.MoveChildCenter(parts, rotation);
					// The child angle is not wrapped, so it can exceed 360.
					parts.RotationAngle = parts.RotationAngle + delta;
				}
				base.RotationAngle = value;
				EndUpdate(true);
			}
		}

		/// <summary>
		/// 反転を設定します。変わった向きだけ子パーツをグループの中心で折り返します。
		/// </summary>
		public override FlipType FlipType
		{
			get { return base.FlipType; }
			set
			{
				// XOR keeps only the axes that change. Example: going from FlipX to FlipX|FlipY
				// gives FlipY.
				FlipType changed = value ^ base.FlipType;
				if (changed == FlipType.None)
				{
					return;
				}
				BeginUpdate();
				PointD center = this.Bounds.Center;
				double sx = ((changed & FlipType.FlipX) != 0) ? -1 : 1;
				double sy = ((changed & FlipType.FlipY) != 0) ? -1 : 1;
				// A reflection about the center: x' = sx*x + (cx - sx*cx). Example: with sx = -1
				// and center 50, a child at 30 moves to 70.
				Matrix mirror = new Matrix(sx, 0, 0, sy, center.X - sx * center.X, center.Y - sy * center.Y);
				foreach (PartsBase parts in _partsList)
				{
					this.MoveChildCenter(parts, mirror);
					parts.FlipType = parts.FlipType ^ changed;
					// A mirror on one axis reverses the direction of rotation, so the child angle
					// is negated. Flipping both axes equals a 180-degree turn and keeps the angle.
					if (sx * sy < 0)
					{
						parts.RotationAngle = -parts.RotationAngle;
					}
				}
				base.FlipType = value;
				EndUpdate(true);
			}
		}

		/// <summary>
		/// Moves the child so that its center lands where the matrix sends it. The size is
		/// unchanged, and units are converted in both directions.
		/// </summary>
		private void MoveChildCenter(PartsBase parts, Matrix matrix)
		{
			RectD rect = UnitTypeConverter.ToRect(this.Unit, parts.Unit, parts.Bounds);
			PointD center = matrix.Transform(rect.Center);
			rect.Offset(center.X - rect.Center.X, center.Y - rect.Center.Y);
			parts.Bounds = UnitTypeConverter.ToRect(parts.Unit, this.Unit, rect);
		}

		private void SetTransformCore(double rotationAngle, double skewAngleX, double skewAngleY, FlipType flipType)
		{
			base.RotationAngle = rotationAngle;
			base.SkewAngleX = skewAngleX;
			base.SkewAngleY = skewAngleY;
			base.FlipType = flipType;
		}

		#endregion

		/// <summary>
		/// 子パーツを順に描画します。
		/// </summary>
		public override void Render(object drawingObject)
		{
			foreach (PartsBase parts in _partsList)
			{
				bool temporary = parts.Temporary;
				// Each child draws with the group's Temporary flag, and its own flag is restored
				// afterwards.
				parts.Temporary = this.Temporary;
				parts.Render(drawingObject);
				parts.Temporary = temporary;
			}
		}

		/// <summary>
		/// このパーツの複製を作成します。
		/// </summary>
		public override PartsBase Clone()
		{
			return new GroupBase(this);
		}

		/// <summary>
		/// 指定したグループの内容 (子パーツの複製) をこのグループへ写します。
		/// </summary>
		public override void Copy(object sender)
		{
			GroupBase source = sender as GroupBase;
			if (source == null)
			{
				throw new InvalidCastException();
			}
			BeginUpdate();
			_partsList.CloneCopy(source._partsList);
			base.Copy(source);
			EndUpdate(true);
		}

		/// <summary>
		/// シリアル化のためのデータを設定します。
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("GroupBase_Count", _partsList.Count);
			for (int i = 0; i < _partsList.Count; i++)
			{
				// One key per child, read back in the same order by the serialization constructor.
				info.AddValue(string.Format("GroupBase_Item-{0}", i), _partsList[i]);
			}
		}

		/// <summary>
		/// 子パーツも破棄します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (PartsBase parts in _partsList)
				{
					// Children are disposed but stay in PartsList.
					parts.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
