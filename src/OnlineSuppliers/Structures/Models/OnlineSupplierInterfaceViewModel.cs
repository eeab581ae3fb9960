namespace OnlineSuppliers.Structures.Models
{
    public class OnlineSupplierInterfaceViewModel
    {
        public int interfejs_id { get; set; }
        public string name { get; set; }
        public string visible_name { get; set; }
    }
}
