/*
 * Page model for a further template layout, whose Init chooses the draft. A PCTemplate becomes
 * App.CurrentTemplate with a new time-stamped DraftDBKey. A string
 * "LoadTemplateMode_<key>_<number>_<name>" restores a saved draft's key, number, name and the
 * default logo before its data is loaded. The layout then follows App.CurrentTemplate.Nr, and
 * failures go to App Center.
 */
using FreshMvvm;
using Acr.UserDialogs;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using AppStandard.Model;
using AppStandard.Interfaces;
using AppStandard.Helper;
using FFImageLoading.Forms;

namespace AppStandard
{
    public class TemplateCPageModel : TemplateBaseClass
    {
        public TemplateCPageModel(IDatabase database, ILocalFileSystem localFileSystem, IUserDialogs userDialogs) : base()
        {
            // Stores the injected services in TemplateBaseClass fields and gives the page its own
            // empty image dictionary.
            databaseService = database;
            this.localFileSystem = localFileSystem;
            userDialogService = userDialogs;
            imageDict = new Dictionary<string, CachedImage>();
        }

        public override void Init(object initData)
        {
            base.Init(initData);

            try
            {
                var pcTemplate = initData as PCTemplate;

                if (pcTemplate != null)
                {
                    App.CurrentTemplate = new PCTemplate();
                    // The passed PCTemplate object itself becomes the app-wide template, so both
                    // names point to one instance.
                    App.CurrentTemplate = pcTemplate;

                    DateTime now = DateTime.Now;
                    // The timestamp goes down to the second, so a second draft of one template
                    // begun within the same second repeats the key.
                    App.CurrentTemplate.DraftDBKey = "TID" + pcTemplate.Nr + "#" + string.Format("{0:d.M.yyyy HH:mm:ss}", now);
                }
                else
                {
                    if (initData != null)
                    {
                        // Four '_'-separated fields are required; the display name, the last
                        // field, keeps any '_' of its own.
                        string[] arr = initData.ToString().Split(new[] { '_' }, 4);
                        // Worked: "LoadTemplateMode_K_12_Hi" splits into "LoadTemplateMode", "K",
                        // "12" and "Hi"; "LoadTemplateMode_K" has only two parts, so arr[2] throws
                        // and the catch reports it.
                        string loadMode = arr[0];
                        string dbKey = arr[1];
                        string templateName = arr[2];
                        string templateDisplayName = arr[3];

                        if (loadMode == "LoadTemplateMode")
                        {
                            App.CurrentTemplate.DisplayName = templateDisplayName;
                            App.CurrentTemplate.Nr = templateName;
                            App.CurrentTemplate.Logo = Definitions.TemplateLogo;
                            App.CurrentTemplate.DraftDBKey = dbKey;
                            // Runs only after DraftDBKey holds the stored key.
                            LoadTemplateData(dbKey);
                        }
                    }
                }

                SetLayoutBoundsImageInfo(App.CurrentTemplate.Nr);

            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
        }
    }
}
