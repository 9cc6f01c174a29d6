using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace AppStandard
{
    /// <summary>
    /// Entry behavior whose IsValid tells whether the text is empty or an e-mail address. Every check
    /// raises PropertyChanged for IsValid, also when the result is unchanged: the pages copy IsValid
    /// into their page model, which starts out invalid.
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
            bool valid = string.IsNullOrEmpty(text) || EmailRegex.IsMatch(text.Trim());
            if (valid == IsValid)
            {
                OnPropertyChanged(nameof(IsValid));
            }
            IsValid = valid;
        }
    }
}
