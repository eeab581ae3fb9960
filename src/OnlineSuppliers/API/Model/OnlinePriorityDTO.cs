namespace OnlineSuppliers.API.Model
{
    public class OnlinePriorityDTO
    {
        public int SupplierId { get; set; }
        public int Priority { get; set; }
    }
}
