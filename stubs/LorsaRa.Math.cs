// Stand-in for the maker's library LorsaRa.Math, which can't be had here:
// only the members that LuminousCharacteristicViewer calls.
namespace LorsaRa.Math
{
	/// <summary>
	/// Angle constants in radians.
	/// </summary>
	public static class AngleHelper
	{
		/// <summary>
		/// PI, 180 °.
		/// </summary>
		public const double PI = System.Math.PI;

		/// <summary>
		/// PI / 2, 90 °.
		/// </summary>
		public const double PIHalf = System.Math.PI / 2;

		/// <summary>
		/// 3 PI / 2, 270 °.
		/// </summary>
		public const double PIThreeHalves = 3 * System.Math.PI / 2;
	}
}
