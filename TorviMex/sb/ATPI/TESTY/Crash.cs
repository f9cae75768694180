using System;

namespace TorviMex.sb.ATPI.TESTY
{
    class Crash
    {

        string name;
        public void Exeption()
        {
            throw new Exception("Crash Test (TorviMex)");
        }

        public string Test { get => name; set => name = value; }

        /// <summary>
        /// Each method here ends the process on purpose so crash handling and reporting can be
        /// exercised.
        /// </summary>
        public void CrashApplicationWithException()
        {
            // Wyjątek powodujący krytyczny błąd aplikacji
            throw new InvalidOperationException("Crash test: wymuszony wyjątek krytyczny.");
        }

        public void CrashApplicationByStackOverflow()
        {
            // Wymuszenie błędu przepełnienia stosu
            void RecursiveMethod()
            {
                RecursiveMethod(); // Rekurencyjne wywołanie otwiera nowe bloki pamięci stosu, aż do jego przepełnienia
            }

            RecursiveMethod(); // Uruchomienie rekurencji.
        }

        /// <summary>
        /// FailFast skips catch and finally blocks, so no handler in the app can intercept this
        /// exit.
        /// </summary>
        public void CrashApplicationByEnvironmentFail()
        {
            // Wywołanie kodu awaryjnego zakończenia, które można wyłapać lub zmierzyć poza kodem aplikacji
            Environment.FailFast("Crash test: wymuszone zakończenie przez środowisko.");
        }
    }
}
