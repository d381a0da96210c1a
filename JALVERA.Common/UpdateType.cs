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
        SelectionListPicker,
        DownLoadError,
        // Names the dialogs raise and the screens switch on; each is the same event as the member it equals.
        TotalHours = NumberPicker,
        CUSTOMTIME = NumberPicker,
        PhototherapyCalculatorAge = NumberPicker,
        Age = CalculateAge,
        CALCULATEDTIME = CalculateAge,
        ListSelected = SelectionListPicker,
        GESTATIONWEEK = SelectionListPicker

}

}
