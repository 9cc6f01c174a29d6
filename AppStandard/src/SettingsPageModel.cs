/*
 * Backs the settings screen with a language choice and commands that push other page models, most
 * of them showing bundled HTML text chosen by the current language. Changing SelectedLanguage
 * saves the choice, rebuilds the translation tables and refreshes the tab pages. The constructor
 * stores the database service before it prefills the language, because the setter uses that
 * service.
 */
using System;
using System.Collections.Generic;
using FreshMvvm;
using Xamarin.Forms;
using ZXing.Mobile;
using Plugin.Permissions;
using Plugin.Media;
using Plugin.Permissions.Abstractions;
using Xamarin.Essentials;
using Microsoft.AppCenter.Crashes;
using Acr.UserDialogs;
using AppStandard.Interfaces;

namespace AppStandard
{
	public class SettingsPageModel : FreshBasePageModel
	{
		IDatabase databaseService;
		IUserDialogs userDialogService;

		public List<string> LanguageList { get => languageList; }

		string selectedLanguage;
		/// <summary>
		/// Holds one entry, so "Deutsch" is the only value the view offers and the only one the
		/// setter acts on.
		/// </summary>
		List<string> languageList = new List<string> {"Deutsch" };

		public string SelectedLanguage
		{
			get
			{
				return selectedLanguage;
			}
			set
			{
				// Setting the current value again writes nothing to the database and does not
				// rebuild the tabs.
				if (selectedLanguage != value)
				{
					selectedLanguage = value;

					try
					{
                        // Any other value, such as "English", leaves App.Language and the stored
                        // setting unchanged, but the tables and tabs below are still refreshed.
                        if (value == "Deutsch")
                        {
                            App.Language = App.LanguageType.German;
                            databaseService.UpdateDBValue("AppLanguage", "German");
                        }

						// The translation tables are reset before the tabs are rebuilt. Exceptions
						// are sent to App Center and do not leave the setter.
						TranslationTables.SetInitialValues();
						App.SetupTabPages(3); // refresh language of the tab buttons on start page and settings page
					}
					catch(Exception ex)
					{
						Crashes.TrackError(ex);
					}

				}
			}
		}

		public Command ShowIntroCommand
		{
			get
			{
				return new Command(() =>
				{
					CoreMethods.PushPageModel<IntroCaruselSettingsPageModel>();
				});
			}
		}


		public Command FeedbackCommand
		{
			get
			{
				return new Command(async () =>
				{
					await CoreMethods.PushPageModel<FeedbackPageModel>();
				});
			}
		}

		public Command FAQHelpCommand
		{
			get
			{
				return new Command(async () =>
				{
					// The file name joins a prefix with the enum name of App.Language, so German
					// gives faq_German.html. The other web text commands follow the same pattern.
					await CoreMethods.PushPageModel<WebTextPageModel>(new WebtextPageModelInitData
					{
						Title = TranslationTables.Translate("HelpPageTitle"),
						HtmlText = DependencyService.Get<ISystemHelper>().ReadFileToString($"faq_{App.Language.ToString()}.html")
					});

				});
			}
		}

		public Command MoreAppsCommand
		{
			get
			{
				return new Command(async () =>
				{
					// Any state other than full internet access, including constrained or local
					// access, shows a translated alert.
					if (Connectivity.NetworkAccess == NetworkAccess.Internet)
					{
						await CoreMethods.PushPageModel<MoreAppsPageModel>();
					}
					else
					{
						await userDialogService.AlertAsync(TranslationTables.Translate("MsgAlertInternetError"), TranslationTables.Translate("MsgAlertInternetTitle"), "OK");
					}
				});
			}
		}

		public Command ShowAGBCommand
		{
			get
			{
				return new Command(async () =>
				{
					await CoreMethods.PushPageModel<WebTextPageModel>(new WebtextPageModelInitData
					{
						Title = TranslationTables.Translate("AGBPageTitle"),
						HtmlText = DependencyService.Get<ISystemHelper>().ReadFileToString($"agb_{App.Language.ToString()}.html")
					});
				});
			}
		}

		public Command DataprotectionCommand
		{
			get
			{
				return new Command(async () =>
				{
					await CoreMethods.PushPageModel<WebTextPageModel>(new WebtextPageModelInitData
					{
						Title = TranslationTables.Translate("DataProtectionPageTitle"),
						HtmlText = DependencyService.Get<ISystemHelper>().ReadFileToString($"datenschutz_{App.Language.ToString()}.html")
					});
				});
			}
		}

		public Command ImprintCommand
		{
			get
			{
				return new Command(async () =>
				{
					await CoreMethods.PushPageModel<WebTextPageModel>(new WebtextPageModelInitData
					{
						Title = TranslationTables.Translate("ImprintPageTitle"),
						HtmlText = DependencyService.Get<ISystemHelper>().ReadFileToString($"imprint_{App.Language.ToString()}.html")
					});
				});
			}
		}



		public SettingsPageModel(IDatabase databaseService, IUserDialogs userDialogService)
		{
			this.databaseService = databaseService;
			this.userDialogService = userDialogService;

			//prefill the selected language
            if (App.Language == App.LanguageType.German)
            {
                // The field is set first, so the setter call that follows sees no change and makes
                // no database write or tab refresh during construction.
                selectedLanguage = languageList[0]; // Deutsch
                SelectedLanguage = languageList[0];  // Deutsch
            }
            else
            {
                selectedLanguage = "English";
                SelectedLanguage = "English";
            }
		}
		
	}
}
