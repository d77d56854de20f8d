/*
 * Keeps an undo/redo history of values of any type in two stacks. Adding a value pushes it onto
 * the undo stack, trims that stack to the capacity and empties the redo stack. Undo moves the top
 * value from the undo stack to the redo stack and returns it, and Redo moves a value back the
 * other way. A capacity of zero means no limit.
 */
namespace MMS_ALARM
{
    /// <summary>
    /// 取り消し機能
    /// 任意のデータ型のスタック機能を持つ
    /// </summary>
    public class UndoManager<T>
    {
        /// <summary>
        /// Zero means unlimited; the undo stack is trimmed whenever this is set through
        /// HistoryCapacity.
        /// </summary>
        private uint historyCapacity;
        private System.Collections.Generic.Stack<T> undoStack = new System.Collections.Generic.Stack<T>();
        private System.Collections.Generic.Stack<T> redoStack = new System.Collections.Generic.Stack<T>();

        /// <summary>
        /// 履歴に追加する
        /// </summary>
        /// <param name="data">データ</param>
        public void AddHistory(T data)
        {
            this.undoStack.Push(data);
            // ヒストリ数を超えた分は古い履歴から捨てる
            this.HistoryCapacity = this.historyCapacity;
            // Addをしたら必ず空にする
            this.redoStack.Clear();
        }

        /// <summary>
        /// Undo/Redoバッファをクリア
        /// </summary>
        public void Clear()
        {
            this.undoStack.Clear();
            this.redoStack.Clear();
        }

        /// <summary>
        /// Undo可能かどうか
        /// </summary>
        public bool CanUndo
        {
            get
            {
                return this.undoStack.Count > 0;
            }
        }

        /// <summary>
        /// Redo可能かどうか
        /// </summary>
        public bool CanRedo
        {
            get
            {
                return this.redoStack.Count > 0;
            }
        }

        /// <summary>
        /// Undo
        /// </summary>
        /// <param name="data">古い状態になったデータを返す</param>
        /// <returns>成功したかどうか</returns>
        public bool Undo(out T data)
        {
            if (this.CanUndo)
            {
                // The value returned is the same one pushed onto redo, so a later Redo returns it
                // again.
                data = this.undoStack.Pop();
                this.redoStack.Push(data);
                return true;
            }

            data = default;
            return false;
        }

        /// <summary>
        /// Redo
        /// </summary>
        /// <param name="data">新しい状態になったデータを返す</param>
        /// <returns>成功したかどうか</returns>
        public bool Redo(out T data)
        {
            if (this.CanRedo)
            {
                data = this.redoStack.Pop();
                this.undoStack.Push(data);
                return true;
            }

            data = default;
            return false;
        }

        /// <summary>
        /// ヒストリ数
        /// </summary>
        /// <remarks>
        /// 0を指定すると無制限とする
        /// </remarks>
        public uint HistoryCapacity
        {
            get
            {
                return this.historyCapacity;
            }

            set
            {
                this.historyCapacity = value;
                if (this.historyCapacity > 0)
                {
                    // With A, B, C and D pushed and a capacity of 2, Take yields D, C and Reverse
                    // yields C, D. The new stack then pushes C and then D, so D stays on top and A
                    // and B are dropped.
                    if (this.undoStack.Count > this.historyCapacity)
                    {
                        // The stack lists its newest entry first, so the newest entries are kept
                        // and the oldest are dropped.
                        this.undoStack = new System.Collections.Generic.Stack<T>(System.Linq.Enumerable.Reverse(System.Linq.Enumerable.Take(this.undoStack, (int)this.historyCapacity)));
                    }
                }
            }
        }
    }
}
