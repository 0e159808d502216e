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
    /// <summary>
    /// Creature kinds of the movers a group symbol splits into: a super block adds large movers
    /// and a sticky block small ones (EnemyMover.SetDynamicBlock), so each is that variant's kind.
    /// </summary>
    public enum MoverKind
    {
        Large = 4 + (int)DynamicBlockVariant.Const_DynamicBlockSuper,
        Small = 4 + (int)DynamicBlockVariant.Const_DynamicBlockSticky,
    }
}
