/*
 * Holds a single user code string and has no behaviour.
 */
namespace BE
{
    public class BEUsuario
    {
        public string Cod_Usu { get; set; }
    }
}
