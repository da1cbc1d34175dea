namespace TreeControl
{
    using System.Drawing;

    /// <summary>
    /// Exposes a variaty of settings for this library.
    /// </summary>
    public static partial class Configurations
    {
        ///<summary>Gets the height in DPs of a <see cref="MeasurementItem"/>.</summary>
        public static int ItemHeight
        {
            // Every item row is this tall, so an item's Y offset is its index times this value:
            // the third item (index 2) starts at Y = 60.
            get { return 30; }
        }

        ///<summary>Gets the width in DPs of a <see cref="MeasurementItem"/>.</summary>        
        public static int ItemWidth
        {
            get { return 260; }
        }

        ///<summary>Gets the X-location in DPs where the State icon begins.</summary>
        public static int StateIconStartX
        {
            get { return 1; }
        }

        ///<summary>Gets the default size of all types of icons.</summary>
        public static Size IconDefaultSize
        {
            get
            {
                // A new Size is returned on each read, so changing the returned value never
                // changes the setting itself.
                return new Size(17, 17);
            }
        }

        ///<summary>Confugures how smaller should be the rectangle that draws the AutoIcon.</summary>
        public static int AutoIconInflate
        {
            // A negative value shrinks the rectangle on each side: a 17x17 icon rectangle inflated
            // by -2 becomes 13x13.
            get { return -2; }
        }

        ///<summary>Confugures how smaller should be the rectangle that draws the SeriesIcon.</summary>
        public static int SeriesIconInflate
        {
            get { return -2; }
        }


        ///<summary>Gets the amount of pixels in X to indent each inner <see cref="MeasurementItem"/>.</summary>
        public static int IndentForChildMeasurement
        {
            // Child rows are shifted right by this many pixels, which is two default icon widths
            // (17 + 17) plus the gap between icons (2).
            get { return 36; }
        }

        ///<summary>Gets the amount of pixels in X to expand to give room for vertical scroll bar.</summary>
        public static int GapForVerticalScroll
        {
            get { return 16; }
        }

        ///<summary>Gets the amount of pixels to horizontal space between Icon images.</summary>
        public static int GapBetweenIcons
        {
            get { return 2; }
        }

        ///<summary>Gets the background color for Root items.</summary>
        public static Color MenuItemBackColor
        {
            get { return Color.FromArgb(0x57, 0x54, 0xA1); }
        }

        ///<summary>Gets the background color for iteratee itemd on fade animation.</summary>
        public static Color MenuItemBackColorDim
        {
            // This is the same color as the disabled background, so a dimmed item and a disabled
            // item look the same.
            get { return Color.FromArgb(0x4B, 0x47, 0x87); }
        }

        ///<summary>Gets the background color for disabled items.</summary>
        public static Color MenuItemBackColorDisabled
        {
            get { return Color.FromArgb(0x4B, 0x47, 0x87); }
        }

        ///<summary>Gets the background color for selected items.</summary>
        public static Color MenuItemBackColorSelected
        {
            get { return Color.FromArgb(0x11, 0x11, 0xFE); }
        }

        ///<summary>Gets the text color for Root items.</summary>
        public static Color MenuItemTextColor
        {
            get { return Color.FromArgb(0xAC, 0xAC, 0xF2); }
        }

        ///<summary>Gets the text color for disabled items.</summary>
        public static Color MenuItemTextColorDisabled
        {
            get { return Color.Gray; }
        }

        ///<summary>Gets the image for the checked State artifact.</summary>
        public static Image CheckedIcon
        {
            get { return Images.checkmark; }
        }

        ///<summary>Gets the image for the Automatic artifact.</summary>
        public static Image AutoIcon
        {
            get { return Images.AM_Marker_Enabled; }
        }

        ///<summary>Gets the image for the Automatic artifact when the Measurement item is disabled.</summary>
        public static Image DisabledAutoIcon
        {
            get { return Images.AM_Marker_Disabled; }
        }

        ///<summary>Gets the image of the Series Icon artifact.</summary>
        public static Image SeriesIcon
        {
            get { return Images.arrow_circle; }
        }

        ///<summary>Gets the image for the Active State artifact.</summary>        
        public static Image ActiveIcon
        {
            get { return Images.Active; }
        }

        ///<summary>Gets the image for the Failed State artifact.</summary>
        public static Image FailedIcon
        {
            get { return Images.Failed; }
        }

        ///<summary>Gets the image for the Expanded State artifact.</summary>
        public static Image ExpandedIcon
        {
            get { return Images.expand; }
        }

        ///<summary>Gets the image for the Collapsed State artifact.</summary>
        public static Image CollapsedIcon
        {
            get { return Images.collapse; }
        }

        /// <summary>Gets the font for drawing the Labels.</summary>
        public static Font Font
        {
            get
            {
                // A new Font is created on every read, and the caller never disposes it; each
                // paint that reads this property allocates one.
                return new Font("Arial", 12, FontStyle.Bold);
            }
        }

        /// <summary>Gets the pen for drawing the vertical line behind measurement items.</summary>
        public static Pen VerticalLinePen
        {
            get
            {
                // A new Pen is created on every read, and the paint code that draws the vertical
                // line never disposes it.
                return new Pen(Color.FromArgb(0x64, 0x61, 0xAD));
            }
        }
    }
}
