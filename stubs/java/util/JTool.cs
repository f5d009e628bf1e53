// Stand-in for the framework's array helper JTool (kairo.unity.util.JTool). Declared in java.util,
// the namespace that every caller imports (SubForm.Init.cs does not import kairo.unity.util).
using System;

namespace java.util
{
	public static class JTool
	{
		// Builds a jagged array of type T with the given sizes, like Java's new int[a][b]:
		// MakeArray<int[][]>(new int[]{4, 2}) gives 4 rows of int[2].
		public static T MakeArray<T>(int[] dims)
		{
			return (T)(object)Make(typeof(T), dims, 0);
		}

		private static Array Make(Type type, int[] dims, int depth)
		{
			Type elem = type.GetElementType();
			Array a = Array.CreateInstance(elem, dims[depth]);
			if (depth + 1 < dims.Length) {
				for (int i = 0; i < a.Length; i++) {
					a.SetValue(Make(elem, dims, depth + 1), i);
				}
			}
			return a;
		}
	}
}
