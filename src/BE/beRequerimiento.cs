/*
 * Requirement record with integer Id_tipo_equipo, Id_modelo and Id_tecnico, a text type, a
 * description and a single start date with no end date.
 */
using System;

namespace BE
{
    public class beRequerimiento
    {
        public int Id_requerimiento { get; set; }
        public string Tipo_requerimiento { get; set; }
        public int Id_tipo_equipo { get; set; }
        public int Id_modelo { get; set; }
        public int Id_tecnico { get; set; }
        public DateTime Fecha_inicio { get; set; }
        public string Descripcion { get; set; }
    }
}
