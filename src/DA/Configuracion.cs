using System.Configuration;

namespace DA
{
    public class Configuracion
    {
        // Cadena de conexión "Conexion" del App.config de quien llama
        public static string GetConnection
        {
            get { return ConfigurationManager.ConnectionStrings["Conexion"].ConnectionString; }
        }
    }
}
