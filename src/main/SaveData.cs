/*
 * Holds one save block's four arrays and writes it to a byte stream or reads it back in the same
 * order: ints, then longs, strings and byte arrays, each as its length in an int followed by its
 * elements. Deserialize replaces every array with one sized from the stream, so it can only read
 * what Serialize wrote, in that order.
 */
using java.io;
using kairo.unity.util;

namespace main
{
	/// <summary>
	/// One block of saved values: AppData.save_ (the game in a slot) and AppData.sysSave_ (the
	/// settings, kept apart from any slot).
	/// </summary>
	public class SaveData
	{
		public int[] ints;
		public long[] lngs;
		public string[] strs;
		public byte[][] bins;

		public SaveData()
		{
			ints = new int[16];
			lngs = new long[4];
			strs = new string[12];
			bins = new byte[5][];
			for (int i = 0; i < strs.Length; ++i) {
				strs[i] = string.Empty;
			}
			// The byte arrays start empty rather than null because Serialize reads each one's
			// Length; strings start empty, which WriteString writes as length 0 rather than -1.
			for (int i = 0; i < bins.Length; ++i) {
				bins[i] = new byte[0];
			}
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteInt(os, ints.Length);
			for (int i = 0; i < ints.Length; ++i) {
				StreamUtil.WriteInt(os, ints[i]);
			}
			StreamUtil.WriteInt(os, lngs.Length);
			for (int i = 0; i < lngs.Length; ++i) {
				WriteLong(os, lngs[i]);
			}
			StreamUtil.WriteInt(os, strs.Length);
			for (int i = 0; i < strs.Length; ++i) {
				WriteString(os, strs[i]);
			}
			StreamUtil.WriteInt(os, bins.Length);
			for (int i = 0; i < bins.Length; ++i) {
				StreamUtil.WriteInt(os, bins[i].Length);
				for (int j = 0; j < bins[i].Length; ++j) {
					os.Write(bins[i][j]);
				}
			}
		}

		public void Deserialize(InputStream stream)
		{
			ints = new int[StreamUtil.ReadInt(stream)];
			for (int i = 0; i < ints.Length; ++i) {
				ints[i] = StreamUtil.ReadInt(stream);
			}
			lngs = new long[StreamUtil.ReadInt(stream)];
			for (int i = 0; i < lngs.Length; ++i) {
				lngs[i] = ReadLong(stream);
			}
			strs = new string[StreamUtil.ReadInt(stream)];
			for (int i = 0; i < strs.Length; ++i) {
				strs[i] = ReadString(stream);
			}
			bins = new byte[StreamUtil.ReadInt(stream)][];
			for (int i = 0; i < bins.Length; ++i) {
				bins[i] = new byte[StreamUtil.ReadInt(stream)];
				for (int j = 0; j < bins[i].Length; ++j) {
					// Read gives -1 at the end of the stream, which the cast stores as 255.
					bins[i][j] = (byte)stream.Read();
				}
			}
		}

		// A long is two ints, high word first.
		public static void WriteLong(OutputStream os, long v)
		{
			StreamUtil.WriteInt(os, (int)(v >> 32));
			StreamUtil.WriteInt(os, (int)v);
		}

		public static long ReadLong(InputStream stream)
		{
			long hi = StreamUtil.ReadInt(stream);
			// The low word goes through uint so its sign bit doesn't spread into the high 32 bits:
			// hi 1 and lo -1 give 0x1FFFFFFFF, not -1.
			long lo = (uint)StreamUtil.ReadInt(stream);
			return (hi << 32) | lo;
		}

		// A string is its length (-1 for null), then one short per char.
		public static void WriteString(OutputStream os, string s)
		{
			StreamUtil.WriteInt(os, s == null ? -1 : s.Length);
			for (int i = 0; s != null && i < s.Length; ++i) {
				// Each char goes out as its 16-bit code unit, so a surrogate pair takes two
				// shorts.
				StreamUtil.WriteShort(os, (short)s[i]);
			}
		}

		public static string ReadString(InputStream stream)
		{
			int len = StreamUtil.ReadInt(stream);
			if (len < 0) {
				return null;
			}
			char[] cs = new char[len];
			for (int i = 0; i < len; ++i) {
				// The ushort cast keeps codes above 0x7FFF, which ReadShort returns as negative
				// shorts, from sign-extending.
				cs[i] = (char)(ushort)StreamUtil.ReadShort(stream);
			}
			return new string(cs);
		}
	}
}
