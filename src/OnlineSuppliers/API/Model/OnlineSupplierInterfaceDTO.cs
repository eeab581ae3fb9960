namespace OnlineSuppliers.API.Model
{
    public class OnlineSupplierInterfaceDTO
    {
        public int interfejs_id { get; set; }
        public string name { get; set; }
        public string visible_name { get; set; }
    }
}
