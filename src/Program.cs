/*
 * Entry point that creates Game1, runs its loop, then disposes it.
 */
namespace Peldelia.Examples.Example1
{
    internal class Program
    {
        static void Main(string[] args)
        {
            using (var game = new Game1())
                game.Run();
        }
    }
}
