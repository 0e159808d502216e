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
    public class Assets
    {
        public static string ALSO { get; set; }
        public static string ALSO_STRING { get; set; }
        public static string ALT { get; set; }
        public static string ALT_CONTROL_OPTIONS_11 { get; set; }
        public static object ALT_CONTROL_OPTIONS_12 { get; set; }
        public static string ALT_CONTROL_OPTIONS_13 { get; set; }
        public static string ALT_CONTROL_OPTIONS_5 { get; set; }
        public static string BACK { get; set; }
        public static string BUTTON_TO_SANCTUARY { get; set; }
        public static string CONTROLS_1 { get; set; }
        public static string CONTROLS_2 { get; set; }
        public static string CONTROLS_FOOTER { get; set; }
        public static string CONTROL_MARKER_2 { get; set; }
        public static string CONTROL_MARKER_2_STR { get; set; }
        public static string CONTROL_MARKER_FAST_DOWN { get; set; }
        public static string CONTROL_TEXT_FONT { get; set; }
        public static string CONTROL_TEXT_FONT2 { get; set; }
        public static string DIRT_MOVEMENT { get; set; }
        public static string DOWN { get; set; }
        public static string EARTH_JUMP { get; set; }
        public static string ENABLE_DEBUG_MODE { get; set; }
        public static string FAST_DIAGONAL_DOWN { get; set; }
        public static string FAST_DOWN { get; set; }
        public static string FAST_UP { get; set; }
        public static string Garden_LavaLadderDown { get; set; }
        public static string Garden_LavaLadderUp1 { get; set; }
        public static string Garden_LavaLadderUp2 { get; set; }
        public static string Garden_LavaLadderUpFrozen { get; set; }
        public static string INSTANT_DIAGONAL_DOWN { get; set; }
        public static string INSTANT_DOWN { get; set; }
        public static string INSTANT_UP { get; set; }
        public static string JUMP { get; set; }
        public static string KEYBOARD_LETTER { get; set; }
        public static string LEFT { get; set; }
        public static string MENU_FIRST_BLACK { get; set; }
        public static string PLACE_EARTH_BLOCK { get; set; }
        public static string POSSIBLE_MAP_IMPROVEMENT { get; set; }
        public static string RETURN_TO_GAME { get; set; }
        public static string RETURN_TO_GAME_Select { get; set; }
        public static string RETURN_TO_GAME_Unselect { get; set; }
        public static string RIGHT { get; set; }
        public static string SETTINGS_MENU_TITLE { get; set; }
        public static string TELEPORT { get; set; }
        public static string UP { get; set; }
        public static string WHITE { get; set; }
    }
}
