namespace BrataRen.Game.BoardKind2 {
	/// <summary>
	/// How a bundle is sold.
	/// </summary>
	public class BundleConfig {
		public string PremiumPackID;
	}
}
