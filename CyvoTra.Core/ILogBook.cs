namespace CyvoTra.Core
{
    #region Usings

    using System;

    #endregion //Usings

    /// <summary>
    /// Provides an interface to implement a log book.
    /// </summary>
    /// <typeparam name="T">Type of log entries.</typeparam>
    /// <typeparam name="U">Type of log level.</typeparam>
    /// <typeparam name="V">Type of entry type enumeration.</typeparam>
    public interface ILogBook<T, U, V>
    {
        #region Properties
        U DefaultLevel { get; set; }
        #endregion //Properties
        #region Methods

        void AddEntry(T message, V entryType);
        void AddEntry(T message, V entryType, U level);

        /// <summary>
        /// Entry type and level come back as out values, typed LogBookEntryType and int rather than
        /// V and U.
        /// </summary>
        T ReadEntry(out LogBookEntryType entryType, out int level);

        void Clear();
        /// <summary>
        /// Merges another log into this one at the given level.
        /// </summary>
        void AddLogBook(ILogBook<T, U, V> log, U atLevel);

        bool HasEntries { get; }
        /// <summary>
        /// The builder relies on this to decide whether to return a script.
        /// </summary>
        bool HasErrors { get; }

        #endregion //Methods
    }

    public enum LogBookEntryType { General, Warning, Error, Status, Checkpoint, Debug, Database, Information }
}
