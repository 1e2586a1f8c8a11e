namespace _3D_Platformer
{
#if WINDOWS || XBOX
    static class Program
    {
        static void Main(string[] args)
        {
            using (Game1 game = new Game1())
            {
                // No pad here: the keyboard drives a virtual one (stubs/VirtualGamePad.cs).
                game.Components.Add(new VirtualGamePad(game));
                game.Run();
            }
        }
    }
#endif
}
