using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Xml.Serialization;

namespace Base
{
    /// <summary>
    /// The names the save files go under in the user's isolated storage: the options file and its
    /// XML root at the top, one directory per save slot holding the map and the session.
    /// </summary>
    public static class glbStrings
    {
        public static string glbSaveFileStr = "Options.xml";
        public static string glbSaveFileXmlRoot = "TreasureHuntData";
        public static string glbLastGameSaveStr = "Map.bin";
        public static string glbLastPlayerSaveStr = "Session.bin";
        /// <summary>
        /// The pattern that the save slot directories are listed with.
        /// </summary>
        public static string glbUsersFeatherStr = "*";
    }

    /// <summary>
    /// Reads and writes save files in the user's isolated storage: objects as XML, and
    /// IBinaryWritable objects as binary files inside a directory.
    /// </summary>
    public class Serializer
    {
        static IsolatedStorageFile GetStore()
        {
            return IsolatedStorageFile.GetUserStoreForDomain();
        }

        public void XmlSerialize(object data, string fileName, string rootName)
        {
            using (IsolatedStorageFile store = GetStore())
            using (IsolatedStorageFileStream stream = store.CreateFile(fileName))
            {
                XmlSerializer serializer = new XmlSerializer(data.GetType(), new XmlRootAttribute(rootName));
                serializer.Serialize(stream, data);
            }
        }

        /// <summary>
        /// The object read back, or null when the file is missing or cannot be read.
        /// </summary>
        public object XmlDeserialize(Type type, string fileName, string rootName)
        {
            try
            {
                using (IsolatedStorageFile store = GetStore())
                {
                    if (!store.FileExists(fileName))
                        return null;
                    using (IsolatedStorageFileStream stream = store.OpenFile(fileName, FileMode.Open, FileAccess.Read))
                    {
                        XmlSerializer serializer = new XmlSerializer(type, new XmlRootAttribute(rootName));
                        return serializer.Deserialize(stream);
                    }
                }
            }
            catch (InvalidOperationException)
            {
                return null;
            }
            catch (IOException)
            {
                return null;
            }
        }

        public void BinarySerialize(IBinaryWritable data, string directory, string fileName)
        {
            using (IsolatedStorageFile store = GetStore())
            {
                if (!store.DirectoryExists(directory))
                    store.CreateDirectory(directory);
                using (IsolatedStorageFileStream stream = store.CreateFile(Path.Combine(directory, fileName)))
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    data.BinaryWrite(writer);
                }
            }
        }

        /// <summary>
        /// Leaves the object as it is when the file is missing: a new save slot has no map and no
        /// session yet.
        /// </summary>
        public void BinaryDeserialize(IBinaryWritable data, string directory, string fileName)
        {
            using (IsolatedStorageFile store = GetStore())
            {
                if (!store.FileExists(Path.Combine(directory, fileName)))
                    return;
                using (IsolatedStorageFileStream stream = store.OpenFile(Path.Combine(directory, fileName), FileMode.Open, FileAccess.Read))
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    data.BinaryRead(reader);
                }
            }
        }

        /// <summary>
        /// True when either file exists.
        /// </summary>
        public bool FileExists(string fileName, string otherFileName)
        {
            using (IsolatedStorageFile store = GetStore())
            {
                return store.FileExists(fileName) || store.FileExists(otherFileName);
            }
        }

        public string[] GetRootDirectoryNames(string pattern)
        {
            using (IsolatedStorageFile store = GetStore())
            {
                return store.GetDirectoryNames(pattern);
            }
        }

        /// <summary>
        /// Deletes the directory and its files, if it exists.
        /// </summary>
        public void TestDeleteDir(string directory)
        {
            using (IsolatedStorageFile store = GetStore())
            {
                if (!store.DirectoryExists(directory))
                    return;
                foreach (string file in store.GetFileNames(Path.Combine(directory, "*")))
                    store.DeleteFile(Path.Combine(directory, file));
                store.DeleteDirectory(directory);
            }
        }
    }
}
