using System;
using System.Drawing;
using Point = System.Windows.Point;

namespace MiriRen._03MyClass
{
	/// <summary>
	/// 光标信息类
	/// </summary>
	[Serializable]
	public class CursorInfo
	{
		/// <summary>
		/// 光标信息的构造方法
		/// </summary>
		/// <param name="image">光标图像</param>
		/// <param name="position">位置</param>
		/// <param name="clicked">是否点击</param>
		/// <param name="dpi">屏幕缩放比例</param>
		public CursorInfo(Bitmap image, Point position, bool clicked, double dpi = 1.0)
		{
			Image = image;
			// Position is only scaled when dpi differs from 1, e.g. at dpi 1.5 the point (100, 40)
			// becomes (150, 60).
			if (Math.Abs(dpi - 1.0) > 0)
			{ position.X = position.X * dpi; position.Y = position.Y * dpi; }
			// The point is a struct, so the scaled copy must be assigned back to Position for the
			// scaling to take effect.
			Position = position;
			Clicked = clicked;
		}

		/// <summary>
		/// 光标的图像
		/// </summary>
		public Bitmap IconImage { get; set; }

		/// <summary>
		/// 光标的位置
		/// </summary>
		public Point Position { get; set; }

		/// <summary>
		/// 光标的图标
		/// </summary>
		public Icon Icon { get; set; }

		/// <summary>
		/// 光标图像
		/// </summary>
		public Bitmap Image { get; set; }

		/// <summary>
		/// 是否点击
		/// </summary>
		public bool Clicked { get; set; }

	}
}
