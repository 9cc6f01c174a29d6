/*
 * Lists recently used addresses kept in the local database and lets the user pick or delete them.
 * Every time the view appears, GetContactsCommand reloads the list from the entries whose keys use
 * the "LRU_Address_" prefix. Choosing an entry closes the page and passes that contact as the pop
 * data. Deleting asks for confirmation, removes the database entry whose key is the prefix plus
 * the contact's name, and then reloads the list.
 */
using Acr.UserDialogs;
using AppStandard.Helper;
using AppStandard.Interfaces;
using AppStandard.Model;
using Xamarin.Forms;
using TranslationTables = AppStandard.TranslationTables;
using Plugin.Permissions.Abstractions;
using Plugin.Permissions;
using Microsoft.AppCenter.Crashes;
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using FreshMvvm;

namespace AppStandard {
    public class AddressLRUListPageModel : FreshBasePageModel {

        #region Attributes
        readonly private IUserDialogs userDialogService = null;
        readonly private IDatabase databaseService;
        /// <summary>
        /// The selected contact
        /// </summary>
        /// 
        private Contact selectedAddress = null;
        /// <summary>
        /// The contact list
        /// </summary>
        private IList<Contact> contactList = null;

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

                // A null selection is ignored, so only an actual pick closes the page.
                if (selectedAddress != null) {
                    // The selected contact is handed back as the data of the pop to the previous
                    // page model.
                    CoreMethods.PopPageModel(SelectedAddress);
                }
            }
        }

        /// <summary>
        /// Gets or sets the contact list.
        /// </summary>
        /// <value>The contact list.</value>
        public IList<Contact> ContactList {
            get {
                return contactList;
            }
            set {
                contactList = value;
                RaisePropertyChanged(nameof(ContactList));
            }
        }

        #endregion

        #region Commands
        /// <summary>
        /// Gets the delete contact command.
        /// </summary>
        /// <value>The delete contact command.</value>
        public Command<Contact> DeleteContactCommand => new Command<Contact>(async (deleteContact) => {
            // The boolean from the delete flow is discarded; the list refresh happens inside
            // DeleteLRUContact.
            await DeleteLRUContact(deleteContact);
        });

        /// <summary>
        /// Gets the get contacts command.
        /// </summary>
        /// <value>The get contacts command.</value>
        public Command GetContactsCommand => new Command(() => {
            try {
                using (userDialogService.Loading(TranslationTables.Translate("LoadingContacts"))) {
                    // The prefix must match the one DeleteLRUContact uses to build keys, or
                    // deleted entries would not line up with listed ones.
                    ContactList = databaseService.GetLRUAddressList("LRU_Address_");
                }
            } catch (Exception exc) {
                // Failures are only reported to App Center Crashes, leaving ContactList as it was.
                Crashes.TrackError(exc);
            }
        });
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="T:AppStandard.AddressLRUListPageModel"/> class.
        /// </summary>
        public AddressLRUListPageModel(IDatabase database, IUserDialogs userDialogs) {
            userDialogService = userDialogs;

            // An empty list is set first so the view has something to bind to before the first
            // load.
            ContactList = new List<Contact>();
            databaseService = database;
        }
        #endregion

        #region Methods

        protected override void ViewIsAppearing(object sender, EventArgs e) {
            base.ViewIsAppearing(sender, e);
            // Reloading on every appearance keeps the list current after returning from other
            // pages.
            GetContactsCommand.Execute(null);
        }

        /// <summary>
        /// Returns true only if the user confirmed and the database reported the value as deleted;
        /// a cancelled dialog leaves it false.
        /// </summary>
        private async Task<bool> DeleteLRUContact(Contact deleteContactItem) {
            bool isDelete = false;

            // The confirmation text places the contact's name in quotes between two translated
            // fragments.
            if (await userDialogService.ConfirmAsync(new ConfirmConfig() {
                Message = TranslationTables.Translate("DeleteContactQuestion1")
                    + " '" + deleteContactItem.Name + "' "
                    + TranslationTables.Translate("DeleteContactQuestion2"),
                OkText = TranslationTables.Translate("DeleteContact"),
                CancelText = TranslationTables.Translate("SourceCancelLabel")
            })) { 
                ToastConfig toastConfig = new ToastConfig("Adresse löschen....");
                // The toast gets a fixed background colour built from explicit RGB components.
                toastConfig.SetBackgroundColor(System.Drawing.Color.FromArgb(226, 6, 19));
                using (Acr.UserDialogs.UserDialogs.Instance.Toast(toastConfig)) {
                    // The key is the list prefix plus the contact's name, so a contact named
                    // "Home" maps to "LRU_Address_Home".
                    var delKey = "LRU_Address_" + deleteContactItem.Name;
                    isDelete = databaseService.DeleteDBValue(delKey);
                }
            }
            // The reload sits outside the confirmation branch, so the list is refreshed whether or
            // not anything was deleted.
            GetContactsCommand.Execute(null);

            return isDelete;
        }

        #endregion
    }
}
