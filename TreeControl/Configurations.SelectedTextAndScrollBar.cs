using System.Drawing;

namespace TreeControl
{
	/// <summary>
	/// Gets default configuration stuff.
	/// </summary>
	public static partial class Configurations
	{
		#region Fonts and Colors

		/// <summary>
		/// MenuItem Text Color. Selected state.
		/// </summary>
		public static Color MenuItemTextColorSelected
		{
			get
			{
				return SystemColors.Window;
			}
		}

		#endregion

		#region Label metrics

		/// <summary>
		/// Scroll bar size
		/// </summary>
		public static int ScrollBarSize
		{
			get
			{
				return 15;
			}
		}

		#endregion
	}
}
