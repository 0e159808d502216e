using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using Microsoft.Xna.Framework;

namespace Highscores2
{
    /// <summary>
    /// The highscores of the game, per game type: the player's own (local) ones, saved to a file in
    /// the user's isolated storage and read back when the storage is attached, and the online ones.
    /// There is no highscore server: the online table holds what the game seeds in
    /// LoadDefaultOnlineScores, and every player is offline. A higher score is better, and between
    /// equal scores a higher duration; queries list the best first.
    /// </summary>
    public abstract class Storage
    {
        public const int MaxHighscoresPerGametypeLocal = 10;
        public const int MaxHighscoresPerGametypeOnline = 10;

        const string FileName = "Highscores.bin";

        public static Storage Instance { get; private set; }

        protected List<string> gametypes = new List<string>();
        protected List<Highscore> onlineHighscores = new List<Highscore>();
        List<Highscore> localHighscores = new List<Highscore>();

        /// <summary>
        /// Raised when a new online highscore arrives; with no server, none does.
        /// </summary>
        public event EventHandler NewOnlineHighscoreFound;

        /// <summary>
        /// Creates the storage through the factory, reads the saved local highscores, seeds the
        /// online ones, and makes it the instance. With no server there is no online data to use.
        /// </summary>
        public static Storage AttachInternal(Game game, bool useOnlineData, FactoryFunction factory)
        {
            Storage storage = factory.Create();
            storage.Load();
            storage.LoadDefaultOnlineScores();
            Instance = storage;
            return storage;
        }

        /// <summary>
        /// The player's name, or a local player name when none is given; the player is offline.
        /// </summary>
        public static void GetGamerAndNetworkInfo(PlayerIndex playerIndex, ref string name, out ENetworkStatus networkStatus)
        {
            networkStatus = ENetworkStatus.OFFLINE;
            if (string.IsNullOrEmpty(name))
                name = "Player " + ((int)playerIndex + 1);
        }

        protected abstract void LoadDefaultOnlineScores();

        public void AddGameType(string gametype)
        {
            lock (gametypes)
            {
                if (!gametypes.Contains(gametype))
                    gametypes.Add(gametype);
            }
        }

        /// <summary>
        /// Keeps the score among the local ones if it is one of the best of its game type. Offline,
        /// it goes nowhere else.
        /// </summary>
        public void AddHighscore(Highscore highscore, ENetworkStatus networkStatus)
        {
            lock (localHighscores)
            {
                localHighscores.Add(highscore);
                List<Highscore> ranked = Best(localHighscores.Where(h => h.Gametype == highscore.Gametype)).ToList();
                for (int i = MaxHighscoresPerGametypeLocal; i < ranked.Count; i++)
                    localHighscores.Remove(ranked[i]);
            }
        }

        /// <summary>
        /// The best local highscores matching the filters (null matches all), at most maxCount.
        /// </summary>
        public Highscore[] QueryLocalHighscores(string gamertag, string gametype, DateTime? since, DateTime? until, int? completion, int maxCount)
        {
            lock (localHighscores)
                return Query(localHighscores, gamertag, gametype, since, until, completion, maxCount);
        }

        public Highscore[] QueryOnlineHighscores(string gamertag, string gametype, DateTime? since, DateTime? until, int? completion, int maxCount)
        {
            lock (onlineHighscores)
                return Query(onlineHighscores, gamertag, gametype, since, until, completion, maxCount);
        }

        static Highscore[] Query(List<Highscore> highscores, string gamertag, string gametype, DateTime? since, DateTime? until, int? completion, int maxCount)
        {
            return Best(highscores.Where(h => (gamertag == null || h.Gamertag == gamertag) &&
                                              (gametype == null || h.Gametype == gametype) &&
                                              (since == null || h.Date >= since) &&
                                              (until == null || h.Date <= until) &&
                                              (completion == null || h.Completion == completion)))
                   .Take(maxCount).ToArray();
        }

        static IEnumerable<Highscore> Best(IEnumerable<Highscore> highscores)
        {
            return highscores.OrderByDescending(h => h.Score).ThenByDescending(h => h.Duration);
        }

        /// <summary>
        /// Writes the local highscores to the file in the user's isolated storage.
        /// </summary>
        public void StartSaving()
        {
            lock (localHighscores)
            {
                using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForDomain())
                using (IsolatedStorageFileStream stream = store.CreateFile(FileName))
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    writer.Write(localHighscores.Count);
                    foreach (Highscore h in localHighscores)
                    {
                        writer.Write(h.Date.Ticks);
                        writer.Write(h.Gamertag);
                        writer.Write(h.Gametype);
                        writer.Write(h.Score);
                        writer.Write(h.Duration);
                        writer.Write(h.Completion);
                        writer.Write(h.Extra);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the local highscores back from the file; a missing or damaged file gives none.
        /// </summary>
        void Load()
        {
            try
            {
                using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForDomain())
                {
                    if (!store.FileExists(FileName))
                        return;
                    using (IsolatedStorageFileStream stream = store.OpenFile(FileName, FileMode.Open, FileAccess.Read))
                    using (BinaryReader reader = new BinaryReader(stream))
                    {
                        int count = reader.ReadInt32();
                        for (int i = 0; i < count; i++)
                        {
                            localHighscores.Add(new Highscore(new DateTime(reader.ReadInt64()), reader.ReadString(), reader.ReadString(),
                                                              reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32(), reader.ReadString()));
                        }
                    }
                }
            }
            catch (IOException)
            {
            }
        }
    }
}
