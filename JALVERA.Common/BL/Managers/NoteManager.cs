using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using JALVERA.Common.BL;
using JALVERA.Common.DAL;
using JALVERA.Common.SAL;

namespace JALVERA.Common.BL.Managers
{
    /// <summary>
    /// Read-only access to stored notes. It has no update path, unlike the other managers.
    /// </summary>
    public static class NoteManager
    {
        /// <summary>
        /// Gets the notes.
        /// </summary>
        /// <returns>The notes.</returns>
        /// <param name="psDirectoryPrefix">Ps directory prefix.</param>
        public static AppNotes GetNotes(String psDirectoryPrefix)
        {
            return DataManager.GetNotes(psDirectoryPrefix);
        }

        /// <summary>
        /// Gets the note.
        /// </summary>
        /// <returns>The note.</returns>
        /// <param name="psDirectoryPrefix">Ps directory prefix.</param>
        /// <param name="id">Identifier.</param>
        public static Note GetNote(String psDirectoryPrefix, int id)
        {
            return DataManager.GetNote(psDirectoryPrefix, id);
        }

        /// <summary>
        /// Gets the note from list.
        /// </summary>
        /// <returns>The note from list.</returns>
        /// <param name="plstNotes">Plst notes.</param>
        /// <param name="piNoteId">Pi note identifier.</param>
        public static Note GetNoteFromList(List<Note> plstNotes, Int32 piNoteId)
        {
            // A linear scan that returns the first note with a matching ID, so a duplicate ID
            // hides any later entries. A null list throws here.
            foreach (Note temp in plstNotes)
            {
                if (temp.ID == piNoteId)
                {
                    return temp;
                }
            }
            // Null means no note in the list has the requested ID.
            return null;
        }

    }
}
