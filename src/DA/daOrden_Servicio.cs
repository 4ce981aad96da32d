/*
 * Reads and writes service orders and the part lines attached to them, all keyed by the entity's
 * Id_solicitud_mantenimiento. Obtener and ObtenerPartes return the first result table of their
 * procedures. Registrar saves the order header, RegistrarPartes adds one part line per call, and
 * Eliminar removes one part line. Every method opens its own SqlDatabase, so saving an order and
 * its parts takes separate calls, and nothing here wraps those calls in one transaction.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;

using BE;

namespace DA
{
    public class daOrden_Servicio
    {
        /// <summary>
        /// Queries by the maintenance-request id, the number and the date range held in the entity,
        /// not by Id_orden_servicio. The procedure decides which of these filters apply.
        /// </summary>
        public static DataTable Obtener(beOrden_Servicio oBE)
        {
            // Configuracion
            #region Configuracion
            Database dbDatos = new SqlDatabase(Configuracion.GetConnection);

            // Define el procedimiento almacenado
            DbCommand dbComando = dbDatos.GetStoredProcCommand("sp_ConsultarOrden_Servicio");
            #endregion

            // Mapea los parámetros del procedimiento
            dbDatos.AddInParameter(dbComando, "@id_solicitud_mantenimiento", DbType.Int32, oBE.Id_solicitud_mantenimiento);
            dbDatos.AddInParameter(dbComando, "@numero", DbType.Int32, oBE.Numero);
            dbDatos.AddInParameter(dbComando, "@fecha_inicio", DbType.DateTime, oBE.FechaInicio);
            dbDatos.AddInParameter(dbComando, "@fecha_fin", DbType.DateTime, oBE.FechaFin);

            // Regresa la tabla como resultado
            return dbDatos.ExecuteDataSet(dbComando).Tables[0];
        }
        public static DataTable ObtenerPartes(beOrden_Servicio oBE, int intTipo)
        {
            // Configuracion
            #region Configuracion
            Database dbDatos = new SqlDatabase(Configuracion.GetConnection);

            // Define el procedimiento almacenado
            DbCommand dbComando = dbDatos.GetStoredProcCommand("sp_ConsultarPartes_Orden_Servicio");
            #endregion

            // Mapea los parámetros del procedimiento
            dbDatos.AddInParameter(dbComando, "@id_solicitud_mantenimiento", DbType.Int32, oBE.Id_solicitud_mantenimiento);
            dbDatos.AddInParameter(dbComando, "@tipo", DbType.Int32, intTipo);

            // Regresa la tabla como resultado
            return dbDatos.ExecuteDataSet(dbComando).Tables[0];
        }

        /// <summary>
        /// Sends the order id and its request id together with the header fields; Estado and
        /// Observaciones go as strings. The row count from ExecuteNonQuery is discarded, so a call
        /// that touches no row looks the same to the caller as one that writes.
        /// </summary>
        public static void Registrar(beOrden_Servicio oBE)
        {
            // Configuracion
            #region Configuracion
            Database dbDatos = new SqlDatabase(Configuracion.GetConnection);

            // Define el procedimiento almacenado
            DbCommand dbComando = dbDatos.GetStoredProcCommand("sp_RegistrarOrden_Servicio");
            #endregion

            // Mapea los parámetros del procedimiento
            dbDatos.AddInParameter(dbComando, "@id_orden_servicio", DbType.Int32, oBE.Id_orden_servicio);
            dbDatos.AddInParameter(dbComando, "@id_solicitud_mantenimiento", DbType.Int32, oBE.Id_solicitud_mantenimiento);
            dbDatos.AddInParameter(dbComando, "@numero", DbType.Int32, oBE.Numero);
            dbDatos.AddInParameter(dbComando, "@fecha_inicio", DbType.DateTime, oBE.FechaInicio);
            dbDatos.AddInParameter(dbComando, "@fecha_fin", DbType.DateTime, oBE.FechaFin);
            dbDatos.AddInParameter(dbComando, "@Estado", DbType.String, oBE.Estado);
            dbDatos.AddInParameter(dbComando, "@Observaciones", DbType.String, oBE.Observaciones);

            dbDatos.ExecuteNonQuery(dbComando);
        }

        /// <summary>
        /// Writes one part line for the request per call, with Cantidad sent as an Int32. To save
        /// several parts the caller must loop, and each iteration runs on its own connection.
        /// </summary>
        public static void RegistrarPartes(beOrden_Servicio oBE)
        {
            // Configuracion
            #region Configuracion
            Database dbDatos = new SqlDatabase(Configuracion.GetConnection);

            // Define el procedimiento almacenado
            DbCommand dbComando = dbDatos.GetStoredProcCommand("sp_RegistrarPartes_Orden_Servicio");
            #endregion

            // Mapea los parámetros del procedimiento
            dbDatos.AddInParameter(dbComando, "@id_parte", DbType.Int32, oBE.Id_parte);
            dbDatos.AddInParameter(dbComando, "@id_solicitud_mantenimiento", DbType.Int32, oBE.Id_solicitud_mantenimiento);
            dbDatos.AddInParameter(dbComando, "@cantidad", DbType.Int32, oBE.Cantidad);

            dbDatos.ExecuteNonQuery(dbComando);
        }

        /// <summary>
        /// Removes a single part line identified by the pair of request id and part id, not the
        /// whole order. The procedure it calls is the parts-deletion procedure.
        /// </summary>
        public static void Eliminar(beOrden_Servicio oBE)
        {
            // Configuracion
            #region Configuracion
            Database dbDatos = new SqlDatabase(Configuracion.GetConnection);

            // Define el procedimiento almacenado
            DbCommand dbComando = dbDatos.GetStoredProcCommand("sp_EliminarPartes_Orden_Servicio");
            #endregion

            // Mapea los parámetros del procedimiento
            dbDatos.AddInParameter(dbComando, "@id_solicitud_mantenimiento", DbType.Int32, oBE.Id_solicitud_mantenimiento);
            dbDatos.AddInParameter(dbComando, "@id_parte", DbType.Int32, oBE.Id_parte);

            dbDatos.ExecuteNonQuery(dbComando);
        }
    }
}
