/*
 * Base class for parts that draw a string inside their Bounds, holding the text plus a font, a
 * frame and a shadow object. Every constructor registers those three as children through
 * AttachChild. Each of their setters detaches all three, swaps one, and attaches all three again
 * inside BeginUpdate/EndUpdate(true). Render passes the bounds, the text and the three objects to
 * the shared Drawing instance between BeginDraw and EndDraw. Clone, Copy and the copy constructor
 * clone the font, frame and shadow, so a copy gets its own objects.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Text
{
	using Drawing = EvvoDex.Core.Common.Drawing;

	/// <summary>
	/// 文字列を枠 (Bounds) の中に描くパーツの基本クラスです。
	/// </summary>
	[Serializable]
	public class TextBase : PartsBase
	{
		/// <summary>
		/// Starts empty, and the Text setter turns null into string.Empty.
		/// </summary>
		private string _text = string.Empty;
		private TextFont _font;
		private TextFrame _frame;
		private TextShadow _shadow;

		/// <summary>
		/// TextBase クラスの新しいインスタンスを初期化します。
		/// </summary>
		public TextBase()
		{
			_font = new TextFont();
			_frame = new TextFrame();
			_shadow = new TextShadow();
			this.AttachAttributes();
		}

		/// <summary>
		/// 指定したパーツのコピーを表す新しいインスタンスを初期化します。
		/// </summary>
		protected TextBase(TextBase source)
			: base(source)
		{
			_text = source._text;
			_font = source._font.Clone();
			_frame = source._frame.Clone();
			_shadow = source._shadow.Clone();
			this.AttachAttributes();
		}

		/// <summary>
		/// シリアル化したデータから新しいインスタンスを初期化します。フォントを最初に復元します。
		/// </summary>
		protected TextBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// The font, frame and shadow are read before the text, in the same order GetObjectData
			// writes them. AttachChild runs only after all of them are restored.
			_font = (TextFont)info.GetValue("TextBase_Font", typeof(TextFont));
			_frame = (TextFrame)info.GetValue("TextBase_Frame", typeof(TextFrame));
			_shadow = (TextShadow)info.GetValue("TextBase_Shadow", typeof(TextShadow));
			_text = info.GetString("TextBase_Text");
			this.AttachAttributes();
		}

		#region プロパティ

		/// <summary>
		/// 文字列を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual string Text
		{
			get { return _text; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				if (value != _text)
				{
					BeginUpdate();
					_text = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// フォントを取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual TextFont Font
		{
			get { return _font; }
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				if (value != _font)
				{
					BeginUpdate();
					// Detaching before the assignment is what unregisters the old object. Calling
					// it after the assignment would detach the new object and leave the old one
					// registered.
					this.DetachAttributes();
					_font = value;
					this.AttachAttributes();
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 文字枠 (配置、余白、背景) を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual TextFrame Frame
		{
			get { return _frame; }
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				if (value != _frame)
				{
					BeginUpdate();
					this.DetachAttributes();
					_frame = value;
					this.AttachAttributes();
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 文字の影を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual TextShadow Shadow
		{
			get { return _shadow; }
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				if (value != _shadow)
				{
					BeginUpdate();
					this.DetachAttributes();
					_shadow = value;
					this.AttachAttributes();
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 既定の大きさ (一文字分の正方形) をパーツの単位で取得します。
		/// </summary>
		[Browsable(false)]
		public override SizeD DefaultSize
		{
			get
			{
				// For example, a font size of 12 in the part's Unit gives a default size of 12 by
				// 12.
				double size = _font.GetFontSize(this.Unit);
				return new SizeD(size, size);
			}
		}

		#endregion

		#region メソッド

		/// <summary>
		/// 文字列を描画します。
		/// </summary>
		public override void Render(object drawingObject)
		{
			Drawing drawing = Drawing.Instance;
			// DrawText runs between BeginDraw, which receives the part's unit, RenderMatrix and
			// Opacity, and EndDraw.
			drawing.BeginDraw(drawingObject, this.Unit, this.RenderMatrix, this.Opacity);
			drawing.DrawText(this.Bounds, this.Text, _frame, _font, _shadow);
			drawing.EndDraw();
		}

		/// <summary>
		/// このパーツの複製を作成します。
		/// </summary>
		public override PartsBase Clone()
		{
			return new TextBase(this);
		}

		/// <summary>
		/// 指定したパーツの内容をこのパーツへ写します。
		/// </summary>
		public override void Copy(object sender)
		{
			// A sender that is not a TextBase, or null, raises InvalidCastException before
			// anything changes.
			TextBase source = sender as TextBase;
			if (source == null)
			{
				throw new InvalidCastException();
			}
			BeginUpdate();
			base.Copy(source);
			this.Text = source.Text;
			// Assigning clones gives this part its own attribute objects, and each one passes
			// through its setter's detach/attach swap.
			this.Font = source.Font.Clone();
			this.Frame = source.Frame.Clone();
			this.Shadow = source.Shadow.Clone();
			EndUpdate(true);
		}

		/// <summary>
		/// シリアル化のためのデータを設定します。
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("TextBase_Font", _font);
			info.AddValue("TextBase_Frame", _frame);
			info.AddValue("TextBase_Shadow", _shadow);
			info.AddValue("TextBase_Text", _text);
		}

		/// <summary>
		/// Pairs with DetachAttributes. Both act on all three attributes together, so registration
		/// follows whatever the three fields currently hold.
		/// </summary>
		private void AttachAttributes()
		{
			this.AttachChild(_font);
			this.AttachChild(_frame);
			this.AttachChild(_shadow);
		}

		private void DetachAttributes()
		{
			this.DetachChild(_font);
			this.DetachChild(_frame);
			this.DetachChild(_shadow);
		}

		#endregion
	}
}
