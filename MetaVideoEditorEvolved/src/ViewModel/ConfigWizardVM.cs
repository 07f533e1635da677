/*
 * Drives the first-run wizard: Back and Next move between its three tabs, the folders tab adds or
 * removes the typed folder or imports the folders of a Media Browser setup held in it, the
 * providers tab checks the properties taken from the providers, and Finish saves the answers to
 * the engine config with IsFirstRun false and asks the wizard to close.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;

using MetaVideoEditorEvolved.Engine.Entity;
using MetaVideoEditorEvolved.Messages;

using mveEngine;

namespace MetaVideoEditorEvolved.ViewModel
{
    public class ConfigWizardVM : ViewModelBase
    {
        private const Int32 LastTab = 2;

        private Int32 selectedTab;
        public Int32 SelectedTab
        {
            get { return selectedTab; }
            set { Set(ref selectedTab, value); }
        }

        public List<String> MediaCenters { get; } = new List<String> { "Media Browser", "Windows Media Center", "Other" };

        public String MediaCenter { get; set; }

        public ObservableCollection<String> RootFolders { get; private set; }

        /// <summary>
        /// The folder typed by the user: the one to add, or the one a Media Browser setup lies in.
        /// </summary>
        public String NewFolder { get; set; }

        public String SelectedFolder { get; set; }

        public List<AddInPropertyChecked> Providers { get; private set; }

        public RelayCommand BackCommand { get; private set; }
        public RelayCommand NextCommand { get; private set; }
        public RelayCommand AddFolderCommand { get; private set; }
        public RelayCommand RemoveFolderCommand { get; private set; }
        public RelayCommand ImportMBFoldersCommand { get; private set; }
        public RelayCommand FinishCommand { get; private set; }

        public ConfigWizardVM()
        {
            Config config = Config.Instance;
            MediaCenter = config.MediaCenter ?? MediaCenters[0];
            RootFolders = new ObservableCollection<String>(config.RootFolders);
            Providers = Enum.GetValues(typeof(AddInProperty)).Cast<AddInProperty>()
                .Select(property => new AddInPropertyChecked { Name = property, IsChecked = config.Providers.Contains(property.ToString()) })
                .ToList();

            BackCommand = new RelayCommand(() => { SelectedTab = Math.Max(0, SelectedTab - 1); });
            NextCommand = new RelayCommand(() => { SelectedTab = Math.Min(LastTab, SelectedTab + 1); });
            AddFolderCommand = new RelayCommand(() => { AddFolder(NewFolder); });
            RemoveFolderCommand = new RelayCommand(() => { RootFolders.Remove(SelectedFolder); });
            ImportMBFoldersCommand = new RelayCommand(ImportMBFolders);
            FinishCommand = new RelayCommand(Finish);
        }

        private void AddFolder(String folder)
        {
            if (!String.IsNullOrWhiteSpace(folder) && !RootFolders.Contains(folder.Trim()))
            {
                RootFolders.Add(folder.Trim());
            }
        }

        /// <summary>
        /// Each virtual folder (*.vf) of the setup names its folders on lines "folder: path".
        /// </summary>
        private void ImportMBFolders()
        {
            if (String.IsNullOrWhiteSpace(NewFolder) || !Directory.Exists(NewFolder))
            {
                return;
            }
            foreach (String line in Directory.GetFiles(NewFolder, "*.vf", SearchOption.AllDirectories).SelectMany(File.ReadAllLines))
            {
                if (line.TrimStart().StartsWith("folder:", StringComparison.OrdinalIgnoreCase))
                {
                    AddFolder(line.Substring(line.IndexOf(':') + 1));
                }
            }
        }

        private void Finish()
        {
            Config config = Config.Instance;
            config.MediaCenter = MediaCenter;
            config.RootFolders = RootFolders.ToList();
            config.Providers = Providers.Where(provider => provider.IsChecked).Select(provider => provider.Name.ToString()).ToList();
            config.IsFirstRun = false;
            config.Save();

            Messenger.Default.Send<CloseMessage>(new CloseMessage() { WindowToClose = WindowType.ConfigWizard });
        }
    }
}
