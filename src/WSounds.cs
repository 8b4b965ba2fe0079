using System;
using System.IO;
using System.Media;
using System.Threading;

namespace sTermSchedule
{
    public class WSounds
    {
        // Plays a .wav file on a thread of its own, so the window is not blocked. An empty name
        // or one that is no file plays nothing.
        public void Play(String soundFile)
        {
            if (File.Exists(soundFile))
                new Thread(() => new SoundPlayer(soundFile).PlaySync()).Start();
        }
    }
}
