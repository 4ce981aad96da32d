/*
 * Each public method runs one stored procedure for users and profiles through Enterprise Library.
 * It builds a SqlDatabase from Configuracion.GetConnection, gets a stored-procedure command, adds
 * named input parameters with explicit DbTypes, then either executes it with no result or returns
 * the first table of the filled DataSet (ValidarUsuario returns the whole DataSet). No state is
 * kept between calls: every method creates its own Database object, so calls can be made in any
 * order.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using BE;

namespace DA
{
    public class UsuarioDA
    {
        /// <summary>
        /// Sends UsuarioId along with the other fields. Per UsuarioTests, an unset id adds a new
        /// user, while an existing id rewrites that user (its login changes) instead of adding a
        /// row.
        /// </summary>
        public static void InsertarUsuario(Usuario oUsuario)
        {
            Database dbDatos = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbComando = dbDatos.GetStoredProcCommand("InsertarUsuario");

            dbDatos.AddInParameter(dbComando, "@UsuarioId", DbType.Int32, oUsuario.UsuarioId);
            dbDatos.AddInParameter(dbComando, "@Nombres", DbType.String, oUsuario.Nombres);
            dbDatos.AddInParameter(dbComando, "@Login", DbType.String, oUsuario.Login);
            dbDatos.AddInParameter(dbComando, "@Email", DbType.String, oUsuario.Email);
            dbDatos.AddInParameter(dbComando, "@Password", DbType.String, oUsuario.Password);
            // Profiles are keyed by Guid, so PerfilId goes as DbType.Guid.
            dbDatos.AddInParameter(dbComando, "@PerfilId", DbType.Guid, oUsuario.PerfilId);
            dbDatos.AddInParameter(dbComando, "@LogUsuarioId", DbType.Int32, oUsuario.LogUsuarioId);
            // Per the tests, a user saved with Estado false is refused by ValidarUsuario but is
            // still returned by RecuperarPassword.
            dbDatos.AddInParameter(dbComando, "@Estado", DbType.Boolean, oUsuario.Estado);
            dbDatos.ExecuteNonQuery(dbComando);
        }
        /// <summary>
        /// The affected-row count from ExecuteNonQuery is discarded, so the caller cannot tell
        /// whether a user was removed.
        /// </summary>
        public static void EliminarUsuario(int intUsuarioId)
        {
            Database dbDatos = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbComando = dbDatos.GetStoredProcCommand("EliminarUsuario");
            

            dbDatos.AddInParameter(dbComando, "@UsuarioId", DbType.Int32, intUsuarioId);
            dbDatos.ExecuteNonQuery(dbComando);
        }
        public static DataTable ObtenerUsuarios(string strNombres)
        {
            Database dbDatos = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbComando = dbDatos.GetStoredProcCommand("ObtenerUsuarios");
            dbDatos.AddInParameter(dbComando, "@Nombre", DbType.String, strNombres);
            // Only the first result set is kept; a procedure that returns no result set would
            // leave Tables empty, and this indexer would throw.
            return dbDatos.ExecuteDataSet(dbComando).Tables[0];
        }
        public static DataTable ObtenerUsuariosXPerfilId(Guid uidPerfilId)
        {
            Database dbDatos = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbComando = dbDatos.GetStoredProcCommand("ObtenerUsuariosXPerfilId");
            dbDatos.AddInParameter(dbComando, "@PerfilId", DbType.Guid, uidPerfilId);
            return dbDatos.ExecuteDataSet(dbComando).Tables[0];
        }
        /// <summary>
        /// Per the tests, Tables[0] holds UsuarioId, PerfilId and Perfil for an active user whose
        /// login and password match, and no rows for a wrong password or an inactive user.
        /// </summary>
        public static DataSet ValidarUsuario(string strLogin, string strPassword)
        {
            Database dbDatos = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbComando = dbDatos.GetStoredProcCommand("ValidarUsuario");
            dbDatos.AddInParameter(dbComando, "@Login", DbType.String, strLogin);
            dbDatos.AddInParameter(dbComando, "@Password", DbType.String, strPassword);
            return dbDatos.ExecuteDataSet(dbComando);
        }
        /// <summary>
        /// Per the tests, a wrong old password makes the procedure raise an error, which surfaces
        /// here as an exception, and the stored password is left unchanged.
        /// </summary>
        public static void ActualizarPassword(string strLogin, string strPasswordNuevo, string strPasswordAntiguo)
        {
            Database dbDatos = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbComando = dbDatos.GetStoredProcCommand("ActualizarPassword");
            dbDatos.AddInParameter(dbComando, "@Login", DbType.String, strLogin);
            dbDatos.AddInParameter(dbComando, "@PasswordNuevo", DbType.String, strPasswordNuevo);
            dbDatos.AddInParameter(dbComando, "@PasswordAntiguo", DbType.String, strPasswordAntiguo);
            dbDatos.ExecuteNonQuery(dbComando);
        }
        /// <summary>
        /// Per the tests, the table holds exactly the Email and Password columns for the login, in
        /// that order, and is empty for an unknown login.
        /// </summary>
        public static DataTable RecuperarPassword(string strLogin)
        {
            Database dbDatos = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbComando = dbDatos.GetStoredProcCommand("RecuperarPassword");
            dbDatos.AddInParameter(dbComando, "@Login", DbType.String, strLogin);
            return dbDatos.ExecuteDataSet(dbComando).Tables[0];
        }
        /// <summary>
        /// Per the tests, the detail row also carries the profile name in a column named Perfil.
        /// </summary>
        public static DataTable ObtenerDetalleUsuario(int intUsuarioId)
        {
            Database dbDatos = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbComando = dbDatos.GetStoredProcCommand("ObtenerDetalleUsuario");
            dbDatos.AddInParameter(dbComando, "@UsuarioId", DbType.Int32, intUsuarioId);
            return dbDatos.ExecuteDataSet(dbComando).Tables[0];
        }

        /// <summary>
        /// Metodo que permite listar los usuario de la orden de compra
        /// </summary>
        /// <param name="intCod_Obs">Código de la Orden de Compra</param>
        /// <returns></returns>
        public static DataTable ObtenerUsuariosRDC(int intCod_Obs)
        {
            Database dbDatos = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbComando = dbDatos.GetStoredProcCommand("ObtenerUsuariosRDC");

            // Per the tests, this lists every user linked to the code in UsuarioRDC, whatever
            // their profile, in the order the links were inserted.
            dbDatos.AddInParameter(dbComando, "@Cod_InfObs", DbType.Int32, 
intCod_Obs);

            return dbDatos.ExecuteDataSet(dbComando).Tables[0];
        }

        /// <summary>
        /// Método que permite buscar los usuarios del Area de QA según su código de usuario.
        /// </summary>
        /// <param name="intUsuarioId">Código de usuario</param>
        /// <returns></returns>
        public static DataTable ObtenerUsuariosQA(int intUsuarioId)
        {
            Database dbDatos = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbComando = 
dbDatos.GetStoredProcCommand("ObtenerUsuariosQA");
            // Per the tests, 0 lists all users of the QA profile; a QA user's id returns only that
            // user; any other id returns no rows.
            dbDatos.AddInParameter(dbComando, "@UsuarioId", DbType.Int32, intUsuarioId);
            return dbDatos.ExecuteDataSet(dbComando).Tables[0];
        }

        /// <summary>
        /// Método que permite obtener los usuarios
        /// </summary>
        /// <param name="oBE">Entidad BEUsuario</param>
        /// <returns></returns>
        public static DataTable ObtenerUsuarios(BE.BEUsuario oBE)
        {
            Database dbDatos = new SqlDatabase(Configuracion.GetConnection);
            DbCommand dbComando = dbDatos.GetStoredProcCommand("sp_ConsultarUsuarios");
            // Cod_Usu is text and is sent as DbType.String to @UsuarioId. The tests pass an id as
            // text to get one user, or an empty string to get every user.
            dbDatos.AddInParameter(dbComando, "@UsuarioId", DbType.String, oBE.Cod_Usu);
            return dbDatos.ExecuteDataSet(dbComando).Tables[0];
        }
    }
}
