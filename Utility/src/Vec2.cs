/*
 * A mutable 2D float vector with arithmetic operators, length, normalization and rotation. It
 * saves itself in one of two ways: as two consecutive floats on an IStream, or as "x" and "y"
 * attributes on an XML element. Both pairs are symmetric: each Load reads X then Y, in the order
 * Save writes them.
 */
using System;
using System.Globalization;
using System.Xml;
using System.ComponentModel;
namespace Utility
{
	/// <summary>
	/// 二维向量结构，带简单的基本运算
	/// </summary>
	public struct Vec2 : ISerializable
	{
		private float m_fX;
		private float m_fY;

		[Browsable(true)]
		public float X
		{ get { return m_fX; } set { m_fX = value; } }

		[Browsable(true)]
		public float Y
		{ get { return m_fY; } set { m_fY = value; } }

		public Vec2(float x, float y)
		{
			m_fX = x;
			m_fY = y;
		}

		/// <summary>
		/// 负号运算符重载
		/// </summary>
		/// <param name="a">运算的Vec2</param>
		public static Vec2 operator -(Vec2 a)
		{
			return new Vec2(-a.X, -a.Y);
		}
		/// <summary>
		/// 加法运算符重载
		/// </summary>
		public static Vec2 operator +(Vec2 a, Vec2 b)
		{
			return new Vec2(a.X + b.X, a.Y + b.Y);
		}
		/// <summary>
		/// 减法运算符重载
		/// </summary>
		public static Vec2 operator -(Vec2 a, Vec2 b)
		{
			return new Vec2(a.X - b.X, a.Y - b.Y);
		}
		/// <summary>
		/// 乘法运算符重载,返回普通变量
		/// </summary>
		public static float operator *(Vec2 a, Vec2 b)
		{
			// Dot product rather than a vector result, for example (1,2)*(3,4) = 3 + 8 = 11.
			return a.X * b.X + a.Y * b.Y;

		}
		/// <summary>
		/// 对向量X，Y分别与scale相乘，求得新向量
		/// </summary>
		/// <param name="scale">向量要被放缩的尺度</param>
		public static Vec2 operator *(Vec2 a, float scale)
		{
			return new Vec2(a.X * scale, a.Y * scale);
		}

		/// <summary>
		/// 取向量长度
		/// </summary>
		public float Length()
		{
			return (float)Math.Sqrt(m_fX * m_fX + m_fY * m_fY);
		}

		/// <summary>
		/// 投影到单位长度上
		/// </summary>
		public Vec2 Normalize()
		{
			Vec2 r = new Vec2();
			float fLength = Length();
			// A zero-length vector returns (0,0) instead of dividing, which would give NaN
			// components.
			if (fLength == 0)
			{
				return r;
			}
			r.X = m_fX / fLength;
			r.Y = m_fY / fLength;
			return r;
		}
		/// <summary>
		/// 将向量输出清零
		/// </summary>
		public void Zero()
		{
			// Mutates this instance in place, unlike Normalize and Rotate, which return new
			// vectors; on a struct copy the original is untouched.
			X = 0;
			Y = 0;
		}

		/// <summary>
		/// 根据旋转角度旋转向量，返回旋转后的向量
		/// </summary>
		/// <param name="fRadians">旋转角度</param>
		public Vec2 Rotate(float fRadians)
		{
			//计算转动角度的余弦和正弦值
			return new Vec2(X * (float)Math.Cos(fRadians) + Y * -(float)Math.Sin(fRadians), X * (float)Math.Sin(fRadians) + Y * (float)Math.Cos(fRadians));

		}

		/// <summary>
		/// 存储
		/// </summary>
		public bool Save(IStream stream)
		{
			bool bRet = true;
			// &= evaluates both writes even after a failure, and the result is true only if both
			// succeed.
			bRet &= stream.WriteFloat(m_fX);
			bRet &= stream.WriteFloat(m_fY);
			return bRet;
		}

		/// <summary>
		/// 加载
		/// </summary>
		public bool Load(IStream stream)
		{
			bool bRet = true;
			// The ref reads overwrite the fields directly, so a partial failure can leave X
			// updated but Y not.
			bRet &= stream.ReadFloat(ref m_fX);
			bRet &= stream.ReadFloat(ref m_fY);
			return bRet;
		}

		/// <summary>
		/// 保存到xml节点
		/// </summary>
		public bool Save(XmlElement node)
		{
			// Invariant culture keeps '.' as the decimal separator on any machine locale, matching
			// the parsing in Load.
			node.SetAttribute("x", m_fX.ToString(CultureInfo.InvariantCulture));
			node.SetAttribute("y", m_fY.ToString(CultureInfo.InvariantCulture));
			return true;
		}

		/// <summary>
		/// 从xml节点中加载
		/// </summary>
		public bool Load(XmlElement node)
		{
			// Single.Parse throws on malformed text instead of returning false, and X is already
			// set if parsing Y fails.
			m_fX = Single.Parse(node.GetAttribute("x"), CultureInfo.InvariantCulture);
			m_fY = Single.Parse(node.GetAttribute("y"), CultureInfo.InvariantCulture);
			return true;
		}
	}
}
