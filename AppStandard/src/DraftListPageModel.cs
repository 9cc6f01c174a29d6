/*
 * Shows the saved drafts, opens one in the editor that matches its stored template type, and
 * deletes drafts together with their files and database keys. LoadDraftList rebuilds the list from
 * database keys each time the page appears and after each deletion. It then sets two opposite
 * flags that tell the view whether the list is empty. Selecting an item, either by the user or
 * automatically after a MessagingCenter message from ShoppingCartPageModel, runs DraftSelected.
 * Deletion is refused while the draft is in the shopping cart and otherwise needs the user's
 * confirmation.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading.Tasks;
using Acr.UserDialogs;
using AppStandard.Interfaces;
using AppStandard.Model;
using FreshMvvm;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Xamarin.Forms;

namespace AppStandard
{
    public class DraftListPageModel : FreshBasePageModel
    {
        protected IDatabase databaseService;
        protected IUserDialogs userDialogService;
        protected ILocalFileSystem localFileSystem;

        /// <summary>
        /// The setter raises PropertyChanged, so assigning a whole new collection in LoadDraftList
        /// refreshes the binding.
        /// </summary>
        private ObservableCollection<DraftItem> draftList;
        public ObservableCollection<DraftItem> DraftList
        {
            get
            {
                return draftList;
            }
            set
            {
                draftList = value;
                this.RaisePropertyChanged("DraftList");
            }
        }

        private DraftItem selectedItem;
        public DraftItem SelectedItem
        {
            get
            {
                return selectedItem;
            }
            set
            {
                selectedItem = value;
                // Setting null only stores the value; it does not navigate.
                if (value != null)
                {
                    // #893 - manuell gewähltes Exemplar beim Abriste unterbinden
                    App.AutomaticSelectedDraftItemAfterDuplication = null;

                    // The selectedItem field is assigned before this call, and DraftSelected reads
                    // the draft name from that field.
                    DraftSelected.Execute(selectedItem);
                }
            }
        }

        /// <summary>
        /// IsEmptyDraftList and IsFullDraftList are always set as a pair with opposite values by
        /// SetDraftListVisibility.
        /// </summary>
        public bool isEmptyDraftList = false;
        public bool IsEmptyDraftList
        {
            get
            {
                return isEmptyDraftList;
            }
            set
            {
                isEmptyDraftList = value;
                this.RaisePropertyChanged("IsEmptyDraftList");
            }
        }


        private bool isFullDraftList = false;
        public bool IsFullDraftList
        {
            get
            {
                return isFullDraftList;
            }
            set
            {
                isFullDraftList = value;
                this.RaisePropertyChanged("IsFullDraftList");
            }
        }

        /// <summary>
        /// DraftList must not be null here; the constructor and LoadDraftList make sure it is set.
        /// </summary>
        public void SetDraftListVisibility()
        {
            if (this.DraftList.Count == 0)
            {
                this.IsEmptyDraftList = true;
                this.IsFullDraftList = false;
            }
            else
            {
                this.IsEmptyDraftList = false;
                this.IsFullDraftList = true;
            }
        }

        public Command<DraftItem> DraftSelected
        {
            get
            {
                // Each read of DraftSelected creates a new Command.
                return new Command<DraftItem>(async (selectedDraft) =>
                {
                    try
                    {
                        string draftIDDBKey = "TemplateData_Draft_ID_" + selectedDraft.ID + "#" + selectedDraft.DraftDate;
                        // The value stored under the Draft_ID key is the template type code that
                        // selects the editor page.
                        string templateType = databaseService.ReadDBValue(draftIDDBKey);
                        switch (templateType)
                        {
                            case "1001":
                                {
                                    // The init data is "LoadTemplateMode_" + ID#date + "_" + type
                                    // + "_" + name. For example, ID TID7, date d, type 1001 and
                                    // name Sea give "LoadTemplateMode_TID7#d_1001_Sea".
                                    await CoreMethods.PushPageModel<TemplateAPageModel>("LoadTemplateMode_" + selectedDraft.ID + "#" + selectedDraft.DraftDate
                                        + "_" + templateType + "_" + this.selectedItem.DraftName
                                        );
                                    break;
                                }
                            case "1002":
                                {
                                    await CoreMethods.PushPageModel<TemplateBPageModel>("LoadTemplateMode_" + selectedDraft.ID + "#" + selectedDraft.DraftDate
                                          + "_" + templateType + "_" + this.selectedItem.DraftName
                                          );
                                    break;
                                }
                            case "1003":
                                {
                                    await CoreMethods.PushPageModel<TemplateCPageModel>("LoadTemplateMode_" + selectedDraft.ID + "#" + selectedDraft.DraftDate
                                          + "_" + templateType + "_" + this.selectedItem.DraftName
                                          );
                                    break;
                                }
                            case "1004":
                                {
                                    await CoreMethods.PushPageModel<TemplateDPageModel>("LoadTemplateMode_" + selectedDraft.ID + "#" + selectedDraft.DraftDate
                                        + "_" + templateType + "_" + this.selectedItem.DraftName
                                        );
                                    break;
                                }
                            case "1005":
                                {
                                    await CoreMethods.PushPageModel<TemplateEPageModel>("LoadTemplateMode_" + selectedDraft.ID + "#" + selectedDraft.DraftDate
                                         + "_" + templateType + "_" + this.selectedItem.DraftName
                                         );
                                    break;
                                }
                            // An unknown or missing type code leaves the page where it is, and no
                            // message is shown.
                            default:
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception, such as a null selectedDraft, is reported to App Center
                        // and then swallowed.
                        Crashes.TrackError(ex);

                    }
                });
            }
        }

        public Command NewPostcardCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // This uses the reverse order of CloseCommand in ConfirmationPageModel:
                    // App.SetPageIndex(0) runs before PopToRoot.
                    App.SetPageIndex(0);
                    await CoreMethods.PopToRoot();
                });
            }
        }

        public Command<DraftItem> DeleteDraftCommand
        {
            get
            {
                return new Command<DraftItem>(async (deleteDraft) =>
                {
                    // The boolean result is not used; the list is already reloaded inside
                    // DeleteDraft.
                    await DeleteDraft(deleteDraft);
                });
            }
        }

        private async Task<bool> DeleteDraft(DraftItem deleteDraftItem)
        {
            // zuerst testen ob dieser Entwurf im Warenkorb schon aufgenommen ist
            string deleteDraftKey = deleteDraftItem.ID + "#" + deleteDraftItem.DraftDate;
            bool found = false;
            if (App.ShoppingCartList != null)
            {
                foreach (ShoppingCartItem item in App.ShoppingCartList)
                {
                    string searchKey = "TID" + item.Nr + "#" + item.Date;
                    // A match needs the draft ID to equal "TID" + Nr and the dates to be equal.
                    // The loop does not stop at the first hit, but the result is the same.
                    if (searchKey.Equals(deleteDraftKey))
                    {
                        found = true;
                    }
                }
            }

            if (found)
            {
                // eine in den Warenkorb aufgenommene Vorlage darf nicht gelöscht werden
                await userDialogService.AlertAsync(TranslationTables.Translate("MsgAlertDraftInCartText"), TranslationTables.Translate("MsgAlertDraftInCartTitle"), "OK");
                // A draft in the cart is never deleted; only the alert is shown.
                return false;
            }
            else
            {
                bool confirmation = await userDialogService.ConfirmAsync(new ConfirmConfig()
                {
                    Message = TranslationTables.Translate("DeleteDraftQuestion1") + " '" + deleteDraftItem.DraftName + " (" + deleteDraftItem.DraftDate + ")" + "'" + TranslationTables.Translate("DeleteDraftQuestion2"),
                    OkText = TranslationTables.Translate("DeleteDraft"),
                    CancelText = TranslationTables.Translate("SourceCancelLabel")

                });
                if (confirmation)
                {
                    // The toast stays open for the whole using block and is disposed once all
                    // files and keys are gone.
                    using (var progress = UserDialogs.Instance.Toast(new ToastConfig("Vorlage löschen....").SetBackgroundColor(System.Drawing.Color.FromArgb(0xE2, 0x06, 0x13))))
                    {
                        //delete Database and Data

                        // Draft Bilder löschen
                        string templateCountImagesIDDBKey = "TemplateData_Draft_CountImages_" + deleteDraftKey;
                        // The count is read before its key is deleted further down. A null value
                        // gives 0 images, and a non-numeric value throws FormatException out of
                        // the command.
                        int numOfMediaViewImages = Convert.ToInt32(databaseService.ReadDBValue(templateCountImagesIDDBKey));

                        for (int i = 1; i <= numOfMediaViewImages; i++)
                        {
                            // Image Datei löschen
                            string imageIDDBKey = "TemplateData_Image" + i + "_" + deleteDraftKey;
                            string imageDBFilePath = databaseService.ReadDBValue(imageIDDBKey);
                            if (imageDBFilePath != string.Empty)
                            {
                                string directory = Path.GetDirectoryName(imageDBFilePath);
                                string fileName = Path.GetFileName(imageDBFilePath);

                                // Die editierten Dateien können inkl. Unterverzeichnis gelöscht werden
                                localFileSystem.DeleteImage(directory, fileName);

                                // Die Original-Dateien sind immer ohne Unterverzeichnis vorhanden
                                if (fileName.Contains("_"))
                                {
                                    // The part after the first underscore is deleted as a second
                                    // file. For example, "edit_pic.jpg" also removes "pic.jpg" in
                                    // the same directory.
                                    fileName = fileName.Substring((fileName.IndexOf('_') + 1));
                                    localFileSystem.DeleteImage(directory, fileName);
                                }
                            }
                            // Löschen der zusätzlichen Werte PlaceholderHeight/PlaceholderWidth - #881
                            if (databaseService.DeleteDBValue(imageIDDBKey))
                            {
                                string templateDraftPlaceHoldHeightIDDBKey = "TemplateData_PlaceholderHeight_Image" + i + "_" + deleteDraftKey;
                                databaseService.DeleteDBValue(templateDraftPlaceHoldHeightIDDBKey);

                                string templateDraftPlaceHoldWidthIDDBKey = "TemplateData_PlaceholderWidth_Image" + i + "_" + deleteDraftKey;
                                databaseService.DeleteDBValue(templateDraftPlaceHoldWidthIDDBKey);
                            }
                        }
                        // Video-Datei löschen
                        string videoIDDBkey = "TemplateData_Video_" + deleteDraftKey;
                        string videoDBFilePath = databaseService.ReadDBValue(videoIDDBkey);
                        if (!string.IsNullOrWhiteSpace(videoDBFilePath))
                        {
                            string directory = Path.GetDirectoryName(videoDBFilePath);
                            string fileName = Path.GetFileName(videoDBFilePath);
                            localFileSystem.DeleteImage(directory, fileName);
                        }
                        // The video key is removed even when no file path was stored.
                        databaseService.DeleteDBValue(videoIDDBkey);


                        string deleteDraft_PostcardTextKey = "TemplateData_Draft_PostcardText_" + deleteDraftKey;
                        databaseService.DeleteDBValue(deleteDraft_PostcardTextKey);
                        string deleteDraft_PostcardFontKey = "TemplateData_Draft_PostcardFont_" + deleteDraftKey;
                        databaseService.DeleteDBValue(deleteDraft_PostcardFontKey);
                        string deleteDraft_AddressKey = "TemplateData_Draft_Address_" + deleteDraftKey;
                        databaseService.DeleteDBValue(deleteDraft_AddressKey);

                        // Stamp Image löschen
                        string deleteDraft_StampImageKey = "TemplateData_Draft_StampImage_" + deleteDraftKey;
                        string deleteDraft_StampImagePath = databaseService.ReadDBValue(deleteDraft_StampImageKey);
                        if (deleteDraft_StampImagePath != string.Empty)
                        {
                            string directory = Path.GetDirectoryName(deleteDraft_StampImagePath);
                            string fileName = Path.GetFileName(deleteDraft_StampImagePath);
                            localFileSystem.DeleteImage(directory, fileName);

                        }
                        databaseService.DeleteDBValue(deleteDraft_StampImageKey);

                        // Vorder- und Rückseite löschen
                        foreach (string side in new[] { "_FrontSideImage", "_BackSideImage" })
                        {
                            // The side-image keys carry no TemplateData prefix, which is the same
                            // format that LoadDraftList reads the front image from.
                            string sideImagePath = databaseService.ReadDBValue(deleteDraftKey + side);
                            if (sideImagePath != string.Empty)
                            {
                                localFileSystem.DeleteImage(Path.GetDirectoryName(sideImagePath), Path.GetFileName(sideImagePath));
                            }
                            databaseService.DeleteDBValue(deleteDraftKey + side);
                        }

                        string deleteDraft_ID = "TemplateData_Draft_ID_" + deleteDraftKey;
                        databaseService.DeleteDBValue(deleteDraft_ID);
                        string deleteDraft_DisplayName = "TemplateData_Draft_DisplayName_" + deleteDraftKey;
                        databaseService.DeleteDBValue(deleteDraft_DisplayName);
                        string deleteDraft_CountImages = "TemplateData_Draft_CountImages_" + deleteDraftKey;
                        databaseService.DeleteDBValue(deleteDraft_CountImages);
                        string deleteDraft_Template = "TemplateData_Draft_Template_" + deleteDraftKey;
                        // After this key is gone, the draft no longer appears in the prefix search
                        // in LoadDraftList.
                        databaseService.DeleteDBValue(deleteDraft_Template);
                    }

                    // The list is reloaded after the toast is disposed, so the deleted draft
                    // disappears from the view.
                    LoadDraftList();
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        private void LoadDraftList()
        {
            // list of all drafts
            string templateIDDBKey = "TemplateData_Draft_Template_";
            // Each returned entry is used directly as the ID#date draft key. It is prefixed for
            // the display-name lookup and split on '#'.
            List<string> draftKeyList = databaseService.ReadStartWithDBValue(templateIDDBKey);

            ISystemHelper helper = DependencyService.Get<ISystemHelper>();

            // The old collection is emptied, then replaced in one step with a new one, so the view
            // gets a single PropertyChanged instead of one notification per item.
            this.DraftList.Clear();

            var draftItemList = new List<DraftItem>();
            //foreach draft entry
            foreach (var draft in draftKeyList)
            {
                string displayNameDBKey = "TemplateData_Draft_DisplayName_" + draft;
                string draftDisplayName = databaseService.ReadDBValue(displayNameDBKey);

                // set logo by template
                string logoImage = Definitions.TemplateLogo;
                // These checks run in order and do not stop early, so a later matching template
                // name would override an earlier one. The comparison is case-insensitive through
                // ToUpper, and a null display name throws.
                if (draftDisplayName.ToUpper() == TranslationTables.Translate("TemplateName1").ToUpper())
                {
                    logoImage = Definitions.DraftLogo1;
                }
                if (draftDisplayName.ToUpper() == TranslationTables.Translate("TemplateName2").ToUpper())
                {
                    logoImage = Definitions.DraftLogo2;
                }
                if (draftDisplayName.ToUpper() == TranslationTables.Translate("TemplateName3").ToUpper())
                {
                    logoImage = Definitions.DraftLogo3;
                }
                if (draftDisplayName.ToUpper() == TranslationTables.Translate("TemplateName4").ToUpper())
                {
                    logoImage = Definitions.DraftLogo4;
                }
                if (draftDisplayName.ToUpper() == TranslationTables.Translate("TemplateName5").ToUpper())
                {
                    logoImage = Definitions.DraftLogo5;
                }

                // showDraft only when TemplateData_Draft_Image exists
                string imageIDDBKey = draft + "_FrontSideImage";
                string imagePath = databaseService.ReadDBValue(imageIDDBKey);
                // A draft whose front-side image file does not exist is left out of the list
                // entirely, even though its keys remain.
                if (helper.FileExists(imagePath))
                {
                    if (imagePath != string.Empty)
                    {
                        // An existing front-side image replaces the template logo as the list
                        // thumbnail.
                        logoImage = imagePath;
                    }

                    DraftItem draftItem = new DraftItem
                    {
                        DraftLogo = logoImage,
                        DraftName = draftDisplayName,
                        DraftDate = draft.Split(new char[] { '#' })[1],
                        ID = draft.Split(new char[] { '#' })[0]
                    };

                    draftItemList.Add(draftItem);
                }
            }
            this.DraftList = new ObservableCollection<DraftItem>(draftItemList);

            // The flags are updated after the new collection is set, so they reflect the final
            // count.
            this.SetDraftListVisibility();
        }

        protected override void ViewIsAppearing(object sender, EventArgs e)
        {
            base.ViewIsAppearing(sender, e);
            // The list is reloaded each time the page appears, so drafts saved or deleted on other
            // pages show up.
            LoadDraftList();
        }

        public DraftListPageModel(IDatabase database, IUserDialogs userDialogs, ILocalFileSystem localFileSystem)
        {
            // The collection is created before anything else runs, so SetDraftListVisibility and
            // LoadDraftList never see a null list.
            DraftList = new ObservableCollection<DraftItem>();
            databaseService = database;
            userDialogService = userDialogs;
            this.localFileSystem = localFileSystem;

            // added #890
            MessagingCenter.Subscribe<ShoppingCartPageModel>(this, "ShowDuplicatedPostCard",
                         (sender) =>
                         {
                             // Without a pending item, the message is ignored.
                             if (App.AutomaticSelectedDraftItemAfterDuplication != null)
                             {
                                 // #893 - automatische Selektion unmittelbar nach dem Abriste an dieser Stelle initiieren
                                 SelectedItem = App.AutomaticSelectedDraftItemAfterDuplication;
                             }
                         });
        }
    }
}
