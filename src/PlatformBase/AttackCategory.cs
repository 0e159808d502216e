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
    public enum AttackCategory
    {
        // The four tool slots, in the order of the direction keys up, right, down, left.
        Sword,
        Fire,
        Ice,
        Bat,
        None,
    }
}
