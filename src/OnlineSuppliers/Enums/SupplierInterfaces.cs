namespace OnlineSuppliers.Enums
{
    /// <summary>
    /// Interfejsy dostawców online; wartości to interfejs_id z tabeli interfejsy_dostawcow, a
    /// nazwy to nazwy klas w OnlineSuppliers.SupplierImplementation bez końcówki "Supplier".
    /// </summary>
    public enum SupplierInterfaces
    {
        Ogolny = 1,
        Stihl = 2
    }
}
