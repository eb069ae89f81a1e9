/*
 * Checks the log book as a first-in, first-out queue of typed, levelled entries. Also covers how
 * DefaultLevel applies to later entries, and how merging another log moves its entries across with
 * their levels shifted.
 */
namespace CyvoTra.Tests
{
    using System;
    using CyvoTra.Core;
    using Xunit;

    public class LogBookTests
    {
        [Fact]
        public void ReadEntry_GivesTheEntriesInOrderWithTheirLevels()
        {
            var log = new LogBook<string>();
            // This entry is added before DefaultLevel changes, so it keeps level 0; the default is
            // taken when an entry is added, not when it is read.
            log.AddEntry("first", LogBookEntryType.General);
            log.DefaultLevel = 2;
            log.AddEntry("second", LogBookEntryType.Warning);
            // An explicit level overrides the default of 2.
            log.AddEntry("third", LogBookEntryType.Status, 7);

            LogBookEntryType type;
            int level;
            Assert.Equal("first", log.ReadEntry(out type, out level));
            Assert.Equal(0, level);
            Assert.Equal("second", log.ReadEntry(out type, out level));
            Assert.Equal(LogBookEntryType.Warning, type);
            Assert.Equal(2, level);
            Assert.Equal("third", log.ReadEntry(out type, out level));
            Assert.Equal(7, level);
            Assert.False(log.HasEntries);
            // Reading an empty log throws rather than returning null, and a negative default level
            // is rejected.
            Assert.Throws<InvalidOperationException>(() => log.ReadEntry(out type, out level));
            Assert.Throws<ArgumentOutOfRangeException>(() => log.DefaultLevel = -1);
        }

        [Fact]
        public void AddLogBook_DrainsTheOtherLogAtTheGivenLevel()
        {
            var log = new LogBook<string>();
            var inner = new LogBook<string>();
            inner.AddEntry("inner", LogBookEntryType.Error, 2);
            log.AddEntry("outer", LogBookEntryType.General);
            Assert.False(log.HasErrors);

            // The inner entry's level 2 plus the given 3 gives 5, and the inner log is left empty
            // afterwards.
            log.AddLogBook(inner, 3);

            Assert.False(inner.HasEntries);
            Assert.True(log.HasErrors);
            Assert.Equal(new[] { "inner" }, log.Errors);
            LogBookEntryType type;
            int level;
            // Skips the outer entry, which was queued before the merged one.
            log.ReadEntry(out type, out level);
            Assert.Equal("inner", log.ReadEntry(out type, out level));
            Assert.Equal(5, level);
            log.AddEntry("again", LogBookEntryType.Error);
            // Clear also resets the error flag.
            log.Clear();
            Assert.False(log.HasErrors);
        }
    }
}
