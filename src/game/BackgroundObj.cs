namespace game
{
	/// <summary>
	/// Z-sort object types for AppData.InsertGameObject, as AppData.DrawZSortObjects draws them:
	/// 8 (GMK) a resCom2_ sprite such as a shadow, 9 (FIELD) a resCom2_ sprite with the ball's
	/// collision box in the debug overlay.
	/// </summary>
	public class BackgroundObj
	{
		public const int GMK = 8;
		public const int FIELD = 9;
	}

	/// <summary>Z-sort type of the training court objects (cones, goal parts): resCom2_ sprites.</summary>
	public class OBJ_TYPES
	{
		public const int GRA = 8;
	}
}
