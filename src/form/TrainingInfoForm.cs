namespace form
{
	/// <summary>
	/// The evaluation indexes of a player's parameters (paramPhysical_ order, as
	/// SubForm.PARAM_EXPLAIN1 lists them), read by PlayerData.GetPlayerBodyPoseEva.
	/// </summary>
	public class TrainingInfoForm
	{
		// ｼｭｰﾄの成功率・パスの強さ
		public const int EVA_INDEX_SHOOT = 0;
	}
}
