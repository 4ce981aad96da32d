/*
 * Reads and saves technical reports through two stored procedures. Each call opens its own
 * SqlDatabase from Configuracion.GetConnection, and no state is kept between calls.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using System.Data;
using System.Data.Common;
using BE;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace DA
{
    public class daInforme_Tecnico
    {
        /// <summary>
        /// The date range comes in as separate arguments rather than from oBE, which supplies only
        /// the report ID. The first result set is returned as a table.
        /// </summary>
        public static DataTable Obtener(beInforme_Tecnico oBE, DateTime datFechaInicio, DateTime datFechaFin)
        {
            SqlDatabase db = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbcmd = db.GetStoredProcCommand("sp_ConsultarInforme_Tecnico");
            db.AddInParameter(dbcmd, "@id_informe_tecnico", DbType.Int32, oBE.Id_informe_tecnico);
            db.AddInParameter(dbcmd, "@FechaInicio", DbType.DateTime, datFechaInicio);
            db.AddInParameter(dbcmd, "@FechaFin", DbType.DateTime, datFechaFin);
            return db.ExecuteDataSet(dbcmd).Tables[0];

        }

        /// <summary>
        /// Sends every report field, including its own ID and the maintenance request ID it belongs
        /// to. It returns nothing, so a caller learns of a failure only through an exception.
        /// </summary>
        public static void Registrar(beInforme_Tecnico oBE)
        {
            SqlDatabase db = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbcmd = db.GetStoredProcCommand("sp_RegistrarInforme_Tecnico");
            db.AddInParameter(dbcmd, "@id_informe_tecnico", DbType.Int32, oBE.Id_informe_tecnico);
            db.AddInParameter(dbcmd, "@id_solicitud_mantenimiento", DbType.Int32, oBE.Id_solicitud_mantenimiento);
            db.AddInParameter(dbcmd, "@fecha", DbType.DateTime, oBE.Fecha);
            db.AddInParameter(dbcmd, "@contenido", DbType.String, oBE.Contenido);
            db.AddInParameter(dbcmd, "@responsable", DbType.String, oBE.Responsable);
            db.AddInParameter(dbcmd, "@observacion", DbType.String, oBE.Observacion);
            db.ExecuteNonQuery(dbcmd);


        }
    }
}
