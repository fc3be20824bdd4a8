/*
 * Tests the phone-number store. Each test resets the database with TestDatabase.Fresh, and some
 * also add the first line with AddLine, whose area is 449. Numbers are then added with Phone.add,
 * and the tests check lookups by number, the matching rule of compareNumbers and the list of
 * numbers still pending a check. The last test marks a pending number with updateIsPrinelio and
 * follows that mark through Phone and Contact lookups.
 */
using System.Linq;
using Braletor.SQLite.LorreVia;
using Xunit;

namespace LorreVia.Tests
{
    public class PhoneTests
    {
        [Fact]
        public void NumberIsFoundInEveryFormItIsWrittenIn()
        {
            TestDatabase.Fresh();
            // The active line's area 449 is what lets the seven-digit form below match the stored
            // ten-digit number.
            TestDatabase.AddLine();
            Phone.add("2517123");

            // The ten-digit form, the twelve-digit form with 52 in front and the seven-digit form
            // each return exactly one row for the single stored number.
            Assert.Single(Phone.getPhones("4492517123"));
            Assert.Single(Phone.getPhones("524492517123"));
            Assert.Single(Phone.getPhones("2517123"));
        }

        [Fact]
        public void LocalNumberDoesNotFindOtherNumbersWithTheSameEnding()
        {
            TestDatabase.Fresh();
            TestDatabase.AddLine();
            Phone.add("4491117123");

            // With area 449 the local 2517123 stands for 4492517123, so it does not match
            // 4491117123 even though both end in 17123.
            Assert.Empty(Phone.getPhones("2517123"));
            Phone.add("2517123");
            // A count of 2 shows the local number got its own row and was not merged into the
            // stored one.
            Assert.Equal(2, Phone.PhonesCheckACPending().Count);
        }

        [Fact]
        public void ShortNumberEndingLikeAStoredNumberIsStoredToo()
        {
            TestDatabase.Fresh();
            // No line is added here, so the short number has no area to be completed with.
            Phone.add("4492517123");
            Phone.add("17123");

            // Both rows are listed, so 17123 was stored next to 4492517123 rather than taken as
            // the same number.
            Assert.Equal(new[] { "17123", "4492517123" }, Phone.getPhones(0).Select(p => p.phone).OrderBy(p => p));
        }

        [Fact]
        public void CompareNumbersAcrossAreaCodes()
        {
            TestDatabase.Fresh();
            TestDatabase.AddLine();

            // The first two pairs match through the line's area 449. The third pair shares its
            // last seven digits, but its areas 449 and 664 differ. The fourth pair is two local
            // numbers with different digits.
            Assert.True(Phone.compareNumbers("4492517123", "524492517123"));
            Assert.True(Phone.compareNumbers("2517123", "4492517123"));
            Assert.False(Phone.compareNumbers("4492517123", "6642517123"));
            Assert.False(Phone.compareNumbers("2517123", "3337123"));
        }

        [Fact]
        public void PendingCheckListHoldsUncheckedNumbersOfTypeZero()
        {
            TestDatabase.Fresh();
            Phone.add("4492517123");
            Phone.add("4492757123");
            Phone.add("12345");

            // Only the first of the three added numbers is pending. The test expects the other
            // ten-digit number and the five-digit one to be left out.
            Assert.Equal(new[] { "4492517123" }, Phone.PhonesCheckACPending().Select(p => p.phone));
        }

        [Fact]
        public void CheckedNumberIsMarkedAsUserOfTheService()
        {
            TestDatabase.Fresh();
            Contact.add("Ana\r\nLopez", "", new System.Collections.Generic.List<Phone> { new Phone("4492517123", 0) });

            // As WebServicesHandler.CheckPhoneNumberStatus marks a number the service knows.
            Phone pending = Phone.PhonesCheckACPending().Single();
            pending.isPrinelio = 1;
            pending.prinelioUser = "ana.lopez";
            // After this write the number leaves the pending list and can be found through its SIP
            // user.
            pending.updateIsPrinelio();

            Assert.Empty(Phone.PhonesCheckACPending());
            Assert.Equal("4492517123", Phone.PhoneBySipUser("ana.lopez").phone);
            // The contact's full name comes back with a space where the stored name held a line
            // break.
            Assert.Equal("Ana Lopez", Contact.getContactByUserName("ana.lopez").fullname);
            // The contact found by name carries its phone's isPrinelio value of 1.
            Assert.Equal(1, Contact.getContacts("ana").Single().isPrinelio);

            // A call from a user of the service stores the number already marked (NativeMethods.addToCallLog).
            Phone.add("5563201234", 0, "luis");
            // The third argument stores the SIP user with the row, and the row is already marked
            // with isPrinelio 1.
            Assert.Equal(1, Phone.PhoneBySipUser("luis").isPrinelio);
        }
    }
}
