/*
 * A namespace-local ArrayList that adds nothing to System.Collections.ArrayList.
 */
namespace MustahsilWin
{
    internal class ArrayList : System.Collections.ArrayList
    {
        public ArrayList()
        {
        }
    }
}
