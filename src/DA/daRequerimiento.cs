/*
 * Queries and saves requirement records through two stored procedures. Each static call opens its
 * own SqlDatabase from Configuracion.GetConnection, and nothing is shared between calls.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using System.Data;
using System.Data.Common;
using BE;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace DA
{
    public class daRequerimiento
    {
        /// <summary>
        /// Filters by ID, requirement type, equipment type, model and start date, all read from
        /// oBE. No end date is sent, and only the first result set is returned.
        /// </summary>
        public static DataTable Obtener(beRequerimiento oBE)
        {
            SqlDatabase db = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbcmd = db.GetStoredProcCommand("sp_ConsultarRequerimiento");
            db.AddInParameter(dbcmd, "@id_requerimiento", DbType.Int32, oBE.Id_requerimiento);
            db.AddInParameter(dbcmd, "@tipo_requerimiento", DbType.String, oBE.Tipo_requerimiento);
            db.AddInParameter(dbcmd, "@id_tipo_equipo", DbType.Int32, oBE.Id_tipo_equipo);
            db.AddInParameter(dbcmd, "@id_modelo", DbType.Int32, oBE.Id_modelo);
            db.AddInParameter(dbcmd, "@fecha_inicio", DbType.DateTime, oBE.Fecha_inicio);
            return db.ExecuteDataSet(dbcmd).Tables[0];

        }

        /// <summary>
        /// Sends the same fields as the query, plus the technician ID and the description. The
        /// parameter names must match those of sp_RegistrarRequerimiento, because the values are
        /// bound by name.
        /// </summary>
        public static void Registrar(beRequerimiento oBE)
        {
            SqlDatabase db = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbcmd = db.GetStoredProcCommand("sp_RegistrarRequerimiento");
            db.AddInParameter(dbcmd, "@id_requerimiento", DbType.Int32, oBE.Id_requerimiento);
            db.AddInParameter(dbcmd, "@tipo_requerimiento", DbType.String, oBE.Tipo_requerimiento);
            db.AddInParameter(dbcmd, "@id_tipo_equipo", DbType.Int32, oBE.Id_tipo_equipo);
            db.AddInParameter(dbcmd, "@id_modelo", DbType.Int32, oBE.Id_modelo);
            db.AddInParameter(dbcmd, "@id_tecnico", DbType.Int32, oBE.Id_tecnico);
            db.AddInParameter(dbcmd, "@fecha_inicio", DbType.DateTime, oBE.Fecha_inicio);
            db.AddInParameter(dbcmd, "@descripcion", DbType.String, oBE.Descripcion);
            db.ExecuteNonQuery(dbcmd);


        }
    }
}
