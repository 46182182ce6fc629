using System;
using System.Drawing;
using System.Windows.Forms;

using EvvoDex.Core.Common;

namespace EvvoDex.Template.Tools
{
	/// <summary>
	/// ツール実装の基本機能を提供します。
	/// </summary>
	public abstract class ToolBase
	{
		#region 変数
		// フィールド
		private ToolManager _manager;   // ツールを管理するオブジェクトへの参照
		#endregion

		#region メソッド

		/// <summary>
		/// 現在の単位を指定の単位に変換します。
		/// </summary>
		/// <param name="unit">指定単位。</param>
		/// <param name="value">値。</param>
		/// <returns>指定単位での値。</returns>
		protected double ConvertToSpecifiedUnit(UnitType unit, double value)
		{
			// These helpers only forward to Drawing's static converters. The point, size and rect
			// overloads convert each part on its own.
			return Drawing.ToSpecifiedUnit(unit, value);
		}

		/// <summary>
		/// 現在の単位を指定の単位に変換します。
		/// </summary>
		/// <param name="unit">指定単位。</param>
		/// <param name="point">値。</param>
		/// <returns>指定単位での値。</returns>
		protected PointD ConvertToSpecifiedUnit(UnitType unit, PointF point)
		{
			double x = this.ConvertToSpecifiedUnit(unit, point.X);
			double y = this.ConvertToSpecifiedUnit(unit, point.Y);
			return new PointD(x, y);
		}

		/// <summary>
		/// 現在の単位を指定の単位に変換します。
		/// </summary>
		/// <param name="unit">指定単位。</param>
		/// <param name="size">値。</param>
		/// <returns>指定単位での値。</returns>
		protected SizeD ConvertToSpecifiedUnit(UnitType unit, SizeF size)
		{
			double width = this.ConvertToSpecifiedUnit(unit, size.Width);
			double height = this.ConvertToSpecifiedUnit(unit, size.Height);
			return new SizeD(width, height);
		}

		/// <summary>
		/// 現在の単位を指定の単位に変換します。
		/// </summary>
		/// <param name="unit">指定単位。</param>
		/// <param name="rect">値。</param>
		/// <returns>指定単位での値。</returns>
		protected RectD ConvertToSpecifiedUnit(UnitType unit, RectangleF rect)
		{
			PointD l = this.ConvertToSpecifiedUnit(unit, rect.Location);
			SizeD s = this.ConvertToSpecifiedUnit(unit, rect.Size);
			return new RectD(l, s);
		}

		/// <summary>
		/// 指定単位を出力単位に変換します。
		/// </summary>
		/// <param name="unit">指定単位。</param>
		/// <param name="value">値。</param>
		/// <returns>出力単位での値。</returns>
		protected double ConvertToOutputUnit(UnitType unit, double value)
		{
			return Drawing.ToOutputUnit(unit, value);
		}

		/// <summary>
		/// 指定単位を出力単位に変換します。
		/// </summary>
		/// <param name="unit">指定単位。</param>
		/// <param name="point">値。</param>
		/// <returns>出力単位での値。</returns>
		protected PointF ConvertToOutputUnit(UnitType unit, PointD point)
		{
			double x = this.ConvertToOutputUnit(unit, point.X);
			double y = this.ConvertToOutputUnit(unit, point.Y);
			// Narrowing to float can lose precision for large or finely detailed values.
			return new PointF(Convert.ToSingle(x), Convert.ToSingle(y));
		}

		/// <summary>
		/// 指定単位を出力単位に変換します。
		/// </summary>
		/// <param name="unit">指定単位。</param>
		/// <param name="size">値。</param>
		/// <returns>出力単位での値。</returns>
		protected SizeF ConvertToOutputUnit(UnitType unit, SizeD size)
		{
			double width = this.ConvertToOutputUnit(unit, size.Width);
			double height = this.ConvertToOutputUnit(unit, size.Height);
			return new SizeF(Convert.ToSingle(width), Convert.ToSingle(height));
		}

		/// <summary>
		/// 指定単位を出力単位に変換します。
		/// </summary>
		/// <param name="unit">指定単位。</param>
		/// <param name="rect">値。</param>
		/// <returns>出力単位での値。</returns>
		protected RectangleF ConvertToOutputUnit(UnitType unit, RectD rect)
		{
			PointF l = this.ConvertToOutputUnit(unit, rect.Location);
			SizeF s = this.ConvertToOutputUnit(unit, rect.Size);
			return new RectangleF(l, s);
		}
		#endregion

		#region コンストラクタ

		/// <summary>
		/// <see cref="ToolBase" />クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="manager"><see cref="ToolManager" />オブジェクトへの参照。</param>
		protected ToolBase(ToolManager manager)
		{
			// The manager isn't checked here. ViewControl and InitializeTool dereference it, so a
			// null manager fails there.
			this._manager = manager;
		}
		#endregion

		#region プロパティ

		/// <summary>
		/// 関連付けられている<see cref="ToolManager" />オブジェクトに参照を取得します。
		/// </summary>
		protected ToolManager Manager
		{
			get { return this._manager; }
		}

		/// <summary>
		/// <see cref="ToolManager" />が管理する<see cref="Control" />を取得します。
		/// </summary>
		public Control ViewControl
		{
			get { return this._manager.ViewControl; }
		}
		#endregion

		#region メソッド（制御イベント）
		// メソッド（制御イベント）

		/// <summary>
		/// ツールを初期化します。
		/// </summary>
		/// <param name="sender">イベント送信者。</param>
		public virtual void InitializeTool(object sender)
		{
			// The sender is treated as the cursor to show. A sender that isn't a Cursor sets the
			// cursor to null.
			this._manager.ViewControl.Cursor = sender as Cursor;
		}

		/// <summary>
		/// マウスポインタがコントロールの境界に入るときに発生するイベントを処理します。
		/// </summary>
		/// <param name="sender">イベント送信者。</param>
		/// <param name="e">イベント引数。</param>
		public virtual void MouseEnter(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// マウスポインタがコントロールの境界から出るときに発生するイベントを処理します。
		/// </summary>
		/// <param name="sender">イベント送信者。</param>
		/// <param name="e">イベント引数。</param>
		public virtual void MouseLeave(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// マウスキャプチャが変更されるときに発生するイベントを処理します。
		/// </summary>
		/// <param name="sender">イベント送信者。</param>
		/// <param name="e">イベント引数。</param>
		public virtual void MouseCaptureChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// キーボード情報付きのマウスイベントの処理に使用します。
		/// </summary>
		/// <param name="sender">イベント送信者。</param>
		/// <param name="e">イベント引数。</param>
		public virtual void MouseWheel(object sender, MousePointFEventArgs e)
		{
		}

		/// <summary>
		/// マウスボタンを押したときに発生するイベントを処理します。
		/// </summary>
		/// <param name="sender">イベント送信者。</param>
		/// <param name="e">イベント引数。</param>
		public virtual void MouseDown(object sender, MousePointFEventArgs e)
		{
		}

		/// <summary>
		/// マウスカーソルを移動したときに発生するイベントを処理します。
		/// </summary>
		/// <param name="sender">イベント送信者。</param>
		/// <param name="e">イベント引数。</param>
		public virtual void MouseMove(object sender, MousePointFEventArgs e)
		{
		}

		/// <summary>
		/// マウスボタンがあがったときに発生するイベントを処理します。
		/// </summary>
		/// <param name="sender">イベント送信者。</param>
		/// <param name="e">イベント引数。</param>
		public virtual void MouseUp(object sender, MousePointFEventArgs e)
		{
		}

		/// <summary>
		/// キーが押されたときに発生するイベントを処理します。
		/// </summary>
		/// <param name="sender">イベント送信者。</param>
		/// <param name="e">イベント引数。</param>
		public virtual void KeyDown(object sender, KeyEventArgs e)
		{
		}

		/// <summary>
		/// キーが離れたときに発生するイベントを処理します。
		/// </summary>
		/// <param name="sender">イベント送信者。</param>
		/// <param name="e">イベント引数。</param>
		public virtual void KeyUp(object sender, KeyEventArgs e)
		{
		}

		/// <summary>
		/// ユーザーがキーを押すと、子コントロールがフォーカスを持っているときでも制御に対して発生します。
		/// </summary>
		/// <param name="sender">イベント送信者。</param>
		/// <param name="e">イベント引数。</param>
		public virtual void PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
		}

		/// <summary>
		/// アプリケーションのユーザーが、オブジェクトのドラッグ 演算の実行中に、マウス カーソルを制御のドラッグ イベント ハンドラの境界に移動するときに発生します。
		/// </summary>
		/// <param name="sender">イベント送信者。</param>
		/// <param name="e">イベント引数。</param>
		public virtual void DragEnter(object sender, DragEventArgs e)
		{
		}

		/// <summary>
		/// アプリケーションのユーザーが、オブジェクトのドラッグ 演算の実行中に、マウス カーソルが制御のドラッグ イベント ハンドラの境界外に移動するときに発生します。
		/// </summary>
		/// <param name="sender">イベント送信者。</param>
		/// <param name="e">イベント引数。</param>
		public virtual void DragLeave(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// マウス ポインタがコントロールの境界内にドラッグされているときに発生します。
		/// </summary>
		/// <param name="sender">イベント送信者。</param>
		/// <param name="e">イベント引数。</param>
		public virtual void DragOver(object sender, DragEventArgs e)
		{
		}

		/// <summary>
		/// ドラッグ アンド ドロップ操作が完了したときに発生します。
		/// </summary>
		/// <param name="sender">イベント送信者。</param>
		/// <param name="e">イベント引数。</param>
		public virtual void DragDrop(object sender, DragEventArgs e)
		{
		}

		/// <summary>
		/// ドラッグ アンド ドロップ操作を継続するかどうかを確認します。
		/// </summary>
		/// <param name="sender">イベント送信者。</param>
		/// <param name="e">イベント引数。</param>
		public virtual void QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
		{
		}

		/// <summary>
		/// ドラッグ操作中にフォーカスがドラッグ ソースに与えられているときに、ドラッグ操作中にドラッグ元から発生するドラッグ イベントを処理します。
		/// </summary>
		/// <param name="sender">イベント送信者。</param>
		/// <param name="e">イベント引数。</param>
		public virtual void GiveFeedback(object sender, GiveFeedbackEventArgs e)
		{
		}
		#endregion

		#region メソッド

		/// <summary>
		/// 処理を中止します。
		/// </summary>
		public virtual void Cancel()
		{
			// By default, cancelling means resetting; subclasses that override ResetTool get
			// cancel behaviour for free.
			this.ResetTool();
		}

		/// <summary>
		/// ツールの状態をリセットします。
		/// </summary>
		public virtual void ResetTool()
		{
		}
		#endregion
	}
}
