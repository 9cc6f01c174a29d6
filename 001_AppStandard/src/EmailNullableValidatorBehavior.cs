using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace AppStandard
{
    /// <summary>
    /// Entry behavior whose IsValid tells whether the text is empty or an e-mail address. A change
    /// of IsValid raises PropertyChanged, which the pages handle.
    /// </summary>
    public class EmailNullableValidatorBehavior : Behavior<Entry>
    {
        static readonly Regex EmailRegex = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s.]+$", RegexOptions.IgnoreCase);

        static readonly BindablePropertyKey IsValidPropertyKey = BindableProperty.CreateReadOnly(nameof(IsValid), typeof(bool), typeof(EmailNullableValidatorBehavior), true);

        public static readonly BindableProperty IsValidProperty = IsValidPropertyKey.BindableProperty;

        public bool IsValid
        {
            get { return (bool)GetValue(IsValidProperty); }
            private set { SetValue(IsValidPropertyKey, value); }
        }

        protected override void OnAttachedTo(Entry bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.TextChanged += HandleTextChanged;
            Validate(bindable.Text);
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            bindable.TextChanged -= HandleTextChanged;
            base.OnDetachingFrom(bindable);
        }

        void HandleTextChanged(object sender, TextChangedEventArgs e)
        {
            Validate(e.NewTextValue);
        }

        void Validate(string text)
        {
            IsValid = string.IsNullOrEmpty(text) || EmailRegex.IsMatch(text.Trim());
        }
    }
}
