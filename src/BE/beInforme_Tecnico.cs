/*
 * Report record tied to a request through Id_solicitud_mantenimiento. It holds a date, the
 * content, a responsible person as text and an observation.
 */
using System;

namespace BE
{
    public class beInforme_Tecnico
    {
        public int Id_informe_tecnico { get; set; }
        public int Id_solicitud_mantenimiento { get; set; }
        public DateTime Fecha { get; set; }
        public string Contenido { get; set; }
        public string Responsable { get; set; }
        public string Observacion { get; set; }
    }
}
