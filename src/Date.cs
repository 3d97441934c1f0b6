using System.Globalization;

namespace ELLEDEX.Monitor.Cloud
{
	/// <summary>
	/// Represents the value of a date input: a year, a month and a day.
	/// </summary>
	public sealed class Date
	{
		int m_year;
		int m_month;
		int m_day;

		/// <summary>
		/// Initializes an instance of the Date class.
		/// </summary>
		/// <param name="year">The year.</param>
		/// <param name="month">The month, from 1 to 12.</param>
		/// <param name="day">The day of the month, from 1.</param>
		public Date(int year, int month, int day)
		{
			this.m_year = year;
			this.m_month = month;
			this.m_day = day;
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
		/// Reads a date in the form that ToString writes, day/month/year such as "31/12/2026",
		/// whatever the machine's culture.
		/// </summary>
		/// <param name="value">The text to read.</param>
		/// <returns>The date.</returns>
		/// <exception cref="System.FormatException">The text is not a valid date in that form.</exception>
		public static Date Parse(string value)
		{
			System.DateTime d = System.DateTime.ParseExact(value, "dd/MM/yyyy", CultureInfo.InvariantCulture);
			return new Date(d.Year, d.Month, d.Day);
		}

		/// <summary>
		/// Returns the date as day/month/year, such as "31/12/2026".
		/// </summary>
		/// <returns>The date as text.</returns>
		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "{0:00}/{1:00}/{2:0000}", this.m_day, this.m_month, this.m_year);
		}
	}
}
