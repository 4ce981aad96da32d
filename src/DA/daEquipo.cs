/*
 * Wraps three stored procedures for equipment records: a filtered query, a save that returns an
 * integer, and a delete by ID. Every method is static and builds its own SqlDatabase from
 * Configuracion.GetConnection. No connection or command is shared between calls, so each call
 * stands alone and nothing here groups several calls into one unit of work.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using System.Data;
using System.Data.Common;
using BE;
using Microsoft.Practices.EnterpriseLibrary.Data;


namespace DA
{
    public class daEquipo
    {
        /// <summary>
        /// Filters by ID, type, serial number and name, all read from oBE. Only the first result
        /// set of the procedure comes back as a table; any later result sets are dropped.
        /// </summary>
        public static DataTable Obtener(beEquipo oBE)
        {
            SqlDatabase db = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbcmd = db.GetStoredProcCommand("sp_ConsultarEquipo");
            db.AddInParameter(dbcmd, "@IDEquipo", DbType.Int32, oBE.IDEquipo);
            db.AddInParameter(dbcmd, "@IDTipoEquipo", DbType.Int32, oBE.IDTipoEquipo);
            db.AddInParameter(dbcmd, "@NumeroSerie", DbType.String, oBE.NumeroSerie);
            db.AddInParameter(dbcmd, "@Nombre", DbType.String, oBE.Nombre);

            return db.ExecuteDataSet(dbcmd).Tables[0];
        }

        public static int Registrar(beEquipo oBE)
        {
            SqlDatabase db = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbcmd = db.GetStoredProcCommand("sp_RegistrarEquipo");
            db.AddInParameter(dbcmd, "@IDEquipo", DbType.Int32, oBE.IDEquipo);
            db.AddInParameter(dbcmd, "@IDTipoEquipo", DbType.Int32, oBE.IDTipoEquipo);
            db.AddInParameter(dbcmd, "@IDModelo", DbType.Int32, oBE.IDModelo);
            db.AddInParameter(dbcmd, "@NumeroSerie", DbType.String, oBE.NumeroSerie);
            db.AddInParameter(dbcmd, "@Nombre", DbType.String, oBE.Nombre);
            db.AddInParameter(dbcmd, "@FechaCompra", DbType.DateTime, oBE.FechaCompra);
            db.AddInParameter(dbcmd, "@Garantia", DbType.String, oBE.Garantia);
            db.AddInParameter(dbcmd, "@Ubicacion", DbType.String, oBE.Ubicacion);
            // ExecuteScalar yields the first column of the first row. Convert.ToInt32 turns a null
            // result into 0 but throws on a DBNull value.
            return Convert.ToInt32(db.ExecuteScalar(dbcmd));
  
        }

        public static void Eliminar(beEquipo oBE)
        {
            SqlDatabase db = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbcmd = db.GetStoredProcCommand("sp_EliminarEquipo");
            db.AddInParameter(dbcmd, "@IDEquipo", DbType.Int32, oBE.IDEquipo);
            db.ExecuteNonQuery(dbcmd);
           
          
        }
    }
}
