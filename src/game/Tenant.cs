namespace game
{
	/// <summary>
	/// One facility slot on the club's main map (udat_.tenants_[i]); MapMain places slot i on
	/// the map. tenantDataId_ is the TenantData built there, -1 for a vacant lot.
	/// </summary>
	public class Tenant
	{
		public const int STATE_VACANT = 0;
		public const int STATE_OPEN = 1;
		/// <summary>[0]: frames a player spends inside a facility (TPlayer.useTenantCnt_ runs up
		/// to it).</summary>
		public static readonly int[] USETENANT_TIME = new int[] { 600 };

		public int tenantDataId_ = -1;
		public int state_;

		/// <summary>Starts the slot with the facility it holds at a new game (TenantData.TENANT_ROOT),
		/// -1 for a vacant lot.</summary>
		public void Init(int tenantDataId)
		{
			tenantDataId_ = tenantDataId;
			ChangeState(tenantDataId == -1 ? STATE_VACANT : STATE_OPEN);
		}

		public void BuildTenant(int tenantDataId)
		{
			tenantDataId_ = tenantDataId;
			ChangeState(STATE_OPEN);
		}

		public void DestructTenant()
		{
			tenantDataId_ = -1;
			ChangeState(STATE_VACANT);
			// The lot shows vacant again (T66 calls nothing after this, unlike T62 after a build).
			main.AppData.GetInstance().mapMain_.UpdateTenantMapcip();
		}

		public void ChangeState(int state)
		{
			state_ = state;
		}
	}
}
