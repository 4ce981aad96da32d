/*
 * Plain user record with an integer id, login, email, password and a bool Estado. PerfilId is a
 * Guid, the same type as Perfil.PerfilId.
 */
using System;

namespace BE
{
    public class Usuario
    {
        public int UsuarioId { get; set; }
        public string Nombres { get; set; }
        public string Login { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public Guid PerfilId { get; set; }
        public int LogUsuarioId { get; set; }
        public bool Estado { get; set; }
    }
}
