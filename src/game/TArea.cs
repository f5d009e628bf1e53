using kairo.unity.m3d4.util3d;

namespace game
{
	/// <summary>
	/// One training area on the main map. A training ground (root) holds four areas, pId_ 1 to 4
	/// (TPlayer.trainingId_[TID_AREA]; area 0 there means "inside a facility"), laid out 2 x 2:
	/// pId 2 north-west and pId 1 north-east, pId 4 south-west and pId 3 south-east. The area's
	/// drill (tMode_) comes from the coach's training policy; its courts (TGroupArea) split it as
	/// TGroupArea.SetCoatData does. Goal drills sit only in pId 2 (goal on the north edge) and
	/// pId 3 (goal on the south edge), the two ends that TGroupArea, TBall and TPlayer mirror.
	/// </summary>
	public class TArea
	{
		public const int MODE_TEKI = 0;
		public const int MODE_UP = 1;
		public const int MODE_KOMUSYO = 2;
		public const int MODE_JUMP = 3;
		public const int MODE_GOAL = 4;
		/// <summary>The drill whose ball is kept out of the goal posts (TBall): the goal drill,
		/// the only one with goal_gpos.</summary>
		public const int TMODE_TRAIN_PASS = MODE_GOAL;

		public const int AREA_NUM = 4;
		public const float AREA_W = 240;
		public const float AREA_H = 240;
		/// <summary>Drill of each area, [training policy][pId - 1].</summary>
		public static readonly int[][] POLICY_MODE = new int[][] {
			new int[] { MODE_TEKI, MODE_GOAL, MODE_KOMUSYO, MODE_UP },
			new int[] { MODE_KOMUSYO, MODE_JUMP, MODE_GOAL, MODE_TEKI },
			new int[] { MODE_UP, MODE_GOAL, MODE_JUMP, MODE_KOMUSYO }
		};
		/// <summary>Courts per drill, in MODE_ order (as TGroupArea.SetCoatData divides).</summary>
		public static readonly int[] COURT_NUM = new int[] { 3, 3, 2, 1, 1 };
		/// <summary>Size {w, h} of the drill's ground inside the area, in MODE_ order: the passing
		/// lanes are as wide as a pass rolls, the cone course and the goal need room.</summary>
		public static readonly int[][] COAT_SIZE = new int[][] { new int[] { 90, 240 }, new int[] { 120, 240 }, new int[] { 240, 240 }, new int[] { 200, 200 }, new int[] { 160, 240 } };

		public int rootId_;
		public int pId_;
		public int tMode_;
		public Vector3D centerPos_;
		public float coatW_, coatH_;
		public TGroupArea[] tGroupAreas_;

		public TArea(int rootId, int pId, int tMode)
		{
			rootId_ = rootId;
			pId_ = pId;
			tMode_ = tMode;
			coatW_ = COAT_SIZE[tMode][0];
			coatH_ = COAT_SIZE[tMode][1];
			Vector3D root = MapMain.ROOT_CENTER[rootId];
			float dx = (pId == 1 || pId == 3) ? AREA_W / 2 : -AREA_W / 2;
			float dz = (pId == 1 || pId == 2) ? AREA_H / 2 : -AREA_H / 2;
			centerPos_ = new Vector3D(root.x_ + dx, 0, root.z_ + dz);
			tGroupAreas_ = new TGroupArea[COURT_NUM[tMode]];
			for (int i = 0; i < tGroupAreas_.Length; i++) {
				tGroupAreas_[i] = new TGroupArea(i, this);
				tGroupAreas_[i].SetCoatData();
				tGroupAreas_[i].SetPosData();
			}
		}

		/// <summary>Where a player arriving on a court walks first: along the court's south edge,
		/// spread across its width by the player's group number.</summary>
		public Vector3D GetStartTrainingGatherPos(TGroupArea tGroupArea, TPlayer tPlayer)
		{
			float x = GameUtil.RateConvert((float)(tPlayer.trainingId_[TPlayer.TID_GROUP] % 5), 0, 4, tGroupArea.centerPos_.x_ - tGroupArea.coatW_ * 4 / 10, tGroupArea.centerPos_.x_ + tGroupArea.coatW_ * 4 / 10, true);
			float z = tGroupArea.centerPos_.z_ - tGroupArea.coatH_ * 4 / 10;
			return new Vector3D(x, 0, z);
		}
	}
}
