/*
 * Holds one additional input value with its type, range, step, decimal places and message flag.
 * Serialise turns the whole object into XML through XMLUtility.SerialiseToXML.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace JALVERA.Common.BL
{
    public class AdditionalValue
    {
        public AdditionalValue()
        {
        }

        public int Number { get; set; }
        public string Type { get; set; }
        public string Trim { get; set; }
        public float Value { get; set; }
        public int MinValue { get; set; }
        public int MaxValue { get; set; }
        public int Interval { get; set; }
        public string CommonOrIndividual { get; set; }
        public int DecimalPlaces { get; set; }
        public string ShowMaxMessage { get; set; }


        /// <summary>
        /// Returns this instance as an XML string; none of the properties carry [XmlAttribute], so
        /// under XmlSerializer each one becomes a child element.
        /// </summary>
        public string Serialise()
        {
            return XMLUtility.SerialiseToXML(this);
            
        }

    }
}
