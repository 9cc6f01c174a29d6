using System;
using Xamarin.Forms;

namespace AppStandard.CustomControl
{
    /// <summary>
    /// Full-screen camera; the platform renderer draws it and calls Cancel when the user leaves.
    /// </summary>
    public class CameraPage : ContentPage
    {
        public event Action<PhotoResultEventArgs> OnPhotoResult;

        public void Cancel()
        {
            OnPhotoResult?.Invoke(new PhotoResultEventArgs());
        }
    }

    public class PhotoResultEventArgs : EventArgs
    {
    }
}
