/*
 * Entry point that runs MainGame and disposes it when Run returns.
 */
using Base;

static class Program
{
   private static void Main()
   {
      using (GameStateManagementGame g = new MainGame())
      {
          g.Run();
      }
   }
}
