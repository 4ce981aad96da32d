/*
 * Queries and saves test records tied to a technical report. Obtener combines filters from two
 * entities, the test and the equipment, into one procedure call and returns its first table.
 * Registrar sends the test's dates, activity and state and ignores the affected-row count. Each
 * call uses a fresh SqlDatabase.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;

using BE;

namespace DA
{
    public class daPrueba
    {
        /// <summary>
        /// The test id and report id come from oBE. The equipment type id is sent as DbType.String
        /// along with the serial number, so the procedure receives both as text.
        /// </summary>
        public static DataTable Obtener(bePrueba oBE, beEquipo oBEQ)
        {
            // Configuracion
            #region Configuracion
            Database dbDatos = new SqlDatabase(Configuracion.GetConnection);

            // Define el procedimiento almacenado
            DbCommand dbComando = dbDatos.GetStoredProcCommand("sp_ConsultarPrueba");
            #endregion

            // Mapea los parámetros del procedimiento
            dbDatos.AddInParameter(dbComando, "@id_prueba", DbType.Int32, oBE.Id_prueba);
            dbDatos.AddInParameter(dbComando, "@id_informe_tecnico", DbType.Int32, oBE.Id_informe_tecnico);
            dbDatos.AddInParameter(dbComando, "@id_tipo_equipo", DbType.String, oBEQ.IDTipoEquipo);
            dbDatos.AddInParameter(dbComando, "@numero_serie", DbType.String, oBEQ.NumeroSerie);

            // Regresa la tabla como resultado
            return dbDatos.ExecuteDataSet(dbComando).Tables[0];
        }

        /// <summary>
        /// Each parameter name must match sp_RegistrarPrueba exactly, because binding is by name.
        /// No value is checked here, so, for example, a FechaFin earlier than FechaInicio reaches
        /// the database unchanged.
        /// </summary>
        public static void Registrar(bePrueba oBE)
        {
            // Configuracion
            #region Configuracion
            Database dbDatos = new SqlDatabase(Configuracion.GetConnection);

            // Define el procedimiento almacenado
            DbCommand dbComando = dbDatos.GetStoredProcCommand("sp_RegistrarPrueba");
            #endregion

            // Mapea los parámetros del procedimiento
            dbDatos.AddInParameter(dbComando, "@id_prueba", DbType.Int32, oBE.Id_prueba);
            dbDatos.AddInParameter(dbComando, "@id_informe_tecnico", DbType.Int32, oBE.Id_informe_tecnico);
            dbDatos.AddInParameter(dbComando, "@fecha_inicio", DbType.DateTime, oBE.FechaInicio);
            dbDatos.AddInParameter(dbComando, "@fecha_fin", DbType.DateTime, oBE.FechaFin);
            dbDatos.AddInParameter(dbComando, "@actividad", DbType.String, oBE.Actividad);
            dbDatos.AddInParameter(dbComando, "@estado", DbType.String, oBE.Estado);
            
            dbDatos.ExecuteNonQuery(dbComando);
        }
    }
}
