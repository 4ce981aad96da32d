/*
 * Checklist entry that ties an activity and its observations to an Id_equipo.
 */
namespace BE
{
    public class beCheckList
    {
        public int Id_checklist { get; set; }
        public int Id_equipo { get; set; }
        public string Actividad { get; set; }
        public string Observaciones { get; set; }
    }
}
