using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;

namespace Base
{
    /// <summary>
    /// A sound effect name and the delay, in milliseconds, before it is heard.
    /// </summary>
    public class DelaySoundName
    {
        public readonly int Delay;
        public readonly string Name;

        public DelaySoundName(int delay, string name)
        {
            Delay = delay;
            Name = name;
        }
    }

    /// <summary>
    /// The game's music tracks and sound effects, loaded by name and played by index. A track or
    /// sound that cannot be loaded or played is silence.
    /// </summary>
    public class AudioInst
    {
        ContentManager content;
        string[] musicNames;
        Song[] songs;
        SoundEffect[] sounds;
        int[] soundDelays;
        int currentTrack = -1;
        Random random = new Random();

        public void Initialize(ContentManager content, string[] musicNames, DelaySoundName[] soundNames)
        {
            this.content = content;
            this.musicNames = musicNames;
            songs = new Song[musicNames.Length];
            sounds = new SoundEffect[soundNames.Length];
            soundDelays = new int[soundNames.Length];
            for (int i = 0; i < soundNames.Length; i++)
            {
                sounds[i] = content.Load<SoundEffect>(soundNames[i].Name);
                soundDelays[i] = soundNames[i].Delay;
            }
            BaseAudio.Instance = this;
        }

        /// <summary>
        /// The track being played or paused, -1 for none.
        /// </summary>
        public int CurrentTrack
        {
            get { return currentTrack; }
        }

        public void PlayMusic(int index)
        {
            if (index < 0 || index >= songs.Length)
                return;
            currentTrack = index;
            if (songs[index] == null)
            {
                try
                {
                    songs[index] = content.Load<Song>(musicNames[index]);
                }
                catch (ContentLoadException)
                {
                }
            }
            if (songs[index] == null)
                return;
            MediaPlayer.IsRepeating = true;
            MediaPlayer.Play(songs[index]);
        }

        public void StopMusic()
        {
            currentTrack = -1;
            if (MediaPlayer.State != MediaState.Stopped)
                MediaPlayer.Stop();
        }

        public void PauseMusic()
        {
            if (MediaPlayer.State == MediaState.Playing)
                MediaPlayer.Pause();
            BaseAudio.IsPaused = currentTrack >= 0;
        }

        public void ResumeMusic()
        {
            BaseAudio.IsPaused = false;
            if (MediaPlayer.State == MediaState.Paused)
                MediaPlayer.Resume();
        }

        /// <summary>
        /// When no music plays, starts a random track from first to last, both included.
        /// </summary>
        public void CheckPlayRandomMusics(int first, int last)
        {
            if (BaseAudio.MediaPlayerIsPlaying() || BaseAudio.MediaPlayerIsPaused())
                return;
            PlayMusic(random.Next(first, last + 1));
        }

        public void PlaySoundEffect(int index)
        {
            if (index < 0 || index >= sounds.Length || sounds[index] == null)
                return;
            SoundEffectInstance instance = sounds[index].CreateInstance();
            if (soundDelays[index] <= 0)
            {
                instance.Play();
                return;
            }
            System.Threading.Tasks.Task.Delay(soundDelays[index]).ContinueWith(t => instance.Play());
        }
    }

    /// <summary>
    /// The shared audio of the game and the music player's state and volume.
    /// </summary>
    public class BaseAudio
    {
        /// <summary>
        /// The volume, out of 100, that music has when it is on.
        /// </summary>
        public const int MediaPlayerVolumeRecord = 100;

        public static AudioInst Instance;

        internal static bool IsPaused;

        /// <summary>
        /// True while a track is asked for and not stopped or paused.
        /// </summary>
        public static bool MediaPlayerIsPlaying()
        {
            return Instance != null && Instance.CurrentTrack >= 0 && !IsPaused;
        }

        public static bool MediaPlayerIsPaused()
        {
            return IsPaused;
        }

        /// <summary>
        /// Sets the music volume, out of 100.
        /// </summary>
        public static void SetMediaPlayerVolume(int volume)
        {
            MediaPlayer.Volume = volume / 100f;
        }
    }
}
