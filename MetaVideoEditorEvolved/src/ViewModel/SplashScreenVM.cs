/*
 * Drives the startup splash screen: a BackgroundWorker loads the engine kernel, waits for the UI
 * side to publish a UI kernel, then walks every media item to load its cached metadata or rebuild
 * it from local data, while progress reports update the bound Steps and StatusText. The worker
 * thread and the handler thread cooperate through UiKernel: the worker busy-waits until
 * worker_ProgressChanged assigns it after a 50% report or, in rebuild mode, after any message
 * report. A rebuild clears the cache first and opens no main window; a normal start opens the main
 * window when loading succeeds.
 */
using System;
using System.IO;
using System.Windows;
using System.Linq;
using System.Threading;
using System.Globalization;
using System.ComponentModel;
using System.Security.Permissions;
using System.Reflection;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;

using MetaVideoEditorEvolved.UI.Entity;
using MetaVideoEditorEvolved.Messages;
using MetaVideoEditorEvolved.Data;
using MetaVideoEditorEvolved.Helper;
using MetaVideoEditorEvolved.Engine.Entity;
using MetaVideoEditorEvolved.UI;
using MetaVideoEditorEvolved.Properties;

using mveEngine;


namespace MetaVideoEditorEvolved.ViewModel
{
    public class SplashScreenVM : ViewModelBase
    {
        public RelayCommand LoadedCommand { get; set; }

        /// <summary>
        /// Created once by Loaded; BackgroundWorker raises ProgressChanged and RunWorkerCompleted
        /// back on the thread that called RunWorkerAsync, so those handlers may set bound
        /// properties.
        /// </summary>
        private BackgroundWorker worker;
        private Int32 steps;
        private String statusText;
        /// <summary>
        /// True once worker_ProgressChanged has captured UiKernel; it stops later 50% reports from
        /// fetching the kernel again, and DoWork resets it before the wizard so the next 50% report
        /// fetches a fresh one.
        /// </summary>
        private Boolean isDetailNeeded;
        private Boolean isRebuild;
        private Int32 totalItemsCache;
        /// <summary>
        /// Number of per-item reports counted so far; worker_ProgressChanged never lets it pass the
        /// size of UiKernel.FlatListOfMediaItems.
        /// </summary>
        private Int32 loadedItemCache;

        private KernelEntity uiKernel;
        public KernelEntity UiKernel
        {
            get { return uiKernel; }
            set
            {
                uiKernel = value;
                RaisePropertyChanged("UiKernel");
            }
        }

        public Boolean IsRebuild
        {
            get { return isRebuild; }
            set 
            {
                isRebuild = value;
                RaisePropertyChanged("IsRebuild");
            }
        }

        public Boolean IsDetailNeeded
        {
            get { return isDetailNeeded; }
            set
            {
                isDetailNeeded = value;
                RaisePropertyChanged("IsDetailNeeded");
            }
        }

        public Int32 LoadedItemCache
        {
            get { return loadedItemCache; }
            set 
            {
                loadedItemCache = value;
                RaisePropertyChanged("LoadedItemCache");
            }
        }

        public Int32 TotalItemsCache
        {
            get { return totalItemsCache; }
            set 
            {
                totalItemsCache = value;
                RaisePropertyChanged("TotalItemsCache");
            }
        }

        public Int32 Steps
        {
            get { return steps; }
            set 
            {
                steps = value;
                RaisePropertyChanged("Steps");
            }
        }

        /// <summary>
        /// Reports use 0, 50 and 100 as milestones, and RunWorkerCompleted sets Steps to this value
        /// on success.
        /// </summary>
        private Int32 totalSteps = 100;
        public Int32 TotalSteps
        {
            get { return totalSteps; }
            set
            {
                totalSteps = value;
                RaisePropertyChanged("TotalSteps");
            }
        }

        public String StatusText
        {
            get { return statusText; }
            set 
            {
                statusText = value;
                RaisePropertyChanged("StatusText");
            }
        }

        /// <summary>
        /// Its Dispatcher property is used with a blocking Invoke to show the first-run wizard from
        /// the worker thread.
        /// </summary>
        private Helper.Dispatcher dispatcher = new Helper.Dispatcher();

        /// <summary>
        /// In rebuild mode the tracer keeps its current settings; otherwise its level is parsed
        /// from the engine config's TraceLevel string, and Enum.Parse throws if that string names
        /// no TracerLevel member.
        /// </summary>
        public SplashScreenVM(Boolean isRebuild)
        {
            this.isRebuild = isRebuild;

            if (!this.isRebuild)
            {
                Tracer.TracerInstance.Level = (TracerLevel)
                    Enum.Parse(typeof(TracerLevel), mveEngine.Config.Instance.TraceLevel);
                Tracer.TracerInstance.FileName = "Application";
            }

            LoadedCommand = new RelayCommand(() => { Loaded();});
        }

        /// <summary>
        /// Virtual so a subclass can supply another helper; each call site gets a new instance.
        /// </summary>
        protected virtual IKernelHelper CreateKernelHelper()
        {
            return new KernelHelper();
        }

        protected virtual IFileManager CreateFileManager()
        {
            return new FileManager();
        }

        /// <summary>
        /// Splits reports into two kinds. A non-null state that is not a MediaItemBaseEntity counts
        /// as a message, except "CACHE" on a normal start, or "CACHE" at 50% in a rebuild: a
        /// message sets Steps and StatusText directly and, at 50% or in a rebuild, publishes the
        /// session kernel to UiKernel, which releases the wait loops in DoWork. Every other report
        /// counts as one processed item.
        /// </summary>
        private void worker_ProgressChanged(Object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState != null && !(e.UserState is MediaItemBaseEntity))
            {
                if (e.UserState.ToString() != "CACHE" || (IsRebuild && e.ProgressPercentage != 50))
                {
                    Steps = e.ProgressPercentage;
                    StatusText = e.UserState.ToString();


                    if ((e.ProgressPercentage == 50 || IsRebuild) && !IsDetailNeeded)
                    {
                        KernelSessionManager.SessionInstance.RealKernel = mveEngine.Kernel.Instance;
                        UiKernel = KernelSessionManager.SessionInstance.KernelUiEntity;
                        IsDetailNeeded = true;
                    }

                    return;
                }
            }


            // Counts one item but stops at the list size, so extra reports such as the closing
            // 100% one cannot push LoadedItemCache past the total.
            if (UiKernel.FlatListOfMediaItems.Count != 0 &&
                LoadedItemCache != UiKernel.FlatListOfMediaItems.Count)
            {
                LoadedItemCache ++;
            }

            // Once all items are counted, each further report adds one to Steps. Example: with no
            // items, the single "CACHE" report from DoWork finds 0 == 0 and moves Steps from 50 to
            // 51; with three items the third report gives 3/3 and Steps 51, and the closing 100%
            // report makes it 52.
            if (UiKernel.FlatListOfMediaItems.Count == LoadedItemCache)
            {
                Steps ++;
            }

            if (!IsRebuild)
            {
                StatusText = String.Format(Resources.Form_SplashScreen_LoadCache,
                             LoadedItemCache.ToString(CultureInfo.InvariantCulture),
                             UiKernel.FlatListOfMediaItems.Count.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                // During a rebuild each item report keeps Steps at 50 and names the item, casting
                // the state to VideoMediaElement; for a title "Alpha" as the second of ten items
                // the inserted text is "Alpha 2/10". The 100% report ends the count and announces
                // the tree refresh.
                if (e.ProgressPercentage != 100)
                {
                    Steps = 50;
                    var currentElement = (VideoMediaElement)e.UserState;
                    StatusText = String.Format(Resources.Form_SplashScreen_CreateCache,
                        currentElement.Title + " " + LoadedItemCache.ToString(CultureInfo.InvariantCulture) + 
                        "/" + UiKernel.FlatListOfMediaItems.Count.ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    Steps = 100;
                    StatusText = Resources.Form_SplashScreen_RefreshTreeview;
                }

            }
        }

        /// <summary>
        /// Runs on a pool thread and never fetches the UI kernel itself: it sends a report that
        /// makes worker_ProgressChanged publish UiKernel, then polls every 100 ms until it is set.
        /// Any exception is traced and rethrown so that BackgroundWorker hands it to
        /// RunWorkerCompleted as e.Error.
        /// </summary>
        private void worker_DoWork(Object sender, DoWorkEventArgs e)
        {
            try
            {
                if (!IsRebuild)
                {
                    // At 0% a message only updates the text; the kernel is published by the 50%
                    // report below.
                    worker.ReportProgress(0, Resources.Form_SplashScreen_LoadingKernel);

                    //loads data everytime.
                    CreateKernelHelper().InitKernel();
                
                    
                    worker.ReportProgress(50,
                        String.Format(Resources.Form_SplashScreen_LoadCache, "0", "..."));


                    // Waits for worker_ProgressChanged to assign UiKernel; without the 50% report
                    // above this loop would never end.
                    while (UiKernel == null)
                    {
                        Thread.Sleep(100);
                    }

                    // Unchecks all the items in the collection
                    // We are doing this because lets say the App is crashed and uncleaned up at last close
                    CreateKernelHelper().ClearCheckedItems();

                    // Clearing UiKernel and IsDetailNeeded makes the wait below hold until the
                    // next 50% report publishes the kernel again after the item collection is
                    // reloaded. The wizard runs through a blocking Invoke, so this thread pauses
                    // until the dialog closes.
                    if (mveEngine.Config.Instance.IsFirstRun)
                    {
                        UiKernel = null;
                        IsDetailNeeded = false;
                        dispatcher.Dispatcher.Invoke(() =>
                        {
                            ConfigWizard wizdialog = new ConfigWizard();
                            ConfigWizardVM dataContext = new ConfigWizardVM();
                            wizdialog.DataContext = dataContext;

                            wizdialog.ShowDialog();
                        });

                        CreateKernelHelper().ReloadItemCollection();

                        // Make sure the data is clean
                        CreateKernelHelper().ClearCheckedItems();

                        worker.ReportProgress(50,
                            String.Format(Resources.Form_SplashScreen_LoadCache, "0", "..."));

                        while (UiKernel == null)
                        {
                            Thread.Sleep(100);
                        }
                    }

                    // With an empty list no per-item report is ever sent, so one "CACHE" report
                    // still advances the progress display.
                    if (UiKernel.FlatListOfMediaItems.Count == 0)
                    {
                        worker.ReportProgress(0, "CACHE");
                    }

                    //Check if the cache version is different from the current supported version
                    Version detectedVersion = UiKernel.Cache.DetectedVersion;
                    Tracer.TracerInstance.TraceInformation("Old cache version: " + detectedVersion.ToString());
                    // Version overloads the inequality operator, so this compares version numbers;
                    // on a mismatch the cache is cleared before any item reads from it.
                    if (detectedVersion != UiKernel.Cache.SupportedVersion)
                    {
                        // Clears the cache deleting all the files
                        Tracer.TracerInstance.TraceInformation(
                            "Supported cache version is different, the cache will be deleted");
                        CreateKernelHelper().ClearCache();

                        // Updates the version detected in the property
                        mveEngine.Kernel.SetSupportedVersionInCache();
                    }

                    //Load cache
                    foreach (FileMediaElement item in UiKernel.FlatListOfMediaItems)
                    {
                        // The foreach casts each entry to FileMediaElement; each item's cache file
                        // is named by its Id inside the application cache folder.
                        var fileCachePath = Path.Combine(mveEngine.ApplicationPaths.AppCachePath,
                            item.Id.ToString());
                        // Both branches send one "CACHE" report per item from a finally block, so
                        // the counter in worker_ProgressChanged reaches the list size even when an
                        // item fails.
                        if (CreateFileManager().Exists(fileCachePath))
                        {
                            try
                            {
                                //Loads values from Cache
                                Item itemFromCache =
                                    CreateKernelHelper().LoadItemFromCache(item.Id.ToString());

                                // Cached values go into the engine's own item first, then from the
                                // cached item into the UI entity.
                                CreateKernelHelper().CopyDataFromCache(
                                    mveEngine.Kernel.Instance.ItemCollection.FindById(item.Id.ToString()),
                                    itemFromCache);

                                //Updates the UI
                                itemFromCache.CopyToMediaUiEntity(item);
                            }
                            catch (Exception ex)
                            {
                                Tracer.TracerInstance.TraceError("Error loading cache for " + fileCachePath, ex);
                                // A cache file that fails to load falls back to reading the item's
                                // local data, saving it to the cache and showing it; a second
                                // failure is only traced, so the loop carries on.
                                try
                                {
                                    Item itemFromMemory =
                                        mveEngine.Kernel.Instance.ItemCollection.FindById(item.Id.ToString());

                                    CreateKernelHelper().LoadLocalDataAndSaveToCache(itemFromMemory);

                                    //Updates the UI
                                    itemFromMemory.CopyToMediaUiEntity(item);
                                }
                                catch (Exception ex1)
                                {
                                    Tracer.TracerInstance.TraceError("Error loading from local data" + item.Id, ex1);
                                }
                            }
                            finally
                            {
                                worker.ReportProgress(0, "CACHE");
                            }
                        }
                        else
                        {
                            // the file doesn't exist 
                            // probably the cache was interrupted
                            // we should make sure all the loaded information is updated
                            try
                            {
                                Item itemFromMemory =
                                    mveEngine.Kernel.Instance.ItemCollection.FindById(item.Id.ToString());

                                CreateKernelHelper().LoadLocalDataAndSaveToCache(itemFromMemory);

                                //Updates the UI
                                itemFromMemory.CopyToMediaUiEntity(item);
                            }
                            catch (Exception ex1)
                            {
                                Tracer.TracerInstance.TraceError("Error loading from local data" + item.Id, ex1);
                            }
                            finally
                            {
                                worker.ReportProgress(0, "CACHE");
                            }
                        }
                    }

                    // Carries no state, so worker_ProgressChanged treats it as an item report.
                    worker.ReportProgress(100);
                }
                else // is rebuild
                {
                    // The cache is cleared and the item collection reloaded before the
                    // DeletingCache report below, which publishes UiKernel because in rebuild mode
                    // any message report does.
                    CreateKernelHelper().ClearCache();
                    CreateKernelHelper().ReloadItemCollection();

                    // Make sure the data is clean
                    CreateKernelHelper().ClearCheckedItems();

                    worker.ReportProgress(0, 
                        Resources.Form_SplashScreen_DeletingCache);

                    while (UiKernel == null)
                    {
                        Thread.Sleep(100);
                    }

                    // Items that still have a cache file get the plugin options from the cached
                    // copy applied to the engine item; the rest are read from local data and saved
                    // to the cache.
                    foreach (FileMediaElement item in UiKernel.FlatListOfMediaItems)
                    {
                        var fileCachePath = Path.Combine(mveEngine.ApplicationPaths.AppCachePath,
                            item.Id.ToString());
                        if (CreateFileManager().Exists(fileCachePath))
                        {
                            try
                            {
                                Item itemFromCache = CreateKernelHelper().LoadItemFromCache(item.Id.ToString());

                                Item realItem = mveEngine.Kernel.Instance.ItemCollection.FindById(item.Id.ToString());

                                CreateKernelHelper().UpdateLocalItemWithOptionsFromPlugin(realItem, itemFromCache);

                                realItem.CopyToMediaUiEntity(item);
                            }
                            catch (Exception ex)
                            {
                                Tracer.TracerInstance.TraceError("Error loading cache for " + fileCachePath, ex);

                                try
                                {
                                    var itemFromMemory =
                                        mveEngine.Kernel.Instance.ItemCollection.FindById(item.Id.ToString());

                                    CreateKernelHelper().LoadLocalDataAndSaveToCache(itemFromMemory);

                                    //Updates the UI
                                    itemFromMemory.CopyToMediaUiEntity(item);
                                }
                                catch (Exception ex1)
                                {
                                    Tracer.TracerInstance.TraceError("Error loading from local data" + item.Id, ex1);
                                }
                            }
                            finally
                            {
                                worker.ReportProgress(0, item);
                            }
                        }
                        else
                        {
                            // This branch has no try, so a failure here ends the whole rebuild
                            // through the outer catch and is shown by RunWorkerCompleted.
                            Item itemFromMemory =
                                mveEngine.Kernel.Instance.ItemCollection.FindById(item.Id.ToString());

                            CreateKernelHelper().LoadLocalDataAndSaveToCache(itemFromMemory);

                            //Updates the UI
                            itemFromMemory.CopyToMediaUiEntity(item);

                            worker.ReportProgress(0, item);
                        }
                    }

                    // The 100% report switches the status text to the tree refresh before
                    // RefreshData runs.
                    worker.ReportProgress(100);

                    // This is needed, because in this case we didn't refreshed the data yet and the Data Object is not set right
                    CreateKernelHelper().RefreshData();
                }
            }
            catch (Exception ex)
            {
                Tracer.TracerInstance.TraceError("Error in splash screnn vm", ex);
                // Rethrowing keeps the exception in RunWorkerCompleted's e.Error, which decides
                // between closing the splash screen and showing the error.
                throw;
            }
        }

        /// <summary>
        /// On success the progress is filled, the main window is requested only on a normal start,
        /// and the splash screen is asked to close; on failure the full exception text is shown and
        /// no close message is sent, so the splash screen stays open.
        /// </summary>
        private void worker_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                Steps = TotalSteps;

                if(!IsRebuild)
                {
                    Messenger.Default.Send<OpenWindowMessage>(new OpenWindowMessage() { WindowToOpen = WindowType.MainWindow });
                }

                Messenger.Default.Send<CloseMessage>(new CloseMessage() { WindowToClose = WindowType.SplashScreen });
            }
            else
            {
                MessageBox.Show(e.Error.ToString(), "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Loaded()
        {     
            // Stops a repeated Loaded command from starting a second worker.
            if (worker == null)
            {
                // First throws if the assembly carries no AssemblyConfigurationAttribute; a
                // configuration that is neither empty nor "stable" in any letter case shows a
                // modal warning before the worker starts.
                var att = Assembly.GetExecutingAssembly().GetCustomAttributes(true).First(
                    (object attribute) => attribute is AssemblyConfigurationAttribute)
                    as AssemblyConfigurationAttribute;

                if (!string.IsNullOrEmpty(att.Configuration) && att.Configuration.ToLower() != "stable")
                {
                    MessageBox.Show(Properties.Resources.Global_Messages_BetaWarning,
                                    Properties.Resources.Global_Messages_MsgBoxTitle,
                                    MessageBoxButton.OK, MessageBoxImage.Warning);
                }

                //Loads the Kernel
                worker = new BackgroundWorker();
                worker.WorkerReportsProgress = true;
                worker.DoWork += new DoWorkEventHandler(worker_DoWork);
                worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);

                worker.RunWorkerAsync();
            }
        }

    }
}
