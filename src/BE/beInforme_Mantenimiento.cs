/*
 * Record tied to a technical report through Id_informe_tecnico, the same name as the key in
 * beInforme_Tecnico. It holds a date and text for description, type, action, result and
 * recommendation. Fecha stays DateTime.MinValue if never set.
 */
using System;

namespace BE
{
    public class beInforme_Mantenimiento
    {
        public int Id_informe_mantenimiento { get; set; }
        public int Id_informe_tecnico { get; set; }
        public DateTime Fecha { get; set; }
        public string Descripcion { get; set; }
        public string Tipo_mantenimiento { get; set; }
        public string Accion { get; set; }
        public string Resultado { get; set; }
        public string Recomendacion { get; set; }
    }
}
