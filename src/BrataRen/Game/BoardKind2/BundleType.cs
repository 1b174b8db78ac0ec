/*
 * Ways a bundle is sold; Standard is the only value.
 */
namespace BrataRen.Game.BoardKind2 {
	public enum BundleType {
		Standard,
	}
}
