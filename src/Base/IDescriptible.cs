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
    public interface IDescriptible
    {
        void DrawSpecificDetails(ref Vector2 p0, SpriteBatch p1, SpriteFont p2);
        IObjectDescription GetGenericDescription();
        Texture2D GetThumbnailBackground();

    }
}
