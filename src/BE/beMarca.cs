/*
 * Carries only an integer IDMarca, which is zero when not assigned.
 */
namespace BE
{
    public class beMarca
    {
        public int IDMarca { get; set; }
    }
}
