/*
 * Exercises first-run setup and two small helpers against a temporary Library. The config wizard
 * is driven command by command until it saves a config, and a fresh kernel then reads that config.
 * The tracer's level is checked against what reaches its log file, and the actor and crew
 * comparers are checked on null and near-miss names. The wizard test swaps Config.Instance and
 * listens on the shared MvvmLight messenger, so it unregisters before asserting.
 */
using System.IO;
using System.Linq;

using GalaSoft.MvvmLight.Messaging;

using MetaVideoEditorEvolved.Engine.Entity;
using MetaVideoEditorEvolved.Helper;
using MetaVideoEditorEvolved.Messages;
using MetaVideoEditorEvolved.ViewModel;

using mveEngine;
using mveEngine.Comparer;

using Xunit;

namespace MetaVideoEditorEvolved.Tests
{
    public class SetupTests
    {
        [Fact]
        public void WizardSavesTheChosenFoldersAndCloses()
        {
            using (Library library = new Library())
            {
                string setup = Path.Combine(library.Root, "Setup");
                string movies = Path.Combine(library.Root, "Movies");
                Directory.CreateDirectory(setup);
                Directory.CreateDirectory(movies);
                File.WriteAllText(Path.Combine(movies, "Delta.avi"), string.Empty);
                File.WriteAllLines(Path.Combine(setup, "Movies.vf"), new[] { "type: Movies", "folder: " + movies });
                // A blank config replaces the one Library set up, so the wizard does not start
                // from the Videos root.
                Config.Instance = new Config();
                ConfigWizardVM wizard = new ConfigWizardVM();
                object closed = null;
                // The default messenger is shared by the whole process; the handler records which
                // window the finish step asks to close.
                Messenger.Default.Register<CloseMessage>(this, message => closed = message.WindowToClose);

                // Back on the first tab must stay at 0, and three Next calls from there must stop
                // at tab 2 rather than go past it.
                wizard.BackCommand.Execute(null);
                Assert.Equal(0, wizard.SelectedTab);
                wizard.NextCommand.Execute(null);
                wizard.NextCommand.Execute(null);
                wizard.NextCommand.Execute(null);
                Assert.Equal(2, wizard.SelectedTab);
                wizard.NewFolder = setup;
                wizard.AddFolderCommand.Execute(null);
                // Adding the same folder twice must leave one entry. The import then adds the
                // folder named on the "folder:" line of the .vf file in setup, giving setup, then
                // movies.
                wizard.AddFolderCommand.Execute(null);
                wizard.ImportMBFoldersCommand.Execute(null);
                Assert.Equal(new[] { setup, movies }, wizard.RootFolders);
                wizard.SelectedFolder = setup;
                wizard.RemoveFolderCommand.Execute(null);
                wizard.Providers.Single(provider => provider.Name == AddInProperty.Actors).IsChecked = true;
                wizard.FinishCommand.Execute(null);
                Messenger.Default.Unregister(this);

                Assert.Equal(WindowType.ConfigWizard, closed);
                // The test relies on the next read of Config.Instance building the config again
                // from what Finish saved, so these asserts check the stored config, not the
                // wizard's in-memory one.
                Config.Instance = null;
                Assert.False(Config.Instance.IsFirstRun);
                Assert.Equal(new[] { movies }, Config.Instance.RootFolders);
                Assert.Equal(new[] { "Actors" }, Config.Instance.Providers);
                // A kernel built from that config must find only Delta.avi, which shows the
                // removed setup folder is gone from the roots.
                new KernelHelper().InitKernel();
                Assert.Equal("Delta.avi", Path.GetFileName(Kernel.Instance.ItemCollection.Single().Path));
            }
        }

        [Fact]
        public void TracerWritesOnlyWhatItsLevelAllows()
        {
            using (new Library())
            {
                // Constructed and dropped before the tracer is read. The test then expects the
                // tracer to start at Error level and to write Application.log under the Library's
                // data folder.
                new SplashScreenVM(false);
                Tracer tracer = Tracer.TracerInstance;
                string log = Path.Combine(ApplicationPaths.AppDataPath, "Application.log");

                Assert.Equal(TracerLevel.Error, tracer.Level);
                tracer.TraceInformation("hidden");
                // An information message below the level must not even create the log file.
                Assert.False(File.Exists(log));
                tracer.TraceError("shown", new IOException("disk"));
                tracer.Level = TracerLevel.Information;
                tracer.TraceInformation("detail");
                string text = File.ReadAllText(log);
                Assert.Contains("shown", text);
                Assert.Contains("disk", text);
                Assert.Contains("detail", text);
                Assert.DoesNotContain("hidden", text);
            }
        }

        [Fact]
        public void ComparersMatchNoNullAndNoOtherName()
        {
            // Two nulls must not count as equal, and a name that only starts with the other name
            // must not match.
            Assert.False(new ActorComparer().Equals(null, null));
            Assert.False(new ActorComparer().Equals(new Actor { Name = "Ann" }, new Actor { Name = "Anna" }));
            Assert.False(new CrewComparer().Equals(new CrewMember { Name = "Cy" }, null));
            Assert.False(new CrewComparer().Equals(new CrewMember { Name = "Cy" }, new CrewMember { Name = "Cyd" }));
        }
    }
}
