using System;
using System.Collections.Generic;

namespace MetaVideoEditorEvolved.UI.Entity
{
    /// <summary>
    /// The engine kernel as the windows see it: its media list and its cache versions.
    /// </summary>
    public class KernelEntity
    {
        public List<MediaItemBaseEntity> FlatListOfMediaItems { get; } = new List<MediaItemBaseEntity>();

        public CacheEntity Cache { get; } = new CacheEntity();
    }

    public class CacheEntity
    {
        public Version DetectedVersion { get; set; }

        public Version SupportedVersion { get; set; }
    }
}
