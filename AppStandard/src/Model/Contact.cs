using System.Collections.Generic;

namespace AppStandard.Model
{
    /// <summary>
    /// A receiver: a device address book entry or a remembered address. Equality stays by
    /// reference, since callers key dictionaries by GetHashCode across edits.
    /// </summary>
    public class Contact
    {
        public string Name { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string LastNameSorting { get; set; }
        /// <summary>Group header in the address book (the first letter of the name).</summary>
        public string Grouping { get; set; }
        public Address FirstAddress { get; set; }
        public IList<Address> Addresses { get; set; } = new List<Address>();
    }

    /// <summary>
    /// A postal address of a contact.
    /// </summary>
    public class Address
    {
        public string Street { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
    }
}
