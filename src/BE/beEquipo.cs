/*
 * Equipment record with its own id plus IDTipoEquipo and IDModelo. Garantia is free text.
 * FechaCompra is a DateTime that stays DateTime.MinValue when unset.
 */
using System;

namespace BE
{
    public class beEquipo
    {
        public int IDEquipo { get; set; }
        public int IDTipoEquipo { get; set; }
        public int IDModelo { get; set; }
        public string NumeroSerie { get; set; }
        public string Nombre { get; set; }
        public DateTime FechaCompra { get; set; }
        public string Garantia { get; set; }
        public string Ubicacion { get; set; }
    }
}
