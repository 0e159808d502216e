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
using PlatformBase;
using PlatformanceBase;
using PlatformBaseDataTypes;
using Highscores2;

namespace Controls
{
    public class StepSelectScrollingPanelControl : Control
    {
        public StepSelectScrollingPanelControl(GraphicsDevice p0, int p1, int p2) { }
        public virtual void AddChild(Control p0) { }
        public virtual void OnItemAdded(object sender, EventArgs args) { }
        public virtual void OnItemChanged(object sender, EventArgs args) { }
        public virtual void OnItemRemoved(object sender, EventArgs e) { }
        public virtual void RemoveChild(Control p0) { }
        public virtual ScrollTracker ScrollTracker { get; set; }
    }
}
