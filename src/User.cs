using System;

namespace Altetro
{
    /// <summary>
    /// Postavke korisnika koje postavlja pozivni program.
    /// </summary>
    public static class User
    {
        /// <summary>Osnovni direktorij arhive.</summary>
        public static string Earhiva = "Arhiva";
        /// <summary>Radna godina.</summary>
        public static int Godina = DateTime.Now.Year;
        /// <summary>SMTP server za slanje maila.</summary>
        public static string MailServer = "localhost";
    }
}
