/*
 * Appends each unhandled exception of the app domain, stamped with the time, to a log file in the
 * user's isolated storage, and reads that log back as one string. ExceptionInfosScreen loads the
 * log once in LoadContent and draws it over the screens beneath, faded by its transition. The text
 * is read only when the screen loads, so entries stored while it is open are not shown.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    /// <summary>
    /// The exception log: once StoreExceptionInfos is on, every exception that ends the game is
    /// written to a file in the user's storage, where ExceptionInfosScreen reads it.
    /// </summary>
    public static class ExceptionHandler
    {
        public const string LogFileName = "Exceptions.txt";

        /// <summary>
        /// Mirrors whether OnUnhandledException is subscribed, so the setter can tell a real change
        /// from a repeated assignment.
        /// </summary>
        static bool ms_store;

        public static bool StoreExceptionInfos
        {
            get { return ms_store; }
            set
            {
                // Only a change of value touches the event, so setting true twice subscribes the
                // handler once and needs one false to remove it.
                if (value && !ms_store)
                    AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
                else if (!value && ms_store)
                    AppDomain.CurrentDomain.UnhandledException -= OnUnhandledException;
                ms_store = value;
            }
        }

        static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // The whole ToString text goes into one entry, so an entry can span several lines.
            Store(e.ExceptionObject.ToString());
        }

        public static void Store(string info)
        {
            // FileMode.Append creates the file when missing and writes at its end, so entries pile
            // up across runs; disposing writer, stream and store flushes the line.
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForDomain())
            using (IsolatedStorageFileStream stream = store.OpenFile(LogFileName, FileMode.Append, FileAccess.Write))
            using (StreamWriter writer = new StreamWriter(stream))
            {
                // Each entry is the time in the "u" pattern, a space, then the text.
                writer.WriteLine(DateTime.Now.ToString("u") + " " + info);
            }
        }

        /// <summary>
        /// What the log holds, empty when nothing was stored.
        /// </summary>
        public static string Read()
        {
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForDomain())
            {
                // Checking first avoids FileMode.Open throwing when nothing was ever stored.
                if (!store.FileExists(LogFileName))
                    return string.Empty;
                using (IsolatedStorageFileStream stream = store.OpenFile(LogFileName, FileMode.Open, FileAccess.Read))
                using (StreamReader reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }

    /// <summary>
    /// Shows the exception log over the screens beneath, darkened by the given opacity; cancel or
    /// accept closes it.
    /// </summary>
    public class ExceptionInfosScreen : GameScreen
    {
        float m_opacity;
        string m_text;

        public ExceptionInfosScreen(float opacity)
        {
            m_opacity = opacity;
            // As a popup, the screens beneath stay drawn under the darkening.
            IsPopup = true;
        }

        public override void LoadContent()
        {
            m_text = ExceptionHandler.Read();
            // An empty log becomes "-" so the screen still shows something.
            if (m_text.Length == 0)
                m_text = "-";
        }

        public override void HandleInput(InputState input)
        {
            PlayerIndex playerIndex;
            // Either query, for the controlling player or for any player when there is none,
            // closes the screen.
            if (input.IsMenuCancel(ControllingPlayer, out playerIndex) || input.IsMenuSelect(ControllingPlayer, out playerIndex))
                ExitScreen();
        }

        public override void Draw(GameTime gameTime)
        {
            // TransitionAlpha (0 to 255) is scaled by the opacity: fully shown with opacity 0.5
            // gives 127.5, truncated to 127.
            ScreenManager.FadeBackBufferToBlack((int)(TransitionAlpha * m_opacity));
            SmartSpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            spriteBatch.Begin();
            // TransitionAlpha / 255 maps 255 to 1, so the text fades along with the screen.
            spriteBatch.ScaledDrawString(ScreenManager.Font, m_text, new Vector2(32, 32), Color.White * (TransitionAlpha / 255f));
            spriteBatch.End();
        }
    }
}
