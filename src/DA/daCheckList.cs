/*
 * Two stored-procedure wrappers for checklist rows, each opening its own SqlDatabase from
 * Configuracion.GetConnection. Obtener filters through fields of both a checklist and an equipment
 * entity and returns the first result table; Registrar sends one checklist's fields and returns
 * nothing.
 */
using System;
using BE;
using System.Data;
using System.Data.Common;

using Microsoft.Practices.EnterpriseLibrary.Data;

using Microsoft.Practices.EnterpriseLibrary.Data.Sql;


namespace DA
{
    public class daCheckList
    {
        /// <summary>
        /// Per CheckListPorSuEquipo, a field left at 0 or empty does not filter. Setting only the
        /// type, only the serial, only the equipment id or only the checklist id each narrows the
        /// result to the matching rows.
        /// </summary>
        public static DataTable Obtener(beCheckList oBE, beEquipo oBEQ)
        {
            SqlDatabase oBaseDatos = new SqlDatabase(Configuracion.GetConnection);
            DbCommand oCommand = oBaseDatos.GetStoredProcCommand("sp_ConsultarCheckList");
            oBaseDatos.AddInParameter(oCommand, "@id_checklist", DbType.Int32, oBE.Id_checklist);
            oBaseDatos.AddInParameter(oCommand, "@id_tipo_equipo", DbType.String, oBEQ.IDTipoEquipo);
            oBaseDatos.AddInParameter(oCommand, "@id_equipo", DbType.Int32, oBEQ.IDEquipo);
            oBaseDatos.AddInParameter(oCommand, "@numero_serie", DbType.String, oBEQ.NumeroSerie);
            return oBaseDatos.ExecuteDataSet(oCommand).Tables[0];
        }

        public static void Registrar(beCheckList oBE)
        {
            SqlDatabase oBaseDatos = new SqlDatabase(Configuracion.GetConnection);
            DbCommand oCommand = oBaseDatos.GetStoredProcCommand("sp_RegistrarCheckList");
            // id_checklist is sent even when unset; the tests only add new rows this way.
            oBaseDatos.AddInParameter(oCommand, "@id_checklist", DbType.Int32, oBE.Id_checklist);
            oBaseDatos.AddInParameter(oCommand, "@id_equipo", DbType.Int32, oBE.Id_equipo);
            oBaseDatos.AddInParameter(oCommand, "@actividad", DbType.String, oBE.Actividad);
            oBaseDatos.AddInParameter(oCommand, "@observaciones", DbType.String, oBE.Observaciones);
            oBaseDatos.ExecuteNonQuery(oCommand);
        }

    }
}
