using System;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FileStorage;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.Timeouts
{
    /// <summary>
    /// One table animation: on or off, its duration and its file, an upload or the server's default.
    /// </summary>
    public class AnimationConfig
    {
        private readonly FileStorageItem defaultFile;

        public AnimationConfig(FileStorageItem defaultFile)
        {
            this.defaultFile = defaultFile;
            File = defaultFile;
        }

        public bool Enabled { get; set; }

        public TimeSpan Time { get; set; }

        public FileStorageItem File { get; private set; }

        public bool IsDefault => File == defaultFile;

        public void SetFile(FileStorageItem file)
        {
            File = file;
        }

        public void Reset()
        {
            File = defaultFile;
        }
    }
}
