using System;
using System.Collections.Generic;
using System.Linq;
using Braletor.SQLite.LorreVia;
using Xunit;

namespace LorreVia.Tests
{
    public class FavouriteTests
    {
        private static void Calls(string to, int count, int daysAgo)
        {
            for (int i = 0; i < count; i++)
                Call.add(0, TestDatabase.LineUser, to, DateTime.Now.AddDays(-daysAgo).AddMinutes(-i), 30, 0, "");
        }

        [Fact]
        public void FavouritesAreTheNumbersCalledMostInTheWindow()
        {
            TestDatabase.Fresh();
            TestDatabase.AddLine();
            Contact.add("Ana\r\nLopez", "", new List<Phone> { new Phone("4492517123", 0) });
            Contact.add("Luis", "", new List<Phone> { new Phone("4492517124", 0) });
            Phone.add("4492517125");

            Calls("4492517125", 3, 1);
            Calls("4492517123", 4, 2);
            Calls("4492517124", 2, 1);
            // These three calls are 70 days old, outside the 60-day window. That leaves 4492517124
            // with two calls, not more than 2, so it is no favourite.
            Calls("4492517124", 3, 70);

            // As FavoriteList asks: 60 days, more than 2 calls, 50 entries.
            List<SmartData> favourites = SmartList.getSmartList(60, 2, 50).favourites;
            // Ordered by call count: four to 4492517123 before three to 4492517125.
            Assert.Equal(new[] { "4492517123", "4492517125" }, favourites.Select(f => f.phone.phone));
            Assert.Equal("Ana Lopez", favourites[0].contact.fullname);
            // A number stored without a contact gives a null contact.
            Assert.Null(favourites[1].contact);
        }
    }
}
