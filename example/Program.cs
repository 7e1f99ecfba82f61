using System;

namespace Example
{
    /// <summary>
    /// The start: loads the launcher's loading scene, then reads one host input a line from standard
    /// input (see README.md) until quit or the end of input.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Host.RealTime = true;
            Host.Start();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Console.WriteLine("> " + line);
                if (!Host.Execute(line, Console.Out))
                {
                    break;
                }
            }
        }
    }
}
