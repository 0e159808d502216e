/*
 * Holds the music and voice asset paths and hands both lists to one shared AudioInst. Initialize
 * must be called with a content manager before either play method, because Audio stays null until
 * then. The play methods pass indexes into _musicTracks, so the order of that list decides which
 * asset each method plays.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Base;


public static class MusicPlayer
{
    /// <summary>
    /// Music asset paths in index order: 19 entries, indexes 0 to 18. Adding, removing or
    /// reordering entries changes both the final track and the span used for random picks.
    /// </summary>
    static string[] _musicTracks =
    {
        @"Audio/Music/music_DDL_005_Human Factor",
        @"Audio/Music/music_DDL_008_She Gives Me Caffeine",
        @"Audio/Music/music_DDL_014",
        @"Audio/Music/music_DDL_017",

        @"Audio/Music/music_DDL_002_Back",
        @"Audio/Music/music_DDL_003_Waltz With Lorienne",

        @"Audio/Music/music_DDL_007",
        @"Audio/Music/music_DDL_010_Last Lesson Without Skirt",

        @"Dubstep/music_DDL_014",
        @"Dubstep/music_DDL_017",
        @"Dubstep/music_DDL_020",
        @"Dubstep/music_DDL_021",
        @"Dubstep/music_DDL_022",
        @"Dubstep/music_DDL_024",
        @"Dubstep/music_DDL_027",
        @"Dubstep/music_DDL_028",
        @"Dubstep/music_DDL_030",
        @"Dubstep/music_DDL_034",
        @"Dubstep/music_DDL_036",


    };

    /// <summary>
    /// Voice clips, each paired with a delay value as the first constructor argument; most use 0
    /// and a few use 250 or 500. Several paths appear more than once, and each copy is a separate
    /// entry.
    /// </summary>
    static DelaySoundName[] _voiceSounds =
    {

        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_07"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_08"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_11"), 
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_12"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_13"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_14"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_15"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_16"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_17"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_19"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_20"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_22"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_23"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_24"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_25"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_14"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_15"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_16"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_17"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_19"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_26"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_27"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_28"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_29"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_30"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_14"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_15"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_16"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_17"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_19"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_31"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_32"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_33"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_35"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_36"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_39"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_40"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_41"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_42"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_43"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_44"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_45"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_46"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_51"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_52"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_53"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_54"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_55"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_56"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_57"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_58"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_62"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_67"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_68"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_69"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_70"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_71"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_72"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_76"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_77"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_78"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_79"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_80"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_81"),
        new DelaySoundName(250, @"Audio/VO/voc_DDL_Pinky_85"),
        new DelaySoundName(500, @"Audio/VO/voc_DDL_Pinky_88"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_89"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_90"),
        new DelaySoundName(500, @"Audio/VO/voc_DDL_Pinky_91"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_92"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_93"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_94"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_96"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_98"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_99"),
        new DelaySoundName(0, @"Audio/VO/voc_DDL_Pinky_100"),
    };


    /// <summary>
    /// One instance shared by every caller; calling Initialize again replaces it with a new,
    /// separately initialized instance.
    /// </summary>
    public static AudioInst Audio;

    public static void Initialize(ContentManager content)
    {
        Audio = new AudioInst();
        // Hands over the same arrays this class indexes, so an index passed by PlayRandomMusic or
        // PlayFinalTrack names an entry of _musicTracks.
        Audio.Initialize(content, _musicTracks, _voiceSounds);
    }

    public static void PlayRandomMusic()
    {
        // Passes the first and last indexes, 0 and 18 with the current list; CheckPlayRandomMusics
        // decides how it treats these bounds and whether a track is started.
        Audio.CheckPlayRandomMusics(0, _musicTracks.Length - 1);

    }

    public static void PlayFinalTrack()
    {
        // Plays index Length - 1, currently 18, so the track listed last in _musicTracks is always
        // the final track.
        Audio.PlayMusic(_musicTracks.Length - 1);

    }


}
