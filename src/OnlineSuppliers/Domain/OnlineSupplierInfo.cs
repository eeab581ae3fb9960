using System;
using System.Reflection;
using OnlineSuppliers.Enums;
using OnlineSuppliers.SupplierImplementation;

namespace OnlineSuppliers.Domain
{
    /// <summary>
    /// Klasa połączenia dla interfejsu: {nazwa z SupplierInterfaces}Supplier w
    /// OnlineSuppliers.SupplierImplementation.
    /// </summary>
    public static class OnlineSupplierInfo
    {
        public static Type GetSupplierType(int interfejs_id)
        {
            return Type.GetType(typeof(ISupplier).Namespace + "." + (SupplierInterfaces)interfejs_id + "Supplier", true);
        }

        public static ISupplier GetSupplierObject(int interfejs_id)
        {
            return (ISupplier)Activator.CreateInstance(GetSupplierType(interfejs_id));
        }

        public static PropertyInfo[] GetSupplierConnectionProps(string name)
        {
            return GetSupplierType((int)Enum.Parse(typeof(SupplierInterfaces), name)).GetProperties();
        }
    }
}
