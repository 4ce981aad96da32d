/*
 * Integration tests for the maintenance DA classes against one database that keeps rows from other
 * tests. Each test inserts rows with its own ids, serials or days, so its filters pick out only
 * those rows; it then checks filtering, update-by-id and deletion through the same DA calls.
 * NuevoEquipo and NuevoInforme build the fixtures: an equipment, then a request and technical
 * report tied to it. Many checks use Single(), so a filter that matches zero or several rows fails
 * the test.
 */
using System;
using System.Data;
using System.Linq;
using BE;
using DA;
using Xunit;

namespace DA.Tests
{
    public class MantenimientoTests
    {
        /// <summary>
        /// Convert.ToInt32 lets integer columns of any width compare as int, and the ascending sort
        /// removes any dependence on row order: ids 7 and 3 give {3, 7}.
        /// </summary>
        private static int[] Ids(DataTable dtTabla, string strColumna)
        {
            return dtTabla.Rows.Cast<DataRow>().Select(dr => Convert.ToInt32(dr[strColumna])).OrderBy(i => i).ToArray();
        }

        /// <summary>
        /// daEquipo.Registrar returns the id of the row it wrote. A model of 0 is passed when the
        /// test does not care about the model.
        /// </summary>
        private static int NuevoEquipo(int intIDTipoEquipo, int intIDModelo, string strSerie, string strNombre)
        {
            return daEquipo.Registrar(new beEquipo { IDTipoEquipo = intIDTipoEquipo, IDModelo = intIDModelo, NumeroSerie = strSerie, Nombre = strNombre, FechaCompra = DateTime.Today });
        }

        // Solicitud del equipo y su informe técnico, en una fecha propia; devuelve el id del informe
        private static int NuevoInforme(int intIDEquipo, DateTime datFecha)
        {
            // The start and end share one day, so this request is the only one in that day's
            // range.
            daSolicitud_Mantenimiento.Registrar(new beSolicitud_Mantenimiento { IDEquipo = intIDEquipo, FechaInicio = datFecha, FechaFin = datFecha });
            // Single() holds only if no other test uses the same day; a second request on that day
            // would make it throw.
            int intIDSolicitud = Ids(daSolicitud_Mantenimiento.Obtener(new beSolicitud_Mantenimiento { FechaInicio = datFecha, FechaFin = datFecha }), "IDSolicitudMantenimiento").Single();
            daInforme_Tecnico.Registrar(new beInforme_Tecnico { Id_solicitud_mantenimiento = intIDSolicitud, Fecha = datFecha });
            return Ids(daInforme_Tecnico.Obtener(new beInforme_Tecnico(), datFecha, datFecha), "id_informe_tecnico").Single();
        }

        [Fact]
        public void EquipoRegistraActualizaFiltraYElimina()
        {
            // Registering with an existing IDEquipo updates that row and returns the same id,
            // rather than inserting a new one.
            int intID = NuevoEquipo(801, 0, "EQ-801", "Torno Vertical");
            int intOtro = NuevoEquipo(802, 0, "EQ-802", "Fresadora");
            Assert.Equal(intID, daEquipo.Registrar(new beEquipo { IDEquipo = intID, IDTipoEquipo = 801, NumeroSerie = "EQ-801", Nombre = "Torno Horizontal", Ubicacion = "Taller" }));
            DataRow drEquipo = daEquipo.Obtener(new beEquipo { IDEquipo = intID }).Rows.Cast<DataRow>().Single();
            Assert.Equal("Torno Horizontal", drEquipo["Nombre"]);
            Assert.Equal("Taller", drEquipo["Ubicacion"]);

            // The name filter matches a fragment: "Horiz" finds the renamed equipment.
            Assert.Equal(new[] { intID }, Ids(daEquipo.Obtener(new beEquipo { Nombre = "Horiz" }), "IDEquipo"));
            Assert.Equal(new[] { intOtro }, Ids(daEquipo.Obtener(new beEquipo { IDTipoEquipo = 802 }), "IDEquipo"));
            // The serial filter is exact, so "EQ-80" matches neither EQ-801 nor EQ-802, while an
            // empty serial does not filter at all.
            Assert.Empty(daEquipo.Obtener(new beEquipo { NumeroSerie = "EQ-80" }).Rows);
            Assert.Contains(intOtro, Ids(daEquipo.Obtener(new beEquipo { NumeroSerie = "" }), "IDEquipo"));

            daEquipo.Eliminar(new beEquipo { IDEquipo = intID });
            Assert.Empty(daEquipo.Obtener(new beEquipo { IDEquipo = intID }).Rows);
        }

        [Fact]
        public void TiposMarcasYModelosDeLaBase()
        {
            Bd.Ejecutar("INSERT INTO TipoEquipo VALUES (811, 'Bomba'), (812, 'Motor'); INSERT INTO Marca VALUES (821, 'Acme'), (822, 'Brío');"
                + "INSERT INTO Modelo VALUES (831, 821, 'A-1')");
            Assert.Equal(new[] { 812 }, Ids(daTipoEquipo.Obtener(812), "IDTipoEquipo"));
            // Type 0 returns every type; Superset is used because other tests add types too.
            Assert.Superset(new[] { 811, 812 }.ToHashSet(), Ids(daTipoEquipo.Obtener(0), "IDTipoEquipo").ToHashSet());
            Assert.Equal("Brío", daMarca.Obtener(new beMarca { IDMarca = 822 }).Rows[0]["Nombre"]);
            Assert.Equal(821, daModelo.Obtener(new beModelo { IDModelo = 831 }).Rows.Cast<DataRow>().Single()["IDMarca"]);
        }

        [Fact]
        public void SolicitudConSusCamposYRangoDeFechasPorDia()
        {
            // The afternoon time of day lets the later checks show that the ranges compare by day.
            DateTime datDia = new DateTime(2031, 3, 10, 15, 30, 0);
            daSolicitud_Mantenimiento.Registrar(new beSolicitud_Mantenimiento { IDTecnico = 1, IDUsuario = 2, IDEquipo = 3, Descripcion = "Fuga", Tipo_Mantenimiento = "Correctivo",
                FechaInicio = datDia, FechaFin = datDia.AddDays(1), Estado = "Pendiente", Observaciones = "Urgente", GeneradaPor = "Producción", DescripcionTrabajo = "Cambiar sello", Tipo_Solicitud = "Interna" });
            daSolicitud_Mantenimiento.Registrar(new beSolicitud_Mantenimiento { Descripcion = "Ruido", FechaInicio = datDia.AddDays(2) });

            // Ambos extremos cuentan por día; lo de fuera queda fuera
            DataRow drSolicitud = daSolicitud_Mantenimiento.Obtener(new beSolicitud_Mantenimiento { FechaInicio = datDia.Date.AddDays(-1), FechaFin = datDia.Date }).Rows.Cast<DataRow>().Single();
            // Skip(1) drops the generated id. The remaining columns must come back in this order
            // and as stored, including the time of day.
            Assert.Equal(new object[] { 1, 2, 3, "Fuga", "Correctivo", datDia, datDia.AddDays(1), "Pendiente", "Urgente", "Producción", "Cambiar sello", "Interna" }, drSolicitud.ItemArray.Skip(1));
            int intID = (int)drSolicitud["IDSolicitudMantenimiento"];
            // The range starts at 15:30 on the day and ends at midnight two days later. Both
            // requests come back, even the one starting at 15:30 on that last day, because the end
            // of the range counts by day.
            Assert.Equal(2, daSolicitud_Mantenimiento.Obtener(new beSolicitud_Mantenimiento { FechaInicio = datDia, FechaFin = datDia.AddDays(2).Date }).Rows.Count);
            // A range of day+1 to day+3 misses the first request although its FechaFin is day+1,
            // so a request is not found by its end date alone. The id filter is applied together
            // with the range.
            Assert.Empty(daSolicitud_Mantenimiento.Obtener(new beSolicitud_Mantenimiento { IDSolicitudMantenimiento = intID, FechaInicio = datDia.AddDays(1), FechaFin = datDia.AddDays(3) }).Rows);

            daSolicitud_Mantenimiento.Eliminar(new beSolicitud_Mantenimiento { IDSolicitudMantenimiento = intID });
            // After the deletion only the second request is left in the range.
            Assert.Single(daSolicitud_Mantenimiento.Obtener(new beSolicitud_Mantenimiento { FechaInicio = datDia, FechaFin = datDia.AddDays(2) }).Rows);
        }

        [Fact]
        public void InformesTecnicoYDeMantenimientoPorFecha()
        {
            DateTime datDia = new DateTime(2032, 5, 1);
            daInforme_Tecnico.Registrar(new beInforme_Tecnico { Id_solicitud_mantenimiento = 9, Fecha = datDia, Contenido = "Revisión", Responsable = "Ana" });
            DataRow drTecnico = daInforme_Tecnico.Obtener(new beInforme_Tecnico(), datDia, datDia).Rows.Cast<DataRow>().Single();
            Assert.Equal("Revisión", drTecnico["contenido"]);
            // The report's own id combined with a range that misses its day gives nothing, so both
            // conditions must hold.
            Assert.Empty(daInforme_Tecnico.Obtener(new beInforme_Tecnico { Id_informe_tecnico = (int)drTecnico["id_informe_tecnico"] }, datDia.AddDays(1), datDia.AddDays(9)).Rows);

            daInforme_Mantenimiento.Registrar(new beInforme_Mantenimiento { Id_informe_tecnico = (int)drTecnico["id_informe_tecnico"], Fecha = datDia, Accion = "Ajuste", Resultado = "Operativo" });
            DataRow drMantenimiento = daInforme_Mantenimiento.Obtener(new beInforme_Mantenimiento(), datDia, datDia).Rows.Cast<DataRow>().Single();
            Assert.Equal("Operativo", drMantenimiento["resultado"]);

            // Registering again with the existing id changes resultado; the Single() on the next
            // line shows no second row was added.
            daInforme_Mantenimiento.Registrar(new beInforme_Mantenimiento { Id_informe_mantenimiento = (int)drMantenimiento["id_informe_mantenimiento"], Fecha = datDia, Resultado = "Pendiente" });
            Assert.Equal("Pendiente", daInforme_Mantenimiento.Obtener(new beInforme_Mantenimiento(), datDia, datDia).Rows.Cast<DataRow>().Single()["resultado"]);
        }

        [Fact]
        public void PruebasPorElEquipoDeSuInforme()
        {
            // Each report gets its own day so that NuevoInforme's Single() lookup can find it.
            int intInformeA = NuevoInforme(NuevoEquipo(851, 0, "PR-1", "Caldera"), new DateTime(2033, 1, 1));
            int intInformeB = NuevoInforme(NuevoEquipo(852, 0, "PR-2", "Caldera"), new DateTime(2033, 1, 2));
            daPrueba.Registrar(new bePrueba { Id_informe_tecnico = intInformeA, Actividad = "Presión", Estado = "OK" });
            daPrueba.Registrar(new bePrueba { Id_informe_tecnico = intInformeB, Actividad = "Fugas", Estado = "OK" });

            // A test is reached through its report's request and equipment: type 851 leads to
            // report A, so only its test is returned.
            DataRow drPrueba = daPrueba.Obtener(new bePrueba(), new beEquipo { IDTipoEquipo = 851 }).Rows.Cast<DataRow>().Single();
            Assert.Equal("Presión", drPrueba["actividad"]);
            Assert.Equal("Fugas", daPrueba.Obtener(new bePrueba(), new beEquipo { NumeroSerie = "PR-2" }).Rows.Cast<DataRow>().Single()["actividad"]);
            Assert.Single(daPrueba.Obtener(new bePrueba { Id_informe_tecnico = intInformeB }, new beEquipo()).Rows);

            // Registering with an existing Id_prueba updates the row's estado in place.
            daPrueba.Registrar(new bePrueba { Id_prueba = (int)drPrueba["id_prueba"], Id_informe_tecnico = intInformeA, Estado = "Falla" });
            Assert.Equal("Falla", daPrueba.Obtener(new bePrueba { Id_prueba = (int)drPrueba["id_prueba"] }, new beEquipo()).Rows[0]["estado"]);
        }

        [Fact]
        public void CheckListPorSuEquipo()
        {
            int intEquipoA = NuevoEquipo(861, 0, "CK-1", "Grúa");
            int intEquipoB = NuevoEquipo(862, 0, "CK-2", "Grúa");
            // Checklists point straight at an equipment through Id_equipo, with no report in
            // between.
            daCheckList.Registrar(new beCheckList { Id_equipo = intEquipoA, Actividad = "Frenos" });
            daCheckList.Registrar(new beCheckList { Id_equipo = intEquipoB, Actividad = "Cables" });

            Assert.Equal("Frenos", daCheckList.Obtener(new beCheckList(), new beEquipo { IDTipoEquipo = 861 }).Rows.Cast<DataRow>().Single()["actividad"]);
            Assert.Equal("Cables", daCheckList.Obtener(new beCheckList(), new beEquipo { NumeroSerie = "CK-2" }).Rows.Cast<DataRow>().Single()["actividad"]);
            DataRow drCheck = daCheckList.Obtener(new beCheckList(), new beEquipo { IDEquipo = intEquipoA }).Rows.Cast<DataRow>().Single();
            Assert.Single(daCheckList.Obtener(new beCheckList { Id_checklist = (int)drCheck["id_checklist"] }, new beEquipo()).Rows);
        }

        [Fact]
        public void RequerimientosDesdeUnDia()
        {
            // The evening time checks that the filter's start is compared against a midnight
            // value.
            DateTime datDia = new DateTime(2034, 2, 10, 18, 0, 0);
            daRequerimiento.Registrar(new beRequerimiento { Tipo_requerimiento = "Compra", Id_tipo_equipo = 871, Id_modelo = 5, Fecha_inicio = datDia.AddDays(-1), Descripcion = "Aceite" });
            daRequerimiento.Registrar(new beRequerimiento { Tipo_requerimiento = "Servicio", Id_tipo_equipo = 871, Id_modelo = 6, Fecha_inicio = datDia, Descripcion = "Calibrar" });

            // Fecha_inicio keeps requirements from that day onward: the entry of the day itself
            // matches, the one from the day before does not.
            Assert.Equal("Calibrar", daRequerimiento.Obtener(new beRequerimiento { Id_tipo_equipo = 871, Fecha_inicio = datDia.Date }).Rows.Cast<DataRow>().Single()["descripcion"]);
            Assert.Equal("Aceite", daRequerimiento.Obtener(new beRequerimiento { Id_tipo_equipo = 871, Tipo_requerimiento = "Compra" }).Rows.Cast<DataRow>().Single()["descripcion"]);
            Assert.Single(daRequerimiento.Obtener(new beRequerimiento { Id_tipo_equipo = 871, Id_modelo = 6 }).Rows);
        }

        [Fact]
        public void RepuestosPorEquipoModeloYMarca()
        {
            // Models 881 and 882 are tied to brands 891 and 892, so a brand filter can reach a
            // part through equipment, then model, then brand.
            Bd.Ejecutar("INSERT INTO Modelo VALUES (881, 891, 'X'), (882, 892, 'Y')");
            int intEquipoA = NuevoEquipo(883, 881, "RP-E1", "Compresor Norte");
            int intEquipoB = NuevoEquipo(884, 882, "RP-E2", "Bomba Sur");
            daRepuesto_Pieza.Registrar(new beRepuesto_Pieza { IDEquipo = intEquipoA, NumeroSerie = "RP-1" });
            daRepuesto_Pieza.Registrar(new beRepuesto_Pieza { IDEquipo = intEquipoB, NumeroSerie = "RP-2" });

            // Returns the serial of the one matching part, and fails if none or several match.
            Func<beRepuesto_Pieza, beEquipo, beMarca, string> Serie = (r, e, m) => daRepuesto_Pieza.Obtener(r, e, m).Rows.Cast<DataRow>().Single()["NumeroSerie"].ToString();
            Assert.Equal("RP-1", Serie(new beRepuesto_Pieza(), new beEquipo(), new beMarca { IDMarca = 891 }));
            // The equipment name again matches a fragment.
            Assert.Equal("RP-2", Serie(new beRepuesto_Pieza(), new beEquipo { Nombre = "Bomba S" }, new beMarca()));
            Assert.Equal("RP-2", Serie(new beRepuesto_Pieza(), new beEquipo { IDModelo = 882 }, new beMarca()));
            Assert.Equal("RP-1", Serie(new beRepuesto_Pieza(), new beEquipo { IDTipoEquipo = 883 }, new beMarca()));
            Assert.Equal("RP-2", Serie(new beRepuesto_Pieza { NumeroSerie = "RP-2" }, new beEquipo(), new beMarca()));
        }

        [Fact]
        public void OrdenesDeServicioYSusPartes()
        {
            DateTime datDia = new DateTime(2035, 7, 4);
            daOrden_Servicio.Registrar(new beOrden_Servicio { Id_solicitud_mantenimiento = 7001, Numero = 15, FechaInicio = datDia, FechaFin = datDia.AddDays(3), Estado = "Abierta" });
            // FechaFin is the start day although the order runs three days, so the range applies
            // to the order's start.
            beOrden_Servicio oOrden = new beOrden_Servicio { Numero = 15, FechaInicio = datDia, FechaFin = datDia };
            DataRow drOrden = daOrden_Servicio.Obtener(oOrden).Rows.Cast<DataRow>().Single();
            daOrden_Servicio.Registrar(new beOrden_Servicio { Id_orden_servicio = (int)drOrden["id_orden_servicio"], Id_solicitud_mantenimiento = 7001, Numero = 15, FechaInicio = datDia, Estado = "Cerrada" });
            // Single() confirms the update replaced the estado without adding a second order.
            Assert.Equal("Cerrada", daOrden_Servicio.Obtener(oOrden).Rows.Cast<DataRow>().Single()["Estado"]);
            Assert.Empty(daOrden_Servicio.Obtener(new beOrden_Servicio { Id_solicitud_mantenimiento = 7002, FechaInicio = datDia, FechaFin = datDia }).Rows);

            // Partes de la solicitud: tipo 1 las que tiene con su cantidad, otro tipo las que le faltan
            Bd.Ejecutar("INSERT INTO Parte VALUES (941, 'Filtro', '2035-07-01'), (942, 'Correa', '2035-07-02')");
            daOrden_Servicio.RegistrarPartes(new beOrden_Servicio { Id_solicitud_mantenimiento = 7001, Id_parte = 941, Cantidad = 2 });
            // A second registration for the same request and part replaces the quantity, giving 5
            // rather than 7 or a second row.
            daOrden_Servicio.RegistrarPartes(new beOrden_Servicio { Id_solicitud_mantenimiento = 7001, Id_parte = 941, Cantidad = 5 });
            DataRow drParte = daOrden_Servicio.ObtenerPartes(new beOrden_Servicio { Id_solicitud_mantenimiento = 7001 }, 1).Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { 941, 5 }, new[] { drParte["id_parte"], drParte["cantidad"] });
            // Type 2 lists parts not yet assigned to the request: 942 appears, the assigned 941
            // does not.
            int[] intFaltan = Ids(daOrden_Servicio.ObtenerPartes(new beOrden_Servicio { Id_solicitud_mantenimiento = 7001 }, 2), "id_parte");
            Assert.Contains(942, intFaltan);
            Assert.DoesNotContain(941, intFaltan);

            // Eliminar with a request id and a part id removes only that part link.
            daOrden_Servicio.Eliminar(new beOrden_Servicio { Id_solicitud_mantenimiento = 7001, Id_parte = 941 });
            Assert.Empty(daOrden_Servicio.ObtenerPartes(new beOrden_Servicio { Id_solicitud_mantenimiento = 7001 }, 1).Rows);
        }

        [Fact]
        public void PartesPorRangoDeFechas()
        {
            Bd.Ejecutar("INSERT INTO Parte VALUES (951, 'Perno', '2036-01-01 08:00'), (952, 'Tuerca', '2036-01-03 17:00'), (953, 'Arandela', '2036-01-04')");
            // The end counts by day: the part at 17:00 on the end day is included, and the one on
            // the next day is left out.
            Assert.Equal(new[] { 951, 952 }, Ids(daParte.Obtener(new beParte { FechaInicio = new DateTime(2036, 1, 1), FechaFin = new DateTime(2036, 1, 3) }), "id_parte"));
        }
    }
}
