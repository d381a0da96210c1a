namespace JALVERA.Common.BL
{
    /// <summary>
    /// Outcome code of a notes request.
    /// </summary>
    public class NoteResult
    {
        /// <summary>
        /// 0 - Not authenticate; 1 - Invalid page lang code; 2 - Invalid version
        /// </summary>
        public int ReturnValue { get; set; }

        public NoteResult()
        {
            // -1 is outside the documented codes 0 to 2, so it means no result has been set.
            this.ReturnValue = -1;
        }
    }
}
