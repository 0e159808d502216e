using System.IO;

namespace Base
{
    /// <summary>An object that writes itself to a binary stream and reads itself back.</summary>
    public interface IBinaryWritable
    {
        void BinaryRead(BinaryReader reader);
        void BinaryWrite(BinaryWriter writer);
    }
}
