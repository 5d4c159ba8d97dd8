using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using Tools;

namespace SelvaTix
{
	#region CCircle 类
	/// <summary>
	/// 图纸圆: an ellipse whose box is a square, so both radii are the same. The drawing tools
	/// and CPolygon's conversion give it a square between BEGIN_POINT and END_POINT.
	/// </summary>
	[Serializable]
	public class CCircle : CEllipse
	{
		#region 构造和析构函数
		/// <summary>
		/// 构造
		/// </summary>
		public CCircle()
		{
		}
		/// <summary>
		/// 构造
		/// </summary>
		public CCircle(Hashtable ht) : base(ht)
		{
		}
		#endregion

		#region 属性
		/// <summary>
		/// 半径
		/// </summary>
		[Category("Geometry"), Description("Circle radius")]
		public float Radius
		{
			get { return m_fRadiusX; }
			set { CreateOutline(m_ptCenter, value, value, GetAxisAngle()); }
		}
		#endregion

		#region 对外方法
		/// <summary>
		/// 获取系统的绘制类型
		/// </summary>
		public override DRAW_TYPE GetSystemDrawType()
		{
			return DRAW_TYPE.CIRCLE;
		}
		#endregion
	}
	#endregion
}
