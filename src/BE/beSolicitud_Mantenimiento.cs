/*
 * Request record that joins integer IDTecnico, IDUsuario and IDEquipo with start and end dates.
 * Estado, Tipo_Mantenimiento, Tipo_Solicitud and GeneradaPor are plain strings, so nothing here
 * limits their values. Dates that are never set stay DateTime.MinValue.
 */
using System;

namespace BE
{
    public class beSolicitud_Mantenimiento
    {
        public int IDSolicitudMantenimiento { get; set; }
        public int IDTecnico { get; set; }
        public int IDUsuario { get; set; }
        public int IDEquipo { get; set; }
        public string Descripcion { get; set; }
        public string Tipo_Mantenimiento { get; set; }
        public DateTime FechaInicio { get; set; }
        public DateTime FechaFin { get; set; }
        public string Estado { get; set; }
        public string Observaciones { get; set; }
        public string GeneradaPor { get; set; }
        public string DescripcionTrabajo { get; set; }
        public string Tipo_Solicitud { get; set; }
    }
}
