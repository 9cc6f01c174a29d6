/*
 * Loads the device's contacts through the Android contacts content provider and turns each one
 * that has at least one postal address into a Contact model. The main Contacts table is read first
 * for display name and id, then the postal-address table is queried once per contact by that id.
 * The context comes from MainApplication.ActivityContext. Any exception produces an empty list
 * instead of a partial one. GetContactListAsync runs the same synchronous query on the thread
 * pool.
 */
using System;
using System.Collections.Generic;
using AppStandard.Droid;
using AppStandard.Droid.DependencyServices;
using AppStandard.Interfaces;
using AppStandard.Model;
using Android.App;
using Android.Content;
using Android.Provider;
using Android.Database;
using System.Threading.Tasks;
using Android.Support.V4.Content;
using static Android.Support.V4.App.ActivityCompat;

[assembly: Xamarin.Forms.Dependency(typeof(ContactService_Droid))]
namespace AppStandard.Droid.DependencyServices
{
    public class ContactService_Droid : IContactService
    {
       
        /// <summary>
        /// Runs the blocking provider queries on a thread-pool thread so the caller's thread is not
        /// blocked.
        /// </summary>
        public Task<IList<Contact>> GetContactListAsync()
        {
            return Task.Run<IList<Contact>>(() =>
            {
                return GetContactList();
            });
        }    

        /// <summary>
        /// Builds the list row by row. It returns an empty list when the provider has no rows or
        /// when any step throws.
        /// </summary>
        public IList<AppStandard.Model.Contact> GetContactList()
        {
            ICursor cursor = null;
            try
            {              
                Android.Net.Uri uri = ContactsContract.Contacts.ContentUri;
                Context context = MainApplication.ActivityContext;

                // Only the display name and id are read from the Contacts table; the id is needed
                // for the per-contact address query below.
                string[] projection = {
                ContactsContract.Contacts.InterfaceConsts.DisplayName,
                ContactsContract.Contacts.InterfaceConsts.Id                   
                };

                // No selection and no sort order are given, so every contact row comes back in the
                // provider's default order.
                cursor = context.ApplicationContext.ContentResolver.Query(uri, projection, null, null, null);
                List<AppStandard.Model.Contact> returnValue = new List<AppStandard.Model.Contact>();

                // A false result means the query returned no rows, and only then is the
                // ReadContacts permission requested with request code 1. The empty list is still
                // returned for this call.
                if (cursor.MoveToFirst())
                {
                    do
                    {
                        // Rows without a display name, null or empty, are skipped because Name[0]
                        // below would throw, and the catch would turn that into an empty result
                        // for the whole call.
                        if (!string.IsNullOrEmpty(cursor.GetString(cursor.GetColumnIndex(ContactsContract.Contacts.InterfaceConsts.DisplayName))))
                        {
                            AppStandard.Model.Contact contact = new AppStandard.Model.Contact();

                            contact.Name = cursor.GetString(cursor.GetColumnIndex(ContactsContract.Contacts.InterfaceConsts.DisplayName));
                            // Grouping is the first character of the display name as it stands,
                            // with no case change; for example "anna" gives "a" and "Bob" gives
                            // "B".
                            contact.Grouping = contact.Name[0].ToString();
                            // Only the display name is read, so the full name is used as the sort
                            // key and the first and last names stay empty.
                            contact.LastNameSorting = contact.Name;
                            contact.LastName = string.Empty;
                            contact.FirstName = string.Empty;

                            //addresses are stored in a separate table, we need the contact id to search
                            string contactId = cursor.GetString(cursor.GetColumnIndex(ContactsContract.Contacts.InterfaceConsts.Id));

                            // This counter only goes from 0 to 1 and works as a flag for whether
                            // FirstAddress has been filled.
                            int counterPostalResults = 0;
                            string[] postalProjection = {
                        ContactsContract.CommonDataKinds.StructuredPostal.Street,
                        ContactsContract.CommonDataKinds.StructuredPostal.Postcode,
                        ContactsContract.CommonDataKinds.StructuredPostal.City,
                        ContactsContract.CommonDataKinds.StructuredPostal.Country
                    };
                            // This query is parameterised with the contact's id, so it returns
                            // only that contact's postal rows.
                            ICursor postalCursor = context.ApplicationContext.ContentResolver.Query(ContactsContract.CommonDataKinds.StructuredPostal.ContentUri, postalProjection, "contact_id = ?", new string[] { contactId }, null);
                            while (postalCursor.MoveToNext())
                            {
                                AppStandard.Model.Address address = new AppStandard.Model.Address();

                                address.City = postalCursor.GetString(postalCursor.GetColumnIndex(ContactsContract.CommonDataKinds.StructuredPostal.City));
                                address.PostalCode = postalCursor.GetString(postalCursor.GetColumnIndex(ContactsContract.CommonDataKinds.StructuredPostal.Postcode));
                                address.Street = postalCursor.GetString(postalCursor.GetColumnIndex(ContactsContract.CommonDataKinds.StructuredPostal.Street));
                                address.Country = postalCursor.GetString(postalCursor.GetColumnIndex(ContactsContract.CommonDataKinds.StructuredPostal.Country));

                                // Only the first postal row fills FirstAddress, as a separate
                                // Address object read again from the same cursor row.
                                if (counterPostalResults == 0)
                                {
                                    contact.FirstAddress = new AppStandard.Model.Address();

                                    contact.FirstAddress.City = postalCursor.GetString(postalCursor.GetColumnIndex(ContactsContract.CommonDataKinds.StructuredPostal.City));
                                    contact.FirstAddress.PostalCode = postalCursor.GetString(postalCursor.GetColumnIndex(ContactsContract.CommonDataKinds.StructuredPostal.Postcode));
                                    contact.FirstAddress.Street = postalCursor.GetString(postalCursor.GetColumnIndex(ContactsContract.CommonDataKinds.StructuredPostal.Street));
                                    contact.FirstAddress.Country = postalCursor.GetString(postalCursor.GetColumnIndex(ContactsContract.CommonDataKinds.StructuredPostal.Country));

                                    counterPostalResults++;
                                }

                        
                                // Every row, the first included, is appended to Addresses. A
                                // contact with two addresses therefore has two entries, and
                                // FirstAddress matches the first of them.
                                contact.Addresses.Add(address);

                            }
                            postalCursor.Close();

                            // Contacts with no postal address are left out of the result.
                            if (counterPostalResults > 0)
                                returnValue.Add(contact);
                        }
                    } while (cursor.MoveToNext());
                }
                else
                { RequestPermissions(context as Activity, new string[] { Android.Manifest.Permission.ReadContacts }, 1); }

                return returnValue;
            }
            catch (Exception)
            {
                // The whole result is dropped on any failure, including errors raised while
                // reading a single contact.
                return new List<Contact>();
            }
            finally
            {
                // The cursor is still null if the failure came before the query assignment, hence
                // the null-conditional close.
                cursor?.Close();
            }
        }
    }
}
