/*
 * Carries only an integer IDModelo, the same field that beEquipo holds.
 */
namespace BE
{
    public class beModelo
    {
        public int IDModelo { get; set; }
    }
}
