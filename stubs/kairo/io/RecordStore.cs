// Stand-in for the framework's record store (kairo.unity.io.RecordStore): each record is a file
// "<store>_<record>.rec" in the folder named by GAME_SAVE_DIR (default "save" in the working folder).
using System;
using System.IO;

namespace kairo.unity.io
{
	public static class RecordStore
	{
		private static string GetPath(int store, int record)
		{
			string dir = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
			if (string.IsNullOrEmpty(dir)) {
				dir = "save";
			}
			return Path.Combine(dir, store + "_" + record + ".rec");
		}

		// The record's bytes, or null when it was never written.
		public static byte[] ReadRecord(int store, int record)
		{
			string path = GetPath(store, record);
			if (!File.Exists(path)) {
				return null;
			}
			return File.ReadAllBytes(path);
		}

		public static void WriteRecord(int store, int record, byte[] data)
		{
			string path = GetPath(store, record);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllBytes(path, data);
		}

		// Deleting a record that was never written does nothing.
		public static void DeleteRecord(int store, int record)
		{
			string path = GetPath(store, record);
			if (File.Exists(path)) {
				File.Delete(path);
			}
		}
	}
}
