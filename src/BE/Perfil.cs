/*
 * Profile record keyed by a Guid, with name, description and an integer LogUsuarioId.
 */
using System;

namespace BE
{
    public class Perfil
    {
        public Guid PerfilId { get; set; }
        public string Nombres { get; set; }
        public string Descripcion { get; set; }
        public int LogUsuarioId { get; set; }
    }
}
