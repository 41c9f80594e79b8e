using System;

namespace Quavilor.Shared
{
    public static class NortezoLogo
    {
        public static string[] LogoSmall { get { return logoSmall; } }

        public static void PrintLogoSmall_ToConsole(bool printCopyright = true)
        {
            foreach (var l in LogoSmall)
            {
                Console.WriteLine(l);
            }
            // printCopyright defaults to true, so a call with no argument prints the blank line
            // and the two extra lines.
            if (printCopyright)
            {
                Console.WriteLine();
                // The year comes from the local clock on each call.
                Console.WriteLine(string.Format("                      (c) {0} Nortezo Group Sp. z o.o.", DateTime.Now.Year));
                Console.WriteLine("                      https://nortezo.example/");
            }
        }


        /// <summary>
        /// Backslashes are escaped in these literals, so each pair of backslashes in the source
        /// prints as a single one.
        /// </summary>
        private static readonly string[] logoSmall = new string[]
            {
            "                            //",
            "        __        | \\\\     //",
            "`:.    /_/   .::; |  \\\\   //                               //",
            "  `::......::;'   |   \\\\ // ___  _  _  _   __   ___    ___//__,",
            "     `''''''      |    \\\\/ /__/ / |/ |//  /_ | | _ \\  /__ ___/",
            "  _  _  _     _   |    /\\\\     // // //  //_|| ||_)/    //",
            " |_ |_|| || ||_|  |   // \\\\   // // //  /.--.| || \\\\   //",
            " |_||\\ |_||_||    |  //   \\\\ // // //  //   || ||  \\\\ //",
            "                    //",
            "                   //"
            };
    }
}
