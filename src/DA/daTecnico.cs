/*
 * Looks up, saves and removes technicians through three stored procedures. Obtener filters by id
 * and specialty and returns the first result table. Registrar sends the names, specialty and shift
 * together with the id. Eliminar returns an integer that the procedure selects. Every call creates
 * its own SqlDatabase, so the methods share no state.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using BE;

namespace DA
{
    public class daTecnico
    {
        /// <summary>
        /// Both the id and Especialidad are sent on every call; the procedure decides whether
        /// either one acts as a wildcard.
        /// </summary>
        public static DataTable Obtener(beTecnico oBE)
        {
            // Configuracion
            #region Configuracion
            Database dbDatos = new SqlDatabase(Configuracion.GetConnection);

            // Define el procedimiento almacenado
            DbCommand dbComando = dbDatos.GetStoredProcCommand("sp_ConsultarTecnico");
            #endregion

            // Mapea los parámetros del procedimiento
            dbDatos.AddInParameter(dbComando, "@IDTecnico", DbType.Int32, oBE.IDTecnico);
            dbDatos.AddInParameter(dbComando, "@Especialidad", DbType.String, oBE.Especialidad);
       
            // Regresa la tabla como resultado
            return dbDatos.ExecuteDataSet(dbComando).Tables[0];
        }
        /// <summary>
        /// Five values go to one procedure, all bound by name; the id travels with the data fields,
        /// and the affected-row count is not returned.
        /// </summary>
        public static void Registrar(beTecnico oBE)
        {
            // Configuracion
            #region Configuracion
            Database dbDatos = new SqlDatabase(Configuracion.GetConnection);

            // Define el procedimiento almacenado
            DbCommand dbComando = dbDatos.GetStoredProcCommand("sp_RegistrarTecnico");
            #endregion

            // Mapea los parámetros del procedimiento
            dbDatos.AddInParameter(dbComando, "@IDTecnico", DbType.Int32, oBE.IDTecnico);
            dbDatos.AddInParameter(dbComando, "@Nombres", DbType.String, oBE.Nombres);
            dbDatos.AddInParameter(dbComando, "@Apellidos", DbType.String, oBE.Apellidos);
            dbDatos.AddInParameter(dbComando, "@Especialidad", DbType.String, oBE.Especialidad);
            dbDatos.AddInParameter(dbComando, "@Turno", DbType.String, oBE.Turno);

            dbDatos.ExecuteNonQuery(dbComando);
        }
        public static int Eliminar(beTecnico oBE)
        {
            // Configuracion
            #region Configuracion
            Database dbDatos = new SqlDatabase(Configuracion.GetConnection);

            // Define el procedimiento almacenado
            DbCommand dbComando = dbDatos.GetStoredProcCommand("sp_EliminarTecnico");
            #endregion

            // Mapea los parámetros del procedimiento
            dbDatos.AddInParameter(dbComando, "@IDTecnico", DbType.Int32, oBE.IDTecnico);

            // The result is the first column of the first row the procedure returns.
            // Convert.ToInt32 turns the null that ExecuteScalar gives for no rows into 0, but it
            // throws InvalidCastException if that cell holds DBNull.
            return Convert.ToInt32(dbDatos.ExecuteScalar(dbComando));
        }
    }
}
