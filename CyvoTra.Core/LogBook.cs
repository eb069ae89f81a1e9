/*
 * Keeps log entries of any content type in first-in, first-out order, each tagged with a numeric
 * level and an entry type. Entries arrive through AddEntry or by draining another log with
 * AddLogBook, and leave one at a time through ReadEntry, which removes them; Errors and HasErrors
 * only inspect the queue.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CyvoTra.Core
{
    public class LogBook<T> : ILogBook<T, int, LogBookEntryType>
    {
        /// <summary>
        /// Inner class used for queue
        /// </summary>
        class Entry
        {
            public T EntryContent { get; private set; }
            public int Level { get; private set; }
            public LogBookEntryType EntryType { get; private set; }

            public Entry(T msg, int level, LogBookEntryType lbt)
            {
                this.EntryContent = msg;
                this.Level = level;
                this.EntryType = lbt;
            }
        }

        Queue<Entry> log;

        #region ILogBook<T,int,LogBookEntryType> Members

        public List<T> Errors
        {
            get 
            {
                // Copies the matching contents into a new list, so no entry is removed and
                // changing the list leaves the log untouched.
                return new List<T>(log.Where(entr => entr.EntryType == LogBookEntryType.Error).Select(entr => entr.EntryContent));
            }
        }

        /// <summary>
        /// Zero until set; AddEntry without a level uses it.
        /// </summary>
        int defaultLevel;
        public int DefaultLevel
        {
            get { return defaultLevel; }
            set 
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException("DefaultLevel must be non negative.");
                this.defaultLevel = value;
            }
        }

        public void AddEntry(T message, LogBookEntryType entryType)
        {
            this.AddEntry(message, entryType, defaultLevel);
        }

        public void AddEntry(T message, LogBookEntryType entryType, int level)
        {
            // The level is stored as given; only the DefaultLevel setter rejects negative values.
            log.Enqueue(new Entry(message, level, entryType));
        }

        public T ReadEntry(out LogBookEntryType entryType, out int level)
        {
            // Dequeue throws InvalidOperationException on an empty queue, so callers check
            // HasEntries first, as AddLogBook does.
            Entry entr = log.Dequeue();
            entryType = entr.EntryType;
            level = entr.Level;
            return entr.EntryContent;
        }

        public void Clear()
        {
            log.Clear();
        }

        public void AddLogBook(ILogBook<T,int,LogBookEntryType> log, int atLevel)
        {
            // Empties the other log, shifting each level by atLevel: an entry at level 2 added
            // with atLevel 3 is stored at level 5.
            while (log.HasEntries)
            {
                LogBookEntryType entryType;
                int levelInLog;
                T msg = log.ReadEntry(out entryType, out levelInLog);
                this.log.Enqueue(new Entry(msg, levelInLog + atLevel, entryType));
            }
        }

        public bool HasEntries
        {
            get { return this.log.Count > 0; }
        }

        #endregion

        public bool HasErrors
        {
            get { return log.Any(x => x.EntryType == LogBookEntryType.Error); }
        }

        public LogBook()
            : base()
        {
            log = new Queue<Entry>();
        }
    }
}
