using System.Collections.Generic;

namespace DorreLia.Generic
{
    /// <summary>
    /// The essay box's undo and redo stacks of changes. Setting Undo records a new change; reading
    /// Undo takes the latest change off the undo stack and keeps it for Redo; reading Redo takes
    /// it back and makes it undoable again.
    /// </summary>
    public class Undo_Redo
    {
        private readonly Stack<clsUndo> undoStack = new Stack<clsUndo>();
        private readonly Stack<clsUndo> redoStack = new Stack<clsUndo>();

        public clsUndo Undo
        {
            get
            {
                clsUndo change = undoStack.Pop();
                redoStack.Push(change);
                return change;
            }
            set { undoStack.Push(value); }
        }

        public clsUndo Redo
        {
            get
            {
                clsUndo change = redoStack.Pop();
                undoStack.Push(change);
                return change;
            }
        }

        public int getUndoCount
        {
            get { return undoStack.Count; }
        }

        public int getRedoCount
        {
            get { return redoStack.Count; }
        }

        public void ClearRedoStack()
        {
            redoStack.Clear();
        }
    }
}
