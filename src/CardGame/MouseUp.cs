

/*
 * Adds a static method that takes three integers and has an empty body to the partial Program
 * class.
 */
namespace pref6.CardGame
{
    public partial class Program
    {
        public static void MouseUp(int x,int y,int mb)
        {
            
        }
    }
}
