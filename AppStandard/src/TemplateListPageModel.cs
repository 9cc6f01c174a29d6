/*
 * Each time the view appears, a fresh list of five PCTemplate entries is built and exposed for
 * binding. A selection from the bound list sets SelectedItem, whose setter runs TemplateSelected.
 * That command switches on the item's Nr and pushes the matching editor page model with the
 * template as init data, which those editors treat as the start of a new draft.
 */
using AppStandard.Interfaces;
using AppStandard.Model;
using Acr.UserDialogs;
using FreshMvvm;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace AppStandard
{
    /// <summary>
    /// Lists the five postcard layouts and opens the editor page model that matches the chosen
    /// layout number.
    /// </summary>
    public class TemplateListPageModel : FreshBasePageModel
    {
        public IDatabase databaseService;
        IUserDialogs userDialogService;

        /// <summary>
        /// FreshMvvm resolves these parameters from its IoC container when it creates the page
        /// model.
        /// </summary>
        public TemplateListPageModel(IUserDialogs userDialogService, IDatabase database)
        {
            this.userDialogService = userDialogService;
            databaseService = database;
        }

        private ObservableCollection<PCTemplate> pcTemplateList;
        public ObservableCollection<PCTemplate> PCTemplateList
        {
            get { return pcTemplateList; }
            set
            {
                // Replacing the whole collection raises PropertyChanged, so the bound list
                // switches to the new instance; items added afterwards raise the collection's own
                // change events.
                pcTemplateList = value;
                RaisePropertyChanged(nameof(this.PCTemplateList));
            }
        }

        /// <summary>
        /// Choosing an item runs TemplateSelected straight away; setting null does nothing and
        /// raises no change notice.
        /// </summary>
        private PCTemplate selectedItem;
        public PCTemplate SelectedItem
        {
            get { return selectedItem; }
            set
            {
                // The field keeps the chosen template after navigation; nothing here clears it.
                selectedItem = value;
                if (value != null) { 
                    // TemplateSelected is expression-bodied, so each read creates a new Command.
                    // Execute runs the async lambda, which returns at its first await, so this
                    // setter does not wait for navigation to finish.
                    TemplateSelected.Execute(selectedItem);
                }
            }
        }

        /// <summary>
        /// Each layout number maps to exactly one page model; an unknown number opens nothing.
        /// Navigation errors are reported to App Center rather than thrown.
        /// </summary>
        public Command<PCTemplate> TemplateSelected => new Command<PCTemplate>(async (PCTemplate template) =>
        {
            try
            {
                // A null template throws inside the try and is reported below. For example, Nr
                // "1003" pushes TemplateCPageModel, whose Init receives the PCTemplate and builds
                // a draft key such as "TID1003#3.5.2021 14:07:09".
                switch (template.Nr)
                {
                    case "1001":
                        // With modal false, the editor is pushed onto the current tab's navigation
                        // stack.
                        await CoreMethods.PushPageModel<TemplateAPageModel>(template, modal: false);
                        break;
                    case "1002":
                        await CoreMethods.PushPageModel<TemplateBPageModel>(template, modal: false);
                        break;
                    case "1003":
                        await CoreMethods.PushPageModel<TemplateCPageModel>(template, modal: false);
                        break;
                    case "1004":
                        await CoreMethods.PushPageModel<TemplateDPageModel>(template, modal: false);
                        break;
                    case "1005":
                        await CoreMethods.PushPageModel<TemplateEPageModel>(template, modal: false);
                        break;
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
        });

        /// <summary>
        /// The list is rebuilt every time the page appears, so translated names and prices stay
        /// current.
        /// </summary>
        protected override void ViewIsAppearing(object sender, EventArgs e)
        {
            base.ViewIsAppearing(sender, e);
            // A new instance is created before adding, so a repeated appearance replaces the list
            // instead of appending five more entries.
            PCTemplateList = new ObservableCollection<PCTemplate>();
            // The entries differ only in Nr, Logo and translated name; size, price and video price
            // come from the same Definitions values. Each Nr must match a case label in
            // TemplateSelected.
            PCTemplateList.Add(item: new PCTemplate() { Nr = "1001", Logo = "postcard_layout_01.png", DisplayName = TranslationTables.Translate("TemplateName1"), Size = "Format 15 x 10 cm", Price = Definitions.PostcardPriceBrutto, VideoPrice = Definitions.VideoPriceBrutto });
            PCTemplateList.Add(item: new PCTemplate() { Nr = "1002", Logo = "postcard_layout_02.png", DisplayName = TranslationTables.Translate("TemplateName2"), Size = "Format 15 x 10 cm", Price = Definitions.PostcardPriceBrutto, VideoPrice = Definitions.VideoPriceBrutto });
            PCTemplateList.Add(item: new PCTemplate() { Nr = "1003", Logo = "postcard_layout_03.png", DisplayName = TranslationTables.Translate("TemplateName3"), Size = "Format 15 x 10 cm", Price = Definitions.PostcardPriceBrutto, VideoPrice = Definitions.VideoPriceBrutto });
            PCTemplateList.Add(item: new PCTemplate() { Nr = "1004", Logo = "postcard_layout_04.png", DisplayName = TranslationTables.Translate("TemplateName4"), Size = "Format 15 x 10 cm", Price = Definitions.PostcardPriceBrutto, VideoPrice = Definitions.VideoPriceBrutto });
            PCTemplateList.Add(item: new PCTemplate() { Nr = "1005", Logo = "postcard_layout_05.png", DisplayName = TranslationTables.Translate("TemplateName5"), Size = "Format 15 x 10 cm", Price = Definitions.PostcardPriceBrutto, VideoPrice = Definitions.VideoPriceBrutto });
        }
    }
}
