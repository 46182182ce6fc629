/*
 * Holds a part's rotation angle, two skew angles and a flip setting as plain values with no child
 * objects, so it has nothing to attach. The copy constructor copies all four fields, and
 * serialization writes and reads them under fixed keys with the flip stored as an int. Each setter
 * skips unchanged values and otherwise brackets the change with BeginUpdate and EndUpdate(true).
 */
using System;
using System.Runtime.Serialization;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 部品の変形（回転、傾き、反転）を表します。
	/// </summary>
	[Serializable]
	public class Transform : ObjectBase
	{
		private double _rotationAngle;
		private double _skewAngleX;
		private double _skewAngleY;
		private FlipType _flipType = FlipType.None;

		public Transform()
		{
		}

		protected Transform(Transform source)
			: base(source)
		{
			_rotationAngle = source._rotationAngle;
			_skewAngleX = source._skewAngleX;
			_skewAngleY = source._skewAngleY;
			_flipType = source._flipType;
		}

		protected Transform(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			_rotationAngle = info.GetDouble("RotationAngle");
			_skewAngleX = info.GetDouble("SkewAngleX");
			_skewAngleY = info.GetDouble("SkewAngleY");
			// Stored as int, so FlipType's numeric values must stay as they were written for saved
			// data to read back.
			_flipType = (FlipType)info.GetInt32("FlipType");
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("RotationAngle", _rotationAngle);
			info.AddValue("SkewAngleX", _skewAngleX);
			info.AddValue("SkewAngleY", _skewAngleY);
			info.AddValue("FlipType", (int)_flipType);
		}

		/// <summary>回転角度（度）。</summary>
		public double RotationAngle
		{
			get { return _rotationAngle; }
			set
			{
				// Angles are not normalized, so 370 and 10 are stored as different values, and
				// changing from one to the other triggers an update.
				if (value != _rotationAngle)
				{
					BeginUpdate();
					_rotationAngle = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>水平方向の傾き（度）。</summary>
		public double SkewAngleX
		{
			get { return _skewAngleX; }
			set
			{
				if (value != _skewAngleX)
				{
					BeginUpdate();
					_skewAngleX = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>垂直方向の傾き（度）。</summary>
		public double SkewAngleY
		{
			get { return _skewAngleY; }
			set
			{
				if (value != _skewAngleY)
				{
					BeginUpdate();
					_skewAngleY = value;
					EndUpdate(true);
				}
			}
		}

		public FlipType FlipType
		{
			get { return _flipType; }
			set
			{
				if (value != _flipType)
				{
					BeginUpdate();
					_flipType = value;
					EndUpdate(true);
				}
			}
		}

		public Transform Clone()
		{
			return new Transform(this);
		}
	}
}
