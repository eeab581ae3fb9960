using System.Collections.Generic;

namespace SelroTro.ModulBazowy
{
    public static class CLModuly
    {
        /// <summary>
        /// Moduły zarejestrowane w programie, według nazwy.
        /// </summary>
        public static Dictionary<string, FmModulBazowy> ListaModulow = new Dictionary<string, FmModulBazowy>();
    }
}
