using System;

namespace TreeControl
{
	/// <summary>
	/// Carries how far a height changed. 0 means it did not change.
	/// </summary>
	public class HeightChangedEventArgs : EventArgs
	{
		//Default value of delta which means no change in height
		private const int DEFAULT_DELTA = 0;
		private int myDelta;

		/// <summary>
		/// how much change in height is recorded
		/// </summary>
		public int Delta
		{
			get
			{
				return myDelta;
			}
		}

		/// <summary>
		/// HeightChangedEventArgs default constructor
		/// </summary>

		public HeightChangedEventArgs()
			: this(DEFAULT_DELTA)
		{
		}

		/// <summary>
		/// The delta may be negative.
		/// </summary>
		public HeightChangedEventArgs(int delta)
		{
			myDelta = delta;
		}
	}
}
