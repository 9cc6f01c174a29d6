/*
 * Backs a postcard template editing page: the user fills image boxes from the camera or photo
 * library, crops them, optionally attaches a video, and the draft is saved to and restored from a
 * key-value database. Image boxes are tracked in imageDict under the hash code of each pressed
 * CachedImage, and the chosen file paths go into App.CurrentTemplate.ImageIDPathDict under that
 * same key. App.ImageHashcodeMappingDict turns those keys into stored image names when saving, and
 * App.ImageHashcodeReverseMappingDict turns names back into keys when loading. Every database key
 * ends with the draft key, so SaveTemplateDataToDatabase and LoadTemplateData must build their
 * keys the same way. selectedImageBoxKey, currentFotoImagePath and currentVideoPath carry state
 * between a command and the helpers it awaits. The database, file system and dialog services are
 * not set in the constructor, so they must be assigned before any command or load runs.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Acr.UserDialogs;
using AppStandard.Interfaces;
using AppStandard.Model;
using FFImageLoading.Forms;
using FreshMvvm;
using Microsoft.AppCenter.Crashes;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Stormlion.ImageCropper;
using Xamarin.Forms;
using Rectangle = Xamarin.Forms.Rectangle;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using CarouselView.FormsPlugin.Abstractions;

namespace AppStandard
{
    public class TemplateBaseClass : FreshBasePageModel
    {
        /// <summary>
        /// Image boxes keyed by the string form of their hash code, the same key
        /// PressImageBoxCommand builds from the pressed box. A box missing from this dictionary
        /// makes the lookups in that command throw, and the outer catch there only reports the
        /// error to Crashes.
        /// </summary>
        public Dictionary<string, CachedImage> imageDict = new Dictionary<string, CachedImage>();
        /// <summary>
        /// Set on every press and read later by CheckEditActive, SetOrUpdateImageIDPath and the
        /// crop callback. While it is empty, CheckEditActive returns false.
        /// </summary>
        public string selectedImageBoxKey = String.Empty;
        /// <summary>
        /// Set by TakeFoto and PickFoto to the copy saved in the documents folder. Callers read it
        /// only after those methods return true.
        /// </summary>
        public string currentFotoImagePath = string.Empty;      
        protected IDatabase databaseService;
        public ILocalFileSystem localFileSystem;
        protected IUserDialogs userDialogService;
        /// <summary>
        /// Set by TakeVideo or PickVideo, or by LoadTemplateData. A null or empty value means no
        /// video, and SaveTemplateDataToDatabase writes or deletes the video key on that test.
        /// </summary>
        public string currentVideoPath;        
        double ImageWidth;
        double ImageHeight;
        /// <summary>
        /// True only while the platform video picker or recorder is open. It is cleared as soon as
        /// the awaited call returns.
        /// </summary>
        public bool InVideoSelectionMode;
        /// <summary>
        /// Values LoadTemplateData reads from the draft. They stay null until a load and are set
        /// back to null after each save.
        /// </summary>
        string postCardText;
        string postCardFont;
        string postCardAddress;
        string postCardStampImagePath;

        /// <summary>
        /// Read from App.CurrentTemplate on every get, and no change notification is raised for it,
        /// so the page only sees a new template when it reads the value again.
        /// </summary>
        public string SelectedTemplateName => App.CurrentTemplate.DisplayName;

        bool isValidFoto;
        /// <summary>
        /// Recomputed from CheckEditActive after each box press and each time the view appears. It
        /// is true when the selected box shows a file other than the dummy image.
        /// </summary>
        public bool IsValidFoto
        {
            set
            {
                this.isValidFoto = value;
                RaisePropertyChanged("IsValidFoto");
            }

            get
            {
                return this.isValidFoto;
            }
        }

        string videoPreviewImagePath;
        public string VideoPreviewImagePath
        {
            set
            {
                this.videoPreviewImagePath = value;
                RaisePropertyChanged("VideoPreviewImagePath");
            }

            get
            {
                return this.videoPreviewImagePath;
            }
        }

        string fotoHintText;
        public string FotoHintText
        {
            set
            {
                this.fotoHintText = value;
                RaisePropertyChanged("FotoHintText");
            }

            get
            {
                return this.fotoHintText;
            }
        }

        string videoButtonLabel;
        public string VideoButtonLabel
        {
            set
            {
                this.videoButtonLabel = value;                
                RaisePropertyChanged("VideoButtonLabel");
            }

            get
            {
                return this.videoButtonLabel;
            }
        }

        bool isVideoEnabled;
        /// <summary>
        /// The setter has side effects. Setting false clears the video path, resets the preview and
        /// label, and deletes the stored video key. Setting true marks the video as selected if a
        /// path is already known, and otherwise opens the video source sheet.
        /// </summary>
        public bool IsVideoEnabled
        {
            set
            {
                this.isVideoEnabled = value;
                // The backing field is already updated at this point, so code run from here sees
                // the new value.
                if (!value)
                {
                    IsVideoSelected = false;
                    currentVideoPath = String.Empty;
                    VideoPreviewImagePath =  AppStandard.Model.Definitions.Placeholder_VideoEmptyIcon_Image;
                    App.CurrentTemplate.VideoPath = String.Empty;
                    // Same key form that SaveTemplateDataToDatabase writes and LoadTemplateData
                    // reads, built from the current draft key.
                    string videoData_Key = "TemplateData_Video_" + App.CurrentTemplate.DraftDBKey;
                    databaseService.DeleteDBValue(videoData_Key);
                    VideoButtonLabel = TranslationTables.Translate("VideoSelectButtonLabel");
                }
                else
                {
                    if (!String.IsNullOrEmpty(currentVideoPath))
                    {
                        IsVideoSelected = true;
                    }
                    else
                    {
                        // The command is built from a parameterless action, so the argument is
                        // ignored. Because the action is async, Execute returns at its first await
                        // and the notification below fires before the user has chosen anything. If
                        // the user then cancels with no video set, the command sets IsVideoEnabled
                        // back to false.
                        SelectVideoCommand.Execute(true);
                    }
                }
                
                RaisePropertyChanged("IsVideoEnabled");
            }

            get
            {
                return this.isVideoEnabled;
            }
        }

        bool isVideoSelected;
        public bool IsVideoSelected
        {
            set
            {
                this.isVideoSelected = value;
                RaisePropertyChanged("IsVideoSelected");
            }

            get
            {
                return this.isVideoSelected;
            }
        }

        string backgroundImage;
        public string BackgroundImage
        {
            set
            {
                this.backgroundImage = value;
                RaisePropertyChanged("BackgroundImage");
            }

            get
            {
                return this.backgroundImage;
            }
        }

        /// <summary>
        /// Full postcard area. The constructor sets it to the screen width and the height that
        /// keeps the postcard's aspect ratio.
        /// </summary>
        public Xamarin.Forms.Rectangle layoutBounds;
        public Xamarin.Forms.Rectangle LayoutBounds
        {
            set
            {
                this.layoutBounds = value;
                RaisePropertyChanged("LayoutBounds");
            }
            get
            {
                return this.layoutBounds;
            }
        }

        /// <summary>
        /// Each field and property pair like this one positions one image box.
        /// SetLayoutBoundsImageInfo fills it from the template definition. Writing the public field
        /// directly skips the change notification that the property setter raises.
        /// </summary>
        public Xamarin.Forms.Rectangle layoutBoundsImage1;
        public Xamarin.Forms.Rectangle LayoutBoundsImage1
        {
            set
            {
                this.layoutBoundsImage1 = value;
                RaisePropertyChanged("LayoutBoundsImage1");
            }
            get
            {
                return this.layoutBoundsImage1;
            }
        }

        public Xamarin.Forms.Rectangle layoutBoundsImage2;
        public Xamarin.Forms.Rectangle LayoutBoundsImage2
        {
            set
            {
                this.layoutBoundsImage2 = value;
                RaisePropertyChanged("LayoutBoundsImage2");
            }
            get
            {
                return this.layoutBoundsImage2;
            }
        }

        public Xamarin.Forms.Rectangle layoutBoundsImage3;
        public Xamarin.Forms.Rectangle LayoutBoundsImage3
        {
            set
            {
                this.layoutBoundsImage3 = value;
                RaisePropertyChanged("LayoutBoundsImage3");
            }
            get
            {
                return this.layoutBoundsImage3;
            }
        }

        public Xamarin.Forms.Rectangle layoutBoundsImage4;
        public Xamarin.Forms.Rectangle LayoutBoundsImage4
        {
            set
            {
                this.layoutBoundsImage4 = value;
                RaisePropertyChanged("LayoutBoundsImage4");
            }
            get
            {
                return this.layoutBoundsImage4;
            }
        }

        public Xamarin.Forms.Rectangle layoutBoundsImage5;
        public Xamarin.Forms.Rectangle LayoutBoundsImage5
        {
            set
            {
                this.layoutBoundsImage5 = value;
                RaisePropertyChanged("LayoutBoundsImage5");
            }
            get
            {
                return this.layoutBoundsImage5;
            }
        }

        public Xamarin.Forms.Rectangle layoutBoundsImage6;
        public Xamarin.Forms.Rectangle LayoutBoundsImage6
        {
            set
            {
                this.layoutBoundsImage6 = value;
                RaisePropertyChanged("LayoutBoundsImage6");
            }
            get
            {
                return this.layoutBoundsImage6;
            }
        }

        /// <summary>
        /// Bounds of the fixed image. SetLayoutBoundsImageInfo sets it only when the template lists
        /// an entry named FixedImage.
        /// </summary>
        public Xamarin.Forms.Rectangle layoutBoundsFixImage;
        public Xamarin.Forms.Rectangle LayoutBoundsFixImage
        {
            set
            {
                this.layoutBoundsFixImage = value;
                RaisePropertyChanged("LayoutBoundsFixImage");
            }
            get
            {
                return this.layoutBoundsFixImage;
            }
        }

        bool isFixedImageVisible;
        /// <summary>
        /// Set to true by SetLayoutBoundsImageInfo when a FixedImage entry exists. It is never set
        /// back to false in this class.
        /// </summary>
        public bool IsFixedImageVisible
        {
            set
            {
                this.isFixedImageVisible = value;
                RaisePropertyChanged("IsFixedImageVisible");
            }
            get
            {
                return this.isFixedImageVisible;
            }
        }


        string fixedImageFile;
        public string FixedImageFile
        {
            set
            {
                this.fixedImageFile = value;
                RaisePropertyChanged("FixedImageFile");
            }
            get
            {
                return this.fixedImageFile;
            }
        }

        /// <summary>
        /// A new Command is created on every read of this property. It runs the whole flow for one
        /// box: remember the box, offer the camera, the library and, when the box already shows a
        /// real photo, cropping; then replace the photo or start the cropper, and record the
        /// resulting path.
        /// </summary>
        public Command PressImageBoxCommand => new Command(async (param) =>
        {
            try
            {
                CachedImage imageBox = param as CachedImage;
                if (imageBox != null)
                {
                    ImageWidth = imageBox.Width;
                    ImageHeight = imageBox.Height;
                    // This key is also the key into imageDict and
                    // App.CurrentTemplate.ImageIDPathDict, and SaveTemplateDataToDatabase looks it
                    // up in App.ImageHashcodeMappingDict.
                    selectedImageBoxKey = param.GetHashCode().ToString();
                    string chooseFotoSourceMessage = TranslationTables.Translate("ChooseFotoSourceLabel");
                    string cancelText = TranslationTables.Translate("SourceCancelLabel");
                    string cameraText = TranslationTables.Translate("CameraSourceLabel");
                    string mediathekText = TranslationTables.Translate("MediathekSourceLabelFoto");
                    string editFoto = TranslationTables.Translate("FotoEdit");
                    string[] controls = {cameraText,mediathekText};
                    // Evaluated for the box just selected, before any dialog. It decides whether
                    // editing is offered and whether the old files are deleted after a new photo.
                    bool editActive = CheckEditActive();
                    if (editActive)
                    {
                        controls = new string[]{cameraText,mediathekText,editFoto};
                        chooseFotoSourceMessage = TranslationTables.Translate("ChooseFotoSourceAndEditLabel");
                    } 
                    bool mediaSelected = false;
                    // The sheet returns the label text of the chosen button, so the branches below
                    // compare against the same translated strings. The cancel label matches none
                    // of the branches, and then only IsValidFoto is refreshed.
                    var fotoAction = await userDialogService.ActionSheetAsync(chooseFotoSourceMessage, cancelText, null, null, controls);

                    if (fotoAction == cameraText)
                    {
                        if (await TakeFoto())
                        {
                            try
                            {
                                // The file the box showed before the new photo. When editing was
                                // available it is deleted. If its name contains an underscore it
                                // is a cropped copy named "<guid>_<original>", and the uncropped
                                // original is deleted too. Example: "/docs/g1_g2.jpg" also removes
                                // "/docs/g2.jpg". Any failure here is ignored and the new photo is
                                // still set.
                                string oldImage =
                                    ((FileImageSource) imageDict[selectedImageBoxKey].Source).File;
                                if (editActive)
                                {
                                    System.IO.File.Delete(oldImage);
                                    if (System.IO.Path.GetFileName(oldImage).Contains("_"))
                                    {
                                        string origImage = System.IO.Path.GetFileName(oldImage);
                                        origImage = origImage.Substring(origImage.IndexOf('_') + 1);
                                        origImage = System.IO.Path.Combine(
                                            System.IO.Path.GetDirectoryName(oldImage),
                                            origImage);
                                        System.IO.File.Delete(origImage);
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                            }

                            // A string converts implicitly to an ImageSource, so the box now shows
                            // the GUID-named copy that TakeFoto made.
                            imageDict[selectedImageBoxKey].Source = currentFotoImagePath;
                            mediaSelected = true;
                        }
                    }

                    if (fotoAction == mediathekText)
                    {
                        if (await PickFoto())
                        {
                            try
                            {
                                // Same clean-up as the camera branch, applied to the photo being
                                // replaced by a library pick.
                                string oldImage =
                                    ((FileImageSource) imageDict[selectedImageBoxKey].Source).File;
                                if (editActive)
                                {
                                    System.IO.File.Delete(oldImage);
                                    if (System.IO.Path.GetFileName(oldImage).Contains("_"))
                                    {
                                        string origImage = System.IO.Path.GetFileName(oldImage);
                                        origImage = origImage.Substring(origImage.IndexOf('_') + 1);
                                        origImage = System.IO.Path.Combine(
                                            System.IO.Path.GetDirectoryName(oldImage),
                                            origImage);
                                        System.IO.File.Delete(origImage);
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                            }
                            imageDict[selectedImageBoxKey].Source = currentFotoImagePath;
                            mediaSelected = true;
                        }
                    }

                    if (fotoAction == editFoto)
                    {
                        // Cropping always starts from the uncropped original. The text after the
                        // first underscore is the original name, and a name without an underscore
                        // gives an index of -1 + 1 = 0, which keeps the whole name. Example:
                        // "g1_g2.jpg" opens "g2.jpg", and "g2.jpg" opens itself.
                        CachedImage cachedImage = imageDict[selectedImageBoxKey];
                        FileImageSource imagesource = cachedImage.Source as FileImageSource;
                        string cropFileName = System.IO.Path.GetFullPath(imagesource.File);
                        FileInfo fInfo = new FileInfo(cropFileName);
                        cropFileName = System.IO.Path.Combine(fInfo.DirectoryName,
                            fInfo.Name.Substring(fInfo.Name.IndexOf('_') + 1));

                        // The crop aspect uses the box size truncated to whole units. Example: a
                        // box of 150.7 × 100.2 gives a 150:100 ratio.
                        var cropper = new ImageCropper
                        {
                            AspectRatioX = (int) cachedImage.Width, AspectRatioY = (int) cachedImage.Height,
                            Success = (imageFile) =>
                            {
                                // The cropper's success callback is marshalled to the main thread,
                                // because it changes the image source and raises property changes.
                                Device.BeginInvokeOnMainThread(() =>
                                {
                                    string folder = System.IO.Path.GetDirectoryName(imagesource.File);
                                    string name = System.IO.Path.GetFileName(imagesource.File);
                                    // Only a prefixed, already-cropped copy is deleted here. The
                                    // uncropped original is kept so that later crops can start
                                    // from it again.
                                    if (name.Contains("_"))
                                    {
                                        System.IO.File.Delete(System.IO.Path.GetFullPath(imagesource.File));
                                    }
                                    name = name.Substring(name.IndexOf('_') + 1);
                                    // The new crop is named "<new guid>_<original name>". That
                                    // pairing lets later presses and loads find the original again
                                    // by removing the prefix.
                                    string croppedImage = System.IO.Path.Combine(folder,
                                        Guid.NewGuid().ToString() + "_" + name);
                                    System.IO.File.Copy(imageFile, croppedImage, true);
                                    imageDict[selectedImageBoxKey].Source = ImageSource.FromFile(croppedImage);
                                    // selectedImageBoxKey is read when the callback runs, not when
                                    // the cropper opened.
                                    SetOrUpdateImageIDPath(croppedImage);
                                    FotoHintText = TranslationTables.Translate("FotoHintText2");
                                    // Makes the CachedImage load the new file instead of showing
                                    // what it had already loaded.
                                    imageDict[selectedImageBoxKey].ReloadImage();
                                });
                            }
                        };
                        cropper.Show(cropFileName);

                    }
                    // Recomputed from whatever the selected box now shows. For a crop the box
                    // changes only later, inside the callback.
                    IsValidFoto = CheckEditActive();
                    if (mediaSelected)
                    {
                        // Only camera and library results are recorded here. A crop records its
                        // path in its own callback.
                        SetOrUpdateImageIDPath(currentFotoImagePath);
                        FotoHintText = TranslationTables.Translate("FotoHintText2");
                    }
                    
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }

        });

        /// <summary>
        /// Adds or replaces the path for the selected box, so each box has at most one entry.
        /// CheckAllPlaceholderFilled relies on this when it compares counts.
        /// </summary>
        void SetOrUpdateImageIDPath(string fotoImagePath)
        {
            if (!App.CurrentTemplate.ImageIDPathDict.ContainsKey(selectedImageBoxKey))
            {
                App.CurrentTemplate.ImageIDPathDict.Add(selectedImageBoxKey, fotoImagePath);
            }
            else
            {
                App.CurrentTemplate.ImageIDPathDict[selectedImageBoxKey] = fotoImagePath;
            }
        }

        /// <summary>
        /// Copies the stream into memory in 16 KiB chunks until Read returns 0, and does not close
        /// the input. Example: a 40,000-byte stream is read as 16,384, then 16,384, then 7,232
        /// bytes.
        /// </summary>
        byte[] ConvertToByteArray( Stream input)
        {
            byte[] buffer = new byte[16*1024];
            using (MemoryStream ms = new MemoryStream())
            {
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Returns true only when a photo was picked and copied. On true, currentFotoImagePath
        /// holds the copy. Denied permission, no library, a cancelled pick or any exception all
        /// return false.
        /// </summary>
        async Task<bool> PickFoto()
        {
            try
            {
                await CrossMedia.Current.Initialize();
                var status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Photos);
                // The Photos permission is requested only if it is not already granted, and the
                // status is then taken from the request result.
                if (status != PermissionStatus.Granted)
                {
                    var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Photos);
                    status = results[Permission.Photos];
                }

                if (status == PermissionStatus.Granted)
                {
                    if (!CrossMedia.Current.IsPickPhotoSupported)
                    {
                        await CoreMethods.DisplayAlert("No Foto library", ":( No foto library available.", "OK");
                        return false;
                    }

                    var file = await CrossMedia.Current.PickPhotoAsync(new PickMediaOptions
                    {
                        PhotoSize = PhotoSize.Full
                    });
                    if (file == null)
                    {
                        return false;
                    }
                        
                    currentFotoImagePath = file.Path;
                    // The photo is copied into the documents folder under a fresh GUID name that
                    // keeps the extension, for example "IMG_1.jpg" becomes "<guid>.jpg". A default
                    // GUID string has no underscore, so the clean-up code in PressImageBoxCommand
                    // treats this copy as an original.
                    currentFotoImagePath = localFileSystem.SaveFileToDocumentsFolder(file.Path,
                        Guid.NewGuid().ToString() + System.IO.Path.GetExtension(file.Path));
                    
                    return true;
                }
                else
                {
                    await CoreMethods.DisplayAlert("Permissions Denied", "Unable to pick photos.", "OK");
                    // After a denial the app settings page is opened so the user can grant access.
                    CrossPermissions.Current.OpenAppSettings();
                    return false;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                return false;
            }
        }

        /// <summary>
        /// Same contract as PickFoto, but it uses the camera and the Camera permission. On true,
        /// currentFotoImagePath holds the copy in the documents folder.
        /// </summary>
        async Task<bool> TakeFoto()
        {
            try
            {
                await CrossMedia.Current.Initialize();
                var status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Camera);
                if (status != PermissionStatus.Granted)
                {
                    var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Camera);
                    status = results[Permission.Camera];
                }

                if (status == PermissionStatus.Granted)
                {
                    if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakePhotoSupported)
                    {
                        await CoreMethods.DisplayAlert("No Camera available", ":( No camera available.", "OK");
                        return false;
                    }

                    // With SaveToAlbum set, the photo is also kept in the device album. The copy
                    // made below is the file the app uses.
                    var file = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions
                    {
                        MaxWidthHeight = 3543,
                        SaveToAlbum = true
                    });
                    if (file == null)
                    {
                        return false;
                    }
                    currentFotoImagePath = file.Path;
                    currentFotoImagePath = localFileSystem.SaveFileToDocumentsFolder(file.Path,
                        Guid.NewGuid().ToString() + System.IO.Path.GetExtension(file.Path));
                    return true;
                }
                else
                {
                    await CoreMethods.DisplayAlert("Permissions Denied", "Unable to take photos.", "OK");
                    CrossPermissions.Current.OpenAppSettings();
                    return false;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                return false;
            }
        }

        /// <summary>
        /// Video counterpart of the photo flow. The remove option appears only while a video is
        /// set, that is, while the preview is not the empty placeholder. A cancel or a failed
        /// selection with no video set runs the IsVideoEnabled false path, which clears the stored
        /// video key. A failure while a video is already set keeps that video.
        /// </summary>
        public Command SelectVideoCommand => new Command(async () =>
                 {
                     string chooseVideoSourceMessage = TranslationTables.Translate("ChooseVideoSourceLabel");
                     string cancelText = TranslationTables.Translate("SourceCancelLabel");
                     string cameraText = TranslationTables.Translate("CameraSourceLabel");
                     string mediathekText = TranslationTables.Translate("MediathekSourceLabelVideo");
                     string removeVideoText = TranslationTables.Translate("RemoveVideoLabel");
                     string[] controls = {cameraText,mediathekText};
                     if (VideoPreviewImagePath != AppStandard.Model.Definitions.Placeholder_VideoEmptyIcon_Image) {
                         controls = new string[]{cameraText,mediathekText,removeVideoText};
                     } 

                     var videoAction = await userDialogService.ActionSheetAsync(chooseVideoSourceMessage, cancelText, null, null, controls);

                     if (videoAction == cameraText)
                     {
                         if (await TakeVideo())
                         {
                             // On success the preview, the template's path, the label and the
                             // selected flag are all set before the confirmation alert is awaited.
                             VideoPreviewImagePath =  AppStandard.Model.Definitions.Placeholder_VideoIcon_Image;
                             App.CurrentTemplate.VideoPath = currentVideoPath;
                             VideoButtonLabel = TranslationTables.Translate("VideoSelectRemoveButtonLabel");
                             IsVideoSelected = true;
                             await userDialogService.AlertAsync(TranslationTables.Translate("MsgAlertVideoAdded"), TranslationTables.Translate("MsgAlertVideoAddedTitle"));
                         }
                         else
                         {
                             // No video was set before this attempt, so the enable switch is
                             // turned back off.
                             if (VideoPreviewImagePath == AppStandard.Model.Definitions.Placeholder_VideoEmptyIcon_Image)
                             {
                                 IsVideoEnabled = false;
                             }
                         }
                     }

                     if (videoAction == mediathekText)
                     {
                         if (await PickVideo())
                         {
                             VideoPreviewImagePath =  AppStandard.Model.Definitions.Placeholder_VideoIcon_Image;
                             App.CurrentTemplate.VideoPath = currentVideoPath;
                             VideoButtonLabel = TranslationTables.Translate("VideoSelectRemoveButtonLabel");
                             IsVideoSelected = true;
                             await userDialogService.AlertAsync(TranslationTables.Translate("MsgAlertVideoAdded"), TranslationTables.Translate("MsgAlertVideoAddedTitle"));
                         }
                         else
                         {
                             if (VideoPreviewImagePath == AppStandard.Model.Definitions.Placeholder_VideoEmptyIcon_Image)
                             {
                                 IsVideoEnabled = false;
                             }
                         }

                     }

                     if (videoAction == removeVideoText)
                     {
                         // The IsVideoEnabled setter already clears the same state. The lines that
                         // follow set it again directly.
                         IsVideoEnabled = false;
                         IsVideoSelected = false;
                         currentVideoPath = String.Empty;
                         VideoPreviewImagePath =  AppStandard.Model.Definitions.Placeholder_VideoEmptyIcon_Image;
                         App.CurrentTemplate.VideoPath = String.Empty;
                         string videoData_Key = "TemplateData_Video_" + App.CurrentTemplate.DraftDBKey;
                         databaseService.DeleteDBValue(videoData_Key);
                         VideoButtonLabel = TranslationTables.Translate("VideoSelectButtonLabel");
                     }

                     if (videoAction == cancelText)
                     {
                         if (VideoPreviewImagePath == AppStandard.Model.Definitions.Placeholder_VideoEmptyIcon_Image)
                         {
                             IsVideoEnabled = false;
                         }
                     }

            
                 });

        /// <summary>
        /// Returns true when a video was picked. The path is stored as the picker returned it and
        /// is not copied into the documents folder, unlike photos. The library uses the Photos
        /// permission.
        /// </summary>
        public async Task<bool> PickVideo()
        {
            try
            {
                await CrossMedia.Current.Initialize();
                var status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Photos);
                if (status != PermissionStatus.Granted)
                {
                    var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Photos);
                    status = results[Permission.Photos];
                }

                if (status == PermissionStatus.Granted)
                {
                    if (!CrossMedia.Current.IsPickVideoSupported)
                    {
                        await CoreMethods.DisplayAlert("No Video library", ":( No video library available.", "OK");
                        return false;
                    }
                    // Marks that the picker is open while the await is pending.
                    InVideoSelectionMode = true;
                    var file = await CrossMedia.Current.PickVideoAsync();
                    InVideoSelectionMode = false;
                    if (file == null)
                        return false;
                                     
                    currentVideoPath = file.Path;

                    return true;
                }
                else
                {
                    await CoreMethods.DisplayAlert("Permissions Denied", "Unable to pick video.", "OK");
                    CrossPermissions.Current.OpenAppSettings();
                    return false;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                return false;
            }
            
        }

        /// <summary>
        /// Records a video with the camera and stores its path in currentVideoPath. Lack of
        /// permission, no camera, a cancelled recording or any exception return false.
        /// </summary>
        public async Task<bool> TakeVideo()
        {
            try
            {
                await CrossMedia.Current.Initialize();
                var status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Camera);
                if (status != PermissionStatus.Granted)
                {
                    var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Camera);
                    status = results[Permission.Camera];
                }

                if (status == PermissionStatus.Granted)
                {
                    if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakeVideoSupported)
                    {
                        await CoreMethods.DisplayAlert("No Camera available", ":( No camera available.", "OK");
                        return false;
                    }

                    InVideoSelectionMode = true;
                    // The recording is given a fixed name and folder and is also saved to the
                    // device album.
                    var file = await CrossMedia.Current.TakeVideoAsync(new StoreVideoOptions
                    {
                        Name = "SelfMadeVideo.mp4",
                        Directory = "SelfMadeVideos",
                        SaveToAlbum = true,
                    });
                    InVideoSelectionMode = false;
                    if (file == null)
                        return false;
                    
                   currentVideoPath = file.Path;
                   return true;
                }
                else
                {
                    await CoreMethods.DisplayAlert("Permissions Denied", "Unable to take video.", "OK");
                    CrossPermissions.Current.OpenAppSettings();
                    return false;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                return false;
            }
        }

        /// <summary>
        /// Opens the video page, modal, with currentVideoPath as its initial data when a video is
        /// set. Otherwise it opens the source sheet instead.
        /// </summary>
        public Command PlayVideoCommand => new Command(async () =>
                 {
                     if (VideoPreviewImagePath != AppStandard.Model.Definitions.Placeholder_VideoEmptyIcon_Image) {
                         await CoreMethods.PushPageModel<VideoPageModel>(currentVideoPath, true);
                     }
                     else
                     {
                         // Activate video select pop up
                         SelectVideoCommand.Execute(null);
                     }                     
                 });

        /// <summary>
        /// Shows the translated video info text and title in an alert.
        /// </summary>
        public Command ShowVideoInfoCommand => new Command(async () =>
                 {
                     await userDialogService.AlertAsync(TranslationTables.Translate("VideoInfoText"), TranslationTables.Translate("VideoInfoTextTitle"));
                 });

        /// <summary>
        /// Refreshes the edit state for the last selected box and switches to the second hint once
        /// any image has been recorded, for example after returning from another page or loading a
        /// draft.
        /// </summary>
        protected override void ViewIsAppearing(System.Object sender, System.EventArgs e)
        {
            base.ViewIsAppearing(sender, e);
            IsValidFoto = CheckEditActive();
            if (App.CurrentTemplate.ImageIDPathDict.Count > 0) {
                FotoHintText = TranslationTables.Translate("FotoHintText2");
            } 
        }

        /// <summary>
        /// Saves and moves to the text page only when every box is filled.
        /// SaveTemplateCommand_Intern below skips that check.
        /// </summary>
        public Command SaveTemplateCommand => new Command(async () => {
            if (await CheckAllPlaceholderFilled())
            {
                SaveTemplateDataToDatabase();
                await CoreMethods.PushPageModel<TextPageModel>();
            }
        });

        public Command SaveTemplateCommand_Intern => new Command(async () => {
            SaveTemplateDataToDatabase();
            await CoreMethods.PushPageModel<TextPageModel>();
        });

        /// <summary>
        /// Compares counts only. Example: three mapped boxes with two recorded paths show the alert
        /// and return false. This works only as long as ImageIDPathDict holds no keys that are not
        /// in the mapping.
        /// </summary>
        async Task<bool> CheckAllPlaceholderFilled()
        {
            bool result = true;
            if (App.CurrentTemplate.ImageIDPathDict.Count != App.ImageHashcodeMappingDict.Count)  
            {
                await userDialogService.AlertAsync(new AlertConfig{
                    Message = TranslationTables.Translate("AllPlaceHolderNotFilledQuestion"),
                    OkText = TranslationTables.Translate("AllPlaceHolderNotFilledOK")
                });
                result = false;
            }
            
            return result;
        }

        /// <summary>
        /// True only when a box is selected, present in imageDict, and shows a file whose path
        /// differs from the dummy image path, compared case-insensitively.
        /// </summary>
        bool CheckEditActive()
        {
            if (selectedImageBoxKey != String.Empty && imageDict.ContainsKey(selectedImageBoxKey)) {
                if (imageDict[selectedImageBoxKey].Source is FileImageSource imagesource)
                {
                    if (imagesource.File.ToUpper() != AppStandard.Model.Definitions.Foto_Dummy_Image.ToUpper())
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }                
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the whole draft as separate key-value pairs. Each key is a prefix plus
        /// App.CurrentTemplate.DraftDBKey. Any exception stops the remaining writes and is only
        /// reported to Crashes.
        /// </summary>
        void SaveTemplateDataToDatabase()
        {
            // save template & image data to DB
            try
            {
                string templateId_Key = "TemplateData_Draft_Template_" + App.CurrentTemplate.DraftDBKey;
                string templateId_Value = App.CurrentTemplate.DraftDBKey;
                databaseService.UpdateDBValue(templateId_Key, templateId_Value);

                string numberOfImages_Key = "TemplateData_Draft_CountImages_" + App.CurrentTemplate.DraftDBKey;
                // The stored count is the number of mapped boxes, not the number filled.
                // LoadTemplateData loops from 1 up to this value.
                string numberOfImages_Value = App.ImageHashcodeMappingDict.Count.ToString();
                databaseService.UpdateDBValue(numberOfImages_Key, numberOfImages_Value);

                string templateNumber_Key = "TemplateData_Draft_ID_" + App.CurrentTemplate.DraftDBKey;
                string templateNumber_Value = App.CurrentTemplate.Nr;
                databaseService.UpdateDBValue(templateNumber_Key, templateNumber_Value);

                string templateDisplayName_Key = "TemplateData_Draft_DisplayName_" + App.CurrentTemplate.DraftDBKey;
                string templateDisplayName_Value = App.CurrentTemplate.DisplayName;
                databaseService.UpdateDBValue(templateDisplayName_Key, templateDisplayName_Value);

                foreach (string key in App.CurrentTemplate.ImageIDPathDict.Keys)
                {
                    // Each image path is stored under its mapped name. LoadTemplateData reads
                    // "TemplateData_Image" + i, so the two only meet when the mapped names have
                    // the form "Image<i>". A key missing from the mapping throws and ends the
                    // save.
                    string imageData_Key = "TemplateData_"+ App.ImageHashcodeMappingDict[key] + "_" + App.CurrentTemplate.DraftDBKey;
                    string imageData_Value = App.CurrentTemplate.ImageIDPathDict[key];
                    databaseService.UpdateDBValue(imageData_Key, imageData_Value);
                }

                string backgroundImageName_Key = "TemplateData_Draft_BackgroundImageName_" + App.CurrentTemplate.DraftDBKey;
                string backgroundImageName_Value = App.CurrentTemplate.LayoutBoundsInfo.BackgroundImage;
                databaseService.UpdateDBValue(backgroundImageName_Key, backgroundImageName_Value);

                // Five values per layout entry, keyed by image name. Numbers are written with
                // ToString in the current culture, and LoadTemplateData reads them back with
                // Convert.ToSingle in the same culture.
                foreach (LayoutBoundsSingleObject singleObject in App.CurrentTemplate.LayoutBoundsInfo.LayoutBoundsSingleObjects)
                {
                    string layoutImageHashCode_Key = "TemplateData_Draft_LayoutImageHashCode_" + singleObject.ImageName + "_" + App.CurrentTemplate.DraftDBKey;
                    string layoutImageHashCode_Value = singleObject.ImageHashCode;
                    databaseService.UpdateDBValue(layoutImageHashCode_Key, layoutImageHashCode_Value);
                    string layoutImageLeft_Key = "TemplateData_Draft_LayoutImageLeft_" + singleObject.ImageName + "_" + App.CurrentTemplate.DraftDBKey;
                    string layoutImageLeft_Value = singleObject.Left.ToString();
                    databaseService.UpdateDBValue(layoutImageLeft_Key, layoutImageLeft_Value);
                    string layoutImageTop_Key = "TemplateData_Draft_LayoutImageTop_" + singleObject.ImageName + "_" + App.CurrentTemplate.DraftDBKey;
                    string layoutImageTop_Value = singleObject.Top.ToString();
                    databaseService.UpdateDBValue(layoutImageTop_Key, layoutImageTop_Value);
                    string layoutImageWidth_Key = "TemplateData_Draft_LayoutImageWidth_" + singleObject.ImageName + "_" + App.CurrentTemplate.DraftDBKey;
                    string layoutImageWidth_Value = singleObject.Width.ToString();
                    databaseService.UpdateDBValue(layoutImageWidth_Key, layoutImageWidth_Value);
                    string layoutImageHeight_Key = "TemplateData_Draft_LayoutImageHeight_" + singleObject.ImageName + "_" + App.CurrentTemplate.DraftDBKey;
                    string layoutImageHeight_Value = singleObject.Height.ToString();
                    databaseService.UpdateDBValue(layoutImageHeight_Key, layoutImageHeight_Value);

                }

                string videoData_Key = "TemplateData_Video_" + App.CurrentTemplate.DraftDBKey;
                // A set video path is stored and copied to the template. Otherwise the key is
                // deleted, so a later load shows no video.
                if (!String.IsNullOrEmpty(currentVideoPath))
                {
                    databaseService.UpdateDBValue(videoData_Key, currentVideoPath);
                    App.CurrentTemplate.VideoPath = currentVideoPath;
                }
                else
                {
                    databaseService.DeleteDBValue(videoData_Key);
                    App.CurrentTemplate.VideoPath = "";
                }

                string priceData_Key = "TemplateData_Price_" + App.CurrentTemplate.DraftDBKey;
                // Price and video price are stored as strings. LoadTemplateData parses them back
                // and falls back to 0.
                string priceData_Value = App.CurrentTemplate.Price.ToString();
                databaseService.UpdateDBValue(priceData_Key, priceData_Value);

                string videoPriceData_Key = "TemplateData_VideoPrice_" + App.CurrentTemplate.DraftDBKey;
                string videoPriceData_Value = App.CurrentTemplate.VideoPrice.ToString();
                databaseService.UpdateDBValue(videoPriceData_Key, videoPriceData_Value);

                // These four are the values LoadTemplateData read (null for a new card). They are
                // written once, to carry them to this key, then cleared, so a later save keeps what
                // the text and address pages have stored since.
                string postcardTextData_Key = "TemplateData_Draft_PostcardText_" + App.CurrentTemplate.DraftDBKey;
                databaseService.UpdateDBValue(postcardTextData_Key, postCardText ?? databaseService.ReadDBValue(postcardTextData_Key));

                string postcardFontData_Key = "TemplateData_Draft_PostcardFont_" + App.CurrentTemplate.DraftDBKey;
                databaseService.UpdateDBValue(postcardFontData_Key, postCardFont ?? databaseService.ReadDBValue(postcardFontData_Key));

                string addressData_Key = "TemplateData_Draft_Address_" + App.CurrentTemplate.DraftDBKey;
                databaseService.UpdateDBValue(addressData_Key, postCardAddress ?? databaseService.ReadDBValue(addressData_Key));

                string stampImageData_Key = "TemplateData_Draft_StampImage_" + App.CurrentTemplate.DraftDBKey;
                databaseService.UpdateDBValue(stampImageData_Key, postCardStampImagePath ?? databaseService.ReadDBValue(stampImageData_Key));
                postCardText = postCardFont = postCardAddress = postCardStampImagePath = null;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }

        /// <summary>
        /// Rebuilds App.CurrentTemplate from the values stored under draftID: image paths, layout
        /// entries, background, video, prices and postcard fields. When the draft belongs to a
        /// shopping cart item, the image files are duplicated and the draft key is replaced at the
        /// end, so the next save does not write over the cart item.
        /// </summary>
        protected void LoadTemplateData(string draftID)
        {
            ToastConfig config = new ToastConfig("Vorlage laden....");
            config.SetBackgroundColor(System.Drawing.Color.FromArgb(226, 6, 19));
            // The toast stays up while loading and is disposed when the using block ends.
            using (UserDialogs.Instance.Toast(config))
            {
                bool isCopyOfShoppingCartItem = false;
                if (App.ShoppingCartList != null)
                {
                    foreach (ShoppingCartItem item in App.ShoppingCartList)
                    {
                        // A cart item matches when "TID" + its number + "#" + its date equals the
                        // current draft key. This is the same form used for the new key at the end
                        // of this method.
                        if (("TID" + item.Nr +"#" + item.Date).Equals(App.CurrentTemplate.DraftDBKey))
                        {
                            isCopyOfShoppingCartItem = true;
                        }
                    }
                }
      
                // How many images?
                string numberOfImages_Key = "TemplateData_Draft_CountImages_" + draftID;
                // A null stored count converts to 0, and then no images or layout entries are
                // loaded.
                var numberOfImages = (Convert.ToInt32(databaseService.ReadDBValue(numberOfImages_Key)));

                // The layout info is replaced with a fresh object, not merged with the old one.
                // Only stored images that have a path get an entry below.
                App.CurrentTemplate.LayoutBoundsInfo = new LayoutBoundsInfo();
                App.CurrentTemplate.LayoutBoundsInfo.LayoutBoundsSingleObjects = new List<LayoutBoundsSingleObject>();

                string backgroundImageName_Key = "TemplateData_Draft_BackgroundImageName_" + draftID;
                var backgroundImageName = databaseService.ReadDBValue(backgroundImageName_Key);
                App.CurrentTemplate.LayoutBoundsInfo.BackgroundImage = backgroundImageName;
                App.CurrentTemplate.LayoutBoundsInfo.TemplateNr = App.CurrentTemplate.Nr;

                // Cleared first so that Add below never meets keys left over from an earlier
                // template.
                App.CurrentTemplate.ImageIDPathDict.Clear();

                for (int i = 1; i <= numberOfImages; i++)
                {
                    // Image and image path
                    string imageData_Key = "TemplateData_Image" + i + "_" + draftID;
                    var imagePath = databaseService.ReadDBValue(imageData_Key);
                    if (!String.IsNullOrWhiteSpace(imagePath))
                    {
                        if (System.IO.File.Exists(imagePath))
                        {
                            // For a cart copy, every file is duplicated under new GUID names. The
                            // draft then points at its own files, and later edits or deletions
                            // leave the cart item's files alone.
                            if (isCopyOfShoppingCartItem)
                            {
                                // make a copy of image
                                string fullImageName = imagePath;
                                string extension = System.IO.Path.GetExtension(fullImageName);
                                string targetImageName = Guid.NewGuid().ToString() + extension;
                                string folder = System.IO.Path.GetDirectoryName(fullImageName);
                                string name = System.IO.Path.GetFileName(fullImageName);
                                // A cropped file "<a>_<b>" becomes "<g2>_<g1><ext>" and its
                                // original "<b>" becomes "<g1><ext>", so the prefix pairing still
                                // holds. The extension is taken from the cropped file's name.
                                if (name.Contains("_"))
                                {
                                    string guidName = Guid.NewGuid().ToString();
                                    System.IO.File.Copy(fullImageName, System.IO.Path.Combine(folder,guidName + "_" + targetImageName));
                                    name = name.Substring(name.IndexOf('_') + 1);
                                    System.IO.File.Copy(System.IO.Path.Combine(folder,name), System.IO.Path.Combine(folder,targetImageName));
                                    imagePath = System.IO.Path.Combine(folder,guidName + "_" +targetImageName);
                                } 
                                else
                                {
                                    // An uncropped file is copied once to "<g1><ext>".
                                    System.IO.File.Copy(System.IO.Path.Combine(folder,name), System.IO.Path.Combine(folder,targetImageName));
                                    imagePath = System.IO.Path.Combine(folder,targetImageName);                                                                    
                                }    
                            }
                            // The stored name "Image<i>" is turned back into the box key. The path
                            // is added only if the file still exists.
                            App.CurrentTemplate.ImageIDPathDict.Add(App.ImageHashcodeReverseMappingDict["Image" + i], imagePath);
                        }
                    }                    

                    // layout bound infos

                    string layoutBoundsImageHashCode_Key = "TemplateData_Draft_LayoutImageHashCode_Image" + i + "_" + draftID;
                    var layoutBoundsImageHashCode = databaseService.ReadDBValue(layoutBoundsImageHashCode_Key);

                    string layoutBoundsImageLeft_Key = "TemplateData_Draft_LayoutImageLeft_Image" + i + "_" + draftID;
                    var layoutBoundsImageLeft = databaseService.ReadDBValue(layoutBoundsImageLeft_Key);

                    string layoutBoundsImageTop_Key = "TemplateData_Draft_LayoutImageTop_Image" + i + "_" + draftID;
                    var layoutBoundsImageTop = databaseService.ReadDBValue(layoutBoundsImageTop_Key);

                    string layoutBoundsImageWidth_Key = "TemplateData_Draft_LayoutImageWidth_Image" + i + "_" + draftID;
                    var layoutBoundsImageWidth = databaseService.ReadDBValue(layoutBoundsImageWidth_Key);

                    string layoutBoundsImageHeight_Key = "TemplateData_Draft_LayoutImageHeight_Image" + i + "_" + draftID;
                    var layoutBoundsImageHeight = databaseService.ReadDBValue(layoutBoundsImageHeight_Key);

                    // This tests the stored value, not the file. A path whose file is gone still
                    // gets a layout entry but no entry in ImageIDPathDict. Missing numeric values
                    // convert to 0.
                    if (!String.IsNullOrEmpty(imagePath))
                    {
                        App.CurrentTemplate.LayoutBoundsInfo.LayoutBoundsSingleObjects.Add(new LayoutBoundsSingleObject()
                        {
                            ImageName = "Image" + i,
                            ImageHashCode = layoutBoundsImageHashCode,
                            Left = Convert.ToSingle(layoutBoundsImageLeft),
                            Top = Convert.ToSingle(layoutBoundsImageTop),
                            Width = Convert.ToSingle(layoutBoundsImageWidth),
                            Height = Convert.ToSingle(layoutBoundsImageHeight)
                        });
                    }


                }

                // Video
                string videoData_Key = "TemplateData_Video_" + draftID;
                var videoPath = databaseService.ReadDBValue(videoData_Key);
                // A missing (null) or empty value counts as "no video".
                if (!String.IsNullOrEmpty(videoPath))
                {
                    // currentVideoPath is set before IsVideoEnabled, so the setter only marks the
                    // video as selected and does not open the source sheet.
                    App.CurrentTemplate.VideoPath = videoPath;
                    currentVideoPath = videoPath;
                    VideoButtonLabel = TranslationTables.Translate("VideoSelectRemoveButtonLabel");
                    IsVideoEnabled = true;
                    IsVideoSelected = true;
                    VideoPreviewImagePath = AppStandard.Model.Definitions.Placeholder_VideoIcon_Image;
                }
                else
                {
                    App.CurrentTemplate.VideoPath = String.Empty;
                    currentVideoPath = String.Empty;
                    VideoButtonLabel = TranslationTables.Translate("VideoSelectButtonLabel");
                    // The false setter also deletes the video key under the current draft key and
                    // resets the label and preview.
                    IsVideoEnabled = false;
                    IsVideoSelected = false;
                    VideoPreviewImagePath = AppStandard.Model.Definitions.Placeholder_VideoEmptyIcon_Image;
                }

                // Price
                string priceData_Key = "TemplateData_Price_" + draftID;
                string priceData_Value = databaseService.ReadDBValue(priceData_Key);
                double price = 0;
                // A missing or unparsable value leaves 0. Parsing uses the current culture.
                Double.TryParse(priceData_Value, out price);
                App.CurrentTemplate.Price = price;

                string videoPriceData_Key = "TemplateData_VideoPrice_" + draftID;
                string videoPriceData_Value = databaseService.ReadDBValue(videoPriceData_Key);
                double videoPrice = 0;
                Double.TryParse(videoPriceData_Value, out videoPrice);
                App.CurrentTemplate.VideoPrice = videoPrice;

                // Postcard
                string postcardText_Key = "TemplateData_Draft_PostcardText_" + App.CurrentTemplate.DraftDBKey;
                this.postCardText = databaseService.ReadDBValue(postcardText_Key);
                string postcardFont_Key = "TemplateData_Draft_PostcardFont_" + App.CurrentTemplate.DraftDBKey;
                this.postCardFont = databaseService.ReadDBValue(postcardFont_Key);
                string addressText_Key = "TemplateData_Draft_Address_" + App.CurrentTemplate.DraftDBKey;
                this.postCardAddress = databaseService.ReadDBValue(addressText_Key);
                string stampImage_Key = "TemplateData_Draft_StampImage_" + App.CurrentTemplate.DraftDBKey;
                this.postCardStampImagePath = databaseService.ReadDBValue(stampImage_Key);

                if (isCopyOfShoppingCartItem)
                {
                    // reset draft id, otherwise we overwrite original item in shopping cart
                    App.CurrentTemplate.DraftDBKey = "TID" + App.CurrentTemplate.Nr + "#" + String.Format("{0:d.M.yyyy HH:mm:ss}", DateTime.Now);
                }
            }
        }

        /// <summary>
        /// Finds the first definition whose TemplateNr matches and applies it: background, box
        /// rectangles, the fixed image, and hash-code keys for names found in the reverse mapping.
        /// If no definition matches, nothing changes.
        /// </summary>
        protected void SetLayoutBoundsImageInfo(string templateNr)
        {
            foreach (LayoutBoundsInfo layoutBoundsInfo in  AppStandard.Model.Definitions.LayoutBoundsList)
            {
                if (layoutBoundsInfo.TemplateNr == templateNr)
                {
                    this.BackgroundImage = layoutBoundsInfo.BackgroundImage;

                    foreach (LayoutBoundsSingleObject singleObject in layoutBoundsInfo.LayoutBoundsSingleObjects)
                    {
                        // Names other than Image1 to Image6 and FixedImage get no rectangle, but
                        // they still receive a hash code below.
                        switch (singleObject.ImageName)
                        {
                            case "Image1": 
                                this.LayoutBoundsImage1 = new Rectangle(singleObject.Left, singleObject.Top, singleObject.Width, singleObject.Height);
                                break;

                            case "Image2":
                                this.LayoutBoundsImage2 = new Rectangle(singleObject.Left, singleObject.Top, singleObject.Width, singleObject.Height);
                                break;

                            case "Image3":
                                this.LayoutBoundsImage3 = new Rectangle(singleObject.Left, singleObject.Top, singleObject.Width, singleObject.Height);
                                break;

                            case "Image4":
                                this.LayoutBoundsImage4 = new Rectangle(singleObject.Left, singleObject.Top, singleObject.Width, singleObject.Height);
                                break;

                            case "Image5":
                                this.LayoutBoundsImage5 = new Rectangle(singleObject.Left, singleObject.Top, singleObject.Width, singleObject.Height);
                                break;

                            case "Image6":
                                this.LayoutBoundsImage6 = new Rectangle(singleObject.Left, singleObject.Top, singleObject.Width, singleObject.Height);
                                break;

                            case "FixedImage":
                                this.LayoutBoundsFixImage = new Rectangle(singleObject.Left, singleObject.Top, singleObject.Width, singleObject.Height);
                                this.IsFixedImageVisible = true;
                                this.FixedImageFile = singleObject.FixedImageFile;
                                break;

                            default:
                                break;
                        }
                        if (App.ImageHashcodeReverseMappingDict.ContainsKey(singleObject.ImageName))
                        {
                            singleObject.ImageHashCode = App.ImageHashcodeReverseMappingDict[singleObject.ImageName];
                        }
                    }
                    // The definition entry itself becomes the current layout info, so the hash
                    // codes written above stay on that shared entry in
                    // Definitions.LayoutBoundsList.
                    App.CurrentTemplate.LayoutBoundsInfo = layoutBoundsInfo;
                    break;
                }
            }
        }

        /// <summary>
        /// Sets the empty video state and the first hint, then sizes LayoutBounds to the postcard's
        /// proportions at the current screen width.
        /// </summary>
        public TemplateBaseClass()
        {
            
            this.VideoPreviewImagePath =  AppStandard.Model.Definitions.Placeholder_VideoEmptyIcon_Image;
            this.FotoHintText = TranslationTables.Translate("FotoHintText1");
            this.VideoButtonLabel = TranslationTables.Translate("VideoSelectButtonLabel");
            this.IsVideoSelected = false;

            int pcWidthMM = Model.Definitions.pcWidthMM;
            int pcHeightMM = Model.Definitions.pcHeightMM;
            int dpi = Model.Definitions.dpi;
            // The dpi factor cancels in the ratio, so stretchFactor is simply height over width in
            // millimetres. Example: 150 × 100 mm at 300 dpi gives about 1771.65 and 1181.10 dots,
            // a ratio of 0.6667, so a screen width of 360 gives a height of 240.
            double pcWidth = pcWidthMM  * dpi / 25.4;
            double stretchFactor = ((pcHeightMM  * dpi / 25.4)/ pcWidth);

            double screenWidth = App.DisplayScreenWidth;
            double screenHeight = screenWidth * stretchFactor;
      
            this.LayoutBounds = new Xamarin.Forms.Rectangle(0,0,screenWidth,screenHeight);
            this.BackgroundImage = String.Empty;
        }


    }
}
