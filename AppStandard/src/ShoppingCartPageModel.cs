/*
 * Backs the shopping cart page. It keeps the cart items in an observable list, shows their gross
 * total split into net and tax, and lets the user delete an item, check out, start a new postcard
 * or turn an item back into a new draft. The cart passes between pages through the static
 * App.ShoppingCartList: ViewIsAppearing refills the list from it, and additions and deletions
 * write a fresh copy back. A pending addition waits in App.NewShoppingCartItem, is appended once
 * and is then cleared. Duplication runs LoadTemplateData, which fills App.CurrentTemplate from the
 * draft's database entries, then CopyDraftInDatabase, which writes that state under a new
 * timestamped key and copies the image files, and then returns to the root page.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using FreshMvvm;
using AppStandard.Interfaces;

using Xamarin.Forms;
using Microsoft.AppCenter.Crashes;
using Acr.UserDialogs;
using AppStandard.Model;

namespace AppStandard
{
    public class ShoppingCartPageModel : FreshBasePageModel
    {
        #region attributes
        /// <summary>
        /// Injected through the constructor and used by the load, copy and delete steps of
        /// duplication.
        /// </summary>
        protected IDatabase databaseService;
        /// <summary>
        /// Injected through the constructor; shows the duplication alert and the delete
        /// confirmation.
        /// </summary>
        protected IUserDialogs userDialogService;
        #endregion

        #region properties
        ObservableCollection<ShoppingCartItem> shoppingCartList;
        public ObservableCollection<ShoppingCartItem> ShoppingCartList
        {
            get => shoppingCartList;
            set
            {
                shoppingCartList = value;
                RaisePropertyChanged("ShoppingCartList");
            }
        }

        ShoppingCartItem selectedItem;
        /// <summary>
        /// A non-null selection runs ShoppingCartItemSelected at once. The setter raises no change
        /// notification, so setting null only resets the field.
        /// </summary>
        public ShoppingCartItem SelectedItem
        {
            get => selectedItem;
            set
            {
                selectedItem = value;
                if (value != null)
                {
                    ShoppingCartItemSelected.Execute(selectedItem);
                }
            }
        }

        public string allItemsEuro;
        public string AllItemsEuro
        {
            get => allItemsEuro;
            set
            {
                allItemsEuro = value;
                RaisePropertyChanged("AllItemsEuro");
            }
        }

        public string taxEuro;
        public string TaxEuro
        {
            get => taxEuro;
            set
            {
                taxEuro = value;
                RaisePropertyChanged("TaxEuro");
            }
        }

        public string sumEuro;
        public string SumEuro
        {
            // The getter appends "*" to whatever was set, so the bound text always ends in an
            // asterisk, also for the zero text set in the constructor.
            get => sumEuro + "*";
            set
            {
                sumEuro = value;
                RaisePropertyChanged("SumEuro");
            }
        }

        public string taxLabelText;
        public string TaxLabelText
        {
            get => taxLabelText;
            set
            {
                taxLabelText = value;
                RaisePropertyChanged("TaxLabelText");
            }
        }

        public bool isEmptyShoppingCart;
        /// <summary>
        /// SetShoppingCartVisibility keeps this flag and IsFullShoppingCart opposite to each other.
        /// </summary>
        public bool IsEmptyShoppingCart
        {
            get => isEmptyShoppingCart;
            set
            {
                isEmptyShoppingCart = value;
                RaisePropertyChanged("IsEmptyShoppingCart");
            }
        }

        bool isFullShoppingCart;
        public bool IsFullShoppingCart
        {
            get => isFullShoppingCart;
            set
            {
                isFullShoppingCart = value;
                RaisePropertyChanged("IsFullShoppingCart");
            }
        }

        int badgeCount;
        public int BadgeCount
        {
            get => badgeCount;
            set
            {
                badgeCount = value;
                RaisePropertyChanged("BadgeCount");
            }
        }

        /// <summary>
        /// A new Command is built on every read. The handler copies the item's Nr into
        /// App.CurrentTemplate; a null item makes it throw, and the exception is only reported to
        /// App Center crash tracking.
        /// </summary>
        public Command<ShoppingCartItem> ShoppingCartItemSelected
        {
            get
            {
                return new Command<ShoppingCartItem>(
                    selectedItem =>
                    {
                        try
                        {
                            string selID = selectedItem.ID;
                            App.CurrentTemplate.Nr = selectedItem.Nr;
                        }
                        catch (Exception ex)
                        {
                            Crashes.TrackError(ex);
                        }
                    });
            }
        }
        public Command CheckOutCommand
        {
            get
            {
                return new Command(async () =>
                {
                    App.ShoppingCartList = new List<ShoppingCartItem>(ShoppingCartList); // save current list in shared data
                    // The list is cleared after the copy is made. The shared list keeps the items
                    // for the next page while this page shows an empty list, and the next
                    // ViewIsAppearing restores the items from App.ShoppingCartList.
                    ShoppingCartList.Clear();
                    // A logged-in user is passed to the order page. Without one, the login page is
                    // pushed instead with no data, non-modal and animated.
                    if (App.LoginUser != null) 
                    {
                        await CoreMethods.PushPageModel<OrderPageModel>(App.LoginUser);
                    }
                    else
                    {
                        await CoreMethods.PushPageModel<LoginPageModel>(null, false, true);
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
                    // Sets the index that the root page is to show before popping back to it;
                    // DuplicateItem sets 1 in the same way.
                    App.SetPageIndex(0);
                    await CoreMethods.PopToRoot(true); 
                });
            }
        }

        public Command<ShoppingCartItem> DuplicateItemCommand
        {
            get
            {
                // The bool result of DuplicateItem is discarded, so a failure only reaches crash
                // tracking.
                return new Command<ShoppingCartItem>(async (dupItem) =>
                {
                    await DuplicateItem(dupItem);
                });
            }
        }

        /// <summary>
        /// Rebuilds App.CurrentTemplate's layout, images, video, prices, text and font from the
        /// database entries whose keys end in draftID. LayoutBoundsInfo is replaced and
        /// ImageIDPathDict is cleared first, so nothing from the previous template survives in
        /// them. Exceptions are not caught here and pass to DuplicateItem's handler.
        /// </summary>
        void LoadTemplateData(string draftID)
        {
            var toastConfig = new ToastConfig("Vorlage laden....");
            toastConfig.SetBackgroundColor(System.Drawing.Color.FromArgb(226, 6, 19));
            // The toast is shown while the block runs and is disposed when it ends.
            using (UserDialogs.Instance.Toast(toastConfig))
            {

                string key_CountImages = "TemplateData_Draft_CountImages_" + draftID;
                // Convert.ToInt32 returns 0 for null, in which case the loop below never runs, but
                // it throws FormatException for an empty or non-numeric string.
                int countImages = Convert.ToInt32(databaseService.ReadDBValue(key_CountImages));

                // Datenbank lesen
                App.CurrentTemplate.LayoutBoundsInfo = new LayoutBoundsInfo();
                App.CurrentTemplate.LayoutBoundsInfo.LayoutBoundsSingleObjects = new List<LayoutBoundsSingleObject>();

                string key_BackgroundImageName = "TemplateData_Draft_BackgroundImageName_" + draftID;
                string backgroundImageName = databaseService.ReadDBValue(key_BackgroundImageName);
                App.CurrentTemplate.LayoutBoundsInfo.BackgroundImage = backgroundImageName;
                App.CurrentTemplate.LayoutBoundsInfo.TemplateNr = App.CurrentTemplate.Nr;

                App.CurrentTemplate.ImageIDPathDict.Clear();
                // Image slots are numbered from 1 and named "Image1", "Image2", ... as in the layout
                // keys. The copy is keyed by these names, not by the hash codes of whichever
                // template page was built last, which may have other slots.
                for (int i = 1; i <= countImages; i++)
                {
                    string key_ImageIDPath = "TemplateData_Image" + i + "_" + draftID;
                    string imagePath = databaseService.ReadDBValue(key_ImageIDPath);
                    // A slot whose path reads back as empty is left out of both the dictionary and
                    // the layout list, so ImageIDPathDict.Count can be lower than countImages.
                    if (imagePath != string.Empty)
                    {
                        App.CurrentTemplate.ImageIDPathDict.Add("Image" + i, imagePath);
                    }

                    string key_LayoutImageHashCode = "TemplateData_Draft_LayoutImageHashCode_Image" + i + "_" + draftID;
                    string layoutImageHashcode = databaseService.ReadDBValue(key_LayoutImageHashCode);
                    string key_LayoutImageLeft = "TemplateData_Draft_LayoutImageLeft_Image" + i + "_" + draftID;
                    string layoutImageLeft = databaseService.ReadDBValue(key_LayoutImageLeft);
                    string key_LayoutImageTop = "TemplateData_Draft_LayoutImageTop_Image" + i + "_" + draftID;
                    string layoutImageTop = databaseService.ReadDBValue(key_LayoutImageTop);
                    string key_LayoutImageWidth = "TemplateData_Draft_LayoutImageWidth_Image" + i + "_" + draftID;
                    string layoutImageWidth = databaseService.ReadDBValue(key_LayoutImageWidth);
                    string key_LayoutImageHeight = "TemplateData_Draft_LayoutImageHeight_Image" + i + "_" + draftID;
                    string layoutImageHeight = databaseService.ReadDBValue(key_LayoutImageHeight);

                    if (imagePath != string.Empty)
                    {
                        // Convert.ToSingle parses in the current culture, which matches the
                        // ToString calls that write these values in CopyDraftInDatabase; a null
                        // value gives 0 and an empty one throws.
                        App.CurrentTemplate.LayoutBoundsInfo.LayoutBoundsSingleObjects.Add(new LayoutBoundsSingleObject
                        {
                            ImageName = "Image" + i,
                            ImageHashCode = layoutImageHashcode,
                            Left = Convert.ToSingle(layoutImageLeft),
                            Top = Convert.ToSingle(layoutImageTop),
                            Width = Convert.ToSingle(layoutImageWidth),
                            Height = Convert.ToSingle(layoutImageHeight)
                        });
                    }
                }
                string key_Video = "TemplateData_Video_" + draftID;
                string videoValue = databaseService.ReadDBValue(key_Video);
                // A null read also takes the else branch, so VideoPath ends up empty rather than
                // null.
                if (videoValue != string.Empty)
                {
                    App.CurrentTemplate.VideoPath = videoValue;
                }
                else
                {
                    App.CurrentTemplate.VideoPath = string.Empty;
                }

                string key_Price = "TemplateData_Price_" + draftID;
                string priceValue = databaseService.ReadDBValue(key_Price);
                double templatePrice = 0.0;
                // TryParse sets templatePrice to 0 when it fails, so a missing or malformed price
                // loads as 0.0 instead of throwing.
                double.TryParse(priceValue, out templatePrice);
                App.CurrentTemplate.Price = templatePrice;

                string key_VideoPrice = "TemplateData_VideoPrice_" + draftID;
                string videoPriceValue = databaseService.ReadDBValue(key_VideoPrice);
                double templateVideoPrice = 0.0;
                double.TryParse(videoPriceValue, out templateVideoPrice);
                // Handled the same way as the price: a value that does not parse becomes 0.0.
                App.CurrentTemplate.VideoPrice = templateVideoPrice;

                string key_Text = "TemplateData_Draft_PostcardText_" + draftID;
                // Text and font are stored exactly as read, with no check for empty values.
                App.CurrentTemplate.PostcardText = databaseService.ReadDBValue(key_Text);

                string key_Font = "TemplateData_Draft_PostcardFont_" + draftID;
                App.CurrentTemplate.PostcardFont = databaseService.ReadDBValue(key_Font);
            }
        }

        /// <summary>
        /// Copies the cart item's name and number into App.CurrentTemplate and loads its draft. The
        /// draft's entries sit under "TID" + Nr + "#" + Date, but DraftDBKey is set here without
        /// the "TID" prefix; DuplicateItem replaces it before anything is written.
        /// </summary>
        void LoadSelectedTemplateBeforeCopy(ShoppingCartItem dupItem)
        {
            App.CurrentTemplate.DisplayName = dupItem.DisplayName;
            App.CurrentTemplate.Nr = dupItem.Nr;
            App.CurrentTemplate.Logo = Definitions.TemplateLogo;
            App.CurrentTemplate.DraftDBKey = dupItem.Nr + "#" + dupItem.Date;
            string templateDraftKey = "TID" + dupItem.Nr + "#" + dupItem.Date;
            LoadTemplateData(templateDraftKey);
        }
        /// <summary>
        /// Returns true once the copy, the alert and the navigation are done, and false when any
        /// step throws; the exception only goes to crash tracking. The order matters: the template
        /// has to be loaded before DraftDBKey is replaced, because CopyDraftInDatabase writes the
        /// loaded state under whatever DraftDBKey holds at that moment.
        /// </summary>
        private async Task<bool> DuplicateItem(ShoppingCartItem dupItem)
        {
            try
            {
                LoadSelectedTemplateBeforeCopy(dupItem);
                DateTime today = DateTime.Now;
                // The new key ends in the current time, to the second. For Nr "12" it is "TID12#"
                // followed by day.month.year and HH:mm:ss. Two duplications of the same Nr within
                // one second get the same key and write to the same entries.
                App.CurrentTemplate.DraftDBKey = "TID" + dupItem.Nr + "#" + string.Format("{0:d.M.yyyy HH:mm:ss}", today);

                // A failed copy throws on to the handler below, so neither the alert nor the
                // navigation follows it.
                CopyDraftInDatabase();
                // CopyDraftInDatabase wrote an address under the new key; deleting it here leaves
                // the duplicate without a receiver address.
                databaseService.DeleteDBValue("TemplateData_Draft_Address_" + App.CurrentTemplate.DraftDBKey);

                await userDialogService.AlertAsync(new AlertConfig() { Message = TranslationTables.Translate("DuplicateText"), OkText = TranslationTables.Translate("AllPlaceHolderNotFilledOK") });

                // show active page with new item as selected draft
                string draftDisplayName = databaseService.ReadDBValue("TemplateData_Draft_DisplayName_" + App.CurrentTemplate.DraftDBKey);
                // The display name is read back from the entry that CopyDraftInDatabase has just
                // written. Splitting DraftDBKey on '#' gives "TID" + Nr as the ID and the
                // timestamp as DraftDate.
                App.AutomaticSelectedDraftItemAfterDuplication = new DraftItem();
                App.AutomaticSelectedDraftItemAfterDuplication.DraftLogo = Definitions.TemplateLogo;
                App.AutomaticSelectedDraftItemAfterDuplication.DraftName = draftDisplayName;
                App.AutomaticSelectedDraftItemAfterDuplication.DraftDate = App.CurrentTemplate.DraftDBKey.Split('#')[1];
                App.AutomaticSelectedDraftItemAfterDuplication.ID = App.CurrentTemplate.DraftDBKey.Split('#')[0];
                // Index 1 is set before PopToRoot, so the root page comes back at index 1 and not
                // at the 0 used by NewPostcardCommand.
                App.SetPageIndex(1);
                await CoreMethods.PopToRoot(false);

                // Subscribers to "ShowDuplicatedPostCard" get the message only after the pop has
                // finished and AutomaticSelectedDraftItemAfterDuplication has been filled.
                MessagingCenter.Send<ShoppingCartPageModel>(this, "ShowDuplicatedPostCard");

                return true;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                return false;
            }
        }

        public Command<ShoppingCartItem> DeleteItemCommand
        {
            get
            {
                return new Command<ShoppingCartItem>(
                    async (deleteItem) =>
                    {
                        var confirm = await userDialogService.ConfirmAsync(new ConfirmConfig { Message = TranslationTables.Translate("DeleteItemInShoppingCartMsg"), OkText = TranslationTables.Translate("DeleteItemInShoppingCartDelete"), CancelText = TranslationTables.Translate("DeleteItemInShoppingCartCancel") });
                        // The item is removed only when the user confirms, and prices are
                        // recalculated only when DeleteItem reports success.
                        if (confirm == true)
                        {
                            if (DeleteItem(deleteItem) == true)
                            {
                                CalcPrice();
                            }
                        }
                    });
            }
        }

        /// <summary>
        /// Removes the first item whose ID matches deleteItem.ID, then refreshes the shared copy
        /// and the visibility flags. With no match the list stays as it is, but the method still
        /// returns true. Only an exception gives false, for example a null deleteItem when the cart
        /// is not empty.
        /// </summary>
        bool DeleteItem(ShoppingCartItem deleteItem)
        {
            try
            {
                // find the index of the item in the list
                int deleteItemIndexInList = -1;
                int currentIndex = 0;
                foreach (var cartItem in ShoppingCartList)
                {
                    // Items are matched by ID, not by reference, so a different object with the
                    // same ID also finds its entry.
                    if (cartItem.ID == deleteItem.ID)
                    {
                        deleteItemIndexInList = currentIndex;
                        break;
                    }
                    currentIndex++;
                }
                if (deleteItemIndexInList >= 0)
                {
                    ShoppingCartList.RemoveAt(deleteItemIndexInList);
                }
                // save current shopping cart in app data
                App.ShoppingCartList = new List<ShoppingCartItem>(ShoppingCartList);
                SetShoppingCartVisibility();

                return true;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                return false;
            }

        }

        #endregion

        #region public methods
        /// <summary>
        /// The empty list and the zero price texts are set before SetShoppingCartVisibility runs,
        /// because that method reads the list and would fail on null. The instance also stores
        /// itself in App.ShoppingCartPageModel, so code that holds App can reach it.
        /// </summary>
        public ShoppingCartPageModel(IDatabase database, IUserDialogs userDialogs)
        {
            ShoppingCartList = new ObservableCollection<ShoppingCartItem>();
            AllItemsEuro = "0,00" + TranslationTables.Translate("Currency");
            TaxEuro = "0,00" + TranslationTables.Translate("Currency");
            SumEuro = "0,00" + TranslationTables.Translate("Currency");
            // The tax label is fixed at construction from Definitions.MwStValue, the same rate
            // that CalcPrice uses.
            TaxLabelText = TranslationTables.Translate("TaxLabel") + Definitions.MwStValue + " %";
            BadgeCount = 3;
            this.databaseService = database;
            this.userDialogService = userDialogs;

            SetShoppingCartVisibility();
            App.ShoppingCartPageModel = this;
        }

        /// <summary>
        /// Appends the pending App.NewShoppingCartItem once and clears it, so a second call does
        /// not add it again. Prices are recalculated even when nothing is pending.
        /// </summary>
        public void Handle_UpdateShoppingCart(object sender, EventArgs e)
        {
            if (App.NewShoppingCartItem != null)
            {
                ShoppingCartList.Add(App.NewShoppingCartItem);
                App.NewShoppingCartItem = null;
                // save current shopping cart in app data
                App.ShoppingCartList = new List<ShoppingCartItem>(ShoppingCartList);
                SetShoppingCartVisibility();
            }
            CalcPrice();
        }

        /// <summary>
        /// An empty list sets the empty state and any items set the full one. The method reads the
        /// backing field, so the list must already exist.
        /// </summary>
        public void SetShoppingCartVisibility()
        {
            if (shoppingCartList.Count == 0)
            {
                IsEmptyShoppingCart = true;
                IsFullShoppingCart = false;
            }
            else
            {
                IsEmptyShoppingCart = false;
                IsFullShoppingCart = true;
            }
        }

        /// <summary>
        /// A waiting App.ShoppingCartList is loaded into the page and then set to null, so the same
        /// saved list is not loaded twice. The shared copy is written again at the end, so after
        /// every appearance it holds the current items.
        /// </summary>
        protected override void ViewIsAppearing(object sender, EventArgs e)
        {
            base.ViewIsAppearing(sender, e);
            if (App.ShoppingCartList != null)
            {
                shoppingCartList.Clear();
                foreach (var item in App.ShoppingCartList)
                {
                    ShoppingCartList.Add(item);
                }
                App.ShoppingCartList = null;
            }
            // A pending new item is picked up here only on iOS; on other platforms it stays in
            // App.NewShoppingCartItem until Handle_UpdateShoppingCart runs.
            if (Device.RuntimePlatform == Device.iOS)
            {
                if (App.NewShoppingCartItem != null)
                {
                    ShoppingCartList.Add(App.NewShoppingCartItem);
                    App.NewShoppingCartItem = null;
                }
            }
            App.ShoppingCartList = new List<ShoppingCartItem>(ShoppingCartList);
            CalcPrice();
            SetShoppingCartVisibility();
        }
        /// <summary>
        /// Adds each item's ItemSumEuroValue, plus its ExtraSumEuroValue when that is positive,
        /// treats the total as gross and takes out the tax it contains. For a rate of 19 and a
        /// gross of 11.90: 11.90 / 119 * 100 = 10.00, so the tax is 1.90 and the net is 10.00. The
        /// net is gross minus the rounded tax, so net and tax always add up to the shown sum.
        /// </summary>
        public void CalcPrice()
        {
            double taxValue = 0.0;
            double sumValue = 0.0;
            foreach (ShoppingCartItem item in ShoppingCartList)
            {
                sumValue += item.ItemSumEuroValue;
                if (item.ExtraSumEuroValue > 0.0)
                {
                    sumValue += item.ExtraSumEuroValue;
                }
            }
            // The gross is rounded before the tax is taken from it, so the tax is based on the
            // same value that SumEuro shows.
            sumValue = Math.Round(sumValue, 2);
            taxValue = Math.Round(sumValue - (sumValue / (100 + Definitions.MwStValue)) * 100, 2);

            TaxEuro = taxValue.ToString("0.00") + TranslationTables.Translate("Currency");
            AllItemsEuro = (sumValue - taxValue).ToString("0.00") + TranslationTables.Translate("Currency");
            SumEuro = sumValue.ToString("0.00") + TranslationTables.Translate("Currency");
        }

        /// <summary>
        /// Writes App.CurrentTemplate under keys built from its current DraftDBKey, matching the
        /// keys that LoadTemplateData reads, and copies each image file to a new GUID-named file in
        /// the same directory. Any exception is reported and rethrown to the caller; entries and
        /// files written before it stay in place.
        /// </summary>
        void CopyDraftInDatabase()
        {
            try
            {
                // save new copy in database
                string templateKey = "TemplateData_Draft_Template_" + App.CurrentTemplate.DraftDBKey;
                string templateValue = App.CurrentTemplate.DraftDBKey;
                // The template entry stores the draft key itself as its value.
                databaseService.UpdateDBValue(templateKey, templateValue);

                string countImagesKey = "TemplateData_Draft_CountImages_" + App.CurrentTemplate.DraftDBKey;
                // A card in the cart has every slot filled, so the loaded images are its slots.
                string countImagesValue = App.CurrentTemplate.ImageIDPathDict.Count.ToString();
                databaseService.UpdateDBValue(countImagesKey, countImagesValue);

                string draftIDKey = "TemplateData_Draft_ID_" + App.CurrentTemplate.DraftDBKey;
                string draftIDValue = App.CurrentTemplate.Nr;
                databaseService.UpdateDBValue(draftIDKey, draftIDValue);

                string draftDisplayNameKey = "TemplateData_Draft_DisplayName_" + App.CurrentTemplate.DraftDBKey;
                string draftDisplayNameValue = App.CurrentTemplate.DisplayName;
                databaseService.UpdateDBValue(draftDisplayNameKey, draftDisplayNameValue);

                foreach (string imageName in App.CurrentTemplate.ImageIDPathDict.Keys)
                {
                    // LoadTemplateData keyed the images by their slot name ("ImageN").
                    string imagePathKey = "TemplateData_" + imageName + "_" + App.CurrentTemplate.DraftDBKey;
                    string imagePath = App.CurrentTemplate.ImageIDPathDict[imageName];
                    // The new name is a GUID plus the source extension, so "/d/a.jpg" becomes
                    // "/d/<guid>.jpg". File.Copy without overwrite throws if the target already
                    // exists.
                    string newImgPath_noPrefix = Guid.NewGuid().ToString() + System.IO.Path.GetExtension(imagePath);
                    string imageDirectory = System.IO.Path.GetDirectoryName(imagePath);
                    string imageFilename = System.IO.Path.GetFileName(imagePath);
                    // For "/d/P_B.jpg", the file itself is copied to "/d/Q_N.jpg" and "/d/B.jpg"
                    // is copied to "/d/N.jpg", where N and Q are new GUIDs, and "/d/Q_N.jpg" is
                    // stored. The part after the first '_' must name an existing file in the same
                    // directory, or File.Copy throws. The stored name keeps this form, since
                    // "/d/N.jpg" now exists.
                    if (imageFilename.Contains("_"))
                    {
                        // gibt es schon mehrere Kopien von diesem Image, dann erste Kopie davon behalten
                        string guidNamePart = Guid.NewGuid().ToString();
                        System.IO.File.Copy(imagePath, System.IO.Path.Combine(imageDirectory, guidNamePart + "_" + newImgPath_noPrefix));
                        imageFilename = imageFilename.Substring(imageFilename.IndexOf('_') + 1);
                        System.IO.File.Copy(System.IO.Path.Combine(imageDirectory, imageFilename), System.IO.Path.Combine(imageDirectory, newImgPath_noPrefix));
                        databaseService.UpdateDBValue(imagePathKey, System.IO.Path.Combine(imageDirectory, guidNamePart + "_" + newImgPath_noPrefix));
                    }
                    else
                    {
                        // es gibt noch keine Kopie, dann normale Kopie des Image erzeugen
                        System.IO.File.Copy(System.IO.Path.Combine(imageDirectory, imageFilename), System.IO.Path.Combine(imageDirectory, newImgPath_noPrefix));
                        // Without an underscore the stored path is the plain GUID copy.
                        databaseService.UpdateDBValue(imagePathKey, System.IO.Path.Combine(imageDirectory, newImgPath_noPrefix));
                    }
                }

                // Datenbank schreiben
                string bgImageKey = "TemplateData_Draft_BackgroundImageName_" + App.CurrentTemplate.DraftDBKey;
                string bgImageValue = App.CurrentTemplate.LayoutBoundsInfo.BackgroundImage;
                databaseService.UpdateDBValue(bgImageKey, bgImageValue);

                // Layout entries are keyed by ImageName, so only the slots that LoadTemplateData
                // kept are written. The floats are written with ToString in the current culture.
                foreach (var layoutObj in App.CurrentTemplate.LayoutBoundsInfo.LayoutBoundsSingleObjects)
                {
                    string layoutImageHashCodeKey = "TemplateData_Draft_LayoutImageHashCode_" + layoutObj.ImageName + "_" + App.CurrentTemplate.DraftDBKey;
                    string layoutImageHashCodeValue = layoutObj.ImageHashCode;
                    databaseService.UpdateDBValue(layoutImageHashCodeKey, layoutImageHashCodeValue);

                    string layoutImageLeftKey = "TemplateData_Draft_LayoutImageLeft_" + layoutObj.ImageName + "_" + App.CurrentTemplate.DraftDBKey;
                    string layoutImageLeftValue = layoutObj.Left.ToString();
                    databaseService.UpdateDBValue(layoutImageLeftKey, layoutImageLeftValue);

                    string layoutImageTopKey = "TemplateData_Draft_LayoutImageTop_" + layoutObj.ImageName + "_" + App.CurrentTemplate.DraftDBKey;
                    string layoutImageTopValue = layoutObj.Top.ToString();
                    databaseService.UpdateDBValue(layoutImageTopKey, layoutImageTopValue);

                    string layoutImageWidthKey = "TemplateData_Draft_LayoutImageWidth_" + layoutObj.ImageName + "_" + App.CurrentTemplate.DraftDBKey;
                    string layoutImageWidthValue = layoutObj.Width.ToString();
                    databaseService.UpdateDBValue(layoutImageWidthKey, layoutImageWidthValue);

                    string layoutImageHeightKey = "TemplateData_Draft_LayoutImageHeight_" + layoutObj.ImageName + "_" + App.CurrentTemplate.DraftDBKey;
                    string layoutImageHeightValue = layoutObj.Height.ToString();
                    databaseService.UpdateDBValue(layoutImageHeightKey, layoutImageHeightValue);
                }

                string videoKey = "TemplateData_Video_" + App.CurrentTemplate.DraftDBKey;
                // An empty or null video path writes no entry under the new key.
                if (!string.IsNullOrEmpty(App.CurrentTemplate.VideoPath))
                {
                    databaseService.UpdateDBValue(videoKey, App.CurrentTemplate.VideoPath);
                    App.CurrentTemplate.VideoPath = App.CurrentTemplate.VideoPath;
                }

                string priceKey = "TemplateData_Price_" + App.CurrentTemplate.DraftDBKey;
                // Price.ToString uses the current culture, which matches the double.TryParse in
                // LoadTemplateData.
                string priceValue = App.CurrentTemplate.Price.ToString();
                databaseService.UpdateDBValue(priceKey, priceValue);

                string priceVideoKey = "TemplateData_VideoPrice_" + App.CurrentTemplate.DraftDBKey;
                string priceVideoValue = App.CurrentTemplate.VideoPrice.ToString();
                databaseService.UpdateDBValue(priceVideoKey, priceVideoValue);

                string textKey = "TemplateData_Draft_PostcardText_" + App.CurrentTemplate.DraftDBKey;
                string textValue = App.CurrentTemplate.PostcardText;
                databaseService.UpdateDBValue(textKey, textValue);

                string fontKey = "TemplateData_Draft_PostcardFont_" + App.CurrentTemplate.DraftDBKey;
                string fontValue = App.CurrentTemplate.PostcardFont;
                databaseService.UpdateDBValue(fontKey, fontValue);

                string addressKey = "TemplateData_Draft_Address_" + App.CurrentTemplate.DraftDBKey;
                var addressValue = new StringBuilder();
                // The address is stored as "Name#Street#PostalCode#City#Country"; values that
                // contain '#' would break the split when the address is read back. A template
                // that never reached the address page has no receiver and gives empty fields.
                addressValue.Append(App.CurrentTemplate.ReceiverAddress?.Name);
                addressValue.Append("#");
                addressValue.Append(App.CurrentTemplate.ReceiverAddress?.FirstAddress.Street);
                addressValue.Append("#");
                addressValue.Append(App.CurrentTemplate.ReceiverAddress?.FirstAddress.PostalCode);
                addressValue.Append("#");
                addressValue.Append(App.CurrentTemplate.ReceiverAddress?.FirstAddress.City);
                addressValue.Append("#");
                addressValue.Append(App.CurrentTemplate.ReceiverAddress?.FirstAddress.Country);
                databaseService.UpdateDBValue(addressKey, addressValue.ToString());

                string stampImageKey = "TemplateData_Draft_StampImage_" + App.CurrentTemplate.DraftDBKey;
                // Neither LoadTemplateData nor LoadSelectedTemplateBeforeCopy sets StampImagePath
                // or ReceiverAddress, so the values written here are whatever App.CurrentTemplate
                // held before the duplication started.
                string stampImageValue = App.CurrentTemplate.StampImagePath;
                databaseService.UpdateDBValue(stampImageKey, stampImageValue);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                // A bare throw passes the original exception, with its stack trace, on to
                // DuplicateItem's handler.
                throw;
            }
        }
        #endregion
    }
}
