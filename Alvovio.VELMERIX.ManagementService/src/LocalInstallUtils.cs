using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvovio.VELMERIX.ManagementServices.LocalInstall
{
    /// <summary>
    /// This class contains static utility functions for local install.
    /// </summary>
    public class LocalInstallUtils
    {
        /// <summary>
        /// Issues a GUI prompt for the password, and returns the entered password.
        /// </summary>
        /// <returns>The entered password.</returns>
        public static string PromptForPassword()
        {
            return PromptForPassword(true);
        }

        /// <summary>
        /// Displays an interface for entering a password.
        /// </summary>
        /// <param name="guiPrompt">If true, a graphical form is displayed for password entry; otherwise, a command-prompt is used.</param>
        /// <returns>The entered password.</returns>
        public static string PromptForPassword(bool guiPrompt)
        {
            string password;
            if (guiPrompt)
            {
                using (PasswordPromptForm form = new PasswordPromptForm())
                {
                    form.Text = Resources.LocalizableResources.Text_Form_PasswordPrompt;
                    form.ShowDialog();
                    password = form.Password;
                }
            }
            else
            {
                Console.Write(Resources.LocalizableResources.Text_Console_PasswordPrompt);
                // 255 matches the limit checked by ValidatePasswordLength.
                password = PromptForPassword('*', 255);
                Console.WriteLine();
            }
            return password;
        }

        /// <summary>
        /// Prompts the user to enter a password, using the command-prompt.
        /// </summary>
        /// <param name="maskChar">The character to use when displaying the entered password.</param>
        /// <param name="maxLength">The maximum length of the password.</param>
        /// <returns>The entered password.</returns>
        public static string PromptForPassword(char maskChar, int maxLength)
        {
            List<char> chars = new List<char>();

            bool readingInput = true;
            // The loop variable is true while input continues; only Enter sets it to false.
            while (readingInput)
            {
                ConsoleKeyInfo keyInfo = Console.ReadKey(true);
                switch (keyInfo.Key)
                {
                    case ConsoleKey.Backspace:
                        if (chars.Count > 0)
                        {
                            // Remove the character last entered:
                            chars.RemoveAt(chars.Count - 1);

                            // Log backspace
                            Console.Write("\b \b");
                        }
                        break;
                    case ConsoleKey.Enter:
                        // The entry is finished, jump out of the input loop:
                        readingInput = false;
                        break;
                    default:
                        // Keys with no character, such as arrows or function keys, have KeyChar 0;
                        // they and input past maxLength are refused with a beep.
                        if (chars.Count >= maxLength ||
                            keyInfo.KeyChar == 0)
                        {
                            Console.Beep();
                        }
                        else
                        {
                            chars.Add(keyInfo.KeyChar);
                            Console.Write(maskChar);
                        }
                        break;
                }
                
            }

            // Enter with nothing typed returns an empty string, never null.
            return new String(chars.ToArray());            
        }

        /// <summary>
        /// Returns the number of certificates found so callers can tell an empty store apart; zero
        /// prints a message instead of a list.
        /// </summary>
        public static int DisplayCertificate(Alvovio.VELMERIX.Certificates.CertificateSearchParams sParams)
        {
            var certificates = Alvovio.VELMERIX.Certificates.CertificateSearchParams.SearchCertificates(sParams);

            int numCerts = certificates.Count;
            if (numCerts > 0)
            {
                Console.WriteLine("{0} certificates in store '{1}'", numCerts, sParams.StoreName);
                string line = "------------------------------------------------------------------------------";
                foreach (var cert in certificates)
                {
                    Console.WriteLine(line);
                    Console.WriteLine(cert.ToString());
                }
            }
            else
            {
                Console.WriteLine("There are no certificates in '{0}' store.", sParams.StoreName);
            }
            return numCerts;
        }

        /// <summary>
        /// Validate the length of the input PKI password
        /// </summary>
        public static bool ValidatePasswordLength(string pwd)
        {
            // A length of exactly 255 is accepted. A null argument throws.
            return pwd.Length <= 255;
        }

        /// <summary>
        /// Validate the chars of the input PKI password
        /// </summary>
        public static bool ValidatePasswordCharacters(string pwd)
        {
            bool Valid = true;
            foreach (char c in pwd)
            {
                uint code = c;
                // Only characters with codes 0 to 255 are accepted; an empty password passes.
                if (code > 255)
                {
                    Valid = false;
                    break;
                }
            }
            return Valid;
        }
    }
}
