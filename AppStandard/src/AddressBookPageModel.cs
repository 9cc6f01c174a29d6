/*
 * Shows the device's contacts grouped for picking one as an address. On Init the contacts command
 * checks the contacts permission and requests it if needed. It then loads the contacts through the
 * platform contact service, sorts them by LastNameSorting and groups them by Grouping into
 * ContactsGrouped for the view. Setting SelectedAddress closes the page and passes the chosen
 * contact as the pop data. A denied permission or an empty result closes the page with null, and
 * any exception is only reported to App Center Crashes.
 */
using Acr.UserDialogs;
using AppStandard.Helper;
using AppStandard.Interfaces;
using AppStandard.Model;
using Xamarin.Forms;
using TranslationTables = AppStandard.TranslationTables;
using System.Collections.ObjectModel;
using Plugin.Permissions.Abstractions;
using Plugin.Permissions;
using Microsoft.AppCenter.Crashes;
using System;
using System.Linq;
using FreshMvvm;

namespace AppStandard {
    public class AddressBookPageModel : FreshBasePageModel {

        #region Attributes
        readonly private IUserDialogs userDialogService;
        /// <summary>
        /// The selected contact
        /// </summary>
        /// 
        private Contact selectedAddress;
        /// <summary>
        /// The contact list
        /// </summary>
        private ObservableCollection<Contact> contactList;


        /// <summary>
        /// The contact grouped
        /// </summary>
        private ObservableCollection<Grouping<string, Contact>> contactsGrouped;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the selected contact (Address).
        /// </summary>
        /// <value>The selected address.</value>
        public Contact SelectedAddress {
            get {
                return selectedAddress;
            }
            set {
                selectedAddress = value;

                // Only a non-null selection closes the page, so clearing the selection (for
                // example a view resetting it to null) stays on the page.
                if (selectedAddress != null) {
                    // The chosen contact becomes the data of the pop, so the calling page model
                    // receives it when this page closes.
                    CoreMethods.PopPageModel(SelectedAddress);
                }
            }
        }

        /// <summary>
        /// Gets or sets the contact list.
        /// </summary>
        /// <value>The contact list.</value>
        public ObservableCollection<Contact> ContactList {
            get {
                return contactList;
            }
            set {
                contactList = value;
                // Raising the change lets a bound view pick up a whole new collection.
                RaisePropertyChanged(nameof(ContactList));
            }
        }

        /// <summary>
        /// Gets or sets the contacts grouped.
        /// </summary>
        /// <value>The contacts grouped.</value>
        public ObservableCollection<Grouping<string, Contact>> ContactsGrouped {
            get {
                return contactsGrouped;
            }
            set {
                contactsGrouped = value;
                RaisePropertyChanged(nameof(ContactsGrouped));
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Gets the get contacts command.
        /// </summary>
        /// <value>The get contacts command.</value>
        public Command GetContactsCommand => new Command(async () => {
            try {
                PermissionStatus readContactPermission = await CrossPermissions.Current.CheckPermissionStatusAsync(Plugin.Permissions.Abstractions.Permission.Contacts);

                if (readContactPermission != PermissionStatus.Granted) {
                    // RequestPermissionsAsync returns a dictionary keyed by permission, so the
                    // status for Contacts is read out of it and replaces the earlier check result.
                    readContactPermission = (await CrossPermissions.Current.RequestPermissionsAsync(Plugin.Permissions.Abstractions.Permission.Contacts))[Plugin.Permissions.Abstractions.Permission.Contacts];
                }

                if (readContactPermission == PermissionStatus.Granted) {
                    // The loading indicator is disposed when the using block ends, so it also
                    // closes if loading throws before the catch runs.
                    using (userDialogService.Loading(TranslationTables.Translate("LoadingContacts"))) {
                        var contacts = await DependencyService.Get<IContactService>().GetContactListAsync();
                        ContactList = new ObservableCollection<Contact>(contacts);

                        // Sorting before grouping keeps each group's contacts in LastNameSorting
                        // order, and groups appear in the order their first contact occurs after
                        // sorting.
                        var sorted = from contact in ContactList
                                     orderby contact.LastNameSorting
                                     group contact by contact.Grouping into contactGroup
                                     select new Grouping<string, Contact>(contactGroup.Key.ToString(), contactGroup);
                        ContactsGrouped = new ObservableCollection<Grouping<string, Contact>>(sorted);

                        // No groups means no contacts at all, so the user is told and the page
                        // closes with null as its result.
                        if (ContactsGrouped.Count == 0) {
                            await userDialogService.AlertAsync(new AlertConfig() {
                                Message = TranslationTables.Translate("NoAddressContacts"),
                                OkText = TranslationTables.Translate("AddressNotFilledMsgOK")
                            });
                            await CoreMethods.PopPageModel(null);
                        }
                    }
                } else {
                    // Without the contacts permission the page closes at once, passing null so the
                    // caller gets no contact.
                    await CoreMethods.PopPageModel(null);
                }
            } catch (Exception exc) {
                // Errors are only recorded, not shown, so a failure leaves the page open with
                // whatever lists were last set.
                Crashes.TrackError(exc);
            }
        });
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="T:AppStandard.AddressBookPageModel"/> class.
        /// </summary>
        public AddressBookPageModel(IUserDialogs userDialogs) {
            userDialogService = userDialogs;

            // ContactList starts empty so bindings see a list before loading; ContactsGrouped
            // stays null until the command sets it.
            ContactList = new ObservableCollection<Contact>();
        }
        #endregion

        #region Methods
        public override void Init(object initData) {
            base.Init(initData);
            // Loading starts as soon as FreshMvvm initialises the page model, before the user
            // acts.
            GetContactsCommand.Execute(null);
        }

        #endregion
    }
}
