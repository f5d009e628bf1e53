// Stand-in for the Java compatibility streams java.io.InputStream, OutputStream,
// ByteArrayInputStream and ByteArrayOutputStream (byte streams, as in Java).
using System.Collections.Generic;

namespace java.io
{
	public abstract class InputStream
	{
		// The next byte as 0-255, or -1 at the end of the stream.
		public abstract int Read();

		// As in Java, closing a byte-array stream has no effect; other streams may override.
		public virtual void Close()
		{
		}
	}

	public abstract class OutputStream
	{
		// Writes the low 8 bits of b.
		public abstract void Write(int b);

		// As in Java, closing a byte-array stream has no effect; other streams may override.
		public virtual void Close()
		{
		}
	}

	public class ByteArrayInputStream : InputStream
	{
		private byte[] buf_;
		private int pos_;

		public ByteArrayInputStream(byte[] buf)
		{
			buf_ = buf;
			pos_ = 0;
		}

		public override int Read()
		{
			if (pos_ >= buf_.Length) {
				return -1;
			}
			return buf_[pos_++];
		}
	}

	public class ByteArrayOutputStream : OutputStream
	{
		private List<byte> buf_ = new List<byte>();

		public override void Write(int b)
		{
			buf_.Add((byte)b);
		}

		public byte[] ToByteArray()
		{
			return buf_.ToArray();
		}
	}
}
