// Stand-in for the Windows speech engine (System.Speech, which Mono lacks): Speak hands the
// text to espeak-ng on its standard input and waits until it has been spoken.
using System.Diagnostics;

namespace System.Speech.Synthesis
{
    public class SpeechSynthesizer : IDisposable
    {
        // Each Speak runs its own espeak-ng, so nothing is held between calls.
        public void Dispose()
        {
        }

        public void Speak(string textToSpeak)
        {
            ProcessStartInfo start = new ProcessStartInfo("espeak-ng", "--stdin");
            start.UseShellExecute = false;
            start.RedirectStandardInput = true;
            using (Process espeak = Process.Start(start))
            {
                espeak.StandardInput.Write(textToSpeak);
                espeak.StandardInput.Close();
                espeak.WaitForExit();
            }
        }
    }
}
