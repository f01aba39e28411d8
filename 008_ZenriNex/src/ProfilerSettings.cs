/*
 * Records timed profile entries and tracks how deeply calls nest on each thread. LogIn builds an
 * entry, raises the calling thread's depth in LevelByThread and appends the entry to a bounded
 * list. LogOut, given that entry, puts the thread's depth back one level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace ZenriNex
{
    public class ProfilerSettings
    {
        private DateTime ProfilingStarted = DateTime.MinValue;

        public bool enabled;

        public List<ProfileEntry> Profile
        {
            get { return profiling; }
        }
        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                // Turning profiling on discards earlier entries; turning it off keeps them
                // readable through Profile.
                if (enabled)
                    profiling.Clear();
            }
        }

        public ProfileEntry LogIn(DateTime dateTime, string actionName, string desc, string scriptPreview, string path, string type, int ms)
        {
            // The first LogIn or LogOut after a reset opens a ten-minute window.
            if (ProfilingStarted == DateTime.MinValue)
            {
                ProfilingStarted = DateTime.Now;
            }
            // Past ten minutes, Enabled turns off and the window resets, but this entry is still
            // recorded.
            if (DateTime.Now - ProfilingStarted > TimeSpan.FromMinutes(10))
            {
                Enabled = false;
                ProfilingStarted = DateTime.MinValue;
            }
            ProfileEntry log = new ProfileEntry();
            log.Date = dateTime;
            log.Description = desc;
            log.MS = ms;
            log.Path = path;
            log.ScriptPreview = scriptPreview;
            log.Type = type;
            log.ThreadID = Thread.CurrentThread.ManagedThreadId;
            lock (LevelByThread)
            {
                // A thread with no recorded depth starts from 0, so its first LogIn gives level 1
                // and a nested LogIn gives level 2.
                if (LevelByThread.Contains(log.ThreadID))
                    log.Level = (int)LevelByThread[log.ThreadID];
                log.Level++;
                LevelByThread[log.ThreadID] = log.Level;
            }
            lock (profiling)
            {
                profiling.Add(log);
                // The 501st entry triggers removal of the ten oldest, leaving 491.
                if (profiling.Count > 500)
                {
                    profiling.RemoveRange(0, 10);
                }
            }
            return log;
        }

        public Hashtable LevelByThread = new Hashtable();
        private List<ProfileEntry> profiling = new List<ProfileEntry>();

        public void LogOut(ProfileEntry pe)
        {
            if (ProfilingStarted == DateTime.MinValue)
            {
                ProfilingStarted = DateTime.Now;
            }
            // Sets the depth from the entry rather than decrementing, so closing a level-2 entry
            // restores level 1.
            LevelByThread[pe.ThreadID] = pe.Level - 1;
        }

        public class ProfileEntry
        {
            public int ThreadID;
            /// <summary>
            /// Nesting depth on its thread, filled in by LogIn.
            /// </summary>
            public int Level = 0;
            public DateTime Date;
            public string ActionName;
            public string Description;
            public string ScriptPreview;
            public string Path;
            public string Type;
            public int MS;
            public bool LogUpdates = false;
            public bool LogQueries = false;
            public bool LogEvents = true;
        }
    }
}
