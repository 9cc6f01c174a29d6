/*
 * Shows a titled HTML text in a web view and closes it again. Init copies title and HTML from a
 * WebtextPageModelInitData. The HtmlText setter fills the price and storage-period placeholders,
 * and WebViewSource wraps the result.
 */
using AppStandard.Model;
using FreshMvvm;
using System;
using Xamarin.Forms;

namespace AppStandard
{
    public class WebTextPageModel : FreshBasePageModel
    {
        private string title;
        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                RaisePropertyChanged(nameof(this.Title));
            }
        }

        public HtmlWebViewSource WebViewSource
        {
            get
            {
                // A new HtmlWebViewSource is built on each read; no change notice is raised under
                // this name.
                return new HtmlWebViewSource { Html = this.HtmlText };
            }
        }

        private string htmlText;
        public string HtmlText
        {
            get { return htmlText; }
            set
            {
                // Prices use two decimals in the current culture, e.g. 1.5 becomes "1.50", or
                // "1,50" where a comma is the decimal separator; a null value throws here.
                htmlText = value
                    .Replace("###POSTCARDPRICE###", string.Format("{0:0.00}", Definitions.PostcardPriceBrutto))
                    .Replace("###VIDEOPRICE###", string.Format("{0:0.00}", Definitions.VideoPriceBrutto))
                    .Replace("###VIDEOSTORAGEPERIOD###", Definitions.VideoStoragePeriod.ToString());

                RaisePropertyChanged(nameof(this.HtmlText));
            }
        }

        public WebTextPageModel() : base()
        {
        }

        public Command CloseCommand => new Command(async () =>
        {
            await CoreMethods.PopPageModel(null, true);
        });

        public override void Init(object initData)
        {
            // initData must be a WebtextPageModelInitData; anything else leaves webTextData null
            // and the next line throws.
            var webTextData = initData as WebtextPageModelInitData;

            this.Title = webTextData.Title;
            this.HtmlText = webTextData.HtmlText;
        }
    }
}
