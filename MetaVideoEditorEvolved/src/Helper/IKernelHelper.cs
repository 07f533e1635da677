/*
 * Names the engine operations on the kernel, its items and the on-disk cache that view-models
 * call, with KernelHelper as the implementation shown.
 */
using mveEngine;

namespace MetaVideoEditorEvolved.Helper
{
    public interface IKernelHelper
    {
        void InitKernel();

        void ClearCheckedItems();

        void ReloadItemCollection();

        void ClearCache();

        Item LoadItemFromCache(string id);

        void CopyDataFromCache(Item realItem, Item cachedItem);

        void LoadLocalDataAndSaveToCache(Item item);

        void UpdateLocalItemWithOptionsFromPlugin(Item realItem, Item cachedItem);

        void RefreshData();
    }
}
