// Stand-in for the framework's touch event (kairo.unity.surface.TouchEvent): the touched area
// (its id and value), the kind of touch, the movement and the pinch.
namespace kairo.unity.surface
{
	public class TouchEvent
	{
		// A touch area as the form registered it.
		public class Component
		{
			public int id;
			public int value;
		}

		public const int TYPE_TAP = 0;

		public Component component = new Component();
		public int type;
		public int dx;
		public int dy;
		public int pinch;
	}
}
