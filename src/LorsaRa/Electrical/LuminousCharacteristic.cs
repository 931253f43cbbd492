using System.Collections.Generic;
using System.Linq;

namespace LorsaRa.Products.Electrical
{
	/// <summary>
	/// Luminous characteristic (light distribution) of a luminaire, as luminous intensities in C-planes.
	/// </summary>
	public class LuminousCharacteristic
	{
		/// <summary>
		/// Symetries of the light distribution.
		/// </summary>
		public enum Symetries
		{
			/// <summary>
			/// This is the first value, so a new characteristic whose Symetry is never set is
			/// NoSymetry.
			/// </summary>
			NoSymetry,
			QuadrantalSymetry,
			SemicircularSymetry,
			QuarterAxial,
			AxialSymetry
		}

		/// <summary>
		/// Initializes new instance of LuminousCharacteristic.
		/// </summary>
		public LuminousCharacteristic()
		{
			// The setter is private, so this list is made once, is never null, and is filled by
			// adding to it.
			LuminousIntensities = new List<CPlane>();
		}

		/// <summary>
		/// gets or sets symetry of the characteristic.
		/// </summary>
		public Symetries Symetry { get; set; }

		/// <summary>
		/// gets list of C-planes.
		/// </summary>
		public IList<CPlane> LuminousIntensities { get; private set; }

		/// <summary>
		/// gets the greatest luminous intensity over all C-planes [cd/klm].
		/// </summary>
		public double MaxLuminousity
		{
			// DefaultIfEmpty gives 0 when there are no planes or no items, where Max alone would
			// throw. The value is computed anew on every read.
			get { return LuminousIntensities.SelectMany(plane => plane.LuminousIntensities).Select(item => item.Intensity).DefaultIfEmpty(0).Max(); }
		}

		/// <summary>
		/// C-plane: luminous intensities in one half-plane around the luminaire's axis.
		/// </summary>
		public class CPlane
		{
			/// <summary>
			/// Initializes new instance of CPlane.
			/// </summary>
			public CPlane()
			{
				// As with the planes, this list is made once here and is never null.
				LuminousIntensities = new List<Item>();
			}

			/// <summary>
			/// gets or sets C angle in radians.
			/// </summary>
			public double Angle { get; set; }

			/// <summary>
			/// gets list of luminous intensities by gamma angle.
			/// </summary>
			public IList<Item> LuminousIntensities { get; private set; }

			/// <summary>
			/// Luminous intensity at one gamma angle.
			/// </summary>
			public class Item
			{
				/// <summary>
				/// gets or sets gamma angle in radians, 0 straight down.
				/// </summary>
				public double Angle { get; set; }

				/// <summary>
				/// gets or sets luminous intensity [cd/klm].
				/// </summary>
				public double Intensity { get; set; }
			}
		}
	}
}
