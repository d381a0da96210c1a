namespace JALVERA.Common
{
	using System;

    /// <summary>
    /// Class with helper functions for ARDS
    /// </summary>
    public static class Helper
    {
        #region GetFullExceptionMessage
        /// <summary>
        /// Gets the full exception message.
        /// </summary>
        /// <returns>The full exception message, with each of the inner messages.</returns>
        /// <param name="pobjException">Exception object.</param>
        public static string GetFullExceptionMessage(Exception pobjException)
		{
            // Throws if pobjException is null, because Message is read before any check.
            string lsMessage = pobjException.Message;
            
			Exception lobjException = pobjException;
			// Walks the whole inner-exception chain outermost first, joining each message with ";
			// ".
			while (lobjException.InnerException != null) 
			{
                lsMessage += string.Format("; {0}", lobjException.InnerException.Message);

				lobjException = lobjException.InnerException;
			}

			return lsMessage;
		}
        #endregion

        #region EncodePath
        /// <summary>
        /// Helper method to encode a path.
        /// </summary>
        /// <returns>The encoded path.</returns>
        /// <param name="psPath">Ps path.</param>
        public static string EncodePath(string psPath)
        {
            // Doubles every forward slash, then escapes spaces; no other characters are encoded.
            psPath = psPath.Replace("/", "//");// ios android
            psPath = psPath.Replace(" ", "%20");
            return psPath;
        }
        #endregion

        #region ConvertPoundsOuncesToKiloGrams
        /// <summary>
        /// Converts pounds, ounces to Kilograms
        /// </summary>
        /// <returns>The pounds ounces to kilograms.</returns>
        /// <param name="pdPounds">Pounds.</param>
        /// <param name="pdOunces">Ounces.</param>
        public static double ConvertPoundsOncesToKiloGrams(double pdPounds, double pdOunces)
        {
            // Pounds and ounces are converted separately and summed. For example, 7 lb 8 oz gives
            // 3.175 + 0.227, about 3.40 kg.
            return pdPounds / CommonConstants.Conversion.PoundsToKilograms + pdOunces / 35.273961952;
        }
        #endregion

        #region ConvertKiloGramsToPounds
        /// <summary>
        /// Convert KiloGrams to Pounds
        /// </summary>
        /// <returns>The kilograms to pounds.</returns>
        /// <param name="pdKilograms">Kilograms.</param>
        public static double ConvertKiloGramsToPounds(double pdKilograms)
        {
            // Inverse of the pound term above; ounces are not split out, so the result is
            // fractional pounds.
            return pdKilograms * CommonConstants.Conversion.PoundsToKilograms;
        }
        #endregion

        #region ConvertFluidOuncesToMilliLitres
        /// <summary>
        /// Convert amount of fluid oz to ml.
        /// </summary>
        /// <returns>The fluid ounces to milli litres.</returns>
        /// <param name="pdFluidOunces">Pd fluid ounces.</param>
        public static double ConvertFluidOuncesToMilliLitres(double pdFluidOunces)
        {
            // Uses the imperial fluid ounce of about 28.41 ml, not the US one of about 29.57 ml.
            return (pdFluidOunces * CommonConstants.Conversion.FluidOuncesToMilliLitres);
        }
        #endregion

        #region ConvertMilliLitresToFluidOunces
        /// <summary>
        /// Convert mliltitres to fluid ounces.
        /// </summary>
        /// <returns>the amount in flu oz</returns>
        /// <param name="pdMilliLitres">amount in millitres</param>
        public static double ConvertMilliLitresToFluidOunces(double pdMilliLitres)
        {
            // Same imperial factor as above, so converting there and back returns the input.
            return (pdMilliLitres / CommonConstants.Conversion.FluidOuncesToMilliLitres);
        }
        #endregion

        #region ToRadians
        // to radians
        public static float ToRadians(float degrees)
        {
            return degrees * ((float)Math.PI / 180.0f);
        }
        #endregion

        #region ReplaceBlanks
        // remove eg "    male       "
        public static string ReplaceBlanks(string psString)
        {
            // Only ASCII spaces are removed; tabs and other whitespace stay.
            return psString.Replace(" ", "");
        }
        #endregion

        #region RoundDown30Minutes
        /// <summary>
        /// Keeps the Kind as Unspecified and drops seconds. For example, 10:47 becomes 10:30 and
        /// 10:12 becomes 10:00.
        /// </summary>
        public static DateTime RoundDown30Minutes(DateTime pdtInput)
        {
            DateTime ldtOutput;

            if (pdtInput.Minute >= 30)
            {
                ldtOutput = new DateTime(pdtInput.Year, pdtInput.Month, pdtInput.Day, pdtInput.Hour, 30, 0);
            }
            else
            {
                ldtOutput = new DateTime(pdtInput.Year, pdtInput.Month, pdtInput.Day, pdtInput.Hour, 0, 0);
            }

            return ldtOutput;
        }
        #endregion

        #region isPluralStr
        public static string isPluralStr(string psTextValue)
        {
            string lsOutput = "";

            try
            {
                // Only values above 1 get an "s", so 1 and 0 stay singular. Non-numeric text falls
                // into the empty catch and also yields no suffix.
                if (Convert.ToDouble(psTextValue) > 1)
                {
                    lsOutput = "s";
                }
            }
            catch
            {}

            return lsOutput;
        }
        #endregion

        #region ProperText
        // make it look proper eg 'severe'  for text list in a button
        public static string ProperText(string psString)
        {
            string lsOutput = string.Empty;



            // An empty string returns empty; a null input throws on Length.
            if (psString.Length > 0)
            {
                // Only the first character is upper-cased; the rest keeps its case.
                lsOutput = psString.Substring(0, 1).ToUpper() + psString.Substring(1, psString.Length - 1);
            }

            return lsOutput;
        }
        #endregion

        #region ReplaceNewLineWithLFCR
        public static string ReplaceNewLineWithLFCR(string psString)
        {
            // Replaces the two-character escape text backslash-n, not real newline characters,
            // with LF followed by CR.
            return psString.Replace("\\n", "\n\r");
        }
        #endregion

        #region GetFileImage
        public static string GetFileImage(string psLink, string psApplicationPath, bool pbEncodePath)
        {
            string zsImage = "internet.png";
            // Suffix checks are case-insensitive. The later checks win, so an empty link always
            // gives books.png.
            if (psLink.ToUpper().EndsWith(".JPG"))
            {
                zsImage = "picture.png";
            }
            if (psLink.ToUpper().EndsWith(".PDF"))
            {
                zsImage = "pdf.png";
            }
            if (psLink == string.Empty)
            {
                zsImage = "books.png";
            }

            string zfullimagepath = psApplicationPath + "/Images/Common/" + zsImage;
            if (pbEncodePath)
            {
                // encode
                zfullimagepath = Helper.EncodePath(zfullimagepath);
            }

            return zfullimagepath;
        }
        #endregion
    }
	 
}
