using System.Globalization;

namespace ELLEDEX.Monitor.Cloud
{
	/// <summary>
	/// Represents the value of a time input: an hour and a minute.
	/// </summary>
	public sealed class Time
	{
		int m_hour;
		int m_minute;

		/// <summary>
		/// Initializes an instance of the Time class.
		/// </summary>
		/// <param name="hour">The hour, from 0 to 23.</param>
		/// <param name="minute">The minute, from 0 to 59.</param>
		public Time(int hour, int minute)
		{
			this.m_hour = hour;
			this.m_minute = minute;
		}

		/// <summary>
		/// Gets the hour, from 0 to 23.
		/// </summary>
		public int Hour
		{
			get{return this.m_hour;}
		}

		/// <summary>
		/// Gets the minute, from 0 to 59.
		/// </summary>
		public int Minute
		{
			get{return this.m_minute;}
		}

		/// <summary>
		/// Reads a time in the form that ToString writes, hour:minute on a 24-hour clock such as
		/// "09:05", whatever the machine's culture.
		/// </summary>
		/// <param name="value">The text to read.</param>
		/// <returns>The time.</returns>
		/// <exception cref="System.FormatException">The text is not a valid time in that form.</exception>
		public static Time Parse(string value)
		{
			System.DateTime t = System.DateTime.ParseExact(value, "HH:mm", CultureInfo.InvariantCulture);
			return new Time(t.Hour, t.Minute);
		}

		/// <summary>
		/// Returns the time as hour:minute on a 24-hour clock, such as "09:05".
		/// </summary>
		/// <returns>The time as text.</returns>
		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "{0:00}:{1:00}", this.m_hour, this.m_minute);
		}
	}
}
