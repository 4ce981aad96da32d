/*
 * Opens a MySQL connection from Configuracion.GetConnection, runs one SQL string as a non-query,
 * and disposes the connection, so each call stands alone. The tests pass several
 * semicolon-separated statements in a single string.
 */
using MySqlConnector;
using Xunit;

// Las pruebas comparten una base: se ejecutan una tras otra
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DA.Tests
{
    // Filas de referencia (tipos, marcas, menús...) que no tienen Registrar en DA
    public static class Bd
    {
        public static void Ejecutar(string strSql)
        {
            using (MySqlConnection cn = new MySqlConnection(Configuracion.GetConnection))
            {
                cn.Open();
                new MySqlCommand(strSql, cn).ExecuteNonQuery();
            }
        }
    }
}
