// Stand-in for the MasterAudio plugin (DarkTonic): no audio device. It records the playlist
// asked for and logs each playlist and sound request as "[bgm] name" / "[se] name".
using System;

namespace DarkTonic.MasterAudio
{
    public class MasterAudio
    {
        /// <summary>Name of the playlist last started.</summary>
        public static string CurrentPlaylistName { get; private set; }

        public static void StartPlaylist(string playlistName)
        {
            CurrentPlaylistName = playlistName;
            Console.WriteLine("[bgm] " + playlistName);
        }

        public static bool PlaySoundAndForget(string sType, float volumePercentage = 1f)
        {
            Console.WriteLine("[se] " + sType);
            return true;
        }
    }
}
