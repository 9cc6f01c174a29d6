/*
 * Holds the state of an image crop screen: the image, plus rotation, pan and zoom values that
 * raise change notices for binding. Init takes an ImageCropViewPageModelData, shows its image,
 * sizes the crop view on the ImageCropViewPage and resets rotation, offsets and zoom. Rotate turns
 * the image in quarter steps. Save asks the page for the cropped image, broadcasts it under
 * "ImageCropped" and closes the page; Cancel closes it without a message.
 */
using FreshMvvm;
using System;
using Xamarin.Forms;

namespace AppStandard
{
    public class ImageCropViewPageModel : FreshBasePageModel
    {
        /// <summary>
        /// Degrees; RotateCommand keeps it at 0, 90, 180 or 270.
        /// </summary>
        private int rotation = 0;
        public int Rotation
        {
            get { return rotation; }
            set
            {
                rotation = value;
                RaisePropertyChanged(nameof(this.Rotation));
            }
        }

        private ImageSource source;
        public ImageSource Source
        {
            get { return source; }
            set
            {
                source = value;
                RaisePropertyChanged(nameof(this.Source));
            }
        }

        private double panSpeed;
        public double PanSpeed
        {
            get { return panSpeed; }
            set
            {
                panSpeed = value;
                RaisePropertyChanged(nameof(this.PanSpeed));
            }
        }

        private double zoomSpeed;
        public double ZoomSpeed
        {
            get { return zoomSpeed; }
            set
            {
                zoomSpeed = value;
                RaisePropertyChanged(nameof(this.ZoomSpeed));
            }
        }

        private double xOffset;
        public double XOffset
        {
            get { return xOffset; }
            set
            {
                xOffset = value;
                RaisePropertyChanged(nameof(this.XOffset));
            }
        }

        private double yOffset;
        public double YOffset
        {
            get { return yOffset; }
            set
            {
                yOffset = value;
                RaisePropertyChanged(nameof(this.YOffset));
            }
        }

        private double zoom;
        public double Zoom
        {
            get { return zoom; }
            set
            {
                zoom = value;
                RaisePropertyChanged(nameof(this.Zoom));
            }
        }


        public ImageCropViewPageModel() : base()
        {
        }

        /// <summary>
        /// Needs initData to be an ImageCropViewPageModelData and CurrentPage to be an
        /// ImageCropViewPage; both casts use 'as', so either mismatch ends in a
        /// NullReferenceException.
        /// </summary>
        public override void Init(object initData)
        {
            base.Init(initData);

            var initDataValue = initData as ImageCropViewPageModelData;

            this.Source = initDataValue.Source;

            (this.CurrentPage as ImageCropViewPage).SetCropViewSize(initDataValue.Height, initDataValue.Width);

            // Each Init starts from no rotation, no offset and a zoom of 1, whatever a previous
            // crop left behind.
            this.Rotation = 0;
            this.XOffset = 0;
            this.YOffset = 0;
            this.Zoom = 1;
        }

        public Command RotateCommand => new Command(() =>
        {
            // Worked: 270 + 90 gives 360, which wraps to 0; 0 gives 90.
            int newRotationValue = this.Rotation + 90;
            if (newRotationValue >= 360) { newRotationValue = 0; }
            this.Rotation = newRotationValue;
        });

        public Command CancelCommand => new Command(async () =>
        {
            await CoreMethods.PopPageModel(true);
        });

        public Command SaveCommand => new Command(async () =>
        {
            // The cropped image is awaited while this page is still current, and subscribers to
            // "ImageCropped" receive it with this page model as sender before the page is popped.
            MessagingCenter.Send(this, "ImageCropped", await (this.CurrentPage as ImageCropViewPage).GetCroppedImage());

            await CoreMethods.PopPageModel(true);
        });


    }

    public class ImageCropViewPageModelData
    {
        public ImageSource Source;
        public double Width;
        public double Height;
    }
}
