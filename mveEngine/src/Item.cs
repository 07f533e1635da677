using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using System.Xml.Serialization;

using mveEngine.Comparer;

using IOPath = System.IO.Path;

namespace mveEngine
{
    /// <summary>
    /// One video file and its metadata. Its local data is read from the files beside the video:
    /// the title from the file name, the poster from an image of the same name (or folder.jpg),
    /// and the actors and crew from a sidecar XML of the same name holding Actor and Crew
    /// elements. The cache keeps one XML file of the item, named by its Id.
    /// </summary>
    public class Item
    {
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(Item));
        private static readonly string[] posterExtensions = { ".jpg", ".png" };

        public string Id { get; set; }

        public string Path { get; set; }

        public string Title { get; set; }

        public string ImagePath { get; set; }

        public List<Actor> Actors { get; set; } = new List<Actor>();

        public List<CrewMember> Crew { get; set; } = new List<CrewMember>();

        public bool IsChecked { get; set; }

        public Item()
        {
        }

        /// <summary>
        /// The Id is a Guid hashed from the full path, so the same file finds its cache file again
        /// on the next start.
        /// </summary>
        public Item(string path)
        {
            Path = path;
            using (MD5 md5 = MD5.Create())
            {
                Id = new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(
                    IOPath.GetFullPath(path).ToLowerInvariant()))).ToString();
            }
        }

        public void LoadLocalData()
        {
            string basePath = IOPath.Combine(IOPath.GetDirectoryName(Path), IOPath.GetFileNameWithoutExtension(Path));
            Title = IOPath.GetFileNameWithoutExtension(Path);
            ImagePath = posterExtensions.Select(extension => basePath + extension)
                .Concat(new[] { IOPath.Combine(IOPath.GetDirectoryName(Path), "folder.jpg") })
                .FirstOrDefault(File.Exists);
            Actors = new List<Actor>();
            Crew = new List<CrewMember>();

            string sidecar = basePath + ".xml";
            if (File.Exists(sidecar))
            {
                XDocument document = XDocument.Load(sidecar);
                Actors = document.Descendants("Actor").Select(element => new Actor { Name = element.Value.Trim() })
                    .Distinct(new ActorComparer()).ToList();
                Crew = document.Descendants("Crew").Select(element => new CrewMember { Name = element.Value.Trim() })
                    .Distinct(new CrewComparer()).ToList();
            }
        }

        public void SaveToCache()
        {
            Directory.CreateDirectory(ApplicationPaths.AppCachePath);
            using (FileStream stream = File.Create(IOPath.Combine(ApplicationPaths.AppCachePath, Id)))
            {
                serializer.Serialize(stream, this);
            }
        }

        /// <summary>
        /// Throws when the cache file is missing or can't be read as an item.
        /// </summary>
        public static Item LoadFromCache(string id)
        {
            using (FileStream stream = File.OpenRead(IOPath.Combine(ApplicationPaths.AppCachePath, id)))
            {
                return (Item)serializer.Deserialize(stream);
            }
        }
    }
}
