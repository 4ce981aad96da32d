/*
 * Integration tests for UsuarioDA, PerfilDA and CommonDA in the shared database. Each test makes
 * its own profile with a fresh Guid and its own users, so result rows can be told apart from other
 * tests' rows. NuevoUsuario looks its new user up by full name, which therefore has to be unique.
 * Columna keeps rows in database order, so array comparisons also check order.
 */
using System;
using System.Data;
using System.Linq;
using BE;
using DA;
using Xunit;

namespace DA.Tests
{
    public class UsuarioTests
    {
        private static object[] Columna(DataTable dtTabla, string strColumna)
        {
            return dtTabla.Rows.Cast<DataRow>().Select(dr => dr[strColumna]).ToArray();
        }

        private static Guid NuevoPerfil(string strNombre)
        {
            // A new Guid per call keeps profiles from colliding across tests and runs.
            Guid uidPerfil = Guid.NewGuid();
            PerfilDA.InsertarPerfil(new Perfil { PerfilId = uidPerfil, Nombres = strNombre, Descripcion = "Pruebas" });
            return uidPerfil;
        }

        // Registra el usuario y devuelve su id, buscándolo por sus nombres
        private static int NuevoUsuario(string strNombres, string strLogin, Guid uidPerfil, bool blnEstado)
        {
            // Every user gets the password "clave", which the login tests then rely on.
            UsuarioDA.InsertarUsuario(new Usuario { Nombres = strNombres, Login = strLogin, Email = strLogin + "@dorvi.pe", Password = "clave", PerfilId = uidPerfil, Estado = blnEstado });
            return (int)UsuarioDA.ObtenerUsuarios(strNombres).Rows.Cast<DataRow>().Single()["UsuarioId"];
        }

        [Fact]
        public void PerfilSeInsertaActualizaYElimina()
        {
            Guid uidPerfil = NuevoPerfil("Supervisores");
            PerfilDA.InsertarPerfil(new Perfil { PerfilId = uidPerfil, Nombres = "Supervisores de planta" });
            // Inserting again with the same PerfilId renamed the profile; the search matches the
            // fragment "de planta".
            Assert.Equal(new object[] { uidPerfil }, Columna(PerfilDA.ObtenerPerfiles("de planta"), "PerfilId"));

            // EliminarPerfil returns the affected-row count: 1 the first time, then 0.
            Assert.Equal(1, PerfilDA.EliminarPerfil(uidPerfil));
            Assert.Equal(0, PerfilDA.EliminarPerfil(uidPerfil));
            Assert.Empty(PerfilDA.ObtenerPerfiles("de planta").Rows);
        }

        [Fact]
        public void MenusAsignadosYDisponiblesDeUnPerfil()
        {
            Guid uidPerfil = NuevoPerfil("Almacén"), uidInicio = Guid.NewGuid(), uidEquipos = Guid.NewGuid(), uidReportes = Guid.NewGuid();
            // The menus are inserted out of order, with order values 2, 1 and 3.
            Bd.Ejecutar($"INSERT INTO Menu VALUES ('{uidEquipos}', 'Equipos', 2), ('{uidInicio}', 'Inicio', 1), ('{uidReportes}', 'Reportes', 3)");
            PerfilDA.InsertarPerfilUsuario(uidPerfil, uidEquipos);
            PerfilDA.InsertarPerfilUsuario(uidPerfil, uidInicio);

            // The two assigned menus come back ordered by that value (1 before 2), not in the
            // order they were assigned.
            Assert.Equal(new object[] { uidInicio, uidEquipos }, Columna(PerfilDA.ObtenerMenuPrincipal(uidPerfil), "MenuId"));
            Assert.Equal(2, PerfilDA.ObtenerMenuXPerfilId(uidPerfil).Tables[0].Rows.Count);
            // Intersect limits the check to this test's menus, since menus from other tests are
            // available as well.
            Assert.Equal(new object[] { uidReportes }, Columna(PerfilDA.ObtenerMenuDisponibleXPerfilId(uidPerfil), "MenuId").Intersect(new object[] { uidInicio, uidEquipos, uidReportes }));

            PerfilDA.EliminarPerfilUsuario(uidPerfil, uidEquipos);
            Assert.Equal(new object[] { uidInicio }, Columna(PerfilDA.ObtenerMenuXPerfilId(uidPerfil).Tables[0], "MenuId"));
            // Unassigning a menu makes it available to the profile again.
            Assert.Contains(uidEquipos, Columna(PerfilDA.ObtenerMenuDisponibleXPerfilId(uidPerfil), "MenuId"));
        }

        [Fact]
        public void UsuariosSeInsertanConsultanYEliminan()
        {
            Guid uidPerfil = NuevoPerfil("Compras");
            int intID = NuevoUsuario("Rosa Paredes", "rparedes", uidPerfil, true);
            int intOtro = NuevoUsuario("Julio Paredes", "jparedes", uidPerfil, true);
            UsuarioDA.InsertarUsuario(new Usuario { UsuarioId = intID, Nombres = "Rosa Paredes", Login = "rosa", PerfilId = uidPerfil, Estado = true });

            // The update changed the first user's login to "rosa" and kept that user's place ahead
            // of the second user.
            Assert.Equal(new object[] { "rosa", "jparedes" }, Columna(UsuarioDA.ObtenerUsuariosXPerfilId(uidPerfil), "Login"));
            DataRow drDetalle = UsuarioDA.ObtenerDetalleUsuario(intID).Rows.Cast<DataRow>().Single();
            Assert.Equal("Compras", drDetalle["Perfil"]);
            Assert.Equal(new object[] { intOtro }, Columna(UsuarioDA.ObtenerUsuarios(new BEUsuario { Cod_Usu = intOtro.ToString() }), "UsuarioId"));
            // An empty Cod_Usu does not filter, so both users appear among all users.
            Assert.Superset(new object[] { intID, intOtro }.ToHashSet(), Columna(UsuarioDA.ObtenerUsuarios(new BEUsuario { Cod_Usu = "" }), "UsuarioId").ToHashSet());

            UsuarioDA.EliminarUsuario(intID);
            Assert.Equal(new object[] { intOtro }, Columna(UsuarioDA.ObtenerUsuarios("Paredes"), "UsuarioId"));
        }

        [Fact]
        public void IngresoCambioYRecuperacionDeContrasena()
        {
            Guid uidPerfil = NuevoPerfil("Operadores");
            int intID = NuevoUsuario("Pedro Salas", "psalas", uidPerfil, true);
            // This second user is inactive.
            NuevoUsuario("Inés Salas", "isalas", uidPerfil, false);

            DataRow drIngreso = UsuarioDA.ValidarUsuario("psalas", "clave").Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { intID, uidPerfil, "Operadores" }, new[] { drIngreso["UsuarioId"], drIngreso["PerfilId"], drIngreso["Perfil"] });
            Assert.Empty(UsuarioDA.ValidarUsuario("psalas", "otra").Tables[0].Rows);
            Assert.Empty(UsuarioDA.ValidarUsuario("isalas", "clave").Tables[0].Rows);

            // Con la contraseña antigua equivocada falla y no cambia nada
            Assert.ThrowsAny<Exception>(() => UsuarioDA.ActualizarPassword("psalas", "nueva", "otra"));
            Assert.Single(UsuarioDA.ValidarUsuario("psalas", "clave").Tables[0].Rows);
            UsuarioDA.ActualizarPassword("psalas", "nueva", "clave");
            Assert.Single(UsuarioDA.ValidarUsuario("psalas", "nueva").Tables[0].Rows);
            // The inactive user's password can still be recovered.
            Assert.Equal("clave", UsuarioDA.RecuperarPassword("isalas").Rows[0]["Password"]);

            DataRow drRecupera = UsuarioDA.RecuperarPassword("psalas").Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { "psalas@dorvi.pe", "nueva" }, drRecupera.ItemArray);
            Assert.Empty(UsuarioDA.RecuperarPassword("nadie").Rows);
        }

        [Fact]
        public void UsuariosDeUnInformeYDeQA()
        {
            Guid uidQA = NuevoPerfil("QA"), uidOtro = NuevoPerfil("Ventas");
            int intCalidad = NuevoUsuario("Marta Calidad", "mcalidad", uidQA, true);
            int intControl = NuevoUsuario("Omar Control", "ocontrol", uidQA, true);
            int intVentas = NuevoUsuario("Lía Ventas", "lventas", uidOtro, true);
            // Code 501 is linked to two users of different profiles, and code 502 to a third user.
            Bd.Ejecutar($"INSERT INTO UsuarioRDC VALUES (501, {intCalidad}), (501, {intVentas}), (502, {intControl})");

            Assert.Equal(new object[] { intCalidad, intVentas }, Columna(UsuarioDA.ObtenerUsuariosRDC(501), "UsuarioId"));
            Assert.Equal(new object[] { intCalidad, intControl }, Columna(UsuarioDA.ObtenerUsuariosQA(0), "UsuarioId"));
            Assert.Equal(new object[] { intControl }, Columna(UsuarioDA.ObtenerUsuariosQA(intControl), "UsuarioId"));
            Assert.Empty(UsuarioDA.ObtenerUsuariosQA(intVentas).Rows);
        }

        [Fact]
        public void ValidarNombreDePerfilYDeUsuario()
        {
            Guid uidPerfil = NuevoPerfil("Logística");
            int intID = NuevoUsuario("Tomás Vera", "tvera", uidPerfil, true);

            // ValidarNombre is true when the name is unused or belongs to the same record. For
            // "Perfil" the record is matched by Guid and the name against profile names.
            Assert.True(CommonDA.ValidarNombre(uidPerfil, 0, "Logística", "Perfil"));
            Assert.False(CommonDA.ValidarNombre(Guid.NewGuid(), 0, "Logística", "Perfil"));
            Assert.True(CommonDA.ValidarNombre(Guid.NewGuid(), 0, "Logística nueva", "Perfil"));
            // For "Usuario" the name is matched against logins and the record by integer id; the
            // same id gives true, another id gives false.
            Assert.True(CommonDA.ValidarNombre(Guid.Empty, intID, "tvera", "Usuario"));
            Assert.False(CommonDA.ValidarNombre(Guid.Empty, intID + 1, "tvera", "Usuario"));
            // With "Usuario" the Guid plays no part: no login is "Logística", so the name is free.
            Assert.True(CommonDA.ValidarNombre(uidPerfil, intID + 1, "Logística", "Usuario"));
        }

        [Fact]
        public void UbigeoYTiposDeCambio()
        {
            Guid uidLima = Guid.NewGuid(), uidCusco = Guid.NewGuid(), uidProvincia = Guid.NewGuid(), uidDistrito = Guid.NewGuid();
            Bd.Ejecutar($"INSERT INTO Departamento VALUES ('{uidLima}', 'Lima'), ('{uidCusco}', 'Cusco');"
                + $"INSERT INTO Provincia VALUES ('{uidProvincia}', '{uidLima}', 'Huaral'), ('{Guid.NewGuid()}', '{uidCusco}', 'Urubamba');"
                + $"INSERT INTO Distrito VALUES ('{uidDistrito}', '{uidProvincia}', 'Chancay'), ('{Guid.NewGuid()}', '{Guid.NewGuid()}', 'Otro');"
                + "INSERT INTO TipoCambio VALUES ('2026-12-01', 'Dólar', 3.70, 3.75), ('2026-12-02', 'Dólar', 3.71, 3.76), ('2026-12-03', 'Euro', 4.00, 4.10)");

            Assert.Equal(new object[] { "Cusco", "Lima" }, Columna(CommonDA.ObtenerDepartamentos(), "Nombre"));
            Assert.Equal(new object[] { "Huaral" }, Columna(CommonDA.ObtenerProvincias(uidLima), "Nombre"));
            // Only the district whose parent is this province is returned; the other district
            // points at a random province.
            Assert.Equal(new object[] { uidDistrito }, Columna(CommonDA.ObtenerDistritos(uidProvincia), "DistritoId"));
            // Currency matches by fragment ("Dól"), Euro is excluded, and the later day comes
            // first: 3.76 before 3.75.
            Assert.Equal(new object[] { 3.76m, 3.75m }, Columna(CommonDA.ObtenerTodosTipoCambios("Dól"), "Venta"));
        }
    }
}
