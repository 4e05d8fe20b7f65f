/*
 * Measures a validity period in whole seconds, counted on the local clock from the moment the
 * token is constructed.
 */
using System;

namespace DalvoVex.QLM
{
    public class CacheToken
    {
        /// <summary>
        /// With a zero duration the remaining time is at most zero from the start, so Valid is
        /// false.
        /// </summary>
        public static readonly CacheToken Invalid = new CacheToken(0);

        private int m_duration_in_seconds;
        private Guid m_guid;
        private DateTime m_start_time;

        public CacheToken(int _duration_in_seconds)
        {
            m_duration_in_seconds = _duration_in_seconds;

            m_guid = new Guid();

            // Cache token start time
            m_start_time = DateTime.Now;
        }

        public bool Valid
        {
            get { return SecondsRemaining > 0; }
        }

        public int SecondsRemaining
        {
            get { return m_duration_in_seconds - SecondsElapsed; }
        }

        public DateTime StartTime
        {
            get { return m_start_time; }
        }

        public Guid Guid
        {
            get { return m_guid; }
        }

        private int SecondsElapsed
        {
            get
            {
                var timeSpan = DateTime.Now - StartTime;
                // Rounds to the nearest second: with a 60-second duration, 59.6 seconds elapsed
                // rounds to 60, which leaves 0 and makes the token invalid.
                return (int)Math.Round(timeSpan.TotalSeconds);
            }
        }
    }
}
