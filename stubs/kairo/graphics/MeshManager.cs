// Stand-in for the engine's mesh manager (kairo.unity.graphics.MeshManager). Nothing is drawn, so
// the depth that the next drawing would get (a larger depth is nearer the front) changes nothing.
namespace kairo.unity.graphics
{
	public class MeshManager
	{
		public void SetDepth(int depth, bool relative)
		{
		}

		public void SetDepthFront()
		{
		}
	}
}
