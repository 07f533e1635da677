/*
 * The view-model of PosterControl: loads the poster's image into the control's thumbnail Image,
 * decoded at the control's width when DoThumbnail is set, and the full image into the zoom Image
 * when DownloadZoomImage runs. IsInError tells that the image could not be read. While
 * IsReinitializing is set, or before the control hands over its Image elements, nothing loads.
 */
namespace MetaVideoEditorEvolved.Control {
    using System;
    using System.Globalization;
    using System.Windows.Controls;
    using System.Windows.Media.Imaging;
    using GalaSoft.MvvmLight;
    using MetaVideoEditorEvolved.Helper;
    using MetaVideoEditorEvolved.UI.Entity;

    public class PosterControlVM : ViewModelBase {
        private bool isInError;
        private PosterMediaItem poster;

        public bool IsReinitializing { get; set; }

        public bool IsInError {
            get { return isInError; }
            set { Set(ref isInError, value); }
        }

        public VideoMediaElement Video { get; set; }

        /// <summary>
        /// Setting it loads the thumbnail.
        /// </summary>
        public PosterMediaItem Poster {
            get { return poster; }
            set {
                poster = value;
                LoadThumbnail();
            }
        }

        /// <summary>
        /// The image shown when no poster is set.
        /// </summary>
        public string ImagePath { get; set; }

        /// <summary>
        /// Width over height of the loaded image, with two decimals.
        /// </summary>
        public string ImageRatio { get; set; }

        public double ImageWidth { get; set; }

        public double ImageHeight { get; set; }

        public bool DoThumbnail { get; set; } = true;

        public double ActualHeight { get; set; }

        public double ActualWidth { get; set; }

        public Image ImageObject { get; set; }

        public Image ZoomImageObject { get; set; }

        private string PosterPath {
            get { return Poster != null ? Poster.Image : ImagePath; }
        }

        public void DownloadZoomImage() {
            ZoomImageObject.Source = null;
            if (!string.IsNullOrEmpty(PosterPath)) {
                ZoomImageObject.Source = ReadImage(PosterPath, 0);
            }
        }

        private void LoadThumbnail() {
            if (IsReinitializing || ImageObject == null) {
                return;
            }
            ImageObject.Source = null;
            IsInError = false;
            if (string.IsNullOrEmpty(PosterPath)) {
                return;
            }
            BitmapImage image = ReadImage(PosterPath, DoThumbnail ? (int)ActualWidth : 0);
            if (image != null) {
                ImageObject.Source = image;
                ImageWidth = image.PixelWidth;
                ImageHeight = image.PixelHeight;
                ImageRatio = (ImageWidth / ImageHeight).ToString("0.00", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Reads the whole file at once, so it stays unlocked; a width of 0 keeps the image's own.
        /// Returns null, with IsInError set, when the file can't be read as an image.
        /// </summary>
        private BitmapImage ReadImage(string path, int decodeWidth) {
            try {
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.UriSource = new Uri(path, UriKind.Absolute);
                image.DecodePixelWidth = decodeWidth;
                image.EndInit();
                return image;
            }
            catch (Exception ex) {
                Tracer.TracerInstance.TraceError("Error reading the poster " + path, ex);
                IsInError = true;
                return null;
            }
        }
    }
}
