/*
 * Builds a luminous characteristic from four C-planes whose intensities come from formulas, and
 * shows it in a LuminousCharacteristicViewer in a WPF window. Main fills the characteristic
 * through CreatePlane before giving it to the viewer and starting the application.
 */
using System;
using System.Windows;
using LorsaRa.Math;
using LorsaRa.Products.Electrical;
using LorsaRa.Products.Electrical.WPF;

namespace ViewerExample
{
	/// <summary>
	/// Shows a LuminousCharacteristicViewer with a characteristic filled in code.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// WPF needs its UI thread in a single-threaded apartment.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			LuminousCharacteristic characteristic = new LuminousCharacteristic() { Symetry = LuminousCharacteristic.Symetries.NoSymetry };
			characteristic.LuminousIntensities.Add(CreatePlane(0, gamma => Math.Max(0, 300 * Math.Cos(gamma))));
			characteristic.LuminousIntensities.Add(CreatePlane(AngleHelper.PIHalf, gamma => 250 * Math.Pow(Math.Max(0, Math.Cos(gamma)), 2)));
			characteristic.LuminousIntensities.Add(CreatePlane(AngleHelper.PI, gamma => 150 + 50 * Math.Cos(gamma)));
			// Sin(2 * gamma) is negative above PI/2, so this plane is zero there; at gamma 45° it
			// gives 250.
			characteristic.LuminousIntensities.Add(CreatePlane(-AngleHelper.PIHalf, gamma => Math.Max(0, 250 * Math.Sin(2 * gamma))));

			Window window = new Window() { Title = "LuminousCharacteristicViewer", Width = 500, Height = 560 };
			window.Content = new LuminousCharacteristicViewer() { Characteristic = characteristic };
			new Application().Run(window);
		}

		/// <summary>
		/// Creates C-plane with intensities for gamma 0 to PI, every 15 °.
		/// </summary>
		private static LuminousCharacteristic.CPlane CreatePlane(double angle, Func<double, double> intensity)
		{
			LuminousCharacteristic.CPlane plane = new LuminousCharacteristic.CPlane() { Angle = angle };
			for (int i = 0; i <= 12; i++)
			{
				// i from 0 to 12 gives 13 samples in 15° steps, with i = 12 giving exactly PI.
				double gamma = i * AngleHelper.PI / 12;
				plane.LuminousIntensities.Add(new LuminousCharacteristic.CPlane.Item() { Angle = gamma, Intensity = intensity(gamma) });
			}
			return plane;
		}
	}
}
