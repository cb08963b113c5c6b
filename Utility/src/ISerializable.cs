/*
 * Defines a stream abstraction with typed reads and writes plus position control, and a
 * serialization contract that lets a type persist itself to either that stream or an XML element.
 */
using System;
using System.Xml;
namespace Utility
{
	/// <summary>
	/// 流的读写接口，方便和节点的读写一并处理
	/// </summary>
	public interface IStream
	{
		bool WriteChar(char c);
		bool WriteInt(int i);
		bool WriteFloat(float f);
		bool WriteString(String sz);
		/// <summary>
		/// Each read fills its ref argument and reports success through the bool result.
		/// </summary>
		bool ReadChar(ref char c);
		bool ReadInt(ref int i);
		bool ReadFloat(ref float f);
		bool ReadString(ref String sz);
		int GetPosition();
		bool SetPosition(int iPosition);
		void Reset();
		bool AddComment(String szComment);
	}

	/// <summary>
	/// 序列化接口，需要实现此接口的对象要继承ISerializable
	/// </summary>
	public interface ISerializable
	{
		/// <summary>
		/// Save and Load come in matched pairs per format, so an implementer must read values back
		/// in the order it wrote them.
		/// </summary>
		bool Save(IStream stream);
		bool Load(IStream stream);
		bool Save(XmlElement node);
		bool Load(XmlElement node);
	}
}
