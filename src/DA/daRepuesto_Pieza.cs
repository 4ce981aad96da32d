/*
 * Queries and saves spare parts through stored procedures, and the query draws its filters from
 * three different entities. Each static call builds its own SqlDatabase from
 * Configuracion.GetConnection.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using System.Data;
using System.Data.Common;
using BE;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace DA
{
    public class daRepuesto_Pieza
    {
        /// <summary>
        /// The filter values are split across the arguments: part ID and serial number come from
        /// oBEr; type, name and model come from oBEe; and brand comes from oBEm. All three
        /// arguments must be non-null, or the property reads throw before the query runs.
        /// </summary>
        public static DataTable Obtener(beRepuesto_Pieza oBEr, beEquipo oBEe, beMarca oBEm)
        {
            SqlDatabase db = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbcmd = db.GetStoredProcCommand("sp_ConsultarRepuesto_Pieza");
            db.AddInParameter(dbcmd, "@ID_REPUESTO_PIEZA", DbType.Int32, oBEr.ID_Repuesto_Pieza);
            db.AddInParameter(dbcmd, "@ID_TIPO_EQUIPO", DbType.Int32, oBEe.IDTipoEquipo);
            db.AddInParameter(dbcmd, "@EQUIPO", DbType.String, oBEe.Nombre);
            db.AddInParameter(dbcmd, "@ID_MODELO", DbType.Int32, oBEe.IDModelo);
            db.AddInParameter(dbcmd, "@ID_MARCA", DbType.Int32, oBEm.IDMarca);
            db.AddInParameter(dbcmd, "@NUMERO_SERIE", DbType.String, oBEr.NumeroSerie);

            return db.ExecuteDataSet(dbcmd).Tables[0];
        }

        /// <summary>
        /// Links a part to equipment by IDEquipo and stores the part's serial number, which comes
        /// from oBE itself, not from the equipment.
        /// </summary>
        public static void Registrar(beRepuesto_Pieza oBE)
        {
            SqlDatabase db = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbcmd = db.GetStoredProcCommand("sp_RegistrarRepuesto_Pieza");
            db.AddInParameter(dbcmd, "@id_repuesto_pieza", DbType.Int32, oBE.ID_Repuesto_Pieza);
            db.AddInParameter(dbcmd, "@IDEquipo", DbType.Int32, oBE.IDEquipo);
            db.AddInParameter(dbcmd, "@NumeroSerie", DbType.String, oBE.NumeroSerie);
            db.ExecuteNonQuery(dbcmd);

        }
    }
}
