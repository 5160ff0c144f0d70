/*
 * Saves raw bytes, a length-prefixed string or a BinaryFormatter object graph to a file, replacing
 * any existing file, and reads an object graph back as a chosen type.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Sellario.IO
{
    public static class BinaryFile
    {
        public static void Write(string file, byte[] data)
        {
            using (FileStream fileStrm = File.Create(file))
            {
                using (BinaryWriter writer = new BinaryWriter(fileStrm))
                {
                    // Bytes are written as they are, with no length prefix.
                    writer.Write(data, 0, data.Length);
                    writer.Close();
                    fileStrm.Close();
                }
            }
        }

        public static void WriteBinary(string file, object data)
        {
            using (FileStream strm = File.Open(file, FileMode.Create))
            {
                BinaryFormatter format = new BinaryFormatter();
                // Serializes the whole graph reachable from data.
                format.Serialize(strm, data);

                strm.Close();
            }
        }

        public static T ReadBinary<T>(string file)
        {
            // FileMode.Open throws if the file does not exist.
            using (FileStream strm = File.Open(file, FileMode.Open))
            {
                BinaryFormatter format = new BinaryFormatter();
                format.Binder = new KnownTypesBinder(typeof(T));
                // Throws InvalidCastException if the stored root is not a T.
                return (T)format.Deserialize(strm);
            }
        }

        public static void Write(string file, string data)
        {
            using (FileStream fileStrm = File.Create(file))
            {
                using (BinaryWriter writer = new BinaryWriter(fileStrm))
                {
                    // Writes a length-prefixed UTF-8 string, so it reads back with
                    // BinaryReader.ReadString, not as plain text.
                    writer.Write(data);
                    writer.Close();
                    fileStrm.Close();
                }
            }
        }
    }
}
