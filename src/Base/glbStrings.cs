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
    public class glbStrings
    {
        public static object glbLastGameSaveStr { get; set; }
        public static object glbLastPlayerSaveStr { get; set; }
        public static object glbSaveFileStr { get; set; }
        public static object glbSaveFileXmlRoot { get; set; }
        public static object glbUsersFeatherStr { get; set; }
    }
}
