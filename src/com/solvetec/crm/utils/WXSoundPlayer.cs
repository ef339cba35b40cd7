/*
 * Plays one audio file at a time through Sound and tracks playback by wall-clock time. play
 * records the start time and the length from Information.GetMp3Lenth. isPlaying treats playback as
 * finished once the elapsed whole seconds reach that length, and then calls stop.
 */
using System;

namespace com.solvetec.crm.utils
{
    public class WXSoundPlayer
    {
        private string mFileName = "";
        bool mbPlaying;
        int mLength;
        DateTime mStarted;

        public WXSoundPlayer()
        {
            mbPlaying = false;
        }

        public int play(string strAudioFileName)
        {
            // Asking for the same file while it is still playing returns -1 and leaves it playing;
            // any other file stops the current one and starts over.
            if (isPlaying() == true)
            {
                if (mFileName.Equals(strAudioFileName))
                {
                    return -1;
                }
            }

            stop();
            Sound.Play(strAudioFileName);
            mbPlaying = true;
            mLength = Information.GetMp3Lenth();
            mStarted = DateTime.Now;

            return 0;
        }

        public void stop()
        {
            mbPlaying = false;
            mLength = 0;
            Sound.Stop();
        }

        public int lenght()
        {
            return mLength;
        }

        public bool isPlaying()
        {
            TimeSpan ts = DateTime.Now - mStarted;
            int secs = (int)ts.TotalSeconds;
            // Example: with length 5, elapsed 4.9s gives secs 4 and still playing, while 5.0s
            // gives secs 5 and triggers stop; before any play, mLength is 0, so this always stops.
            if (secs >= mLength)
            {
                stop();
            }

            if (mbPlaying)
            {
                return true;
            }
            return false;
        }
    }
}
