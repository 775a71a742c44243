// Stand-in for System.Speech (Windows speech synthesis; Mono has none). Speak hands the phrase
// to Debian's espeak-ng with a Korean voice and returns when it has been spoken.
using System.Diagnostics;

namespace System.Speech.Synthesis
{
    public class SpeechSynthesizer : IDisposable
    {
        public int Rate { get; set; }

        public void SetOutputToDefaultAudioDevice()
        {
        }

        public void SelectVoice(string name)
        {
        }

        public void Speak(string textToSpeak)
        {
            var start = new ProcessStartInfo("espeak-ng", "-v ko -s " + (175 + Rate * 20) + " \"" + textToSpeak.Replace("\"", "") + "\"")
            {
                UseShellExecute = false
            };
            using (var p = Process.Start(start))
            {
                p.WaitForExit();
            }
        }

        public void Dispose()
        {
        }
    }
}
