/*
 * Order record tied to a request by Id_solicitud_mantenimiento, with a number, a date range and a
 * text status. One instance carries a single Id_parte with its Cantidad.
 */
using System;

namespace BE
{
    public class beOrden_Servicio
    {
        public int Id_orden_servicio { get; set; }
        public int Id_solicitud_mantenimiento { get; set; }
        public int Numero { get; set; }
        public DateTime FechaInicio { get; set; }
        public DateTime FechaFin { get; set; }
        public string Estado { get; set; }
        public string Observaciones { get; set; }
        public int Id_parte { get; set; }
        public int Cantidad { get; set; }
    }
}
