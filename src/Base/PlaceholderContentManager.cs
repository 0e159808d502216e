using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    /// <summary>
    /// A content manager that loads what exists and stands in for what does not: a missing
    /// texture (or one with an empty name) is a blank placeholder (transparent, with a thin frame
    /// so the object shows where it is), every font is the one font the game ships, a missing sound is silence.
    /// </summary>
    public class PlaceholderContentManager : ContentManager
    {
        public const string DefaultFontName = "Fonts/Default";

        /// <summary>
        /// Four fifths of a 60-pixel tile: the boxes of a wall of placeholder tiles leave gaps
        /// narrower than any placeholder, so nothing falls through them, and a one-tile passage
        /// still has room for one.
        /// </summary>
        public const int PlaceholderSize = 48;

        Dictionary<string, object> placeholders = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        ContentManager fontContent;

        public PlaceholderContentManager(IServiceProvider serviceProvider, string rootDirectory)
            : base(serviceProvider, rootDirectory)
        {
        }

        public override T Load<T>(string assetName)
        {
            if (typeof(T) == typeof(SpriteFont))
            {
                // The font lies under the game's content root, whatever this manager's root is.
                if (fontContent == null)
                    fontContent = new ContentManager(ServiceProvider, "Content");
                return fontContent.Load<T>(DefaultFontName);
            }
            try
            {
                return base.Load<T>(assetName);
            }
            catch (Exception e) when (e is ContentLoadException || assetName == string.Empty)
            {
                object placeholder;
                if (!placeholders.TryGetValue(assetName, out placeholder))
                {
                    placeholder = CreatePlaceholder(typeof(T), assetName);
                    placeholders[assetName] = placeholder;
                }
                return (T)placeholder;
            }
        }

        object CreatePlaceholder(Type type, string assetName)
        {
            if (type == typeof(Texture2D))
                return CreateTexture(assetName);
            if (type == typeof(SoundEffect))
                return new SoundEffect(new byte[2], 22050, AudioChannels.Mono);
            return null;
        }

        /// <summary>
        /// A transparent square framed in a colour taken from the asset's name. The frame lies one
        /// pixel inside the edge, so a source rectangle reaching past the texture stays clear.
        /// </summary>
        Texture2D CreateTexture(string assetName)
        {
            IGraphicsDeviceService service = (IGraphicsDeviceService)ServiceProvider.GetService(typeof(IGraphicsDeviceService));
            int size = PlaceholderSize;
            Texture2D texture = new Texture2D(service.GraphicsDevice, size, size);
            int hash = assetName.GetHashCode();
            Color frame = new Color(128 + (hash & 127), 128 + ((hash >> 8) & 127), 128 + ((hash >> 16) & 127));
            Color[] pixels = new Color[size * size];
            for (int i = 1; i < size - 1; i++)
            {
                pixels[size + i] = frame;
                pixels[(size - 2) * size + i] = frame;
                pixels[i * size + 1] = frame;
                pixels[i * size + size - 2] = frame;
            }
            texture.SetData(pixels);
            texture.Name = assetName;
            return texture;
        }

        public override void Unload()
        {
            foreach (object placeholder in placeholders.Values)
            {
                IDisposable disposable = placeholder as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }
            placeholders.Clear();
            if (fontContent != null)
                fontContent.Unload();
            base.Unload();
        }
    }
}
