/*
 * Links a part's own id and serial number to an IDEquipo.
 */
namespace BE
{
    public class beRepuesto_Pieza
    {
        public int ID_Repuesto_Pieza { get; set; }
        public int IDEquipo { get; set; }
        public string NumeroSerie { get; set; }
    }
}
