using System;

namespace JALVERA.Common
{
    //Resource Type
    public enum UpdateType
    {
        /// <summary>
        /// Tags each UpdateFinishedEventArgs so shared listeners can tell which resource finished.
        /// </summary>
        Podcast,
        OtherApp,
        SocialMedia,
        Contributor,
        Support,
        Setting,
        PDFLink,
        GestationWeekPicker,
        NumberPicker,
        CalculateAge,
        ClassHeaders,
        Class,
        SelectionListPicker

}

}
