// Stand-in for the framework's stream helpers (kairo.unity.util.StreamUtil): big-endian values,
// as Java's DataInputStream and DataOutputStream read and write them.
using System;
using System.IO;
using java.io;
using kairo.unity.m3d4.util3d;

namespace kairo.unity.util
{
	public static class StreamUtil
	{
		private static int ReadByte(InputStream stream)
		{
			int b = stream.Read();
			if (b < 0) {
				throw new EndOfStreamException();
			}
			return b;
		}

		public static int ReadInt(InputStream stream)
		{
			int v = 0;
			for (int i = 0; i < 4; i++) {
				v = (v << 8) | ReadByte(stream);
			}
			return v;
		}

		public static short ReadShort(InputStream stream)
		{
			return (short)((ReadByte(stream) << 8) | ReadByte(stream));
		}

		public static float ReadFloat(InputStream stream)
		{
			return BitConverter.Int32BitsToSingle(ReadInt(stream));
		}

		public static bool ReadBoolean(InputStream stream)
		{
			return ReadByte(stream) != 0;
		}

		public static Vector3D ReadVector3D(InputStream stream)
		{
			float x = ReadFloat(stream);
			float y = ReadFloat(stream);
			float z = ReadFloat(stream);
			return new Vector3D(x, y, z);
		}

		public static void WriteInt(OutputStream os, int v)
		{
			os.Write(v >> 24);
			os.Write(v >> 16);
			os.Write(v >> 8);
			os.Write(v);
		}

		public static void WriteShort(OutputStream os, short v)
		{
			os.Write(v >> 8);
			os.Write(v);
		}

		public static void WriteFloat(OutputStream os, float v)
		{
			WriteInt(os, BitConverter.SingleToInt32Bits(v));
		}

		public static void WriteBoolean(OutputStream os, bool v)
		{
			os.Write(v ? 1 : 0);
		}

		public static void WriteVector3D(OutputStream os, Vector3D v)
		{
			WriteFloat(os, v.x_);
			WriteFloat(os, v.y_);
			WriteFloat(os, v.z_);
		}
	}
}
