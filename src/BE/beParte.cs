/*
 * Holds only a start and an end DateTime, with no id field.
 */
using System;

namespace BE
{
    public class beParte
    {
        public DateTime FechaInicio { get; set; }
        public DateTime FechaFin { get; set; }
    }
}
