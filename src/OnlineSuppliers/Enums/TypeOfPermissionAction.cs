namespace OnlineSuppliers.Enums
{
    public enum TypeOfPermissionAction
    {
        PobieranieFaktur = 1
    }
}
