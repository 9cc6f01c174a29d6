/*
 * Removes every draft that was just ordered, both its files on the device and its stored database
 * entries, and then empties the shopping cart. Init runs once when the page is pushed. It builds a
 * draft key from each cart item and hands it to DeleteDraft. DeleteDraft reads the image count and
 * the file paths from the database, deletes those files through the local file system service, and
 * then deletes the keys. CloseCommand returns to the root page. DraftListPageModel contains the
 * same deletion sequence.
 */
using System;
using Xamarin.Forms;
using FreshMvvm;
using AppStandard.Interfaces;
using Acr.UserDialogs;
using AppStandard.Model;
using System.IO;
using Microsoft.AppCenter.Crashes;

namespace AppStandard
{
    public class ConfirmationPageModel : FreshBasePageModel
    {
        protected IDatabase databaseService;
        protected IUserDialogs userDialogService;
        protected ILocalFileSystem localFileSystem;

        /// <summary>
        /// Only DeleteDraft uses the stored services here: databaseService for reading and deleting
        /// keys, and localFileSystem for deleting files.
        /// </summary>
        public ConfirmationPageModel(IDatabase database, IUserDialogs userDialogs, ILocalFileSystem localFileSystem)
        {

            databaseService = database;
            userDialogService = userDialogs;
            this.localFileSystem = localFileSystem;
        }

        public Command CloseCommand
        {
            get
            {
                // Each read of CloseCommand creates a new Command. It pops to the root page first
                // and only then calls App.SetPageIndex(0).
                return new Command(async () =>
                {
                    await CoreMethods.PopToRoot();
                    App.SetPageIndex(0);
                });
            }
        }

        public override void Init(object initData)
        {
            base.Init(initData);
            // Nach einer Bestellung - Warenkorb mit den Entwürfen löschen
            foreach (var shoppingCartItem in App.ShoppingCartList)
            {
                // The key has the form "TID" + Nr + "#" + Date. For example, Nr 12 and Date d give
                // "TID12#d". This is the same ID#date suffix that the draft list builds from a
                // draft whose ID is "TID12".
                DeleteDraft("TID" + shoppingCartItem.Nr + "#" + shoppingCartItem.Date);
            }
            // The cart is cleared only after the loop, because changing the list while foreach is
            // enumerating it would break the enumeration.
            App.ShoppingCartList.Clear();
        }

        private void DeleteDraft(string draftIDDBKey)
        {
            // Draft Bilder löschen
            string templateCountImagesIDDBKey = "TemplateData_Draft_CountImages_" + draftIDDBKey;
            // The count must be read first, because its key is deleted near the end.
            // Convert.ToInt32 turns a null value into 0, so the loop is skipped. A non-numeric
            // value throws FormatException, and nothing here catches it.
            int numOfMediaViewImages = Convert.ToInt32(databaseService.ReadDBValue(templateCountImagesIDDBKey));

            // Image slots are numbered from 1. A count of 3 visits the keys TemplateData_Image1_…,
            // TemplateData_Image2_… and TemplateData_Image3_….
            for (int i = 1; i <= numOfMediaViewImages; i++)
            {
                // Image Datei löschen
                string imageIDDBKey = "TemplateData_Image" + i + "_" + draftIDDBKey;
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
                        // The name after the first underscore is deleted in the same directory as
                        // well. For example, "edit_pic.jpg" also removes "pic.jpg".
                        fileName = fileName.Substring((fileName.IndexOf('_') + 1));
                        localFileSystem.DeleteImage(directory, fileName);
                    }
                }
                // The placeholder height and width keys are removed only when the database reports
                // that the image key was deleted.
                if (databaseService.DeleteDBValue(imageIDDBKey))
                {
                    string templateDraftPlaceHoldHeightIDDBKey = "TemplateData_PlaceholderHeight_Image" + i + "_" + draftIDDBKey;
                    databaseService.DeleteDBValue(templateDraftPlaceHoldHeightIDDBKey);

                    string templateDraftPlaceHoldWidthIDDBKey = "TemplateData_PlaceholderWidth_Image" + i + "_" + draftIDDBKey;
                    databaseService.DeleteDBValue(templateDraftPlaceHoldWidthIDDBKey);
                }
            }
            // Video-Datei löschen
            string videoIDDBkey = "TemplateData_Video_" + draftIDDBKey;
            string videoDBFilePath = databaseService.ReadDBValue(videoIDDBkey);
            // Unlike the image and stamp checks, which compare only with string.Empty, the video
            // path is also skipped when it is whitespace. The video file is removed through
            // DeleteImage.
            if (!string.IsNullOrWhiteSpace(videoDBFilePath))
            {
                string directory = Path.GetDirectoryName(videoDBFilePath);
                string fileName = Path.GetFileName(videoDBFilePath);
                localFileSystem.DeleteImage(directory, fileName);
            }
            // The key is deleted whether or not a file was found.
            databaseService.DeleteDBValue(videoIDDBkey);


            string deleteDraft_PostcardTextKey = "TemplateData_Draft_PostcardText_" + draftIDDBKey;
            databaseService.DeleteDBValue(deleteDraft_PostcardTextKey);
            string deleteDraft_PostcardFontKey = "TemplateData_Draft_PostcardFont_" + draftIDDBKey;
            databaseService.DeleteDBValue(deleteDraft_PostcardFontKey);
            string deleteDraft_AddressKey = "TemplateData_Draft_Address_" + draftIDDBKey;
            databaseService.DeleteDBValue(deleteDraft_AddressKey);

            // Stamp Image löschen
            string deleteDraft_StampImageKey = "TemplateData_Draft_StampImage_" + draftIDDBKey;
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
                // The side-image keys have no TemplateData prefix; they are the draft key followed
                // by "_FrontSideImage" or "_BackSideImage".
                string sideImagePath = databaseService.ReadDBValue(draftIDDBKey + side);
                if (sideImagePath != string.Empty)
                {
                    localFileSystem.DeleteImage(Path.GetDirectoryName(sideImagePath), Path.GetFileName(sideImagePath));
                }
                databaseService.DeleteDBValue(draftIDDBKey + side);
            }

            string deleteDraft_ID = "TemplateData_Draft_ID_" + draftIDDBKey;
            databaseService.DeleteDBValue(deleteDraft_ID);
            string deleteDraft_DisplayName = "TemplateData_Draft_DisplayName_" + draftIDDBKey;
            databaseService.DeleteDBValue(deleteDraft_DisplayName);
            string deleteDraft_CountImages = "TemplateData_Draft_CountImages_" + draftIDDBKey;
            databaseService.DeleteDBValue(deleteDraft_CountImages);
            string deleteDraft_Template = "TemplateData_Draft_Template_" + draftIDDBKey;
            // Deleting the Template key removes the draft from DraftListPageModel, which lists
            // drafts by the "TemplateData_Draft_Template_" prefix.
            databaseService.DeleteDBValue(deleteDraft_Template);
        }
    }
}
