using System;
using System.IO;
using System.Media;

namespace QUADATIA.Win32
{
    /// <summary>
    /// Plays the voice prompts and beeps (wav). A prompt from the resources plays to its end,
    /// so that a sequence of prompts is heard in order; a file plays in the background unless
    /// asked to wait. Play returns 1 when the sound played, 0 when it could not (a missing file,
    /// a format other than wav, no sound device): the program then stays silent.
    /// </summary>
    public static class MySoundPlayer
    {
        private static readonly SoundPlayer player = new SoundPlayer();

        /// <summary>
        /// Mono's player never returns when ALSA has no sound card, so there nothing is played.
        /// </summary>
        private static readonly bool hasDevice = Environment.OSVersion.Platform != PlatformID.Unix || HasSoundCard();

        private static bool HasSoundCard()
        {
            string cards = "/proc/asound/cards";
            return File.Exists(cards) && File.ReadAllText(cards).IndexOf("no soundcards") < 0;
        }

        public static int Play(Stream wav)
        {
            if (!hasDevice)
            {
                return 0;
            }
            lock (player)
            {
                try
                {
                    if (wav.CanSeek)
                    {
                        wav.Position = 0;
                    }
                    player.Stream = wav;
                    player.PlaySync();
                    return 1;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        public static int Play(string path)
        {
            return Play(path, false);
        }

        public static int Play(string path, bool wait)
        {
            if (!hasDevice || !File.Exists(path))
            {
                return 0;
            }
            lock (player)
            {
                try
                {
                    player.SoundLocation = path;
                    if (wait)
                    {
                        player.PlaySync();
                    }
                    else
                    {
                        player.Play();
                    }
                    return 1;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        public static void Stop()
        {
            player.Stop();
        }
    }
}
