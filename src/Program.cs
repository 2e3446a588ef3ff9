/*
 * Starts the program by running Form1 on an STA thread's message loop.
 */
namespace caldevel
{
    internal static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
