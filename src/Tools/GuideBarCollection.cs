using System;
using System.Drawing;
using System.Runtime.Serialization;

using EvvoDex.Core.Common;

namespace EvvoDex.Template.Tools
{
	/// <summary>
	/// ガイドラインオブジェクトの集合を管理する機能を提供します。
	/// </summary>
	[Serializable]
	public sealed class GuideBarCollection : CollectionBase<GuideBar>
	{
		#region コンストラクタ

		/// <summary>
		/// <see cref="GuideBarCollection" />クラスの新しいインスタンスを初期化します。
		/// </summary>
		public GuideBarCollection()
		{
		}

		/// <summary>
		/// info 及び context を利用して<see cref="GuideBarCollection" />クラスの新しいインスタンスを初期化します。 この API はバージョンアップの対象外となります。直接コードから呼び出さないでください。
		/// </summary>
		/// <param name="info">System.Runtime.Serialization.SerializationInfo オブジェクト。</param>
		/// <param name="context">送信元に関するシリアル化ストリームの情報。</param>
		public GuideBarCollection(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
		#endregion

		/// <summary>
		/// ディープコピーを行います。
		/// </summary>
		/// <param name="source">コピー元オブジェクト。</param>
		public override void CloneCopy(CollectionBase<GuideBar> source)
		{
			// The clone-copy replaces the contents; each guide is cloned so edits to the copy
			// don't change the source.
			this.Clear();
			foreach (GuideBar obj in source)
			{
				this.Add(obj.Clone());
			}
		}

		#region 描画

		/// <summary>
		/// 指定アダプタに対して描画を開始します。
		/// </summary>
		/// <param name="drawingObject">描画サーフェイス。</param>
		/// <param name="rect">描画矩形。</param>
		public void Render(object drawingObject, RectangleF rect)
		{
			// Guides are drawn in collection order, so later guides paint over earlier ones.
			foreach (GuideBar bar in this)
			{
				bar.Render(drawingObject, rect);
			}
		}
		#endregion

		#region ヒットテスト

		/// <summary>
		/// ヒットテストを行います。
		/// </summary>
		/// <param name="point">座標（ドキュメント単位）。</param>
		/// <returns>ヒットした場合はその<see cref="GuideBar" />。</returns>
		public GuideBar HitTest(PointF point)
		{
			// Every highlight is cleared first, so at most one guide is marked as under the mouse.
			GuideBar retGuide = null;
			foreach (GuideBar guide in this)
			{
				guide.overGuide = false;
			}

			foreach (GuideBar guide in this)
			{
				// There is no break, so when guides overlap, the last matching one in the
				// collection wins. It matches the guide drawn on top.
				if (guide.HitTest(point))
				{
					retGuide = guide;
				}
			}

			if (retGuide != null)
			{
				// With no hit, all guides are left unhighlighted and null is returned.
				retGuide.overGuide = true;
			}
			return retGuide;
		}
		#endregion
	}
}
