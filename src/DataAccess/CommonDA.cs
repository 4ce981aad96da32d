/*
 * Groups lookups shared across screens: a name check that answers through an output parameter, an
 * exchange-rate search, and a department, province and district lookup that narrows step by step.
 * Each static method opens its own SqlDatabase from Configuracion.GetConnection. Callers chain the
 * geographic lookups by passing the Guid from one result into the next call.
 */
using System;
using System.Data;
using System.Data.Common;

using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;

using BE;

namespace DA
{
    public class CommonDA
    {

        public static bool ValidarNombre(Guid uidId, int intUsuarioId, string strNombre, string strTipo)
        {
            SqlDatabase db = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbcmd = db.GetStoredProcCommand("ValidarNombre");
            db.AddInParameter(dbcmd, "@Id", DbType.Guid, uidId);
            db.AddInParameter(dbcmd, "@IdUsuario", DbType.Int32, intUsuarioId);
            db.AddInParameter(dbcmd, "@Nombre", DbType.String, strNombre);
            db.AddInParameter(dbcmd, "@Tipo", DbType.String, strTipo);
            db.AddOutParameter(dbcmd, "@IsValid", DbType.Boolean, 1);
            db.ExecuteNonQuery(dbcmd);
            return Convert.ToBoolean(db.GetParameterValue(dbcmd, "@IsValid"));
        }

        public static DataTable ObtenerDepartamentos()
        {
            SqlDatabase db = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbcmd = db.GetStoredProcCommand("ObtenerDepartamentos");
            return db.ExecuteDataSet(dbcmd).Tables[0];  
        }

        public static DataTable ObtenerTodosTipoCambios(string strCriterio)
        {
            SqlDatabase db = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbcmd = db.GetStoredProcCommand("sp_ObtenerTodosTipoCambios");
            db.AddInParameter(dbcmd, "@criterio", DbType.String, strCriterio);
            return db.ExecuteDataSet(dbcmd).Tables[0];  
        }

        /// <summary>
        /// Narrows the results to the provinces of one department, identified by its Guid.
        /// ObtenerDistritos does the same one level down, taking a province Guid.
        /// </summary>
        public static DataTable ObtenerProvincias(Guid uidDepartamentoId)
        {
            SqlDatabase db = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbcmd = db.GetStoredProcCommand("ObtenerProvincias");
            db.AddInParameter(dbcmd, "@DepartamentoId", DbType.Guid, uidDepartamentoId);
            return db.ExecuteDataSet(dbcmd).Tables[0];
        }

        public static DataTable ObtenerDistritos(Guid uidProvinciaId)
        {
            SqlDatabase db = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbcmd = db.GetStoredProcCommand("ObtenerDistritos");
            db.AddInParameter(dbcmd, "@ProvinciaId", DbType.Guid, uidProvinciaId);
            return db.ExecuteDataSet(dbcmd).Tables[0];
        }

    }
}
