/*
 * Backs the receiver-address page of a template draft. It binds name, street, postal code, city
 * and country fields and fills them from the stored draft in Init or from a contact handed back to
 * ReverseInit. It also lets the user attach a stamp photo from the camera or the photo library.
 * The fields are written to the database as '#'-joined strings under three kinds of key: draft
 * keys, a per-name recently-used key and numbered receiver-list keys. SaveAddressCommand writes
 * these records and only opens the preview after the address and stamp checks pass, while the next
 * and previous commands write the edited fields back into the current contact before switching.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Acr.UserDialogs;
using AppStandard.Interfaces;
using AppStandard.Model;
using FreshMvvm;
using Microsoft.AppCenter.Crashes;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Xamarin.Forms;

namespace AppStandard
{
    public class AddressPageModel : FreshBasePageModel
    {
        /// <summary>
        /// Picker items, filled once in the constructor from TranslationTables.CountryList, so its
        /// first entry is the same fallback country that SetCountryPicker and Init use.
        /// </summary>
        private List<string> countryList = new List<string>();

        /// <summary>
        /// Picked receivers keyed by the contact's GetHashCode() string. Only ReverseInit adds to
        /// it, and it clears the dictionary first, so it holds zero or one entry; ReceiverCount
        /// shows its size.
        /// </summary>
        private Dictionary<string, Contact> receiverDict = new Dictionary<string, Contact>();

        /// <summary>
        /// Position of the edited contact in receiverDict's key order. It stays -1 until
        /// ReverseInit receives a contact, and while it is -1 the save and next/previous commands
        /// skip their write-back steps.
        /// </summary>
        private int currentAddressIndex = -1;

        private string selectedCountry;

        private IUserDialogs userDialogService;

        private IDatabase databaseService;

        public ILocalFileSystem localFileSystem;

        /// <summary>
        /// Local path of the stamp photo. Init loads it from the draft, PickFoto or TakeFoto
        /// replace it with the copy in the documents folder, and SaveSelectedAddressToDatabase
        /// stores it back. Null or blank means no photo.
        /// </summary>
        public string StampFotoPath;

        private string name;

        private string street;

        private string postalCode;

        private string city;

        private string country;

        private string receiverCount;

        bool isLRUButtonEnabled;

        public List<string> CountryList
        {
            get
            {
                return countryList;
            }
        }

        public string SelectedCountry
        {
            get
            {
                return selectedCountry;
            }
            set
            {
                selectedCountry = value;
                try {
                    // Choosing a picker entry also overwrites Country, so the picked country is
                    // the one saved. Exceptions from the change notifications are reported to App
                    // Center and not rethrown.
                    Country = selectedCountry;
                    RaisePropertyChanged("SelectedCountry");
                } catch (Exception ex) {
                    Crashes.TrackError(ex);
                }
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
                RaisePropertyChanged("Name");
            }
        }

        public string Street
        {
            get
            {
                return street;
            }
            set
            {
                street = value;
                RaisePropertyChanged("Street");
            }
        }

        public string PostalCode
        {
            get
            {
                return postalCode;
            }
            set
            {
                postalCode = value;
                RaisePropertyChanged("PostalCode");
            }
        }

        public string City
        {
            get
            {
                return city;
            }
            set
            {
                city = value;
                RaisePropertyChanged("City");
            }
        }

        public string Country
        {
            get
            {
                return country;
            }
            set
            {
                country = value;
                RaisePropertyChanged("Country");
            }
        }

        public string ReceiverCount
        {
            get
            {
                return receiverCount;
            }
            set
            {
                receiverCount = value;
                RaisePropertyChanged("ReceiverCount");
            }
        }

        /// <summary>
        /// Binds the recently-used-list button. The constructor sets it false, ViewIsAppearing
        /// switches it on, and nothing in this class turns it off again.
        /// </summary>
        public bool IsLRUButtonEnabled
        {
            get
            {
                return isLRUButtonEnabled;
            }
            set
            {
                isLRUButtonEnabled = value;
                this.RaisePropertyChanged("IsLRUButtonEnabled");
            }
        }

        public Command PickAddressCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // Each read of the property builds a new Command. Pushes the address book
                    // non-modally with animation; whatever that page returns when popped arrives
                    // in ReverseInit.
                    await CoreMethods.PushPageModel<AddressBookPageModel>(null, false, true);
                });
            }
        }

        public Command PickAddressFromListCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // Opens the recently-used address list the same way, and its returned value is
                    // handled by ReverseInit as well.
                    await CoreMethods.PushPageModel<AddressLRUListPageModel>(null, false, true);
                });
            }
        }

        public Command SaveAddressCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // Pflichteingaben prüfen!!!
                    if (SelectedCountry == null)
                    {
                        // Without a selected country the command stops here, before anything is
                        // written to the database.
                        await userDialogService.AlertAsync(TranslationTables.Translate("MsgNoCountrySelected"), TranslationTables.Translate("MsgNoCountrySelectedTitle"), "OK");
                        return;
                    }

                    // Runs only when a contact was picked (index not -1). The fields are
                    // normalized and copied back into that contact while a loading indicator
                    // shows; the indicator is disposed, and so closed, at the end of the using
                    // block.
                    if (currentAddressIndex != -1)
                    {
                        using (var userDialogLoading = userDialogService.Loading(TranslationTables.Translate("MsgPreparingPreview")))
                        {
                            // Null fields become empty strings so that the Trim calls in
                            // CheckAddressFilled later work on strings.
                            if (string.IsNullOrEmpty(Name))
                            {
                                Name = string.Empty;
                            }

                            if (string.IsNullOrEmpty(Street))
                            {
                                Street = string.Empty;
                            }

                            if (string.IsNullOrEmpty(PostalCode))
                            {
                                PostalCode = string.Empty;
                            }

                            if (string.IsNullOrEmpty(City))
                            {
                                City = string.Empty;
                            }

                            // The contact is edited in place. Its dictionary slot is reassigned
                            // only if its current hash-code string is a key.
                            Contact objAddress = FindContactByIndex(currentAddressIndex);

                            objAddress.Name = Name;
                            objAddress.FirstAddress.Street = Street;
                            objAddress.FirstAddress.PostalCode = PostalCode;
                            objAddress.FirstAddress.City = City;
                            objAddress.FirstAddress.Country = Country;
                            if (receiverDict.ContainsKey(objAddress.GetHashCode().ToString()))
                            {
                                receiverDict[objAddress.GetHashCode().ToString()] = objAddress;
                            }
                        }
                    }

                    // The receiver name is stored as the draft's display name on every save, even
                    // when the checks below later fail.
                    string dbKey = "TemplateData_Draft_DisplayName_" + App.CurrentTemplate.DraftDBKey;
                    string dbValue = Name;
                    databaseService.UpdateDBValue(dbKey, dbValue);
                    //If Receiver dont have a country were we can install the app, we deacitvate the option
                    bool possibleInstall = Array.IndexOf(Definitions.CanInstallAppCountries, Country) != -1;
                    // Stores "true" when Array.IndexOf finds Country in
                    // Definitions.CanInstallAppCountries, otherwise "false". The key is the draft
                    // key followed by AppAvailable.
                    databaseService.UpdateDBValue($"{App.CurrentTemplate.DraftDBKey}AppAvailable", possibleInstall == false ? "false" : "true");

                    // add Current settings to LRUList, even if no Name is set
                    SaveCurrentAddressToLRUList();

                    //ADEV-723
                    SaveReceiverAddressListToDatabase();

                    // Pflichteingaben prüfen!!!
                    if (await CheckAddressFilled())
                    {
                        // The recently-used entry and the receiver list are written before
                        // validation, so even an incomplete address updates both. The stamp check
                        // only runs after the address check has passed, so one tap shows at most
                        // one prompt.
                        if (await CheckStampImageFilled())
                        {
                            // Persists the address and stamp path for the draft. It then rebuilds
                            // App.CurrentTemplate.ReceiverAddress as a new Contact from the bound
                            // fields, not from the dictionary object, before opening the preview.
                            SaveSelectedAddressToDatabase();

                            App.CurrentTemplate.ReceiverAddress = new Contact();
                            App.CurrentTemplate.ReceiverAddress.FirstAddress = new Address();
                            App.CurrentTemplate.ReceiverAddress.Name = Name;
                            App.CurrentTemplate.ReceiverAddress.FirstAddress.Street = Street;
                            App.CurrentTemplate.ReceiverAddress.FirstAddress.PostalCode = PostalCode;
                            App.CurrentTemplate.ReceiverAddress.FirstAddress.City = City;
                            App.CurrentTemplate.ReceiverAddress.FirstAddress.Country = Country;
                            App.CurrentTemplate.StampImagePath = StampFotoPath;
                            await CoreMethods.PushPageModel<PreviewPageModel>(null, false, true);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Returns false and shows one alert when any of the five fields is empty or whitespace
        /// after Trim. For example, Street = "  " trims to "" and blocks the preview. Trim needs
        /// non-null fields here.
        /// </summary>
        private async Task<bool> CheckAddressFilled()
        {
            bool returnAddress = true;

            bool isFilled = true;

            if (Name.Trim() == string.Empty || Street.Trim() == string.Empty || PostalCode.Trim() == string.Empty || City.Trim() == string.Empty || Country.Trim() == string.Empty)
            {
                isFilled = false;
            }

            if (!isFilled)
            {
                var content = new AlertConfig()
                {
                    Message = TranslationTables.Translate("AddressNotFilledMsg"),
                    OkText = TranslationTables.Translate("AddressNotFilledMsgOK")
                };
                await userDialogService.AlertAsync(content);
                returnAddress = false;
            }

            return returnAddress;
        }

        /// <summary>
        /// Only relevant when App.CustomStamp is set; otherwise the result is true. With no photo,
        /// the user sees a confirm dialog: accepting keeps the result true so navigation continues
        /// without a photo, and cancelling returns false so the user stays on the page.
        /// </summary>
        private async Task<bool> CheckStampImageFilled()
        {
            bool nextPage = true;
            if (App.CustomStamp)
            {
                // A stamp path that is null (no stored stamp draft), empty or blank counts as no
                // photo.
                if (string.IsNullOrWhiteSpace(StampFotoPath))
                {
                    bool confirmAddImage = await userDialogService.ConfirmAsync(new ConfirmConfig()
                    {
                        Message = TranslationTables.Translate("StampImageNotFilledMsg"),
                        OkText = TranslationTables.Translate("StampImageNotFilledMsgYes"),
                        CancelText = TranslationTables.Translate("SourceCancelLabel")
                    });

                    if (!confirmAddImage)
                    {
                        nextPage = confirmAddImage;
                    }
                }
            }

            return nextPage;
        }

        public Command PressStampImageCommand
        {
            get
            {
                return new Command(async (param) =>
                {
                    try
                    {
                        // Needs App.CustomStamp and a Xamarin.Forms.Image as the command
                        // parameter; otherwise nothing happens. The action sheet returns the text
                        // of the tapped button, so the choice is found by comparing it with the
                        // translated labels, and the cancel label matches neither branch.
                        if (App.CustomStamp)
                        {
                            Xamarin.Forms.Image selectedPlaceholderImageParam = param as Xamarin.Forms.Image;
                            if (selectedPlaceholderImageParam != null)
                            {
                                string question = TranslationTables.Translate("StampSourceLabel");
                                string cancel = TranslationTables.Translate("StampSourceCancelLabel");
                                string cameraText = TranslationTables.Translate("CameraSourceLabel");
                                string mediathekText = TranslationTables.Translate("MediathekSourceLabelFoto");
                                string fotoSource = await userDialogService.ActionSheetAsync(question, cancel, null, null, cameraText, mediathekText);

                                if (fotoSource == cameraText)
                                {
                                    // The placeholder image shows the new path only when the
                                    // capture succeeded; a cancelled or failed attempt leaves the
                                    // image as it was.
                                    bool res = await TakeFoto();
                                    if (res)
                                    {
                                        selectedPlaceholderImageParam.Source = StampFotoPath;
                                    }
                                }
                                if (fotoSource == mediathekText)
                                {
                                    bool res = await PickFoto();
                                    if (res)
                                    {
                                        selectedPlaceholderImageParam.Source = StampFotoPath;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Crashes.TrackError(e);
                    }
                });
            }
        }

        public Command NextReceiverCommand
        {
            get
            {
                return new Command(() =>
                {
                    try
                    {
                        // Writes the edited fields into the current contact and its recently-used
                        // entry before moving, so the edits survive the switch.
                        if (currentAddressIndex != -1)
                        {
                            Contact objAddress = FindContactByIndex(currentAddressIndex);

                            objAddress.Name = Name;
                            objAddress.FirstAddress.Street = Street;
                            objAddress.FirstAddress.PostalCode = PostalCode;
                            objAddress.FirstAddress.City = City;
                            objAddress.FirstAddress.Country = Country;
                            if (receiverDict.ContainsKey(objAddress.GetHashCode().ToString()))
                            {
                                receiverDict[objAddress.GetHashCode().ToString()] = objAddress;
                            }

                            // add Current settings to LRUList, even if no Name is set
                            SaveCurrentAddressToLRUList();

                            // Advances with wrap-around: with 3 receivers, index 2 goes to 0. With
                            // the single entry ReverseInit leaves, 0 < 0 fails and the index stays
                            // 0, so the same contact is reloaded.
                            if (currentAddressIndex < receiverDict.Count - 1)
                            {
                                currentAddressIndex++;
                            }
                            else
                            {
                                currentAddressIndex = 0;
                            }

                            // The fields are reloaded from the contact at the new index.
                            // SetCountryPicker then reselects its country, or the first list entry
                            // when the list lacks that country.
                            Contact contact = FindContactByIndex(currentAddressIndex);

                            if (contact != null)
                            {
                                Name = contact.Name;
                                Street = contact.FirstAddress.Street;
                                PostalCode = contact.FirstAddress.PostalCode;
                                City = contact.FirstAddress.City;
                                Country = contact.FirstAddress.Country;
                                SetCountryPicker();
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Crashes.TrackError(e);
                    }
                });
            }
        }

        public Command PrevReceiverCommand
        {
            get
            {
                return new Command(() =>
                {
                    try
                    {
                        // Same write-back into the current contact and recently-used entry as
                        // NextReceiverCommand, done before moving.
                        if (currentAddressIndex != -1)
                        {
                            Contact objAddress = FindContactByIndex(currentAddressIndex);

                            objAddress.Name = Name;
                            objAddress.FirstAddress.Street = Street;
                            objAddress.FirstAddress.PostalCode = PostalCode;
                            objAddress.FirstAddress.City = City;
                            objAddress.FirstAddress.Country = Country;
                            if (receiverDict.ContainsKey(objAddress.GetHashCode().ToString()))
                            {
                                receiverDict[objAddress.GetHashCode().ToString()] = objAddress;
                            }

                            // add Current settings to LRUList, even if no Name is set
                            SaveCurrentAddressToLRUList();

                            // Moves back with wrap-around: from 0 it jumps to Count - 1, for
                            // example to 2 with 3 receivers, or stays 0 with one.
                            if (currentAddressIndex > 0)
                            {
                                currentAddressIndex--;
                            }
                            else
                            {
                                currentAddressIndex = receiverDict.Count - 1;
                            }

                            Contact contact = FindContactByIndex(currentAddressIndex);

                            if (contact != null)
                            {
                                Name = contact.Name;
                                Street = contact.FirstAddress.Street;
                                PostalCode = contact.FirstAddress.PostalCode;
                                City = contact.FirstAddress.City;
                                Country = contact.FirstAddress.Country;
                                SetCountryPicker();
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Crashes.TrackError(e);
                    }
                });
            }
        }

        /// <summary>
        /// Returns true only when a library photo was picked and copied. The media plugin is
        /// initialized, and the Photos permission is checked and requested once if missing, with
        /// the request result taking its place. Denial, no library support, a cancelled picker
        /// (null file) or any exception all give false, and exceptions are reported to App Center.
        /// </summary>
        private async Task<bool> PickFoto()
        {
            try
            {
                // initialize if needed
                await CrossMedia.Current.Initialize();

                // check permissions if needed
                var storageStatus = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Photos);
                if (storageStatus != PermissionStatus.Granted)
                {
                    var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Photos);
                    storageStatus = results[Permission.Photos];
                }

                if (storageStatus == PermissionStatus.Granted)
                {
                    // Is pick foto supported?
                    if (!CrossMedia.Current.IsPickPhotoSupported)
                    {
                        await CoreMethods.DisplayAlert("No Foto library", ":( No foto library available.", "OK");
                        return false;
                    }

                    // The picked photo is compressed to quality 80 and reduced to the plugin's
                    // Small size before it is copied.
                    MediaFile foto = await CrossMedia.Current.PickPhotoAsync(new PickMediaOptions
                    {
                        CompressionQuality = 80,
                        PhotoSize = PhotoSize.Small
                    });

                    if (foto == null)
                    {
                        return false;
                    }

                    StampFotoPath = foto.Path;
                    // StampFotoPath ends as the path SaveFileToDocumentsFolder returns for a copy
                    // named after the original file, not the picker's own path.
                    StampFotoPath = localFileSystem.SaveFileToDocumentsFolder(foto.Path, Path.GetFileName(foto.Path));

                    return true;
                }
                else
                {
                    await CoreMethods.DisplayAlert("Permissions Denied", "Unable to pick photos.", "OK");
                    return false;
                }
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
                return false;
            }
        }

        /// <summary>
        /// Camera counterpart of PickFoto with the same result rules. It also returns false when no
        /// camera is available or photo capture is unsupported.
        /// </summary>
        private async Task<bool> TakeFoto()
        {
            try
            {
                await CrossMedia.Current.Initialize();

                var cameraStatus = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Camera);
                if (cameraStatus != PermissionStatus.Granted)
                {
                    var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Camera);
                    cameraStatus = results[Permission.Camera];
                }

                if (cameraStatus == PermissionStatus.Granted)
                {
                    if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakePhotoSupported)
                    {
                        await CoreMethods.DisplayAlert("No Camera available", ":( No camera available.", "OK");
                        return false;
                    }

                    // SaveToAlbum keeps the shot in the device album as well as in the copy made
                    // below.
                    MediaFile foto = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions
                    {
                        CompressionQuality = 80,
                        PhotoSize = PhotoSize.Small,
                        SaveToAlbum = true
                    });

                    if (foto == null)
                    {
                        return false;
                    }

                    StampFotoPath = foto.Path;
                    StampFotoPath = localFileSystem.SaveFileToDocumentsFolder(foto.Path, Path.GetFileName(foto.Path));

                    return true;
                }
                else
                {
                    await CoreMethods.DisplayAlert("Permissions Denied", "Unable to take photos.", "OK");
                    return false;
                }
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
                return false;
            }
        }

        /// <summary>
        /// Runs when a page pushed from here pops with data. The receiver dictionary is cleared for
        /// any returned value. A Contact is then added, copied into the fields, and selected as
        /// index Count - 1 (0 for the single entry). It is also counted into ReceiverCount, saved
        /// to the recently-used list and made the template's receiver. Errors are logged, and
        /// values set before a failure remain.
        /// </summary>
        public override void ReverseInit(object returnedData)
        {
            base.ReverseInit(returnedData);

            receiverDict.Clear();

            try
            {
                if (returnedData is Contact contact)
                {
                    if (!receiverDict.ContainsKey(contact.GetHashCode().ToString()))
                    {
                        receiverDict.Add(contact.GetHashCode().ToString(), contact);
                    }

                    Name = contact.Name;
                    Street = contact.FirstAddress.Street;
                    PostalCode = contact.FirstAddress.PostalCode;
                    City = contact.FirstAddress.City;
                    Country = contact.FirstAddress.Country;
                    SetCountryPicker();

                    //ADEV-723 Bereits ausgewählte Adresse soll beim Oeffnen des Adressbuches wieder hervorgehoben werden
                    currentAddressIndex = receiverDict.Count - 1;
                    ReceiverCount = receiverDict.Count.ToString();

                    SaveCurrentAddressToLRUList();

                    App.CurrentTemplate.ReceiverAddress = contact;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }

        /// <summary>
        /// Keeps the picker in step with Country. A country missing from CountryList makes
        /// SelectedCountry, and through its setter Country too, the first entry of
        /// TranslationTables.CountryList.
        /// </summary>
        private void SetCountryPicker()
        {
            if (CountryList.Contains(Country))
            {
                SelectedCountry = Country;
            }
            else
            {
                SelectedCountry = TranslationTables.CountryList[0];
            }
        }

        /// <summary>
        /// One entry per name: the key is "LRU_Address_" + Name and the value is the five fields in
        /// the form name#street#code#city#country. Saving the same name again overwrites the
        /// earlier entry, and an empty Name writes nothing.
        /// </summary>
        private void SaveCurrentAddressToLRUList()
        {
            if (Name != string.Empty)
            {
                string dbKeyLRUAddress = "LRU_Address_" + Name;
                StringBuilder actualAddress_DB_Value = new StringBuilder();
                actualAddress_DB_Value.Append(Name);
                actualAddress_DB_Value.Append("#");
                actualAddress_DB_Value.Append(Street);
                actualAddress_DB_Value.Append("#");
                actualAddress_DB_Value.Append(PostalCode);
                actualAddress_DB_Value.Append("#");
                actualAddress_DB_Value.Append(City);
                actualAddress_DB_Value.Append("#");
                actualAddress_DB_Value.Append(Country);
                databaseService.UpdateDBValue(dbKeyLRUAddress, actualAddress_DB_Value.ToString());
            }
        }

        /// <summary>
        /// Walks the keys in enumeration order and returns the contact at position searchIndex. An
        /// index of -1, or one at or past the count, returns null.
        /// </summary>
        private Contact FindContactByIndex(int searchIndex)
        {
            int currentIndex = 0;
            foreach (string key in receiverDict.Keys)
            {
                if (currentIndex == searchIndex)
                {
                    return receiverDict[key];
                }

                currentIndex++;
            }

            return null;
        }

        /// <summary>
        /// Rewrites the numbered receiver list. Keys ReceiverAddress_0 to ReceiverAddress_99 are
        /// deleted first, then each contact is written to ReceiverAddress_n in '#'-joined form,
        /// with n counting from 0. Writing stops at the first UpdateDBValue that returns false, and
        /// exceptions are logged.
        /// </summary>
        private void SaveReceiverAddressListToDatabase()
        {
            try
            {
                // delete all old entries
                for (int i = 0; i < 100; i++)
                {
                    var dbKeyReceiverList_Address = $"ReceiverAddress_{i}";
                    databaseService.DeleteDBValue(dbKeyReceiverList_Address);
                }

                int currentIndex = 0;
                Contact currentContact = null;
                foreach (string key in receiverDict.Keys)
                {
                    currentContact = receiverDict[key];
                    var dbKeyReceiverList_Address = $"ReceiverAddress_{currentIndex}";

                    StringBuilder actualAddress_DB_Value = new StringBuilder();
                    actualAddress_DB_Value.Append(currentContact.Name);
                    actualAddress_DB_Value.Append("#");
                    actualAddress_DB_Value.Append(currentContact.FirstAddress.Street);
                    actualAddress_DB_Value.Append("#");
                    actualAddress_DB_Value.Append(currentContact.FirstAddress.PostalCode);
                    actualAddress_DB_Value.Append("#");
                    actualAddress_DB_Value.Append(currentContact.FirstAddress.City);
                    actualAddress_DB_Value.Append("#");
                    actualAddress_DB_Value.Append(currentContact.FirstAddress.Country);
                    bool dbOK = databaseService.UpdateDBValue(dbKeyReceiverList_Address, actualAddress_DB_Value.ToString());
                    if (dbOK == false)
                    {
                        break;
                    }
                    else
                    {
                        currentIndex++;
                    }
                }
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
            }
        }

        /// <summary>
        /// Stores the draft address under TemplateData_Draft_Address_ plus the draft key, in the
        /// five-part '#' form that Init parses. The stamp path goes under
        /// TemplateData_Draft_StampImage_ plus the draft key, which Init also reads back.
        /// </summary>
        private void SaveSelectedAddressToDatabase()
        {
            // Empfänger
            string dbKey_Address = "TemplateData_Draft_Address_" + App.CurrentTemplate.DraftDBKey;
            StringBuilder actualAddress_DB_Value = new StringBuilder();
            actualAddress_DB_Value.Append(Name);
            actualAddress_DB_Value.Append("#");
            actualAddress_DB_Value.Append(Street);
            actualAddress_DB_Value.Append("#");
            actualAddress_DB_Value.Append(PostalCode);
            actualAddress_DB_Value.Append("#");
            actualAddress_DB_Value.Append(City);
            actualAddress_DB_Value.Append("#");
            actualAddress_DB_Value.Append(Country);
            string dbValue_Address = actualAddress_DB_Value.ToString();
            databaseService.UpdateDBValue(dbKey_Address, dbValue_Address);

            //Stamp Image
            string dbKey_StampImage = "TemplateData_Draft_StampImage_" + App.CurrentTemplate.DraftDBKey;
            string dbValue_StampImage = StampFotoPath;
            databaseService.UpdateDBValue(dbKey_StampImage, dbValue_StampImage);
        }

        /// <summary>
        /// Restores the draft. The template's receiver is reset to an empty Contact and the country
        /// to the first list entry. If a stored address exists, it is split on '#' and shown. The
        /// stored stamp path, possibly null, goes into StampFotoPath and into the template.
        /// </summary>
        public override void Init(object initData)
        {
            base.Init(initData);

            //ADEV-2420
            string dbKey_Address = "TemplateData_Draft_Address_" + App.CurrentTemplate.DraftDBKey;
            string dbValue_Address = databaseService.ReadDBValue(dbKey_Address);
            App.CurrentTemplate.ReceiverAddress = new Contact();
            App.CurrentTemplate.ReceiverAddress.FirstAddress = new Address();

            //ADEV-3088
            SelectedCountry = TranslationTables.CountryList[0];

            // Parts 0 to 4 map to name, street, postal code, city and country; "n#s#c#t#k" gives
            // Name "n", Street "s", PostalCode "c", City "t" and Country "k", and SetCountryPicker
            // then checks that country against the list.
            if (string.IsNullOrWhiteSpace(dbValue_Address) == false)
            {
                char[] delimiterChars = { '#' };
                string[] addressParts = dbValue_Address.Split(delimiterChars);
                App.CurrentTemplate.ReceiverAddress = new Contact { Name = addressParts[0], FirstAddress = new Address { Street = addressParts[1], PostalCode = addressParts[2], City = addressParts[3], Country = addressParts[4] } };

                Name = App.CurrentTemplate.ReceiverAddress.Name;
                Street = App.CurrentTemplate.ReceiverAddress.FirstAddress.Street;
                PostalCode = App.CurrentTemplate.ReceiverAddress.FirstAddress.PostalCode;
                City = App.CurrentTemplate.ReceiverAddress.FirstAddress.City;
                Country = App.CurrentTemplate.ReceiverAddress.FirstAddress.Country;
                SetCountryPicker();
            }

            // ADEV-2542: Bitte im 1. Schritt einmal anzeigen
            string dbKey_StampImage = "TemplateData_Draft_StampImage_" + App.CurrentTemplate.DraftDBKey;
            string dbValue_StampImage = databaseService.ReadDBValue(dbKey_StampImage);
            StampFotoPath = dbValue_StampImage;
            App.CurrentTemplate.StampImagePath = dbValue_StampImage;
        }

        protected override void ViewIsAppearing(object sender, EventArgs e)
        {
            base.ViewIsAppearing(sender, e);
			// Enables the recently-used button when the database returns at least one entry for
			// the LRU_Address_ prefix; nothing here switches it off.
			if (databaseService.GetLRUAddressList("LRU_Address_").Count > 0)
			{
				IsLRUButtonEnabled = true;
			}
        }

        protected override void ViewIsDisappearing(object sender, EventArgs e)
        {
            base.ViewIsDisappearing(sender, e);
            // Leaving the page also saves the current fields to the recently-used list.
            SaveCurrentAddressToLRUList();
        }

        /// <summary>
        /// Dependencies come in through the constructor. Fields start as empty strings so the blank
        /// checks and Trim calls get strings, ReceiverCount starts at "0", and the recently-used
        /// button stays off until ViewIsAppearing finds entries.
        /// </summary>
        public AddressPageModel(IDatabase database, IUserDialogs userDialogs, ILocalFileSystem localFileSystem)
        {
            userDialogService = userDialogs;
            databaseService = database;
            this.localFileSystem = localFileSystem;

            ReceiverCount = receiverDict.Count.ToString();

            CountryList.AddRange(TranslationTables.CountryList);
            Name = string.Empty;
            Street = string.Empty;
            PostalCode = string.Empty;
            City = string.Empty;
            Country = string.Empty;
            IsLRUButtonEnabled = false;
        }
    }
}
