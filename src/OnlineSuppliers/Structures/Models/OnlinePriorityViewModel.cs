namespace OnlineSuppliers.Structures.Models
{
    public class OnlinePriorityViewModel
    {
        public int SupplierId { get; set; }
        public int Priority { get; set; }
    }
}
