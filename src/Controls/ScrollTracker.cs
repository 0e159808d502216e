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
    /// <summary>
    /// Selection and scroll state of a StepSelectScrollingPanelControl: the selected row (-1 for
    /// none), the visible canvas and the keys that step the selection.
    /// </summary>
    public class ScrollTracker
    {
        public virtual int SelectedItemIndex { get; set; }
        public virtual Rectangle CanvasRect { get; set; }
        public virtual Keys UpKey { get; set; }
        public virtual Keys DownKey { get; set; }
        public virtual bool InterpretDPad { get; set; }
    }
}
