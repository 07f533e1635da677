using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace mveEngine
{
    /// <summary>
    /// The settings of the program, read from and saved to one XML file under the data folder;
    /// a missing file gives the defaults, with IsFirstRun set so that the wizard asks for them.
    /// </summary>
    public class Config
    {
        private static Config instance;

        public static Config Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = Load();
                }
                return instance;
            }
            set { instance = value; }
        }

        /// <summary>
        /// The name of a TracerLevel member.
        /// </summary>
        public string TraceLevel { get; set; } = "Error";

        public bool IsFirstRun { get; set; } = true;

        public string MediaCenter { get; set; }

        /// <summary>
        /// The folders searched for videos, subfolders included.
        /// </summary>
        public List<string> RootFolders { get; set; } = new List<string>();

        /// <summary>
        /// The names of the properties whose values come from the providers rather than from the
        /// files beside the video.
        /// </summary>
        public List<string> Providers { get; set; } = new List<string>();

        public void Save()
        {
            Directory.CreateDirectory(ApplicationPaths.AppDataPath);
            using (FileStream stream = File.Create(ApplicationPaths.AppConfigPath))
            {
                new XmlSerializer(typeof(Config)).Serialize(stream, this);
            }
        }

        private static Config Load()
        {
            if (!File.Exists(ApplicationPaths.AppConfigPath))
            {
                return new Config();
            }
            using (FileStream stream = File.OpenRead(ApplicationPaths.AppConfigPath))
            {
                return (Config)new XmlSerializer(typeof(Config)).Deserialize(stream);
            }
        }
    }
}
