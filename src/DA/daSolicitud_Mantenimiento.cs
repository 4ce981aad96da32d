/*
 * Queries, saves and deletes maintenance requests through three stored procedures, each keyed on
 * IDSolicitudMantenimiento. Each static method builds its own SqlDatabase from
 * Configuracion.GetConnection and its own command. Calls therefore share no state, and each runs
 * as a separate database round trip with no transaction spanning them.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using System.Data;
using System.Data.Common;
using BE;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace DA
{
    public class daSolicitud_Mantenimiento
    {
        /// <summary>
        /// Uses oBE only as a filter: the ID plus the range from FechaInicio to FechaFin. The other
        /// fields of oBE are ignored here, and only the first result set is returned.
        /// </summary>
        public static DataTable Obtener(beSolicitud_Mantenimiento oBE)
        {
            SqlDatabase db = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbcmd = db.GetStoredProcCommand("sp_ConsultarSolicitud_Mantenimiento");
            db.AddInParameter(dbcmd, "@IDSolicitudMantenimiento", DbType.Int32, oBE.IDSolicitudMantenimiento);
            db.AddInParameter(dbcmd, "@FechaInicio", DbType.DateTime, oBE.FechaInicio);
            db.AddInParameter(dbcmd, "@FechaFin", DbType.DateTime, oBE.FechaFin);

            return db.ExecuteDataSet(dbcmd).Tables[0];
        }

        /// <summary>
        /// Writes all thirteen fields of oBE, from the linked technician, user and equipment IDs
        /// through the state, origin and request type. Every property is read and sent, so oBE must
        /// be filled in the way the procedure expects before this is called.
        /// </summary>
        public static void Registrar(beSolicitud_Mantenimiento oBE)
        {
            SqlDatabase db = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbcmd = db.GetStoredProcCommand("sp_RegistrarSolicitud_Mantenimiento");
            db.AddInParameter(dbcmd, "@IDSolicitudMantenimiento", DbType.Int32, oBE.IDSolicitudMantenimiento);
            db.AddInParameter(dbcmd, "@IDTecnico", DbType.Int32, oBE.IDTecnico);
            db.AddInParameter(dbcmd, "@IDUsuario", DbType.Int32, oBE.IDUsuario);
            db.AddInParameter(dbcmd, "@IDEquipo", DbType.Int32, oBE.IDEquipo);
            db.AddInParameter(dbcmd, "@Descripcion", DbType.String, oBE.Descripcion);
            db.AddInParameter(dbcmd, "@Tipo_Mantenimiento", DbType.String, oBE.Tipo_Mantenimiento);
            db.AddInParameter(dbcmd, "@FechaInicio", DbType.DateTime, oBE.FechaInicio);
            db.AddInParameter(dbcmd, "@FechaFin", DbType.DateTime, oBE.FechaFin);
            db.AddInParameter(dbcmd, "@Estado", DbType.String, oBE.Estado);
            db.AddInParameter(dbcmd, "@Observaciones", DbType.String, oBE.Observaciones);
            db.AddInParameter(dbcmd, "@GeneradaPor", DbType.String, oBE.GeneradaPor);
            db.AddInParameter(dbcmd, "@DescripcionTrabajo", DbType.String, oBE.DescripcionTrabajo);
            db.AddInParameter(dbcmd, "@Tipo_Solicitud", DbType.String, oBE.Tipo_Solicitud);
            db.ExecuteNonQuery(dbcmd);

        }

        /// <summary>
        /// Only the ID is read from oBE; none of its other fields are sent.
        /// </summary>
        public static void Eliminar(beSolicitud_Mantenimiento oBE)
        {
            SqlDatabase db = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbcmd = db.GetStoredProcCommand("sp_EliminarSolicitud_Mantenimiento");
            db.AddInParameter(dbcmd, "@IDSolicitudMantenimiento", DbType.Int32, oBE.IDSolicitudMantenimiento);
            db.ExecuteNonQuery(dbcmd);


        }
    }
}
