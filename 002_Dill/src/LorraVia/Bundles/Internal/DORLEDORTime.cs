/*
 * Counts play time for Firebase Analytics and keeps its counters in GlobalPlayerPrefs so they
 * survive restarts. Update calls UpdateTime after every 300 seconds of frame time; UpdateTime
 * raises the stored counter by one and logs a minutes event, plus a milestone event every 250
 * counts. CheckDay turns that counter and the first launch time into a day number and logs a
 * per-day event when the stored day counter differs. Start must store the first launch time before
 * CheckDay reads it.
 */
using System;
using System.Globalization;
using Firebase.Analytics;
using UnityEngine;

namespace LorraVia.Bundles.Internal
{
    public class DORLEDORTime : MonoBehaviour
    {
        private const int MINUTES = 60;
        private const int TIME_LIMIT = 300; // 5 minutes
        
        private const string MINUTES_EVENT = "minutes"; 
        private const string THOUSAND_MINUTES_EVENT = "minutes_thousand";
        private const string COUNT_MINUTE_KEY = "DORLEDOR_COUNT_MINUTE_KEY";
        
        private int m_countMinutes;
        public int CountMinutes
        {
            get => GlobalPlayerPrefs.GetInt(COUNT_MINUTE_KEY, 0);
            set
            {
                m_countMinutes = value;
                GlobalPlayerPrefs.SetInt(COUNT_MINUTE_KEY, m_countMinutes);
            }
        }
        
        private const string FIRST_DORLEDOR_TIME_KEY = "DORLEDOR_FIRST_TIME_KEY";
        private DateTime m_firstTime;
        public DateTime FirstTime
        {
            get
            {
                string s = GlobalPlayerPrefs.GetString(FIRST_DORLEDOR_TIME_KEY, "");
                // An unset key yields the default DateTime, whose Year of 1 is what Start tests
                // for.
                if (string.IsNullOrEmpty(s))
                {
                    return new DateTime();
                }

                return DateTime.Parse(s, CultureInfo.InvariantCulture);
            }
            set
            {
                m_firstTime = value;
                // Writing with the invariant culture matches the Parse above, so the value
                // round-trips whatever the device locale.
                GlobalPlayerPrefs.SetString(FIRST_DORLEDOR_TIME_KEY, m_firstTime.ToString(CultureInfo.InvariantCulture));
            }
        }
        
        private const string COUNT_DAY_KEY = "DORLEDOR_COUNT_DAY_KEY";
        
        private int m_countDayKey;
        public int CountDayKey
        {
            get => GlobalPlayerPrefs.GetInt(COUNT_DAY_KEY, 0);
            set
            {
                m_countDayKey = value;
                GlobalPlayerPrefs.SetInt(COUNT_DAY_KEY, m_countDayKey);
            }
        }

        private float countTime = 0;

        void Start()
        {
            DateTime nowDate = DateTime.Now;
            if (FirstTime.Year == 1)
            {
                FirstTime = nowDate;
            }
            
            CheckDay();
        }

        void Update()
        {
            // Time.deltaTime is scaled by timeScale, so pausing or slowing the game slows this
            // count too.
            countTime += Time.deltaTime;
            if (countTime >= TIME_LIMIT)
            {
                countTime = 0;
                UpdateTime();
            }
        }

        void UpdateTime()
        {
            CountMinutes++;
            LogMinutesEvent();
            // Example: at the 500th increment the milestone event gets value 250 and count 2.
            if (CountMinutes % 250 == 0)
            {
                FirebaseAnalytics.LogEvent(THOUSAND_MINUTES_EVENT,
                    new Parameter("value", 250),
                    new Parameter("count", (int)(CountMinutes / 250)));
            }
        }

        void LogMinutesEvent()
        {
            int countDay = CheckDay();
            FirebaseAnalytics.LogEvent(MINUTES_EVENT,
                new Parameter("minutes", CountMinutes),
                new Parameter("day", countDay));
        }

        int CheckDay()
        {
            // Until the counter reaches 60 the day stays 1 without reading the clock; after that
            // it is whole 24-hour spans since FirstTime plus one, so 50 hours gives day 3.
            int jsCount = (int)(CountMinutes / MINUTES);
            int countDay = 1;
            if (jsCount != 0)
            {
                DateTime nowDate = DateTime.Now;
                int countDayAppLunch =
                    (int)Math.Floor((nowDate - FirstTime).TotalHours / 24);
                countDay = countDayAppLunch + 1;
            }

            // The stored day moves by only one per call, so a jump from day 1 to day 4 logs
            // countDayTime_2, then _3 and _4 on later calls; on a first run the stored 0 becomes
            // 1.
            if (countDay != CountDayKey)
            {
                CountDayKey = CountDayKey + 1;
                FirebaseAnalytics.LogEvent("countDayTime_" + CountDayKey,
                    new Parameter("minutes", CountMinutes),
                    new Parameter("day", countDay));
            }

            return countDay;
        }
    }
}
