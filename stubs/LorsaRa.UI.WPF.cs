// Stand-in for the maker's library LorsaRa.UI.WPF, which can't be had here:
// only the member that LuminousCharacteristicViewer calls.
using System.Windows;
using System.Windows.Media;

namespace LorsaRa.UI.WPF
{
	/// <summary>
	/// Visual tree helpers.
	/// </summary>
	public static class Helper
	{
		/// <summary>
		/// Finds the first element of type T in the visual tree below parent, depth first.
		/// </summary>
		/// <returns>The element found, or null.</returns>
		public static T FindChild<T>(DependencyObject parent) where T : DependencyObject
		{
			for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
			{
				DependencyObject child = VisualTreeHelper.GetChild(parent, i);
				T result = child as T ?? FindChild<T>(child);
				if (result != null)
					return result;
			}
			return null;
		}
	}
}
