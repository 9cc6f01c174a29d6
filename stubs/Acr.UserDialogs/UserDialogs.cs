// Stand-in for the Acr.UserDialogs package (not served here): only the members AppStandard calls.
// The dialogs themselves are shown by the start (stubs/Host), which sets UserDialogs.Instance
// before the app is created; implementations must be thread-safe, because callers block on
// AlertAsync(...).Wait() from worker threads.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Acr.UserDialogs
{
    public interface IUserDialogs
    {
        Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null);

        Task AlertAsync(AlertConfig config);

        Task<bool> ConfirmAsync(ConfirmConfig config);

        /// <summary>
        /// Returns the label of the chosen button, or the cancel label when cancelled.
        /// </summary>
        Task<string> ActionSheetAsync(string title, string cancel, string destructive, CancellationToken? cancelToken = null, params string[] buttons);

        /// <summary>
        /// Shows a busy message until the result is disposed.
        /// </summary>
        IDisposable Loading(string message = null, Action onCancel = null, string cancelText = null, bool show = true);

        void ShowLoading(string title);

        void HideLoading();

        /// <summary>
        /// Shows a short message; disposing the result hides it.
        /// </summary>
        IDisposable Toast(ToastConfig config);
    }

    public static class UserDialogs
    {
        public static IUserDialogs Instance { get; set; }
    }

    public class AlertConfig
    {
        public string Message { get; set; }

        public string OkText { get; set; }
    }

    public class ConfirmConfig
    {
        public string Message { get; set; }

        public string OkText { get; set; }

        public string CancelText { get; set; }
    }

    public enum ToastPosition
    {
        Bottom
    }

    public class ToastConfig
    {
        public ToastConfig(string message)
        {
            Message = message;
        }

        public string Message { get; }

        public TimeSpan Duration { get; set; }

        public ToastPosition Position { get; set; }

        public System.Drawing.Color BackgroundColor { get; private set; }

        public ToastConfig SetBackgroundColor(System.Drawing.Color color)
        {
            BackgroundColor = color;
            return this;
        }
    }
}
