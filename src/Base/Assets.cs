namespace Base
{
    /// <summary>
    /// Names of shared content and the labels of the key bindings screen.
    /// </summary>
    public static class Assets
    {
        // Fonts
        public const string CONTROL_TEXT_FONT = "Fonts/Controls";
        public const string CONTROL_TEXT_FONT2 = "Fonts/ControlsTitle";

        // Textures
        public const string CONTROL_MARKER_2 = "Textures/Controls/Marker";
        public const string CONTROL_MARKER_2_STR = "Textures/Controls/MarkerStripe";
        public const string CONTROL_MARKER_FAST_DOWN = "Textures/Controls/FastDownStripe";
        public const string RETURN_TO_GAME_Select = "Textures/Controls/JumpStripe";
        public const string RETURN_TO_GAME_Unselect = "Textures/Controls/FastUpStripe";
        public const string WHITE = "Textures/White";
        public const string MENU_FIRST_BLACK = "Textures/Menues/Black";
        public const string BUTTON_TO_SANCTUARY = "Textures/Buttons/Sanctuary";
        public const string Garden_LavaLadderDown = "Garden/LavaLadderDown";
        public const string Garden_LavaLadderUp1 = "Garden/LavaLadderUp1";
        public const string Garden_LavaLadderUp2 = "Garden/LavaLadderUp2";
        public const string Garden_LavaLadderUpFrozen = "Garden/LavaLadderUpFrozen";

        // Labels
        public const string SETTINGS_MENU_TITLE = "Key bindings";
        public const string RETURN_TO_GAME = "Return";
        public const string CONTROLS_1 = "Choose an action, then press its new key";
        public const string CONTROLS_2 = "R restores the defaults";
        public const string CONTROLS_FOOTER = "Escape: back";
        public const string ALT_CONTROL_OPTIONS_5 = "press a key";
        public const string ALT_CONTROL_OPTIONS_11 = "Choose an action";
        public const string ALT_CONTROL_OPTIONS_12 = " is already in use";
        public const string ALT_CONTROL_OPTIONS_13 = "Press the new key";
        public const string UP = "Up";
        public const string DOWN = "Down";
        public const string LEFT = "Left";
        public const string RIGHT = "Right";
        public const string JUMP = "Jump / act";
        public const string ALSO = "also";
        public const string ALSO_STRING = "also";
        public const string POSSIBLE_MAP_IMPROVEMENT = "Accept";
        public const string KEYBOARD_LETTER = "Map";
        public const string BACK = "Inventory";
        public const string ALT = "Item menu";
        public const string FAST_UP = "Fire";
        public const string FAST_DOWN = "Use item";
        public const string INSTANT_UP = "Attack 1";
        public const string INSTANT_DOWN = "Attack 2";
        public const string FAST_DIAGONAL_DOWN = "Attack 3";
        public const string INSTANT_DIAGONAL_DOWN = "Attack 4";
        public const string ENABLE_DEBUG_MODE = "Zoom";
        public const string TELEPORT = "Pause";
        public const string PLACE_EARTH_BLOCK = "Place block";
        public const string EARTH_JUMP = "Jump";
        public const string DIRT_MOVEMENT = "Move";
    }
}
