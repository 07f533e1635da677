using System;
using System.Linq;

using MetaVideoEditorEvolved.Data;
using MetaVideoEditorEvolved.Engine.Entity;
using MetaVideoEditorEvolved.UI.Entity;

using mveEngine;

namespace MetaVideoEditorEvolved.Helper
{
    /// <summary>
    /// Runs the engine's work for the view-models: the kernel, its items and the cache.
    /// </summary>
    public class KernelHelper : IKernelHelper
    {
        public void InitKernel()
        {
            Kernel.Init();
        }

        public void ClearCheckedItems()
        {
            foreach (Item item in Kernel.Instance.ItemCollection)
            {
                item.IsChecked = false;
            }
        }

        public void ReloadItemCollection()
        {
            Kernel.Instance.ReloadItemCollection();
        }

        public void ClearCache()
        {
            Kernel.ClearCache();
        }

        public Item LoadItemFromCache(string id)
        {
            return Item.LoadFromCache(id);
        }

        public void CopyDataFromCache(Item realItem, Item cachedItem)
        {
            foreach (AddInProperty property in Enum.GetValues(typeof(AddInProperty)))
            {
                CopyProperty(property, realItem, cachedItem);
            }
        }

        public void LoadLocalDataAndSaveToCache(Item item)
        {
            item.LoadLocalData();
            item.SaveToCache();
        }

        /// <summary>
        /// Reads the local data again, keeps the cached values of the properties that the config
        /// takes from the providers, and saves the result to the cache.
        /// </summary>
        public void UpdateLocalItemWithOptionsFromPlugin(Item realItem, Item cachedItem)
        {
            realItem.LoadLocalData();
            foreach (string provider in Config.Instance.Providers)
            {
                CopyProperty((AddInProperty)Enum.Parse(typeof(AddInProperty), provider), realItem, cachedItem);
            }
            realItem.SaveToCache();
        }

        private static void CopyProperty(AddInProperty property, Item realItem, Item cachedItem)
        {
            switch (property)
            {
                case AddInProperty.Title:
                    realItem.Title = cachedItem.Title;
                    break;
                case AddInProperty.Poster:
                    realItem.ImagePath = cachedItem.ImagePath;
                    break;
                case AddInProperty.Actors:
                    realItem.Actors = cachedItem.Actors;
                    break;
                case AddInProperty.Crew:
                    realItem.Crew = cachedItem.Crew;
                    break;
            }
        }

        /// <summary>
        /// Builds the session's UI entities again from the engine's items.
        /// </summary>
        public void RefreshData()
        {
            KernelSessionManager.SessionInstance.RealKernel = Kernel.Instance;
        }

        /// <summary>
        /// Writes the videos marked as edited back to their engine items and to the cache, and
        /// clears the mark.
        /// </summary>
        public void SaveCheckedItems()
        {
            foreach (VideoMediaElement video in KernelSessionManager.SessionInstance.KernelUiEntity
                .FlatListOfMediaItems.OfType<VideoMediaElement>().Where(video => video.IsChecked))
            {
                Item item = Kernel.Instance.ItemCollection.FindById(video.Id);
                item.Actors = video.Actors.Select(name => new Actor { Name = name }).ToList();
                item.SaveToCache();
                video.IsChecked = false;
            }
        }
    }
}
