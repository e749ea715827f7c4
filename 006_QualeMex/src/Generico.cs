/*
 * Nested data shapes: rows holds a list of elements, and each element pairs a distance and a
 * duration, both carrying a text string and an integer value.
 */
using System.Collections.Generic;

namespace QualeMex.Roteirizacao
{
    public class rows
    {
        public virtual List<elements> elements { get; set; }
    }

    public class elements
    {
        public distance distance { get; set; }
        public duration duration { get; set; }
    }

    public class distance
    {
        public string text { get; set; }
        public int value { get; set; }
    }

    public class duration
    {
        public string text { get; set; }
        public int value { get; set; }
    }
}
