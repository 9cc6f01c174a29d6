/*
 * Turns the current template draft into a shopping cart item and sends the user to the cart. The
 * constructor wires UpdateShoppingCart to the app's shared shopping cart page model.
 * ShowShoppingCartPage shows a one-time hint and builds the item from App.CurrentTemplate and
 * stored draft values. It places the item in App.NewShoppingCartItem, navigates, and on Android
 * raises the event.
 */
using AppStandard.Interfaces;
using AppStandard.Model;
using Acr.UserDialogs;
using FreshMvvm;
using System;
using Xamarin.Forms;
using SkiaSharp;

namespace AppStandard
{
    public class PreviewPageModel : FreshBasePageModel
    {
        public IDatabase databaseService; 
        public ILocalFileSystem localFileSystem;
        IUserDialogs userDialogService;

        public PreviewPageModel(IDatabase database, ILocalFileSystem localFileSystem, IUserDialogs userDialogService) : base()
        {
            this.localFileSystem = localFileSystem;
            this.databaseService = database;
            this.userDialogService = userDialogService;

            // Every instance adds its own handler, and App.ShoppingCartPageModel must already
            // exist when this runs; the subscription also keeps UpdateShoppingCart non-null for
            // the direct call below.
            UpdateShoppingCart += App.ShoppingCartPageModel.Handle_UpdateShoppingCart;
        }

        public object skiaCanvas;
        public object SkiaCanvas
        {
            get { return this.skiaCanvas; }
            set
            {
                this.skiaCanvas = value;
                RaisePropertyChanged(nameof(this.SkiaCanvas));
            }

        }

        public event EventHandler UpdateShoppingCart;
        public Command ShowShoppingCartPage => new Command(async () =>
        {
            // An empty stored value means the hint was never shown; writing "TRUE" after the alert
            // makes later calls skip it.
            if (this.databaseService.ReadDBValue("DraftHintAlreadyDisplayed") == string.Empty)
            {
                await this.userDialogService.AlertAsync(message: TranslationTables.Translate("MsgDraftHintAlreadyDisplayed"), title: TranslationTables.Translate("MsgDraftHintAlreadyDisplayedTitle"), okText: "OK");
                this.databaseService.UpdateDBValue(key: "DraftHintAlreadyDisplayed", value: "TRUE");
            }

            // The loading dialog stays up until the using block ends, which is after navigation.
            using (this.userDialogService.Loading(message: TranslationTables.Translate("PutInShoppingCart")))
            {
                string postcardLogo = Definitions.TemplateLogo;
                string dbKeyFrontSide = App.CurrentTemplate.DraftDBKey + "_FrontSideImage";
                string postcardLogoDB = this.databaseService.ReadDBValue(key: dbKeyFrontSide);

                // A stored front-side image, when present, replaces the default template logo as
                // the item's picture.
                if (postcardLogoDB != string.Empty)
                {
                    postcardLogo = postcardLogoDB;
                }

                string storedDisplayName = this.databaseService.ReadDBValue(key: "TemplateData_Draft_DisplayName_" + App.CurrentTemplate.DraftDBKey);
                // Date is the second '#'-separated part of DraftDBKey, which the template page
                // models fill with the draft's start time; a key without '#' throws here. Video
                // fields are filled only when VideoPath is non-empty, else ExtraSumEuroValue is 0.
                // Prices use "0.00" in the current culture, e.g. 4.5 gives "4.50" plus the
                // translated currency and "*".
                ShoppingCartItem newItem = new ShoppingCartItem
                {
                    ID = Guid.NewGuid().ToString(),
                    Nr = App.CurrentTemplate.Nr,
                    Date = (App.CurrentTemplate.DraftDBKey.Split('#'))[1],
                    DisplayName = App.CurrentTemplate.DisplayName,
                    ItemText = storedDisplayName,
                    ExtraText = App.CurrentTemplate.VideoPath == string.Empty ? string.Empty : " + Video",
                    ItemLogo = postcardLogo,

                    ItemSumEuro = App.CurrentTemplate.Price.ToString("0.00") + TranslationTables.Translate("Currency") + "*",
                    ItemSumEuroValue = App.CurrentTemplate.Price,

                    ExtraSumEuro = App.CurrentTemplate.VideoPath == string.Empty ? string.Empty : App.CurrentTemplate.VideoPrice.ToString("0.00") + TranslationTables.Translate("Currency") + "*",
                    ExtraSumEuroValue = App.CurrentTemplate.VideoPath == string.Empty ? 0 : App.CurrentTemplate.VideoPrice,
                };

                App.NewShoppingCartItem = newItem;

                // Pops to the root both before and after App.SetPageIndex(2), without animation.
                await CoreMethods.PopToRoot(false);
                App.SetPageIndex(2);

                await CoreMethods.PopToRoot(false);

                if (Device.RuntimePlatform == "Android")
                { 
                    // Only on Android is the cart page model's handler called from here.
                    this.UpdateShoppingCart(this, new EventArgs());
                }
            }
        });


    }
}
