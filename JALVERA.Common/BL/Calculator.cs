/*
 * Plain calculator record with id, code, name and description, plus a list wrapper whose
 * constructor creates an empty list up front.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
    public class Calculator
    {
        public int Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public Calculator() { }
    }

    public class CalculatorList
    {
        public CalculatorList()
        {
            Calculators = new List<Calculator>();
        }

        public List<Calculator> Calculators { get; set; }
    }
}
