#region Definitions
using System.Collections.Generic;
using System.Xml.Serialization;
using JALVERA.Common.DAL;
using System.Security;
#endregion

namespace JALVERA.Common.BL.Managers
{
    public static class NoteManager
    {
        #region Method Functions
        public static AppNotes GetNotes(string psDirectoryPrefix)
        {
            return DataManager.GetNotes(psDirectoryPrefix);
        }

        public static Note GetNote(string psDirectoryPrefix, int id)
        {
            return DataManager.GetNote(psDirectoryPrefix, id);
        }

        /// <summary>
        /// Returns the first note with the id, or null if there is none.
        /// </summary>
        public static Note GetNoteFromList(List<Note> plstNotes, int piNoteId)
        {
            foreach (Note note in plstNotes)
            {
                if (note.ID == piNoteId)
                {
                    return note;
                }
            }
            return null;
        }

        #endregion

    }

}
