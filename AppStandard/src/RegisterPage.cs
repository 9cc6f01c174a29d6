/*
 * Builds the registration form in code and fills a settings-style TableView with four sections,
 * each a single ViewCell holding a grid. InitializeComponent first creates the named cells, the
 * e-mail behavior and the street and city entries, and registers them in a name scope. It then
 * calls the section builders, which share small static helpers for grid columns, platform row
 * heights, hint labels, icons, bound entries and link buttons. Each input control binds its value
 * or command by path, and every entry also binds its background to a Check...Color property.
 * Visible texts come from resource keys through Translate.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace AppStandard
{
    public partial class RegisterPage : ContentPage
    {
        // The named elements; there is no RegisterPage.xaml, InitializeComponent below creates them.
        private ViewCell TableSectionViewCell_PersonalData, TableSectionViewCell_InvoiceAddress, TableSectionViewCell_Password, TableSectionViewCell_AGB;
        /// <summary>
        /// Created in InitializeComponent before any section is built, because
        /// CreatePersonalDataSection subscribes to its PropertyChanged and attaches it to the
        /// e-mail entry.
        /// </summary>
        private EmailNullableValidatorBehavior emailValidator;
        /// <summary>
        /// Created in InitializeComponent and passed into ConfigureEntry by
        /// CreateInvoiceAddressSection, so the instances registered by name are the same ones
        /// placed in the layout.
        /// </summary>
        private Entry StreetEntry, CityEntry;

        /// <summary>
        /// The order matters. All fields are assigned before the Create...Section calls, which
        /// dereference them; moving those calls earlier would throw a NullReferenceException.
        /// </summary>
        private void InitializeComponent()
        {
            TableSectionViewCell_PersonalData = new ViewCell();
            emailValidator = new EmailNullableValidatorBehavior();
            TableSectionViewCell_InvoiceAddress = new ViewCell();
            StreetEntry = new Entry { StyleId = "StreetEntry" };
            CityEntry = new Entry { StyleId = "CityEntry" };
            TableSectionViewCell_Password = new ViewCell();
            TableSectionViewCell_AGB = new ViewCell();

            INameScope nameScope = new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("TableSectionViewCell_PersonalData", TableSectionViewCell_PersonalData);
            nameScope.RegisterName("emailValidator", emailValidator);
            nameScope.RegisterName("TableSectionViewCell_InvoiceAddress", TableSectionViewCell_InvoiceAddress);
            nameScope.RegisterName("StreetEntry", StreetEntry);
            nameScope.RegisterName("CityEntry", CityEntry);
            nameScope.RegisterName("TableSectionViewCell_Password", TableSectionViewCell_Password);
            nameScope.RegisterName("TableSectionViewCell_AGB", TableSectionViewCell_AGB);

            SetValue(NavigationPage.BackButtonTitleProperty, "");
            Title = Translate("RegisterPageTitle");
            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);

            var tableRoot = new TableRoot();
            tableRoot.Add(CreatePersonalDataSection());
            tableRoot.Add(CreateInvoiceAddressSection());
            tableRoot.Add(CreatePasswordSection());
            tableRoot.Add(CreateAgbSection());

            var tableView = new TableView
            {
                Intent = TableIntent.Settings,
                HasUnevenRows = true,
                Root = tableRoot
            };

            var stackLayout = new StackLayout();
            stackLayout.Children.Add(tableView);
            Content = stackLayout;
        }

        private TableSection CreatePersonalDataSection()
        {
            // Row layout is two auto-height hint rows, then seven platform-height rows. That gives
            // rows 0 to 8, which matches the highest row index used below (8, the e-mail row).
            var grid = CreateFormGrid();
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            AddPlatformRows(grid, 7);

            AddHint(grid, "UserNameHintText1", 0);
            AddHint(grid, "UserNameHintText2", 1);

            AddIcon(grid, "person.png", 2);
            AddToGrid(grid, ConfigureEntry(new Entry(), "UserName", "CheckUserNameColor", "UserNamePlaceholder", Keyboard.Text), 2, 1);

            AddIcon(grid, "company.png", 3);
            AddToGrid(grid, ConfigureEntry(new Entry(), "CompanyName", "CheckCompanyNameColor", "CompanyNamePlaceholder", Keyboard.Text), 3, 1);

            AddIcon(grid, "gender.png", 4);
            var salutationPicker = new Picker { BackgroundColor = Color.White };
            salutationPicker.SetBinding(Picker.ItemsSourceProperty, "SalutationList");
            salutationPicker.SetBinding(Picker.SelectedItemProperty, "SelectedSalutation");
            AddToGrid(grid, salutationPicker, 4, 1);

            // Rows 5 and 6 get no icon, so column 0 stays empty beside the first and last name
            // entries.
            AddToGrid(grid, ConfigureEntry(new Entry(), "FirstName", "CheckFirstNameColor", "FirstNamePlaceholder", Keyboard.Text), 5, 1);
            AddToGrid(grid, ConfigureEntry(new Entry(), "LastName", "CheckLastNameColor", "LastNamePlaceholder", Keyboard.Text), 6, 1);

            AddIcon(grid, "cake.png", 7);
            var birthdayLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
            birthdayLayout.Children.Add(new Label
            {
                Text = Translate("BirthdayText"),
                WidthRequest = 120,
                Margin = new Thickness(0, 10, 0, 0)
            });
            // The Format string shows the bound BirthdayDate as two-digit day, two-digit month and
            // four-digit year, separated by dots.
            var birthdayPicker = new DatePicker
            {
                Margin = new Thickness(10, 0, 0, 0),
                BackgroundColor = Color.White,
                Format = "dd.MM.yyyy"
            };
            birthdayPicker.SetBinding(DatePicker.DateProperty, "BirthdayDate");
            birthdayLayout.Children.Add(birthdayPicker);
            AddToGrid(grid, birthdayLayout, 7, 1);

            AddIcon(grid, "mail.png", 8);
            var emailEntry = ConfigureEntry(new Entry(), "EMailAddress", "CheckEMailColor", "EMailPlaceholder", Keyboard.Email);
            // The page handler is subscribed to the behavior itself, not to the entry, so it
            // reacts to property changes raised by the validator while the entry's text changes.
            emailValidator.PropertyChanged += Handle_PropertyChanged;
            emailEntry.Behaviors.Add(emailValidator);
            AddToGrid(grid, emailEntry, 8, 1);

            // The cell height is fixed at 170 regardless of how tall the nine grid rows become.
            return CreateSection("PersonalDataTitle", TableSectionViewCell_PersonalData, 170, grid);
        }

        private TableSection CreateInvoiceAddressSection()
        {
            var grid = CreateFormGrid();
            // Three platform-height rows hold the street line, the additional info line and the
            // postal code and city line.
            AddPlatformRows(grid, 3);

            AddIcon(grid, "place.png", 0);
            var streetLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
            // Street, street number, postal code and city each bind their background to their own
            // Check...Color, so each missing field is marked on its own.
            streetLayout.Children.Add(ConfigureEntry(StreetEntry, "Street", "CheckStreetColor", "StreetPlaceholder", Keyboard.Text));
            var streetNrEntry = ConfigureEntry(new Entry(), "StreetNr", "CheckStreetNrColor", "StreetNrPlaceholder", Keyboard.Text);
            streetNrEntry.WidthRequest = 50;
            // The fixed 50-unit width with EndAndExpand pushes the number entry to the right, and
            // the street entry keeps its natural width on the left.
            streetNrEntry.HorizontalOptions = LayoutOptions.EndAndExpand;
            streetLayout.Children.Add(streetNrEntry);
            AddToGrid(grid, streetLayout, 0, 1);

            AddIcon(grid, "add_location.png", 1);
            AddToGrid(grid, ConfigureEntry(new Entry(), "AdditionalAddressInfo", "CheckAddAddressInfoColor", "AdditionalAddressInfoPlaceholder", Keyboard.Text), 1, 1);

            AddIcon(grid, "city.png", 2);
            var cityLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
            // A numeric keyboard is requested, but the text is still bound as a string.
            var postalCodeEntry = ConfigureEntry(new Entry(), "PostalCode", "CheckPostalCodeColor", "PostalCodePlaceholder", Keyboard.Numeric);
            postalCodeEntry.WidthRequest = 70;
            cityLayout.Children.Add(postalCodeEntry);
            cityLayout.Children.Add(ConfigureEntry(CityEntry, "City", "CheckCityColor", "CityPlaceholder", Keyboard.Text));
            AddToGrid(grid, cityLayout, 2, 1);

            return CreateSection("InvoiceAddressTitle", TableSectionViewCell_InvoiceAddress, 130, grid);
        }

        private TableSection CreatePasswordSection()
        {
            var grid = CreateFormGrid();
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            // Two auto hint rows plus two platform rows give rows 0 to 3, matching the hints,
            // password and confirmation.
            AddPlatformRows(grid, 2);

            AddHint(grid, "PasswordHintText1", 0);
            AddHint(grid, "PasswordHintText2", 1);

            AddIcon(grid, "look_open.png", 2);
            var passwordEntry = ConfigureEntry(new Entry(), "Password", "CheckPasswordColor", "PasswordPlaceholder2", Keyboard.Text);
            // IsPassword masks both the password and confirmation text on screen; the bound values
            // are unaffected.
            passwordEntry.IsPassword = true;
            AddToGrid(grid, passwordEntry, 2, 1);

            AddIcon(grid, "look.png", 3);
            var passwordConfirmEntry = ConfigureEntry(new Entry(), "PasswordConfirm", "CheckPasswordConfirmColor", "PasswordConfirmPlaceholder", Keyboard.Text);
            passwordConfirmEntry.IsPassword = true;
            AddToGrid(grid, passwordConfirmEntry, 3, 1);

            return CreateSection("PasswordTitle", TableSectionViewCell_Password, 130, grid);
        }

        private TableSection CreateAgbSection()
        {
            // This grid uses Margin and fixed row heights instead of CreateFormGrid. The rows
            // total 20+45+45+25+50 = 185, plus 10 above and below gives 205, which fits the 250
            // cell height set at the end.
            var grid = new Grid { Margin = new Thickness(10) };
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(45) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(45) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });

            var overviewLabel = new Label
            {
                FontSize = 12,
                Margin = new Thickness(5, 0, 0, 0),
                Text = Translate("OrderOverviewText1")
            };
            // Spanning all three columns lets the intro text use the full width above the
            // switches.
            Grid.SetColumnSpan(overviewLabel, 3);
            AddToGrid(grid, overviewLabel, 0, 0);

            var agbSwitch = new Switch
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(0, 0, 5, 0)
            };
            agbSwitch.SetBinding(Switch.IsToggledProperty, "AGBConfirmed");
            AddToGrid(grid, agbSwitch, 1, 0);

            var agbLayout = new StackLayout
            {
                Margin = new Thickness(0, 10, 0, 0),
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            // The AGB link is a bound Button, followed by a plain label in the same horizontal row
            // next to the switch.
            agbLayout.Children.Add(CreateLinkButton("AGBText2", "ShowAGBCommand"));
            agbLayout.Children.Add(new Label
            {
                FontSize = 12,
                HeightRequest = 20,
                Margin = new Thickness(0, 10, 0, 0),
                Text = Translate("OrderOverviewText2")
            });
            AddToGrid(grid, agbLayout, 1, 1);

            var dataProtectionSwitch = new Switch { HorizontalOptions = LayoutOptions.StartAndExpand };
            dataProtectionSwitch.SetBinding(Switch.IsToggledProperty, "DSConfirmed");
            AddToGrid(grid, dataProtectionSwitch, 2, 0);

            AddToGrid(grid, CreateLinkButton("DPText", "ShowDataprotectionCommand"), 2, 1);

            // Row 3 has nothing in column 0, so this note lines up under the link texts in column
            // 1.
            AddToGrid(grid, new Label
            {
                FontSize = 12,
                VerticalTextAlignment = TextAlignment.Start,
                Margin = new Thickness(0, 5, 0, 0),
                Text = Translate("OrderOverviewText3")
            }, 3, 1);

            // ButtonBackground is cast straight to Color, so that resource must hold a Color value
            // or building the page fails.
            var registerButton = new Button
            {
                Text = Translate("DoRegisterButtonText"),
                Margin = new Thickness(5, 5, 5, 5),
                TextColor = Color.White,
                BackgroundColor = (Color)FindStaticResource("ButtonBackground")
            };
            registerButton.SetBinding(Button.CommandProperty, "RegisterCommand");
            // Spanning three columns gives the register button the full width of the bottom row.
            Grid.SetColumnSpan(registerButton, 3);
            AddToGrid(grid, registerButton, 4, 0);

            return CreateSection("AGBDataprotectionTitle", TableSectionViewCell_AGB, 250, grid);
        }

        private static TableSection CreateSection(string titleKey, ViewCell cell, double height, View content)
        {
            // The fixed Height only applies because the TableView has HasUnevenRows set.
            cell.Height = height;
            cell.StyleId = "none";
            cell.View = content;

            var section = new TableSection { Title = Translate(titleKey) };
            section.Add(cell);
            return section;
        }

        private static Grid CreateFormGrid()
        {
            var grid = new Grid { Padding = new Thickness(10) };
            // Column 0 is a fixed 40 units for icons and column 1 takes the remaining width for
            // inputs. Rows are left to each caller.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            return grid;
        }

        /// <summary>
        /// Every row added here reads the shared PlattformRowHeight resource, so
        /// Application.Current.Resources must contain that key (an OnPlatform of GridLength) before the page is
        /// built. Otherwise the indexer lookup or the cast fails.
        /// </summary>
        private static void AddPlatformRows(Grid grid, int count)
        {
            for (int i = 0; i < count; i++)
            {
                // The explicit cast unboxes the resource as OnPlatform<GridLength>. Its implicit
                // conversion to GridLength then yields the value for the running platform.
                grid.RowDefinitions.Add(new RowDefinition { Height = (GridLength)(OnPlatform<GridLength>)FindStaticResource("PlattformRowHeight") });
            }
        }

        private static void AddHint(Grid grid, string textKey, int row)
        {
            var label = new Label
            {
                FontSize = 14,
                TextColor = Color.Black,
                Text = Translate(textKey),
                LineBreakMode = LineBreakMode.WordWrap
            };
            // Spanning both columns lets hint text wrap across the icon and input width.
            Grid.SetColumnSpan(label, 2);
            AddToGrid(grid, label, row, 0);
        }

        private static void AddIcon(Grid grid, string source, int row)
        {
            var image = new Image
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, 5, 0, 0),
                Source = ImageSource.FromFile(source)
            };
            AddToGrid(grid, image, row, 0);
        }

        private static Entry ConfigureEntry(Entry entry, string textPath, string colorPath, string placeholderKey, Keyboard keyboard)
        {
            // Only paths are given, so both bindings resolve against the BindingContext the entry
            // inherits. If a path is missing from that context, the binding just leaves the
            // property at its default.
            entry.SetBinding(Entry.TextProperty, textPath);
            entry.SetBinding(VisualElement.BackgroundColorProperty, colorPath);
            entry.Keyboard = keyboard;
            entry.PlaceholderColor = Color.Gray;
            entry.Placeholder = Translate(placeholderKey);
            return entry;
        }

        private static Button CreateLinkButton(string textKey, string commandPath)
        {
            var button = new Button
            {
                Text = Translate(textKey),
                HeightRequest = 20,
                FontSize = 12,
                TextColor = Color.Maroon,
                FontAttributes = FontAttributes.Bold
            };
            button.SetBinding(Button.CommandProperty, commandPath);
            return button;
        }

        private static void AddToGrid(Grid grid, View view, int row, int column)
        {
            // Row and column are attached properties, so they are set on the view before adding
            // it; Children.Add then places it in that cell.
            Grid.SetRow(view, row);
            Grid.SetColumn(view, column);
            grid.Children.Add(view);
        }

        private static string Translate(string key)
        {
            // The extension is called with a null service provider, and its result is cast to
            // string, so it must return a string for this key.
            return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
        }

        private static object FindStaticResource(string key)
        {
            // The indexer throws if the key is missing, rather than returning null. The callers
            // then cast the result to Color, or through OnPlatform to GridLength.
            return Application.Current.Resources[key];
        }
    }
}
