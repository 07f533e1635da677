/*
 * Checks the splash screen's startup through Library.RunSplashScreen on temporary video folders. A
 * normal start reads local metadata and images and writes one cache file per video, and a later
 * start reads saved edits back from the cache. A rebuild reads local data again, and a broken or
 * other-version cache gives way to local data. The nested subclasses keep cache files through a
 * rebuild, so the count of loaded cache items can be checked.
 */
using System.IO;
using System.Linq;

using MetaVideoEditorEvolved.Data;
using MetaVideoEditorEvolved.Helper;
using MetaVideoEditorEvolved.ViewModel;

using mveEngine;

using Xunit;

namespace MetaVideoEditorEvolved.Tests
{
    public class SplashScreenTests
    {
        [Fact]
        public void NormalStartReadsLocalDataAndWritesTheCache()
        {
            // notes.txt is not a video, so only Alpha and Beta are expected, in that order.
            using (Library library = new Library("Alpha.avi", "Beta.mkv", "notes.txt"))
            {
                library.Write("Alpha.jpg", string.Empty);
                // Names that differ only in case are expected to collapse into one actor and one
                // crew member. Crew is checked on the engine item found by id.
                library.Write("Alpha.xml", "<Video><Actor>Ann</Actor><Actor>ANN</Actor><Actor>Bob</Actor><Crew>Cy</Crew><Crew>cy</Crew></Video>");

                var videos = Library.RunSplashScreen(false);

                Assert.Equal(new[] { "Alpha", "Beta" }, videos.Select(video => video.Title));
                Assert.Equal(new[] { "Ann", "Bob" }, videos[0].Actors);
                Assert.Single(Kernel.Instance.ItemCollection.FindById(videos[0].Id).Crew);
                // A .jpg with the video's name becomes its poster; Beta has none, so its Poster
                // stays null.
                Assert.Equal(Path.Combine(library.Videos, "Alpha.jpg"), videos[0].Poster.Image);
                Assert.Null(videos[1].Poster);
                Assert.All(videos, video => Assert.True(File.Exists(Library.CacheFile(video))));
                Assert.Equal(Kernel.SupportedCacheVersion, Kernel.DetectedCacheVersion);
            }
        }

        [Fact]
        public void SavedActorIsReadBackFromTheCacheOnTheNextStart()
        {
            using (new Library("Alpha.avi"))
            {
                var video = Library.StartAndSaveActor("Zoe");

                // Saving clears the check mark. The next start has no .xml to read, so Zoe can
                // only come from the cache.
                Assert.False(video.IsChecked);
                Assert.Equal(new[] { "Zoe" }, Library.RunSplashScreen(false).Single().Actors);
            }
        }

        [Fact]
        public void RebuildReadsLocalDataAgainIntoTheSessionData()
        {
            using (Library library = new Library("Alpha.avi"))
            {
                var video = Library.StartAndSaveActor("Zoe");
                library.Write("Gamma.avi", string.Empty);

                // Gamma.avi, written after the first start, must appear, and the saved actor must
                // be gone from both the session and the rewritten cache.
                Library.RunSplashScreen(true);

                var videos = KernelSessionManager.SessionInstance.KernelUiEntity.FlatListOfMediaItems.Cast<UI.Entity.VideoMediaElement>();
                Assert.Equal(new[] { "Alpha", "Gamma" }, videos.Select(item => item.Title));
                Assert.Empty(videos.First().Actors);
                Assert.Empty(Item.LoadFromCache(video.Id).Actors);
            }
        }

        [Fact]
        public void BrokenCacheFileFallsBackToLocalDataAndIsWrittenAgain()
        {
            using (new Library("Alpha.avi"))
            {
                var video = Library.RunSplashScreen(false).Single();
                // Text that is not an item makes the cache read fail. The next start must fall
                // back to the video file and write a readable cache file again.
                File.WriteAllText(Library.CacheFile(video), "not an item");

                Assert.Equal("Alpha", Library.RunSplashScreen(false).Single().Title);
                Assert.Equal("Alpha", Item.LoadFromCache(video.Id).Title);
            }
        }

        [Fact]
        public void RebuildCountsEachItemWhoseCacheFileIsStillThere()
        {
            using (new Library("Alpha.avi", "Beta.avi"))
            {
                var videos = Library.RunSplashScreen(false);
                // Alpha's cache file is broken but kept, since ClearCache does nothing here; the
                // expected count of 2 includes it.
                File.WriteAllText(Library.CacheFile(videos[0]), "not an item");
                var viewModel = new CacheKeptSplashScreen();

                Assert.Equal(new[] { "Alpha", "Beta" }, Library.RunSplashScreen(viewModel).Select(video => video.Title));
                Assert.Equal(2, viewModel.LoadedItemCache);
            }
        }

        [Fact]
        public void CacheOfAnotherVersionIsCleared()
        {
            using (new Library("Alpha.avi"))
            {
                Library.StartAndSaveActor("Zoe");
                // Marking the cache with another version must drop Zoe, and the supported version
                // must be recorded again.
                File.WriteAllText(Path.Combine(ApplicationPaths.AppCachePath, "version"), "0.9");

                Assert.Empty(Library.RunSplashScreen(false).Single().Actors);
                Assert.Equal(Kernel.SupportedCacheVersion, Kernel.DetectedCacheVersion);
            }
        }

        [Fact]
        public void EmptyFolderStartsWithNoVideos()
        {
            using (new Library())
            {
                Assert.Empty(Library.RunSplashScreen(false));
            }
        }

        /// <summary>
        /// A rebuild whose cache clearing leaves the item files in place.
        /// </summary>
        private sealed class CacheKeptSplashScreen : SplashScreenVM
        {
            public CacheKeptSplashScreen() : base(true)
            {
            }

            protected override IKernelHelper CreateKernelHelper()
            {
                return new CacheKeptKernelHelper();
            }
        }

        private sealed class CacheKeptKernelHelper : KernelHelper, IKernelHelper
        {
            /// <summary>
            /// Hides KernelHelper.ClearCache. Because the class lists IKernelHelper again, calls
            /// through that interface reach this empty method, while calls through a KernelHelper
            /// reference still reach the base one.
            /// </summary>
            public new void ClearCache()
            {
            }
        }
    }
}
