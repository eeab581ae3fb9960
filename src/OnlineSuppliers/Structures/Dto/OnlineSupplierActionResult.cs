namespace OnlineSuppliers.Structures.Dto
{
    public class OnlineSupplierActionResult
    {
        public bool isSuccessful { get; set; }
        public string resultText { get; set; }
    }
}
