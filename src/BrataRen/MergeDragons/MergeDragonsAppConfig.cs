namespace BrataRen.MergeDragons {
	/// <summary>
	/// Feature states of this build.
	/// </summary>
	public static class MergeDragonsAppConfig {
		public static int PREMIUM_SHOP_2_STATE = 1;
		public static int PREMIUM_LAND_2_STATE = 1;
	}
}
