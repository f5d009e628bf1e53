using System;
using kairo.unity.ui;
using kairo.unity.m3d4.util3d;
using main;
using data;

namespace game
{
	/// <summary>
	/// The club's main map (apdat_.mapMain_): MAP_W x MAP_H isometric chips of MapchipMain, chip
	/// (xi, yi) at world x = xi * 30, z = -yi * 30 (see Camera). Facility slot i (udat_.tenants_[i])
	/// covers the 2 x 2 chips from TenantChip(i); the training grounds (roots) lie east of them,
	/// each split into four TArea.
	/// </summary>
	public class MapMain
	{
		public const int MAP_W = 40;
		public const int MAP_H = 40;
		/// <summary>MapchipMain ids: the four quarters of a vacant lot start here; plain ground.</summary>
		public const int MAPCHIP_ID_VACANT = 0;
		public const int MAPCHIP_ID_GROUND = 4;

		public static MapchipMain mapchip_vacant
		{
			get { return AppData.GetInstance().mapchipMain_[MAPCHIP_ID_VACANT]; }
		}

		/// <summary>Camera point (screen x, y) that the main map opens on: the facility slots
		/// (screen x -90 to 270, y 75 to 255 at their taps), so they can be tapped.</summary>
		public static readonly int[] DEFAULT_INIT_CAMERA_POS = new int[] { 90, 165 };

		/// <summary>
		/// Walking points (world x, z): [0] facility door (TPlayer.POINT_ATRI_HISASI_4), [1] under
		/// the eaves in front of the facilities (POINT_ATRI_HISASI), [2] north end of the walkway,
		/// [3] entrance of training ground 0 (POINT_SUTERECHI_DOWN_3), [4] entrance of training
		/// ground 1 (POINT_SUTERECHI_DOWN_4), [5] south end of the walkway, [6] and [7] the gates
		/// of the club ground, [8] and [9] the ends of the coach's beat beside the grounds.
		/// </summary>
		public static Vector3D[] MOVE_POINT = new Vector3D[] {
			new Vector3D(450, 0, -450), new Vector3D(540, 0, -450), new Vector3D(570, 0, -90),
			new Vector3D(570, 0, -300), new Vector3D(570, 0, -840), new Vector3D(570, 0, -1050),
			new Vector3D(60, 0, -1140), new Vector3D(1140, 0, -1140),
			new Vector3D(585, 0, -120), new Vector3D(585, 0, -1020)
		};
		/// <summary>Centres of the training grounds (roots) 0 and 1; each is 2 x 2 areas.</summary>
		public static readonly Vector3D[] ROOT_CENTER = new Vector3D[] { new Vector3D(840, 0, -300), new Vector3D(840, 0, -840) };

		/// <summary>Training-court goal parts, as Map's: {x, y} from traPos_[2]; {resCom2_ image,
		/// seb, depth bias}. GOAL1 for the goal on a south edge, GOAL2 on a north edge.</summary>
		public static int[][] GOAL1_PARTS_POS = new int[][] { new int[] { -20, -10 }, new int[] { 20, 10 }, new int[] { 0, -12 }, new int[] { -4, -16 } };
		public static int[][] GOAL1_PARTS_GRA = new int[][] { new int[] { 50, 45, 2 }, new int[] { 51, 46, 2 }, new int[] { 52, 47, 3 }, new int[] { 53, 48, 8 } };
		public static int[][] GOAL2_PARTS_POS = new int[][] { new int[] { -20, -10 }, new int[] { 20, 10 }, new int[] { 0, -12 }, new int[] { 4, -14 } };
		public static int[][] GOAL2_PARTS_GRA = new int[][] { new int[] { 54, 45, 2 }, new int[] { 55, 46, 2 }, new int[] { 56, 47, 3 }, new int[] { 57, 48, -8 } };

		private AppData apdat_;
		private UserData udat_;
		/// <summary>MapchipMain id of every chip, [yi][xi].</summary>
		public int[][] mapchip_;
		/// <summary>The training areas, AREA_NUM per root: root r, pId p is [r * 4 + p - 1].</summary>
		public TArea[] tAreas_ = new TArea[0];
		private static int[] cpos_ = new int[2];
		private static Vector3D tmp_ = new Vector3D();

		public MapMain()
		{
			apdat_ = AppData.GetInstance();
			udat_ = UserData.GetInstance();
			mapchip_ = new int[MAP_H][];
			for (int y = 0; y < MAP_H; y++) {
				mapchip_[y] = new int[MAP_W];
			}
			ClearMapchip();
		}

		private void ClearMapchip()
		{
			for (int y = 0; y < MAP_H; y++) {
				for (int x = 0; x < MAP_W; x++) {
					mapchip_[y][x] = MAPCHIP_ID_GROUND;
				}
			}
		}

		/// <summary>Top-left chip {xi, yi} of facility slot i: slots run four to a row.</summary>
		public static int[] TenantChip(int i)
		{
			return new int[] { 2 + (i % 4) * 3, 2 + (i / 4) * 3 };
		}

		/// <summary>Rebuilds the training areas for udat_.tAreaRootNum_ grounds, with the drills of
		/// the coach's policy (udat_.selectTrainingPolicy_).</summary>
		public void UpdateTrainingCoatNum()
		{
			int[] modes = TArea.POLICY_MODE[udat_.selectTrainingPolicy_];
			tAreas_ = new TArea[udat_.tAreaRootNum_ * TArea.AREA_NUM];
			for (int r = 0; r < udat_.tAreaRootNum_; r++) {
				for (int p = 1; p <= TArea.AREA_NUM; p++) {
					tAreas_[r * TArea.AREA_NUM + p - 1] = new TArea(r, p, modes[p - 1]);
				}
			}
		}

		/// <summary>Puts each facility slot's chips on the map: the built facility's
		/// TenantData.img_, or the vacant-lot chips. The stadium and the training grounds are
		/// places of their own and leave their slot as ground.</summary>
		public void UpdateTenantMapcip()
		{
			ClearMapchip();
			for (int i = 0; i < udat_.tenants_.Length; i++) {
				Tenant tenant = udat_.tenants_[i];
				TenantData td = (tenant.tenantDataId_ == -1) ? null : apdat_.tenantData_[tenant.tenantDataId_];
				if (td != null && td.IsTAreaOrStadiumTenant()) {
					continue;
				}
				int[] c = TenantChip(i);
				for (int k = 0; k < 4; k++) {
					mapchip_[c[1] + k % 2][c[0] + k / 2] = (td == null) ? mapchip_vacant.id_ + k : td.img_[k];
				}
			}
		}

		/// <summary>One frame of the training grounds: courts, their balls, the players and the
		/// coach (until UserData.Training_init made them, there are none).</summary>
		public void Update()
		{
			for (int i = 0; i < tAreas_.Length; i++) {
				TGroupArea[] gas = tAreas_[i].tGroupAreas_;
				for (int j = 0; j < gas.Length; j++) {
					udat_.UpdateTrainingChange(gas[j]);
					gas[j].Update();
					for (int k = 0; k < gas[j].tBallList_.Size(); k++) {
						((TBall)gas[j].tBallList_.ElementAt(k)).Update_training();
					}
				}
			}
			if (udat_.tPlayers_ != null) {
				for (int i = 0; i < udat_.tPlayers_.Length; i++) {
					udat_.tPlayers_[i].Update_trainings();
				}
			}
			if (udat_.tp_svisor_ != null) {
				udat_.tp_svisor_.Update_trainings();
			}
		}

		/// <summary>
		/// Draws the ground chips and puts the facilities, the courts' cones and goals, the
		/// players, the balls and the coach into the z-sort list. The caller clears the list
		/// before and draws it (AppData.DrawZSortObjects) after.
		/// </summary>
		public void Draw(Graphics g)
		{
			for (int y = 0; y < MAP_H; y++) {
				for (int x = 0; x < MAP_W; x++) {
					tmp_.Set(x * Camera.CHIP_SIZE, 0, -y * Camera.CHIP_SIZE);
					Camera.ConvertGlobalToCamera(tmp_, cpos_);
					if (!Camera.IsInView(cpos_[0] - 30, cpos_[1] - 45, 60, 60)) {
						continue;
					}
					MapchipMain mm = apdat_.mapchipMain_[mapchip_[y][x]];
					if (mapchip_[y][x] == MAPCHIP_ID_GROUND) {
						apdat_.DrawSeb(g, cpos_[0], cpos_[1], apdat_.resMapChipMain_.seb[mm.seb_], apdat_.resMapChipMain_.img[mm.img_], 0);
					} else {
						apdat_.InsertGameObject(5, 0, cpos_[1], mm.img_, mm.seb_, 0, cpos_[0], cpos_[1], false, 0);
					}
				}
			}
			for (int i = 0; i < tAreas_.Length; i++) {
				TGroupArea[] gas = tAreas_[i].tGroupAreas_;
				for (int j = 0; j < gas.Length; j++) {
					gas[j].Draw_obj(g);
					for (int k = 0; k < gas[j].tBallList_.Size(); k++) {
						((TBall)gas[j].tBallList_.ElementAt(k)).Draw_training(g);
					}
				}
			}
			if (udat_.tPlayers_ != null) {
				for (int i = 0; i < udat_.tPlayers_.Length; i++) {
					udat_.tPlayers_[i].Draw_training(g);
				}
			}
			if (udat_.tp_svisor_ != null) {
				udat_.tp_svisor_.Draw_svisor(g);
			}
		}

		/// <summary>The facility slot (index of udat_.tenants_) whose 2 x 2 chips cover a point in
		/// view coordinates, or -1.</summary>
		public int GetTenantIndex(int cx, int cy)
		{
			for (int i = 0; i < udat_.tenants_.Length; i++) {
				int[] c = TenantChip(i);
				tmp_.Set((c[0] + 0.5f) * Camera.CHIP_SIZE, 0, -(c[1] + 0.5f) * Camera.CHIP_SIZE);
				Camera.ConvertGlobalToCamera(tmp_, cpos_);
				if (Math.Abs(cx - cpos_[0]) * 30 + Math.Abs(cy - cpos_[1]) * 60 <= 1800) {
					return i;
				}
			}
			return -1;
		}
	}
}
