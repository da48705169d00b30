/*
 * Keeps an elapsed-time counter that starts from the given hours, minutes and seconds. A caller
 * advances it one second at a time through AddSecond and reads it as HH:MM:SS text.
 */
namespace DorreLia.Utilities
{
    internal class TakeHomeTimer
    {
        int seconds;
        int minutes;
        int hours;

        public TakeHomeTimer(int hours, int minutes, int seconds)
        {
            this.hours = hours;
            this.minutes = minutes;
            this.seconds = seconds;
        }

        public int AddSecond
        {
            set
            {
                // The assigned value is ignored; any assignment adds exactly one second. Carries
                // ripple, so 00:59:59 becomes 01:00:00. Hours never wrap, and past 99 the "00"
                // format simply shows more digits.
                seconds++;
                if (seconds >= 60)
                {
                    minutes++;
                    seconds = seconds - 60;
                }
                if (minutes >= 60)
                {
                    hours++;
                    minutes = minutes - 60;
                }
            }
        }

        public string GetTimeInExam
        {
            get
            {
                return hours.ToString("00") + ":" + minutes.ToString("00") + ":" + seconds.ToString("00");
            }
        }
    }
}
