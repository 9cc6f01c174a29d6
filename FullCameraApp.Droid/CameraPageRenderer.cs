/*
 * Renders the camera page on Android, showing the front-camera preview in a full-screen
 * TextureView with a countdown label, info labels and icons laid over it. Preview frames reach
 * OnPreviewFrame, and one arrives there for analysis only when more than 500 ms have passed since
 * the last. DetectMove cuts a 200 by 200 corner from that frame and feeds it through a background
 * subtractor and a motion history to get a motion value. After a few quiet frames detection is
 * switched on, and motion above the slider value starts a one-second countdown. When the countdown
 * reaches zero, the static TakeFotoEvent captures the preview, mirrors it, saves a JPEG and starts
 * a media scan. The camera is opened when the surface becomes available or the window reappears,
 * and it is released on back, on return and when the window is hidden.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Hardware;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AppStandard;
using AppStandard.Droid;
using Emgu.CV;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;
using FullCameraApp;
using FullCameraApp.Droid;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Crashes;
using Plugin.CurrentActivity;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Timers;
using Xamarin.Forms.Platform.Android;
using File = Java.IO.File;
using FileStream = System.IO.FileStream;
using JavaObject = Java.Lang.Object;
using Math = System.Math;
using Path = System.IO.Path;

[assembly: Xamarin.Forms.ExportRenderer(typeof(AppStandard.CustomControl.CameraPage), typeof(CameraPageRenderer))]
namespace FullCameraApp.Droid
{
    /// <summary>
    /// CameraPageRenderer class.
    /// This class handles the renderer of the mobile OS, it extends
    /// from PageRenderer class
    /// </summary>
    public class CameraPageRenderer : PageRenderer, TextureView.ISurfaceTextureListener, Android.Hardware.Camera.IPreviewCallback
    {
        /// <summary>
        /// Minimum gap in milliseconds between analyzed preview frames; ProcessFrame also passes it
        /// as the history argument of BackgroundSubtractorMOG2.
        /// </summary>
        private const int FRAME_PROCESS_DELAY    = 500;
        /// <summary>
        /// Side in pixels of the square cut from the bottom-right corner of each preview frame for
        /// analysis; DetectMove also compares the scaled motion against this value minus one.
        /// </summary>
        private const int FRAME_PROCESS_SIZE = 200;
        /// <summary>
        /// Starts at DateTime.MinValue, so the first preview frame is analyzed at once.
        /// </summary>
        private DateTime _lastFrameAnalyzedTime;
        private MotionHistory _motionHistory;
        /// <summary>
        /// Created lazily on the first ProcessFrame call and then kept, so the background model
        /// builds up over all later frames.
        /// </summary>
        private IBackgroundSubtractor _foregroundDetector;
        private Mat _foregroundMask = new Mat();
        /// <summary>
        /// Static events, subscribed in SetupEventHandlers and removed in the back and return
        /// handlers; the countdown callbacks raise them.
        /// </summary>
        public static EventHandler TakeFotoEvent;
        public static EventHandler DetectionActivated;
        /// <summary>
        /// Gate for starting a countdown; outside OnElementChanged it is only ever set to true.
        /// </summary>
        private bool initialMotionRateHasCalmDown;
        /// <summary>
        /// Counts frames judged quiet; set to 60 after each photo, which keeps it above the
        /// activation threshold of 5.
        /// </summary>
        private int motionRateCalmDownCounter;
        /// <summary>
        /// Seconds left in the countdown, shown in _countdownLabel and decremented once per
        /// fotoTimer tick.
        /// </summary>
        private int _timerCount = App.TimeSeconds;
        /// <summary>
        /// Fires each second while a countdown runs; a new instance replaces it after every photo
        /// and in OnElementChanged.
        /// </summary>
        private System.Timers.Timer fotoTimer = new System.Timers.Timer(1000);
        /// <summary>
        /// Timer of 300 ms that restores the Forms page after the photo flash.
        /// </summary>
        private System.Timers.Timer flashTimer = new System.Timers.Timer(300);
        /// <summary>
        /// True from the start of a countdown until it reaches zero; it blocks a second countdown,
        /// and OnWindowVisibilityChanged uses it to restart the timer.
        /// </summary>
        private bool _timerIsRunning;
        private TextView _countdownLabel, _infoWaitLabel, _infoOKLabel;
        private ImageView notMoveIcon;
        private ImageView starIcon;
        private ImageView returnIcon;
        /// <summary>
        /// Running count and sum behind avgMotionRate, which DetectMoveAboveAverage updates.
        /// </summary>
        private int getMotionRateCounter;
        private double getMotionRateSum, avgMotionRate;
        private Activity CurrentContext => CrossCurrentActivity.Current.Activity;

        public CameraPageRenderer(Context context) : base(context)
        {
            // Kept so that OnTakeFotoEvent can pass it to SaveBitmap.
            this.context = context;
        }

        Context context;
        /// <summary>
        /// Sized in InitCamera for one NV21 preview frame and handed to the camera as a callback
        /// buffer.
        /// </summary>
        byte[] previewBuffer;
        RelativeLayout mainLayout;
        TextureView liveView;
        Android.Hardware.Camera camera;
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so the timer callbacks use
        /// this activity to reach the UI thread.
        /// </summary>
        Activity Activity => Context as Activity;
        Xamarin.Forms.Page XamPage;
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Page> e)
        {
            base.OnElementChanged(e);
            // Teardown passes no new element; nothing is rebuilt or subscribed for it.
            if (e.NewElement == null)
                return;

            // A fresh timer together with the state reset below gives a reattached page a new
            // countdown that starts from App.TimeSeconds.
            fotoTimer = new System.Timers.Timer(1000);
            fotoTimer.Stop();

            initialMotionRateHasCalmDown = false;
            motionRateCalmDownCounter = 0;
            _timerIsRunning = false;
            _timerCount = App.TimeSeconds;

            // Factory that creates BGR images of a requested size; it is rebuilt on each element
            // change.
            _bgrBuffers = new ImageBufferFactory<Emgu.CV.Image<Emgu.CV.Structure.Bgr, byte>>(size => new Emgu.CV.Image<Emgu.CV.Structure.Bgr, byte>(size));
            _motionHistory = new MotionHistory(1, 0.05, 0.5);
            XamPage = e.NewElement;
            SetupUserInterface();
            SetupEventHandlers();
        }

        /// <summary>
        /// Builds a RelativeLayout holding the full-screen TextureView with the labels and icons
        /// stacked over it, then adds the layout to the renderer; OnLayout gives the children their
        /// final positions.
        /// </summary>
        void SetupUserInterface()
        {
            mainLayout = new RelativeLayout(Context);

            liveView = new TextureView(Context);
            RelativeLayout.LayoutParams previewLayoutParams = new RelativeLayout.LayoutParams(
                RelativeLayout.LayoutParams.MatchParent, RelativeLayout.LayoutParams.MatchParent);
            liveView.LayoutParameters = previewLayoutParams;
            mainLayout.AddView(liveView);

            _countdownLabel = new TextView(Context);
            _countdownLabel.TextAlignment = Android.Views.TextAlignment.Center;
            _countdownLabel.SetTextColor(Android.Graphics.Color.White);
            // An alpha of zero keeps the countdown invisible until a countdown starts.
            _countdownLabel.Alpha = 0;
            _countdownLabel.Text = _timerCount.ToString();
            _countdownLabel.TextSize = 200;
            mainLayout.AddView(_countdownLabel);

            _infoOKLabel = new TextView(Context);
            _infoOKLabel.TextAlignment = Android.Views.TextAlignment.Center;
            _infoOKLabel.SetTextColor(Android.Graphics.Color.Red);
            _infoOKLabel.Alpha = 1;
            _infoOKLabel.Text = App.TakeFotoInfoText;
            _infoOKLabel.Left = 50;
            _infoOKLabel.Top = 70;
            _infoOKLabel.TextSize = 18;
            // The OK label stays hidden and the wait label stays shown until OnDetectionActivated
            // swaps them.
            _infoOKLabel.Visibility = ViewStates.Invisible;
            mainLayout.AddView(_infoOKLabel);

            _infoWaitLabel = new TextView(Context);
            _infoWaitLabel.TextAlignment = Android.Views.TextAlignment.Center;
            _infoWaitLabel.TextSize = 18;
            _infoWaitLabel.SetTextColor(Android.Graphics.Color.Red);
            _infoWaitLabel.Alpha = 1;
            _infoWaitLabel.Left = 50;
            _infoWaitLabel.Top = 70;
            _infoWaitLabel.Text = App.NoMoveInfoText;
            _infoWaitLabel.Visibility = ViewStates.Visible;
            mainLayout.AddView(_infoWaitLabel);

            notMoveIcon = new ImageView(Context);
            notMoveIcon.SetImageResource(Resource.Drawable.NotMove_Icon);
            notMoveIcon.Visibility = ViewStates.Visible;
            // Each icon is added at 100 by 100 pixels.
            mainLayout.AddView(notMoveIcon, 100, 100);

            starIcon = new ImageView(Context);
            starIcon.SetImageResource(Resource.Drawable.Star_Icon);
            starIcon.Visibility = ViewStates.Invisible;
            mainLayout.AddView(starIcon, 100, 100);

            returnIcon = new ImageView(Context);
            returnIcon.SetImageResource(Resource.Drawable.Return_Icon);
            returnIcon.Visibility = ViewStates.Visible;
            // The camera is released and the handlers are removed before the page is cancelled, so
            // no frame or timer callback reaches a page that is going away.
            returnIcon.Click +=
            (s, e) =>
            {
                ReleaseCamera();
                TakeFotoEvent -= OnTakeFotoEvent;
                DetectionActivated -= OnDetectionActivated;
                (Element as AppStandard.CustomControl.CameraPage).Cancel();
            };
            mainLayout.AddView(returnIcon, 100, 100);

            AddView(mainLayout);
        }

        /// <summary>
        /// Only runs when the bounds change: it measures the main layout to exactly the renderer
        /// size and then places the overlays. For a 1080 by 1920 view the countdown sits at (420,
        /// 670) and the return icon at (20, 1750).
        /// </summary>
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            base.OnLayout(changed, l, t, r, b);

            if (!changed)
                return;

            var msw = MeasureSpec.MakeMeasureSpec(r - l, MeasureSpecMode.Exactly);
            var msh = MeasureSpec.MakeMeasureSpec(b - t, MeasureSpecMode.Exactly);

            mainLayout.Measure(msw, msh);
            mainLayout.Layout(0, 0, r - l, b - t);

            _countdownLabel.SetX((mainLayout.Width / 2) - 120);
            _countdownLabel.SetY((mainLayout.Height / 2) - 290);
            _infoOKLabel.SetX(50);
            _infoOKLabel.SetY(120);
            _infoWaitLabel.SetX(50);
            _infoWaitLabel.SetY(120);
            notMoveIcon.SetX(20);
            notMoveIcon.SetY(20);
            starIcon.SetX(20);
            starIcon.SetY(20);
            returnIcon.SetX(20);
            returnIcon.SetY(mainLayout.Height - 170);
        }

        /// <summary>
        /// Needs SetupUserInterface to have run first, because it sets the listener on liveView.
        /// </summary>
        public void SetupEventHandlers()
        {
            liveView.SurfaceTextureListener = this;
            TakeFotoEvent += OnTakeFotoEvent;
            DetectionActivated += OnDetectionActivated;
            (CurrentContext as MainActivity).BackPressed = OnBackPressed;
        }

        /// <summary>
        /// Hides the Forms page as a flash and plays the shutter sound, then captures, saves and
        /// counts the photo; about 300 ms later the page is shown again on the UI thread.
        /// </summary>
        private void OnTakeFotoEvent(object sender, EventArgs e)
        {
            XamPage.IsVisible = false;
            MediaActionSound sound = new MediaActionSound();
            sound.Play(MediaActionSoundType.ShutterClick);
            Android.Graphics.Bitmap bitmap = TakePhoto();
            SaveBitmap(context, bitmap, "MotionCamera", new MediaScannerClient());
            App.CurrentFotoCountInAppPurchase++;
            // A fresh timer per photo drops the Elapsed handler added for the previous photo.
            flashTimer = new System.Timers.Timer(300);
            flashTimer.Start();
            flashTimer.Elapsed += (o, args) =>
            {
                Activity.RunOnUiThread(() =>
                {
                    XamPage.IsVisible = true;
                    flashTimer.Stop();
                });
            };
        }

        /// <summary>
        /// The tone is played on the music stream; ToneGenerator takes volume from 0 to 100, so 100
        /// is its loudest setting.
        /// </summary>
        public void PlayBeep(int duration, int toneValue)
        {
            Android.Media.Stream stream = Android.Media.Stream.Music;
            int vol = 100;
            Android.Media.Tone type = (Android.Media.Tone)toneValue;

            ToneGenerator tg = new ToneGenerator(stream, vol);
            tg.StartTone(type, duration);
        }

        /// <summary>
        /// Swaps the wait icon and text for the star icon and the OK text once detection becomes
        /// active.
        /// </summary>
        private void OnDetectionActivated(object sender, EventArgs e)
        {
            notMoveIcon.Visibility = ViewStates.Invisible;
            starIcon.Visibility = ViewStates.Visible;
            _infoOKLabel.Visibility = ViewStates.Visible;
            _infoWaitLabel.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// Takes the picture from the frame currently drawn in liveView, not from the camera. It
        /// crops that frame to the renderer's height-to-width ratio and mirrors it left to right.
        /// For example, a 1080 by 1920 renderer gives a ratio near 1.78, so a bitmap 1080 wide is
        /// cut to a height of 1920.
        /// </summary>
        public Android.Graphics.Bitmap TakePhoto()
        {
            if (camera == null)
            {
                // A camera opened here is not started; the captured image still comes from
                // liveView.
                camera = Android.Hardware.Camera.Open((int)CameraFacing.Front);
            }

            decimal cameraAspectRatio = (decimal)Height / (decimal)Width;
            Android.Graphics.Bitmap newBitmap = Android.Graphics.Bitmap.CreateBitmap(liveView.Bitmap, 0, 0, liveView.Bitmap.Width, (int)(liveView.Bitmap.Width * cameraAspectRatio));
            Android.Graphics.Matrix flipHorizontalMatrix = new Android.Graphics.Matrix();
            // A horizontal scale of -1 flips the image left to right.
            flipHorizontalMatrix.PreScale(-1, 1);
            return Android.Graphics.Bitmap.CreateBitmap(newBitmap, 0, 0, newBitmap.Width, newBitmap.Height, flipHorizontalMatrix, true);
        }

        /// <summary>
        /// Writes the bitmap as a JPEG at quality 100 under DCIM/Camera/&lt;folderName&gt; on
        /// external storage, creating the folder when needed. It then records the file path for
        /// sharing, starts a media scan and returns the file.
        /// </summary>
        public FileInfo SaveBitmap(Context context, Android.Graphics.Bitmap bmp, string folderName, MediaScannerConnection.IOnScanCompletedListener onScanCompleteListener)
        {
            DateTime now = DateTime.Now;
            // Month, day and time fields are zero-padded, so each second gives its own name. Two
            // shots in the same second overwrite each other because of FileMode.Create.
            string fileName = string.Format("IMG_{0}{1:D2}{2:D2}_{3:D2}{4:D2}{5:D2}.jpg", now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);

            // The root ends in a slash, and Path.Combine appends the folder and file names to it.
            FileInfo dir = new FileInfo(Path.Combine(Android.OS.Environment.ExternalStorageDirectory.ToString() + "/DCIM/Camera/", folderName, fileName));
            // check if the directory exists
            if (!dir.Directory.Exists)
            {
                dir.Directory.Create();
            }

            using (FileStream fs = new FileStream(dir.FullName, FileMode.Create))
            {
                bmp.Compress(Android.Graphics.Bitmap.CompressFormat.Jpeg, 100, fs);
            }

            // scan for MTP
            App.CurrentSharePhotoPath_Android = dir.FullName;
            // Sharing is enabled only after a photo has been written.
            App.ShareEnabled = true;
            // The scan runs asynchronously, and its result goes to the listener that was passed
            // in.
            MediaScannerConnection.ScanFile(context, new[] { dir.FullName }, null, onScanCompleteListener);
            return dir;
        }

        /// <summary>
        /// Clears the activity's back hook so this renderer is not called again, then releases the
        /// camera and removes both event handlers.
        /// </summary>
        private void OnBackPressed()
        {
            (CurrentContext as MainActivity).BackPressed = null;
            ReleaseCamera();
            TakeFotoEvent -= OnTakeFotoEvent;
            DetectionActivated -= OnDetectionActivated;
        }

        /// <summary>
        /// Needs InitCamera to have set camera. It rotates the preview by 90 degrees, starts it and
        /// registers this renderer, so frames reach OnPreviewFrame.
        /// </summary>
        private void StartCamera()
        {
            camera.SetDisplayOrientation(90);
            camera.StartPreview();
            camera.SetPreviewCallback(this);
        }

        /// <summary>
        /// Does nothing when no camera is open. Otherwise it stops the preview before clearing the
        /// callback and releasing, then nulls the field so a later InitCamera opens the camera
        /// again.
        /// </summary>
        private void ReleaseCamera()
        {
            if (camera != null)
            {
                // The countdown stops with the camera, so no photo is taken after release.
                fotoTimer.Stop();
                fotoTimer.Enabled = false;
                camera.CancelAutoFocus();
                camera.StopPreview();
                camera.SetPreviewCallback(null);
                camera.Release();
                camera = null;
            }
        }

        protected override void OnWindowVisibilityChanged(ViewStates visibility)
        {
            base.OnWindowVisibilityChanged(visibility);
            // The camera is released while the app is in the background and reopened, with a
            // running countdown, when the window is shown again on the still available surface.
            if (visibility != ViewStates.Visible)
            {
                ReleaseCamera();
            }
            else if (camera == null && liveView.IsAvailable)
            {
                InitCamera(liveView.SurfaceTexture, liveView.Width, liveView.Height);
                StartCamera();
                if (_timerIsRunning)
                    fotoTimer.Start();
            }
        }

        #region TextureView Implementation
        /// <summary>
        /// First point at which the camera can draw; the camera is opened and the preview started
        /// here.
        /// </summary>
        public void OnSurfaceTextureAvailable(Android.Graphics.SurfaceTexture surface, int width, int height)
        {
            InitCamera(surface, width, height);
            StartCamera();
        }

        /// <summary>
        /// Opens the front camera and picks the supported preview size whose width-to-height ratio
        /// is closest to the view's height-to-width ratio. For example, a 1080 by 1920 view gives
        /// about 1.78, so 1920x1080 (difference 0) wins over 640x480 (1.33). NV21 uses 12 bits per
        /// pixel, so that size needs 1920*1080*12/8 = 3,110,400 bytes.
        /// </summary>
        private void InitCamera(Android.Graphics.SurfaceTexture surface, int width, int height)
        {
            camera = Android.Hardware.Camera.Open((int)CameraFacing.Front);
            var parameters = camera.GetParameters();
            var aspect = (decimal)height / (decimal)width;
            var size = parameters.SupportedPreviewSizes.OrderBy(s => Math.Abs(((decimal)s.Width / (decimal)s.Height) - aspect)).First();
            parameters.SetPreviewSize(size.Width, size.Height);
            var bufferSize = size.Width * size.Height * Android.Graphics.ImageFormat.GetBitsPerPixel(ImageFormatType.Nv21) / 8;
            previewBuffer = new byte[bufferSize];
            // The parameters are applied before the buffer is added and the texture is bound, so
            // both use the chosen preview size.
            camera.SetParameters(parameters);
            camera.AddCallbackBuffer(previewBuffer);
            camera.SetPreviewTexture(surface);
        }

        public bool OnSurfaceTextureDestroyed(Android.Graphics.SurfaceTexture surface)
        {
            // Returning true lets the TextureView release the surface texture itself. The camera
            // is released through the back or return handlers and when the window is hidden.
            return true;
        }

        /// <summary>
        /// Throttles analysis: at 30 fps, only about one frame in sixteen (roughly two per second)
        /// reaches DetectMove.
        /// </summary>
        public void OnPreviewFrame(byte[] imageData, Android.Hardware.Camera camera)
        {
            if ((DateTime.Now - _lastFrameAnalyzedTime).TotalMilliseconds > FRAME_PROCESS_DELAY)
            {
                _lastFrameAnalyzedTime = DateTime.Now;
                DetectMove(imageData);
            }
        }

        /// <summary>
        /// Runs the same pipeline as DetectMove with different rules. Detection turns on after more
        /// than 10 analyzed frames, and a countdown starts when motion exceeds three times the
        /// running average, which includes the current frame. For example, an average of 2.0 needs
        /// a motion above 6.0.
        /// </summary>
        private async void DetectMoveAboveAverage(byte[] imageData)
        {
            try
            {

                byte[] croppedImageData = ConvertYuvToJpeg(imageData, this.camera);

                Android.Graphics.Bitmap bitmap = BytesToBitmap(croppedImageData);
                double motion = ProcessFrame(bitmap);
                motion = motion / 3000;
                getMotionRateCounter++;
                getMotionRateSum = getMotionRateSum + motion;
                avgMotionRate = getMotionRateSum / getMotionRateCounter;
                Console.WriteLine($"avgMotionRate = {avgMotionRate}");

                if (getMotionRateCounter > 10 && !initialMotionRateHasCalmDown)
                {
                    initialMotionRateHasCalmDown = true;
                    DetectionActivated?.Invoke(this, EventArgs.Empty);
                    Console.WriteLine("=====================");
                    Console.WriteLine("Ready to take a photo");
                    Console.WriteLine("=====================");
                }

                Console.WriteLine("Motion = " + motion.ToString());
                if (initialMotionRateHasCalmDown && motion > (avgMotionRate*3) && !_timerIsRunning)
                {
                    _countdownLabel.Alpha = 1;
                    _timerIsRunning = true;
                    // Only one handler is added per countdown because _timerIsRunning blocks
                    // further starts; it leaves with the old timer when fotoTimer is replaced.
                    fotoTimer.Elapsed +=
                            (o, args) =>
                            {
                                Activity.RunOnUiThread(() =>
                                {
                                    _timerCount--;
                                    _countdownLabel.Text = _timerCount.ToString();
                                    Console.WriteLine("Foto Timer: " + _timerCount.ToString());
                                    if (_timerCount == 0)
                                    {
                                        fotoTimer.Stop();
                                        _countdownLabel.Alpha = 0;

                                        initialMotionRateHasCalmDown = true;
                                        motionRateCalmDownCounter = 60;
                                        _timerIsRunning = false;
                                        // The reset to TimeSeconds + 1 makes later countdowns one
                                        // tick longer than the first. With TimeSeconds = 3, the
                                        // first countdown shows 2, 1, 0 and later ones show 3, 2,
                                        // 1, 0.
                                        _timerCount = App.TimeSeconds + 1;
                                        starIcon.Visibility = ViewStates.Visible;
                                        _infoOKLabel.Visibility = ViewStates.Invisible;
                                        _infoWaitLabel.Visibility = ViewStates.Invisible;
                                        _countdownLabel.Text = string.Empty;
                                        TakeFotoEvent?.Invoke(this, EventArgs.Empty);
                                        fotoTimer = new System.Timers.Timer(1000);
                                    }
                                });
                            };
                            fotoTimer.Start();
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Crashes.TrackError(ex);
            }

        }
        /// <summary>
        /// Called from OnPreviewFrame for each throttled frame. It turns the bottom-right 200 by
        /// 200 crop into a bitmap, takes ProcessFrame's value divided by 3000 as motion, and counts
        /// quiet frames. On the sixth quiet frame it raises DetectionActivated once. After that,
        /// motion above App.MotionSliderValue with no countdown running starts the countdown.
        /// </summary>
        private async void DetectMove(byte[] imageData)
        {
            try
            {
                byte[] croppedImageData = ConvertYuvToJpeg(imageData, this.camera);

                Android.Graphics.Bitmap bitmap = BytesToBitmap(croppedImageData);

                double motion = ProcessFrame(bitmap);
                motion = motion / 3000;
                // A frame counts as quiet when its motion is at most 199.
                if (motion <= FRAME_PROCESS_SIZE - 1)
                {
                    motionRateCalmDownCounter++;
                }

                if (motionRateCalmDownCounter > 5 && !initialMotionRateHasCalmDown)
                {
                    initialMotionRateHasCalmDown = true;
                    DetectionActivated?.Invoke(this, EventArgs.Empty);
                    Console.WriteLine("=====================");
                    Console.WriteLine("Ready to take a photo");
                    Console.WriteLine("=====================");
                }

                Console.WriteLine("Motion = " + motion.ToString());
                // All three conditions must hold, so a countdown cannot start before activation or
                // while another one is running.
                if (initialMotionRateHasCalmDown && motion > App.MotionSliderValue && !_timerIsRunning)
                {
                    _countdownLabel.Alpha = 1;
                    _timerIsRunning = true;
                    // The work is marshalled to the UI thread because it updates views and raises
                    // TakeFotoEvent, whose handler changes the page.
                    fotoTimer.Elapsed +=
                            (o, args) =>
                            {
                                Activity.RunOnUiThread(() =>
                                {
                                    _timerCount--;
                                    _countdownLabel.Text = _timerCount.ToString();
                                    Console.WriteLine("Foto Timer: " + _timerCount.ToString());
                                    if (_timerCount == 0)
                                    {
                                        fotoTimer.Stop();
                                        _countdownLabel.Alpha = 0;

                                        initialMotionRateHasCalmDown = true;
                                        // The counter is pushed well past the threshold; since the
                                        // gate is already true, DetectionActivated is not raised
                                        // again.
                                        motionRateCalmDownCounter = 60;
                                        _timerIsRunning = false;
                                        _timerCount = App.TimeSeconds + 1;
                                        starIcon.Visibility = ViewStates.Visible;
                                        _infoOKLabel.Visibility = ViewStates.Invisible;
                                        _infoWaitLabel.Visibility = ViewStates.Invisible;
                                        _countdownLabel.Text = string.Empty;
                                        TakeFotoEvent?.Invoke(this, EventArgs.Empty);
                                        // The next trigger attaches its handler to this fresh
                                        // timer and then starts it.
                                        fotoTimer = new System.Timers.Timer(1000);
                                    }
                                });
                            };
                    fotoTimer.Start();
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Crashes.TrackError(ex);
            }

        }

        private ImageBufferFactory<Emgu.CV.Image<Emgu.CV.Structure.Bgr, byte>> _bgrBuffers;

        /// <summary>
        /// Decodes the JPEG bytes produced by ConvertYuvToJpeg into an Android bitmap.
        /// </summary>
        public Android.Graphics.Bitmap BytesToBitmap(byte[] imageBytes)
        {
            return Android.Graphics.BitmapFactory.DecodeByteArray(imageBytes, 0, imageBytes.Length);
        }
        /// <summary>
        /// Reads the preview size and format from the camera each time and compresses only the
        /// bottom-right square to JPEG at quality 80. For example, a 1920 by 1080 preview gives the
        /// rectangle from (1720, 880) to (1920, 1080).
        /// </summary>
        private byte[] ConvertYuvToJpeg(byte[] yuvData, Android.Hardware.Camera camera)
        {
            Android.Hardware.Camera.Parameters parameters = camera.GetParameters();
            int width = parameters.PreviewSize.Width;
            int height = parameters.PreviewSize.Height;

            var yuv = new YuvImage(yuvData, parameters.PreviewFormat, width, height, null);

            var ms = new System.IO.MemoryStream();
            int quality = 80;

            yuv.CompressToJpeg(new Rect(width - FRAME_PROCESS_SIZE, height - FRAME_PROCESS_SIZE, width, height), quality, ms);

            return ms.ToArray();
        }
        /// <summary>
        /// Wraps the bitmap in a Mat and feeds it to the shared MOG2 subtractor, which updates
        /// _foregroundMask. That mask then updates the motion history, and MotionInfo over the
        /// whole frame returns the orientation that DetectMove treats as motion.
        /// </summary>
        private double ProcessFrame(Android.Graphics.Bitmap cameraImage)
        {
            Mat grayWithBorders = new Mat(cameraImage);
            grayWithBorders = new Mat(grayWithBorders, new System.Drawing.Rectangle(0, 0, cameraImage.Width, cameraImage.Height));

            if (_foregroundDetector == null)
            {
                _foregroundDetector = new BackgroundSubtractorMOG2(FRAME_PROCESS_DELAY, 16, true);
            }

            _foregroundDetector.Apply(grayWithBorders, _foregroundMask);

            _motionHistory.Update(_foregroundMask);

            //get a copy of the motion mask and enhance its color
            double[] minValues, maxValues;
            System.Drawing.Point[] minLoc, maxLoc;
            _motionHistory.Mask.MinMax(out minValues, out maxValues, out minLoc, out maxLoc);

            Mat motionMask = new Mat();
            // Scales the history mask so that its largest value maps to 255; for example, a
            // maximum of 0.5 gives a factor of 510.
            using (ScalarArray sa = new ScalarArray(255.0 / maxValues[0]))
                CvInvoke.Multiply(_motionHistory.Mask, sa, motionMask, 1, DepthType.Cv8U);

            //create the motion image 
            Mat motionImage = new Mat(motionMask.Size.Height, motionMask.Size.Width, DepthType.Cv8U, 3);
            motionImage.SetTo(new MCvScalar(0));

            double seg_angle, orientation;
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, motionMask.Width, motionMask.Height);

            _motionHistory.MotionInfo(_foregroundMask, rect, out seg_angle, out orientation);
            // Only the orientation is returned; seg_angle is discarded.
            return orientation;
        }

        #endregion
        /// <summary>
        /// Size changes and texture updates need no handling here.
        /// </summary>
        public void OnSurfaceTextureSizeChanged(Android.Graphics.SurfaceTexture surface, int width, int height) { }
        public void OnSurfaceTextureUpdated(Android.Graphics.SurfaceTexture surface) { }
    }
    /// <summary>
    /// Listener passed to MediaScannerConnection.ScanFile; once a saved photo has been scanned it
    /// logs the path and the resulting content URI.
    /// </summary>
    internal class MediaScannerClient : JavaObject, MediaScannerConnection.IOnScanCompletedListener
    {
        public void OnMediaScannerConnected() { }

        public void OnScanCompleted(string path, Android.Net.Uri uri)
        {
            System.Console.WriteLine("Scanned " + path + ":");
            System.Console.WriteLine("-> uri=" + uri);
        }
    }
}
