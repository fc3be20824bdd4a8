/*
 * Tests stored SIP lines. Each test starts from a fresh database and adds lines through
 * TestDatabase.AddLine or SIPAccount.add. The tests check the area derived from a line's number,
 * the refusal of numbers without a usable series, and how the single active flag moves between
 * lines through update, setActive, destroy and restore.
 */
using System.Linq;
using Braletor.SQLite.LorreVia;
using Xunit;

namespace LorreVia.Tests
{
    public class SipAccountTests
    {
        [Fact]
        public void LineIsSavedWithTheAreaOfItsSeries()
        {
            TestDatabase.Fresh();

            SIPAccount line = TestDatabase.AddLine();

            Assert.Equal(TestDatabase.LineUser, line.user);
            // The number 4492517000 yields the three-digit area 449.
            Assert.Equal("449", line.area);
            Assert.Equal("Casa", line.label);
            Assert.Equal(1, line.canReceive);
            Assert.True(SIPAccount.exist(TestDatabase.LineUser));
        }

        [Fact]
        public void LineWhoseNumberHasNoTenDigitSeriesIsNotStored()
        {
            TestDatabase.Fresh();

            // A local number with no active line to complete it, and a number that is not numeric.
            Assert.Null(SIPAccount.add("ana", "pw", "sip.lorrevia.test", "k", "2517000", ""));
            // Both adds return null, and the checks below confirm that neither left a row.
            Assert.Null(SIPAccount.add("luis", "pw", "sip.lorrevia.test", "k", "449251700A", ""));

            Assert.Empty(SIPAccount.getAccounts());
            Assert.False(SIPAccount.exist("ana"));
        }

        [Fact]
        public void SwitchingTheDefaultLineLeavesOneActive()
        {
            TestDatabase.Fresh();
            SIPAccount first = TestDatabase.AddLine();

            // A line registered later (PrinelioSipAccount.throwSipRegisterEvent), then made default.
            SIPAccount second = SIPAccount.add("5563201000", "pw", "sip.lorrevia.test", "k", "5563201000", "Oficina");
            // The number 5563201000 yields the two-digit area 55. The new line is not active, so
            // the first line stays the active one.
            Assert.Equal("55", second.area);
            Assert.Equal(first.id, SIPAccount.getActive().id);
            second.active = 1;
            // Updating the second line with active 1 clears the first line's flag, as checked two
            // lines below.
            second.update();
            Assert.Equal(second.id, SIPAccount.getActive().id);
            Assert.Equal(0, SIPAccount.getAccount(first.id).active);

            first.setActive();
            Assert.Equal(first.id, SIPAccount.getActive().id);
            // After switching back, exactly one stored line has active 1.
            Assert.Single(SIPAccount.getAccounts(), a => a.active == 1);
        }

        [Fact]
        public void EditedLineIsSaved()
        {
            TestDatabase.Fresh();
            SIPAccount line = TestDatabase.AddLine();

            line.label = "Oficina";
            line.canReceive = 0;
            line.pbx = "12";
            line.update();

            SIPAccount stored = SIPAccount.getAccount(line.id);
            Assert.Equal("Oficina", stored.label);
            Assert.Equal(0, stored.canReceive);
            Assert.Equal("12", stored.pbx);
            // Updating the other fields keeps the line's active flag at 1.
            Assert.Equal(1, stored.active);
        }

        [Fact]
        public void RemovingTheDefaultLineMakesAnotherOneDefault()
        {
            TestDatabase.Fresh();
            SIPAccount first = TestDatabase.AddLine();
            SIPAccount second = SIPAccount.add("5563201000", "pw", "sip.lorrevia.test", "k", "5563201000", "Oficina");

            SIPAccount.getAccount(first.id).destroy();
            Assert.False(SIPAccount.exist(first.user));
            // Destroying the active line leaves no line active until restore makes the remaining
            // one active.
            Assert.Null(SIPAccount.getActive());

            SIPAccount.restore();
            Assert.Equal(second.id, SIPAccount.getActive().id);
            Assert.Equal(second.id, SIPAccount.getAccounts().Single().id);
        }
    }
}
