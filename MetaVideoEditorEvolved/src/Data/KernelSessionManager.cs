using MetaVideoEditorEvolved.UI;
using MetaVideoEditorEvolved.UI.Entity;

using mveEngine;

namespace MetaVideoEditorEvolved.Data
{
    /// <summary>
    /// Holds the engine kernel of this session and the UI entity built from it.
    /// </summary>
    public class KernelSessionManager
    {
        private static readonly KernelSessionManager sessionInstance = new KernelSessionManager();

        public static KernelSessionManager SessionInstance
        {
            get { return sessionInstance; }
        }

        private Kernel realKernel;

        /// <summary>
        /// Setting it builds KernelUiEntity anew: the cache versions and one VideoMediaElement
        /// per item.
        /// </summary>
        public Kernel RealKernel
        {
            get { return realKernel; }
            set
            {
                realKernel = value;
                KernelEntity entity = new KernelEntity();
                entity.Cache.DetectedVersion = Kernel.DetectedCacheVersion;
                entity.Cache.SupportedVersion = Kernel.SupportedCacheVersion;
                foreach (Item item in value.ItemCollection)
                {
                    VideoMediaElement video = new VideoMediaElement();
                    item.CopyToMediaUiEntity(video);
                    entity.FlatListOfMediaItems.Add(video);
                }
                KernelUiEntity = entity;
            }
        }

        public KernelEntity KernelUiEntity { get; private set; }
    }
}
