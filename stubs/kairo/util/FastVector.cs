// Stand-in for the framework's list class (kairo.unity.util.FastVector): the same as
// java.util.Vector.
namespace kairo.unity.util
{
	public class FastVector : java.util.Vector
	{
	}
}
