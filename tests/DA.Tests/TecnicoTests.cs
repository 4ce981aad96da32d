/*
 * Tests for daTecnico against the shared database. They register technicians, filter them by
 * specialty or id, update a technician by registering again with its id, and delete by id,
 * checking the returned row count. Filas keeps only the rows of one specialty, so rows left by the
 * other test do not affect the counts.
 */
using System;
using System.Data;
using System.Linq;
using BE;
using DA;
using Xunit;

namespace DA.Tests
{
    public class TecnicoTests
    {
        private static DataRow[] Filas(DataTable dtTabla, string strEspecialidad)
        {
            // The comparison is exact text, so a specialty is never matched by a fragment.
            return dtTabla.Rows.Cast<DataRow>().Where(dr => dr["Especialidad"].ToString() == strEspecialidad).ToArray();
        }

        [Fact]
        public void RegistraListaPorEspecialidadYElimina()
        {
            daTecnico.Registrar(new beTecnico { Nombres = "Ana", Apellidos = "Quispe", Especialidad = "Soldadura", Turno = "Mañana" });
            daTecnico.Registrar(new beTecnico { Nombres = "Luis", Apellidos = "Rojas", Especialidad = "Soldadura", Turno = "Tarde" });

            DataTable dtTecnicos = daTecnico.Obtener(new beTecnico { Especialidad = "Soldadura" });
            // Names are sorted before comparing, so the order of the returned rows does not
            // matter; this expects no other technicians with this specialty.
            Assert.Equal(new[] { "Ana", "Luis" }, dtTecnicos.Rows.Cast<DataRow>().Select(dr => dr["Nombres"].ToString()).OrderBy(s => s));

            int intID = Convert.ToInt32(dtTecnicos.Rows[0]["IDTecnico"]);
            // Eliminar returns the affected-row count: 1 for the first delete and 0 for a repeat
            // with the same id.
            Assert.Equal(1, daTecnico.Eliminar(new beTecnico { IDTecnico = intID }));
            Assert.Empty(daTecnico.Obtener(new beTecnico { IDTecnico = intID }).Rows);
            Assert.Equal(0, daTecnico.Eliminar(new beTecnico { IDTecnico = intID }));
        }

        [Fact]
        public void RegistrarConIdActualizaYFiltrosVaciosNoFiltran()
        {
            daTecnico.Registrar(new beTecnico { Nombres = "Eva", Especialidad = "Hidráulica" });
            daTecnico.Registrar(new beTecnico { Nombres = "Raúl", Especialidad = "Neumática" });
            DataRow drEva = Filas(daTecnico.Obtener(new beTecnico { Especialidad = "Hidráulica" }), "Hidráulica").Single();

            daTecnico.Registrar(new beTecnico { IDTecnico = (int)drEva["IDTecnico"], Nombres = "Eva María", Especialidad = "Hidráulica", Turno = "Noche" });
            // Single() shows that registering with an existing IDTecnico updated the row rather
            // than adding one.
            DataRow drNueva = daTecnico.Obtener(new beTecnico { Especialidad = "Hidráulica" }).Rows.Cast<DataRow>().Single();
            Assert.Equal("Eva María", drNueva["Nombres"]);
            Assert.Equal("Noche", drNueva["Turno"]);

            // 0 y '' (o null) no filtran: salen las dos especialidades
            DataTable dtTodos = daTecnico.Obtener(new beTecnico { IDTecnico = 0, Especialidad = "" });
            Assert.Single(Filas(dtTodos, "Hidráulica"));
            Assert.Single(Filas(dtTodos, "Neumática"));
            // An empty entity returns as many rows as the explicit 0 and "" filters.
            Assert.Equal(dtTodos.Rows.Count, daTecnico.Obtener(new beTecnico()).Rows.Count);
        }
    }
}
