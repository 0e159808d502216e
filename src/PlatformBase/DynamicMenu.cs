using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Base;
using PlatformanceBase;
using PlatformBaseDataTypes;
using Controls;
using Highscores2;

namespace PlatformBase
{
    public class DynamicMenu : IContactABRunItem
    {
        public DynamicMenu(DynamicMenuManager p0, string p1, string p2, object p3, object p4, MenuAction p5, MenuAction p6, object p7, object p8)
        {
            // Menus are built with the manager first and the X entry's label and action as the
            // third and seventh arguments (see DescriptionMenuItem).
            m_dynamicMenuManager = p0;
            m_xString = p2;
            m_xMenuAction = p6;
        }
        public virtual Texture2D ButtonA_tex { get; set; }
        public virtual Texture2D ButtonB_tex { get; set; }
        public virtual Texture2D ButtonX_tex { get; set; }
        public virtual Texture2D ButtonY_tex { get; set; }
        public virtual void Draw(GameTime p0, DisplayWindow p1) { }
        public virtual void DrawDescription(ref Vector2 my_drawPoint, DisplayWindow displayWindow, SpriteBatch spriteBatch) { }
        public virtual bool HandleInput(PlayerIndex? playerIndex, InputState inputState) { return default(bool); }
        public virtual HeroBase Hero { get; set; }
        public virtual IDescriptible Object { get; set; }
        public virtual Vector2 Position { get; set; }
        public virtual void Offer(IDescriptible target, HeroBase hero) { }
        public virtual SpriteFont TextSpriteFont { get; set; }
        public virtual SpriteFont TitleSpriteFont { get; set; }
        public virtual MenuAction m_aMenuAction { get; set; }
        public virtual Keys m_aMenuKeyboard { get; set; }
        public virtual string m_aString { get; set; }
        public virtual DynamicMenuManager m_dynamicMenuManager { get; set; }
        public virtual MenuAction m_xMenuAction { get; set; }
        public virtual Keys m_xMenuKeyboard { get; set; }
        public virtual string m_xString { get; set; }
        public virtual Keys m_yMenuKeyboard { get; set; }
    }
}
