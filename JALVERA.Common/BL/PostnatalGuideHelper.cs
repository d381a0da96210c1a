/*
 * Renders a Topic as HTML and wraps the result in a full page. FormatTopic walks each Subject in
 * BreakDown, writing a heading and a block per SubjectLine chosen by its Type, then a heading and
 * an entry per SubjectLink, with image paths built under psApplicationPath/BookImages and
 * optionally encoded. ConstructPage then merges CSS, that body and JavaScript into a fixed
 * template. The two GetTopicDefault methods load default CSS and JavaScript from text files, and
 * IsTopicButtonHidden checks whether a subject name is present.
 */
using System;
using System.Text;
using System.IO;

namespace JALVERA.Common.BL
{
    public class PostnatalGuideHelper
    {
        public PostnatalGuideHelper()
        {
        }

        /// <summary>
        /// Appends to one StringBuilder in BreakDown order, with lines before links for each
        /// subject. Content, names and HRefs go in unescaped, so they can carry their own markup.
        /// </summary>
        public static string FormatTopic(Topic pobjTopic, string psApplicationPath, bool pbEncodePath)
        {
            StringBuilder sbTopicContent = new StringBuilder();

            foreach (Subject subject in pobjTopic.BreakDown)
            {
                #region Subject Lines
                // A null or empty SubjectLines skips this section, heading included.
                if (subject.SubjectLines != null && subject.SubjectLines.Count > 0)
                {
                    //Heading
                    if (subject.SubjectName != "Blank")
                    {
                        // The anchor name is the subject name passed through Helper.ReplaceBlanks;
                        // a subject named "Blank" gets no anchor or heading, but its lines still
                        // render.
                        sbTopicContent.AppendLine("<a id=\"" + Helper.ReplaceBlanks(subject.SubjectName) + "\" name=\"" + Helper.ReplaceBlanks(subject.SubjectName) + "\"></a>");
                        sbTopicContent.AppendLine("<div class='Heading'><hr />");
                        sbTopicContent.AppendLine("&nbsp;" + subject.SubjectName + "<br/>" + Environment.NewLine);
                        sbTopicContent.AppendLine("<hr /></div>" + Environment.NewLine);
                    }

                    //Topics
                    foreach (SubjectLine subjectLine in subject.SubjectLines)
                    {
                        // Types are matched exactly and case-sensitively; anything unmatched
                        // reaches the final branch, which uses the Type string as the div class.
                        if (subjectLine.Type == "Image")
                        {
                            //Backwards compatability - just the image
                            string myImagePath = psApplicationPath + @"/BookImages/" + subjectLine.FileName;

                            // With pbEncodePath false, psApplicationPath "C:/Book" and FileName
                            // "a.png" give C:/Book/BookImages/a.png, so src reads
                            // file:/C:/Book/BookImages/a.png.
                            myImagePath = EncodePath(myImagePath, pbEncodePath);

                            sbTopicContent.AppendLine("<div class=\"BookImages\" >");
                            sbTopicContent.AppendLine("<img src='file:/" + myImagePath + "' /></div>");
                            
                           
                        }
                        else if (subjectLine.Type == "ImageLeft" || subjectLine.Type == "ImageRight")
                        {
                            string myImagePath = psApplicationPath + @"/BookImages/" + subjectLine.FileName;

                            myImagePath = EncodePath(myImagePath, pbEncodePath);

                            sbTopicContent.AppendLine("<div class=\"ImageLeft\" >");
                            // Content is compared with string.Empty, so a null Content still emits
                            // an empty content div.
                            if (subjectLine.Content != string.Empty)
                            {
                                sbTopicContent.AppendLine("<div class=\"ImageLeftContent\" >" + subjectLine.Content + "</div>");
                            }

                            // Only an exactly empty HRef gives a bare image; a null HRef takes the
                            // linked branch with an empty href.
                            if (subjectLine.HRef == string.Empty)
                            {
                                sbTopicContent.AppendLine("<img src='file:/" + myImagePath + "' />");
                            }
                            else
                            {
                                sbTopicContent.AppendLine("<a href='" + subjectLine.HRef +"' title='' >");
                                sbTopicContent.AppendLine("<img src='file:/" + myImagePath + "' />");
                                sbTopicContent.AppendLine("</a>");
                            }
                            sbTopicContent.AppendLine("</div>");

                            // Both types share the ImageLeft div; only ImageRight adds the
                            // DivClear div after it.
                            if (subjectLine.Type == "ImageRight")
                            {
                                sbTopicContent.AppendLine("<div class=\"DivClear\" ></div>");
                            }
                        }
                        else if (subjectLine.Type == "InternalLink")
                        {
                            //This is a Text with included Image

                            string myImagePath = psApplicationPath + @"/BookImages/" + subjectLine.FileName;

                            myImagePath = EncodePath(myImagePath, pbEncodePath);

                            // The href is the image path with the literal text INTERNAL appended,
                            // and Content is the link text; no image is shown.
                            sbTopicContent.AppendLine("<a class='Link' href='file:/" + myImagePath + "INTERNAL' >" + subjectLine.Content + "</a>");
                        }
                        else if (subjectLine.Type == "AppDetails")
                        {
                            //This is an Image with included Text containing an optional hyperlink to Android or iOS Store.

                            string myImagePath = psApplicationPath + @"/BookImages/" + subjectLine.FileName;

                            myImagePath = EncodePath(myImagePath, pbEncodePath);

                            sbTopicContent.AppendLine("<div class=\"AppDetails\" >");
                            sbTopicContent.AppendLine("<div class=\"AppDetailsImage\">");

                            // The same two-part test guards the titled text link below, so the
                            // image link and the text link appear together or not at all.
                            if (!string.IsNullOrEmpty(subjectLine.HRef) && !string.IsNullOrEmpty(subjectLine.HRefTitle))
                            {
                                sbTopicContent.AppendLine("<a href='" + subjectLine.HRef + "' title='' >");
                                sbTopicContent.AppendLine("<img src='file:/" + myImagePath + "' />");
                                sbTopicContent.AppendLine("</a>");
                            }
                            else
                            {
                                sbTopicContent.AppendLine("<img src='file:/" + myImagePath + "' />");
                            }

                            sbTopicContent.AppendLine("</div>");
                            sbTopicContent.AppendLine("<p>" + subjectLine.Content);
                            if (!string.IsNullOrEmpty(subjectLine.HRef) && !string.IsNullOrEmpty(subjectLine.HRefTitle))
                            {
                                sbTopicContent.AppendLine("<a href='" + subjectLine.HRef + "' title='' >" + subjectLine.HRefTitle + "</a>");
                            }
                            sbTopicContent.AppendLine("</p>");
                            sbTopicContent.AppendLine("</div>" + Environment.NewLine);
                            sbTopicContent.AppendLine("<div class=\"ClearDivs\"></div>" + Environment.NewLine);

                        }
                        else if (subjectLine.Type == "SubHeader")
                        {
                            // Reuses the subject heading markup with Content as its text, but
                            // without an anchor.
                            sbTopicContent.AppendLine("<div class='Heading'><hr />&nbsp;" + subjectLine.Content + "<br/><hr /></div>");
                        }
                        else
                        {
                            sbTopicContent.AppendLine("<div class=\"" + subjectLine.Type + "\" >");
                            sbTopicContent.AppendLine(subjectLine.Content);
                            sbTopicContent.AppendLine("</div>" + Environment.NewLine);
                        }
                    }
                }
                #endregion 

                #region Subject Links
                // There is no "Blank" check here, so the heading is always written, and a subject
                // with both lines and links emits its anchor and heading twice.
                if (subject.SubjectLinks != null && subject.SubjectLinks.Count > 0)
                {
                    //Heading
                    sbTopicContent.AppendLine("<a id=\"" + Helper.ReplaceBlanks(subject.SubjectName) + "\" name=\"" + Helper.ReplaceBlanks(subject.SubjectName) + "\"></a>");
                    sbTopicContent.AppendLine("<div class='Heading'><hr />");
                    sbTopicContent.AppendLine("&nbsp;" + subject.SubjectName + "<br/>" + Environment.NewLine);
                    sbTopicContent.AppendLine("<hr /></div>" + Environment.NewLine);

                    //Links
                    foreach (SubjectLink subjenctLink in subject.SubjectLinks)
                    {
                        //<a id="ref1" name="ref1"></a> and add Ref No below

                        if (! string.IsNullOrEmpty(subjenctLink.RefNo))
                        {
                            // RefNo "3" gives an anchor named ref3 that in-page references can
                            // target.
                            sbTopicContent.AppendLine("<a id=\"ref" + subjenctLink.RefNo + "\" name=\"ref" + subjenctLink.RefNo + "\"></a>");
                        }

                        // The icon comes from Helper.GetFileImage with the HRef, the application
                        // path and the encoding flag, and is written even when HRef is empty.
                        sbTopicContent.AppendLine("<img src='file:/" + Helper.GetFileImage(subjenctLink.HRef, psApplicationPath, pbEncodePath) + "' />");

                        // An exactly empty HRef writes Text unlinked; null is not equal to
                        // string.Empty and reaches the link branch.
                        if (subjenctLink.HRef != string.Empty)
                        {
                            // HRef "guide.pdf" with LinkType "pdf" gives href guide.pdfPDF; a null
                            // LinkType throws at ToUpper.
                            sbTopicContent.AppendLine("<a class='Link' href='" + subjenctLink.HRef + subjenctLink.LinkType.ToUpper() + "' >" + subjenctLink.Text + "</a>");
                        }
                        else
                        {
                            sbTopicContent.AppendLine(subjenctLink.Text);
                        }

                        if (! string.IsNullOrEmpty(subjenctLink.FileSize))
                        {
                            sbTopicContent.AppendLine("&nbsp;(" + subjenctLink.FileSize + ")");
                        }

                        sbTopicContent.AppendLine("<br/>");
                    }
                }
                #endregion
            }


            return sbTopicContent.ToString();
        }

        /// <summary>
        /// Return the Encone path - if needed !.
        /// </summary>
        /// <param name="myImagePath"></param>
        private static string EncodePath(string myImagePath, bool pbEncodePath)
        {
            // Calls Helper.EncodePath only when the flag is set; otherwise returns the path
            // unchanged.
            if (pbEncodePath)
            {
                myImagePath = Helper.EncodePath(myImagePath);
            }

            return myImagePath;
        }

        /// <summary>
        /// Returns the base CSS used
        /// </summary>
        /// <returns></returns>
        public static string GetTopicDefaultCSS()
        {
            // The relative path resolves against the current directory; a missing file throws from
            // the StreamReader constructor, and the reader is disposed once the full text is read.
            using (TextReader reader = new StreamReader("XML/DefaultCSS.txt"))
                return reader.ReadToEnd();
        }

        /// <summary>
        /// Returns the base JAVASCRIPT used
        /// </summary>
        /// <returns></returns>
        public static string GetTopicDefaultJavascript()
        {
            // Loads the same way as the CSS, from the current directory.
            using (TextReader reader = new StreamReader("XML/DefaultJavascript.txt"))
                return reader.ReadToEnd();
        }

        /// <summary>
        /// Returns a bool whether Topic should hide the buttion.
        /// </summary>
        /// <param name="pobjTopic"></param>
        /// <param name="psSubjectName"></param>
        /// <returns></returns>
        public static bool IsTopicButtonHidden(Topic pobjTopic, string psSubjectName)
        {
            // Returns false on the first subject whose name equals psSubjectName exactly; no
            // match, or an empty BreakDown, returns true.
            foreach (Subject subject in pobjTopic.BreakDown)
            {
                if (subject.SubjectName.ToString() == psSubjectName)
                {
                    return false;
                }
            }

            return true;
        }

        public static string ConstructPage(string psCSS, string psBody, string psJavascript)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<html>");
            sb.AppendLine(" <head>");
            // The template adds no style or script elements, so psCSS and psJavascript must carry
            // their own tags.
            sb.AppendLine("  **CSS**");
            sb.AppendLine(" </head>");
            sb.AppendLine(" <body style='fontSize:1.0em' >");
            sb.AppendLine("  **JAVASCRIPT**");
            sb.AppendLine("  <div class=\"content\">");
            sb.AppendLine("    <div>**BODY**</div>");
            sb.AppendLine("<br/>");
            sb.AppendLine("  </div>");
            sb.AppendLine(" </body>");
            sb.AppendLine("</html>");

            // Replacement runs CSS, then BODY, then JAVASCRIPT over the whole text, so a later
            // marker inside an earlier argument is also replaced; a null argument simply removes
            // its marker, as String.Replace does with a null newValue.
            return sb.ToString().Replace("**CSS**", psCSS).Replace("**BODY**", psBody).Replace("**JAVASCRIPT**", psJavascript);
        }
    }
}
