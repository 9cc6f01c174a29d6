/*
 * Displays an offer as a two-column table, with translated descriptions on the left and amounts
 * with a currency label on the right. The constructor sizes the voucher entry from the screen
 * width. UpdateOffer rebuilds the whole grid on every call, so it can be called again for a new
 * offer. Its rows always come in this order: header, order lines, VAT entries, separator and sum.
 */
using AppStandard.Model.InvoiceXml;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppStandard
{
    /// <summary>
    /// Offer overview page.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderOverviewPage : ContentPage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OrderOverviewPage"/> class.
        /// </summary>
        public OrderOverviewPage()
        {
            this.InitializeComponent();

            // Subtracts a fixed 110 from the screen width, so a width of 400 gives an entry 290
            // wide.
            this.VoucherEntry.WidthRequest = App.DisplayScreenWidth - 50 - 20 - 40;
            this.VoucherEntry.Text = string.Empty;
        }

        /// <summary>
        /// Creates a new grid with a single auto size column definition.
        /// </summary>
        /// <returns>The new grid.</returns>
        private Grid CreateNewGridLine()
        {
            Grid grid = new Grid();

            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });

            return grid;
        }

        /// <summary>
        /// Updates the offer xml.
        /// </summary>
        /// <param name="offer">Offer.</param>
        public void UpdateOffer(invoice offer)
        {
            // Clearing first stops the labels of an earlier offer from staying under the new ones.
            this.offerGrid.Children.Clear();

            // A fresh collection replaces the old row definitions, so the row count matches this
            // offer. The offer and both of its arrays must be non-null, because their Length is
            // read below. If both arrays are empty, the grid has three rows: header, separator and
            // sum.
            RowDefinitionCollection rowDefinitions = new RowDefinitionCollection();

            // One row per order line and per VAT entry, plus three: the header, the separator and
            // the sum.
            for (int i = 0; i < offer.order_lines.Length + offer.vats.Length + 3; i++)
            {
                // Auto height lets each row take the height of its labels.
                rowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
            }

            this.offerGrid.RowDefinitions = rowDefinitions;

            // The running row index is shared by every block below. Each label pair writes column
            // 0 at the current row, then column 1 with row++, which moves on to the next row.
            int row = 0;

            this.offerGrid.Children.Add(new Label()
            {
                Text = TranslationTables.Translate("OrderOverviewHeader_Article"),
                Margin = new Thickness(10, 0, 0, 0),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                FontAttributes = FontAttributes.Bold
            }, 0, row);
            this.offerGrid.Children.Add(new Label()
            {
                Text = TranslationTables.Translate("OrderOverviewHeader_Price"),
                Margin = new Thickness(0, 0, 10, 0),
                HorizontalOptions = LayoutOptions.End,
                FontAttributes = FontAttributes.Bold
            }, 1, row++);

            foreach (var item in offer.order_lines)
            {
                this.offerGrid.Children.Add(new Label()
                {
                    Text = $"{item.quantity} {item.text}",
                    Margin = new Thickness(10, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.StartAndExpand
                }, 0, row);
                // The "0.00" format always shows two decimals, so 3.5 becomes "3.50", using the
                // current culture's decimal separator.
                this.offerGrid.Children.Add(new Label()
                {
                    Text = item.price.amount.ToString("0.00") + " " + TranslationTables.Translate("Currency"),
                    Margin = new Thickness(0, 0, 10, 0),
                    HorizontalOptions = LayoutOptions.End
                }, 1, row++);
            }

            foreach (var item in offer.vats)
            {
                // VAT rows use the smaller font size 12 to set them apart from the order lines.
                this.offerGrid.Children.Add(new Label()
                {
                    Text = TranslationTables.Translate("TaxLabelIncl") + " " + item.vatpercent + "%",
                    Margin = new Thickness(10, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    FontSize = 12,
                }, 0, row);
                this.offerGrid.Children.Add(new Label()
                {
                    Text = item.vatamount.ToString("0.00") + " " + TranslationTables.Translate("Currency"),
                    Margin = new Thickness(0, 0, 10, 0),
                    HorizontalOptions = LayoutOptions.End,
                    FontSize = 12,
                }, 1, row++);
            }

            // This overload takes left, right, top and bottom, so the line spans columns 0 to 1 in
            // a single row.
            this.offerGrid.Children.Add(new BoxView()
            {
                HeightRequest = 1,
                Margin = new Thickness(10, 0, 10, 0),
                BackgroundColor = Color.Black,
                HorizontalOptions = LayoutOptions.FillAndExpand
            }, 0, 2, row, row + 1); // Separator line
            // The span overload has no row++ argument, so the index is advanced here by hand.
            row++;

            this.offerGrid.Children.Add(new Label()
            {
                Text = TranslationTables.Translate("SumLabel"),
                Margin = new Thickness(10, 0, 0, 0),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                FontAttributes = FontAttributes.Bold
            }, 0, row);
            // The total is read from offer.price and is not summed from the lines above; an
            // asterisk is appended after the currency.
            this.offerGrid.Children.Add(new Label()
            {
                Text = offer.price.amount.ToString("0.00") + " " + TranslationTables.Translate("Currency") + "*",
                Margin = new Thickness(0, 0, 10, 0),
                HorizontalOptions = LayoutOptions.End,
                FontAttributes = FontAttributes.Bold
            }, 1, row++);
        }
    }
}
