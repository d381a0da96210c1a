/*
 * Holds an app's notes in one list and defines a separate result type that carries a single
 * integer return value.
 */
using System.Collections.Generic;

namespace JALVERA.Common.BL
{
    public class AppNotes
    {
        #region Properties

        private List<Note> oNote;
        public List<Note> Notes
        {
            get { return oNote; }
            set { oNote = value; }
        }

        #endregion Properties

        public AppNotes ()
        {
            // Starts the list empty, so Notes is non-null until something assigns it.
            Notes = new List<Note>();
        }
    }

    public class NoteResult
    {
        #region Properties

        private int iReturnValue;
        public int ReturnValue
        {
            get { return iReturnValue; }
            set { iReturnValue = value; }
        }

        #endregion Properties

        public NoteResult()
        {
            // A new result reports -1 until a caller assigns ReturnValue.
            ReturnValue = -1;
        }
    }
}
