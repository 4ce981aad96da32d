/*
 * Technician record. Program builds partial instances, so strings left unset stay null and
 * IDTecnico stays zero.
 */
namespace BE
{
    public class beTecnico
    {
        public int IDTecnico { get; set; }
        public string Nombres { get; set; }
        public string Apellidos { get; set; }
        public string Especialidad { get; set; }
        public string Turno { get; set; }
    }
}
