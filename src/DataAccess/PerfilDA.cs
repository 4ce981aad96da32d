/*
 * Manages profiles and the menus assigned to them through stored procedures. It can create, delete
 * and search profiles, list a profile's assigned and still-available menus, add or remove a single
 * profile–menu link, and fetch the main menu. Every static method builds its own SqlDatabase from
 * Configuracion.GetConnection, so each call is a separate round trip. Assigning several menus
 * therefore means one InsertarPerfilUsuario call per menu, with no transaction spanning them.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using BE;


namespace DA
{
    public class PerfilDA
    {
        public static void InsertarPerfil(Perfil oPerfil)
        {
            SqlDatabase db = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbcmd = db.GetStoredProcCommand("InsertarPerfil");

            db.AddInParameter(dbcmd, "@PerfilId", DbType.Guid, oPerfil.PerfilId);
            db.AddInParameter(dbcmd, "@Nombre", DbType.String, oPerfil.Nombres);
            db.AddInParameter(dbcmd, "@Descripcion", DbType.String, oPerfil.Descripcion);
            db.AddInParameter(dbcmd, "@LogUsuarioId", DbType.Int32, oPerfil.LogUsuarioId);

            db.ExecuteNonQuery(dbcmd);
        }

        /// <summary>
        /// Returns the first column of the first row converted to int. A null result gives 0, while
        /// a DBNull value throws.
        /// </summary>
        public static int EliminarPerfil(Guid uidPerfilId)
        {
            SqlDatabase db = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbcmd = db.GetStoredProcCommand("EliminarPerfil");
            db.AddInParameter(dbcmd, "@PerfilId", DbType.Guid, uidPerfilId);
            return Convert.ToInt32(db.ExecuteScalar(dbcmd));
        }

        public static DataTable ObtenerPerfiles(string strNombre)
        {
            SqlDatabase db = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbcmd = db.GetStoredProcCommand("ObtenerPerfiles");
            db.AddInParameter(dbcmd, "@Nombre", DbType.String, strNombre);
            return db.ExecuteDataSet(dbcmd).Tables[0];
        }

        /// <summary>
        /// Returns the whole DataSet rather than its first table. Every result set of the procedure
        /// reaches the caller, in the order the procedure emits them.
        /// </summary>
        public static DataSet ObtenerMenuXPerfilId(Guid uidPerfilId)
        {
            SqlDatabase db = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbcmd = db.GetStoredProcCommand("ObtenerMenuXPerfilId");
            db.AddInParameter(dbcmd, "@PerfilId", DbType.Guid, uidPerfilId);
            return db.ExecuteDataSet(dbcmd);
        }

        public static DataTable ObtenerMenuDisponibleXPerfilId(Guid uidPerfilId)
        {
            SqlDatabase db = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbcmd = db.GetStoredProcCommand("ObtenerMenuDisponibleXPerfilId");
            db.AddInParameter(dbcmd, "@PerfilId", DbType.Guid, uidPerfilId);
            return db.ExecuteDataSet(dbcmd).Tables[0];
        }

        /// <summary>
        /// The two Guids sent are a profile and a menu, so each call links one menu to the profile.
        /// EliminarPerfilUsuario removes the same pair.
        /// </summary>
        public static void InsertarPerfilUsuario(Guid uidPerfilId, Guid uidMenuId)
        {
            SqlDatabase db = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbcmd = db.GetStoredProcCommand("InsertarPerfilUsuario");

            db.AddInParameter(dbcmd, "@PerfilId", DbType.Guid, uidPerfilId);
            db.AddInParameter(dbcmd, "@MenuId", DbType.Guid, uidMenuId);
            db.ExecuteNonQuery(dbcmd);
        }

        public static void EliminarPerfilUsuario(Guid uidPerfilId, Guid uidMenuId)
        {
            SqlDatabase db = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbcmd = db.GetStoredProcCommand("EliminarPerfilUsuario");

            db.AddInParameter(dbcmd, "@PerfilId", DbType.Guid, uidPerfilId);
            db.AddInParameter(dbcmd, "@MenuId", DbType.Guid, uidMenuId);
            db.ExecuteNonQuery(dbcmd);
        }

        public static DataTable ObtenerMenuPrincipal(Guid uidPerfilId)
        {
            SqlDatabase db = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbcmd = db.GetStoredProcCommand("ObtenerMenuPrincipal");
            db.AddInParameter(dbcmd, "@PerfilId", DbType.Guid, uidPerfilId);
            return db.ExecuteDataSet(dbcmd).Tables[0];
        }
    }
}
