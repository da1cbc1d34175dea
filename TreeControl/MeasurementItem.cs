/*
 * Represents one row of a tree control and handles its layout, drawing and hit testing. Setters
 * for the label, state, behavior, enabled, expanded and selected flags pick shared static icons
 * and rebuild brushes. CalculateRectangles then lays out, left to right, the state icon, the
 * expand icon for groups, the auto icon, the label and the series icon, and caches the result
 * behind myValuesAreCalculated. Draw paints nothing until that layout exists, and GetHitArea tests
 * points against the same cached rectangles. A private 10x10 bitmap supplies the Graphics used to
 * measure text, and Dispose releases the brushes, the string format and that bitmap.
 */
using System;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;

namespace TreeControl
{
	/// <summary>
	/// Under .NET Framework code access security, this demands that callers of the class's members
	/// hold the FullTrust permission set.
	/// </summary>
	[PermissionSetAttribute(SecurityAction.Demand, Name = "FullTrust")]
	public class MeasurementItem: IDisposable
	{
		#region Fields

		// Images
		private static readonly System.Drawing.Image ourCheckedIcon = Configurations.CheckedIcon;
		/// <summary>
		/// The static icons are shared by every instance, so Dispose leaves them alone. This one is
		/// null, so an Unchecked item draws no state icon, although its state rectangle still
		/// reserves the space.
		/// </summary>
		private static readonly System.Drawing.Image ourUncheckedIcon = null;
		private static readonly System.Drawing.Image ourActiveIcon = Configurations.ActiveIcon;
		private static readonly System.Drawing.Image ourFailedIcon = Configurations.FailedIcon;
		private static readonly System.Drawing.Image ourAutoEnabledIcon = Configurations.AutoIcon;
		private static readonly System.Drawing.Image ourAutoDisabledIcon = Configurations.DisabledAutoIcon;
		private static readonly System.Drawing.Image ourSeriesIcon = Configurations.SeriesIcon;
		private static readonly System.Drawing.Image ourCollapsedIcon = Configurations.CollapsedIcon;
		private static readonly System.Drawing.Image ourExpandedIcon = Configurations.ExpandedIcon;

		// Images
		private System.Drawing.Image myStateIcon = null;
		/// <summary>
		/// Set by IsExpanded and refreshed on every layout rebuild; DrawExpandIcon reads its size
		/// and draws it.
		/// </summary>
		private System.Drawing.Image myExpandCollapseIcon = null;
		private System.Drawing.Image myAutoMeasurementIcon = null;
		private System.Drawing.Image mySeriesIcon = null;

		// Brushes
		private System.Drawing.Color myBackColor;
		/// <summary>
		/// SetBrushColor replaces both brushes whenever the enabled, selected or back color
		/// changes.
		/// </summary>
		private System.Drawing.Brush myTextBrush;
		private System.Drawing.Brush myBackColorBrush;

		// Various rectangle coordinates
		private System.Drawing.Rectangle myItemBounds;
		private System.Drawing.Rectangle myStateRectangle;
		private System.Drawing.Rectangle myExpandCollapseRectangle;
		private System.Drawing.Rectangle myAutoIconRectangle;
		/// <summary>
		/// The inflated copies are what get drawn, while the plain rectangles are what GetHitArea
		/// tests and what the next slot in the layout chains from.
		/// </summary>
		private System.Drawing.Rectangle myAutoIconInflatedRectangle;
		private System.Drawing.Rectangle myTextRectangle;
		private System.Drawing.Rectangle mySeriesIconRectangle;
		private System.Drawing.Rectangle mySeriesIconInflatedRectangle;
		
		// Various states
		private bool myIsDisposed = false;
		private bool myIsExpanded;
		private bool myIsEnabled;
		private bool myIsSelected;

		// If string tokens are calculated or not
		private bool myValuesAreCalculated = false;

		// If tooltip is needed.
		private bool myNeedToolTip = false;

		// Properties
		private string myLabel;
		private int myIndent = 0;
		/// <summary>
		/// Rebuilt on every layout pass: near-aligned, vertically centered, single line, and
		/// trimmed with an ellipsis when the label is clipped.
		/// </summary>
		private StringFormat myDrawFormat;
		private State myItemState;
		private Behavior myBehavior;
		private int myLocationY;
		private int myWidth;
		private int myHeight;
		private string myId;
		private string myIdFromXmlMetadata;
		private MeasurementType myMeasurementType;
		private bool myIsAutoIconEnabled;
		#endregion
		#region Constructors

		/// <summary>
		/// Constructor with parameters
		/// </summary>
		public MeasurementItem(string id, string displayName, MeasurementType type, Behavior behavior, int width, int locationY)
		{
			// Initialize measurement item
			this.Id = id;
			this.IdFromXmlMatadata = id;
			this.Label = displayName;
			this.MeasurementType = type;
			// Behavior is set while IsEnabled is still false, so Auto behaviors first get the
			// disabled auto icon; setting IsEnabled below replaces it.
			this.Behavior = behavior;
			this.Width = width;
			this.LocationY = locationY;

			// Set as enabled
			this.IsEnabled = true;

			// Set default values
			this.Height = Configurations.ItemHeight;
			// Any value other than the current 0 marks the layout stale, so the next
			// CalculateRectangles call rebuilds it.
			this.Indent = Configurations.IndentForChildMeasurement;
		}
		/// <summary>
		/// Only the Label setter uses it here, to invalidate the old and new label areas; while it
		/// is null, label changes repaint nothing.
		/// </summary>
		private System.Windows.Forms.Control myParent;
		
		public string ToolTip
		{
			get
			{
				// Both branches return Label, so the tooltip text is the label whether or not it
				// was clipped.
				if (myNeedToolTip)
					return Label;
				else
					return Label;
			}
		}

		#endregion
		#region Settings Properties

		/// <summary>
		/// Parent control
		/// </summary>
		public System.Windows.Forms.Control Parent
		{
			get { return myParent; }
			set { myParent = value; }
		}

		/// <summary>
		/// Background for measurement item
		/// </summary>
		public System.Drawing.Color BackColor
		{
			get
			{
				return myBackColor;
			}
			set
			{
				myBackColor = value;
				// SetBrushColor always ends up using this value for the unselected background, so
				// the new color shows on the next label draw.
				SetBrushColor();
			}
		}
		/// <summary>
		/// LocationY, Width and Height only store values; unlike Label and Indent, they do not mark
		/// the layout stale, so the cached rectangles keep their old positions until one of those
		/// two changes.
		/// </summary>
		public int LocationY
		{
			get { return myLocationY; }
			set { myLocationY = value; }
		}
		public int Width
		{
			get { return myWidth; }
			set { myWidth = value; }
		}
			
		public int Height
		{
			get { return myHeight; }
			set { myHeight = value; }
		}
		public int Indent
		{
			get
			{
				return myIndent;
			}
			set
			{
				// Skipping an unchanged value keeps a valid cached layout; any real change forces
				// the next CalculateRectangles call to rebuild.
				if (myIndent == value)
					return;
				myIndent = value;
				myValuesAreCalculated = false;
			}
		}
		public string Id
		{
			get { return myId; }
			set { myId = value; }
		}
		public string IdFromXmlMatadata
		{
			get { return myIdFromXmlMetadata; }
			set { myIdFromXmlMetadata = value; }
		}
		public string Label
		{
			get
			{
				return myLabel;
			}
			set
			{
				myLabel = value;
				// Captured before the recompute overwrites myTextRectangle, so the old area can
				// still be invalidated afterwards.
				Rectangle oldTextRectangle = myTextRectangle;
				// Calculate label
				myValuesAreCalculated = false;
				// This only recomputes when the layout is stale, which the line above ensures. The
				// repaint covers the old and the new label rectangles.
				CalculateRectangles();
				if (Parent != null)
				{
					Parent.Invalidate(oldTextRectangle);
					Parent.Invalidate(myTextRectangle);
				}
			}
		}

		/// <summary>
		/// The name that UI Automation reads and writes: the label.
		/// </summary>
		public string Name
		{
			get { return Label; }
			set { Label = value; }
		}

		public MeasurementType MeasurementType
		{
			get { return myMeasurementType; }
			set { myMeasurementType = value; }
		}
		public Behavior Behavior
		{
			get
			{
				return myBehavior;
			}
			set
			{
				myBehavior = value;
				// SetBehaviorIcon sets or clears the series icon and, for Auto behaviors, picks
				// the auto icon according to IsEnabled.
				SetBehaviorIcon(myBehavior);
			}
		}
		public bool IsAutoIconEnabled
		{
			get { return myIsAutoIconEnabled; }
			set { myIsAutoIconEnabled = value; }
		}
		public bool IsExpanded
		{
			get
			{
				return myIsExpanded;
			}
			set
			{
				// The icon changes immediately, but nothing is repainted here.
				myIsExpanded = value;
				// Set icon
				myExpandCollapseIcon = myIsExpanded ? Configurations.ExpandedIcon : Configurations.CollapsedIcon;
			}
		}
		public bool IsSelected
		{
			get
			{
				return myIsSelected;
			}
			set
			{
				myIsSelected = value;
				SetBrushColor();
				// The label is drawn into the private 10x10 bitmap, not onto the parent; the new
				// highlight reaches the screen through the next Draw call.
				using (Graphics graphics = Graphics.FromImage(myGraphicsCreatorBitmap))
				{
					DrawLabel(graphics);
				}
			}
		}
		public bool NeedToolTip
		{
			get { return myNeedToolTip; }
			set { myNeedToolTip = value; }
		}
		public bool IsEnabled
		{
			get
			{

				return myIsEnabled;
			}
			set
			{
				// The enabled state chooses the auto icon, whatever the behavior, and the text
				// color through SetBrushColor.
				myIsEnabled = value;
				// Set Auto Icon
				SetAutoMeasurementIcon(myIsEnabled);
				// Set brushes
				SetBrushColor();
			}
		}

		public State ItemState
		{
			get
			{
				return myItemState;
			}
			set
			{
				// Set icon
				myItemState = value;
				// Only the icon changes; nothing is invalidated here.
				SetStateIcon(myItemState);
			}
		}
		#endregion

		#region Rectangle properties
		/// <summary>
		///Bounds of the item.
		/// </summary>
		public Rectangle BoundingRectangle
		{
			// Spans from x 0 across the full Width and Height; like the other bounds, it holds the
			// last computed layout.
			get { return myItemBounds; }
		}

		/// <summary>
		/// Label bounds on parent
		/// </summary>
		public Rectangle LabelBounds
		{
			get { return myTextRectangle; }
		}

		/// <summary>
		/// Bounds for auto measurement icon.
		/// </summary>
		public Rectangle AutoIconBounds
		{
			get { return myAutoIconRectangle; }
		}
		/// <summary>
		/// Bounds for state icon.
		/// </summary>
		public Rectangle StateIconBounds
		{
			get { return myStateRectangle; }
		}

		/// <summary>
		/// Bounds for expand/collapse icon.
		/// </summary>
		public Rectangle ExpandIconBounds
		{
			get { return myExpandCollapseRectangle; }
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Get hit area.
		/// </summary>
		public HitArea GetHitArea(System.Drawing.Point hitPoint)
		{
			// Hit point is on expand/collapse icon
			if (
				(MeasurementType == MeasurementType.MeasurementGroup)
				&&
				(myExpandCollapseRectangle.Contains(hitPoint))
				)
			{
				// Tests run in order, so where rectangles overlap, the expand icon wins over the
				// label and the label wins over the auto icon. Non-group items have a zero-size
				// expand rectangle, which contains no point.
				return HitArea.ExpandIcon;
			}
			// Hit on label
			else if (myTextRectangle.Contains(hitPoint))
			{
				return HitArea.Label;
			}
				// Hit is on auto measurement icon
			else if ((IsAutoIconEnabled && (Behavior != Behavior.Auto || Behavior != Behavior.AutoSeries))
				&& (myAutoIconRectangle.Contains(hitPoint)))
			{
				// The plain auto rectangle is tested, not the inflated one. For Normal and Series
				// items it has zero size and never matches, so such hits fall through to None.
				return HitArea.AutoIcon;
			}

			return HitArea.None;
		}
		/// <summary>
		/// Draw measurement item.
		/// </summary>
		internal void Draw(Graphics graphics)
		{
			// Nothing is drawn until CalculateRectangles has produced a layout, and nothing is
			// drawn after Dispose.
			if (!myValuesAreCalculated)
				return;
			if (myIsDisposed)
				return;

			// Paint order matters: the label's background fill covers any earlier icon that
			// reaches into the label rectangle, and the series icon is painted last so it sits on
			// top.
			DrawStateIcon(graphics);
			if (MeasurementType == MeasurementType.MeasurementGroup)
			{
				DrawExpandIcon(graphics);
			}
			if (Behavior == Behavior.Auto || Behavior == Behavior.AutoSeries)
			{
				DrawAutoIcon(graphics);
			}
			DrawLabel(graphics);
			if (Behavior == Behavior.Series || Behavior == Behavior.AutoSeries)
			{
				DrawSeriesIcon(graphics);
			}
		}

		internal void CalculateRectangles()
		{
			// The Graphics comes from the private 10x10 bitmap and is used only to measure the
			// label, so layout works without a parent or a visible control. The overload returns
			// at once if the layout is still valid.
			using (Graphics graphics = Graphics.FromImage(myGraphicsCreatorBitmap))
			{
				CalculateRectangles(graphics);
			}
		}

		internal void SetParent(System.Windows.Forms.Control parent)
		{
			this.Parent = parent;
		}
		#endregion

		#region Private methods
		//  Create a Bitmap to Create a Graphics Object 
		private Bitmap myGraphicsCreatorBitmap = new Bitmap(10, 10);
		private void DrawLabel(Graphics graphics)
		{
			// Filling first erases the previous text, so a changed or reselected label is not
			// drawn over the old one.
			graphics.FillRectangle(myBackColorBrush, myTextRectangle);
			graphics.DrawString(this.Label, Configurations.Font, myTextBrush, myTextRectangle, myDrawFormat);
		}

		private void DrawStateIcon(Graphics graphics)
		{
			if (myStateIcon != null)
				graphics.DrawImage(myStateIcon, myStateRectangle);
		}

		/// <summary>
		/// Draw auto icon.
		/// </summary>
		private void DrawAutoIcon(Graphics graphics)
		{
			
			if (myAutoMeasurementIcon != null)
			{
				// Drawn into the inflated rectangle, so the image appears larger than the area
				// GetHitArea tests.
				graphics.DrawImage(myAutoMeasurementIcon, myAutoIconInflatedRectangle);
			}
		}

		/// <summary>
		/// Draw series icon.
		/// </summary>
		private void DrawSeriesIcon(Graphics graphics)
		{
			if (mySeriesIcon != null)
			{
				graphics.DrawImage(mySeriesIcon, mySeriesIconInflatedRectangle);
			}
		}

		private void DrawExpandIcon(Graphics graphics)
		{
			// Centers the icon at its natural pixel size. For example, a 9x9 icon in a 16x16 slot
			// lands 3 px right and 3 px down, since (16 - 9) / 2 is 3 in integer math. The
			// vertical offset uses IconDefaultSize rather than the rectangle height.
			int locationY = (Configurations.IconDefaultSize.Height - myExpandCollapseIcon.Height) / 2;
			System.Drawing.GraphicsUnit gu = System.Drawing.GraphicsUnit.Pixel;
			graphics.DrawImage(myExpandCollapseIcon, myExpandCollapseRectangle.Left + (myExpandCollapseRectangle.Width - myExpandCollapseIcon.Width) / 2, myExpandCollapseRectangle.Top + locationY, myExpandCollapseIcon.GetBounds(ref gu), GraphicsUnit.Pixel);
		}


		private void SetAutoMeasurementIcon(bool isEnabled)
		{
			// Chooses by the IsEnabled property; every caller passes that same value.
			myAutoMeasurementIcon = IsEnabled ? ourAutoEnabledIcon : ourAutoDisabledIcon;
		}

		private void SetBehaviorIcon(Behavior behavior)
		{
			// Cleared first, so Normal and Auto end up with no series icon. The auto icon is left
			// as it is, since Draw shows it only for Auto behaviors.
			mySeriesIcon = null;

			switch (behavior)
			{
				case Behavior.Series:
					mySeriesIcon = ourSeriesIcon;
					break;
				case Behavior.AutoSeries:
					mySeriesIcon = ourSeriesIcon;
					SetAutoMeasurementIcon(IsEnabled);
					break;
				case Behavior.Auto:
					SetAutoMeasurementIcon(IsEnabled);
					break;
			}
		}

		private void SetStateIcon(State state)
		{
			// A State value outside the four members leaves the previous icon in place.
			switch (state)
			{
				case State.Unchecked:
					myStateIcon = ourUncheckedIcon;
					break;
				case State.Active:
					myStateIcon = ourActiveIcon;
					break;
				case State.Checked:
					myStateIcon = ourCheckedIcon;
					break;
				case State.Failed:
					myStateIcon = ourFailedIcon;
					break;
			}
		}

		/// <summary>
		/// Set brush colors
		/// </summary>
		private void SetBrushColor()
		{
			// The old brushes are collected here and disposed only after the new ones are
			// assigned, so the fields never point at a disposed brush.
			System.Collections.Generic.IList<IDisposable> itemsToDispose = new System.Collections.Generic.List<IDisposable>(2);

			if (myBackColorBrush != null)
				itemsToDispose.Add(myBackColorBrush);

			if (myTextBrush != null)
				itemsToDispose.Add(myTextBrush);

			Color textColor = IsEnabled ? Configurations.MenuItemTextColor : Configurations.MenuItemTextColorDisabled;
			myTextBrush = new SolidBrush(textColor);

			Color backColor = IsEnabled ? Configurations.MenuItemBackColor : Configurations.MenuItemBackColorDisabled;

			// After this check, backColor always equals BackColor, so the configured enabled or
			// disabled back color matters only when BackColor already holds it.
			if (!backColor.Equals(this.BackColor))
			{
				backColor = this.BackColor;
			}

			// Selection replaces the background with the configured selected color.
			Color backColorUsed = IsSelected ? Configurations.MenuItemBackColorSelected : backColor;

			myBackColorBrush = new SolidBrush(backColorUsed);

			foreach (IDisposable item in itemsToDispose)
				item.Dispose();
			itemsToDispose.Clear();
		}

		/// <summary>
		/// Calculates the bounds of icons and label.
		/// </summary>
		private void CalculateRectangles(Graphics graphics)
		{
			// Returns at once while the cached layout is still valid; only the Label and Indent
			// setters clear the flag.
			if (myValuesAreCalculated)
				return;
			// Get location for icons
			int locationY = this.LocationY + (Configurations.ItemHeight - Configurations.IconDefaultSize.Height) / 2;

			// Get location for state rectangle
			System.Drawing.Point stateRectangleLocation = new System.Drawing.Point(Configurations.StateIconStartX + Indent, locationY);
			// Icons are vertically centered in ItemHeight: for example, an ItemHeight of 20 and an
			// icon height of 16 put them at LocationY + 2.
			System.Drawing.Size stateRectangleSize = Configurations.IconDefaultSize;
			myStateRectangle = new System.Drawing.Rectangle(stateRectangleLocation, stateRectangleSize);

			int gapBetweenIcons = Configurations.GapBetweenIcons;

			// Get location for expand rectangle
			myExpandCollapseRectangle = new Rectangle(myStateRectangle.Right, myStateRectangle.Top, 0, 0);
			// If measurement group then expandable rectangle is needed
			if (MeasurementType == MeasurementType.MeasurementGroup)
			{
				// Only groups get a real expand slot. Other items keep a zero-width rectangle at
				// the state icon's right edge, so the auto icon and the label move left.
				myExpandCollapseRectangle.Size = stateRectangleSize;
			}

			// Get location for auto measurement icon
			myAutoIconRectangle = new Rectangle(myExpandCollapseRectangle.Right, myExpandCollapseRectangle.Top, 0, 0);
			// The gap is added only when an auto icon exists, so for other behaviors the label
			// starts one gap after the previous icon.
			if (Behavior == Behavior.Auto || Behavior == Behavior.AutoSeries)
			{
				// Set location
				myAutoIconRectangle.Location = new System.Drawing.Point(myAutoIconRectangle.Left + gapBetweenIcons, myAutoIconRectangle.Top);
				// Set size
				myAutoIconRectangle.Size = stateRectangleSize;
			}
			myAutoIconInflatedRectangle = myAutoIconRectangle;
			int inflateValue = Configurations.AutoIconInflate;
			// Inflate grows every side: a 16x16 rectangle inflated by 2 becomes 20x20 and starts 2
			// px up and left. A zero-size rectangle is inflated too, but Draw skips it for
			// non-Auto behaviors.
			myAutoIconInflatedRectangle.Inflate(inflateValue, inflateValue);

			// Width of end for label. It is applicable for series behavior.
			int seriesIconWidth = 0;
			if (Behavior == Behavior.Series || Behavior == Behavior.AutoSeries)
			{
				// Set width for series icon
				seriesIconWidth = stateRectangleSize.Width;
			}

			// Calculate text rectangle location for measurement item label
			System.Drawing.Size measureLabelSize = Size.Ceiling(graphics.MeasureString(this.Label, Configurations.Font));
			// Set maximum width for measurement label width
			int labelWidth = Width - myAutoIconRectangle.Right - (Configurations.GapForVerticalScroll + seriesIconWidth + gapBetweenIcons);

			// The label gets what remains of Width after the icons, the scroll gap, a series slot
			// and a trailing gap. For example, Width 200, an auto icon ending at 60, a scroll gap
			// of 15, a series slot of 16 and a gap of 4 leave 105. A 130 px label then needs a
			// tooltip and is clipped to 105, and the StringFormat adds the ellipsis.
			myNeedToolTip = measureLabelSize.Width > labelWidth;
			if (myNeedToolTip)
			{
				measureLabelSize.Width = labelWidth;
			}
			// Centers the measured text height within ItemHeight, measured from LocationY.
			int textRectangleLocationY = (Configurations.ItemHeight - measureLabelSize.Height) / 2;
			// Set location and size of text rectangle for measurement group name
			myTextRectangle = new Rectangle(myAutoIconRectangle.Right + gapBetweenIcons, this.LocationY + textRectangleLocationY, measureLabelSize.Width, measureLabelSize.Height);

			// Set location and size for series icon
			mySeriesIconRectangle = new System.Drawing.Rectangle(myTextRectangle.Right, myExpandCollapseRectangle.Top, 0, 0);
			// The series slot starts one gap after the label's right edge, so a clipped label
			// pulls it left.
			if (Behavior == Behavior.Series || Behavior == Behavior.AutoSeries)
			{
				// Set location
				mySeriesIconRectangle.Location = new System.Drawing.Point(mySeriesIconRectangle.Left + gapBetweenIcons, mySeriesIconRectangle.Top);
				// Set size
				mySeriesIconRectangle.Size = stateRectangleSize;
			}
			mySeriesIconInflatedRectangle = mySeriesIconRectangle;
			inflateValue = Configurations.SeriesIconInflate;
			mySeriesIconInflatedRectangle.Inflate(inflateValue, inflateValue);
			// Shifted up by 1 px after inflating.
			mySeriesIconInflatedRectangle.Location = new System.Drawing.Point(mySeriesIconInflatedRectangle.Left, mySeriesIconInflatedRectangle.Top - 1);
			// Get complete bounds
			myItemBounds = new Rectangle(0, this.LocationY, this.Width, this.Height);

			// Draw format for label
			if (myDrawFormat != null)
				myDrawFormat.Dispose();
			// The previous format is disposed just above, and a new one is built on every rebuild.
			myDrawFormat = new StringFormat();
			myDrawFormat.Alignment = StringAlignment.Near;
			myDrawFormat.LineAlignment = StringAlignment.Center;
			myDrawFormat.Trimming = StringTrimming.EllipsisCharacter;
			myDrawFormat.FormatFlags = StringFormatFlags.NoWrap;

			// Every rebuild shows a group's icon for its current state.
			myExpandCollapseIcon = myIsExpanded ? ourExpandedIcon : ourCollapsedIcon;
			// Set last, so Draw only ever runs on a fully built layout.
			myValuesAreCalculated = true;
		}
		#endregion




		#region IDisposable members
		public void Dispose()
		{
			// The flag is set first so Draw stops at once. Each field is nulled after disposal, so
			// a second Dispose does nothing. The shared static icons and the Items children are
			// not disposed here.
			myIsDisposed = true;
			if (myGraphicsCreatorBitmap != null)
			{
				myGraphicsCreatorBitmap.Dispose();
				myGraphicsCreatorBitmap = null;
			}
			if (myTextBrush != null)
			{
				myTextBrush.Dispose();
				myTextBrush = null;
			}
			if (myBackColorBrush != null)
			{
				myBackColorBrush.Dispose();
				myBackColorBrush = null;
			}
			if (myDrawFormat != null)
			{
				myDrawFormat.Dispose();
				myDrawFormat = null;
			}
		}
		#endregion

		#region Nested measurement items

		/// <summary>
		/// Child rows. The field stays null until assigned, and the setter stores the array
		/// reference as given.
		/// </summary>
		MeasurementItem[] mySubMeasurementItems;

		public MeasurementItem[] Items
		{
			get { return mySubMeasurementItems; }
			set { mySubMeasurementItems = value; }
		}
		#endregion
	}

}
