// Stand-in for the engine's mesh manager (kairo.unity.graphics.MeshManager). Nothing is drawn: it
// keeps the depth that the next drawing would get (a larger depth is nearer the front).
namespace kairo.unity.graphics
{
	public class MeshManager
	{
		public int depth_;

		public void SetDepth(int depth, bool relative)
		{
			depth_ = relative ? depth_ + depth : depth;
		}

		public void SetDepthFront()
		{
			depth_ = int.MaxValue;
		}
	}
}
