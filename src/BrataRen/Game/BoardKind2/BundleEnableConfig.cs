namespace BrataRen.Game.BoardKind2 {
	/// <summary>
	/// When a bundle is offered.
	/// </summary>
	public class BundleEnableConfig {
		public int MinLevel;
	}
}
