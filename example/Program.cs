/*
 * Creates the application and runs it once, from startup to exit.
 */
using StackedBarsTheme;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            new App().Run();
        }
    }
}
