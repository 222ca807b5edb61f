namespace Mokrea
{
    using System.IO;
    using System.Xml.Serialization;

    /// <summary>
    /// The settings of the main window, kept in MokreaCfg.xml in ApplicationDir.
    /// </summary>
    public class Config
    {
        public string SourceDirectory;
        public string OutputDirectory;
        public string FileSizeMax;
        public string FileSizeMin;
        public string TransferenceLimit;
        public bool Random;
        public bool PreviewTransference;
        public bool EmptyOutputDir;
        public bool IncludeSubDirs;
        public bool FileTypeMP3;
        public bool FileTypeWMA;
        public bool FileTypeAll;
        public bool ConcatenateDirWithFilename;

        [XmlIgnore]
        public string ApplicationDir;

        /// <summary>
        /// Reads the settings file. Returns false when it is missing or can't be read; config is
        /// then left as it was. ApplicationDir keeps the value the caller set.
        /// </summary>
        public static bool Load(ref Config config)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Config));

                using (StreamReader reader = new StreamReader(config.ApplicationDir + "\\MokreaCfg.xml"))
                {
                    Config loaded = (Config)serializer.Deserialize(reader);
                    loaded.ApplicationDir = config.ApplicationDir;
                    config = loaded;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        public void Save()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Config));

            using (StreamWriter writer = new StreamWriter(ApplicationDir + "\\MokreaCfg.xml"))
            {
                serializer.Serialize(writer, this);
            }
        }
    }
}
