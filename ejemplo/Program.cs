/*
 * Runs a short demo of the technician data calls: it registers two Electricidad technicians and
 * reads them back by specialty, printing each row. It then deletes the first returned row by ID
 * and queries again. Each call gets a new beTecnico with only the fields that call sets.
 */
using System;
using System.Data;
using BE;
using DA;

namespace ejemplo
{
    class Program
    {
        // Registra dos técnicos, los lista por especialidad y elimina uno
        static void Main()
        {
            daTecnico.Registrar(new beTecnico { Nombres = "Ana", Apellidos = "Quispe", Especialidad = "Electricidad", Turno = "Mañana" });
            daTecnico.Registrar(new beTecnico { Nombres = "Luis", Apellidos = "Rojas", Especialidad = "Electricidad", Turno = "Tarde" });

            DataTable dtTecnicos = daTecnico.Obtener(new beTecnico { Especialidad = "Electricidad" });
            Console.WriteLine("Técnicos de Electricidad: " + dtTecnicos.Rows.Count);
            foreach (DataRow drFila in dtTecnicos.Rows)
                Console.WriteLine("  " + drFila["IDTecnico"] + " " + drFila["Nombres"] + " " + drFila["Apellidos"] + " (" + drFila["Turno"] + ")");

            // The row is read from the earlier query. If that query returned no rows, Rows[0]
            // throws an IndexOutOfRangeException.
            int intIDTecnico = Convert.ToInt32(dtTecnicos.Rows[0]["IDTecnico"]);
            Console.WriteLine("Eliminados: " + daTecnico.Eliminar(new beTecnico { IDTecnico = intIDTecnico }));
            // This is a new query, because dtTecnicos was filled before the delete and still holds
            // the old rows.
            Console.WriteLine("Quedan: " + daTecnico.Obtener(new beTecnico { Especialidad = "Electricidad" }).Rows.Count);
        }
    }
}
