namespace TreeControl
{
	public enum InteractionState
	{
		Enabled,
		Disabled
	}

	public enum MeasurementType
	{
		/// <summary>
		/// Measurement group. Contains measurement items.
		/// </summary>
		MeasurementGroup,
		/// <summary>
		/// A measurement.
		/// </summary>
		ChildMeasurement
	}
	/// <summary>
	/// Selects the state icon. Unchecked has no image.
	/// </summary>
	public enum State
	{
		Unchecked,
		Active,
		Checked,
		Failed
	}

	/// <summary>
	/// Auto adds the auto icon before the label, Series adds the series icon after it, and
	/// AutoSeries adds both. Normal adds neither.
	/// </summary>
	public enum Behavior
	{ 
		Normal,
		Auto,
		Series,
		AutoSeries
	}

	public enum StepState
	{
		/// <summary>
		/// Not active.
		/// </summary>
		NonActive,
		Active,
		Completed,
		Failed,
		Enabled,
		Disabled,
		Expanded,
		Collapsed
	}

	/// <summary>
	/// GetHitArea tests the expand icon first, then the label, then the auto icon.
	/// </summary>
	public enum HitArea {
		/// <summary>
		/// Hit was not on any area of the item.
		/// </summary>
		None,
		/// <summary>
		/// Hit was on measurement group icon.
		/// </summary>
		ExpandIcon,
		/// <summary>
		/// Hit was on auto measurement icon.
		/// </summary>
		AutoIcon,
		Label
	}
}
