/*
 * Checks the undo manager's history. Undo and Redo hand the same entry back and forth, a new entry
 * clears the redo side, and a positive capacity keeps only the newest entries.
 */
using Xunit;

namespace MMS_ALARM.Tests
{
    public class UndoManagerTests
    {
        [Fact]
        public void UndoAndRedo_GoBackAndForth_AndAddHistoryEmptiesTheRedoSide()
        {
            UndoManager<string> undo = new UndoManager<string>();
            undo.AddHistory("A");
            undo.AddHistory("B");
            string data;

            // Undo returns the newest entry, B, rather than the state before it, and Redo then
            // hands back that same B.
            Assert.True(undo.Undo(out data));
            Assert.Equal("B", data);
            Assert.True(undo.Redo(out data));
            Assert.Equal("B", data);
            Assert.True(undo.Undo(out data));
            // Adding after an undo drops what Redo could have restored, so Redo fails and sets
            // data to null.
            undo.AddHistory("C");
            Assert.False(undo.Redo(out data));
            Assert.Null(data);
        }

        [Fact]
        public void HistoryCapacity_ZeroKeepsEverything_APositiveOneKeepsTheNewestEntries()
        {
            UndoManager<int> undo = new UndoManager<int>();
            for (int i = 1; i <= 5; i++)
            {
                undo.AddHistory(i);
            }
            int data;

            undo.HistoryCapacity = 0;
            Assert.True(undo.CanUndo);
            // Capacity 0 keeps all five entries. Capacity 2 plus adding 6 leaves only 5 and 6, so
            // the third Undo fails.
            undo.HistoryCapacity = 2;
            undo.AddHistory(6);
            Assert.True(undo.Undo(out data));
            Assert.Equal(6, data);
            Assert.True(undo.Undo(out data));
            Assert.Equal(5, data);
            Assert.False(undo.Undo(out data));
        }
    }
}
