using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;

using MetaVideoEditorEvolved.Data;
using MetaVideoEditorEvolved.Helper;
using MetaVideoEditorEvolved.UI.Entity;
using MetaVideoEditorEvolved.ViewModel;

using mveEngine;

using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MetaVideoEditorEvolved.Tests
{
    /// <summary>
    /// A video folder and a data folder under a new temporary folder, with the engine's config
    /// pointing at them, and the splash screen's work run as the program runs it.
    /// </summary>
    public sealed class Library : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public string Videos
        {
            get { return Path.Combine(Root, "Videos"); }
        }

        public Library(params string[] videoFiles)
        {
            Directory.CreateDirectory(Videos);
            foreach (string file in videoFiles)
            {
                Write(file, string.Empty);
            }
            ApplicationPaths.AppDataPath = Path.Combine(Root, "Data");
            Config.Instance = new Config { IsFirstRun = false, RootFolders = { Videos } };
        }

        public void Write(string file, string text)
        {
            File.WriteAllText(Path.Combine(Videos, file), text);
        }

        public static string CacheFile(FileMediaElement video)
        {
            return Path.Combine(ApplicationPaths.AppCachePath, video.Id);
        }

        /// <summary>
        /// Runs the splash screen's worker on this thread, its progress wired as Loaded wires it,
        /// and returns the videos of the session.
        /// </summary>
        public static List<VideoMediaElement> RunSplashScreen(bool isRebuild)
        {
            return RunSplashScreen(new SplashScreenVM(isRebuild));
        }

        public static List<VideoMediaElement> RunSplashScreen(SplashScreenVM viewModel)
        {
            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true };
            worker.ProgressChanged += (sender, e) => Call(viewModel, "worker_ProgressChanged", sender, e);
            typeof(SplashScreenVM).GetField("worker", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(viewModel, worker);
            Call(viewModel, "worker_DoWork", worker, new DoWorkEventArgs(null));
            return KernelSessionManager.SessionInstance.KernelUiEntity.FlatListOfMediaItems.Cast<VideoMediaElement>().ToList();
        }

        /// <summary>
        /// Starts, adds an actor to the only video as the main window does, and saves the edit.
        /// </summary>
        public static VideoMediaElement StartAndSaveActor(string actor)
        {
            VideoMediaElement video = RunSplashScreen(false).Single();
            video.Actors.Add(actor);
            video.IsChecked = true;
            new KernelHelper().SaveCheckedItems();
            return video;
        }

        private static void Call(SplashScreenVM viewModel, string method, params object[] arguments)
        {
            typeof(SplashScreenVM).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(viewModel, arguments);
        }

        public void Dispose()
        {
            Directory.Delete(Root, true);
        }
    }
}
