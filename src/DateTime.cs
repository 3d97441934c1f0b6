using System.Globalization;

namespace ELLEDEX.Monitor.Cloud
{
	/// <summary>
	/// Represents the value of a date and time input: a year, a month, a day, an hour and a
	/// minute.
	/// </summary>
	public sealed class DateTime
	{
		int m_year;
		int m_month;
		int m_day;
		int m_hour;
		int m_minute;

		/// <summary>
		/// Initializes an instance of the DateTime class.
		/// </summary>
		/// <param name="year">The year.</param>
		/// <param name="month">The month, from 1 to 12.</param>
		/// <param name="day">The day of the month, from 1.</param>
		/// <param name="hour">The hour, from 0 to 23.</param>
		/// <param name="minute">The minute, from 0 to 59.</param>
		public DateTime(int year, int month, int day, int hour, int minute)
		{
			this.m_year = year;
			this.m_month = month;
			this.m_day = day;
			this.m_hour = hour;
			this.m_minute = minute;
		}

		/// <summary>
		/// Gets the year.
		/// </summary>
		public int Year
		{
			get{return this.m_year;}
		}

		/// <summary>
		/// Gets the month, from 1 to 12.
		/// </summary>
		public int Month
		{
			get{return this.m_month;}
		}

		/// <summary>
		/// Gets the day of the month.
		/// </summary>
		public int Day
		{
			get{return this.m_day;}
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
		/// Reads a date and time in the form that ToString writes, day/month/year hour:minute such
		/// as "31/12/2026 09:05", whatever the machine's culture.
		/// </summary>
		/// <param name="value">The text to read.</param>
		/// <returns>The date and time.</returns>
		/// <exception cref="System.FormatException">The text is not a valid date and time in that form.</exception>
		public static DateTime Parse(string value)
		{
			System.DateTime d = System.DateTime.ParseExact(value, "dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture);
			return new DateTime(d.Year, d.Month, d.Day, d.Hour, d.Minute);
		}

		/// <summary>
		/// Returns the date and time as day/month/year hour:minute, such as "31/12/2026 09:05".
		/// </summary>
		/// <returns>The date and time as text.</returns>
		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "{0:00}/{1:00}/{2:0000} {3:00}:{4:00}", this.m_day, this.m_month, this.m_year, this.m_hour, this.m_minute);
		}
	}
}
