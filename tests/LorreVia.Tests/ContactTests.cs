using System.Collections.Generic;
using System.Linq;
using Braletor.SQLite.LorreVia;
using Xunit;

namespace LorreVia.Tests
{
    public class ContactTests
    {
        private static string[] Numbers(int contact)
        {
            return Phone.getPhones(contact).Select(p => p.phone).OrderBy(p => p).ToArray();
        }

        [Fact]
        public void ContactIsSavedWithItsPhones()
        {
            TestDatabase.Fresh();

            // A name is stored as two lines, first and last; fullname joins them with a space.
            Contact.add("Ana\r\nLopez", "", new List<Phone> { new Phone("4492517123", 0), new Phone("5563201234", 0) });

            Contact ana = Contact.getContact("Ana\r\nLopez");
            Assert.Equal("Ana Lopez", ana.fullname);
            Assert.Equal(new[] { "4492517123", "5563201234" }, Numbers(ana.id));

            // The same name again is not a second contact.
            Contact.add("ana\r\nlopez", "", null);
            // Matching names ignores case, so "ana\r\nlopez" finds the stored contact.
            Assert.Single(Contact.getContacts("ana"));
        }

        [Fact]
        public void EditedPhoneListUnlinksDroppedNumbersAndLinksNewOnes()
        {
            TestDatabase.Fresh();
            TestDatabase.AddLine();
            Contact.add("Ana\r\nLopez", "", new List<Phone> { new Phone("4492517123", 0), new Phone("4492517124", 0) });

            // As EditContact saves it: the contact from the list, a new name and the typed numbers,
            // the kept one in its local form.
            Contact ana = Contact.getContacts("ana").Single();
            ana.name = "Ana\r\nLópez";
            // 2517123 is the local form of 4492517123 under the line's area 449, so that phone is
            // kept, not replaced. 4492517124 is dropped and 4492517125 is added.
            ana.phones = new List<Phone> { new Phone("2517123", 0), new Phone("4492517125", 0) };
            ana.update();
            Phone.restore();

            Assert.Equal("Ana\r\nLópez", Contact.getContact(ana.id).name);
            Assert.Equal(new[] { "4492517123", "4492517125" }, Numbers(ana.id));
            // A dropped number stays stored, now with contact 0, rather than being deleted.
            Assert.Equal(0, Phone.getPhones("4492517124").Single().contact);
        }

        [Fact]
        public void SearchMatchesPartOfTheNameIgnoringCaseAndAccents()
        {
            TestDatabase.Fresh();
            Contact.add("José\r\nPérez", "", null);
            Contact.add("Ana\r\nLopez", "", null);

            Assert.Equal("José Pérez", Contact.getContacts("jose pe").Single().fullname);
            Assert.Equal("Ana Lopez", Contact.getContacts("LÓP").Single().fullname);
            // An empty search returns every contact.
            Assert.Equal(2, Contact.getContacts("").Count);

            // A name that begins with an accented capital.
            Contact.add("Óscar\r\nÁlvarez", "", null);
            // Ó and Á must fold to o and a for "oscar alv" to match.
            Assert.Equal("Óscar Álvarez", Contact.getContacts("oscar alv").Single().fullname);
        }

        [Fact]
        public void DeletedContactLeavesItsPhonesWithoutContact()
        {
            TestDatabase.Fresh();
            Contact ana = Contact.add("Ana\r\nLopez", "", new List<Phone> { new Phone("4492517123", 0) });

            Contact.destroy(ana.id);
            Phone.restore();

            Assert.Null(Contact.getContact(ana.id));
            Assert.Equal(0, Phone.getPhones("4492517123").Single().contact);
        }
    }
}
