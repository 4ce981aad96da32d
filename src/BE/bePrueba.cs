/*
 * Test record tied to Id_informe_tecnico, with a date range, an activity and a plain-text Estado.
 */
using System;

namespace BE
{
    public class bePrueba
    {
        public int Id_prueba { get; set; }
        public int Id_informe_tecnico { get; set; }
        public DateTime FechaInicio { get; set; }
        public DateTime FechaFin { get; set; }
        public string Actividad { get; set; }
        public string Estado { get; set; }
    }
}
