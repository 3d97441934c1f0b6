/*
 * Tests the rules of the item collections and the text form of the date and time values. The group
 * items and the pick-list items must refuse a null item, an id that is not set and an id already
 * held, and they must find an item by its id. Date, Time and DateTime must parse back what they
 * write and reject any other text.
 */
using System;
using ELLEDEX.Monitor.Cloud;
using Xunit;

namespace ELLEDEX.Monitor.Cloud.Tests
{
	public class ItemsTests
	{
		[Fact]
		public void Items_refuse_null_unassigned_and_duplicate_ids_and_find_by_id()
		{
			Items items = new Group("Group").Items;
			PageItem page = new PageItem(3, "Page");
			// A page item and a command item may both use id 3: ids are checked within each kind,
			// and input items have no id to check.
			CommandItem command = new CommandItem(3, "Command");
			items.Add(page);
			items.Add(command);
			items.Add(new NumberInputItem("number", "Number"));

			// Assert.Throws needs the exact Exception type, so a refusal that threw a subtype
			// would fail this test.
			Assert.Throws<Exception>(() => items.Add(null));
			Assert.Throws<Exception>(() => items.Add(new PageItem(0, "Page")));
			Assert.Throws<Exception>(() => items.Add(new CommandItem(0, "Command")));
			Assert.Throws<Exception>(() => items.Add(new PageItem(3, "Page")));
			Assert.Throws<Exception>(() => items.Add(new CommandItem(3, "Command")));
			// The count stays 3, so a refused Add leaves the collection unchanged.
			Assert.Equal(3, items.Count);
			Assert.Same(page, items.FindPageItemWithId(3));
			Assert.Same(command, items.FindCommandItemWithId(3));
			Assert.Null(items.FindPageItemWithId(4));
		}

		[Fact]
		public void PickListItems_refuse_null_unassigned_and_duplicate_ids_and_find_by_id()
		{
			PickListItems items = new PickListItems();
			PickListItem high = new PickListItem(3, "High");
			items.Add(new PickListItem(1, "Low"));
			items.Add(high);

			Assert.Throws<Exception>(() => items.Add(null));
			Assert.Throws<Exception>(() => items.Add(new PickListItem(0, "None")));
			// Both 0 and -1 are refused, so pick-list ids must be positive.
			Assert.Throws<Exception>(() => items.Add(new PickListItem(-1, "None")));
			Assert.Throws<Exception>(() => items.Add(new PickListItem(3, "Other")));
			Assert.Equal(2, items.Count);
			Assert.Same(high, items.FindListItemWithId(3));
			Assert.Null(items.FindListItemWithId(2));
		}

		[Fact]
		public void Date_time_values_read_back_what_they_write_and_refuse_other_text()
		{
			Date date = Date.Parse(new Date(2026, 2, 28).ToString());
			Assert.Equal(new[] {2026, 2, 28}, new[] {date.Year, date.Month, date.Day});
			Time time = Time.Parse(new Time(7, 5).ToString());
			Assert.Equal(new[] {7, 5}, new[] {time.Hour, time.Minute});
			// DateTime here names ELLEDEX.Monitor.Cloud.DateTime, which is found in the enclosing
			// namespace before the System type brought in by using.
			DateTime dateTime = DateTime.Parse(new DateTime(2027, 12, 31, 23, 59).ToString());
			Assert.Equal(new[] {2027, 12, 31, 23, 59}, new[] {dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute});

			// Rejected inputs: a year-first order, a day that the month lacks, hour 24, and a date
			// and time value with its time missing.
			Assert.ThrowsAny<FormatException>(() => Date.Parse("2026-02-28"));
			Assert.ThrowsAny<FormatException>(() => Date.Parse("30/02/2026"));
			Assert.ThrowsAny<FormatException>(() => Time.Parse("24:00"));
			Assert.ThrowsAny<FormatException>(() => DateTime.Parse("28/02/2026"));
		}
	}
}
