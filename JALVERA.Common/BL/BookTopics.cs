/*
 * Holds a book's topics and returns those whose Index lies between two topic numbers, inclusive.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JALVERA.Common.BL
{
    public class BookTopics
    {
        public BookTopics()
        {
            // Initialise
            Topics = new List<Topic>();
        }

        public List<Topic> Topics { get; set; }

        public List<Topic> GetRange(string start, string end)
        {
            return Topics.Where(c => c.Index >= start.ToNumber() && c.Index <= end.ToNumber()).ToList();
        }
    }

    public static class BookTopicsExtensions
    {
        public static int ToNumber(this string num)
        {
            int number;
            // Every lowercase a is stripped before parsing, so "12a" gives 12; anything still
            // unparseable gives -1.
            if (Int32.TryParse(num.Replace("a", ""), out number))
                return number;
            else return -1;
        }
    }
}
