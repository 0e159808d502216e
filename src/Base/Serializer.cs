using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using PlatformBase;
using PlatformanceBase;
using PlatformBaseDataTypes;
using Controls;
using Highscores2;

namespace Base
{
    public class Serializer
    {
        public Serializer() { }
        public virtual void BinaryDeserialize(IBinaryWritable p0, string p1, object p2) { }
        public virtual void BinaryDeserialize(DynamicLevel p0, string p1, object p2) { }
        public virtual void BinarySerialize(IBinaryWritable p0, string p1, object p2) { }
        public virtual void BinarySerialize(DynamicLevel p0, string p1, object p2) { }
        public virtual bool FileExists(object p0, object p1) { return default(bool); }
        public virtual string[] GetRootDirectoryNames(object p0) { return default(string[]); }
        public virtual void TestDeleteDir(string p0) { }
        public virtual object XmlDeserialize(Type p0, object p1, object p2) { return default(object); }
        public virtual void XmlSerialize(object p0, object p1, object p2) { }
    }
}
