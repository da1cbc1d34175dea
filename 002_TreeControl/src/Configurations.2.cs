using System.Drawing;

namespace TreeControl
{
	/// <summary>
	/// Gets default configuration stuff.
	/// </summary>
	public partial class Configurations
	{
		#region Fonts and Colors

		/// <summary>
		/// MenuItem Back Color. Normal state.
		/// </summary>
		public static Color MenuItemBackColor
		{
			get
			{
				return SystemColors.Window;
			}
		}
		/// <summary>
		/// MenuItem Back Color. Selected state.
		/// </summary>
		public static Color MenuItemBackColorSelected
		{
			get
			{
				return SystemColors.Highlight;
			}
		}
		/// <summary>
		/// MenuItem Back Color. Disabled state.
		/// </summary>
		public static Color MenuItemBackColorDisabled
		{
			get
			{
				return SystemColors.Window;
			}
		}
		/// <summary>
		/// MenuItem Text Color. Normal state.
		/// </summary>
		public static Color MenuItemTextColor
		{
			get
			{
				return SystemColors.ControlText;
			}
		}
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
		/// <summary>
		/// MenuItem Text Color. Disabled state.
		/// </summary>
		public static Color MenuItemTextColorDisabled
		{
			get
			{
				return SystemColors.ControlDark;
			}
		}

		#endregion

		#region Label metrics

		/// <summary>
		/// The height of an item (menu group or measurement item).
		/// </summary>
		public static int ItemHeight
		{
			get
			{
				// Every row is 25 pixels tall. Icons and the label are centred vertically in this
				// height, so a 16 pixel icon would start (25 - 16) / 2 = 4 pixels below the row
				// top.
				return 25;
			}
		}

		/// <summary>
		/// Left start position for state icon.
		/// </summary>
		public static int StateIconStartX
		{
			get
			{
				// The state icon starts here plus the item's indent. With the default child indent
				// of 10 it starts at x = 15.
				return 5;
			}
		}

		/// <summary>
		/// Gap between icons for Auto, Series, AutoSeries Icons. The value should be equal for all icons
		/// as we do not expect different set of icons for each item at the run
		/// time. The size of the gap is used to calculate the left starting position
		/// of label.
		/// </summary>
		public static int GapBetweenIcons
		{
			get
			{
				// Added before the auto icon, before the label and before the series icon. It is
				// also part of the space held back on the right of the label.
				return 3;
			}
		}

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

		/// <summary>
		/// Gap for vertical scroll bar.
		/// </summary>
		public static int GapForVerticalScroll
		{
			get
			{
				// Held back on the right of the label so the text does not run under a vertical
				// scroll bar.
				return 2;
			}
		}

		public static int AutoIconInflate
		{
			get
			{
				// The auto icon is drawn 1 pixel larger on each side than its layout rectangle.
				// Hit testing uses the layout rectangle, not the inflated one.
				return 1;
			}
		}

		public static int IndentForChildMeasurement
		{
			get
			{
				// The constructor applies this indent to every item, groups included.
				return 10;
			}
		}

		#endregion
	}
}
