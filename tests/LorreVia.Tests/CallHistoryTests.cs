using System;
using System.Collections.Generic;
using System.Linq;
using Braletor.SQLite.LorreVia;
using Xunit;

namespace LorreVia.Tests
{
    public class CallHistoryTests
    {
        private const string Me = TestDatabase.LineUser;
        /// <summary>
        /// Read once, so every test and every row in it share one base time.
        /// </summary>
        private static readonly DateTime Now = DateTime.Now;

        /// <summary>
        /// Outgoing call (dir 0) from the test line: 30 seconds, status 0.
        /// </summary>
        private static void Out(string to, DateTime date)
        {
            Call.add(0, Me, to, date, 30, 0, "PrinelioConmigo/Windows");
        }

        [Fact]
        public void RecentCallsAreListedOncePerNumberNewestFirst()
        {
            TestDatabase.Fresh();
            TestDatabase.AddLine();
            Contact.add("Ana\r\nLopez", "", new List<Phone> { new Phone("4492517123", 0) });

            Out("4492517123", Now.AddHours(-3));
            Call.add(1, "5563201234", Me, Now.AddHours(-2), 0, 2, "");
            Out("4492517123", Now.AddHours(-1));

            // The two calls to 4492517123 collapse into one entry with nCalls 2 and the newest
            // date, one hour ago. It lists ahead of the incoming call from two hours ago. The
            // contact's two name lines are joined by a space.
            List<Call> recent = Call.getCallsGrouped();
            Assert.Equal(2, recent.Count);
            Assert.Equal("4492517123", recent[0].to);
            Assert.Equal(2, recent[0].nCalls);
            Assert.Equal(Now.AddHours(-1), recent[0].date, TimeSpan.FromSeconds(1));
            Assert.Equal("Ana Lopez", recent[0].contact.fullname);
            Assert.Equal(1, recent[1].dir);
            Assert.Equal(2, recent[1].status);
            Assert.Null(recent[1].contact);
        }

        [Fact]
        public void HistoryOfANumberHoldsItsTenNewestCalls()
        {
            TestDatabase.Fresh();
            TestDatabase.AddLine();
            // Eleven calls to the same number, one to eleven minutes ago; only ten may come back.
            for (int i = 1; i <= 11; i++)
                Out("4492517123", Now.AddMinutes(-i));
            Out("4492517124", Now);
            // The same number with the 52 prefix. Being newest, it comes first, and it pushes out
            // the eleven-minute-old call.
            Call.add(1, "524492517123", Me, Now, 10, 0, "");

            List<Call> calls = Call.getCallsByNumber("4492517123");
            Assert.Equal(10, calls.Count);
            Assert.Equal("524492517123", calls[0].from);
            Assert.All(calls.Skip(1), c => Assert.Equal("4492517123", c.to));
        }

        [Fact]
        public void HistoryOfAContactHoldsTheCallsOfEachOfItsPhones()
        {
            TestDatabase.Fresh();
            TestDatabase.AddLine();
            Contact ana = Contact.add("Ana\r\nLopez", "", new List<Phone> { new Phone("4492517123", 0), new Phone("5563201234", 0) });

            Out("4492517123", Now.AddHours(-2));
            Call.add(1, "5563201234", Me, Now.AddHours(-1), 10, 0, "");
            Out("4492517124", Now);

            // The call to 4492517124 is not one of Ana's phones and must not be listed.
            Assert.Equal(new[] { "4492517123", "5563201234" },
                Call.getCalls(ana).Select(c => c.dir == 0 ? c.to : c.from).OrderBy(n => n));
        }

        [Fact]
        public void CallsAreDeletedByNumberAndByAge()
        {
            TestDatabase.Fresh();
            TestDatabase.AddLine();
            Out("4492517123", Now.AddDays(-40));
            Out("4492517124", Now.AddDays(-40));
            Out("4492517124", Now.AddDays(-1));
            Out("4492517125", Now);

            // Removes the two calls from 40 days ago. One call each to 4492517124 and 4492517125
            // remains.
            Call.destroy(30);
            Assert.Equal(new[] { 1, 1 }, Call.getCallsGrouped().Select(c => c.nCalls));

            // The seven-digit local form is enough to delete the calls to 4492517124.
            Call.destroy("2517124");
            Assert.Equal("4492517125", Call.getCallsGrouped().Single().to);
        }
    }
}
