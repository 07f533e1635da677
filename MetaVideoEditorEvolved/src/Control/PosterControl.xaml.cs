/*
 * Shows a poster as a thumbnail plus a zoomed view by passing the control's dependency property
 * values into a view-model taken from its resources. The view-model is fetched lazily, by
 * PosterChanged or by Loaded, whichever runs first. Loaded gives it both Image elements, the sizes
 * and the current values, and then sets IsReady. A DataContext change resets the view-model's
 * fields and clears IsReady.
 */
namespace MetaVideoEditorEvolved.Control {
    using System.Windows;
    using System.Windows.Controls;
    using MetaVideoEditorEvolved.UI.Entity;

    public partial class PosterControl : UserControl {
        /// <summary>
        /// Defaults to true. It has no change callback, so its value is copied to the view-model
        /// only when Loaded runs.
        /// </summary>
        public static readonly DependencyProperty DoThumbnailProperty = DependencyProperty.Register("DoThumbnail", typeof(bool), typeof(PosterControl), new FrameworkPropertyMetadata(true));

        /// <summary>
        /// False until Loaded has handed every value to the view-model, and set back to false by a
        /// DataContext change.
        /// </summary>
        public static readonly DependencyProperty IsReadyProperty = DependencyProperty.Register("IsReady", typeof(bool), typeof(PosterControl), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// The change callback is empty, so the value reaches the view-model's ImagePath only in
        /// Loaded.
        /// </summary>
        public static readonly DependencyProperty ImageUriProperty = DependencyProperty.Register("ImageUri", typeof(string), typeof(PosterControl), new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(ImageUriChanged)));

        /// <summary>
        /// The only property whose change callback forwards the new value to the view-model right
        /// away.
        /// </summary>
        public static readonly DependencyProperty PosterProperty = DependencyProperty.Register("Poster", typeof(PosterMediaItem), typeof(PosterControl), new FrameworkPropertyMetadata(null, new PropertyChangedCallback(PosterChanged)));

        public static readonly DependencyProperty VideoProperty = DependencyProperty.Register("Video", typeof(VideoMediaElement), typeof(PosterControl), new FrameworkPropertyMetadata(null, new PropertyChangedCallback(VideoChanged)));

        /// <summary>
        /// Filled from the posterControlViewModel resource by PosterChanged or Loaded. The
        /// DataContext reset does nothing while this is still null.
        /// </summary>
        private PosterControlVM posterControlVm;

        public PosterControl() {
            InitializeComponent();

            this.DataContextChanged += (sender, e) => {
                if (posterControlVm != null) {
                    // IsReinitializing is raised before the fields are cleared and lowered again
                    // before DoThumbnail is set.
                    posterControlVm.IsReinitializing = true;
                    posterControlVm.IsInError = false;
                    posterControlVm.Video = null;
                    posterControlVm.Poster = null;
                    posterControlVm.ImagePath = string.Empty;
                    posterControlVm.ImageRatio = string.Empty;
                    posterControlVm.ImageWidth = 0d;
                    posterControlVm.ImageHeight = 0d;
                    posterControlVm.IsReinitializing = false;
                    // DoThumbnail is reset to true, the property default, not to the control's
                    // current DoThumbnail value.
                    posterControlVm.DoThumbnail = true;
                    IsReady = false;
                }
            };

            this.Loaded += (sender, e) => {
                // Skips the lookup when PosterChanged has already fetched the view-model.
                if (posterControlVm == null) {
                    posterControlVm = this.Resources["posterControlViewModel"] as PosterControlVM;
                }

                posterControlVm.DoThumbnail = DoThumbnail;
                // The sizes are read once, when Loaded fires, and this code does not update them
                // on later resizes.
                posterControlVm.ActualHeight = this.ActualHeight;
                posterControlVm.ActualWidth = this.ActualWidth;
                posterControlVm.ImageObject = MiniPoster;
                posterControlVm.ZoomImageObject = FullPoster;
                // DownloadZoomImage runs when the full-size Image element itself loads, not at
                // this point.
                posterControlVm.ZoomImageObject.Loaded += (zoomSender, zoomArgs) => {
                    posterControlVm.DownloadZoomImage();
                };
                posterControlVm.Poster = Poster;
                posterControlVm.Video = Video;
                posterControlVm.ImagePath = ImageUri;
                // Set last, after all the values have been handed over.
                IsReady = true;
            };
        }

        public bool DoThumbnail {
            get { return (bool)this.GetValue(DoThumbnailProperty); }
            set { this.SetValue(DoThumbnailProperty, value); }
        }

        public bool IsReady {
            get { return (bool)this.GetValue(IsReadyProperty); }
            set { this.SetValue(IsReadyProperty, value); }
        }

        public string ImageUri {
            get { return (string)this.GetValue(ImageUriProperty); }
            set { this.SetValue(ImageUriProperty, value); }
        }

        public PosterMediaItem Poster {
            get { return (PosterMediaItem)this.GetValue(PosterProperty); }
            set { this.SetValue(PosterProperty, value); }
        }

        public VideoMediaElement Video {
            get { return (VideoMediaElement)this.GetValue(VideoProperty); }
            set { this.SetValue(VideoProperty, value); }
        }

        private static void PosterChanged(DependencyObject control, DependencyPropertyChangedEventArgs args) {
            PosterControl posterControl = (PosterControl)control;
            if (posterControl.posterControlVm == null) {
                // Poster can change before Loaded has run, so the view-model is fetched here as
                // well.
                posterControl.posterControlVm = posterControl.Resources["posterControlViewModel"] as PosterControlVM;
            }

            // The as-cast turns null, or a value that is not a PosterMediaItem, into null.
            posterControl.posterControlVm.Poster = args.NewValue as PosterMediaItem;
        }

        /// <summary>
        /// Video is copied in Loaded and cleared on a DataContext change. Later changes are not
        /// forwarded here.
        /// </summary>
        private static void VideoChanged(DependencyObject control, DependencyPropertyChangedEventArgs args) {
        }

        /// <summary>
        /// ImageUri changes are not forwarded; ImagePath is set only in Loaded and by the
        /// DataContext reset.
        /// </summary>
        private static void ImageUriChanged(DependencyObject control, DependencyPropertyChangedEventArgs args) {
        }
    }
}
