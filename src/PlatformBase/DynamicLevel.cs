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
    public class DynamicLevel : LevelBase
    {
        public DynamicLevel(ContentManager p0, string p1, string p2, Hero p3, int p4, int p5, int p6, int p7, bool p8, LevelBankManager p9) : base(p0) { }
        public virtual DungeonLevelManager CurrentBankManager { get; set; }
        public virtual ContentManager CurrentContentManager { get; set; }
        public virtual ObjectManager GetObjectManager() { return default(ObjectManager); }
        public virtual SpawnManager GetSpawnManager() { return default(SpawnManager); }
        public virtual SpawnManager GetTriggerManager() { return default(SpawnManager); }
        public virtual ClusterSet GlobalClusterSet { get; set; }
        public virtual bool HandleBackgroundCollision(Collider collider, ref CollisionStruct collision) { return default(bool); }
        public virtual void HandleCollision(Collider p0, List<Collider> p1) { }
    }
}
